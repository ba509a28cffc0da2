namespace PelbeVex.BgPartyInvitation.ObjectArray
{
  using System;
  using System.Xml;
  using OgreDotNet;
  using Math3D;
  using PelbeVex.DemoSystem.Core.Elements;
  using PelbeVex.DemoSystem.Core.Repositories;
  using PelbeVex.DemoSystem.Core.Parameters;
  using PelbeVex.DemoSystem.Core.Parameters.Types;
  using PelbeVex.DemoSystem.Core.Elements.Resources;

  /// <summary>
  /// Builds a 5 by 5 grid of copies of the mesh named by a linked mesh element, 220 units apart on
  /// x and z, and spins each copy every frame. Setup seeds Random with 0, so the three per-axis
  /// spin speeds are the same on every run and shared by all copies. A per-copy timeShift factor,
  /// derived from grid position, makes copies spin at different rates. OAAnimator calls Animate
  /// each frame to add a small rotation onto each copy's current orientation, and
  /// destroyMovableElement detaches and destroys every entity and node.
  /// </summary>
  public class ObjectArray : MovableElement
  {
    const int OBJECTS_ARRAY_LENGTH = 5;
    const int OBJECTS_ARRAY_WIDTH = 5;
    const float WIDTH_SEPARATION = 220;
    const float HEIGHT_SEPARATION = 220;
    const float MAX_ROT_SPEED = 10.0f;
    const float MIN_ROT_SPEED = 1.0f;

    /// <summary>
    /// Per-copy data. rotSpeed is in degrees per second per axis, and timeShift scales it.
    /// </summary>
    private struct oaEntity
    {
        public Entity entity;
        public SceneNode node;
        public Vector3 rotSpeed;
        public float timeShift;
    }

    private oaEntity[] objects;

    #region Parameters
    private ElementParameter meshElement;
    public ElementParameter MeshElement
    {
      get { return meshElement; }
      set { meshElement = value; }
    }
    #endregion

    #region IMovableElement implementation
    protected override void linkMovableElementParameters(ElementsRepository elementsRepository)
    {
        // Must run before setup, because initializeMovableElement reads the linked MeshElement's
        // file name.
        meshElement.LinkToElement(elementsRepository);
    }

    private System.Random robj;

    protected override void initializeMovableElement(Root OgreRoot, SceneManager OgreSceneMgr)
    {
        robj = new System.Random(0);
        // Each speed falls in [1, 10) degrees per second.
        float xRotSpeed = (float)(MIN_ROT_SPEED + robj.NextDouble() * (MAX_ROT_SPEED - MIN_ROT_SPEED));
        float yRotSpeed = (float)(MIN_ROT_SPEED + robj.NextDouble() * (MAX_ROT_SPEED - MIN_ROT_SPEED));
        float zRotSpeed = (float)(MIN_ROT_SPEED + robj.NextDouble() * (MAX_ROT_SPEED - MIN_ROT_SPEED));

        objects = new oaEntity[OBJECTS_ARRAY_LENGTH * OBJECTS_ARRAY_WIDTH];

        for (int i = 0; i < OBJECTS_ARRAY_LENGTH; i++)
        {
            for (int j = 0; j < OBJECTS_ARRAY_WIDTH; j++)
            {
                // Row-major index. For example, i = 2, j = 3 gives 13.
                int pos = (i * OBJECTS_ARRAY_WIDTH) + j;

                objects[pos].node = OgreNode.CreateChildSceneNode(Id + "_node_x" + i + "_y" + j);
                // The grid runs from 0 to 880 on x and z, starting at the element's origin rather
                // than centred on it.
                objects[pos].node.SetPosition(new Vector3(WIDTH_SEPARATION * i, 0, HEIGHT_SEPARATION * j));

                MeshElement meshElm = (MeshElement)meshElement.Element;
                // Every copy loads the same mesh file. Entity and node names combine Id and grid
                // position, so they are unique per element.
                objects[pos].entity = OgreSceneMgr.CreateEntity(Id + "_ent_x" + i + "_y" + j, (String)(string)meshElm.FileName.Get());

                objects[pos].node.AttachObject(objects[pos].entity);
                // timeShift = (i/5 + 1) * (j/3 + 1). For example, (0,0) gives 1, (2,3) gives 1.4 ×
                // 2 = 2.8, and (4,4) gives 1.8 × 2.33 ≈ 4.2.
                objects[pos].timeShift = (float)(((float)i / (float)OBJECTS_ARRAY_LENGTH + (float)1) * ((float)j / (float)(OBJECTS_ARRAY_WIDTH-2) + (float)1));
                objects[pos].rotSpeed = new Vector3(xRotSpeed, yRotSpeed, zRotSpeed);
            }
        }
    }

    protected override void destroyMovableElement(Root OgreRoot, SceneManager OgreSceneMgr)
    {
        // For the array of objects
        OgreNode.RemoveAllChildren();
        for (int i = 0; i < OBJECTS_ARRAY_LENGTH; i++)
        {
            for (int j = 0; j < OBJECTS_ARRAY_WIDTH; j++)
            {
                int pos = (i * OBJECTS_ARRAY_WIDTH) + j;

                objects[pos].node.DetachAllObjects();
                // Destroy all meshes  
                OgreSceneMgr.DestroyEntity(objects[pos].entity);
                // Destroy all nodes
                OgreSceneMgr.DestroySceneNode(objects[pos].node.GetName());
            }
        }
    }
    public override AxisAlignedBox GetBoundingBox()
    {
        // The spin-speed margin around the first copy, stretched over the 880 by 880 grid.
        return new AxisAlignedBox(-MAX_ROT_SPEED, -MAX_ROT_SPEED, -MAX_ROT_SPEED, WIDTH_SEPARATION * (OBJECTS_ARRAY_LENGTH - 1) + MAX_ROT_SPEED, MAX_ROT_SPEED, HEIGHT_SEPARATION * (OBJECTS_ARRAY_WIDTH - 1) + MAX_ROT_SPEED);
    }
    #region Public methods

    public void Animate(float elapsedTime)
    {
        for (int i = 0; i < OBJECTS_ARRAY_LENGTH; i++)
        {
            for (int j = 0; j < OBJECTS_ARRAY_WIDTH; j++)
            {
                int pos = (i * OBJECTS_ARRAY_WIDTH) + j;

                // rotate the child a bit
                Quaternion quat = (Quaternion)objects[pos].node.GetOrientation();
                // Degrees turned this frame per axis equal rotSpeed times this value. For example,
                // 5 × 2.8 × 0.02 s gives 0.28°.
                float rotationAcceleration = (float)(objects[pos].timeShift * elapsedTime);
                Quaternion q1 =
                      (Quaternion)Quaternion.FromAngleDegreeAxis(objects[pos].rotSpeed.x * rotationAcceleration,
                        Vector3.UnitX);
                Quaternion q2 =
                      (Quaternion)Quaternion.FromAngleDegreeAxis(objects[pos].rotSpeed.y * rotationAcceleration,
                        Vector3.UnitY);
                Quaternion q3 =
                      (Quaternion)Quaternion.FromAngleDegreeAxis(objects[pos].rotSpeed.z * rotationAcceleration,
                        Vector3.UnitZ);
                // Multiplying on the right applies the X, then Y, then Z increment in the node's
                // own local frame, on top of its current orientation.
                quat = quat * (q1 * q2 * q3);
                objects[pos].node.SetOrientation(quat);
            }
        }
    }
    #endregion
    #endregion
    public class ObjectArrayFactory : MovableElementFactory
    {

        protected override MovableElement createMovableElement()
        {
            ObjectArray element = new ObjectArray();
            // The single parameter is read from and written to XML under the name "mesh".
            element.meshElement = new DemoSystem.Core.Parameters.Types.ElementParameter("mesh", true);
            return element;
        }

        public override string GetElementTagName()
        {
            return "objectarray";
        }


        protected override string SerializeMovableElementParameters(MovableElement elm)
        {
            ObjectArray element = (ObjectArray)elm;
            return
              element.meshElement.Serialize();
        }

        protected override void LoadMoveableElementValues(MovableElement elm, XmlNode xmlData)
        {
            ObjectArray element = (ObjectArray)elm;
            element.meshElement.Parse(xmlData);
        }
    }
  }
}
