using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Audio;
using PelbeVex.DemoSystem.Core.Config;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Ogre;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Sequences;
using PelbeVex.DemoSystem.Serialization;

namespace PelbeVex.PlayDemo
{
    /// <summary>
    /// Plays an exported demo file: PlayDemo.exe demo.xml
    /// </summary>
    public static class Program
    {
        const string WINDOW_NAME = "PelbeVex Demo Engine";
        const string PLUGIN_FILE = "PelbeVex.BgPartyInvitation.dll";

        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("Usage: PlayDemo.exe demo.xml");
                return 1;
            }
            try
            {
                Play(args[0]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("PlayDemo: " + e.Message);
                return 1;
            }
            return 0;
        }

        static void Play(string demoFile)
        {
            XmlDocument document = new XmlDocument();
            document.Load(demoFile);
            XmlNode demo = XmlUtils.GetUniqueNode("demo", document);

            Root root = new Root();
            RenderWindow window = root.Initialise(true, WINDOW_NAME);
            SceneManager sceneMgr = root.CreateSceneManager(SceneManagerType.ST_GENERIC, "PlayDemo");
            window.AddViewport(sceneMgr.CreateCamera("PlayDemoCamera"));
            LoadResources();

            // The plug-in lies beside the exe, as the factory managers load assemblies from a file.
            string plugin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PLUGIN_FILE);
            ElementFactoriesManager.Instance().ScanAssembly(typeof(Element).Assembly.Location);
            ElementFactoriesManager.Instance().ScanAssembly(plugin);
            AnimatorFactoriesManager.Instance().ScanAssembly(typeof(Element).Assembly.Location);
            AnimatorFactoriesManager.Instance().ScanAssembly(plugin);

            ElementsRepository elements = LoadElements(XmlUtils.GetUniqueNode("elements", demo));
            elements.LinkElements();

            Config config = new Config();
            config.Parse(XmlUtils.GetUniqueNode("config", demo));
            config.Link(elements);

            SequencesRepository sequences = LoadSequences(XmlUtils.GetUniqueNode("sequences", demo), elements);
            Sequence mainSequence = sequences.GetSequence(config.MainSequence.SequenceId);

            elements.InitializeElements(root, sceneMgr);

            // The soundtrack is named relative to the demo file; its clock drives the demo.
            string soundtrack = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(demoFile)), (string)config.Soundtrack.Get());
            OggPlayer.PlayFile(window.GetControl().Handle.ToInt32(), soundtrack);
            float lastTime = OggPlayer.GetElapsedTime();
            while (!window.IsClosed())
            {
                float time = OggPlayer.GetElapsedTime();
                mainSequence.Execute(time - lastTime, root, sceneMgr);
                lastTime = time;
                root.RenderOneFrame();
                Application.DoEvents();
                Thread.Sleep(10);
            }
            OggPlayer.Stop();
        }

        /// <summary>
        /// Adds the resource locations of resources.cfg (in the working directory, else beside
        /// the exe) and loads their scripts, as the preview does.
        /// </summary>
        public static void LoadResources()
        {
            Aplication.SetupResources("resources.cfg");
            ResourceGroupManager.getSingleton().InitialiseAllResourceGroups();
        }

        /// <summary>
        /// Creates every element of the demo's elements section for runtime use, not yet linked.
        /// </summary>
        public static ElementsRepository LoadElements(XmlNode elementsNode)
        {
            ElementsRepository elements = new ElementsRepository(null);
            foreach (XmlNode node in elementsNode.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                    ElementFactoriesManager.Instance().GetFactory(node.Name).CreateElement(node, elements, true);
            }
            return elements;
        }

        /// <summary>
        /// Builds every sequence of the demo's sequences section on the linked elements, then links them all.
        /// </summary>
        public static SequencesRepository LoadSequences(XmlNode sequencesNode, ElementsRepository elements)
        {
            SequencesRepository sequences = new SequencesRepository();
            foreach (XmlNode node in sequencesNode.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element)
                    sequences.AddSequence(new Sequence(node, elements), true);
            }
            sequences.LinkSequences(elements);
            return sequences;
        }
    }
}
