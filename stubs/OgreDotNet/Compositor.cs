// Stand-in for the Ogre renderer binding (OgreDotNet): compositor chains per viewport. Instances
// are added, enabled, disabled and removed and keep their listeners; no effect is drawn.
using System;
using System.Collections.Generic;

namespace OgreDotNet
{
    public class CompositorInstanceListenerDirector : IDisposable
    {
        public virtual void Dispose()
        {
        }
    }

    public class CompositorInstance
    {
        private string compositorName;
        private Viewport viewport;
        private bool enabled;
        private List<CompositorInstanceListenerDirector> listeners = new List<CompositorInstanceListenerDirector>();

        internal CompositorInstance(string compositorName, Viewport viewport)
        {
            this.compositorName = compositorName;
            this.viewport = viewport;
        }

        public string GetCompositorName() { return compositorName; }
        public void setEnabled(bool b) { enabled = b; }
        public void AddListener(CompositorInstanceListenerDirector l) { listeners.Add(l); }
        public void RemoveListener(CompositorInstanceListenerDirector l) { listeners.Remove(l); }
    }

    public class CompositorManager
    {
        private static CompositorManager instance = new CompositorManager();
        private Dictionary<Viewport, List<CompositorInstance>> chains = new Dictionary<Viewport, List<CompositorInstance>>();

        public static CompositorManager Instance
        {
            get { return instance; }
        }

        // The viewport's chain, in order; empty when nothing was added.
        public List<CompositorInstance> getCompositorChain(Viewport vp)
        {
            List<CompositorInstance> chain;
            if (!chains.TryGetValue(vp, out chain))
            {
                chain = new List<CompositorInstance>();
                chains.Add(vp, chain);
            }
            return chain;
        }

        // A position of -1 (or past the end) appends. The new instance starts disabled.
        public CompositorInstance addCompositor(Viewport vp, string compositor, int addPosition)
        {
            List<CompositorInstance> chain = getCompositorChain(vp);
            CompositorInstance ci = new CompositorInstance(compositor, vp);
            if (addPosition < 0 || addPosition > chain.Count)
                chain.Add(ci);
            else
                chain.Insert(addPosition, ci);
            return ci;
        }

        // Acts on the first instance of that compositor in the chain; nothing when there is none.
        public void setCompositorEnabled(Viewport vp, string compositor, bool value)
        {
            foreach (CompositorInstance ci in getCompositorChain(vp))
            {
                if (ci.GetCompositorName() == compositor)
                {
                    ci.setEnabled(value);
                    return;
                }
            }
        }

        public void removeCompositor(Viewport vp, string compositor)
        {
            List<CompositorInstance> chain = getCompositorChain(vp);
            for (int i = 0; i < chain.Count; i++)
            {
                if (chain[i].GetCompositorName() == compositor)
                {
                    chain.RemoveAt(i);
                    return;
                }
            }
        }
    }
}
