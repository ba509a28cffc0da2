using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PelbeVex.DemoSystem.Core.Services;
using PelbeVex.DemoSystem.Core.Editors.GenericControls.ProjectionView;
using PelbeVex.DemoSystem.Core.Editors.GenericControls;
using PelbeVex.DemoSystem.Core.Elements.Scene;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Editors.Group.Messages;
using PelbeVex.DemoSystem.Core.Parameters;
using OgreDotNet;
using PelbeVex.DemoSystem.Core.Ogre;
using Math3D;


namespace PelbeVex.DemoSystem.Core.Editors.Group
{
    /// <summary>
    /// Definition of the GroupEditorPanel
    /// </summary>
    public class GroupEditorPanel : EditorPanel, IObserver
    {
        /// <summary>
        /// Name of this editor
        /// </summary>
        private const string editorName = "GroupEditor";
        /// <summary>
        /// Class to create a right instance of editor
        /// </summary>
        public class GroupEditorPanelFactory : EditorPanelFactory
        {
            /// <summary>
            /// Create a instance of GroupEditorPanel
            /// </summary>
            /// <returns>EditorPanel</returns>
            protected override EditorPanel createEditorPanel()
            {
                // Every call builds a new panel; the element is attached later through
                // LoadElementController.
                return new GroupEditorPanel();
            }

            /// <summary>
            /// Gets the element tipe matching this editor
            /// </summary>
            public override string ElementType
            {
                // The factories manager keys editors by this text, so only one factory may return
                // it.
                get {return "group";}
            }
        }

        /// <summary>
        /// size to resize panels
        /// </summary>
        private SizeF percentList;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.ListBox lstMovableElements;
        private System.Windows.Forms.ListBox lstGroupElements;
        private System.Windows.Forms.Button btnRemove;
        private SceneManager nSceneManager;
        private GroupEditorPanelManager manager;
        private ThreeDProjectionView tdpv;
        
        private TableLayoutPanel layoutList;
        private Panel panel1;
        private GroupElement elm;

