namespace PelbeVex.DemoSystem.Core.Animators.Events
{
	using System;
	using System.Xml;
	using System.ComponentModel;
	using System.Reflection;
	using Serialization;
	using PelbeVex.DemoSystem.Core.Repositories;
	using PelbeVex.DemoSystem.Core.Parameters;
	using PelbeVex.DemoSystem.Core.Elements;
	using PelbeVex.DemoSystem.Core.Parameters.Types;
	
	/// <summary>
	/// Sets a value to a parameter in an animatable element.
	/// The value is scripted by writing xml inside the 
	/// element tag. For example:
	/// 
	/// <![CDATA[<setelementparameter element="rotateanim"><value><x>0.4605545</x><y>0.774952948</y><z>0.3770721</z><w>0</w></value></setelementparameter>]]>
	/// </summary>
	public class SetElementParameterEvent : Event
	{
		private ElementParameter element;
		private StringParameter parameterValue;

		[Browsable(true), TypeConverter("PelbeVex.DemoSystem.Core.Parameters.ElementParameterConverter")]
		public ElementParameter Element 
		{
			get {return this.element; }
			set {this.element = value; }
		}

		[Browsable(true)]
		public StringParameter ParameterValue
		{
			get {return this.parameterValue; }
			set {this.parameterValue = value; }
		}

        #region Ogre Related Code

		/// <summary>
		/// The value is re-parsed from its XML text on every frame this event fires.
		/// </summary>
		protected override void AnimateFrame(float SequenceTime, float floatTime, OgreDotNet.Root ogreRoot, OgreDotNet.SceneManager ogreSceneMgr)
		{
			System.Type elementType = this.element.Element.GetType();

			//Get the xml node that corresponds to the value we have to assign
			XmlNode parameterValueNode = this.valueToXml((string)this.parameterValue.Value);
			// The first child tag of the wrapped value names the property to change, matched
			// case-insensitively against the element's public instance properties.
			string parameterTagName = parameterValueNode.FirstChild.Name;

			//Get the name of the parameter we have to assing
			PropertyInfo propInfoToChange = elementType.GetProperty(parameterTagName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);

			if (propInfoToChange == null)
				throw new Exception("Could not find the specified parameter");

			//We need to create an instance of the parameter object..
			System.Type propertyType = propInfoToChange.PropertyType;
			// The property type must expose a public Parse(XmlNode) method and a constructor
			// taking (string, bool); otherwise the reflection calls below fail.
			MethodInfo parseMethod = propertyType.GetMethod("Parse", new Type[] { typeof(XmlNode) });

			//Create an instance of the new target to parse
			AnimatableParameter newParameterValue = (AnimatableParameter) Activator.CreateInstance(propertyType, new object[]{parameterTagName, true});
			// Parse receives the <value> wrapper, not the inner tag, so the parameter looks up its
			// own tag among the wrapper's children.
			parseMethod.Invoke(newParameterValue, new object[]{parameterValueNode});
			object newParameterValueObject = newParameterValue.Value;

			try
			{
				//Get the object instance to modify and give it the new value
				AnimatableParameter target = (AnimatableParameter) propInfoToChange.GetValue(this.Element.Element, null);
				target.Set(newParameterValueObject);
			}
			catch (Exception e)
			{
				throw new Exception("An error occured while trying to update parameter value", e);
			}
		}

		#endregion

		private XmlNode valueToXml(string value)
		{
			// Wraps the stored fragment in a <value> root so that a fragment with several
			// top-level tags still loads as one document.
			string xmlScript = String.Format(
				"<?xml version=\"1.0\" encoding=\"utf-8\" ?><value>{0}</value>", value);
			
			XmlDocument document = new XmlDocument();
			try 
			{
				document.LoadXml(xmlScript);
			}
			catch (XmlException e)
			{
				//Wrap it in our exception
				throw new InvalidValueException(value + "; " + e.Message);
			}

			XmlNode parseNode = document.DocumentElement;
			if (parseNode == null)
				throw new InvalidValueException(value);

			return parseNode;
		}

		protected override void linkElementParameters(ElementsRepository elementsRepository, SequencesRepository sequenceRepository)
		{
			this.element.LinkToElement(elementsRepository);
		}

		#region Xml Serialization

		public class SetElementParameterFactory : EventFactory
		{
			override protected Event createEventAnimator(XmlNode xmlData)
			{
				// Element and ParameterValue are created here because CreateInstance leaves them
				// null.
				SetElementParameterEvent evnt = (SetElementParameterEvent) this.CreateInstance();
				evnt.Element = new ElementParameter("element", true);
				evnt.ParameterValue = new StringParameter("value", true);
				
				evnt.Element.Parse(xmlData);

				// The event tag must contain a <value> child; if it is missing, parseNode is null
				// and the next line throws.
				XmlNode parseNode = xmlData.SelectSingleNode(	"child::value" );
				string innerXml = parseNode.InnerXml;

				// The raw inner XML is stored as a string and is only interpreted when the event
				// fires.
				evnt.ParameterValue.Set(innerXml);
				return evnt;
			}

			override protected string SerializeEvent(Event evn)
			{
				SetElementParameterEvent instance = (SetElementParameterEvent) evn;
				// The value is XML markup, so it is written as it is and not as escaped text.
				return instance.Element.Serialize() + String.Format("<value>{0}</value>", instance.ParameterValue.Get());
			}

			public override string GetAnimatorTagName()
			{
				return "setelementparameter";
			}

			public override Animator CreateInstance()
			{
				return new SetElementParameterEvent();

			}

			public override Event CreateNewEvent(ElementsRepository elementsRepository)
			{
                SetElementParameterEvent item = (SetElementParameterEvent)  this.CreateInstance();
				item.Element = new ElementParameter("element", true); 
				item.ParameterValue = new StringParameter("value", true);
				item.Element.Element = elementsRepository.GetDummyElement();
				// The placeholder text is not valid value XML, so it must be replaced before the
				// event fires.
				item.ParameterValue.Set("dummy_value");
				return item;
			}
		}

		#endregion

		public class InvalidValueException : System.Exception
		{
			public InvalidValueException(string error) 
                : base(String.Format("SetElementEvent value could not be parsed correctly: {0}", error)) { }

			public InvalidValueException(string error, System.Exception e) 
                : base(String.Format("SetElementEvent value could not be parsed correctly: {0}", error), e) { }
		}
	}
}
