using System;
using System.Xml;
using System.Drawing;
using PelbeVex.DemoSystem.Serialization;
namespace PelbeVex.DemoSystem.Core.Parameters.Types
{
    /// <summary>
    /// Defines a color parameter.
    /// Each tag must carry four values, one for each channel of the color (RGBA).
    /// </summary>
    public class ColorParameter : AnimatableParameter
    {
        public ColorParameter( string paramName, bool isRequired ) : base(paramName, isRequired)
        {
        }
        /// <summary>
        /// Retrieves the definition from the given Xml node.
        /// </summary>
        /// <param name="xmlData">The xml data.</param>
        /// <returns>true if node was found, false otherwise</returns>
        protected override bool ParseParameter( XmlNode xmlData )
        {
            bool retVal = false;
            // Without the node the stored color stays as it was and false is returned.
            if ( XmlUtils.ParameterExists( this.ParamName, xmlData ) )
            {
                retVal = true;
                float r = XmlUtils.floatParse( XmlUtils.GetParameter( this.ParamName, "r", xmlData ) );
                float g = XmlUtils.floatParse( XmlUtils.GetParameter( this.ParamName, "g", xmlData ) );
                float b = XmlUtils.floatParse( XmlUtils.GetParameter( this.ParamName, "b", xmlData ) );
                float a = XmlUtils.floatParse( XmlUtils.GetParameter( this.ParamName, "a", xmlData ) );
                // Channels are cast to int, truncating fractions (127.9 gives 127); Color.FromArgb
                // throws for values outside 0 to 255. Its argument order is alpha first.
                this.value = Color.FromArgb( (int) a, (int) r, (int) g, (int) b );
            }
            return retVal;
        }
        /// <summary>
        /// Sets the color.
        /// </summary>
        /// <param name="newValue">The color.</param>
        protected override void set( object newValue )
        {
            // Throws InvalidCastException for anything other than a boxed Color, including null.
            this.value = (Color) newValue;
        }
        /// <summary>
        /// Gets the color.
        /// </summary>
        /// <returns>The color.</returns>
        protected override object get()
        {
            return this.value;
        }
        /// <summary>
        /// Serializes the parameter to Xml.
        /// </summary>
        /// <returns>The Xml representation.</returns>
        protected override string SerializeParameter()
        {
            string tmp = "<{0} r=\"{1}\" g=\"{2}\" b=\"{3}\" a=\"{4}\"/>";
                // Attribute names r, g, b, a match those read back in ParseParameter, so output
                // round-trips.
                string temp = String.Format( tmp,
                                             ParamName,
                                             XmlUtils.floatSerialize( value.R ),
                                             XmlUtils.floatSerialize( value.G ),
                                             XmlUtils.floatSerialize( value.B ),
                                             XmlUtils.floatSerialize( value.A ) );
            return temp;
        }
        /// <summary>
        /// Retrieves the definition from the given string.
        /// </summary>
        /// <param name="data">The string to parse.</param>
        public override void Parse( string data )
        {
            // Expects "r,g,b,a" as integers, e.g. "255,128,0,255" for opaque orange; any other
            // field count leaves the value unchanged without error.
            string[] rgba = data.Split( new char[] { ',' } );
            if (rgba.Length == 4)
            {
                int r, g, b, a;
                // Both format errors and channel values outside 0 to 255 end up as the same
                // ApplicationException.
                try
                {
                    r = Int32.Parse( rgba[0] );
                    g = Int32.Parse( rgba[1] );
                    b = Int32.Parse( rgba[2] );
                    a = Int32.Parse( rgba[3] );
                    // Assigning through Value does not raise Change or mark the parameter present.
                    Value = Color.FromArgb( a, r, g, b );
                }
                catch
                {
                    throw new System.ApplicationException( "No valid value." );
                }
            }
        }
        public override string ToString()
        {
            if (Value != null)
            {
                Color c = (Color) Value;
                // Same channel order as Parse accepts, so the text can be parsed back.
                return string.Format( "{0},{1},{2},{3}", c.R, c.G, c.B, c.A );
            }
            else
            {
                return "";
            }
        }
        Color value;
    }
}
