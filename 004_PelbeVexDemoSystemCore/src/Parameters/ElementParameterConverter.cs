namespace PelbeVex.DemoSystem.Core.Parameters
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Reflection;

    using PelbeVex.DemoSystem.Core.Elements;
    using PelbeVex.DemoSystem.Core.Parameters.Types;
    using PelbeVex.DemoSystem.Core.Services;

    /// <summary>
    /// Lets the property grid show an element reference as its id and turn a typed id back into an
    /// element.
    /// </summary>
    public class ElementParameterConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(ElementParameter))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// A string is resolved only when the grid supplies the edited instance. Otherwise, or when
        /// no repository service is registered, the base converter handles the value.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string && context.Instance != null)
            {
                PropertyInfo prop = context.Instance.GetType().GetProperty(context.PropertyDescriptor.Name);
                ElementParameter param = (ElementParameter)prop.GetValue(context.Instance, null);

                // Try to look up element to see if it's available
                IRepositoryService[] svcCollection = (IRepositoryService[])ServiceProvider.Services.GetService(typeof(IRepositoryService));
                if (svcCollection.Length > 0)
                {
                    // Only the first registered repository service is searched.
                    Element elm = svcCollection[0].GetElement((string)value);
                    if (elm != null)
                    {
                        return elm;
                    }
                    else
                    {
                        // An unknown id raises an error instead of clearing the reference, so the
                        // grid keeps the previous value.
                        throw new ArgumentException("Element not found!");
                    }
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Displays the id of the referenced element. Other values and target types fall
            // through to the base conversion.
            if (destinationType == typeof(string) && value is ElementParameter)
            {
                return ((ElementParameter)value).Element.Id;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
