// Stand-in for the Ogre renderer binding (OgreDotNet): resource groups, materials and meshes.
// Materials store what is set on them. Known materials are those created through
// MaterialManager.Create plus those named in the *.material scripts of the FileSystem resource
// locations, read when the groups are initialised (material / technique / pass / texture_unit /
// texture lines only). A mesh of any name is a unit cube with one sub-mesh; CreatePlane makes a
// plane of the given size; remove forgets a resource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Math3D;

namespace OgreDotNet
{
    public enum TextureFilterOptions { TFO_NONE, TFO_BILINEAR, TFO_TRILINEAR, TFO_ANISOTROPIC }
    public enum TextureType { TEX_TYPE_1D = 1, TEX_TYPE_2D = 2, TEX_TYPE_3D = 3, TEX_TYPE_CUBE_MAP = 4 }
    public enum SceneBlendFactor { SBF_ONE, SBF_ZERO, SBF_DEST_COLOUR, SBF_SOURCE_COLOUR, SBF_ONE_MINUS_DEST_COLOUR, SBF_ONE_MINUS_SOURCE_COLOUR, SBF_DEST_ALPHA, SBF_SOURCE_ALPHA, SBF_ONE_MINUS_DEST_ALPHA, SBF_ONE_MINUS_SOURCE_ALPHA }
    public enum LayerBlendOperationEx { LBX_SOURCE1, LBX_SOURCE2, LBX_MODULATE, LBX_MODULATE_X2, LBX_MODULATE_X4, LBX_ADD, LBX_ADD_SIGNED, LBX_ADD_SMOOTH, LBX_SUBTRACT, LBX_BLEND_DIFFUSE_ALPHA, LBX_BLEND_TEXTURE_ALPHA, LBX_BLEND_CURRENT_ALPHA, LBX_BLEND_MANUAL, LBX_DOTPRODUCT, LBX_BLEND_DIFFUSE_COLOUR }
    public enum LayerBlendSource { LBS_CURRENT, LBS_TEXTURE, LBS_DIFFUSE, LBS_SPECULAR, LBS_MANUAL }
    public enum PixelFormat
    {
        PF_UNKNOWN, PF_L8, PF_BYTE_L, PF_L16, PF_SHORT_L, PF_A8, PF_BYTE_A, PF_A4L4, PF_BYTE_LA,
        PF_R5G6B5, PF_B5G6R5, PF_R3G3B2, PF_A4R4G4B4, PF_A1R5G5B5, PF_R8G8B8, PF_B8G8R8, PF_A8R8G8B8, PF_A8B8G8R8,
        PF_B8G8R8A8, PF_R8G8B8A8, PF_X8R8G8B8, PF_X8B8G8R8, PF_BYTE_RGB, PF_BYTE_BGR,
        PF_BYTE_BGRA, PF_BYTE_RGBA, PF_A2R10G10B10, PF_A2B10G10R10, PF_DXT1, PF_DXT2,
        PF_DXT3, PF_DXT4, PF_DXT5, PF_FLOAT16_R, PF_FLOAT16_RGB, PF_FLOAT16_RGBA, PF_FLOAT32_R, PF_FLOAT32_RGB,
        PF_FLOAT32_RGBA, PF_DEPTH, PF_SHORT_RGBA, PF_COUNT
    }

    // Reads an Ogre-style config file such as resources.cfg: [Section] lines, then key=value lines.
    public class ConfigFile
    {
        private List<string> sections = new List<string>();
        private Dictionary<string, List<KeyValuePair<string, string>>> settings = new Dictionary<string, List<KeyValuePair<string, string>>>();

