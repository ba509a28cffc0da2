/*
 * Lets a property grid show and edit an ElementParameter as the id of an element. Typed text is
 * looked up through the first registered repository service, and the element found is assigned to
 * the ElementParameter the edited property already holds; that same object is returned. For
 * display, the parameter is converted back to its element's id. The standard values are the ids of
 * every element the service returns, so the grid can offer them as choices.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Services;

namespace PelbeVex.DemoSystem.Core.Parameters
{
    public class ElementParameterConverter : StringConverter
    {

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(ElementParameter))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Only string input with a known edited instance is handled here; any other input goes
            // to StringConverter.
            if (value is string && context.Instance != null)
            {
                PropertyInfo p = context.Instance.GetType().GetProperty(context.PropertyDescriptor.Name);
                ElementParameter e = (ElementParameter)p.GetValue(context.Instance, null);

                IService[] services = ServiceProvider.Services.GetService(typeof(IRepositoryService));

                // Reads the current ElementParameter off the edited object by reflection, using
                // the property name from the descriptor.
                PropertyInfo properties = context.Instance.GetType().GetProperty(context.PropertyDescriptor.Name);
                ElementParameter elmpar = (ElementParameter)properties.GetValue(context.Instance, null);

                // Without a repository service, the parameter is returned unchanged.
                if (services.Length > 0)
                {
                    try
                    {
                        // Any exception from the lookup is swallowed, which leaves the parameter's
                        // element as it was.
                        Core.Elements.Element elm = (services[0] as IRepositoryService).GetElement(value as string);
                        elmpar.Element = elm;
                    }
                    catch { }
                }

                // The same object is returned, so the property keeps its instance and only its
                // Element changes.
                return elmpar;

            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is ElementParameter)
            {
                // The displayed text is the element's id.
                return (value as ElementParameter).Element.Id;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }


        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            IService[] services = ServiceProvider.Services.GetService(typeof(IRepositoryService));
            if (services.Length > 0)
            {
                // Asks the service for elements of the base Element type.
                Core.Elements.Element[] elms = (services[0] as IRepositoryService).GetElements(typeof(Core.Elements.Element));
                if (elms.Length > 0)
                {
                    string[] names = new string[elms.Length];

                    for (int i = 0; i < elms.Length; i++)
                    {
                        // Ids are copied in the order the service returns them.
                        names[i] = elms[i].Id;
                    }

                    return new StandardValuesCollection(names);

                }
            }
            // With no service or no elements, the converter falls back to the base standard
            // values.
            return base.GetStandardValues(context);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Standard values are always reported as supported, but they are not marked exclusive,
            // so the grid also accepts a typed id.
            return true;
        }

    }
}
