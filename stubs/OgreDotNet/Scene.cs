// Stand-in for the Ogre renderer binding (OgreDotNet): the scene graph kept in memory. Nodes hold
// parent, children, position, orientation, scale and visibility; world transforms are derived
// from the parents. Movable objects (cameras, entities, lights, particle systems, rectangles)
// attach to nodes. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using Math3D;

namespace OgreDotNet
{
    /// <summary>
    /// Managed objects get handles from NativeRecords, and the IntPtr constructors of SceneNode and
    /// Entity look the owner up again and share its NodeData, MovableData and EntityData, so every
    /// wrapper of one handle sees and changes the same state; world transforms are recomputed on
    /// each call by walking up the parents.
    /// </summary>
    public class OgreException : Exception
    {
        public OgreException(string message) : base(message)
        {
        }
    }

    public class Radian
    {
        private float value;

        public Radian(float radians)
        {
            value = radians;
        }

        public Radian(Degree d)
        {
            value = (float)(d.ValueDegrees * Math.PI / 180.0);
        }

        public float ValueRadians
        {
            get { return value; }
        }

        public float ValueDegrees
        {
            get { return (float)(value * 180.0 / Math.PI); }
        }
    }

    public class Degree
    {
        private float value;

        public Degree(float degrees)
        {
            value = degrees;
        }

        public float ValueDegrees
        {
            get { return value; }
        }
    }

    public class AxisAlignedBox
    {
        private Vector3 min, max;

        public AxisAlignedBox(float mx, float my, float mz, float Mx, float My, float Mz)
        {
            min = new Vector3(mx, my, mz);
            max = new Vector3(Mx, My, Mz);
        }

        public AxisAlignedBox(Vector3 min, Vector3 max)
        {
            this.min = min;
            this.max = max;
        }

        public Vector3 GetMinimum() { return min; }
        public Vector3 GetMaximum() { return max; }
        public void SetMinimum(Vector3 v) { min = v; }
        public void SetMaximum(Vector3 v) { max = v; }
    }

    public class Plane
    {
        /// <summary>
        /// A default plane here faces +Y; Ogre's default Plane constructor gives a zero normal.
        /// </summary>
        public Vector3 normal = Vector3.UnitY;
        public float d;

        public float D
        {
            get { return d; }
            set { d = value; }
        }

        public OgreVector3 Normal
        {
            get { return OgreVector3.FromVector3(normal); }
            set { normal = OgreVector3.ToVector3(value); }
        }
    }

    public class MovablePlane : Plane
    {
        private string name;

        public MovablePlane(string name)
        {
            this.name = name;
        }

        public string GetName()
        {
            return name;
        }
    }

    // Rotation helpers used by the scene graph and the animations.
    internal static class QuatUtil
    {
        public static Quaternion FromAngleAxis(float radians, Vector3 axis)
        {
            axis.Normalize();
            float s = (float)Math.Sin(radians / 2);
            return new Quaternion((float)Math.Cos(radians / 2), axis.x * s, axis.y * s, axis.z * s);
        }

        public static float Dot(Quaternion a, Quaternion b)
        {
            return a.w * b.w + a.x * b.x + a.y * b.y + a.z * b.z;
        }

        public static Quaternion Nlerp(float t, Quaternion a, Quaternion b, bool shortestPath)
        {
            if (shortestPath && Dot(a, b) < 0)
                b = new Quaternion(-b.w, -b.x, -b.y, -b.z);
            Quaternion r = new Quaternion(a.w + t * (b.w - a.w), a.x + t * (b.x - a.x), a.y + t * (b.y - a.y), a.z + t * (b.z - a.z));
            r.Normalize();
            return r;
        }

        public static Quaternion Slerp(float t, Quaternion a, Quaternion b, bool shortestPath)
        {
            float cos = Dot(a, b);
            if (cos < 0 && shortestPath)
            {
                cos = -cos;
                b = new Quaternion(-b.w, -b.x, -b.y, -b.z);
            }
            if (Math.Abs(cos) > 0.9999f)
                return Nlerp(t, a, b, false);
            double angle = Math.Acos(cos);
            double sin = Math.Sin(angle);
            float c0 = (float)(Math.Sin((1 - t) * angle) / sin);
            float c1 = (float)(Math.Sin(t * angle) / sin);
            return new Quaternion(c0 * a.w + c1 * b.w, c0 * a.x + c1 * b.x, c0 * a.y + c1 * b.y, c0 * a.z + c1 * b.z);
        }

