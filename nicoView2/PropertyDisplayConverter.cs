/*
 * A TypeConverter that reports property support and returns the instance's properties, read from
 * TypeDescriptor with the given filters and custom type descriptors skipped, each wrapped in a
 * PropertyDisplayPropertyDescriptor.
 */
using System;
using System.ComponentModel;

namespace nicoView2
{
    public class PropertyDisplayConverter : TypeConverter
    {
        public PropertyDisplayConverter() : base()
        {

        }

        public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object instance, Attribute[] filters )
        {
            var properties = new PropertyDescriptorCollection( null );
            foreach ( PropertyDescriptor pd in TypeDescriptor.GetProperties( instance, filters, true ) )
            {
                properties.Add( new PropertyDisplayPropertyDescriptor( pd ) );
            }
            return properties;
        }

        public override bool GetPropertiesSupported( ITypeDescriptorContext context )
        {
            return true;
        }
    }
}
