/*
 * An attribute for properties only that holds one display-name string, set in its constructor and
 * exposed read-only.
 */
using System;

namespace nicoView2
{
    [AttributeUsage( AttributeTargets.Property )]
    class PropertyDisplayNameAttribute : Attribute
    {
        string myPropertyDisplayName;
        public PropertyDisplayNameAttribute( String name )
        {
            myPropertyDisplayName = name;
        }
        public String PropertyDisplayName
        {
            get { return myPropertyDisplayName; }
        }
    }
}
