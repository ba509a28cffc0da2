/*
 * Base for elements that live in the Ogre scene graph on a scene node of their own. Its factory
 * creates the position, rotation, scale and parent-group parameters, wires the change handlers,
 * and parses and serializes those parameters around the derived element's own ones. Initialization
 * first initializes the parent group, then creates this node under the group's node or the scene
 * root, applies the placement and calls the derived hook. Destruction reverses this. Animated
 * parameter changes reach the node through the handlers once the element is initialized.
 */
using PelbeVex.DemoSystem.Serialization;
using System.Xml;
using System.Drawing.Design;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using Math3D;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Repositories;

namespace PelbeVex.DemoSystem.Core.Elements
{
    public abstract class MovableElement : Element
    {
        #region Parameters

        //model parameters
        private Vector3Parameter position;
        /// <summary>
        /// Filled in by MovableElementFactory.createElement, not in a constructor. UpdatePlacement
        /// applies each of position, rotation and scale only when IsPresent.
        /// </summary>
        private Vector3Parameter scale;
        private QuaternionParameter rotation;
        private ElementParameter parentGroupElement;

        #endregion

        #region Ogre Instances

        /// <summary>
        /// Created in InitializeElement, named with the element's Id, and destroyed in
        /// DestroyElement; it is unset before initialization.
        /// </summary>
        private SceneNode ogreNode;
        #endregion


        #region Constructors
        #endregion

        #region inherited members
        /// <summary>
        /// Hooks for derived elements. Linking runs after the parent group is linked.
        /// Initialization runs after the node exists and is placed. Destruction runs before the
        /// node is cleared and destroyed.
        /// </summary>
        protected abstract void linkMovableElementParameters(ElementsRepository elementsRepository);
        protected abstract void initializeMovableElement(Root OgreRoot, SceneManager OgreSceneMgr);
        protected abstract void destroyMovableElement(Root OgreRoot, SceneManager OgreSceneMgr);
        public abstract AxisAlignedBox GetBoundingBox();

        #endregion

        #region Parameters Getters


        public Vector3Parameter Position
        {
            get { return position; }
        }

        public Vector3Parameter Scale
        {
            get { return scale; }
        }

        public QuaternionParameter Rotation
        {
            get { return rotation; }
        }

        public ElementParameter ParentGroupElement
        {
            get { return parentGroupElement; }
        }

        #endregion

        #region Parameters On Change

        /// <summary>
        /// Wired to position.Change by the factory, it pushes an animated value straight to the
        /// node, but only once Initialized. Before that there is no node, and UpdatePlacement
        /// applies the stored values when the node is created.
        /// </summary>
        private void position_Change(object newValue)
        {
            if (this.Initialized)
            {
                this.OgreNode.SetPosition((Vector3)newValue);
            }
        }

        private void rotation_Change(object newValue)
        {
            if (this.Initialized)
            {
                this.OgreNode.SetOrientation((Quaternion)newValue);
            }
        }

        private void scale_Change(object newValue)
        {
            if (this.Initialized)
            {
                this.OgreNode.SetScale((Vector3)newValue);
            }
        }

        #endregion

        #region Ogre Instances Getters
        public SceneNode OgreNode
        {
            get { return this.ogreNode; }
        }

        #endregion

        #region Animation Channel

        /// <summary>
        /// Counter starting at 0: the first call returns 0, the second returns 1, and so on. In the
        /// default unchecked context it wraps to 0 after 65535.
        /// </summary>
        private ushort animationChannel;

        public ushort GetFreeAnimationHandler()
        {
            ushort returnValue = animationChannel;
            animationChannel++;
            return returnValue;
        }

        #endregion

        #region Linking
        protected override void linkElementParameters(ElementsRepository elementsRepository)
        {
            // An absent parent group is left unlinked.
            if (this.parentGroupElement.IsPresent)
                this.parentGroupElement.LinkToElement(elementsRepository);
            this.linkMovableElementParameters(elementsRepository);
        }


        #endregion

        #region Initialization
        protected override void InitializeElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            // Initializes the parent group first, so its OgreNode exists before this node is
            // created as its child.
            if (this.parentGroupElement.IsPresent)
            {
                this.parentGroupElement.Element.Initialize(OgreRoot, OgreSceneMgr);
            }

