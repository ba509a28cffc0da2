/*
 * Groups scene elements under one element. The group stores no members in the script; instead it
 * asks the elements repository for the movable elements assigned to its id. Linking stores the
 * repository, initialization loads and initializes those members, and destruction clears the node
 * and destroys them, so linking must happen before initialization. The bounding box is the union
 * of the members' boxes, rebuilt from the repository on each call. The nested factory writes no
 * extra parameters and reads none.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView;
using PelbeVex.DemoSystem.Serialization;
using PelbeVex.DemoSystem.Core.Parameters.Types;

namespace PelbeVex.DemoSystem.Core.Elements.Scene
{
    /// <summary>
    /// Names, by full type name, the projection-view editor object used for this element.
    /// </summary>
    [ProjectionViewEditor("PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView.BoundingBoxProjectionObject")]
    public class GroupElement : MovableElement
    {

        public class GroupElementFactory : MovableElementFactory
        {
            public override String GetElementTagName()
            {
                return "group";
            }

            protected override MovableElement createMovableElement()
            {
                GroupElement newElm = new GroupElement();
                return newElm;
            }

            protected override String SerializeMovableElementParameters(MovableElement elm)
            {
                GroupElement gel = (GroupElement)elm;
                // A group adds no parameters beyond those of a movable element, so it contributes
                // an empty string.
                return "";
            }

            protected override void LoadMoveableElementValues(MovableElement elm, XmlNode XmlData)
            {
                
            }
        }

        private ElementsRepository repository;
        /// <summary>
        /// Members loaded during initialization. Destruction walks this list, so it is only filled
        /// once initializeMovableElement has run.
        /// </summary>
        List<MovableElement> mes;

        protected override void destroyMovableElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr)
        {
            // Clears the group's own node before destroying each member.
            OgreNode.DetachAllObjects();
            OgreNode.RemoveAllChildren();
            foreach (MovableElement me in mes)
            {
                me.Destroy(OgreRoot, OgreSceneMgr);
            }
        }

        protected override void initializeMovableElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr)
        {
            // Relies on the repository stored by linkMovableElementParameters.
            mes = repository.GetMovableElementsByGroup(this.Id);
            foreach (MovableElement me in mes)
            {
                me.Initialize(OgreRoot, OgreSceneMgr);
            }
        }

        protected override void linkMovableElementParameters(ElementsRepository elementsRepository)
        {
            this.repository = elementsRepository;
        }

        public override OgreDotNet.AxisAlignedBox GetBoundingBox()
        {
            // Queries the repository again instead of using the cached list, so this works before
            // initialization but still needs linking. With no members the result is null.
            List<MovableElement> mes = repository.GetMovableElementsByGroup(this.Id);
            OgreDotNet.AxisAlignedBox BB = null;
            foreach (MovableElement me in mes)
            {
                OgreDotNet.AxisAlignedBox LocBB = me.GetBoundingBox();
                if (BB == null)
                {
                    // The first member's box object becomes the accumulator and is widened in
                    // place by the later members.
                    BB = LocBB;
                }
                else
                {
                    // Widened axis by axis.
                    Math3D.Vector3 max = BB.GetMaximum(), locMax = LocBB.GetMaximum();
                    // For example, maxima (1,5,2) and (3,4,2) give (3,5,2); the minima are taken
                    // the same way with Min.
                    BB.SetMaximum(new Math3D.Vector3(System.Math.Max(max.x, locMax.x), System.Math.Max(max.y, locMax.y), System.Math.Max(max.z, locMax.z)));
                    Math3D.Vector3 min = BB.GetMinimum(), locMin = LocBB.GetMinimum();
                    BB.SetMinimum(new Math3D.Vector3(System.Math.Min(min.x, locMin.x), System.Math.Min(min.y, locMin.y), System.Math.Min(min.z, locMin.z)));
                }

            }
            return BB;
        }

    }
}
