namespace Demo
{
    partial class USMSharpenFilterDialog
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.ThresholdUpDown = new System.Windows.Forms.NumericUpDown();
            this.Threshold = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.AmountUpDown = new System.Windows.Forms.NumericUpDown();
            this.Amount = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.RadiusUpDown = new System.Windows.Forms.NumericUpDown();
            this.Radius = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.ChkImproved = new System.Windows.Forms.CheckBox();
            this.ChkSpeed = new System.Windows.Forms.CheckBox();
            this.Optimization = new System.Windows.Forms.GroupBox();
            this.OptAvx = new System.Windows.Forms.RadioButton();
            this.OptSSE = new System.Windows.Forms.RadioButton();
            this.OptPureC = new System.Windows.Forms.RadioButton();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Threshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AmountUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Amount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadiusUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).BeginInit();
            this.Optimization.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(455, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(455, 34);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(85, 27);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.ThresholdUpDown);
            this.groupBox.Controls.Add(this.Threshold);
            this.groupBox.Controls.Add(this.label3);
            this.groupBox.Controls.Add(this.AmountUpDown);
            this.groupBox.Controls.Add(this.Amount);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.RadiusUpDown);
            this.groupBox.Controls.Add(this.Radius);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(425, 201);
            this.groupBox.TabIndex = 16;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // ThresholdUpDown
            // 
            this.ThresholdUpDown.Location = new System.Drawing.Point(354, 134);
            this.ThresholdUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.ThresholdUpDown.Name = "ThresholdUpDown";
            this.ThresholdUpDown.Size = new System.Drawing.Size(50, 21);
            this.ThresholdUpDown.TabIndex = 11;
            this.ThresholdUpDown.ValueChanged += new System.EventHandler(this.ThresholdUpDown_ValueChanged);
            // 
            // Threshold
            // 
            this.Threshold.AutoSize = false;
            this.Threshold.LargeChange = 2;
            this.Threshold.Location = new System.Drawing.Point(8, 161);
            this.Threshold.Maximum = 255;
            this.Threshold.Name = "Threshold";
            this.Threshold.Size = new System.Drawing.Size(396, 26);
            this.Threshold.TabIndex = 10;
            this.Threshold.TickFrequency = 0;
            this.Threshold.Scroll += new System.EventHandler(this.Threshold_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 140);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "阈值：";
            // 
            // AmountUpDown
            // 
            this.AmountUpDown.Location = new System.Drawing.Point(356, 75);
            this.AmountUpDown.Maximum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.AmountUpDown.Name = "AmountUpDown";
            this.AmountUpDown.Size = new System.Drawing.Size(50, 21);
            this.AmountUpDown.TabIndex = 8;
            this.AmountUpDown.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.AmountUpDown.ValueChanged += new System.EventHandler(this.AmountUpDown_ValueChanged);
            // 
            // Amount
            // 
            this.Amount.AutoSize = false;
            this.Amount.LargeChange = 2;
            this.Amount.Location = new System.Drawing.Point(10, 100);
            this.Amount.Maximum = 300;
            this.Amount.Name = "Amount";
            this.Amount.Size = new System.Drawing.Size(394, 26);
            this.Amount.TabIndex = 7;
            this.Amount.TickFrequency = 0;
            this.Amount.Value = 200;
            this.Amount.Scroll += new System.EventHandler(this.Amount_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "数量：";
            // 
            // RadiusUpDown
            // 
            this.RadiusUpDown.Location = new System.Drawing.Point(356, 23);
            this.RadiusUpDown.Maximum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.RadiusUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RadiusUpDown.Name = "RadiusUpDown";
            this.RadiusUpDown.Size = new System.Drawing.Size(50, 21);
            this.RadiusUpDown.TabIndex = 4;
            this.RadiusUpDown.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.RadiusUpDown.ValueChanged += new System.EventHandler(this.RadiusUpDown_ValueChanged);
            // 
            // Radius
            // 
            this.Radius.AutoSize = false;
            this.Radius.LargeChange = 2;
            this.Radius.Location = new System.Drawing.Point(10, 47);
            this.Radius.Maximum = 200;
            this.Radius.Minimum = 1;
            this.Radius.Name = "Radius";
            this.Radius.Size = new System.Drawing.Size(394, 26);
            this.Radius.TabIndex = 3;
            this.Radius.TickFrequency = 0;
            this.Radius.Value = 10;
            this.Radius.Scroll += new System.EventHandler(this.Radius_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "半径：";
            // 
            // ChkPreview
            // 
            this.ChkPreview.AutoSize = true;
            this.ChkPreview.Checked = true;
            this.ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkPreview.Location = new System.Drawing.Point(455, 116);
            this.ChkPreview.Name = "ChkPreview";
            this.ChkPreview.Size = new System.Drawing.Size(48, 16);
            this.ChkPreview.TabIndex = 17;
            this.ChkPreview.Text = "预览";
            this.ChkPreview.UseVisualStyleBackColor = true;
            this.ChkPreview.CheckedChanged += new System.EventHandler(this.ChkPreview_CheckedChanged);
            // 
            // ChkImproved
            // 
            this.ChkImproved.AutoSize = true;
            this.ChkImproved.Checked = true;
            this.ChkImproved.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkImproved.Location = new System.Drawing.Point(455, 167);
            this.ChkImproved.Name = "ChkImproved";
            this.ChkImproved.Size = new System.Drawing.Size(60, 16);
            this.ChkImproved.TabIndex = 19;
            this.ChkImproved.Text = "修改版";
            this.ChkImproved.UseVisualStyleBackColor = true;
            this.ChkImproved.Visible = false;
            this.ChkImproved.CheckedChanged += new System.EventHandler(this.ChkImproved_CheckedChanged);
            // 
            // ChkSpeed
            // 
            this.ChkSpeed.AutoSize = true;
            this.ChkSpeed.Location = new System.Drawing.Point(455, 142);
            this.ChkSpeed.Name = "ChkSpeed";
            this.ChkSpeed.Size = new System.Drawing.Size(72, 16);
            this.ChkSpeed.TabIndex = 25;
            this.ChkSpeed.Text = "测速模式";
            this.ChkSpeed.UseVisualStyleBackColor = true;
            this.ChkSpeed.CheckedChanged += new System.EventHandler(this.ChkSpeed_CheckedChanged);
            // 
            // Optimization
            // 
            this.Optimization.Controls.Add(this.OptAvx);
            this.Optimization.Controls.Add(this.OptSSE);
            this.Optimization.Controls.Add(this.OptPureC);
            this.Optimization.Enabled = false;
            this.Optimization.Location = new System.Drawing.Point(12, 219);
            this.Optimization.Name = "Optimization";
            this.Optimization.Size = new System.Drawing.Size(425, 74);
            this.Optimization.TabIndex = 24;
            this.Optimization.TabStop = false;
            this.Optimization.Text = "优化选项";
            // 
            // OptAvx
            // 
            this.OptAvx.AutoSize = true;
            this.OptAvx.Location = new System.Drawing.Point(315, 34);
            this.OptAvx.Name = "OptAvx";
            this.OptAvx.Size = new System.Drawing.Size(89, 16);
            this.OptAvx.TabIndex = 2;
            this.OptAvx.Text = "AVX优化版本";
            this.OptAvx.UseVisualStyleBackColor = true;
            this.OptAvx.CheckedChanged += new System.EventHandler(this.OptAvx_CheckedChanged_1);
            // 
            // OptSSE
            // 
            this.OptSSE.AutoSize = true;
            this.OptSSE.Checked = true;
            this.OptSSE.Location = new System.Drawing.Point(208, 34);
            this.OptSSE.Name = "OptSSE";
            this.OptSSE.Size = new System.Drawing.Size(89, 16);
            this.OptSSE.TabIndex = 1;
            this.OptSSE.TabStop = true;
            this.OptSSE.Text = "SSE优化版本";
            this.OptSSE.UseVisualStyleBackColor = true;
            this.OptSSE.CheckedChanged += new System.EventHandler(this.OptSSE_CheckedChanged);
            // 
            // OptPureC
            // 
            this.OptPureC.AutoSize = true;
            this.OptPureC.Location = new System.Drawing.Point(22, 34);
            this.OptPureC.Name = "OptPureC";
            this.OptPureC.Size = new System.Drawing.Size(161, 16);
            this.OptPureC.TabIndex = 0;
            this.OptPureC.Text = "编译器自动向量化的C语言";
            this.OptPureC.UseVisualStyleBackColor = true;
            this.OptPureC.CheckedChanged += new System.EventHandler(this.OptPureC_CheckedChanged);
            // 
            // USMSharpenFilterDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 304);
            this.Controls.Add(this.ChkSpeed);
            this.Controls.Add(this.Optimization);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.ChkImproved);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "USMSharpenFilterDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "USM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.USMSharpenFilterDialog_FormClosing);
            this.Load += new System.EventHandler(this.USMSharpenFilterDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Threshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AmountUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Amount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadiusUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).EndInit();
            this.Optimization.ResumeLayout(false);
            this.Optimization.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.NumericUpDown RadiusUpDown;
        private System.Windows.Forms.TrackBar Radius;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown AmountUpDown;
        private System.Windows.Forms.TrackBar Amount;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ChkPreview;
        private System.Windows.Forms.NumericUpDown ThresholdUpDown;
        private System.Windows.Forms.TrackBar Threshold;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ChkImproved;
        private System.Windows.Forms.CheckBox ChkSpeed;
        private System.Windows.Forms.GroupBox Optimization;
        private System.Windows.Forms.RadioButton OptAvx;
        private System.Windows.Forms.RadioButton OptSSE;
        private System.Windows.Forms.RadioButton OptPureC;
    }
}
