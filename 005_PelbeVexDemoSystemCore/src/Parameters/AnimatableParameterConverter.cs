/*
 * Property-grid converter that lets an AnimatableParameter be edited as text. ConvertTo renders a
 * parameter through its ToString. ConvertFrom parses the typed string into the parameter object
 * already held by the edited property, found by reflection, and returns that same object. All
 * other conversions fall through to the TypeConverter base.
 */
using System;

using System.ComponentModel;
using System.Reflection;

namespace PelbeVex.DemoSystem.Core.Parameters {
    public class AnimatableParameterConverter : TypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if ( sourceType == typeof(String))
                return true;
            return base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if ( destinationType == typeof(AnimatableParameter))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
            // Writes the edited object's type name to the console as a trace.
            if ( context != null && context.Instance != null )
                Console.WriteLine(context.Instance.GetType().Name);

            if ( value is string && context != null && context.Instance != null ) {
                // Finds the property by the descriptor's name on the edited instance, so the
                // string updates the existing parameter in place rather than building a new one.
                PropertyInfo Info = context.Instance.GetType().GetProperty(context.PropertyDescriptor.Name);
                AnimatableParameter p = (AnimatableParameter) Info.GetValue(context.Instance,null);
                p.Parse((string)value);
                // Set marks a value that was absent present, and tells the listeners.
                p.Set(p.Get());
                return p;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            if ( destinationType == typeof(string) && value is AnimatableParameter) {
                return ((AnimatableParameter)value).ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

    }
}
