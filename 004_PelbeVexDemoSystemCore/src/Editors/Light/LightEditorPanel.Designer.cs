using System.Windows.Forms;

namespace PelbeVex.DemoSystem.Core.Editors.Light
{
    partial class LightEditorPanel
    {
        private System.Windows.Forms.GroupBox gbParameters;
        private System.Windows.Forms.Label lblSpecularColor;
        private System.Windows.Forms.Label lblDiffuseColor;
        private ComboBox cmbType;
        private Label lblType;
        private Panel pDiffuseColor;
        private Panel pSpecularColor;
        private ColorDialog colorDialog;
        

        private void InitializeComponent()
        {
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.gbParameters = new System.Windows.Forms.GroupBox();
            this.pSpecularColor = new System.Windows.Forms.Panel();
            this.pDiffuseColor = new System.Windows.Forms.Panel();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.lblSpecularColor = new System.Windows.Forms.Label();
            this.lblDiffuseColor = new System.Windows.Forms.Label();
            this.gbParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEditorType
            // 
            this.lblEditorType.Size = new System.Drawing.Size(494, 21);
            // 
            // bgElementName
            // 
            this.bgElementName.Size = new System.Drawing.Size(494, 43);
            // 
            // gbParameters
            // 
            this.gbParameters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbParameters.Controls.Add(this.pSpecularColor);
            this.gbParameters.Controls.Add(this.pDiffuseColor);
            this.gbParameters.Controls.Add(this.cmbType);
            this.gbParameters.Controls.Add(this.lblType);
            this.gbParameters.Controls.Add(this.lblSpecularColor);
            this.gbParameters.Controls.Add(this.lblDiffuseColor);
            this.gbParameters.Location = new System.Drawing.Point(8, 88);
            this.gbParameters.Name = "gbParameters";
            this.gbParameters.Size = new System.Drawing.Size(494, 298);
            this.gbParameters.TabIndex = 2;
            this.gbParameters.TabStop = false;
            // 
            // pSpecularColor
            // 
            this.pSpecularColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pSpecularColor.Location = new System.Drawing.Point(106, 84);
            this.pSpecularColor.Name = "pSpecularColor";
            this.pSpecularColor.Size = new System.Drawing.Size(71, 13);
            this.pSpecularColor.TabIndex = 7;
            this.pSpecularColor.Click += new System.EventHandler(this.pSpecularColor_Click);
            // 
            // pDiffuseColor
            // 
            this.pDiffuseColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pDiffuseColor.Location = new System.Drawing.Point(106, 51);
            this.pDiffuseColor.Name = "pDiffuseColor";
            this.pDiffuseColor.Size = new System.Drawing.Size(71, 13);
            this.pDiffuseColor.TabIndex = 6;
            this.pDiffuseColor.Click += new System.EventHandler(this.pDiffuseColor_Click);
            // 
            // cmbType
            // 
            this.cmbType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmbType.FormattingEnabled = true;
            this.cmbType.Items.AddRange(new object[] {
            "Point",
            "Directional",
            "Spot"});
            this.cmbType.Location = new System.Drawing.Point(56, 13);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(121, 21);
            this.cmbType.TabIndex = 5;
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(16, 16);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(34, 13);
            this.lblType.TabIndex = 4;
            this.lblType.Text = "Type:";
            // 
            // lblSpecularColor
            // 
            this.lblSpecularColor.AutoSize = true;
            this.lblSpecularColor.Location = new System.Drawing.Point(16, 84);
            this.lblSpecularColor.Name = "lblSpecularColor";
            this.lblSpecularColor.Size = new System.Drawing.Size(79, 13);
            this.lblSpecularColor.TabIndex = 1;
            this.lblSpecularColor.Text = "Specular Color:";
            // 
            // lblDiffuseColor
            // 
            this.lblDiffuseColor.AutoSize = true;
            this.lblDiffuseColor.Location = new System.Drawing.Point(16, 51);
            this.lblDiffuseColor.Name = "lblDiffuseColor";
            this.lblDiffuseColor.Size = new System.Drawing.Size(70, 13);
            this.lblDiffuseColor.TabIndex = 0;
            this.lblDiffuseColor.Text = "Diffuse Color:";
            // 
            // LightEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.gbParameters);
            this.Name = "LightEditorPanel";
            this.Size = new System.Drawing.Size(505, 393);
            this.Controls.SetChildIndex(this.gbParameters, 0);
            this.Controls.SetChildIndex(this.lblEditorType, 0);
            this.Controls.SetChildIndex(this.bgElementName, 0);
            this.gbParameters.ResumeLayout(false);
            this.gbParameters.PerformLayout();
            this.ResumeLayout(false);

        }


    }
}
