namespace Demo
{
    partial class HazeRemovalBasedOnDarkChannelPriorDialog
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
            this.GammaUpDown = new System.Windows.Forms.NumericUpDown();
            this.Gamma = new System.Windows.Forms.TrackBar();
            this.label5 = new System.Windows.Forms.Label();
            this.T0UpDown = new System.Windows.Forms.NumericUpDown();
            this.T0 = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.OmegaUpDown = new System.Windows.Forms.NumericUpDown();
            this.Omega = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.MaxAtomUpDown = new System.Windows.Forms.NumericUpDown();
            this.MaxAtom = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.BlockSizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.BlockSize = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GammaUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gamma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.T0UpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.T0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OmegaUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Omega)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxAtomUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxAtom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlockSizeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlockSize)).BeginInit();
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
            this.groupBox.Controls.Add(this.GammaUpDown);
            this.groupBox.Controls.Add(this.Gamma);
            this.groupBox.Controls.Add(this.label5);
            this.groupBox.Controls.Add(this.T0UpDown);
            this.groupBox.Controls.Add(this.T0);
            this.groupBox.Controls.Add(this.label4);
            this.groupBox.Controls.Add(this.OmegaUpDown);
            this.groupBox.Controls.Add(this.Omega);
            this.groupBox.Controls.Add(this.label3);
            this.groupBox.Controls.Add(this.MaxAtomUpDown);
            this.groupBox.Controls.Add(this.MaxAtom);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.BlockSizeUpDown);
            this.groupBox.Controls.Add(this.BlockSize);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(265, 316);
            this.groupBox.TabIndex = 16;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // GammaUpDown
            // 
            this.GammaUpDown.Location = new System.Drawing.Point(191, 257);
            this.GammaUpDown.Minimum = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.GammaUpDown.Name = "GammaUpDown";
            this.GammaUpDown.Size = new System.Drawing.Size(50, 21);
            this.GammaUpDown.TabIndex = 17;
            this.GammaUpDown.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.GammaUpDown.ValueChanged += new System.EventHandler(this.GammaUpDown_ValueChanged);
            // 
            // Gamma
            // 
            this.Gamma.AutoSize = false;
            this.Gamma.LargeChange = 2;
            this.Gamma.Location = new System.Drawing.Point(6, 284);
            this.Gamma.Maximum = 100;
            this.Gamma.Minimum = 75;
            this.Gamma.Name = "Gamma";
            this.Gamma.Size = new System.Drawing.Size(250, 26);
            this.Gamma.TabIndex = 16;
            this.Gamma.TickFrequency = 0;
            this.Gamma.Value = 90;
            this.Gamma.Scroll += new System.EventHandler(this.Gamma_Scroll);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 257);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 15;
            this.label5.Text = "Gamma：";
            // 
            // T0UpDown
            // 
            this.T0UpDown.Location = new System.Drawing.Point(193, 194);
            this.T0UpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.T0UpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.T0UpDown.Name = "T0UpDown";
            this.T0UpDown.Size = new System.Drawing.Size(50, 21);
            this.T0UpDown.TabIndex = 14;
            this.T0UpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.T0UpDown.ValueChanged += new System.EventHandler(this.T0UpDown_ValueChanged);
            // 
            // T0
            // 
            this.T0.AutoSize = false;
            this.T0.LargeChange = 2;
            this.T0.Location = new System.Drawing.Point(8, 221);
            this.T0.Maximum = 50;
            this.T0.Minimum = 1;
            this.T0.Name = "T0";
            this.T0.Size = new System.Drawing.Size(250, 26);
            this.T0.TabIndex = 13;
            this.T0.TickFrequency = 0;
            this.T0.Value = 10;
            this.T0.Scroll += new System.EventHandler(this.T0_Scroll);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 196);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "最小透射率：";
            // 
            // OmegaUpDown
            // 
            this.OmegaUpDown.Location = new System.Drawing.Point(193, 140);
            this.OmegaUpDown.Minimum = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.OmegaUpDown.Name = "OmegaUpDown";
            this.OmegaUpDown.Size = new System.Drawing.Size(50, 21);
            this.OmegaUpDown.TabIndex = 11;
            this.OmegaUpDown.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.OmegaUpDown.ValueChanged += new System.EventHandler(this.OmegaUpDown_ValueChanged);
            // 
            // Omega
            // 
            this.Omega.AutoSize = false;
            this.Omega.LargeChange = 2;
            this.Omega.Location = new System.Drawing.Point(6, 167);
            this.Omega.Maximum = 100;
            this.Omega.Minimum = 75;
            this.Omega.Name = "Omega";
            this.Omega.Size = new System.Drawing.Size(250, 26);
            this.Omega.TabIndex = 10;
            this.Omega.TickFrequency = 0;
            this.Omega.Value = 90;
            this.Omega.Scroll += new System.EventHandler(this.Omega_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "去雾程度：";
            // 
            // MaxAtomUpDown
            // 
            this.MaxAtomUpDown.Location = new System.Drawing.Point(195, 84);
            this.MaxAtomUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.MaxAtomUpDown.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.MaxAtomUpDown.Name = "MaxAtomUpDown";
            this.MaxAtomUpDown.Size = new System.Drawing.Size(50, 21);
            this.MaxAtomUpDown.TabIndex = 8;
            this.MaxAtomUpDown.Value = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.MaxAtomUpDown.ValueChanged += new System.EventHandler(this.MaxAtomUpDown_ValueChanged);
            // 
            // MaxAtom
            // 
            this.MaxAtom.AutoSize = false;
            this.MaxAtom.LargeChange = 2;
            this.MaxAtom.Location = new System.Drawing.Point(8, 111);
            this.MaxAtom.Maximum = 255;
            this.MaxAtom.Minimum = 200;
            this.MaxAtom.Name = "MaxAtom";
            this.MaxAtom.Size = new System.Drawing.Size(250, 26);
            this.MaxAtom.TabIndex = 7;
            this.MaxAtom.TickFrequency = 0;
            this.MaxAtom.Value = 240;
            this.MaxAtom.Scroll += new System.EventHandler(this.MaxAtom_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "最大大气光：";
            // 
            // BlockSizeUpDown
            // 
            this.BlockSizeUpDown.Location = new System.Drawing.Point(195, 29);
            this.BlockSizeUpDown.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.BlockSizeUpDown.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.BlockSizeUpDown.Name = "BlockSizeUpDown";
            this.BlockSizeUpDown.Size = new System.Drawing.Size(50, 21);
            this.BlockSizeUpDown.TabIndex = 4;
            this.BlockSizeUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.BlockSizeUpDown.ValueChanged += new System.EventHandler(this.BlockSizeUpDown_ValueChanged);
            // 
            // BlockSize
            // 
            this.BlockSize.AutoSize = false;
            this.BlockSize.LargeChange = 2;
            this.BlockSize.Location = new System.Drawing.Point(8, 55);
            this.BlockSize.Maximum = 50;
            this.BlockSize.Minimum = 2;
            this.BlockSize.Name = "BlockSize";
            this.BlockSize.Size = new System.Drawing.Size(250, 26);
            this.BlockSize.TabIndex = 3;
            this.BlockSize.TickFrequency = 0;
            this.BlockSize.Value = 10;
            this.BlockSize.Scroll += new System.EventHandler(this.BlockSize_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "暗通道半径：";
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
            // HazeRemovalBasedOnDarkChannelPriorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 341);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HazeRemovalBasedOnDarkChannelPriorDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "基于暗通道的图像去雾";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HazeRemovalBasedOnDarkChannelPriorDialog_FormClosing);
            this.Load += new System.EventHandler(this.HazeRemovalBasedOnDarkChannelPriorDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GammaUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gamma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.T0UpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.T0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OmegaUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Omega)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxAtomUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaxAtom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlockSizeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BlockSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.NumericUpDown BlockSizeUpDown;
        private System.Windows.Forms.TrackBar BlockSize;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown MaxAtomUpDown;
        private System.Windows.Forms.TrackBar MaxAtom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ChkPreview;
        private System.Windows.Forms.NumericUpDown OmegaUpDown;
        private System.Windows.Forms.TrackBar Omega;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown T0UpDown;
        private System.Windows.Forms.TrackBar T0;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown GammaUpDown;
        private System.Windows.Forms.TrackBar Gamma;
        private System.Windows.Forms.Label label5;
    }
}
