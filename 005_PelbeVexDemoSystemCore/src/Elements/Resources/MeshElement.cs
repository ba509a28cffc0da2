/*
 * Resource element that holds only a required "filename" string parameter. It has no references to
 * link and does nothing on initialize or destroy. Its factory creates the parameter, loads it from
 * the XML node and serializes it back.
 */
using System.Xml;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Elements.Resources
{
    public class MeshElement : Element
    {
        private StringParameter fileName;

        public StringParameter FileName{
            get { return fileName; }
        }

        protected override void linkElementParameters(ElementsRepository elementsRepository)
        {
            
        }

        protected override void DestroyElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr)
        {
        }

        protected override void InitializeElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
        }

        public class MeshElementFactory : ElementFactory
        {
            public override string GetElementTagName()
            {
                return "mesh";
            }

            protected override Element createElement()
            {
                MeshElement Me = new MeshElement();
                // The parameter is created here, so both factory paths have it. Because it is
                // required, loading from XML throws when filename is missing.
                Me.fileName = new StringParameter("filename", true);
                return Me;
            }

            protected override string SerializeParameters(Element elm)
            {
                MeshElement Me = (MeshElement)elm;
    
                // A parameter not marked present, such as one never parsed from XML, serializes as
                // an empty string, leaving only the id in the output.
                return Me.fileName.Serialize();
            }

            protected override void LoadElementValues(Element elm, XmlNode XmlData)
            {
                MeshElement Me = (MeshElement)elm;
                Me.fileName.Parse(XmlData);
                

            }
        }
        

    }
}
