/*
 * Scene element that shows a mesh: a MovableElement whose node carries an Ogre entity built from a
 * linked MeshElement's file. The nested factory adds a "mesh" element parameter, parses it from
 * XML, and serializes it ahead of the common placement parameters. Initialization creates the
 * entity and attaches it to the node; destruction detaches and destroys it before the base class
 * clears the node.
 */
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Serialization;
using System.Xml;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using System.Drawing.Design;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView;

namespace PelbeVex.DemoSystem.Core.Elements.Scene
{
    [ProjectionViewEditor("PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView.BoundingBoxProjectionObject")]
    public class EntityElement : MovableElement
    {
        public class EntityElementFactory : MovableElementFactory
        {
            public override string GetElementTagName()
            {
                return "entity";
            }

            protected override MovableElement createMovableElement()
            {
                EntityElement entity = new EntityElement();
                entity.MeshElement = new ElementParameter("mesh", true);
                return entity;
            }

            protected override string SerializeMovableElementParameters(MovableElement elm)
            {
                EntityElement entity = (EntityElement)elm;
                return string.Format("{0}", entity.MeshElement.Serialize());
            }

            protected override void LoadMoveableElementValues(MovableElement elm, XmlNode xmlData)
            {
                EntityElement entity = (EntityElement)elm;
                entity.MeshElement.Parse(xmlData);
            }
        }

        #region Parameters

        ElementParameter meshElement;

        public ElementParameter MeshElement
        {
            get { return meshElement; }
            set { meshElement = value; }
        }

        #endregion

        #region OgreInstances
        private Entity ogreEntity;
        #endregion

        #region inherited members

        protected override void destroyMovableElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            // Runs before MovableElement.DestroyElement clears the node, so the entity is detached
            // here explicitly and then released through the scene manager.
            this.OgreNode.DetachObject(OgreEntity);
            OgreSceneMgr.DestroyEntity(this.ogreEntity);
        }

        protected override void initializeMovableElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {

            // The mesh parameter must be linked to a MeshElement, or else the cast throws
            // InvalidCastException.
            MeshElement meshE = (MeshElement)this.meshElement.Element;

            if(meshE.FileName != null) //if there is no mesh then an empty node is generated.
            {
                // The entity takes the element's Id as its name, and the mesh file comes from the
                // current value of the FileName parameter.
                this.ogreEntity = OgreSceneMgr.CreateEntity(this.Id, (string)meshE.FileName.Get());
                this.OgreNode.AttachObject(this.ogreEntity);
            }
        }

        protected override void linkMovableElementParameters(ElementsRepository elementsRepository)
        {
            this.meshElement.LinkToElement(elementsRepository);
        }

        public override AxisAlignedBox GetBoundingBox()
        {
            AxisAlignedBox returnValue = null;
            // Loads the mesh through the global Root singleton's mesh manager in the default
            // resource group. This works from the mesh file alone, without the element being
            // initialized. When the pointer holds no mesh, the result is a null box.
            MeshPtr mPtr = Root.GetSingleton().GetMeshManager().Load((this.meshElement.Element as MeshElement).FileName.Get() as string, ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME);
            Mesh m = mPtr.Get();
            if (m != null)
            {
                returnValue = m.GetBounds();
            }
            return returnValue;
        }


        #endregion

        public OgreDotNet.Entity OgreEntity
        {
            get { return this.ogreEntity; }
        }
    }
}
