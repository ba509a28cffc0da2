namespace PelbeVex.DemoSystem.Core.Editors.Viewport
{
    partial class ViewportEditorPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lstCamera = new System.Windows.Forms.ComboBox();
            this.chkFillColor = new System.Windows.Forms.CheckBox();
            this.pFillColor = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.rbRTT = new System.Windows.Forms.RadioButton();
            this.rbScreen = new System.Windows.Forms.RadioButton();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.gbRTT = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tbHeight = new System.Windows.Forms.TextBox();
            this.tbWidth = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lstTextureType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lstPixelFormat = new System.Windows.Forms.ComboBox();
            this.groupBox1.SuspendLayout();
            this.gbRTT.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.lstCamera);
            this.groupBox1.Controls.Add(this.chkFillColor);
            this.groupBox1.Controls.Add(this.pFillColor);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.rbRTT);
            this.groupBox1.Controls.Add(this.rbScreen);
            this.groupBox1.Location = new System.Drawing.Point(8, 87);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(469, 134);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Viewport";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(53, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 9;
            this.label2.Text = "Camera Element";
            // 
            // lstCamera
            // 
            this.lstCamera.FormattingEnabled = true;
            this.lstCamera.Location = new System.Drawing.Point(143, 98);
            this.lstCamera.Name = "lstCamera";
            this.lstCamera.Size = new System.Drawing.Size(172, 21);
            this.lstCamera.TabIndex = 8;
            this.lstCamera.SelectedIndexChanged += new System.EventHandler(this.lstCamera_SelectedIndexChanged);
            // 
            // chkFillColor
            // 
            this.chkFillColor.AutoSize = true;
            this.chkFillColor.Location = new System.Drawing.Point(143, 69);
            this.chkFillColor.Name = "chkFillColor";
            this.chkFillColor.Size = new System.Drawing.Size(65, 17);
            this.chkFillColor.TabIndex = 7;
            this.chkFillColor.Text = "Fill Color";
            this.chkFillColor.UseVisualStyleBackColor = true;
            this.chkFillColor.CheckedChanged += new System.EventHandler(this.chkFillColor_CheckedChanged);
            // 
            // pFillColor
            // 
            this.pFillColor.Location = new System.Drawing.Point(102, 65);
            this.pFillColor.Name = "pFillColor";
            this.pFillColor.Size = new System.Drawing.Size(35, 24);
            this.pFillColor.TabIndex = 6;
            this.pFillColor.DoubleClick += new System.EventHandler(this.pFillColor_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(62, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Viewport Type";
            // 
            // rbRTT
            // 
            this.rbRTT.AutoSize = true;
            this.rbRTT.Location = new System.Drawing.Point(143, 42);
            this.rbRTT.Name = "rbRTT";
            this.rbRTT.Size = new System.Drawing.Size(115, 17);
            this.rbRTT.TabIndex = 1;
            this.rbRTT.TabStop = true;
            this.rbRTT.Text = "Render To Texture";
            this.rbRTT.UseVisualStyleBackColor = true;
            this.rbRTT.CheckedChanged += new System.EventHandler(this.rbRTT_CheckedChanged);
            // 
            // rbScreen
            // 
            this.rbScreen.AutoSize = true;
            this.rbScreen.Location = new System.Drawing.Point(143, 19);
            this.rbScreen.Name = "rbScreen";
            this.rbScreen.Size = new System.Drawing.Size(59, 17);
            this.rbScreen.TabIndex = 0;
            this.rbScreen.TabStop = true;
            this.rbScreen.Text = "Screen";
            this.rbScreen.UseVisualStyleBackColor = true;
            this.rbScreen.CheckedChanged += new System.EventHandler(this.rbScreen_CheckedChanged);
            // 
            // gbRTT
            // 
            this.gbRTT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbRTT.Controls.Add(this.label6);
            this.gbRTT.Controls.Add(this.tbHeight);
            this.gbRTT.Controls.Add(this.tbWidth);
            this.gbRTT.Controls.Add(this.label5);
            this.gbRTT.Controls.Add(this.label4);
            this.gbRTT.Controls.Add(this.lstTextureType);
            this.gbRTT.Controls.Add(this.label3);
            this.gbRTT.Controls.Add(this.lstPixelFormat);
            this.gbRTT.Location = new System.Drawing.Point(8, 227);
            this.gbRTT.Name = "gbRTT";
            this.gbRTT.Size = new System.Drawing.Size(469, 119);
            this.gbRTT.TabIndex = 3;
            this.gbRTT.TabStop = false;
            this.gbRTT.Text = "Render To Texture";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(215, 90);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(38, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "Height";
            // 
            // tbHeight
            // 
            this.tbHeight.Location = new System.Drawing.Point(256, 87);
            this.tbHeight.Name = "tbHeight";
            this.tbHeight.Size = new System.Drawing.Size(59, 20);
            this.tbHeight.TabIndex = 16;
            this.tbHeight.Leave += new System.EventHandler(this.tbHeight_Leave);
            // 
            // tbWidth
            // 
            this.tbWidth.Location = new System.Drawing.Point(143, 87);
            this.tbWidth.Name = "tbWidth";
            this.tbWidth.Size = new System.Drawing.Size(59, 20);
            this.tbWidth.TabIndex = 15;
            this.tbWidth.Leave += new System.EventHandler(this.tbWidth_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(99, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(35, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Width";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(67, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 13);
            this.label4.TabIndex = 13;
            this.label4.Text = "Texture Type";
            // 
            // lstTextureType
            // 
            this.lstTextureType.FormattingEnabled = true;
            this.lstTextureType.Items.AddRange(new object[] {
            "1d",
            "2d",
            "3d",
            "cubemap"});
            this.lstTextureType.Location = new System.Drawing.Point(143, 54);
            this.lstTextureType.Name = "lstTextureType";
            this.lstTextureType.Size = new System.Drawing.Size(172, 21);
            this.lstTextureType.TabIndex = 12;
            this.lstTextureType.SelectedIndexChanged += new System.EventHandler(this.lstTextureType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(73, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 13);
            this.label3.TabIndex = 11;
            this.label3.Text = "Pixel Format";
            // 
            // lstPixelFormat
            // 
            this.lstPixelFormat.FormattingEnabled = true;
            this.lstPixelFormat.Items.AddRange(new object[] {
            "PF_A1R5G5B5",
            "PF_A2B10G10R10",
            "PF_A2R10G10B10",
            "PF_A4L4",
            "PF_A4R4G4B4",
            "PF_A8",
            "PF_A8B8G8R8",
            "PF_A8R8G8B8",
            "PF_B5G6R5",
            "PF_B8G8R8",
            "PF_B8G8R8A8",
            "PF_BYTE_A",
            "PF_BYTE_BGR",
            "PF_BYTE_BGRA",
            "PF_BYTE_L",
            "PF_BYTE_LA",
            "PF_BYTE_RGB",
            "PF_BYTE_RGBA",
            "PF_COUNT",
            "PF_DEPTH",
            "PF_DXT1",
            "PF_DXT2",
            "PF_DXT3",
            "PF_DXT4",
            "PF_DXT5",
            "PF_FLOAT16_R",
            "PF_FLOAT16_RGB",
            "PF_FLOAT16_RGBA",
            "PF_FLOAT32_R",
            "PF_FLOAT32_RGB",
            "PF_FLOAT32_RGBA",
            "PF_L16",
            "PF_L8",
            "PF_R3G3B2",
            "PF_R5G6B5",
            "PF_R8G8B8",
            "PF_R8G8B8A8",
            "PF_SHORT_L",
            "PF_SHORT_RGBA",
            "PF_UNKNOWN",
            "PF_X8B8G8R8",
            "PF_X8R8G8B8"});
            this.lstPixelFormat.Location = new System.Drawing.Point(143, 27);
            this.lstPixelFormat.Name = "lstPixelFormat";
            this.lstPixelFormat.Size = new System.Drawing.Size(172, 21);
            this.lstPixelFormat.TabIndex = 10;
            this.lstPixelFormat.SelectedIndexChanged += new System.EventHandler(this.lstPixelFormat_SelectedIndexChanged);
            // 
            // ViewportEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.gbRTT);
            this.Name = "ViewportEditorPanel";
            this.Size = new System.Drawing.Size(480, 350);
            this.Controls.SetChildIndex(this.gbRTT, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.lblEditorType, 0);
            this.Controls.SetChildIndex(this.bgElementName, 0);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.gbRTT.ResumeLayout(false);
            this.gbRTT.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkFillColor;
        private System.Windows.Forms.Panel pFillColor;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbRTT;
        private System.Windows.Forms.RadioButton rbScreen;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox lstCamera;
        private System.Windows.Forms.GroupBox gbRTT;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tbHeight;
        private System.Windows.Forms.TextBox tbWidth;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox lstTextureType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox lstPixelFormat;
    }
}
