using System;
using System.Windows.Forms;
using System.ComponentModel;

using PelbeVex.DemoSystem.Core.Controllers;
using PelbeVex.DemoSystem.Core.Repositories;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Managers;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Ogre;

namespace PelbeVex.DemoSystem.Core.Editors
{    
    public partial class EditorPanel : UserControl
    {
        /// <summary>
        /// Assigned only in EditorPanelFactory.CreatePanel from the Ogre manager, so it stays 0 for
        /// a panel built directly through the constructor.
        /// </summary>
        private uint contextId;

        /// <summary>
        /// These three are set by EditorPanelFactory.CreatePanel before LoadElementController runs,
        /// so overrides may read them there.
        /// </summary>
        protected ElementController elementController = null;
        protected ElementControllerRepository elementControllerRepository = null;
        protected ElementsRepository elementRepository = null;
        
        public uint ContextId
        {
            get { return contextId; }
        }

        public ElementController ElementController
        {
            get { return elementController; }
        }

        /// <summary>
        /// Derived panels can change this field to choose the border style reported to the hosting
        /// window.
        /// </summary>
        protected FormBorderStyle formBorderStyle = FormBorderStyle.SizableToolWindow;

        public FormBorderStyle FormBorderStyle
        {
            get { return formBorderStyle; }
        }

        public EditorPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// abstract LoadElementControllers - all concrete editors must reimplement this
        /// </summary>
        protected virtual void LoadElementController()
        {
            // CreatePanel always calls this, so a derived panel that does not override it fails
            // when it is created rather than showing an empty editor.
            throw new Exception(string.Format("The Editor Panel: {0} must override LoadElementController method", this.GetType().ToString()));
        }

        /// <summary>
        /// When the user leaves the ElementName text box, change the name of the element to match
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbElementName_Leave(object sender, EventArgs e)
        {
            // Empty text is ignored, so clearing the box keeps the current name. The rename goes
            // through the factory for the element's family; a name in use is refused.
            if (tbElementName.Text != String.Empty)
            {
                IElementFactory er = ElementFactoriesManager.Instance().GetFactory(elementController.Element.ElementFamily);
                try
                {
                    er.ChangeName(elementController.Element, tbElementName.Text);
                }
                catch (ElementsRepository.ElementAlreadyExistException exc)
                {
                    MessageBox.Show(this, exc.Message, "Rename element");
                    tbElementName.Text = elementController.Element.Id;
                }
            }
        }


        /// <summary>
        /// Abstract factory
        /// </summary>
        public abstract class EditorPanelFactory : IEditorPanelFactory
        {
            public abstract string ElementType { get; }

            protected abstract EditorPanel createEditorPanel();

            /// <summary>
            /// The field assignments below must come before LoadElementController, which reads
            /// them. Each call takes a fresh context id from the Ogre manager.
            /// </summary>
            public EditorPanel CreatePanel(ElementController elementController
                                        , ElementControllerRepository elementControllerRepository
                                        , ElementsRepository elementRepository)
            {
                // Create the derived panel.
                EditorPanel ep = createEditorPanel();

                // Set the Element Controller
                ep.elementController = elementController;

                // Set the Controller Repository
                ep.elementControllerRepository = elementControllerRepository;

                // Set the Element Repository
                ep.elementRepository = elementRepository;

                // Set the element name
                ep.tbElementName.Text = elementController.Element.Id;

                // Set the contextId
                ep.contextId = PelbeVex.DemoSystem.Core.Ogre.Manager.Instance().GetNewContextId();

                // Load the Element Controllers
                ep.LoadElementController();

                // Return the created panel
                return ep;
            }
        }
    }
}
