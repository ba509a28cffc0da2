/*
 * Edits a light element through a type combo box and two clickable colour swatches.
 * LoadElementController wraps the element in a nested manager, attaches the panel as its observer
 * and fills the controls. Each user change then goes through SetParameters, which writes all three
 * values back through the manager. Observer notifications call RefreshUI, which reloads the
 * controls from the light's parameters while the refresh flag stops the resulting control events
 * from writing back. A nested factory builds the panel for the "light" element type.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Services;
using PelbeVex.DemoSystem.Core.Parameters;

#endregion

namespace PelbeVex.DemoSystem.Core.Editors.Light
{
    public partial class LightEditorPanel : EditorPanel, IObserver
    {
     
 
        #region Private fields   
        
        /// <summary>
        /// True only while RefreshUI is filling the controls; SetParameters checks it so that
        /// programmatic changes, such as setting the combo selection, are not written back into the
        /// light.
        /// </summary>
        private bool                    refresh;
        /// <summary>
        /// Created in LoadElementController; SetParameters and RefreshUI dereference it, so
        /// LoadElementController must run before either of them.
        /// </summary>
        private LightEditorPanelManager  manager;
       
        #endregion

        #region Constructor and Destructor
      
        public LightEditorPanel()
        {
            InitializeComponent();
            
        }


        #endregion

        #region Public Properties

        #endregion

        #region  Public Methods
        #endregion

        #region Private Methods



        /// <summary>
        /// The swatch's BackColor holds the colour value itself: the dialog starts from it, and
        /// SetParameters reads both swatches back from it.
        /// </summary>
        private void pDiffuseColor_Click(object sender, EventArgs e)
        {
            Color color = GetColor(pDiffuseColor.BackColor);
            pDiffuseColor.BackColor = color;
            SetParameters();
            
        }
        
        private void pSpecularColor_Click(object sender, EventArgs e)
        {
            Color color = GetColor(pSpecularColor.BackColor);
            pSpecularColor.BackColor = color;
            SetParameters();
        }


        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetParameters();
         }

       
        /// <summary>
        /// The cast throws InvalidCastException if the controller's element is not a LightElement.
        /// Attaching before RefreshUI means later notifications keep the controls current, and
        /// RefreshUI then shows the values the light already holds.
        /// </summary>
        protected override  void LoadElementController()
        {
            LightElement light = (LightElement)elementController.Element;
                        
            // Initializes the manager
            manager = new LightEditorPanelManager(light);
            manager.Attach(this);
            RefreshUI();
        }

   
        /// <summary>
        /// Seeds the shared colour dialog with the given colour and returns the picked colour on
        /// OK, or the given colour unchanged when the dialog is cancelled or closed.
        /// </summary>
        Color GetColor(Color color)
        {
            colorDialog.Color = color;
            DialogResult result =
                                colorDialog.ShowDialog(this);
            
            if (result == DialogResult.OK)
            {
                color = colorDialog.Color;
            }

            return color;
        }

        /// <summary>
        /// Sends the type and both colours together, so a change to any one control rewrites all
        /// three parameters.
        /// </summary>
        void SetParameters()
        {
            if (!refresh)
            {
                // SelectedItem is null when the stored type is none of the items, which is
                // then kept.
                manager.SetMovableElementsParameters(cmbType.SelectedItem == null ? (string)manager.Light.Type.Get() : cmbType.SelectedItem.ToString(),
                    pDiffuseColor.BackColor,
                    pSpecularColor.BackColor);
                
            }
            
        }

        private void RefreshUI()
        {

            refresh = true;

            try
            {
                string type = (string)manager.Light.Type.Get();
                // Upper-cases the first letter to match the combo items, so "spot" becomes "Spot".
                // An empty type string makes Substring throw, which lands in the catch below.
                type = type.Substring(0, 1).ToUpper() + type.Substring(1, type.Length - 1);
                cmbType.SelectedItem = type;                
            }
            catch
            {
                MessageBox.Show("Error loading type parameter",
                                "Error",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }

            // The colours are read outside the try, so only a failure while loading the type shows
            // the message box.
            pDiffuseColor.BackColor = (Color)manager.Light.DiffuseColour.Get();
            pSpecularColor.BackColor = (Color)manager.Light.SpecularColour.Get();
 
          refresh = false;
        }

        #endregion

        #region IObserver Members

        /// <summary>
        /// Receives notifications from the manager the panel attached to, and reloads every control
        /// from the light.
        /// </summary>
        public void Updated(ISubjectObserved subject)
        {
            RefreshUI();
        }

        #endregion

        #region Nested Types

        public class LightEditorPanelFactory : EditorPanelFactory
        {
            #region Constructors and Destructors
            
            #endregion

            #region Public Properties

            /// <summary>
            /// The element type string this factory answers to; createEditorPanel returns a new
            /// panel with no element loaded yet.
            /// </summary>
            public override string ElementType
            {
                get
                {
                    return ("light");
                }
            }

            #endregion

            #region Protected Methods

            protected  override EditorPanel createEditorPanel()
            {
                return new LightEditorPanel();
            }
 

            #endregion
        }

        /// <summary>
        /// Holds one LightElement plus the repository service, and is the subject the panel
        /// observes.
        /// </summary>
        class LightEditorPanelManager : SubjectObserved
        {

            #region Private fields
            #endregion

            #region Public Properties

            public LightElement Light
            {
                get
                {
                    return this.light;
                }
            }

            #endregion

            #region Constructor and Destructor

            public LightEditorPanelManager(LightElement light)
            {
                if (light == null)
                {
                    throw new ArgumentException("light parameter can't to be null");
                }

                this.light = light;

                // Takes the first IRepositoryService the service provider returns.
                repository = ((IRepositoryService)(ServiceProvider.Services.GetService(typeof(IRepositoryService))[0]));
                
            }

            #endregion
            
            #region Public Methods

           
            /// <summary>
            /// Writes the type, then the specular colour, then the diffuse colour straight into the
            /// light's parameters, passing the type string on without any check.
            /// </summary>
            public void SetMovableElementsParameters(string type,Color diffuseColor, Color specularColor)
            {
 
                light.Type.Set(type);
                light.SpecularColour.Set(specularColor);
                light.DiffuseColour.Set(diffuseColor);

            }

            #endregion

            #region Private Methods

            /// <summary>
            /// Looks up an element by id in the repository and throws ArgumentException when the
            /// result is not a LightElement, which includes a null lookup result.
            /// </summary>
            LightElement GetMovableElement(string idElement)
            {
                PelbeVex.DemoSystem.Core.Elements.Element element = repository.GetElement(idElement);
                
                    if (!(element is LightElement))
                    {
                        throw new ArgumentException(String.Format("{0} not is a LightElement", idElement));
                    }
                

                return element as LightElement ;
                
            }
            #endregion 


            #region Private fields
            LightElement           light;
            IRepositoryService             repository;
            #endregion
        }

        #endregion


    }
}
