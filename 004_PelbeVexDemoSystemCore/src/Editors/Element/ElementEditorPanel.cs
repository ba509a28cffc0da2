using System;
using System.Windows.Forms;
using System.Xml;

using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Managers;

namespace PelbeVex.DemoSystem.Core.Editors.Element
{
    public partial class ElementEditorPanel : EditorPanel
    {

        public ElementEditorPanel()
        {
            InitializeComponent();
        }

        protected override void LoadElementController()
        {
            this.lblEditorType.Text = string.Format("Generic Element Editor [{0}]", elementController.ElementType);

            // Get the element Factory
            IElementFactory ef = ElementFactoriesManager.Instance().GetFactory(ElementController.ElementType);

            // Serialize the element
            string xml = ef.Serialize(elementController.Element);
            
            // Pretty Print: a line break between tags, none inside a text value, so "<a><b>x</b></a>"
            // becomes "<a>\n<b>x</b>\n</a>".
            xml = xml.Replace("><", ">\n<");

            // Load the element into the text box
            this.rtbElement.Text = xml;            
            // Puts the caret at the start so the box opens scrolled to the top.
            this.rtbElement.Select(0, 0);
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Get the element Factory
            IElementFactory ef = ElementFactoriesManager.Instance().GetFactory(ElementController.ElementType);

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, DTD or entity references in the edited text are not fetched during
            // parsing.
            xmlDoc.XmlResolver = null;

            // Parse errors are only reported here and are not rethrown.
            try
            {
                xmlDoc.LoadXml(this.rtbElement.Text);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Xml Parsing Error: " + exc.Message);
                return;
            }

            // The values before Update, put back after a mistake
            XmlDocument before = new XmlDocument();
            before.LoadXml(ef.Serialize(elementController.Element));

            // Try to load the values into the element
            try
            {
                // LoadValues receives the first node of the document, so the text needs to start
                // with the element itself rather than a declaration or comment. Element references
                // are linked after the values are loaded, as loading a project does.
                ef.LoadValues(elementController.Element, xmlDoc.FirstChild);
                elementController.Element.LinkElements(elementRepository);
            }
            catch (Exception exc)
            {
                MessageBox.Show("Value Loading Error: " + exc.Message);
                ef.LoadValues(elementController.Element, before.FirstChild);
                elementController.Element.LinkElements(elementRepository);
            }
            
            
        }

        public class ElementEditorPanelFactory : EditorPanel.EditorPanelFactory
        {
            public override string ElementType
            {
                get { return "element"; }
            }

            protected override EditorPanel createEditorPanel()
            {
                return new ElementEditorPanel();
            }
        }
    }
}
