namespace Demo
{
    partial class BlurBasedDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.NumericUpDown RadiusUpDown;
        private System.Windows.Forms.TrackBar Radius;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ChkPreview;
        private System.Windows.Forms.CheckBox ChkImproved;
        private System.Windows.Forms.RadioButton opt8x8;
        private System.Windows.Forms.RadioButton Opt4x4;
        private System.Windows.Forms.RadioButton Opt16;
        private System.Windows.Forms.Label LBLD;
        private System.Windows.Forms.ComboBox CmbDirection;
        private System.Windows.Forms.GroupBox Optimization;
        private System.Windows.Forms.RadioButton OptAvx;
        private System.Windows.Forms.RadioButton OptSSE;
        private System.Windows.Forms.RadioButton OptPureC;
        private System.Windows.Forms.CheckBox ChkSpeed;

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
            this.CmbDirection = new System.Windows.Forms.ComboBox();
            this.LBLD = new System.Windows.Forms.Label();
            this.Opt16 = new System.Windows.Forms.RadioButton();
            this.opt8x8 = new System.Windows.Forms.RadioButton();
            this.Opt4x4 = new System.Windows.Forms.RadioButton();
            this.RadiusUpDown = new System.Windows.Forms.NumericUpDown();
            this.Radius = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.ChkImproved = new System.Windows.Forms.CheckBox();
            this.Optimization = new System.Windows.Forms.GroupBox();
            this.OptAvx = new System.Windows.Forms.RadioButton();
            this.OptSSE = new System.Windows.Forms.RadioButton();
            this.OptPureC = new System.Windows.Forms.RadioButton();
            this.ChkSpeed = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RadiusUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).BeginInit();
            this.Optimization.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(469, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(469, 26);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(92, 27);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.CmbDirection);
            this.groupBox.Controls.Add(this.LBLD);
            this.groupBox.Controls.Add(this.Opt16);
            this.groupBox.Controls.Add(this.opt8x8);
            this.groupBox.Controls.Add(this.Opt4x4);
            this.groupBox.Controls.Add(this.RadiusUpDown);
            this.groupBox.Controls.Add(this.Radius);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(9, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(434, 123);
            this.groupBox.TabIndex = 16;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // CmbDirection
            // 
            this.CmbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbDirection.FormattingEnabled = true;
            this.CmbDirection.Items.AddRange(new object[] {
            "X",
            "Y",
            "XY"});
            this.CmbDirection.Location = new System.Drawing.Point(299, 91);
            this.CmbDirection.Name = "CmbDirection";
            this.CmbDirection.Size = new System.Drawing.Size(129, 20);
            this.CmbDirection.TabIndex = 38;
            this.CmbDirection.Visible = false;
            this.CmbDirection.SelectedIndexChanged += new System.EventHandler(this.CmbDirection_SelectedIndexChanged);
            // 
            // LBLD
            // 
            this.LBLD.AutoSize = true;
            this.LBLD.Location = new System.Drawing.Point(231, 94);
            this.LBLD.Name = "LBLD";
            this.LBLD.Size = new System.Drawing.Size(65, 12);
            this.LBLD.TabIndex = 24;
            this.LBLD.Text = "抽取方向：";
            this.LBLD.Visible = false;
            // 
            // Opt16
            // 
            this.Opt16.AutoSize = true;
            this.Opt16.Checked = true;
            this.Opt16.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Opt16.Location = new System.Drawing.Point(161, 93);
            this.Opt16.Margin = new System.Windows.Forms.Padding(2);
            this.Opt16.Name = "Opt16";
            this.Opt16.Size = new System.Drawing.Size(53, 16);
            this.Opt16.TabIndex = 23;
            this.Opt16.TabStop = true;
            this.Opt16.Text = "8 x 8";
            this.Opt16.UseVisualStyleBackColor = true;
            this.Opt16.Visible = false;
            // 
            // opt8x8
            // 
            this.opt8x8.AutoSize = true;
            this.opt8x8.Checked = true;
            this.opt8x8.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.opt8x8.Location = new System.Drawing.Point(88, 93);
            this.opt8x8.Margin = new System.Windows.Forms.Padding(2);
            this.opt8x8.Name = "opt8x8";
            this.opt8x8.Size = new System.Drawing.Size(53, 16);
            this.opt8x8.TabIndex = 22;
            this.opt8x8.TabStop = true;
            this.opt8x8.Text = "8 x 8";
            this.opt8x8.UseVisualStyleBackColor = true;
            this.opt8x8.Visible = false;
            this.opt8x8.CheckedChanged += new System.EventHandler(this.opt8x8_CheckedChanged);
            // 
            // Opt4x4
            // 
            this.Opt4x4.AutoSize = true;
            this.Opt4x4.Location = new System.Drawing.Point(8, 92);
            this.Opt4x4.Margin = new System.Windows.Forms.Padding(2);
            this.Opt4x4.Name = "Opt4x4";
            this.Opt4x4.Size = new System.Drawing.Size(53, 16);
            this.Opt4x4.TabIndex = 21;
            this.Opt4x4.Text = "4 x 4";
            this.Opt4x4.UseVisualStyleBackColor = true;
            this.Opt4x4.Visible = false;
            this.Opt4x4.CheckedChanged += new System.EventHandler(this.Opt4x4_CheckedChanged);
            // 
            // RadiusUpDown
            // 
            this.RadiusUpDown.Location = new System.Drawing.Point(351, 31);
            this.RadiusUpDown.Maximum = new decimal(new int[] {
            512,
            0,
            0,
            0});
            this.RadiusUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RadiusUpDown.Name = "RadiusUpDown";
            this.RadiusUpDown.Size = new System.Drawing.Size(77, 21);
            this.RadiusUpDown.TabIndex = 4;
            this.RadiusUpDown.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.RadiusUpDown.ValueChanged += new System.EventHandler(this.RadiusUpDown_ValueChanged);
            // 
            // Radius
            // 
            this.Radius.AutoSize = false;
            this.Radius.LargeChange = 2;
            this.Radius.Location = new System.Drawing.Point(8, 55);
            this.Radius.Maximum = 512;
            this.Radius.Minimum = 1;
            this.Radius.Name = "Radius";
            this.Radius.Size = new System.Drawing.Size(420, 26);
            this.Radius.TabIndex = 3;
            this.Radius.TickFrequency = 0;
            this.Radius.Value = 12;
            this.Radius.Scroll += new System.EventHandler(this.Radius_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 29);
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
            this.ChkPreview.Location = new System.Drawing.Point(469, 106);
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
            this.ChkImproved.Location = new System.Drawing.Point(469, 165);
            this.ChkImproved.Name = "ChkImproved";
            this.ChkImproved.Size = new System.Drawing.Size(60, 16);
            this.ChkImproved.TabIndex = 20;
            this.ChkImproved.Text = "改进版";
            this.ChkImproved.UseVisualStyleBackColor = true;
            this.ChkImproved.Visible = false;
            this.ChkImproved.CheckedChanged += new System.EventHandler(this.ChkImproved_CheckedChanged);
            // 
            // Optimization
            // 
            this.Optimization.Controls.Add(this.OptAvx);
            this.Optimization.Controls.Add(this.OptSSE);
            this.Optimization.Controls.Add(this.OptPureC);
            this.Optimization.Enabled = false;
            this.Optimization.Location = new System.Drawing.Point(12, 150);
            this.Optimization.Name = "Optimization";
            this.Optimization.Size = new System.Drawing.Size(425, 74);
            this.Optimization.TabIndex = 21;
            this.Optimization.TabStop = false;
            this.Optimization.Text = "优化选项";
            // 
            // OptAvx
            // 
            this.OptAvx.AutoSize = true;
            this.OptAvx.Location = new System.Drawing.Point(322, 34);
            this.OptAvx.Name = "OptAvx";
            this.OptAvx.Size = new System.Drawing.Size(89, 16);
            this.OptAvx.TabIndex = 2;
            this.OptAvx.Text = "AVX优化版本";
            this.OptAvx.UseVisualStyleBackColor = true;
            this.OptAvx.CheckedChanged += new System.EventHandler(this.OptAvx_CheckedChanged);
            // 
            // OptSSE
            // 
            this.OptSSE.AutoSize = true;
            this.OptSSE.Checked = true;
            this.OptSSE.Location = new System.Drawing.Point(205, 34);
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
            // ChkSpeed
            // 
            this.ChkSpeed.AutoSize = true;
            this.ChkSpeed.Location = new System.Drawing.Point(469, 136);
            this.ChkSpeed.Name = "ChkSpeed";
            this.ChkSpeed.Size = new System.Drawing.Size(72, 16);
            this.ChkSpeed.TabIndex = 22;
            this.ChkSpeed.Text = "测速模式";
            this.ChkSpeed.UseVisualStyleBackColor = true;
            this.ChkSpeed.CheckedChanged += new System.EventHandler(this.ChkSpeed_CheckedChanged);
            // 
            // BlurBasedDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(573, 233);
            this.Controls.Add(this.ChkSpeed);
            this.Controls.Add(this.Optimization);
            this.Controls.Add(this.ChkImproved);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlurBasedDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BlurBasedDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BlurBasedDialog_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GuidedFilterDialog_FormClosed);
            this.Load += new System.EventHandler(this.GuidedFilterDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RadiusUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).EndInit();
            this.Optimization.ResumeLayout(false);
            this.Optimization.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
