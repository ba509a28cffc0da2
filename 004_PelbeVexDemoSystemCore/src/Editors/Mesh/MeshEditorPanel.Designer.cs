using System;
using System.Windows.Forms;
using PelbeVex.DemoSystem.Core.Editors;
using PelbeVex.DemoSystem.Core.Editors.Mesh.Messages;
using PelbeVex.DemoSystem.Core.Editors.GenericControls;
using System.ComponentModel;
using OgreDotNet;
using System.IO;
using PelbeVex.DemoSystem.Core.Parameters;
using PelbeVex.DemoSystem.Core.Elements;
using PelbeVex.DemoSystem.Core.Elements.Resources;
using PelbeVex.DemoSystem.Core.Ogre;


namespace PelbeVex.DemoSystem.Core.Editors.Mesh
{
    partial class MeshEditorPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMeshName = new System.Windows.Forms.GroupBox();
            this.btImport = new System.Windows.Forms.Button();
            this.btSelect = new System.Windows.Forms.Button();
            this.tbMeshFile = new System.Windows.Forms.TextBox();
            this.gbPreview = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.previewControl = new PelbeVex.DemoSystem.Core.Editors.GenericControls.PreviewCameraControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lstSubMeshes = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lstAnimations = new System.Windows.Forms.ListBox();
            this.gbMeshName.SuspendLayout();
            this.gbPreview.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEditorType
            // 
            this.lblEditorType.Size = new System.Drawing.Size(585, 21);
            this.lblEditorType.Text = "Mesh Editor";
            // 
            // bgElementName
            // 
            this.bgElementName.Size = new System.Drawing.Size(585, 43);
            // 
            // gbMeshName
            // 
            this.gbMeshName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbMeshName.Controls.Add(this.btImport);
            this.gbMeshName.Controls.Add(this.btSelect);
            this.gbMeshName.Controls.Add(this.tbMeshFile);
            this.gbMeshName.Location = new System.Drawing.Point(8, 87);
            this.gbMeshName.Name = "gbMeshName";
            this.gbMeshName.Size = new System.Drawing.Size(272, 79);
            this.gbMeshName.TabIndex = 1;
            this.gbMeshName.TabStop = false;
            this.gbMeshName.Text = "Mesh File";

            // 
            // btImport
            // 
            this.btImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btImport.Location = new System.Drawing.Point(109, 45);
            this.btImport.Name = "btImport";
            this.btImport.Size = new System.Drawing.Size(75, 24);
            this.btImport.TabIndex = 2;
            this.btImport.Text = "Import";
            this.btImport.UseVisualStyleBackColor = true;
            // 
            // btSelect
            // 
            this.btSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSelect.Location = new System.Drawing.Point(190, 45);
            this.btSelect.Name = "btSelect";
            this.btSelect.Size = new System.Drawing.Size(75, 24);
            this.btSelect.TabIndex = 1;
            this.btSelect.Text = "Select";
            this.btSelect.UseVisualStyleBackColor = true;
            this.btSelect.Click += new System.EventHandler(this.btSelect_Click);
            // 
            // tbMeshFile
            // 
            this.tbMeshFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbMeshFile.Location = new System.Drawing.Point(6, 19);
            this.tbMeshFile.Name = "tbMeshFile";
            this.tbMeshFile.ReadOnly = true;
            this.tbMeshFile.Size = new System.Drawing.Size(260, 20);
            this.tbMeshFile.TabIndex = 0;
            // 
            // gbPreview
            // 
            this.gbPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbPreview.Controls.Add(this.flowLayoutPanel1);
            this.gbPreview.Location = new System.Drawing.Point(8, 172);
            this.gbPreview.Name = "gbPreview";
            this.gbPreview.Size = new System.Drawing.Size(272, 136);
            this.gbPreview.TabIndex = 2;
            this.gbPreview.TabStop = false;
            this.gbPreview.Text = "Preview Control";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Controls.Add(this.previewControl);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(266, 117);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // previewControl
            // 
            this.previewControl.Location = new System.Drawing.Point(3, 3);
            this.previewControl.Name = "previewControl";
            this.previewControl.Size = new System.Drawing.Size(245, 111);
            this.previewControl.TabIndex = 0;
            this.previewControl.UserClick += new PelbeVex.DemoSystem.Core.Editors.GenericControls.PreviewCameraControl.UserKeyPress(this.previewControl_UserClick);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.lstSubMeshes);
            this.groupBox2.Location = new System.Drawing.Point(290, 87);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(303, 105);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "SubMeshes (by Material Name)";
            // 
            // lstSubMeshes
            // 
            this.lstSubMeshes.FormattingEnabled = true;
            this.lstSubMeshes.Location = new System.Drawing.Point(6, 19);
            this.lstSubMeshes.Name = "lstSubMeshes";
            this.lstSubMeshes.Size = new System.Drawing.Size(290, 82);
            this.lstSubMeshes.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lstAnimations);
            this.groupBox1.Location = new System.Drawing.Point(290, 192);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(303, 116);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Animations";
            // 
            // lstAnimations
            // 
            this.lstAnimations.FormattingEnabled = true;
            this.lstAnimations.Location = new System.Drawing.Point(6, 19);
            this.lstAnimations.Name = "lstAnimations";
            this.lstAnimations.Size = new System.Drawing.Size(290, 95);
            this.lstAnimations.TabIndex = 4;
            this.lstAnimations.SelectedIndexChanged += new System.EventHandler(this.lstAnimations_SelectedIndexChanged);
            // 
            // MeshEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gbPreview);
            this.Controls.Add(this.gbMeshName);
            this.MinimumSize = new System.Drawing.Size(333, 317);
            this.Name = "MeshEditorPanel";
            this.Size = new System.Drawing.Size(605, 319);
            this.Controls.SetChildIndex(this.bgElementName, 0);
            this.Controls.SetChildIndex(this.gbMeshName, 0);
            this.Controls.SetChildIndex(this.gbPreview, 0);
            this.Controls.SetChildIndex(this.groupBox2, 0);
            this.Controls.SetChildIndex(this.lblEditorType, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.gbMeshName.ResumeLayout(false);
            this.gbMeshName.PerformLayout();
            this.gbPreview.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbMeshName;
        private System.Windows.Forms.Button btImport;
        private System.Windows.Forms.Button btSelect;
        private System.Windows.Forms.TextBox tbMeshFile;
        private System.Windows.Forms.GroupBox gbPreview;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private PreviewCameraControl previewControl;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox lstSubMeshes;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox lstAnimations;

        public class MeshEditorPanelFactory : EditorPanel.EditorPanelFactory
        {
            public override string ElementType
            {
                get { return "mesh"; }
            }

            protected override EditorPanel createEditorPanel()
            {
                return new MeshEditorPanel();
            }

        }
    }
}
