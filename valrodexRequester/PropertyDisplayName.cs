namespace valrodexRequester
{
    /// <summary>
    /// Only valid on properties; holds the label a property grid should show in place of the member
    /// name.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Property)]
    class PropertyDisplayNameAttribute : System.Attribute
    {
        private string myPropertyDisplayName;
        public PropertyDisplayNameAttribute(string name)
        {
            myPropertyDisplayName = name;
        }
        public string PropertyDisplayName
        {
            get { return myPropertyDisplayName; }
        }
    }

    /// <summary>
    /// Provides custom type conversion for PropertyDisplayNameAttribute
    /// </summary>
    public class PropertyDisplayConverter : System.ComponentModel.TypeConverter
    {
        //Need a parameterless constructor
        public PropertyDisplayConverter()
        {
        }

        /// <summary>
        /// Wraps every property of the instance so the display name can come from the attribute;
        /// the final true skips custom type descriptors and so avoids recursing back into this
        /// converter.
        /// </summary>
        public override System.ComponentModel.PropertyDescriptorCollection GetProperties(
            System.ComponentModel.ITypeDescriptorContext context, object instance, System.Attribute[] filters)
        {
            //Create a collection to store property descriptors
            System.ComponentModel.PropertyDescriptorCollection pdc =
                new System.ComponentModel.PropertyDescriptorCollection(null);

            //Loop through all default properties
            foreach (System.ComponentModel.PropertyDescriptor pd
                in System.ComponentModel.TypeDescriptor.GetProperties(instance, filters, true))
            {
                //Add each property, but wrap it in our custom descriptor class
                pdc.Add(new PropertyDisplayPropertyDescriptor(pd));
            }
            // An instance with no properties yields an empty collection, not null.
            return pdc;
        }

        /// <summary>
        /// Without returning true the grid never calls GetProperties and the wrapper is bypassed.
        /// </summary>
        public override bool GetPropertiesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            //Request that perform our own collection logic
            return true;
        }
    }

}