        // The orientation whose local -Z axis points along dir, keeping Y as the up axis.
        public static Quaternion LookRotation(Vector3 dir)
        {
            Vector3 z = -dir;
            z.Normalize();
            Vector3 x = Vector3.UnitY.Cross(z);
            if (x.Length() < 1e-6f)
                return (-Vector3.UnitZ).GetRotationTo(dir);
            x.Normalize();
            Vector3 y = z.Cross(x);
            // Rotation matrix with columns x, y, z to quaternion.
            float trace = x.x + y.y + z.z;
            Quaternion q;
            if (trace > 0)
            {
                float s = (float)Math.Sqrt(trace + 1) * 2;
                q = new Quaternion(0.25f * s, (y.z - z.y) / s, (z.x - x.z) / s, (x.y - y.x) / s);
            }
            else if (x.x > y.y && x.x > z.z)
            {
                float s = (float)Math.Sqrt(1 + x.x - y.y - z.z) * 2;
                q = new Quaternion((y.z - z.y) / s, 0.25f * s, (y.x + x.y) / s, (z.x + x.z) / s);
            }
            else if (y.y > z.z)
            {
                float s = (float)Math.Sqrt(1 + y.y - x.x - z.z) * 2;
                q = new Quaternion((z.x - x.z) / s, (y.x + x.y) / s, 0.25f * s, (z.y + y.z) / s);
            }
            else
            {
                float s = (float)Math.Sqrt(1 + z.z - x.x - y.y) * 2;
                q = new Quaternion((x.y - y.x) / s, (z.x + x.z) / s, (z.y + y.z) / s, 0.25f * s);
            }
            q.Normalize();
            return q;
        }
    }

    public class Node : IDisposable
    {
        // State shared by every wrapper of the same node (see SceneNode(IntPtr, bool)).
        internal class NodeData
        {
            public string name;
            public SceneManager creator;
            public SceneNode self;
            public Node parent;
            public List<Node> children = new List<Node>();
            public Vector3 position = Vector3.Zero;
            public Quaternion orientation = Quaternion.Identity;
            public Vector3 scale = Vector3.UnitScale;
            public IntPtr cPtr;
        }

        internal NodeData d;

        public string GetName() { return d.name; }
        public Node GetParent() { return d.parent; }
        public Vector3 GetPosition() { return d.position; }
        public Quaternion GetOrientation() { return d.orientation; }
        public Vector3 GetScale() { return d.scale; }
        public void SetPosition(Vector3 v) { d.position = v; }
        public void SetOrientation(Quaternion q) { d.orientation = q; }
        public void SetScale(Vector3 v) { d.scale = v; }
        public void SetScale(float x, float y, float z) { d.scale = new Vector3(x, y, z); }

        // Moves along the parent's axes.
        public void Translate(Vector3 v)
        {
            d.position = d.position + v;
        }

        // Turns about the node's own axes.
        public void Rotate(Quaternion q)
        {
            Quaternion r = d.orientation * q;
            r.Normalize();
            d.orientation = r;
        }

        public Node GetChild(string name)
        {
            foreach (Node n in d.children)
                if (n.d.name == name)
                    return n;
            throw new OgreException("Child node named " + name + " does not exist.");
        }

        // A child that has a parent already moves here from it.
        public void AddChild(Node child)
        {
            // Ogre's addChild throws when the child already has a parent; this stub detaches it
            // from the old parent instead.
            if (child.d.parent != null)
                child.d.parent.RemoveChild(child);
            d.children.Add(child.d.self);
            child.d.parent = d.self;
        }

        public Node RemoveChild(Node child)
        {
            for (int i = 0; i < d.children.Count; i++)
            {
                if (d.children[i].d == child.d)
                {
                    Node n = d.children[i];
                    d.children.RemoveAt(i);
                    n.d.parent = null;
                    return n;
                }
            }
            return null;
        }

        public Node RemoveChild(string name)
        {
            return RemoveChild(GetChild(name));
        }

        public void RemoveAllChildren()
        {
            foreach (Node n in d.children)
                n.d.parent = null;
            d.children.Clear();
        }

        public Quaternion GetWorldOrientation()
        {
            if (d.parent == null)
                return d.orientation;
            return d.parent.GetWorldOrientation() * d.orientation;
        }

        public Vector3 GetWorldScale()
        {
            if (d.parent == null)
                return d.scale;
            Vector3 ps = d.parent.GetWorldScale();
            return new Vector3(ps.x * d.scale.x, ps.y * d.scale.y, ps.z * d.scale.z);
        }

