/*
 * Puts a flat, textured rectangle into the scene as a movable element. The nested factory creates
 * the material reference and the width and height parameters and fills them from XML; the material
 * is linked by id before initialization. initializeMovableElement creates a plane mesh and an
 * entity named from the element Id, attaches the entity to the element's node and applies the
 * material. destroyMovableElement undoes those steps. GetBoundingBox derives the plane's extent
 * from the same width and height.
 */
namespace PelbeVex.DemoSystem.Core.Elements.Scene
{
	using Serialization;
	using System.Xml;
	using PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView;
	using PelbeVex.DemoSystem.Core.Repositories;
	using PelbeVex.DemoSystem.Core.Parameters;
	using PelbeVex.DemoSystem.Core.Parameters.Types;

	/// <summary>
	/// Summary description for PlaneElement.
	/// </summary>
	[ProjectionViewEditor("PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView.BoundingBoxProjectionObject")]
	public class PlaneElement : MovableElement
	{
        #region Local Constants 
        /// <summary>
        /// Thickness given to the bounding box, since the plane itself is flat.
        /// </summary>
        private const float DEFAULT_DEPTH = 1;
        #endregion

        #region Local Variables

        private ElementParameter materialElement;
		private FloatParameter width;
		private FloatParameter height;

		/// <summary>
		/// Each name is the Id plus a fixed suffix, so planes with different Ids get their own mesh
		/// and entity in the same scene.
		/// </summary>
		private string ogreMovablePlaneName = "";
		private string ogreMeshName = "";
		private string ogreEntityName = "";

		private OgreDotNet.MovablePlane ogreMovablePlane;
		private OgreDotNet.Mesh ogreMesh;
		private OgreDotNet.Entity ogreEntity;

        #endregion

        #region Xml Parameters

        public ElementParameter MaterialElement { get { return materialElement; } }
		public FloatParameter Width { get { return width; } }
		public FloatParameter Height { get { return height; } }

		#endregion

		#region MovableElement Implementation

		protected override void linkMovableElementParameters(ElementsRepository elementsRepository)
		{
			this.materialElement.LinkToElement(elementsRepository);
		}

		protected override void initializeMovableElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr)
		{
			ogreMovablePlaneName = this.Id + "_plane";
			ogreMovablePlane = new OgreDotNet.MovablePlane(ogreMovablePlaneName);
			ogreMovablePlane.D = 0.0f;
			// D = 0 and a +Z normal put the plane through the node origin, lying in the node's
			// local XY plane.
			ogreMovablePlane.Normal = OgreDotNet.OgreVector3.FromVector3(Math3D.Vector3.UnitZ);

			ogreMeshName = this.Id + "_mesh";
			// The mesh spans width by height with one segment each way, normals, one texture
			// coordinate set tiled once in U and V, and Y as its up direction.
			OgreDotNet.MeshManager.GetSingleton().CreatePlane(
				ogreMeshName, 
                OgreDotNet.ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME, 
				ogreMovablePlane, 
				(float)this.width.Get(), 
				(float)this.height.Get(), 
				1, 
                1,
                true,
                1, 
                1, 
                1, 
                Math3D.Vector3.UnitY);

			ogreEntityName = this.Id + "_entity";
			ogreEntity = OgreSceneMgr.CreateEntity(ogreEntityName, ogreMeshName);
			this.OgreNode.AttachObject(ogreEntity);

			// The linked element is read as a MaterialElement; for any other type the as-cast
			// gives null and this line throws.
			ogreEntity.SetMaterialName((string) (this.materialElement.Element as Elements.Resources.MaterialElement).MaterialName.Get());
		}

		/// <summary>
		/// The entity is destroyed and the mesh made under ogreMeshName freed, so the plane can be
		/// initialized again.
		/// </summary>
		protected override void destroyMovableElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr)
		{
			this.OgreNode.DetachObject(ogreEntity);
			OgreSceneMgr.DestroyEntity(ogreEntity);
			OgreDotNet.MeshManager.GetSingleton().remove(ogreMeshName);
		}

		public override OgreDotNet.AxisAlignedBox GetBoundingBox()
		{
			// The box is centred on the node in X and Y and runs from 0 to DEFAULT_DEPTH in Z:
			// width 4 and height 2 give corners (-2, -1, 0) and (2, 1, 1).
			return new OgreDotNet.AxisAlignedBox(-1 * (((float) this.width.Get()) / 2), -1 * (((float) this.height.Get()) / 2), 0, ((float) this.width.Get()) / 2, ((float) this.height.Get()) / 2, DEFAULT_DEPTH);
		}

		#endregion

		#region Xml Serialization Code

		public class PlaneElementFactory : MovableElementFactory
		{
			protected override MovableElement createMovableElement()
			{
				PlaneElement planeElementInstance = new PlaneElement();
				// "material", "width" and "height" are the XML tags these parameters read and
				// write.
				planeElementInstance.materialElement = new ElementParameter("material", true);
				planeElementInstance.width = new FloatParameter("width", true);
				planeElementInstance.height = new FloatParameter("height", true);
				return planeElementInstance;
			}

			public override string GetElementTagName()
			{
				return "plane";
			}

			protected override string SerializeMovableElementParameters(MovableElement elm)
			{
				PlaneElement planeElement = (PlaneElement) elm;
				return planeElement.materialElement.Serialize() + 
					   planeElement.width.Serialize() + 
					   planeElement.height.Serialize();
			}

			protected override void LoadMoveableElementValues(MovableElement elm, XmlNode xmlData)
			{
				PlaneElement plane = (PlaneElement) elm;
				plane.height.Parse(xmlData);
				plane.width.Parse(xmlData);
				plane.materialElement.Parse(xmlData);
			}
		}

		#endregion
	}
}
