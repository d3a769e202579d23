/*
 * Makes a list property expandable in a property grid, with one child entry for each list element.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace ZallaFen
{
    public class ListConverter : CollectionConverter
    {
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// A null, non-list or empty value keeps the base converter's behaviour. Otherwise each
        /// index i gets an ExpandableCollectionPropertyDescriptor built from the list and i, in
        /// list order.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            IList list = value as IList;
            if (list == null || list.Count == 0)
            {
                return base.GetProperties(context, value, attributes);
            }
            PropertyDescriptorCollection propertyDescriptorCollection = new PropertyDescriptorCollection(null);
            for (int i = 0; i < list.Count; i++)
            {
                propertyDescriptorCollection.Add(new ExpandableCollectionPropertyDescriptor(list, i));
            }
            return propertyDescriptorCollection;
        }
    }
}
