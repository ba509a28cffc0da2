/*
 * Turns the time elapsed since the last frame into this element's own time, optionally chained
 * under a parent time provider. ComputeTime first asks the parent chain for its time and then
 * applies TransformTime at each level. Because TransformTime returns its input, the elapsed time
 * passes through the chain unchanged. The optional "parent" parameter is parsed from XML by the
 * factory and resolved in linkElementParameters.
 */
using System.Xml;
using OgreDotNet;

namespace PelbeVex.DemoSystem.Core.Elements.Demo
{
    /// <summary>
    /// An element that provides time.
    /// </summary>
	public class TimeProviderElement : Element
    {
        /// <summary>
        /// Optional parent provider; when it is absent, this element is the root of the chain.
        /// </summary>
        private Parameters.Types.ElementParameter parentElement;

        public Parameters.Types.ElementParameter ParentElement
        {
            get { return this.parentElement; }
        }

        protected override void linkElementParameters(Repositories.ElementsRepository elementsRepository)
        {
            parentElement.LinkToElement(elementsRepository);
        }

        protected override void InitializeElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            
        }

        protected override void DestroyElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            
        }

        public float ComputeTime(float timeElapsedSinceLastFrame)
        {
            float tm;
            if (parentElement.IsPresent)
            {
                // The parent must resolve to a TimeProviderElement; any other element makes the as
                // cast return null, and the following call then throws.
                TimeProviderElement providerElement = parentElement.Element as TimeProviderElement;
                // Example: with this element under parent A, an input of 0.016 goes to A, comes
                // back as 0.016, and this element's TransformTime then leaves it at 0.016.
                tm = providerElement.ComputeTime(timeElapsedSinceLastFrame);
                tm = TransformTime(tm);
            }
            else
            {
                tm = TransformTime(timeElapsedSinceLastFrame);
            }
            return tm;
        }


        /// <summary>
        /// Not virtual, so ComputeTime always calls this version even on a derived type.
        /// </summary>
        protected float TransformTime(float timeElapsed)
        {
            return timeElapsed;
        }

        public class TimeProviderElementFactory : Element.ElementFactory
		{
            protected override Element createElement()
			{
                TimeProviderElement element = new TimeProviderElement();
                element.parentElement = new Parameters.Types.ElementParameter("parent", false);
				return element;
			}

            public override string GetElementTagName()
			{
				return "timeprovider";
			}

			protected override string SerializeParameters(Element element)
			{
                TimeProviderElement timeProvider = (TimeProviderElement)element;
                return timeProvider.parentElement.Serialize();
			}

			protected override void LoadElementValues(Element element, XmlNode XmlData)
			{
                TimeProviderElement timeProvider = (TimeProviderElement)element;
                timeProvider.parentElement.Parse(XmlData);
			}
		}
	}
}