            // When no group is linked, or the linked element is not a GroupElement, the as-cast
            // yields null and the node hangs from the scene root.
            Scene.GroupElement parentGroup = this.ParentGroupElement.Element as Scene.GroupElement;
            SceneNode nodeToAttach = OgreSceneMgr.GetRootSceneNode();
            if (parentGroup != null)
            {
                nodeToAttach = parentGroup.OgreNode;
            }


            this.ogreNode = nodeToAttach.CreateChildSceneNode(this.Id);
            // Needs ogreNode, so it must follow the node creation.
            UpdatePlacement();

            this.initializeMovableElement(OgreRoot, OgreSceneMgr);

            // forRuntimeUse comes from the base class. When it is set, the element starts hidden
            // through SetVisible, which acts only if Initialized.
            if (forRuntimeUse)
                SetVisible(false);
        }

        protected override void DestroyElement(Root OgreRoot, SceneManager OgreSceneMgr)
        {
            // Derived cleanup runs first, while the node still exists. Then leftover objects are
            // detached, child nodes are unhooked, and the node is destroyed by name.
            this.destroyMovableElement(OgreRoot, OgreSceneMgr);
            ogreNode.DetachAllObjects();
            ogreNode.RemoveAllChildren();
            OgreSceneMgr.DestroySceneNode(ogreNode.GetName());
        }

        #endregion

        #region Node Manipulation

        /// <summary>
        /// Visibility setting for the node on which the element hangs
        /// </summary>
        /// <param name="visible">Visibility flag the element.</param>
        public void SetVisible(bool visible)
        {
            if (this.Initialized)
            {
                // The second argument cascades visibility to the node's child nodes.
                this.ogreNode.SetVisible(visible,true);
            }
        }

        /// <summary>
        /// forces node to update position, rotation and scale.
        /// </summary>
        public void UpdatePlacement()
        {
            // Only present parameters are written; absent ones leave the node's current value.
            if (this.scale.IsPresent)
            {
                this.ogreNode.SetScale((Vector3)scale.Get());
            }
            if (this.rotation.IsPresent)
            {
                this.ogreNode.SetOrientation((Quaternion)rotation.Get());
            }
            if (this.position.IsPresent)
            {
                this.ogreNode.SetPosition((Vector3)position.Get());
            }
        }
        #endregion

        #region Factory
        public abstract class MovableElementFactory : ElementFactory
        {
            protected abstract MovableElement createMovableElement();

            public abstract override string GetElementTagName();

            #region Parsing

            protected override Element createElement() //to avoid use casting in the derived classes
            {
                // The parameters and change handlers are set up here so that LoadElementValues has
                // objects to parse into and animated changes reach the node.
                MovableElement returnValue = createMovableElement();

                returnValue.position = new Vector3Parameter("position", false);
                returnValue.rotation = new QuaternionParameter("rotation", false);
                returnValue.scale = new Vector3Parameter("scale", false);
                returnValue.parentGroupElement = new ElementParameter("parentgroup", false);

                returnValue.position.Change += new AnimatableParameterEvent(returnValue.position_Change);
                returnValue.rotation.Change += new AnimatableParameterEvent(returnValue.rotation_Change);
                returnValue.scale.Change += new AnimatableParameterEvent(returnValue.scale_Change);

                return returnValue;
            }

            #endregion


            #region Serialization

            protected abstract string SerializeMovableElementParameters(MovableElement elm);
            protected override string SerializeParameters(Element elm)
            {
                MovableElement block = (MovableElement)elm;

                // The derived parameters come first, followed by position, rotation, scale and
                // parentgroup.
                return SerializeMovableElementParameters(block)
                        + block.Position.Serialize()
                        + block.Rotation.Serialize()
                        + block.Scale.Serialize()
                        + block.ParentGroupElement.Serialize();

            }

            #endregion

            #region Element Values Copier

            protected abstract void LoadMoveableElementValues(MovableElement elm, XmlNode xmlData);
            protected override void LoadElementValues(Element elm, XmlNode xmlData)
            {
                MovableElement block = (MovableElement)elm;
                block.Position.Parse(xmlData);
                block.Rotation.Parse(xmlData);
                block.Scale.Parse(xmlData);
                // Camera elements never parse a parentgroup, so their parameter stays as
                // createElement built it.
                if(!(elm is Scene.CameraElement))
                    block.ParentGroupElement.Parse(xmlData);

                LoadMoveableElementValues(block, xmlData);

            }
            #endregion

        }
        #endregion

    }
}
