// Stand-in for the Ogre renderer binding (OgreDotNet): animations with node tracks and key frames.
// Applying a track at a time sets its node's position, orientation and scale to the values
// interpolated between the key frames around that time (linear, or Catmull-Rom for IM_SPLINE;
// rotations by normalised lerp, or slerp for RIM_SPHERICAL). An enabled animation state applies
// its animation whenever its time moves.
using System;
using System.Collections.Generic;
using Math3D;

namespace OgreDotNet
{
    public class TransformKeyFrame
    {
        private float time;
        internal Vector3 translate = Vector3.Zero;
        internal Quaternion rotation = Quaternion.Identity;
        internal Vector3 scale = Vector3.UnitScale;

        internal TransformKeyFrame(float time)
        {
            this.time = time;
        }

        public float GetTime() { return time; }
        public void SetTranslate(Vector3 v) { translate = v; }
        public void SetRotation(Quaternion q) { rotation = q; }
        public void SetScale(Vector3 v) { scale = v; }
        public Vector3 GetScale() { return scale; }
    }

    public class NodeAnimationTrack : IDisposable
    {
        private ushort handle;
        private Node node;
        private Animation parent;
        private bool shortestPath = true;
        private List<TransformKeyFrame> keys = new List<TransformKeyFrame>();

        internal NodeAnimationTrack(Animation parent, ushort handle, Node node)
        {
            this.parent = parent;
            this.handle = handle;
            this.node = node;
        }

        public void SetUseShortestRotationPath(bool b) { shortestPath = b; }

        // Key frames stay sorted by time.
        public TransformKeyFrame createNodeKeyFrame(float time)
        {
            TransformKeyFrame k = new TransformKeyFrame(time);
            int i = 0;
            while (i < keys.Count && keys[i].GetTime() <= time)
                i++;
            keys.Insert(i, k);
            return k;
        }

        public void RemoveAllKeyFrames() { keys.Clear(); }

        private static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * t;
        }

