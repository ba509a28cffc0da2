/*
 * Base for named demo elements with a link, initialize and destroy lifecycle. LinkElements sets
 * Linked once the subclass has resolved its references. Initialize and Destroy are guarded by one
 * flag, so each subclass hook runs once per cycle. The nested ElementFactory builds an element
 * from XML or as a new named element, stamps its family tag and registers it in the repository. It
 * also serializes the element as its tag with an escaped id around the subclass parameters.
 * Renames go through SetElementName, which raises ElementNameChange.
 */
using System.Xml;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Parameters.Types;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Elements.Demo;
using PelbeVex.DemoSystem.Core.Elements.Resources;


namespace PelbeVex.DemoSystem.Core.Elements
{
    public abstract class Element
    {
        private string id = "";
        private string elmFamily = "";
        
        /// <summary>
        /// Set only by ElementFactory.CreateElement; elements made by CreateNewElement keep false.
        /// </summary>
        protected bool forRuntimeUse;

        protected Element() { }

        public string Id
        {
            get { return id; }
        }

        public string ElementFamily
        {
            get { return elmFamily; }
        }
        /// <summary>
        /// Observers receive the old name and can read the new one from Id. A name an observer
        /// refuses (one in use) leaves the element with its old name.
        /// </summary>
        protected void SetElementName(string newName)
        {
            string oldName = id;
            id = newName;
            try
            {
                // With several handlers, invocation stops at the first that throws, so handlers
                // before it have already seen the new name even though id is rolled back.
                if (ElementNameChange != null) ElementNameChange(oldName);
            }
            catch
            {
                id = oldName;
                throw;
            }
        }

        public event ElementNameEventHandler ElementNameChange;

        private bool linked = false;
        public bool Linked { get { return linked; } }
        protected abstract void linkElementParameters(ElementsRepository elementsRepository);
        public void LinkElements(ElementsRepository elementsRepository)
        {
            linkElementParameters(elementsRepository);
            linked = true;
        }

        private bool initialized = false;
        public bool Initialized { get { return initialized; } }
        protected abstract void InitializeElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr);
        public void Initialize(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr)
        {
            if (!initialized)
            {
                // The flag is set before InitializeElement runs. If it throws, Initialized stays
                // true and a later Initialize is skipped, and a nested Initialize call during
                // setup is ignored.
                initialized=true;
                InitializeElement(OgreRoot, OgreSceneMgr);
            }
        }

        protected abstract void DestroyElement(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr);
        public void Destroy(OgreDotNet.Root OgreRoot, OgreDotNet.SceneManager OgreSceneMgr)
        {
            if (initialized)
            {
                // The flag is cleared only after DestroyElement returns, so an exception there
                // leaves the element initialized.
                DestroyElement(OgreRoot, OgreSceneMgr);
                initialized = false;
            }
        }

        #region Subclase fabrica de Element

        public abstract class ElementFactory : IElementFactory
        {
            public Element CreateElement(XmlNode xmlData, ElementsRepository elmRepository, bool forRuntimeUse)
            {
                Element elm = createElement();

                // Set before LoadValues, so subclass loading code can already read forRuntimeUse.
                elm.forRuntimeUse = forRuntimeUse;
                elm.elmFamily = this.GetElementTagName();

                // Id and values are loaded before AddElement, so the repository receives the final
                // id, and an element whose loading throws is never registered.
                this.LoadValues(elm, xmlData);
                elmRepository.AddElement(elm, true);
                return elm;
            }

            public Element CreateNewElement(string elmName, ElementsRepository elmRepository)
            {
                Element elm = createElement();
                // Assigns the field directly, so no ElementNameChange event is raised; a freshly
                // created element has no handlers attached yet.
                elm.id = elmName;
                elm.elmFamily = this.GetElementTagName();
                elmRepository.AddElement(elm, true);
                return elm;

            }

            protected abstract Element createElement();

            public abstract string GetElementTagName();

            public string Serialize(Element elm)
            {
                string strFormat = "<{0} id=\"{1}\">{2}</{0}>";

                // Only the id is escaped: for example, an id of a&b is written as a&amp;b. The
                // family tag and parameter text are inserted as they are.
                return string.Format(strFormat, elm.elmFamily, System.Security.SecurityElement.Escape(elm.id), SerializeParameters(elm));
            }

            //serializa los param disponibles y que tengan valor del elemento
            protected abstract string SerializeParameters(Element elm);
            public void LoadValues(Element elm, XmlNode XmlData)
            {
                // A missing id attribute yields null here and throws NullReferenceException. On
                // first load, observers receive the old name "".
                elm.SetElementName(XmlData.Attributes["id"].Value);
                LoadElementValues(elm, XmlData);
            }

            protected abstract void LoadElementValues(Element elm, XmlNode XmlData);

            public void ChangeName(Element elm, string newName)
            {
                elm.SetElementName(newName);
            }
        }

        #endregion
    }
}