        public Vector3 GetWorldPosition()
        {
            if (d.parent == null)
                return d.position;
            return d.parent.ToWorld(d.position);
        }

        // A point given in this node's space, in world space.
        public Vector3 ToWorld(Vector3 local)
        {
            Vector3 s = GetWorldScale();
            return GetWorldOrientation() * new Vector3(local.x * s.x, local.y * s.y, local.z * s.z) + GetWorldPosition();
        }

        public virtual void Dispose()
        {
        }
    }

    public class SceneNode : Node
    {
        internal List<MovableObject> objects = new List<MovableObject>();

        internal SceneNode(string name, SceneManager creator)
        {
            d = new NodeData();
            d.name = name;
            d.creator = creator;
            d.self = this;
            // A small record whose address is this node's handle for native code.
            d.cPtr = NativeRecords.Alloc(8, this);
        }

        // Wraps a node handle given back by native code; the wrapper shares the node's state.
        public SceneNode(IntPtr cPtr, bool cMemoryOwn)
        {
            SceneNode owner = NativeRecords.Owner(cPtr) as SceneNode;
            if (owner == null)
                throw new OgreException("No scene node at this handle.");
            d = owner.d;
            objects = owner.objects;
        }

        public static HandleRef getCPtr(SceneNode obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : new HandleRef(obj, obj.d.cPtr);
        }

        public SceneNode CreateChildSceneNode(string name)
        {
            SceneNode n = d.creator.CreateSceneNode(name);
            AddChild(n);
            return n;
        }

        public void AttachObject(MovableObject obj)
        {
            if (obj.m.node != null)
                throw new OgreException("Object '" + obj.m.name + "' already attached to a SceneNode.");
            objects.Add(obj);
            obj.m.node = d.self;
        }

        public void DetachObject(MovableObject obj)
        {
            for (int i = 0; i < objects.Count; i++)
            {
                if (objects[i].m == obj.m)
                {
                    objects[i].m.node = null;
                    objects.RemoveAt(i);
                    return;
                }
            }
            throw new OgreException("Object '" + obj.m.name + "' is not attached to this node.");
        }

        public void DetachAllObjects()
        {
            foreach (MovableObject o in objects)
                o.m.node = null;
            objects.Clear();
        }

        // Sets the visibility of the attached objects, and with cascade of the whole subtree.
        public void SetVisible(bool visible, bool cascade)
        {
            foreach (MovableObject o in objects)
                o.SetVisible(visible);
            if (cascade)
                foreach (Node n in d.children)
                    ((SceneNode)n).SetVisible(visible, true);
        }

        public void FlipVisibility(bool cascade)
        {
            // The flip reads IsVisible, which is false for any object whose node does not hang
            // from the root, so outside the scene graph every object ends up visible; Ogre flips
            // each object's own visibility flag.
            foreach (MovableObject o in objects)
                o.SetVisible(!o.IsVisible());
            if (cascade)
                foreach (Node n in d.children)
                    ((SceneNode)n).FlipVisibility(true);
        }

        // True when the node hangs from its scene manager's root node.
        internal bool IsInSceneGraph()
        {
            Node n = this;
            while (n.d.parent != null)
                n = n.d.parent;
            return d.creator != null && n.d == d.creator.RootSceneNode.d;
        }
    }

    public class ShadowCaster : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    public class MovableObject : ShadowCaster
    {
        // State shared by every wrapper of the same object (see Entity(IntPtr, bool)).
        internal class MovableData
        {
            public string name;
            public string type;
            public SceneNode node;
            public bool visible = true;
            public SceneManager creator;
            public byte renderQueue = 50;
        }

        internal MovableData m;

        internal MovableObject(string name, string type, SceneManager creator)
        {
            m = new MovableData();
            m.name = name;
            m.type = type;
            m.creator = creator;
        }

        internal MovableObject(MovableData shared)
        {
            m = shared;
        }

        public string GetName() { return m.name; }
        public string GetMovableType() { return m.type; }
        public void SetVisible(bool visible) { m.visible = visible; }
        public void SetRenderQueueGroup(byte queue) { m.renderQueue = queue; }

        // Visible when its own flag is set and it hangs in the scene graph.
        public bool IsVisible()
        {
            return m.visible && m.node != null && m.node.IsInSceneGraph();
        }

        public virtual Vector3 GetWorldPosition()
        {
            return m.node == null ? Vector3.Zero : m.node.GetWorldPosition();
        }
    }

