using System.Xml;
using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Serialization;

namespace PelbeVex.QuickEditor
{
    /// <summary>
    /// A project being edited: its elements with their controllers, its sequences and its config.
    /// It is read from and saved to a project file, and exported as a demo file for PlayDemo.
    /// </summary>
    public class Project
    {
        public readonly ElementsRepository Elements;
        public readonly ElementControllerRepository Controllers = new ElementControllerRepository();
        public readonly SequenceControllerRepository Sequences = new SequenceControllerRepository();
        public readonly ConfigController Config = new ConfigController();

        public Project()
        {
            Elements = new ElementsRepository(this);
        }

        /// <summary>
        /// A new project holds a time provider, an empty main sequence on it, and a config naming
        /// both, so that it saves and exports to files that load back.
        /// </summary>
        public static Project CreateNew()
        {
            Project p = new Project();
            ElementController timeProvider = p.NewElement("timeprovider", "timeprovider1");
            p.Sequences.AddSequenceController(new SequenceController("main", p.Elements), true);
            p.Config.DemoConfig.DefaultTimeProvider.Element = timeProvider.Element;
            p.Config.DemoConfig.MainSequence.Set("main");
            p.Config.DemoConfig.Soundtrack.Set("soundtrack.ogg");
            return p;
        }

        public static Project Load(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            XmlNode root = XmlUtils.GetUniqueNode("project", doc);
            Project p = new Project();
            foreach (XmlNode node in XmlUtils.GetUniqueNode("elementcontrollers", root).SelectNodes("child::elementcontroller"))
            {
                ElementControllerFactoriesManager.Instance().GetFactory(node.Attributes["type"].Value)
                    .CreateElementController(node, p.Elements, p.Controllers);
            }
            p.Elements.LinkElements();
            p.Config.Parse(XmlUtils.GetUniqueNode("config", root));
            p.Config.Link(p.Elements);
            foreach (XmlNode node in XmlUtils.GetUniqueNode("sequencecontrollers", root).SelectNodes("child::sequencecontroller"))
            {
                p.Sequences.AddSequenceController(new SequenceController(node, p.Elements), true);
            }
            p.Sequences.LinkSequenceElements(p.Elements);
            return p;
        }

        public void Save(string fileName)
        {
            Write(fileName, "<project><config>{0}</config><elementcontrollers>{1}</elementcontrollers><sequencecontrollers>{2}</sequencecontrollers></project>",
                  Config.Serialize(), Controllers.SerializeRepository(), Sequences.SerializeRepository());
        }

        public void Export(string fileName)
        {
            Write(fileName, "<demo><config>{0}</config><elements>{1}</elements><sequences>{2}</sequences></demo>",
                  Config.SerializeDemo(), Controllers.SerializeElements(), Sequences.SerializeSequences());
        }

        private static void Write(string fileName, string format, params object[] sections)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(string.Format(format, sections));
            doc.Save(fileName);
        }

        public ElementController NewElement(string tag, string name)
        {
            ElementController controller = ElementControllerFactoriesManager.Instance().GetFactory(tag)
                .CreateNewElementController(name, Elements, Controllers);
            // A new element is linked at once, as a loaded one is (a group finds its members
            // through the repository it is linked to).
            controller.Element.LinkElements(Elements);
            return controller;
        }

        public bool HasElement(string name)
        {
            foreach (string id in Controllers.GetElementList(typeof(PelbeVex.DemoSystem.Core.Elements.Element)))
            {
                if (id == name)
                    return true;
            }
            return false;
        }
    }
}
