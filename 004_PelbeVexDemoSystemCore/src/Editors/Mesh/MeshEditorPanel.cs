/*
 * Edits a mesh element: it shows the element's file name, lists the mesh's submeshes by material
 * and its animation names, and keeps a preview in step by sending messages to the preview service.
 * LoadElementController reads the file name, fills both lists through LoadMeshInfo, then sends a
 * message, and choosing a file writes the name back and reruns it. The last key flags and the
 * selected animation are held in fields, so every message carries both with the element.
 */
using System;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Editors.Mesh.Messages;
using PelbeVex.DemoSystem.Core.Editors.GenericControls;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Core.Ogre;

namespace PelbeVex.DemoSystem.Core.Editors.Mesh
{
	partial class MeshEditorPanel : EditorPanel
    {
        private const string editorName = "MeshEditor";
        private OgreDotNet.Mesh currMesh;

        /// <summary>
        /// Starts as the preview control's empty flags and is replaced by each click report.
        /// </summary>
        private bool[] lastKeyFlags;
        private string lastAnimationName = "";

        public MeshEditorPanel() : base()
		{
            InitializeComponent();

            this.formBorderStyle = FormBorderStyle.FixedToolWindow;

            // Sets default empty key flags
            lastKeyFlags = previewControl.EmptyKeyFlags;
		}

        protected override void LoadElementController()
        {
            MeshElement element = (MeshElement)elementController.Element;
            // Any exception while loading is swallowed, so a message is still sent for a missing
            // or bad file, leaving the lists stale or partly filled.
            tbMeshFile.Text = (String)element.FileName.Get();
            try
            {
                LoadMeshInfo(tbMeshFile.Text);
            }
            catch (Exception)
            { }
            
            SendMessage();
        }

        private void LoadMeshInfo(String fileName)
        {
            // Loads from the text box contents, through the default resource group.
            MeshPtr mp = Root.GetSingleton().GetMeshManager().Load(tbMeshFile.Text,
                                                                   ResourceGroupManager.DEFAULT_RESOURCE_GROUP_NAME);
            
            currMesh = mp.Get();

            lstSubMeshes.Items.Clear();
            lstAnimations.Items.Clear();

            int count = 0;
            SubMeshIteratorWrap sIter = currMesh.GetSubMeshIterator();
            SubMesh sm;
            while (sIter.hasMoreElements())
            {
                sm = sIter.getNext();
                // Entries are numbered from zero in iterator order, so the first reads "[0] - [M]"
                // for material name M.
                lstSubMeshes.Items.Add(String.Format("[{0}] - [{1}]", count, sm.GetMaterialName()));
                count++;
            }

            // Animation names come from an entity's animation states, so a temporary scene manager
            // and entity are made here and destroyed at the end.
            SceneManager tSceneManager = Root.GetSingleton().CreateSceneManager(SceneManagerType.ST_GENERIC, "DummySM");

            // The tick count keeps the entity name distinct from one call to the next.
            String dummyName = "dummy_" +  DateTime.Now.Ticks.ToString();
            OgreDotNet.Entity tEntity = tSceneManager.CreateEntity(dummyName, currMesh.GetName());

            AnimationStateSet sSet = tEntity.GetAllAnimationStates();

            // A null set leaves the animation list empty.
            if (sSet != null)
            {
                AnimationStateIteratorWrap asIter = sSet.getAnimationStateIterator();
                while (asIter.hasMoreElements())
                {
                    lstAnimations.Items.Add(asIter.getNext().AnimationName);
                }
            }
            
            tSceneManager.DestroyEntity(tEntity);

            Root.GetSingleton().DestroySceneManager(tSceneManager);
        }

        /// <summary>
        /// Writes the chosen .mesh file to the element, by its file name only as the parameter
        /// holds it, and shows the mesh again.
        /// </summary>
        private void btSelect_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Mesh files (*.mesh)|*.mesh";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                ((MeshElement)elementController.Element).FileName.Set(System.IO.Path.GetFileName(dialog.FileName));
                // Rereads the element, which refreshes the text box, both lists and the preview.
                LoadElementController();
            }
        }

        private void previewControl_UserClick(bool[] keyFlags)
        {
            lastKeyFlags = keyFlags;
            SendMessage();
        }

        private void lstAnimations_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the list is cleared for another mesh.
            lastAnimationName = lstAnimations.SelectedItem == null ? "" : lstAnimations.SelectedItem.ToString();
            SendMessage();
        }

        private void SendMessage()
        {
            // A new message is built on each call, and its KeyFlags setter copies the array, so
            // later flag changes don't reach sent messages.
            PreviewCameraControlMessage msg = new PreviewCameraControlMessage(base.ContextId, 
                                                                              editorName);
            msg.MeshElement = (MeshElement)elementController.Element;
            msg.KeyFlags = lastKeyFlags;
            msg.AnimationName = lastAnimationName;

            Manager.Instance().SendMessageToPreviewService(msg);
        }
    }
}
