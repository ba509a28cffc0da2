namespace PelbeVex.DemoSystem.Core.Editors.Element
{
    partial class ElementEditorPanel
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
            this.rtbElement = new System.Windows.Forms.RichTextBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblEditorType
            // 
            this.lblEditorType.Size = new System.Drawing.Size(586, 21);
            this.lblEditorType.Text = "Generic Element Editor";
            // 
            // bgElementName
            // 
            this.bgElementName.Size = new System.Drawing.Size(349, 43);
            this.bgElementName.Visible = false;
            // 
            // rtbElement
            // 
            this.rtbElement.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbElement.BackColor = System.Drawing.Color.Black;
            this.rtbElement.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbElement.ForeColor = System.Drawing.Color.White;
            this.rtbElement.Location = new System.Drawing.Point(8, 38);
            this.rtbElement.Name = "rtbElement";
            this.rtbElement.Size = new System.Drawing.Size(586, 152);
            this.rtbElement.TabIndex = 1;
            this.rtbElement.Text = "<TEST XML>";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Location = new System.Drawing.Point(519, 196);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // ElementEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.rtbElement);
            this.Name = "ElementEditorPanel";
            this.Size = new System.Drawing.Size(606, 232);
            this.Controls.SetChildIndex(this.bgElementName, 0);
            this.Controls.SetChildIndex(this.rtbElement, 0);
            this.Controls.SetChildIndex(this.btnUpdate, 0);
            this.Controls.SetChildIndex(this.lblEditorType, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RichTextBox rtbElement;
        private System.Windows.Forms.Button btnUpdate;
    }
}
