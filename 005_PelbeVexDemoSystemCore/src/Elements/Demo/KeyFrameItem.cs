/*
 * Holds one keyframe of an animation list: a time plus translation, rotation and scale, each kept
 * in its own parameter object that serializes and parses itself. Serialize wraps their XML
 * fragments in a keyframe element, and Parse hands the same node to each of the four parameters.
 */
using System.Text;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using System.Xml;
using System.IO;

namespace PelbeVex.DemoSystem.Core.Elements.Demo
{
    public class KeyFrameItem : ListParameterItem
    {

        private Vector3Parameter traslation = null;
        public Vector3Parameter Traslation { get { return traslation; } }

        private QuaternionParameter rotation = null;
        public QuaternionParameter Rotation { get { return rotation; } }
        
        private Vector3Parameter scale = null;
        public Vector3Parameter Scale { get { return scale; } }

        private FloatParameter time = null;
        public FloatParameter Time { get { return time; } }
        
        public KeyFrameItem() : base()
        {
            this.traslation = new Vector3Parameter("traslation", false);
            this.rotation = new QuaternionParameter("rotation", false);
            this.scale = new Vector3Parameter("scale", false);
            // Only time is constructed as required. It starts at 0, so a keyframe that was never
            // parsed still has a time.
            this.time = new FloatParameter("time", true);
            this.time.Set(0f);//initialized
        }

        public override string Serialize()
        {
            using (MemoryStream mem = new MemoryStream())
            {
                using (XmlTextWriter writer = new XmlTextWriter(mem, Encoding.UTF8))
                {
                    writer.WriteStartElement("keyframe");
                    // Fragments are written in the order time, scale, rotation, translation.
                    // WriteRaw inserts them unescaped, so each must already be well-formed XML.
                    if (time != null) writer.WriteRaw(time.Serialize());
                    if (scale != null) writer.WriteRaw(scale.Serialize());
                    if (rotation != null) writer.WriteRaw(rotation.Serialize());
                    if (traslation != null) writer.WriteRaw(traslation.Serialize());
                    writer.WriteEndElement();
                    // Flush pushes the writer's pending output into the buffer, and rewinding it
                    // lets the reader return everything written.
                    writer.Flush();
                    mem.Position = 0;
                    using (StreamReader reader = new StreamReader(mem))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }

        public override void Parse(XmlNode xmlData)
        {
            // Parse order differs from Serialize order, which is harmless because every parameter
            // reads from the whole node.
            traslation.Parse(xmlData);
            scale.Parse(xmlData);
            rotation.Parse(xmlData);
            time.Parse(xmlData);
        }

    }
}
