/*
 * Marks a member with a boolean Show flag, given to the constructor and changeable later through
 * the property.
 */
using System;

namespace PelbeVex.DemoSystem.Core.Editors.GenericControls
{
    public class PropertyGridShowAttribute : Attribute
    {
        bool show;
        public bool Show
        {
            get { return show; }
            set { show = value; }
        }


        public PropertyGridShowAttribute(bool show)
        {
            this.show = show;
        }
    }
}
