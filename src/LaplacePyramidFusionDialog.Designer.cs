namespace Demo
{
    partial class LaplacePyramidFusionDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.LevelUpDown = new System.Windows.Forms.NumericUpDown();
            this.Level = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.lblImage = new System.Windows.Forms.Label();
            this.TxtImage = new System.Windows.Forms.TextBox();
            this.CmdImage = new System.Windows.Forms.Button();
            this.lblMask = new System.Windows.Forms.Label();
            this.TxtMask = new System.Windows.Forms.TextBox();
            this.CmdMask = new System.Windows.Forms.Button();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LevelUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Level)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(306, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(306, 23);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(55, 27);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.lblImage);
            this.groupBox.Controls.Add(this.TxtImage);
            this.groupBox.Controls.Add(this.CmdImage);
            this.groupBox.Controls.Add(this.lblMask);
            this.groupBox.Controls.Add(this.TxtMask);
            this.groupBox.Controls.Add(this.CmdMask);
            this.groupBox.Controls.Add(this.LevelUpDown);
            this.groupBox.Controls.Add(this.Level);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(265, 160);
            this.groupBox.TabIndex = 16;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "金字塔层数：";
            // 
            // LevelUpDown
            // 
            this.LevelUpDown.Location = new System.Drawing.Point(195, 27);
            this.LevelUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.LevelUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.LevelUpDown.Name = "LevelUpDown";
            this.LevelUpDown.Size = new System.Drawing.Size(50, 21);
            this.LevelUpDown.TabIndex = 4;
            this.LevelUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.LevelUpDown.ValueChanged += new System.EventHandler(this.LevelUpDown_ValueChanged);
            // 
            // Level
            // 
            this.Level.AutoSize = false;
            this.Level.LargeChange = 1;
            this.Level.Location = new System.Drawing.Point(8, 55);
            this.Level.Maximum = 10;
            this.Level.Minimum = 1;
            this.Level.Name = "Level";
            this.Level.Size = new System.Drawing.Size(250, 26);
            this.Level.TabIndex = 3;
            this.Level.TickFrequency = 0;
            this.Level.Value = 5;
            this.Level.Scroll += new System.EventHandler(this.Level_Scroll);
            // 
            // lblImage
            // 
            this.lblImage.AutoSize = true;
            this.lblImage.Location = new System.Drawing.Point(6, 96);
            this.lblImage.Name = "lblImage";
            this.lblImage.Size = new System.Drawing.Size(53, 12);
            this.lblImage.TabIndex = 9;
            this.lblImage.Text = "图像：";
            // 
            // TxtImage
            // 
            this.TxtImage.Location = new System.Drawing.Point(65, 92);
            this.TxtImage.Name = "TxtImage";
            this.TxtImage.ReadOnly = true;
            this.TxtImage.Size = new System.Drawing.Size(150, 21);
            this.TxtImage.TabIndex = 10;
            // 
            // CmdImage
            // 
            this.CmdImage.Location = new System.Drawing.Point(221, 91);
            this.CmdImage.Name = "CmdImage";
            this.CmdImage.Size = new System.Drawing.Size(35, 23);
            this.CmdImage.TabIndex = 11;
            this.CmdImage.Text = "...";
            this.CmdImage.UseVisualStyleBackColor = true;
            this.CmdImage.Click += new System.EventHandler(this.CmdImage_Click);
            // 
            // lblMask
            // 
            this.lblMask.AutoSize = true;
            this.lblMask.Location = new System.Drawing.Point(6, 130);
            this.lblMask.Name = "lblMask";
            this.lblMask.Size = new System.Drawing.Size(53, 12);
            this.lblMask.TabIndex = 12;
            this.lblMask.Text = "掩模：";
            // 
            // TxtMask
            // 
            this.TxtMask.Location = new System.Drawing.Point(65, 126);
            this.TxtMask.Name = "TxtMask";
            this.TxtMask.ReadOnly = true;
            this.TxtMask.Size = new System.Drawing.Size(150, 21);
            this.TxtMask.TabIndex = 13;
            // 
            // CmdMask
            // 
            this.CmdMask.Location = new System.Drawing.Point(221, 125);
            this.CmdMask.Name = "CmdMask";
            this.CmdMask.Size = new System.Drawing.Size(35, 23);
            this.CmdMask.TabIndex = 14;
            this.CmdMask.Text = "...";
            this.CmdMask.UseVisualStyleBackColor = true;
            this.CmdMask.Click += new System.EventHandler(this.CmdMask_Click);
            // 
            // ChkPreview
            // 
            this.ChkPreview.AutoSize = true;
            this.ChkPreview.Checked = true;
            this.ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkPreview.Location = new System.Drawing.Point(306, 128);
            this.ChkPreview.Name = "ChkPreview";
            this.ChkPreview.Size = new System.Drawing.Size(48, 16);
            this.ChkPreview.TabIndex = 17;
            this.ChkPreview.Text = "预览";
            this.ChkPreview.UseVisualStyleBackColor = true;
            this.ChkPreview.CheckedChanged += new System.EventHandler(this.ChkPreview_CheckedChanged);
            // 
            // LaplacePyramidFusionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 185);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LaplacePyramidFusionDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LaplacePyramidFusion";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LaplacePyramidFusionDialog_FormClosing);
            this.Load += new System.EventHandler(this.LaplacePyramidFusionDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LevelUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Level)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.NumericUpDown LevelUpDown;
        private System.Windows.Forms.TrackBar Level;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblImage;
        private System.Windows.Forms.TextBox TxtImage;
        private System.Windows.Forms.Button CmdImage;
        private System.Windows.Forms.Label lblMask;
        private System.Windows.Forms.TextBox TxtMask;
        private System.Windows.Forms.Button CmdMask;
        private System.Windows.Forms.CheckBox ChkPreview;
    }
}