    public class Camera : MovableObject
    {
        private Vector3 position = Vector3.Zero;
        private Quaternion orientation = Quaternion.Identity;
        private float nearClip = 100f, farClip = 100000f;
        private Radian fovy = new Radian(new Degree(45));
        private bool autoTracking;
        private SceneNode autoTrackTarget;

        internal Camera(string name, SceneManager creator) : base(name, "Camera", creator)
        {
        }

        public Vector3 Position
        {
            get { return position; }
            set { position = value; }
        }

        // Turns the camera to face the given point.
        public Vector3 LookAt
        {
            set { SetDirection(value - position); }
        }

        public void SetPosition(Vector3 v) { position = v; }
        public void SetPosition(float x, float y, float z) { position = new Vector3(x, y, z); }
        public void SetOrientation(Quaternion q) { orientation = q; }
        /// <summary>
        /// The value is stored without a check, unlike Ogre, which throws when the near clip
        /// distance is zero or less.
        /// </summary>
        public void SetNearClipDistance(float d) { nearClip = d; }
        public float GetNearClipDistance() { return nearClip; }
        public void SetFarClipDistance(float d) { farClip = d; }
        public void SetFOVy(Radian r) { fovy = r; }

        public void SetDirection(Vector3 dir)
        {
            if (dir.Length() < 1e-6f)
                return;
            orientation = QuatUtil.LookRotation(dir);
        }

        public void SetAutoTracking(bool enabled)
        {
            SetAutoTracking(enabled, null);
        }

        public void SetAutoTracking(bool enabled, SceneNode target)
        {
            autoTracking = enabled && target != null;
            autoTrackTarget = autoTracking ? target : null;
        }

        // Moves along the camera's own axes.
        public void MoveRelative(Vector3 v)
        {
            position = position + orientation * v;
        }

        public void Rotate(Vector3 axis, Radian angle)
        {
            Rotate(QuatUtil.FromAngleAxis(angle.ValueRadians, axis));
        }

        public void Rotate(Quaternion q)
        {
            Quaternion r = q * orientation;
            r.Normalize();
            orientation = r;
        }

        public override Vector3 GetWorldPosition()
        {
            return m.node == null ? position : m.node.ToWorld(position);
        }

        // Called before each render: an auto-tracking camera turns to its target.
        internal void UpdateTracking()
        {
            if (autoTracking && autoTrackTarget != null)
                SetDirection(autoTrackTarget.GetWorldPosition() - GetWorldPosition());
        }
    }

    public class SubEntity
    {
        private string materialName = "BaseWhite";
        private bool visible = true;

        public void setMaterialName(string name) { materialName = name; }
        public string getMaterialName() { return materialName; }
        public bool isVisible() { return visible; }
    }

    /// <summary>
    /// An instance of a mesh. getCPtr points at an unmanaged record that native code may read
    /// (allocated with Marshal.AllocHGlobal, 36 bytes, native byte order):
    ///   offset  0: float minX, minY, minZ   bounding box minimum (mesh space)
    ///   offset 12: float maxX, maxY, maxZ   bounding box maximum
    ///   offset 24: int   vertexCount
    ///   offset 28: int   indexCount
    ///   offset 32: int   subEntityCount      (always 1 here)
    /// An unknown mesh is a unit cube (-0.5..0.5, 24 vertices, 36 indices); a plane made with
    /// MeshManager.CreatePlane has its own size and counts. The record lives until the entity is
    /// destroyed.
    /// </summary>
    public class Entity : MovableObject
    {
        internal class EntityData
        {
            public Mesh mesh;
            public SubEntity sub = new SubEntity();
            public AnimationStateSet states;
            public IntPtr cPtr;
        }

        internal EntityData e;

        internal Entity(string name, Mesh mesh, SceneManager creator) : base(name, "Entity", creator)
        {
            e = new EntityData();
            e.mesh = mesh;
            e.cPtr = NativeRecords.Alloc(36, this);
            AxisAlignedBox b = mesh.GetBounds();
            Vector3 min = b.GetMinimum(), max = b.GetMaximum();
            float[] f = { min.x, min.y, min.z, max.x, max.y, max.z };
            for (int i = 0; i < 6; i++)
                NativeRecords.WriteFloat(e.cPtr, i, f[i]);
            Marshal.WriteInt32(e.cPtr, 24, mesh.VertexCount);
            Marshal.WriteInt32(e.cPtr, 28, mesh.IndexCount);
            Marshal.WriteInt32(e.cPtr, 32, 1);
        }

        // Wraps an entity handle given back by native code; the wrapper shares the entity's state.
        public Entity(IntPtr cPtr, bool cMemoryOwn) : base(OwnerOf(cPtr).m)
        {
            e = OwnerOf(cPtr).e;
        }

