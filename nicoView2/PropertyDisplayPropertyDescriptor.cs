/*
 * Wraps another property descriptor and passes every member through to it, changing only the name
 * it reports. DisplayName is looked up again from the wrapped descriptor's attributes on each
 * read, so anything that lists properties through this wrapper sees the attribute's text in place
 * of the property's own display name.
 */
using System;
using System.ComponentModel;

namespace nicoView2
{
    /// <summary>
    /// Hands every call on to the wrapped property, except DisplayName, which comes from
    /// PropertyDisplayNameAttribute when the property has one.
    /// </summary>
    public class PropertyDisplayPropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor oneProperty;

        /// <summary>
        /// base(desc) copies the wrapped descriptor's name and attributes; the wrapped one is also
        /// kept, because the overrides below call it directly.
        /// </summary>
        public PropertyDisplayPropertyDescriptor(PropertyDescriptor desc) : base(desc)
        {
            oneProperty = desc;
        }

        public override bool CanResetValue(object component) { return oneProperty.CanResetValue(component); }
        public override Type ComponentType { get { return oneProperty.ComponentType; } }
        public override object GetValue(object component) { return oneProperty.GetValue(component); }
        public override string Description { get { return oneProperty.Description; } }
        public override string Category { get { return oneProperty.Category; } }
        public override bool IsReadOnly { get { return oneProperty.IsReadOnly; } }
        public override void ResetValue(object component) { oneProperty.ResetValue(component); }
        public override bool ShouldSerializeValue(object component) { return oneProperty.ShouldSerializeValue(component); }
        public override void SetValue(object component, object value) { oneProperty.SetValue(component, value); }
        public override Type PropertyType { get { return oneProperty.PropertyType; } }

        public override string DisplayName
        {
            get
            {
                // The lookup runs on every read; when it yields null, the wrapped descriptor's own
                // display name is used instead.
                PropertyDisplayNameAttribute attr = (PropertyDisplayNameAttribute)oneProperty.Attributes[typeof(PropertyDisplayNameAttribute)];
                return attr != null ? attr.PropertyDisplayName : oneProperty.DisplayName;
            }
        }
    }
}
