namespace PelbeVex.DemoSystem.Core.Editors
{
    partial class EditorPanel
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

        private void InitializeComponent()
        {
            this.lblEditorType = new System.Windows.Forms.Label();
            this.bgElementName = new System.Windows.Forms.GroupBox();
            this.tbElementName = new System.Windows.Forms.TextBox();
            this.bgElementName.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEditorType
            // 
            this.lblEditorType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEditorType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblEditorType.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.lblEditorType.Location = new System.Drawing.Point(8, 9);
            this.lblEditorType.Name = "lblEditorType";
            this.lblEditorType.Size = new System.Drawing.Size(469, 21);
            this.lblEditorType.TabIndex = 0;
            this.lblEditorType.Text = "Editor Name";
            // 
            // bgElementName
            // 
            this.bgElementName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.bgElementName.Controls.Add(this.tbElementName);
            this.bgElementName.Location = new System.Drawing.Point(8, 38);
            this.bgElementName.Name = "bgElementName";
            this.bgElementName.Size = new System.Drawing.Size(469, 43);
            this.bgElementName.TabIndex = 1;
            this.bgElementName.TabStop = false;
            this.bgElementName.Text = "Element Name";
            // 
            // tbElementName
            // 
            this.tbElementName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbElementName.Location = new System.Drawing.Point(6, 17);
            this.tbElementName.Name = "tbElementName";
            this.tbElementName.Size = new System.Drawing.Size(457, 20);
            this.tbElementName.TabIndex = 0;
            this.tbElementName.Leave += new System.EventHandler(this.tbElementName_Leave);
            // 
            // EditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bgElementName);
            this.Controls.Add(this.lblEditorType);
            this.Name = "EditorPanel";
            this.Size = new System.Drawing.Size(480, 385);
            this.bgElementName.ResumeLayout(false);
            this.bgElementName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.Label lblEditorType;
        private System.Windows.Forms.TextBox tbElementName;
        protected System.Windows.Forms.GroupBox bgElementName;
    }
}