        /// <summary>
        /// Load and initialze all components of the panel
        /// </summary>
        private void InitializeComponent()
        {
            this.btnAdd = new System.Windows.Forms.Button();
            this.lstMovableElements = new System.Windows.Forms.ListBox();
            this.lstGroupElements = new System.Windows.Forms.ListBox();
            this.btnRemove = new System.Windows.Forms.Button();
            this.tdpv = new ThreeDProjectionView();
            this.layoutList = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.layoutList.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnAdd
            // 
            this.lblEditorType.Size = new System.Drawing.Size(603, 21);
            this.bgElementName.Size = new System.Drawing.Size(603, 43);
            this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Location = new System.Drawing.Point(3, 45);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(30, 23);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = ">>";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // lstMovableElements
            // 
            this.lstMovableElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstMovableElements.DisplayMember = "Id";
            this.lstMovableElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMovableElements.FormattingEnabled = true;
            this.lstMovableElements.Location = new System.Drawing.Point(3, 3);
            this.lstMovableElements.Name = "lstMovableElements";
            this.lstMovableElements.Size = new System.Drawing.Size(119, 171);
            this.lstMovableElements.TabIndex = 3;
            // 
            // lstGroupElements
            // 
            this.lstGroupElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lstGroupElements.DisplayMember = "Id";
            this.lstGroupElements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstGroupElements.FormattingEnabled = true;
            this.lstGroupElements.Location = new System.Drawing.Point(173, 3);
            this.lstGroupElements.Name = "lstGroupElements";
            this.lstGroupElements.Size = new System.Drawing.Size(120, 171);
            this.lstGroupElements.TabIndex = 4;
            this.lstGroupElements.SelectedIndexChanged += new System.EventHandler(this.lstGroupElements_SelectedIndexChanged);
            // 
            // btnRemove
            // 
            this.btnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRemove.Location = new System.Drawing.Point(3, 74);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(30, 23);
            this.btnRemove.TabIndex = 5;
            this.btnRemove.Text = "<<";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // tdpv
            // 
            this.tdpv.AllowAdd = true;
            this.tdpv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tdpv.AutoLayout = false;
            this.tdpv.CenterIndicationColor = System.Drawing.Color.Empty;
            this.tdpv.LayoutType =  TestProjectionView.ProjectionView.LayoutType.Table;
            this.tdpv.Location = new System.Drawing.Point(14, 106);
            this.tdpv.Name = "tdpv";
            this.tdpv.RandomForeColors = true;
            this.tdpv.Size = new System.Drawing.Size(597, 366);
            this.tdpv.TabIndex = 7;
            // 
            // layoutList
            // 
            this.layoutList.ColumnCount = 3;
            this.layoutList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.layoutList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.layoutList.Controls.Add(this.panel1, 1, 0);
            this.layoutList.Controls.Add(this.lstGroupElements, 2, 0);
            this.layoutList.Controls.Add(this.lstMovableElements, 0, 0);
            this.layoutList.Location = new System.Drawing.Point(14, 106);
            this.layoutList.Name = "layoutList";
            this.layoutList.RowCount = 1;
            this.layoutList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.layoutList.Size = new System.Drawing.Size(296, 180);
            this.layoutList.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(128, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(39, 174);
            this.panel1.TabIndex = 6;
            // 
            // GroupEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.layoutList);
            this.Controls.Add(this.tdpv);
            this.Name = "GroupEditorPanel";
            this.Size = new System.Drawing.Size(614, 472);
            this.Load += new System.EventHandler(this.GroupEditorPanel_Load);
            this.Resize += new System.EventHandler(this.GroupEditorPanel_Resize);
            this.Controls.SetChildIndex(this.tdpv, 0);
            this.Controls.SetChildIndex(this.lblEditorType, 0);
            this.Controls.SetChildIndex(this.bgElementName, 0);
            this.Controls.SetChildIndex(this.layoutList, 0);
            this.layoutList.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Constructor of the panel
        /// </summary>
        public GroupEditorPanel()
        {
            // The ratio is taken from the designer sizes: 296/597 wide and 180/366 high, about
            // 0.50 and 0.49.
            this.InitializeComponent();
            percentList = new SizeF(
                (float)layoutList.Width / (float)tdpv.Width,
                (float)layoutList.Height / (float)tdpv.Height);
        }


        /// <summary>
        /// Gets the GroupElementController asociate to panel
        /// </summary>
        private GroupElementController GroupElementController
        {
            get { return elementController as GroupElementController; }
        }

        /// <summary>
        /// Load the controller to panel
        /// </summary>
        protected override void LoadElementController()
        {
            // Fails with a cast error if the controller's element is not a GroupElement.
            elm = (GroupElement)elementController.Element;
            manager = new GroupEditorPanelManager(elm);
            // Attached before the first refresh so later changes from the add and remove buttons
            // reach Updated.
            manager.Attach(this);
            RefreshUI();

        }

        /// <summary>
        /// Refresh the UI of panel
        /// </summary>
        private void RefreshUI()
        {
            List<MovableElement> groupValues = manager.GetGroupElements();
            this.lstGroupElements.DataSource = groupValues;

            // The old selection is kept so the user stays near the same row after the list is
            // rebuilt.
            int sel = -1;
            if (this.lstMovableElements.SelectedIndex != -1)
                sel = this.lstMovableElements.SelectedIndex;
            this.lstMovableElements.DataSource = manager.GetMovableElements();

            // When the last row was taken, the index moves up one; with 5 items and index 5 gone,
            // 4 is selected.
            this.lstMovableElements.SelectedIndex = sel > this.lstMovableElements.Items.Count - 1 ? sel - 1 : sel;

            // The view is cleared first so removed elements leave no projections behind. Overlays
            // have no projection editor (see AddProjection) and stay out of the view.
            this.tdpv.Clear();
            foreach (MovableElement movableElement in groupValues)
            {
                if (!(movableElement is OverlayElement))
                    tdpv.AddControl(movableElement);
            }
            //Post the message to preview
            SendMessage();
        }

        /// <summary>
        /// Add a new bounding box to tdpv
        /// </summary>
        /// <param name="elem"></param>
        private void AddProjection(MovableElement elem)
        {
            //There is no way to get the bounding box for this kind of Objects
            //until you create a render and then you add the object
            if (elem is OverlayElement)
                return;

            // Holds the element's position, rotation and size as its box spans; with no box the
            // size is left as it is.
            BoundingBoxProjectionObject projObj = new BoundingBoxProjectionObject();
            projObj.Id = elem.Id;
            projObj.Location = (Vector3)elem.Position.Get();
            projObj.Rotation = (Quaternion)elem.Rotation.Get();
            AxisAlignedBox bb = elem.GetBoundingBox();
            if (bb != null)
            {
                Vector3 maxClean = bb.GetMaximum();
                Vector3 minClean = bb.GetMinimum();
                // Size is the box's full extent, for example a max of (10,5,2) and min of
                // (-10,-5,-2) give (20,10,4).
                projObj.Size = maxClean - minClean;
            }

            Vector3 escale = (Vector3)elem.Scale.Get();
            projObj.Scale = escale;

            tdpv.AddControl(projObj);
            // Subscribed after the add so changes made while the object is being added do not
            // write back to the element.
            projObj.Changed += BoundingBoxProjectionObject_Changed;
            tdpv.Invalidate();
        }

        /// <summary>
        /// Manage the change action in bounding box control 
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void BoundingBoxProjectionObject_Changed(object sender, EventArgs e)
        {
            // Only bounding box objects carry an Id and a full transform to write back.
            if (sender is BoundingBoxProjectionObject)
            {
                BoundingBoxProjectionObject bbpo = sender as BoundingBoxProjectionObject;
                manager.SetMovableElementsParameters(bbpo.Id, bbpo.Location, bbpo.Rotation, bbpo.Scale);
            }
        }

        /// <summary>
        /// Director of Load event. Catch event ControlAdding and create MovementObject
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void GroupEditorPanel_Load(object sender, EventArgs e)
        {
            // Hooked on Load, not in the constructor, so objects added while the panel is being
            // built are not replaced.
            this.tdpv.ControlAdding += tdpv_ControlAdding;
        }

        /// <summary>
        /// Catch de event ControlAdding of tdpv control and createe MovementObject
        /// </summary>
        /// <param name="sender">Control sender</param>
        /// <param name="e">Argumentos del evento</param>
        private void tdpv_ControlAdding(object sender, ProyectionView.ProjectionViewArgs e)
        {
            // Any object added in the view by the user becomes a rotation object placed where the
            // user clicked.
            e.ProjectionViewObject = new ProjectionViewRotationObject();
            e.ProjectionViewObject.Location = e.Location;
        }

        /// <summary>
        /// Handle event of click in btnAdd
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // An index of -1 means nothing is picked, and the click does nothing.
            if (this.lstMovableElements.SelectedIndex != -1)
                manager.AddMovableElement((this.lstMovableElements.SelectedItem as Elements.Element).Id);
        }

        /// <summary>
        /// Handle event of click in btnRemove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.lstGroupElements.SelectedIndex != -1)
            {
                String id = (this.lstGroupElements.SelectedItem as Elements.Element).Id;
                manager.RemoveMovableElement(id);
            }
        }

