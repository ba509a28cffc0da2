// Stand-in for the Ogre renderer binding (OgreDotNet): the scene manager. It creates and
// destroys cameras, entities, lights, particle systems, nodes, animations and animation states
// by name; a duplicate or unknown name raises an OgreException as the engine does.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace OgreDotNet
{
    public enum SceneManagerType { ST_GENERIC, ST_EXTERIOR_CLOSE, ST_EXTERIOR_FAR, ST_EXTERIOR_REAL_FAR, ST_INTERIOR }

    public class SceneManager : IDisposable
    {
        private string name;
        private SceneManagerType type;
        private SceneNode rootNode;
        private Dictionary<string, SceneNode> nodes = new Dictionary<string, SceneNode>();
        private Dictionary<string, Camera> cameras = new Dictionary<string, Camera>();
        private Dictionary<string, MovableObject> objects = new Dictionary<string, MovableObject>();
        private Dictionary<string, Animation> animations = new Dictionary<string, Animation>();
        private Dictionary<string, AnimationState> animationStates = new Dictionary<string, AnimationState>();
        private Color ambient = Color.Black;
        internal Viewport currentViewport;

        internal SceneManager(SceneManagerType type, string name)
        {
            this.type = type;
            this.name = name;
            rootNode = new SceneNode("SceneRoot", this);
        }

        public string GetName() { return name; }

        public SceneNode RootSceneNode
        {
            get { return rootNode; }
        }

        public SceneNode GetRootSceneNode() { return rootNode; }

        /// <summary>
        /// Only stores the colour, which nothing in this stub reads again; in Ogre the ambient
        /// light also lights every object the scene manager renders.
        /// </summary>
        public void SetAmbientLight(Color c) { ambient = c; }

        // The viewport being rendered, or the last one rendered with this scene manager.
        public Viewport getCurrentViewport() { return currentViewport; }

        private static void CheckNew<T>(Dictionary<string, T> map, string name, string what)
        {
            CheckNew(map, name, what, "");
        }

        // Objects of every type share one map, under keys prefixed by their type.
        private static void CheckNew<T>(Dictionary<string, T> map, string name, string what, string prefix)
        {
            if (name == null)
                throw new OgreException("A " + what + " needs a name.");
            if (map.ContainsKey(prefix + name))
                throw new OgreException("An object of type " + what + " with the name " + name + " already exists.");
        }

        private static T Find<T>(Dictionary<string, T> map, string name, string what)
        {
            T v;
            if (name == null || !map.TryGetValue(name, out v))
                throw new OgreException("Cannot find " + what + " with name " + name + ".");
            return v;
        }

        private MovableObject FindObject(string type, string name, string what)
        {
            MovableObject o;
            if (name == null || !objects.TryGetValue(type + "/" + name, out o))
                throw new OgreException("Cannot find " + what + " with name " + name + ".");
            return o;
        }

        public SceneNode CreateSceneNode(string name)
        {
            CheckNew(nodes, name, "scene node");
            SceneNode n = new SceneNode(name, this);
            nodes.Add(name, n);
            return n;
        }

        public SceneNode GetSceneNode(string name) { return Find(nodes, name, "scene node"); }
        public bool HasSceneNode(string name) { return name != null && nodes.ContainsKey(name); }

        // Takes the node out of its parent; its children lose their parent, its objects are detached.
        public void DestroySceneNode(string name)
        {
            SceneNode n = Find(nodes, name, "scene node");
            if (n.GetParent() != null)
                n.GetParent().RemoveChild(n);
            n.DetachAllObjects();
            n.RemoveAllChildren();
            nodes.Remove(name);
            NativeRecords.Free(n.d.cPtr);
            n.d.cPtr = IntPtr.Zero;
        }

        public Camera CreateCamera(string name)
        {
            CheckNew(cameras, name, "camera");
            Camera c = new Camera(name, this);
            cameras.Add(name, c);
            return c;
        }

        public Camera GetCamera(string name) { return Find(cameras, name, "camera"); }

        public void DestroyCamera(Camera camera)
        {
            Find(cameras, camera.GetName(), "camera");
            Detach(camera);
            cameras.Remove(camera.GetName());
        }

        private void Detach(MovableObject o)
        {
            if (o.m.node != null)
                o.m.node.DetachObject(o);
        }

        private T AddObject<T>(T o) where T : MovableObject
        {
            objects.Add(o.m.type + "/" + o.m.name, o);
            return o;
        }

        private void DestroyObject(MovableObject o)
        {
            FindObject(o.m.type, o.m.name, o.m.type);
            Detach(o);
            objects.Remove(o.m.type + "/" + o.m.name);
        }

        public Entity CreateEntity(string name, string meshName)
        {
            CheckNew(objects, name, "entity", "Entity/");
            return AddObject(new Entity(name, MeshManager.GetSingleton().GetOrCreate(meshName), this));
        }

        public Entity GetEntity(string name) { return (Entity)FindObject("Entity", name, "entity"); }

        public void DestroyEntity(Entity entity)
        {
            DestroyObject(entity);
            entity.FreeRecord();
        }

        public Light CreateLight(string name)
        {
            CheckNew(objects, name, "light", "Light/");
            return AddObject(new Light(name, this));
        }

        public void DestroyLight(Light light) { DestroyObject(light); }

        public ParticleSystem CreateParticleSystem(string name, string templateName)
        {
            CheckNew(objects, name, "particle system", "ParticleSystem/");
            return AddObject(new ParticleSystem(name, templateName, this));
        }

        public void DestroyParticleSystem(ParticleSystem ps) { DestroyObject(ps); }

        public Animation CreateAnimation(string name, float length)
        {
            CheckNew(animations, name, "animation");
            Animation a = new Animation(name, length);
            animations.Add(name, a);
            return a;
        }

        public void DestroyAnimation(string name)
        {
            Find(animations, name, "animation");
            animations.Remove(name);
        }

        // A state for the animation of the same name, which must exist.
        public AnimationState CreateAnimationState(string animName)
        {
            CheckNew(animationStates, animName, "animation state");
            Animation a = Find(animations, animName, "animation");
            AnimationState s = new AnimationState(animName, a.GetLength(), a);
            animationStates.Add(animName, s);
            return s;
        }

        public AnimationState GetAnimationState(string animName) { return Find(animationStates, animName, "animation state"); }

        public void DestroyAnimationState(string name)
        {
            Find(animationStates, name, "animation state");
            animationStates.Remove(name);
        }

        // The visible objects of the scene graph under n (rectangles are not made by the scene
        // manager, so they are reached through the nodes).
        internal void CollectVisible(Node n, List<MovableObject> into)
        {
            SceneNode sn = (SceneNode)n;
            foreach (MovableObject o in sn.objects)
                if (o.m.visible && !(o is Camera))
                    into.Add(o);
            foreach (Node c in n.d.children)
                CollectVisible(c, into);
        }

        public virtual void Dispose()
        {
        }
    }
}
