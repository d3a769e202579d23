/*
 * Supplies a fixed dropdown list for string properties in a property grid. The list is static, so
 * one update changes it for every property that uses this converter.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace ZallaFen
{
    public class PropertyGridStringConverter : StringConverter
    {
        private static string[] dropdownOptions = new string[1] { "en" };

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Exclusive standard values mean the grid offers only the dropdown entries and accepts no
        /// free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public static void UpdateDropdownOptions(string[] newOptions)
        {
            dropdownOptions = newOptions;
        }

        public static void UpdateDropdownOptions(List<string> newOptions)
        {
            dropdownOptions = newOptions.ToArray();
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(dropdownOptions);
        }
    }
}
