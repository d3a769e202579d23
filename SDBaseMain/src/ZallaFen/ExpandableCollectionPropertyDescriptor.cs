/*
 * Exposes one list element as an editable property row. Reads and writes go straight to the list
 * by index and ignore the component argument. The row's type is the type of the element stored at
 * that moment.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace ZallaFen
{
    /// <summary>
    /// One child row of a list in a property grid: the element at <c>index</c>, named "[index]".
    /// </summary>
    public class ExpandableCollectionPropertyDescriptor : PropertyDescriptor
    {
        private readonly IList _list;
        private readonly int _index;

        public ExpandableCollectionPropertyDescriptor(IList list, int index) : base("[" + index + "]", null)
        {
            _list = list;
            _index = index;
        }

        public override Type ComponentType => _list.GetType();
        public override bool IsReadOnly => false;
        /// <summary>
        /// A null element reports object, so the grid still has a type to show; the type can change
        /// after SetValue stores a value of another type.
        /// </summary>
        public override Type PropertyType => _list[_index]?.GetType() ?? typeof(object);
        public override bool CanResetValue(object component) => false;
        public override object GetValue(object component) => _list[_index];
        public override void ResetValue(object component) { }
        public override void SetValue(object component, object value) => _list[_index] = value;
        public override bool ShouldSerializeValue(object component) => true;
    }
}