        public void Load(string filename)
        {
            string section = "";
            sections.Add(section);
            settings[section] = new List<KeyValuePair<string, string>>();
            foreach (string raw in File.ReadAllLines(filename))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = line.Substring(1, line.Length - 2);
                    if (!settings.ContainsKey(section))
                    {
                        sections.Add(section);
                        settings[section] = new List<KeyValuePair<string, string>>();
                    }
                    continue;
                }
                // Only '=' separates key from value. Ogre's ConfigFile by default also splits on a
                // tab or a colon, so lines that use those are dropped here.
                int eq = line.IndexOf('=');
                if (eq > 0)
                    settings[section].Add(new KeyValuePair<string, string>(line.Substring(0, eq).Trim(), line.Substring(eq + 1).Trim()));
            }
        }

        public string[] GetSections() { return sections.ToArray(); }

        public List<KeyValuePair<string, string>> GetSettings(string section)
        {
            List<KeyValuePair<string, string>> l;
            return settings.TryGetValue(section, out l) ? l : new List<KeyValuePair<string, string>>();
        }
    }

    public class ResourceGroupManager
    {
        public static string DEFAULT_RESOURCE_GROUP_NAME = "General";
        private static ResourceGroupManager instance = new ResourceGroupManager();
        private List<string[]> locations = new List<string[]>();
        private bool initialised;

        public static ResourceGroupManager Instance
        {
            get { return instance; }
        }

        public static ResourceGroupManager getSingleton() { return instance; }

        public void AddResourceLocation(string name, string locType, string resGroup)
        {
            locations.Add(new string[] { name, locType, resGroup });
            if (initialised)
                Scan(name, locType);
        }

        public void AddResourceLocation(string name, string locType)
        {
            AddResourceLocation(name, locType, DEFAULT_RESOURCE_GROUP_NAME);
        }

        public void InitialiseAllResourceGroups()
        {
            if (initialised)
                return;
            initialised = true;
            foreach (string[] l in locations)
                Scan(l[0], l[1]);
        }

        private void Scan(string location, string locType)
        {
            // Only FileSystem locations are read, and only their top folder. Zip locations, which
            // Ogre opens as archives, add no scripts here.
            if (locType != "FileSystem" || !Directory.Exists(location))
                return;
            foreach (string f in Directory.GetFiles(location, "*.material"))
                MaterialManager.Instance.ParseScript(File.ReadAllLines(f));
            foreach (string f in Directory.GetFiles(location, "*.overlay"))
                OverlayManager.getSingleton().ParseScript(File.ReadAllLines(f));
        }
    }

    public class Resource
    {
        private string name, group;
        internal IntPtr cPtr;

        internal Resource(string name, string group)
        {
            this.name = name;
            this.group = group;
            cPtr = NativeRecords.Alloc(8, this);
        }

        public string GetName() { return name; }
    }

    public class ResourcePtr : IDisposable
    {
        internal Resource res;

        internal ResourcePtr(Resource res)
        {
            this.res = res;
        }

        public ResourcePtr(IntPtr cPtr, bool cMemoryOwn)
        {
            // cMemoryOwn is ignored. A pointer that no Resource allocated gives a ResourcePtr
            // whose res is null, and Get() on it then returns null.
            res = NativeRecords.Owner(cPtr) as Resource;
        }

        public static System.Runtime.InteropServices.HandleRef getCPtr(ResourcePtr obj)
        {
            return (obj == null || obj.res == null) ? new HandleRef(null, IntPtr.Zero) : new HandleRef(obj, obj.res.cPtr);
        }

        /// <summary>
        /// This releases nothing. Unlike a shared pointer in Ogre, disposing it leaves the resource
        /// in its manager until remove is called.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }

    public class ResourceManager
    {
        protected Dictionary<string, Resource> resources = new Dictionary<string, Resource>();

        // An empty pointer when no resource has that name.
        public ResourcePtr getByName(string name)
        {
            Resource r;
            resources.TryGetValue(name, out r);
            return new ResourcePtr(r);
        }

        public void remove(string name) { resources.Remove(name); }
    }

    public class TextureUnitState
    {
        private string textureName;
        internal LayerBlendOperationEx alphaOp = LayerBlendOperationEx.LBX_MODULATE;
        internal LayerBlendSource alphaSource1 = LayerBlendSource.LBS_TEXTURE, alphaSource2 = LayerBlendSource.LBS_CURRENT;
        internal float alphaArg1 = 1, alphaArg2 = 1, alphaManualBlend;

        internal TextureUnitState(string textureName)
        {
            this.textureName = textureName;
        }

        public void setTextureName(string name) { textureName = name; }

        public void setAlphaOperation(LayerBlendOperationEx op, LayerBlendSource source1, LayerBlendSource source2, float arg1, float arg2, float manualBlend)
        {
            alphaOp = op;
            alphaSource1 = source1;
            alphaSource2 = source2;
            alphaArg1 = arg1;
            alphaArg2 = arg2;
            alphaManualBlend = manualBlend;
        }
    }

    public class Pass
    {
        private List<TextureUnitState> units = new List<TextureUnitState>();
        private bool depthCheck = true, depthWrite = true;
        private SceneBlendFactor source = SceneBlendFactor.SBF_ONE, dest = SceneBlendFactor.SBF_ZERO;

        public TextureUnitState createTextureUnitState(string textureName)
        {
            TextureUnitState t = new TextureUnitState(textureName);
            units.Add(t);
            return t;
        }

        public TextureUnitState createTextureUnitState() { return createTextureUnitState(""); }

        public TextureUnitState getTextureUnitState(ushort index)
        {
            if (index >= units.Count)
                throw new OgreException("Index out of bounds: texture unit " + index + ".");
            return units[index];
        }

        public void setDepthCheckEnabled(bool b) { depthCheck = b; }
        public void setDepthWriteEnabled(bool b) { depthWrite = b; }

        public void setSceneBlending(SceneBlendFactor sourceFactor, SceneBlendFactor destFactor)
        {
            source = sourceFactor;
            dest = destFactor;
        }
    }

    public class Technique
    {
        private List<Pass> passes = new List<Pass>();

        public Pass createPass()
        {
            Pass p = new Pass();
            passes.Add(p);
            return p;
        }

        public Pass getPass(ushort index)
        {
            if (index >= passes.Count)
                throw new OgreException("Index out of bounds: pass " + index + ".");
            return passes[index];
        }
    }

    // A new material has one technique with one pass, as in the engine.
    public class Material : Resource
    {
        private List<Technique> techniques = new List<Technique>();

        internal Material(string name, string group, bool withDefaultPass) : base(name, group)
        {
            if (withDefaultPass)
                CreateTechnique().createPass();
        }

        public Technique CreateTechnique()
        {
            Technique t = new Technique();
            techniques.Add(t);
            return t;
        }

        public Technique GetTechnique(ushort index)
        {
            if (index >= techniques.Count)
                throw new OgreException("Index out of bounds: technique " + index + ".");
            return techniques[index];
        }
    }

    public class MaterialPtr : ResourcePtr
    {
        public MaterialPtr(ResourcePtr r) : base(r == null ? null : r.res)
        {
        }

        public MaterialPtr(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn)
        {
        }

        public Material Get() { return res as Material; }
    }

    public class MaterialManager : ResourceManager
    {
        private static MaterialManager instance = new MaterialManager();
        private TextureFilterOptions filtering = TextureFilterOptions.TFO_BILINEAR;
        private uint anisotropy = 1;

        private MaterialManager()
        {
            resources.Add("BaseWhite", new Material("BaseWhite", ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME, true));
        }

        public static MaterialManager Instance
        {
            get { return instance; }
        }

        public static MaterialManager GetSingleton() { return instance; }

        public ResourcePtr Create(string name, string group)
        {
            if (resources.ContainsKey(name))
                throw new OgreException("Resource with the name " + name + " already exists.");
            Material m = new Material(name, group, true);
            resources.Add(name, m);
            return new ResourcePtr(m);
        }

        /// <summary>
        /// Both settings are stored only; no texture unit reads them in this stub.
        /// </summary>
        public void SetDefaultTextureFiltering(TextureFilterOptions f) { filtering = f; }
        public void SetDefaultAnisotropy(uint a) { anisotropy = a; }

        internal void ParseScript(string[] lines)
        {
            Material mat = null;
            Technique tech = null;
            Pass pass = null;
            TextureUnitState unit = null;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                int comment = line.IndexOf("//");
                if (comment >= 0)
                    line = line.Substring(0, comment).Trim();
                string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                    continue;
                if (words[0] == "material" && words.Length > 1)
                {
                    mat = new Material(words[1], ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME, false);
                    resources[words[1]] = mat;
                    tech = null;
                    pass = null;
                    unit = null;
                }
                else if (mat == null)
                    continue;
                else if (words[0] == "technique")
                {
                    tech = mat.CreateTechnique();
                    pass = null;
                }
                else if (words[0] == "pass")
                {
                    if (tech == null)
                        tech = mat.CreateTechnique();
                    pass = tech.createPass();
                    unit = null;
                }
                else if (words[0] == "texture_unit")
                {
                    if (tech == null)
                        tech = mat.CreateTechnique();
                    if (pass == null)
                        pass = tech.createPass();
                    unit = pass.createTextureUnitState();
                }
                else if (words[0] == "texture" && unit != null && words.Length > 1)
                    unit.setTextureName(words[1]);
            }
        }
    }

    public class SubMesh
    {
        private string materialName = "BaseWhite";

        public string GetMaterialName() { return materialName; }
        public void SetMaterialName(string name) { materialName = name; }
    }

    public class SubMeshIteratorWrap
    {
        private List<SubMesh> items;
        private int index;

        internal SubMeshIteratorWrap(List<SubMesh> items)
        {
            this.items = items;
        }

        public bool hasMoreElements() { return index < items.Count; }
        public SubMesh getNext() { return items[index++]; }
    }

    public class Mesh : Resource
    {
        private AxisAlignedBox bounds;
        private List<SubMesh> subMeshes = new List<SubMesh>();
        internal int VertexCount, IndexCount;

        internal Mesh(string name, string group, AxisAlignedBox bounds, int vertexCount, int indexCount) : base(name, group)
        {
            this.bounds = bounds;
            VertexCount = vertexCount;
            IndexCount = indexCount;
            subMeshes.Add(new SubMesh());
        }

        public AxisAlignedBox GetBounds() { return new AxisAlignedBox(bounds.GetMinimum(), bounds.GetMaximum()); }
        public SubMeshIteratorWrap GetSubMeshIterator() { return new SubMeshIteratorWrap(subMeshes); }
    }

    public class MeshPtr : ResourcePtr
    {
        internal MeshPtr(Mesh m) : base(m)
        {
        }

        public MeshPtr(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn)
        {
        }

        public Mesh Get() { return res as Mesh; }
    }

    public class MeshManager : ResourceManager
    {
        private static MeshManager instance = new MeshManager();

        public static MeshManager GetSingleton() { return instance; }

        public static MeshManager Instance
        {
            get { return instance; }
        }

        internal Mesh GetOrCreate(string name)
        {
            Resource r;
            if (!resources.TryGetValue(name, out r))
            {
                r = new Mesh(name, ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME, new AxisAlignedBox(-0.5f, -0.5f, -0.5f, 0.5f, 0.5f, 0.5f), 24, 36);
                resources.Add(name, r);
            }
            return (Mesh)r;
        }

        public MeshPtr Load(string filename, string groupName)
        {
            // No file is read and groupName is ignored, so a missing .mesh file gives a unit cube
            // here. Ogre throws when it cannot find the file.
            return new MeshPtr(GetOrCreate(filename));
        }

        // A flat grid of xsegments by ysegments on the plane, centred at the point of the plane
        // nearest the origin.
        public MeshPtr CreatePlane(string name, string groupName, Plane plane, float width, float height, int xsegments, int ysegments, bool normals, ushort numTexCoordSets, float uTile, float vTile, Vector3 upVector)
        {
            if (resources.ContainsKey(name))
                throw new OgreException("Resource with the name " + name + " already exists.");
            Vector3 n = plane.normal;
            n.Normalize();
            Vector3 up = upVector;
            up.Normalize();
            Vector3 side = up.Cross(n);
            side.Normalize();
            Vector3 centre = n * (-plane.d);
            Vector3 a = side * (width / 2), b = up * (height / 2);
            Vector3 min = centre, max = centre;
            foreach (Vector3 corner in new Vector3[] { centre + a + b, centre + a - b, centre - a + b, centre - a - b })
            {
                min = new Vector3(Math.Min(min.x, corner.x), Math.Min(min.y, corner.y), Math.Min(min.z, corner.z));
                max = new Vector3(Math.Max(max.x, corner.x), Math.Max(max.y, corner.y), Math.Max(max.z, corner.z));
            }
            Mesh m = new Mesh(name, groupName, new AxisAlignedBox(min, max), (xsegments + 1) * (ysegments + 1), xsegments * ysegments * 6);
            resources.Add(name, m);
            return new MeshPtr(m);
        }
    }

    public class TextureManager
    {
        private static TextureManager instance = new TextureManager();
        private int defaultMipmaps = 5;

        public static TextureManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The value is stored only. No texture is created or loaded here, so it has no effect in
        /// this stub.
        /// </summary>
        public void SetDefaultNumMipmaps(int n) { defaultMipmaps = n; }
    }
}
