/*
 * Wraps an Ogre material found by name in MaterialManager when the element is initialized. The
 * name is stored in the required "materialname" string parameter, which the factory parses and
 * serializes. No other element is referenced, so linking does nothing, and DestroyElement releases
 * nothing.
 */
using System.Xml;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Parameters.Types;

namespace PelbeVex.DemoSystem.Core.Elements.Resources
{
	public class MaterialElement : Element
	{
		/// <summary>
		/// Assigned in InitializeElement and empty until then.
		/// </summary>
		private Material ogreMaterial;
        private StringParameter materialName;

        public StringParameter MaterialName
	    {
	        get { return materialName; }
            set { materialName = value; }
	    }

	    protected override void linkElementParameters(Repositories.ElementsRepository elementsRepository)
		{
			
		}

		
		protected override void DestroyElement(Root OgreRoot, SceneManager OgreSceneMgr)
		{			
		}


		protected override void InitializeElement(Root OgreRoot, SceneManager OgreSceneMgr)
		{
		    // Looks up an already-loaded resource through the ResourceManager base of
		    // MaterialManager, then wraps the generic pointer as a MaterialPtr to reach the
		    // Material.
		    ResourcePtr p = ((ResourceManager)MaterialManager.Instance).getByName((string)materialName.Get());
		    MaterialPtr mp = new MaterialPtr(p);
		    ogreMaterial = mp.Get();			
		}

		public class MaterialElementFactory : Element.ElementFactory
		{
			protected override Element createElement()
			{
			    MaterialElement element = new MaterialElement();
			    element.materialName = new StringParameter("materialname", true);
			    return element;
			}

			public override string GetElementTagName()
			{
				return "material";
			}

			protected override string SerializeParameters(Element elm)
			{
			    MaterialElement el = (MaterialElement)elm;
                return el.materialName.Serialize();
			}

			protected override void LoadElementValues(Element elm, XmlNode XmlData)
			{
                MaterialElement el = (MaterialElement)elm;
                el.materialName.Parse(XmlData);
			}
		}
	}
}
