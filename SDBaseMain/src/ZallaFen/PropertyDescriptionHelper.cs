/*
 * Collects metadata about a component's properties through TypeDescriptor and offers it as lookups
 * by property name, as a ParamString or as a DataTable. The descriptor collection is read once, in
 * the constructor, and the table is built from it the first time Entries is read. Default values
 * and maximum string lengths come from DefaultValueAttribute and StringLengthAttribute.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;

namespace ZallaFen
{
    public class PropertyDescriptionHelper
    {
        private object m_Object;

        private PropertyDescriptorCollection m_Collection;

        private DataTable dtEntries;

        /// <summary>
        /// When true, Entries leaves out properties marked as not browsable; only the two-argument
        /// constructor can turn this off.
        /// </summary>
        private bool m_onlyBrowsable = true;

        public PropertyDescriptorCollection Collection => m_Collection;

        /// <summary>
        /// Builds the table only once, so later reads return the same rows and do not reflect a
        /// changed component or filter.
        /// </summary>
        public DataTable Entries
        {
            get
            {
                if (dtEntries == null)
                {
                    InitTable();
                    LoadTable();
                }
                return dtEntries;
            }
        }

        public PropertyDescriptionHelper(object component)
        {
            m_Object = component;
            m_Collection = TypeDescriptor.GetProperties(m_Object);
        }

        public PropertyDescriptionHelper(object component, bool mbOnlyBrowsable)
        {
            m_Object = component;
            m_Collection = TypeDescriptor.GetProperties(m_Object);
            m_onlyBrowsable = mbOnlyBrowsable;
        }

        private void InitTable()
        {
            dtEntries = new DataTable(m_Object.GetType().Name);
            dtEntries.Columns.Add("Name", typeof(string));
            dtEntries.Columns.Add("DisplayName", typeof(string));
            dtEntries.Columns.Add("Category", typeof(string));
            dtEntries.Columns.Add("Description", typeof(string));
            dtEntries.Columns.Add("DefaultValue", typeof(string));
            dtEntries.Columns.Add("Type", typeof(string));
            dtEntries.Columns.Add("IsBrowsable", typeof(bool));
            dtEntries.Columns.Add("Searchfield", typeof(string));
            // Rows are added by position, so the column order here must match the value order in
            // LoadTable.
            dtEntries.Columns.Add("MaxLenght", typeof(int));
        }

        private void LoadTable()
        {
            foreach (PropertyDescriptor item in m_Collection)
            {
                if (!m_onlyBrowsable || item.IsBrowsable)
                {
                    // Searchfield joins name, display name, category and description with spaces,
                    // giving a single column to filter on for free-text search.
                    dtEntries.Rows.Add(item.Name, item.DisplayName, item.Category, item.Description, GetDefaultValue(item), item.PropertyType.ToString(), item.IsBrowsable, item.Name + " " + item.DisplayName + " " + item.Category + " " + item.Description, GetStringLenght(item));
                }
            }
        }

        /// <summary>
        /// Produces "Key=Value" pairs separated by "|" for the name, description, category, display
        /// name, browsable flag, maximum length, default value and type name.
        /// </summary>
        public ParamString ParamStringFromItem(PropertyDescriptor item)
        {
            return new ParamString("Name=" + item.Name + "|Description=" + item.Description + "|Category=" + item.Category + "|DisplayName=" + item.DisplayName + "|IsBrowsable=" + item.IsBrowsable.ToString() + "|MaxLenght=" + GetStringLenght(item).ToString() + "|DefaultValue=" + GetDefaultValue(item) + "|Type=" + item.PropertyType.ToString());
        }

        /// <summary>
        /// Name lookups are case-sensitive, and an unknown name yields "".
        /// </summary>
        public string GetDefaultValue(string sName)
        {
            string sValue = "";
            try
            {
                PropertyDescriptor item = m_Collection.Find(sName, ignoreCase: false);
                if (item != null)
                {
                    sValue = GetDefaultValue(item);
                }
            }
            catch
            {
            }
            return sValue;
        }

        /// <summary>
        /// Without a DefaultValueAttribute the result is "", so an empty default and no default
        /// look the same.
        /// </summary>
        public string GetDefaultValue(PropertyDescriptor item)
        {
            string sValue = "";
            try
            {
                if (item != null)
                {
                    DefaultValueAttribute defaultValueAttribute = (DefaultValueAttribute)item.Attributes[typeof(DefaultValueAttribute)];
                    if (defaultValueAttribute != null)
                    {
                        sValue = DataHandlerBase.CString(defaultValueAttribute.Value);
                    }
                }
            }
            catch
            {
            }
            return sValue;
        }

        /// <summary>
        /// Case-sensitive lookup; an unknown name gives 0.
        /// </summary>
        public int GetStringLenght(string sName)
        {
            int iValue = 0;
            try
            {
                PropertyDescriptor item = m_Collection.Find(sName, ignoreCase: false);
                if (item != null)
                {
                    iValue = GetStringLenght(item);
                }
            }
            catch
            {
            }
            return iValue;
        }

        /// <summary>
        /// Returns the attribute's maximum length, or 0 when the attribute is missing or the item
        /// is null.
        /// </summary>
        public int GetStringLenght(PropertyDescriptor item)
        {
            int iValue = 0;
            try
            {
                if (item != null)
                {
                    StringLengthAttribute stringLengthAttribute = (StringLengthAttribute)item.Attributes[typeof(StringLengthAttribute)];
                    if (stringLengthAttribute != null)
                    {
                        iValue = DataHandlerBase.CInt(stringLengthAttribute.MaximumLength);
                    }
                }
            }
            catch
            {
            }
            return iValue;
        }

        /// <summary>
        /// Find returns null for an unknown name; the exception that follows is caught and "" is
        /// returned. GetCategory behaves the same way.
        /// </summary>
        public string GetDisplayName(string sName)
        {
            string sValue = "";
            try
            {
                sValue = m_Collection.Find(sName, ignoreCase: false).DisplayName;
            }
            catch
            {
            }
            return sValue;
        }

        public string GetCategory(string sName)
        {
            string sValue = "";
            try
            {
                sValue = m_Collection.Find(sName, ignoreCase: false).Category;
            }
            catch
            {
            }
            return sValue;
        }
    }
}