        /// <summary>
        /// Handle event of selectionChange
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lstGroupElements_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (this.lstGroupElements.SelectedIndex != -1)
            {
                this.tdpv.SelectObject((this.lstGroupElements.SelectedItem as Elements.Element).Id);
            }
        }

        /// <summary>
        /// Manage the notifications of manager
        /// </summary>
        /// <param name="subject">object observed</param>
        public void Updated(ISubjectObserved subject)
        {
            RefreshUI();
        }

        /// <summary>
        /// Handle the resize event of the form
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event arguments</param>
        private void GroupEditorPanel_Resize(object sender, EventArgs e)
        {
                // Keeps the list area at the same share of the view as in the designer, rounded to
                // whole pixels. A resize during InitializeComponent comes before the share is known.
                if (percentList.IsEmpty)
                    return;
                layoutList.Width = (int)System.Math.Round((double)(percentList.Width  * tdpv.Width),0);
                layoutList.Height = (int)System.Math.Round((double)(percentList.Height * tdpv.Height),0);
        }

        /// <summary>
        /// Send a message to preview
        /// </summary>
        private void SendMessage()
        {
            // Refresh asks the preview to rebuild, and the camera position of 300 along Z is meant
            // to frame every element.
            BaseMessage message = new BaseMessage(ContextId, editorName);
            message.Group = manager.Group;
            message.Refresh = true;
            //Camera position to view all elements
            message.CameraPosition = new Vector3(0.0f, 0.0f, 300.0f);
            Manager.Instance().SendMessageToPreviewService(message);
        }


