/*
 * Parameter that holds a sequence identifier as a plain string, read from and written to an XML
 * child element named after the parameter. The identifier starts out empty, and set, get, Parse
 * and ToString all work directly on that string.
 */
using System;
using System.ComponentModel;

using System.Xml;

using PelbeVex.DemoSystem.Serialization;
namespace PelbeVex.DemoSystem.Core.Parameters.Types
{
	[TypeConverter("PelbeVex.DemoSystem.Core.Parameters.AnimatableParameterConverter")]
	public sealed class SequenceParameter : AnimatableParameter
	{

		private string sequenceId = "";
		
		public SequenceParameter(string paramName, bool isRequired) : base(paramName, isRequired)
		{
		}

        [Browsable(false)]
		public String SequenceId
		{
			get{ return sequenceId; }
		}
		
		protected override bool ParseParameter(XmlNode xmlData)
		{
			bool result = false;
			// When the element is absent, this returns false and the previous identifier stays in
			// place.
			if (XmlUtils.ParameterExists(ParamName, xmlData))
			{
				result = true;
				sequenceId = XmlUtils.GetParameter(ParamName, xmlData);
			}
			return result;
		}


		protected override String SerializeParameter()
		{
			// Example: ParamName "seq" and id "intro" produce "<seq>intro</seq>".
			string file = "<{0}>{1}</{0}>";
			return String.Format(file, ParamName, sequenceId);
		}


		protected override void set(object newValue)
		{
			sequenceId = (string)newValue;
		}


		// get the human readble value of the param
         protected override object get()
		{
			return sequenceId;
		}


		public override void Parse(string data)
		{
			sequenceId = data;
		}

		public override string ToString()
		{
			return sequenceId;
		}



	}
}
