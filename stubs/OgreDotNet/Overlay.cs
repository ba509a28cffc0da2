// Stand-in for the Ogre renderer binding (OgreDotNet): named overlays and overlay elements that
// store what is set on them. Besides those created here, the overlays and elements named in the
// *.overlay scripts of the FileSystem resource locations exist once the resource groups are
// initialised (overlay names, element/container Type(Name) lines and their captions only).
// The element type is OgreOverlayElement, not OverlayElement: the program has its own
// OverlayElement and imports both namespaces.
using System;
using System.Collections.Generic;

namespace OgreDotNet
{
    public class OgreOverlayElement
    {
        private string name, typeName, caption = "", materialName = "";
        private bool visible = true;
        private List<OgreOverlayElement> children = new List<OgreOverlayElement>();

        internal OgreOverlayElement(string typeName, string name)
        {
            this.typeName = typeName;
            this.name = name;
        }

        public string getName() { return name; }
        public void setCaption(string text) { caption = text; }
        public void show() { visible = true; }
        public void hide() { visible = false; }
        public bool isVisible() { return visible; }
        public void setMaterialName(string matName) { materialName = matName; }
        public string getMaterialName() { return materialName; }
        public void addChild(OgreOverlayElement elem) { children.Add(elem); }
    }

    public class Overlay
    {
        private string name;
        private bool visible;
        private List<OgreOverlayElement> elements = new List<OgreOverlayElement>();

        internal Overlay(string name)
        {
            this.name = name;
        }

        public string getName() { return name; }
        /// <summary>
        /// Only a flag is stored here. Nothing is drawn, so showing an overlay has no visible
        /// effect in this stub.
        /// </summary>
        public void show() { visible = true; }
        public void hide() { visible = false; }
        public bool isVisible() { return visible; }
        /// <summary>
        /// Any element is accepted here, whereas Ogre's add2D takes only an OverlayContainer.
        /// </summary>
        public void add2D(OgreOverlayElement container) { elements.Add(container); }
    }

    public class OverlayManager
    {
        private static OverlayManager instance = new OverlayManager();
        private Dictionary<string, Overlay> overlays = new Dictionary<string, Overlay>();
        private Dictionary<string, OgreOverlayElement> elements = new Dictionary<string, OgreOverlayElement>();

        public static OverlayManager getSingleton() { return instance; }

        public static OverlayManager Instance
        {
            get { return instance; }
        }

        public Overlay create(string name)
        {
            if (overlays.ContainsKey(name))
                throw new OgreException("Overlay with name '" + name + "' already exists!");
            Overlay o = new Overlay(name);
            overlays.Add(name, o);
            return o;
        }

        // The overlay of that name, or null.
        public Overlay getByName(string name)
        {
            Overlay o;
            overlays.TryGetValue(name, out o);
            return o;
        }

        public void destroy(string name)
        {
            if (!overlays.Remove(name))
                throw new OgreException("Overlay with name '" + name + "' not found.");
        }

        public OgreOverlayElement createOverlayElement(string typeName, string instanceName)
        {
            if (elements.ContainsKey(instanceName))
                throw new OgreException("OverlayElement with name " + instanceName + " already exists.");
            // Any type name is accepted and only stored. Ogre throws when no factory is registered
            // for the type name.
            OgreOverlayElement e = new OgreOverlayElement(typeName, instanceName);
            elements.Add(instanceName, e);
            return e;
        }

        public OgreOverlayElement getOverlayElement(string name)
        {
            OgreOverlayElement e;
            if (!elements.TryGetValue(name, out e))
                throw new OgreException("OverlayElement with name " + name + " not found.");
            return e;
        }

        public bool hasOverlayElement(string name) { return elements.ContainsKey(name); }

        internal void ParseScript(string[] lines)
        {
            Overlay overlay = null;
            OgreOverlayElement last = null;
            // One entry per open brace: the element it belongs to, or null.
            Stack<OgreOverlayElement> open = new Stack<OgreOverlayElement>();
            foreach (string raw in lines)
            {
                string line = raw;
                int comment = line.IndexOf("//");
                if (comment >= 0)
                    line = line.Substring(0, comment);
                string decl = line.Replace("{", " ").Replace("}", " ").Trim();
                string[] words = decl.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                int paren = decl.IndexOf('('), close = decl.IndexOf(')');
                if (words.Length == 0)
                {
                }
                else if (open.Count == 0)
                {
                    string n = words[0] == "overlay" && words.Length > 1 ? words[1] : words[0];
                    overlay = getByName(n) ?? create(n);
                    last = null;
                }
                else if ((words[0] == "element" || words[0] == "container") && paren > 0 && close > paren)
                {
                    string type = decl.Substring(words[0].Length, paren - words[0].Length).Trim();
                    string n = decl.Substring(paren + 1, close - paren - 1).Trim();
                    last = hasOverlayElement(n) ? getOverlayElement(n) : createOverlayElement(type, n);
                    if (open.Peek() != null)
                        open.Peek().addChild(last);
                    else if (overlay != null)
                        overlay.add2D(last);
                }
                else if (words[0] == "caption" && open.Peek() != null)
                    open.Peek().setCaption(decl.Substring(7).Trim());
                foreach (char c in line)
                {
                    if (c == '{')
                    {
                        open.Push(last);
                        last = null;
                    }
                    else if (c == '}' && open.Count > 0)
                        open.Pop();
                }
            }
        }
    }
}
