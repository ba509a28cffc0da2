using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.PlayDemo;
using PelbeVex.QuickEditor;

namespace PelbeVex.Tests.Core
{
    /// <summary>
    /// Joins a demo through PlayDemo's own loading: factories of the core and the plug-in scanned once, elements
    /// created for runtime use and linked, sequences built and linked, PlayDemo's resources loaded, elements initialised in a
    /// scene whose window is named "PelbeVex Demo Engine"; then runs a sequence frame by frame.
    /// </summary>
    class Stage
    {
        public const float Step = 0.25f;

        public readonly Root Root = new Root();
        public readonly SceneManager SceneMgr;
        public readonly ElementsRepository Elements;
        public readonly SequencesRepository Sequences;
        float time;

        public static XmlNode Xml(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document.DocumentElement;
        }

        public static ElementsRepository Load(string elements)
        {
            MainForm.ScanAssemblies();
            return Program.LoadElements(Xml("<elements>" + elements + "</elements>"));
        }

        public static string Sequence(string id, string timeProvider, string animators)
        {
            return string.Format("<sequence id='{0}'><timeprovider>{1}</timeprovider><offsetmins>0</offsetmins>" +
                "<offsetsecs>0</offsetsecs><animators>{2}</animators></sequence>", id, timeProvider, animators);
        }

        public Stage(string elements, string sequences)
        {
            Elements = Load(elements);
            Elements.LinkElements();
            Sequences = Program.LoadSequences(Xml("<sequences>" + sequences + "</sequences>"), Elements);
            Root.Initialise(new Panel(), "PelbeVex Demo Engine");
            SceneMgr = Root.CreateSceneManager(SceneManagerType.ST_GENERIC, "stage");
            Root.GetRenderTarget("PelbeVex Demo Engine").AddViewport(SceneMgr.CreateCamera("stagecamera"));
            Program.LoadResources();
            Elements.InitializeElements(Root, SceneMgr);
        }

        public SceneNode Node(string id)
        {
            return ((MovableElement)Elements.GetElement(id)).OgreNode;
        }

        /// <summary>
        /// Runs the sequence in steps of 0.25 s up to the given time, rendering a frame after
        /// each; gives the renderer's trace line of each frame.
        /// </summary>
        public string[] Run(string sequence, float until)
        {
            string trace = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("OGRE_STANDIN_TRACE", trace);
            try
            {
                for (; time < until; time += Step)
                {
                    Sequences.GetSequence(sequence).Execute(Step, Root, SceneMgr);
                    Root.RenderOneFrame();
                }
                return File.ReadAllLines(trace);
            }
            finally
            {
                Environment.SetEnvironmentVariable("OGRE_STANDIN_TRACE", null);
                File.Delete(trace);
            }
        }
    }
}