        private static Entity OwnerOf(IntPtr cPtr)
        {
            Entity owner = NativeRecords.Owner(cPtr) as Entity;
            if (owner == null)
                throw new OgreException("No entity at this handle.");
            return owner;
        }

        public static HandleRef getCPtr(Entity obj)
        {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : new HandleRef(obj, obj.e.cPtr);
        }

        internal void FreeRecord()
        {
            NativeRecords.Free(e.cPtr);
            e.cPtr = IntPtr.Zero;
        }

        // The mesh has one sub-mesh; it answers to any name and index.
        public SubEntity GetSubEntity(string name) { return e.sub; }

        public void SetMaterialName(string name)
        {
            e.sub.setMaterialName(name);
        }

        // Meshes carry no skeleton here: a state is made, one second long, the first time a name
        // is asked for. GetAllAnimationStates is null until then.
        public AnimationState GetAnimationState(string name)
        {
            if (e.states == null)
                e.states = new AnimationStateSet();
            AnimationState s = e.states.Find(name);
            if (s == null)
            {
                s = new AnimationState(name, 1f, null);
                e.states.Add(s);
            }
            return s;
        }

        public AnimationStateSet GetAllAnimationStates()
        {
            return e.states;
        }
    }

    public class Light : MovableObject
    {
        public enum LightTypes { Light_POINT, Light_DIRECTIONAL, Light_SPOTLIGHT }

        private LightTypes type = LightTypes.Light_POINT;
        private Color diffuse = Color.White, specular = Color.Black;
        private Vector3 position = Vector3.Zero, direction = Vector3.UnitZ;
        private float falloff = 1f, powerScale = 1f;
        private Radian inner = new Radian(new Degree(30)), outer = new Radian(new Degree(40));

        internal Light(string name, SceneManager creator) : base(name, "Light", creator)
        {
        }

        public LightTypes Type
        {
            get { return type; }
            set { type = value; }
        }

        public Color DiffuseColor
        {
            get { return diffuse; }
            set { diffuse = value; }
        }

        public Color SpecularColour
        {
            get { return specular; }
            set { specular = value; }
        }

        public Vector3 Direction
        {
            get { return direction; }
            set { direction = value; }
        }

        public void SetDiffuseColour(Color c) { diffuse = c; }
        public void SetSpecularColour(Color c) { specular = c; }
        public void SetDirection(Vector3 v) { direction = v; }
        public void setSpotlightFalloff(float f) { falloff = f; }
        public void setSpotlightInnerAngle(Radian r) { inner = r; }
        public void setSpotlightOuterAngle(Radian r) { outer = r; }
        public void setPowerScale(float f) { powerScale = f; }

        public override Vector3 GetWorldPosition()
        {
            return m.node == null ? position : m.node.ToWorld(position);
        }
    }

    public class ParticleSystem : MovableObject
    {
        private string templateName;

        internal ParticleSystem(string name, string templateName, SceneManager creator) : base(name, "ParticleSystem", creator)
        {
            this.templateName = templateName;
        }
    }

    // A screen-space rectangle; corners in -1..1 screen units.
    public class Rectangle2D : MovableObject
    {
        private static int count;
        private float left = -1, top = 1, right = 1, bottom = -1;
        private AxisAlignedBox box = new AxisAlignedBox(-1, -1, 0, 1, 1, 0);
        private string materialName = "BaseWhite";
        private bool includeTextureCoords;

        public Rectangle2D(bool includeTextureCoords) : base("Rectangle2D" + (++count), "Rectangle2D", null)
        {
            this.includeTextureCoords = includeTextureCoords;
        }

        public void setCorners(float left, float top, float right, float bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }

        public void setBoundingBox(AxisAlignedBox box) { this.box = box; }
        // As in the engine, a material that no script or call made is refused.
        public void setMaterial(string name)
        {
            if (MaterialManager.Instance.getByName(name).res == null)
                throw new OgreException("Could not find material " + name + ".");
            materialName = name;
        }

        // The material of that name, or an empty pointer when no such material is known.
        public MaterialPtr getMaterial()
        {
            return new MaterialPtr(MaterialManager.Instance.getByName(materialName));
        }

        public override Vector3 GetWorldPosition()
        {
            return new Vector3((left + right) / 2, (top + bottom) / 2, 0);
        }

        public override void Dispose()
        {
            if (m.node != null)
                m.node.DetachObject(this);
        }
    }
}