        /// <summary>
        /// Class to manage all function in GroupEditorPanel
        /// </summary>
        class GroupEditorPanelManager : SubjectObserved
        {
            /// <summary>
            /// Group element edited with this manager
            /// </summary>
            private GroupElement group;
            /// <summary>
            /// Repository service
            /// </summary>
            private IRepositoryService repository;

            /// <summary>
            /// Gets the group elements to manage with manager
            /// </summary>
            public GroupElement Group
            {
                get { return group; }
            }

            /// <summary>
            /// Constructor of the class
            /// </summary>
            /// <param name="group">GroupElement to edit with this manager</param>
            public GroupEditorPanelManager(GroupElement group)
            {
                // A null group would fail later when its Id is read, so it is refused here.
                if (group == null)
                    throw new ArgumentException("group parameter can't to be null");

                this.group = group;
                // Takes the first registered repository service; at least one must exist.
                repository = (IRepositoryService)ServiceProvider.
                    Services.GetService(typeof(IRepositoryService))[0];
            }

            /// <summary>
            /// Add a MovableElement to group element
            /// </summary>
            /// <param name="idElement">id element</param>
            public void AddMovableElement(String idElement)
            {
                // Membership is held by each element's parent link, not by a list in the group.
                Elements.Element elem = GetMovableElement(idElement);
                (elem as MovableElement).ParentGroupElement.Element = group;
                // Observers refresh their lists after each change to membership.
                Notify();
            }

            /// <summary>
            /// Get a movable element from service
            /// </summary>
            /// <param name="idElement">id of element</param>
            /// <returns>Element requested</returns>
            private MovableElement GetMovableElement(String idElement)
            {
                Elements.Element elem = repository.GetElement(idElement);
                if (!(elem is MovableElement))
                    throw new ArgumentException(String.Format("{0} not is a MovableElement", idElement));
                return elem as MovableElement;
            }

            /// <summary>
            /// Remove the MovableElement from group element
            /// </summary>
            /// <param name="idElement">id element</param>
            public void RemoveMovableElement(String idElement)
            {
                Elements.Element elem = repository.GetElement(idElement);
                if (!(elem is MovableElement))
                    throw new ArgumentException(String.Format("{0} not is a MovableElement", idElement));
                (elem as MovableElement).ParentGroupElement.Element = null;
                Notify();
            }

            /// <summary>
            /// Gets the MovableElements that not belongs to group element
            /// </summary>
            /// <returns>list of elements</returns>
            public List<Elements.Element> GetMovableElements()
            {
                // Starts from every movable element and drops members, leaving those that can
                // still be added.
                List<MovableElement> group = GetGroupElements();
                Elements.Element[] elements = repository.GetElements(typeof(MovableElement));
                List<Elements.Element> notBelongsGroup = new List<Elements.Element>(elements);
                if (group != null)
                {
                    foreach (MovableElement elem in group)
                    {
                        notBelongsGroup.Remove(elem);
                    }
                }
                return notBelongsGroup;
            }

            /// <summary>
            /// Gets the MovableElements that belongs to group element
            /// </summary>
            /// <returns>list of elements</returns>
            public List<MovableElement> GetGroupElements()
            {
                return repository.GetMovableElementsByGroup(group.Id);
            }

            /// <summary>
            /// Sets the position, rotation and scale parameters to movableelement
            /// </summary>
            /// <param name="id">id of element</param>
            /// <param name="position">new position</param>
            /// <param name="rotation">new rotation</param>
            /// <param name="scale">new scale</param>
            public void SetMovableElementsParameters(String id, Vector3 position, 
                Quaternion rotation, Vector3 scale)
            {
                // Throws if the id no longer names a movable element.
                MovableElement mov = GetMovableElement(id);
                mov.Position.Set((Vector3)position);
                mov.Rotation.Set((Quaternion)rotation);
                mov.Scale.Set((Vector3)scale);
            }
        }
    }
}