        private static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            float t2 = t * t, t3 = t2 * t;
            return (p1 * 2f + (p2 - p0) * t + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * t2 + (p1 * 3f - p0 - p2 * 3f + p3) * t3) * 0.5f;
        }

        // The interpolated values at a time; before the first or after the last key the end key holds.
        public void GetInterpolated(float time, out Vector3 translate, out Quaternion rotation, out Vector3 scale)
        {
            // Past the last key frame this stub holds that key, unlike Ogre, which interpolates
            // from the last key back toward the first over the rest of the animation length.
            int n = keys.Count;
            int i = 0;
            while (i < n && keys[i].GetTime() <= time)
                i++;
            TransformKeyFrame k1 = keys[Math.Max(i - 1, 0)], k2 = keys[Math.Min(i, n - 1)];
            float span = k2.GetTime() - k1.GetTime();
            float t = span > 0 ? (time - k1.GetTime()) / span : 0f;
            // Ogre in spline mode also splines scale and uses a rotational spline for rotation;
            // this stub splines only translation, and only with more than two keys.
            if (parent.GetInterpolationMode() == Animation.InterpolationMode.IM_SPLINE && n > 2)
            {
                Vector3 p0 = keys[Math.Max(i - 2, 0)].translate, p3 = keys[Math.Min(i + 1, n - 1)].translate;
                translate = CatmullRom(p0, k1.translate, k2.translate, p3, t);
            }
            else
                translate = Lerp(k1.translate, k2.translate, t);
            if (parent.GetRotationInterpolationMode() == Animation.RotationInterpolationMode.RIM_SPHERICAL)
                rotation = QuatUtil.Slerp(t, k1.rotation, k2.rotation, shortestPath);
            else
                rotation = QuatUtil.Nlerp(t, k1.rotation, k2.rotation, shortestPath);
            scale = Lerp(k1.scale, k2.scale, t);
        }

        // Sets the node to the track's values at the time, blended from the node's initial state
        // (origin, no rotation, unit scale) by weight.
        public void Apply(float time, float weight)
        {
            // This stub overwrites the node's transform, unlike Ogre, which translates, rotates
            // and scales the node from its current state by weight, so that tracks add up.
            if (keys.Count == 0 || node == null)
                return;
            Vector3 tr, sc;
            Quaternion rot;
            GetInterpolated(time, out tr, out rot, out sc);
            node.SetPosition(tr * weight);
            node.SetOrientation(weight >= 1f ? rot : QuatUtil.Nlerp(weight, Quaternion.Identity, rot, true));
            node.SetScale(Lerp(Vector3.UnitScale, sc, weight));
        }

        public void Apply(float time)
        {
            Apply(time, 1f);
        }

        public void Dispose()
        {
        }
    }

    public class Animation : IDisposable
    {
        public enum InterpolationMode { IM_LINEAR, IM_SPLINE }
        public enum RotationInterpolationMode { RIM_LINEAR, RIM_SPHERICAL }

        private string name;
        private float length;
        private InterpolationMode interpolation = InterpolationMode.IM_LINEAR;
        private RotationInterpolationMode rotationInterpolation = RotationInterpolationMode.RIM_LINEAR;
        private Dictionary<ushort, NodeAnimationTrack> tracks = new Dictionary<ushort, NodeAnimationTrack>();

        internal Animation(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public string GetName() { return name; }
        public float GetLength() { return length; }
        public void SetInterpolationMode(InterpolationMode m) { interpolation = m; }
        public InterpolationMode GetInterpolationMode() { return interpolation; }
        public void SetRotationInterpolationMode(RotationInterpolationMode m) { rotationInterpolation = m; }
        public RotationInterpolationMode GetRotationInterpolationMode() { return rotationInterpolation; }

        public NodeAnimationTrack CreateNodeTrack(ushort handle, Node node)
        {
            if (tracks.ContainsKey(handle))
                throw new OgreException("Node track with the handle " + handle + " already exists in animation " + name + ".");
            NodeAnimationTrack t = new NodeAnimationTrack(this, handle, node);
            tracks.Add(handle, t);
            return t;
        }

        public void DestroyAllNodeTracks() { tracks.Clear(); }
        public void DestroyAllTracks() { tracks.Clear(); }

        public void Apply(float time, float weight)
        {
            foreach (NodeAnimationTrack t in tracks.Values)
                t.Apply(time, weight);
        }

        public void Dispose()
        {
        }
    }

    public class AnimationState : IDisposable
    {
        private string animationName;
        private float length, timePos, weight = 1f;
        private bool enabled, loop = true;
        private Animation animation;

        internal AnimationState(string animationName, float length, Animation animation)
        {
            this.animationName = animationName;
            this.length = length;
            this.animation = animation;
        }

        public string AnimationName
        {
            get { return animationName; }
        }

        public float TimePosition
        {
            get { return timePos; }
            set { SetTimePosition(value); }
        }

        public float Length
        {
            get { return length; }
        }

        public float GetTimePosition() { return timePos; }
        public float GetLength() { return length; }
        public bool GetEnabled() { return enabled; }
        public void SetLoop(bool b) { loop = b; }
        public void SetWeight(float w) { weight = w; }

        public void SetEnabled(bool b)
        {
            enabled = b;
        }

        // A looping state wraps its time into the length; otherwise the time stays within it.
        public void SetTimePosition(float t)
        {
            // This stub applies an enabled state as soon as its time changes, unlike Ogre, where
            // the scene manager applies enabled states when it renders.
            if (loop && length > 0)
            {
                t = t % length;
                if (t < 0)
                    t += length;
            }
            else if (t < 0)
                t = 0;
            else if (t > length)
                t = length;
            timePos = t;
            if (enabled && animation != null)
                animation.Apply(timePos, weight);
        }

        public void AddTime(float offset)
        {
            SetTimePosition(timePos + offset);
        }

        public void Dispose()
        {
        }
    }

    public class AnimationStateSet
    {
        private List<AnimationState> states = new List<AnimationState>();

        internal void Add(AnimationState s) { states.Add(s); }

        internal AnimationState Find(string name)
        {
            foreach (AnimationState s in states)
                if (s.AnimationName == name)
                    return s;
            return null;
        }

        public AnimationStateIteratorWrap getAnimationStateIterator()
        {
            return new AnimationStateIteratorWrap(states);
        }
    }

    public class AnimationStateIteratorWrap
    {
        private List<AnimationState> items;
        private int index;

        internal AnimationStateIteratorWrap(List<AnimationState> items)
        {
            this.items = new List<AnimationState>(items);
        }

        public bool hasMoreElements() { return index < items.Count; }
        public AnimationState getNext() { return items[index++]; }
    }
}
