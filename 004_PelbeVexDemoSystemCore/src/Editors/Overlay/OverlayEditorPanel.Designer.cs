namespace PelbeVex.DemoSystem.Core.Editors.Overlay
{
    partial class OverlayEditorPanel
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.screenCoordPanel1 = new ScreenCoordPanel();
            this.grbControls = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this.tbOverlayFile = new System.Windows.Forms.TextBox();
            this.btnBR = new System.Windows.Forms.Button();
            this.btnBM = new System.Windows.Forms.Button();
            this.btnBL = new System.Windows.Forms.Button();
            this.btnMR = new System.Windows.Forms.Button();
            this.btnMM = new System.Windows.Forms.Button();
            this.btnML = new System.Windows.Forms.Button();
            this.btnTR = new System.Windows.Forms.Button();
            this.btnTM = new System.Windows.Forms.Button();
            this.btnTL = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.grbControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblEditorType
            // 
            this.lblEditorType.Size = new System.Drawing.Size(470, 21);
            this.lblEditorType.Text = "Overlay Editor";
            // 
            // bgElementName
            // 
            this.bgElementName.Size = new System.Drawing.Size(470, 43);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.screenCoordPanel1);
            this.groupBox1.Location = new System.Drawing.Point(8, 87);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(459, 253);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Screen Coordinates";
            // 
            // screenCoordPanel1
            // 
            this.screenCoordPanel1.AllowDrop = true;
            this.screenCoordPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.screenCoordPanel1.BackColor = System.Drawing.Color.Blue;
            this.screenCoordPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.screenCoordPanel1.Location = new System.Drawing.Point(3, 16);
            this.screenCoordPanel1.Name = "screenCoordPanel1";
            this.screenCoordPanel1.Size = new System.Drawing.Size(453, 234);
            this.screenCoordPanel1.TabIndex = 0;
            this.screenCoordPanel1.Click += new System.EventHandler(this.screenCoordPanel1_Click);
            this.screenCoordPanel1.Resize += new System.EventHandler(this.screenCoordPanel1_Resize);
            // 
            // grbControls
            // 
            this.grbControls.Controls.Add(this.button1);
            this.grbControls.Controls.Add(this.tbOverlayFile);
            this.grbControls.Controls.Add(this.btnBR);
            this.grbControls.Controls.Add(this.btnBM);
            this.grbControls.Controls.Add(this.btnBL);
            this.grbControls.Controls.Add(this.btnMR);
            this.grbControls.Controls.Add(this.btnMM);
            this.grbControls.Controls.Add(this.btnML);
            this.grbControls.Controls.Add(this.btnTR);
            this.grbControls.Controls.Add(this.btnTM);
            this.grbControls.Controls.Add(this.btnTL);
            this.grbControls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grbControls.Location = new System.Drawing.Point(0, 343);
            this.grbControls.Name = "grbControls";
            this.grbControls.Size = new System.Drawing.Size(480, 122);
            this.grbControls.TabIndex = 3;
            this.grbControls.TabStop = false;
            this.grbControls.Text = "Controls";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(120, 52);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // tbOverlayFile
            // 
            this.tbOverlayFile.BackColor = System.Drawing.SystemColors.Control;
            this.tbOverlayFile.Location = new System.Drawing.Point(120, 26);
            this.tbOverlayFile.Name = "tbOverlayFile";
            this.tbOverlayFile.ReadOnly = true;
            this.tbOverlayFile.Size = new System.Drawing.Size(137, 20);
            this.tbOverlayFile.TabIndex = 9;
            // 
            // btnBR
            // 
            this.btnBR.Location = new System.Drawing.Point(75, 83);
            this.btnBR.Name = "btnBR";
            this.btnBR.Size = new System.Drawing.Size(25, 25);
            this.btnBR.TabIndex = 8;
            this.btnBR.Text = "_|";
            this.btnBR.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnBR.UseVisualStyleBackColor = true;
            this.btnBR.Click += new System.EventHandler(this.btnBR_Click);
            // 
            // btnBM
            // 
            this.btnBM.Location = new System.Drawing.Point(45, 83);
            this.btnBM.Name = "btnBM";
            this.btnBM.Size = new System.Drawing.Size(25, 25);
            this.btnBM.TabIndex = 7;
            this.btnBM.Text = "_";
            this.btnBM.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnBM.UseVisualStyleBackColor = true;
            this.btnBM.Click += new System.EventHandler(this.btnBM_Click);
            // 
            // btnBL
            // 
            this.btnBL.Location = new System.Drawing.Point(14, 83);
            this.btnBL.Name = "btnBL";
            this.btnBL.Size = new System.Drawing.Size(25, 25);
            this.btnBL.TabIndex = 6;
            this.btnBL.Text = "|_";
            this.btnBL.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.btnBL.UseVisualStyleBackColor = true;
            this.btnBL.Click += new System.EventHandler(this.btnBL_Click);
            // 
            // btnMR
            // 
            this.btnMR.Location = new System.Drawing.Point(75, 52);
            this.btnMR.Name = "btnMR";
            this.btnMR.Size = new System.Drawing.Size(25, 25);
            this.btnMR.TabIndex = 5;
            this.btnMR.Text = "-|";
            this.btnMR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnMR.UseVisualStyleBackColor = true;
            this.btnMR.Click += new System.EventHandler(this.btnMR_Click);
            // 
            // btnMM
            // 
            this.btnMM.Location = new System.Drawing.Point(44, 52);
            this.btnMM.Name = "btnMM";
            this.btnMM.Size = new System.Drawing.Size(25, 25);
            this.btnMM.TabIndex = 4;
            this.btnMM.Text = "+";
            this.btnMM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnMM.UseVisualStyleBackColor = true;
            this.btnMM.Click += new System.EventHandler(this.btnMM_Click);
            // 
            // btnML
            // 
            this.btnML.Location = new System.Drawing.Point(14, 52);
            this.btnML.Name = "btnML";
            this.btnML.Size = new System.Drawing.Size(25, 25);
            this.btnML.TabIndex = 3;
            this.btnML.Text = "|-";
            this.btnML.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnML.UseVisualStyleBackColor = true;
            this.btnML.Click += new System.EventHandler(this.btnML_Click);
            // 
            // btnTR
            // 
            this.btnTR.Location = new System.Drawing.Point(75, 21);
            this.btnTR.Name = "btnTR";
            this.btnTR.Size = new System.Drawing.Size(25, 25);
            this.btnTR.TabIndex = 2;
            this.btnTR.Text = "~|";
            this.btnTR.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.btnTR.UseVisualStyleBackColor = true;
            this.btnTR.Click += new System.EventHandler(this.btnTR_Click);
            // 
            // btnTM
            // 
            this.btnTM.Location = new System.Drawing.Point(44, 21);
            this.btnTM.Name = "btnTM";
            this.btnTM.Size = new System.Drawing.Size(25, 25);
            this.btnTM.TabIndex = 1;
            this.btnTM.Text = "~";
            this.btnTM.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnTM.UseVisualStyleBackColor = true;
            this.btnTM.Click += new System.EventHandler(this.btnTM_Click);
            // 
            // btnTL
            // 
            this.btnTL.Location = new System.Drawing.Point(13, 21);
            this.btnTL.Name = "btnTL";
            this.btnTL.Size = new System.Drawing.Size(25, 25);
            this.btnTL.TabIndex = 0;
            this.btnTL.Text = "|~";
            this.btnTL.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnTL.UseVisualStyleBackColor = true;
            this.btnTL.Click += new System.EventHandler(this.btnTL_Click);
            // 
            // OverlayEditorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grbControls);
            this.DoubleBuffered = true;
            this.Name = "OverlayEditorPanel";
            this.Size = new System.Drawing.Size(480, 465);
            this.Controls.SetChildIndex(this.grbControls, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.lblEditorType, 0);
            this.Controls.SetChildIndex(this.bgElementName, 0);
            this.groupBox1.ResumeLayout(false);
            this.grbControls.ResumeLayout(false);
            this.grbControls.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private ScreenCoordPanel screenCoordPanel1;
        private System.Windows.Forms.GroupBox grbControls;
        private System.Windows.Forms.Button btnTL;
        private System.Windows.Forms.Button btnBR;
        private System.Windows.Forms.Button btnBM;
        private System.Windows.Forms.Button btnBL;
        private System.Windows.Forms.Button btnMR;
        private System.Windows.Forms.Button btnMM;
        private System.Windows.Forms.Button btnML;
        private System.Windows.Forms.Button btnTR;
        private System.Windows.Forms.Button btnTM;
        private System.Windows.Forms.TextBox tbOverlayFile;
        private System.Windows.Forms.Button button1;
    }
}
