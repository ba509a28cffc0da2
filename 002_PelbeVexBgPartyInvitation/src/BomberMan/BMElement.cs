namespace PelbeVex.BgPartyInvitation.BomberMan
{
  using System;
  using System.Xml;
  using OgreDotNet;
  using Math3D;
  using PelbeVex.DemoSystem.Core.Elements;
  using PelbeVex.DemoSystem.Core.Repositories;
  using PelbeVex.DemoSystem.Core.Parameters;
  using PelbeVex.DemoSystem.Core.Parameters.Types;

  /// <summary>
  /// Spawns 50 copies of one mesh, each on its own child node, that wander between random points on
  /// a rectangle centred on the element's origin. initializeMovableElement builds the copies. It
  /// gives them materials in turn from a comma-separated list, then picks a seeded random target
  /// and speed for each and starts a looping walk animation. Animate, driven each frame by
  /// BMAnimator, moves each walking copy toward its target and picks a new one once the remaining
  /// distance is used up. One Random instance is shared by setup and every retarget, so the paths
  /// depend on the seed and on the order of calls.
  /// </summary>
  public class BMElement : MovableElement
  {
    /// <summary>
    /// Used only as the fixed vertical extent of the bounding box.
    /// </summary>
    const float DEF_BOUND_HEIGHT = 200.0f;
    const int MAX_ENTITIES = 50;
    const string MESH_NAME = "bombermanMesh.mesh";
    const string SUB_MESH_NAME = "Material_#92/BodyBlanco";
    const float DEF_SCALE = 0.3f;
    /// <summary>
    /// Speed bounds in units per second squared, because moveEntity multiplies speed by the
    /// accumulated time.
    /// </summary>
    const int MOV_SPEED_MAX = 3;
    const int MOV_SPEED_MIN = 1;
    const float MIN_DISTANCE_TO_COLLIDE = 10;
    const float ANIMATION_SPEED = 5.0f;
    const string WALK_ANIMATION_NAME = "runing";
    
    private enum BombermanModes
    {
        Walking = 0 ,
        Stopped
    }

    /// <summary>
    /// State for one copy. direction is a unit vector after setup, distance is what remains to the
    /// target, and timeAccumulate is the time since the last retarget.
    /// </summary>
    private struct bmEntity
    {
        public Entity entity;
        public SceneNode node;
        public Vector3 destination;
        public Vector3 direction;
        public float distance;
        public float timeAccumulate;
        public BombermanModes mode;
        public AnimationState animationState;
        public float move_speed;
    }

    private bmEntity[] bombermans;

    #region Parameters
    private FloatParameter widht;
    public FloatParameter Width
    {
      get { return widht; }
      set { widht = value; }
    }

    private FloatParameter length;
    public FloatParameter Length
    {
      get { return length; }
      set { length = value; }
    }

    private StringParameter materialList;
    public StringParameter MaterialList
    {
      get { return materialList; }
      set { materialList = value; }
    }

    private Vector3Parameter startPosition;
    public Vector3Parameter StartPosition
    {
      get { return startPosition; }
      set { startPosition = value; }
    }

    private IntegerParameter randomSeed;
    public IntegerParameter RandomSeed
    {
      get { return randomSeed; }
      set { randomSeed = value; }
    }
    #endregion
    #region IMovableElement implementation

    private string[] ogreMaterials;
    protected override void linkMovableElementParameters(ElementsRepository elementsRepository)
    {
    }

    private float fWidth, fLength;
    private System.Random robj;
    protected override void initializeMovableElement(Root OgreRoot, SceneManager OgreSceneMgr)
    {
        string materialString;

        materialString = (String)(string)materialList.Get();

        char[] Token = { ',' };
        // For example, "A,B,C" gives three names. Spaces are not trimmed, and Split always returns
        // at least one entry, so the modulo below never divides by zero.
        ogreMaterials = materialString.Split(Token);

        bombermans = new bmEntity[MAX_ENTITIES];

        // Half extents. Targets fall in (-w/2, w/2] on x and (-l/2, l/2] on z, because NextDouble
        // is in [0,1).
        fWidth = (float)widht.Get() / 2;
        fLength = (float)length.Get() / 2;

        robj = new System.Random((int)randomSeed.Get());

        int materials = ogreMaterials.Length;

        for (int i = 0; i < MAX_ENTITIES; i++)
        {
            // Names combine the element Id and the index, so several bomberman elements can share
            // one scene manager.
            bombermans[i].entity = OgreSceneMgr.CreateEntity( Id + "_entity_" + i, MESH_NAME);
            // Round robin: with 3 materials, copies 0, 3, 6 … get the first one.
            int mat = i % materials;
            SubEntity entsub = bombermans[i].entity.GetSubEntity(SUB_MESH_NAME);
            entsub.setMaterialName(ogreMaterials[mat]);
            bombermans[i].node = OgreNode.CreateChildSceneNode( Id + "_node_" + i);
            bombermans[i].node.AttachObject(bombermans[i].entity);
            bombermans[i].node.SetScale(new Vector3(DEF_SCALE, DEF_SCALE, DEF_SCALE));
            // The second argument also applies the visibility change to child nodes.
            bombermans[i].node.SetVisible(false, true);
            // Every copy starts from the same point and fans out from there.
            bombermans[i].node.SetPosition((Vector3)startPosition.Get());
            // sorting entities into random directions
            float dest_x = (float)(fWidth - robj.NextDouble() * fWidth * 2);
            // Example: fLength 100 and NextDouble 0.75 give 100 - 150 = -50.
            float dest_z = (float)(fLength - robj.NextDouble() * fLength * 2);
            // The target's y is 0, so a start position off y = 0 also gives a vertical part to the
            // first leg.
            bombermans[i].destination = new Vector3( dest_x, 0, dest_z);
            // Calculate direction vector and distance to destination
            bombermans[i].direction = bombermans[i].destination - (Vector3)bombermans[i].node.GetPosition();
            // Normalize scales direction to unit length and returns the former length, which
            // becomes the distance left to walk.
            bombermans[i].distance = bombermans[i].direction.Normalize();
            bombermans[i].mode = BombermanModes.Walking;

            // set mesh to directive destination
            Vector3 src = (Vector3)(bombermans[i].node.GetOrientation() * Vector3.UnitX);
            // Turns the mesh's local X axis onto the walking direction.
            Quaternion quat = (Quaternion)(src.GetRotationTo( bombermans[i].direction));
            bombermans[i].node.Rotate(quat);

            bombermans[i].animationState = bombermans[i].entity.GetAnimationState(WALK_ANIMATION_NAME);
            bombermans[i].animationState.SetEnabled(true);
            bombermans[i].animationState.SetLoop(true);
            // Next's upper bound is exclusive, so it returns 5..14, and dividing by 5 gives speeds
            // 1.0 to 2.8 in steps of 0.2. For example, 7 gives 1.4.
            bombermans[i].move_speed = robj.Next(MOV_SPEED_MIN * (int)ANIMATION_SPEED, MOV_SPEED_MAX * (int)ANIMATION_SPEED) / ANIMATION_SPEED;

        }
    }

    protected override void destroyMovableElement(Root OgreRoot, SceneManager OgreSceneMgr)
    {
        // Entities are detached before they are destroyed. Nodes are then destroyed by the names
        // given at setup.
        for (int i = 0; i < MAX_ENTITIES; i++)
        {
            bombermans[i].node.DetachAllObjects();
            OgreSceneMgr.DestroyEntity(bombermans[i].entity);
            OgreSceneMgr.DestroySceneNode(bombermans[i].node.GetName());
        }
    }

    public override AxisAlignedBox GetBoundingBox()
    {

        float width = (float)widht.Get();
        float length = (float)this.length.Get();

        // The box is centred on the origin: width by 200 by length, matching the area where
        // targets are picked.
        return new AxisAlignedBox(
        -width / 2, -DEF_BOUND_HEIGHT / 2, -length / 2,
         width / 2, DEF_BOUND_HEIGHT / 2, length / 2);
    }
    #region Public methods

    public void Animate(float elapsedTime)
    {
        int i;

        for (i = 0; i < MAX_ENTITIES; i++)
        {
            // Only walking copies move or animate. No code shown here moves a copy out of Walking.
            if (bombermans[i].mode == BombermanModes.Walking)
            {
                if (bombermans[i].distance > 0)
                {
                    moveEntity(elapsedTime, i);
                }
                else
                {
                    // On a retarget frame the copy does not move, but its animation still advances
                    // below.
                    resetEntityTrajectory(i);
                }

                // The walk cycle plays five times faster than real time.
                bombermans[i].animationState.AddTime(elapsedTime * ANIMATION_SPEED);
            }
        }
    }
    #endregion

    #region Private methods
    private void reflectDirection(int i)
    {
        bombermans[i].direction = (Vector3)bombermans[i].direction * (float)-1;
    }

    private void moveEntity(float elapsedTime, int i)
    {
        // Movement of entity in specified direction
        bombermans[i].timeAccumulate += elapsedTime;
        // The step grows with time since the last retarget. At speed 2 and 0.1 s frames, steps are
        // 0.2, 0.4, 0.6, and so on. The final step can overshoot the target, and the next Animate
        // call then retargets from wherever the copy stands.
        float move_distance = (bombermans[i].move_speed * bombermans[i].timeAccumulate);
        bombermans[i].distance -= move_distance;
        bombermans[i].node.Translate((Vector3)bombermans[i].direction * move_distance);

        Vector3 src = (Vector3)(bombermans[i].node.GetOrientation() * Vector3.UnitX);
        Quaternion quat = (Quaternion)(src.GetRotationTo(bombermans[i].direction));
        // The copy is re-aimed every frame so it keeps facing its direction of travel.
        bombermans[i].node.Rotate(quat);
        
    }

    private void resetEntityTrajectory(int i)
    {
        // sorting entities into random directions
        float dest_x = (float)(fWidth - robj.NextDouble() * fWidth * 2);
        float dest_z = (float)(fLength - robj.NextDouble() * fLength * 2);
        bombermans[i].destination = new Vector3(dest_x, 0, dest_z);
        // Calculate direction vector and distance to destination
        bombermans[i].direction = bombermans[i].destination - (Vector3)bombermans[i].node.GetPosition();
        bombermans[i].distance = bombermans[i].direction.Normalize();
        // Resetting the accumulated time makes the next leg start with small steps again.
        bombermans[i].timeAccumulate = 0;
    }
    #endregion

    public class BMElementFactory : MovableElementFactory
        {

            protected override MovableElement createMovableElement()
            {
                // Each parameter is created with the XML name that Parse and Serialize use.
                BMElement element = new BMElement();
                element.length = new DemoSystem.Core.Parameters.Types.FloatParameter("length", true);
                element.widht = new DemoSystem.Core.Parameters.Types.FloatParameter("width", true);
                element.materialList = new DemoSystem.Core.Parameters.Types.StringParameter("materials", true);
                element.startPosition = new DemoSystem.Core.Parameters.Types.Vector3Parameter("startpos", true);
                element.randomSeed = new DemoSystem.Core.Parameters.Types.IntegerParameter("randomseed", true);

                return element;
            }

            public override string GetElementTagName()
            {
                return "bomberman";
            }


            protected override string SerializeMovableElementParameters(MovableElement elm)
            {
                BMElement bmElement = (BMElement)elm;
                // Writes the five parameters in a fixed order. LoadMoveableElementValues parses
                // each one from the same node, so order does not matter there.
                return
                  bmElement.widht.Serialize() +
                  bmElement.length.Serialize() +
                  bmElement.materialList.Serialize() +
                  bmElement.startPosition.Serialize() +
                  bmElement.randomSeed.Serialize();

            }

            protected override void LoadMoveableElementValues(MovableElement elm, XmlNode xmlData)
            {
                BMElement bmElement = (BMElement)elm;
                bmElement.materialList.Parse(xmlData);
                bmElement.length.Parse(xmlData);
                bmElement.widht.Parse(xmlData);
                bmElement.startPosition.Parse(xmlData);
                bmElement.randomSeed.Parse(xmlData);
            }
        }
    #endregion
  }
}
