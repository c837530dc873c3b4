using System;
using System.Drawing;
using System.Windows.Forms;

namespace Demo
{
	partial class MultImageDialog
	{
		/// <summary>
		/// 关闭窗体时候，释放资源
		/// </summary>		
		/// 
		#region 关闭窗口
        protected override void Dispose(bool disposing)
		{
   			if (disposing && components != null)
				{
    			components.Dispose();
					}
   			base.Dispose(disposing);
		}
        #endregion

        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components=null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Button CmdFeature;
        private System.Windows.Forms.TextBox TxtFeature;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown RadiusUpDown;
        public System.Windows.Forms.TrackBar Radius;
        private System.Windows.Forms.Label LblS;
        private System.Windows.Forms.CheckBox ChkPreview;
        private System.Windows.Forms.ComboBox CmbMode;
        private System.Windows.Forms.Label LblInfo;
        private System.Windows.Forms.NumericUpDown AddUpDown;
        public System.Windows.Forms.TrackBar Add;
        private System.Windows.Forms.Label LblA;
        private System.Windows.Forms.GroupBox Optimization;
        private System.Windows.Forms.RadioButton OptAvx;
        private System.Windows.Forms.RadioButton OptSSE;
        private System.Windows.Forms.RadioButton OptPureC;
        private System.Windows.Forms.CheckBox ChkSpeed;

        /// <summary>
        /// 初始化
        /// </summary>
        private void InitializeComponent()
        {
            btnCancel = new System.Windows.Forms.Button();
            btnOk = new System.Windows.Forms.Button();
            groupBox = new System.Windows.Forms.GroupBox();
            AddUpDown = new System.Windows.Forms.NumericUpDown();
            Add = new System.Windows.Forms.TrackBar();
            LblA = new System.Windows.Forms.Label();
            CmbMode = new System.Windows.Forms.ComboBox();
            LblInfo = new System.Windows.Forms.Label();
            RadiusUpDown = new System.Windows.Forms.NumericUpDown();
            Radius = new System.Windows.Forms.TrackBar();
            LblS = new System.Windows.Forms.Label();
            CmdFeature = new System.Windows.Forms.Button();
            TxtFeature = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            ChkPreview = new System.Windows.Forms.CheckBox();
            Optimization = new System.Windows.Forms.GroupBox();
            OptAvx = new System.Windows.Forms.RadioButton();
            OptSSE = new System.Windows.Forms.RadioButton();
            OptPureC = new System.Windows.Forms.RadioButton();
            ChkSpeed = new System.Windows.Forms.CheckBox();
            groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(AddUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Add)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RadiusUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Radius)).BeginInit();
            Optimization.SuspendLayout();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(685,95);
            btnCancel.Margin = new System.Windows.Forms.Padding(4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(100,40);
            btnCancel.TabIndex = 15;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new System.EventHandler(btnCancel_Click);
            // 
            // btnOk
            // 
            btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(686,46);
            btnOk.Margin = new System.Windows.Forms.Padding(4);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(99,40);
            btnOk.TabIndex = 14;
            btnOk.Text = "确定";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            groupBox.Controls.Add(this.AddUpDown);
            groupBox.Controls.Add(this.Add);
            groupBox.Controls.Add(this.LblA);
            groupBox.Controls.Add(this.CmbMode);
            groupBox.Controls.Add(this.LblInfo);
            groupBox.Controls.Add(this.RadiusUpDown);
            groupBox.Controls.Add(this.Radius);
            groupBox.Controls.Add(this.LblS);
            groupBox.Controls.Add(this.CmdFeature);
            groupBox.Controls.Add(this.TxtFeature);
            groupBox.Controls.Add(this.label3);
            groupBox.Location = new System.Drawing.Point(14,18);
            groupBox.Margin = new System.Windows.Forms.Padding(4);
            groupBox.Name = "groupBox";
            groupBox.Padding = new System.Windows.Forms.Padding(4);
            groupBox.Size = new System.Drawing.Size(637,238);
            groupBox.TabIndex = 16;
            groupBox.TabStop = false;
            groupBox.Text = "选项";
            // 
            // AddUpDown
            // 
            AddUpDown.Location = new System.Drawing.Point(541,182);
            AddUpDown.Margin = new System.Windows.Forms.Padding(4);
            AddUpDown.Maximum = new decimal(new int[] {255,0,0,0});
            AddUpDown.Minimum = new decimal(new int[] {255,0,0,-2147483648});
            AddUpDown.Name = "AddUpDown";
            AddUpDown.Size = new System.Drawing.Size(75,28);
            AddUpDown.TabIndex = 27;
            AddUpDown.Visible = false;
            AddUpDown.ValueChanged += new System.EventHandler(AddUpDown_ValueChanged);
            // 
            // Add
            // 
            Add.AutoSize = false;
            Add.LargeChange = 2;
            Add.Location = new System.Drawing.Point(84,184);
            Add.Margin = new System.Windows.Forms.Padding(4);
            Add.Maximum = 255;
            Add.Minimum = -255;
            Add.Name = "Add";
            Add.Size = new System.Drawing.Size(449,39);
            Add.TabIndex = 25;
            Add.TickFrequency = 0;
            Add.Visible = false;
            Add.Scroll += new System.EventHandler(Add_Scroll);
            // 
            // LblA
            // 
            LblA.AutoSize = true;
            LblA.Location = new System.Drawing.Point(9,189);
            LblA.Margin = new System.Windows.Forms.Padding(4,0,4,0);
            LblA.Name = "LblA";
            LblA.Size = new System.Drawing.Size(62,18);
            LblA.TabIndex = 26;
            LblA.Text = "偏置值";
            LblA.Visible = false;
            // 
            // CmbMode
            // 
            CmbMode.FormattingEnabled = true;
            CmbMode.Location = new System.Drawing.Point(114,88);
            CmbMode.Name = "CmbMode";
            CmbMode.Size = new System.Drawing.Size(502,26);
            CmbMode.TabIndex = 24;
            CmbMode.SelectedIndexChanged += new System.EventHandler(CmbMode_SelectedIndexChanged);
            // 
            // LblInfo
            // 
            LblInfo.AutoSize = true;
            LblInfo.Location = new System.Drawing.Point(9,92);
            LblInfo.Margin = new System.Windows.Forms.Padding(4,0,4,0);
            LblInfo.Name = "LblInfo";
            LblInfo.Size = new System.Drawing.Size(98,18);
            LblInfo.TabIndex = 23;
            LblInfo.Text = "混合模式：";
            // 
            // RadiusUpDown
            // 
            RadiusUpDown.Enabled = false;
            RadiusUpDown.Location = new System.Drawing.Point(541,136);
            RadiusUpDown.Margin = new System.Windows.Forms.Padding(4);
            RadiusUpDown.Maximum = new decimal(new int[] {64,0,0,0});
            RadiusUpDown.Minimum = new decimal(new int[] {1,0,0,0});
            RadiusUpDown.Name = "RadiusUpDown";
            RadiusUpDown.Size = new System.Drawing.Size(75,28);
            RadiusUpDown.TabIndex = 21;
            RadiusUpDown.Value = new decimal(new int[] {32,0,0,0});
            RadiusUpDown.ValueChanged += new System.EventHandler(SigmaUpDown_ValueChanged);
            // 
            // Radius
            // 
            Radius.AutoSize = false;
            Radius.Enabled = false;
            Radius.LargeChange = 2;
            Radius.Location = new System.Drawing.Point(82,136);
            Radius.Margin = new System.Windows.Forms.Padding(4);
            Radius.Maximum = 64;
            Radius.Minimum = 1;
            Radius.Name = "Radius";
            Radius.Size = new System.Drawing.Size(451,39);
            Radius.TabIndex = 20;
            Radius.TickFrequency = 0;
            Radius.Value = 32;
            Radius.Scroll += new System.EventHandler(Sigma_Scroll);
            // 
            // LblS
            // 
            LblS.AutoSize = true;
            LblS.Enabled = false;
            LblS.Location = new System.Drawing.Point(8,141);
            LblS.Margin = new System.Windows.Forms.Padding(4,0,4,0);
            LblS.Name = "LblS";
            LblS.Size = new System.Drawing.Size(53,18);
            LblS.TabIndex = 22;
            LblS.Text = "Sigma";
            LblS.Click += new System.EventHandler(LblS_Click);
            // 
            // CmdFeature
            // 
            CmdFeature.Location = new System.Drawing.Point(534,29);
            CmdFeature.Margin = new System.Windows.Forms.Padding(4);
            CmdFeature.Name = "CmdFeature";
            CmdFeature.Size = new System.Drawing.Size(82,40);
            CmdFeature.TabIndex = 15;
            CmdFeature.Text = "选择";
            CmdFeature.UseVisualStyleBackColor = true;
            CmdFeature.Click += new System.EventHandler(CmdFeature_Click);
            // 
            // TxtFeature
            // 
            TxtFeature.Enabled = false;
            TxtFeature.Location = new System.Drawing.Point(116,36);
            TxtFeature.Margin = new System.Windows.Forms.Padding(4);
            TxtFeature.Name = "TxtFeature";
            TxtFeature.ReadOnly = true;
            TxtFeature.Size = new System.Drawing.Size(391,28);
            TxtFeature.TabIndex = 9;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(9,44);
            label3.Margin = new System.Windows.Forms.Padding(4,0,4,0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(98,18);
            label3.TabIndex = 8;
            label3.Text = "选择图像：";
            // 
            // ChkPreview
            // 
            ChkPreview.AutoSize = true;
            ChkPreview.Checked = true;
            ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            ChkPreview.Location = new System.Drawing.Point(695,165);
            ChkPreview.Margin = new System.Windows.Forms.Padding(4);
            ChkPreview.Name = "ChkPreview";
            ChkPreview.Size = new System.Drawing.Size(70,22);
            ChkPreview.TabIndex = 18;
            ChkPreview.Text = "预览";
            ChkPreview.UseVisualStyleBackColor = true;
            ChkPreview.CheckedChanged += new System.EventHandler(ChkPreview_CheckedChanged_1);
            // 
            // Optimization
            // 
            Optimization.Controls.Add(OptAvx);
            Optimization.Controls.Add(OptSSE);
            Optimization.Controls.Add(OptPureC);
            Optimization.Enabled = false;
            Optimization.Location = new System.Drawing.Point(13,274);
            Optimization.Margin = new System.Windows.Forms.Padding(4);
            Optimization.Name = "Optimization";
            Optimization.Padding = new System.Windows.Forms.Padding(4);
            Optimization.Size = new System.Drawing.Size(638,111);
            Optimization.TabIndex = 22;
            Optimization.TabStop = false;
            Optimization.Text = "优化选项";
            // 
            // OptAvx
            // 
            OptAvx.AutoSize = true;
            OptAvx.Location = new System.Drawing.Point(485,51);
            OptAvx.Margin = new System.Windows.Forms.Padding(4);
            OptAvx.Name = "OptAvx";
            OptAvx.Size = new System.Drawing.Size(132,22);
            OptAvx.TabIndex = 2;
            OptAvx.Text = "AVX优化版本";
            OptAvx.UseVisualStyleBackColor = true;
            OptAvx.CheckedChanged += new System.EventHandler(OptAvx_CheckedChanged);
            // 
            // OptSSE
            // 
            OptSSE.AutoSize = true;
            OptSSE.Checked = true;
            OptSSE.Location = new System.Drawing.Point(314,51);
            OptSSE.Margin = new System.Windows.Forms.Padding(4);
            OptSSE.Name = "OptSSE";
            OptSSE.Size = new System.Drawing.Size(132,22);
            OptSSE.TabIndex = 1;
            OptSSE.TabStop = true;
            OptSSE.Text = "SSE优化版本";
            OptSSE.UseVisualStyleBackColor = true;
            OptSSE.CheckedChanged += new System.EventHandler(OptSSE_CheckedChanged);
            // 
            // OptPureC
            // 
            OptPureC.AutoSize = true;
            OptPureC.Location = new System.Drawing.Point(33,51);
            OptPureC.Margin = new System.Windows.Forms.Padding(4);
            OptPureC.Name = "OptPureC";
            OptPureC.Size = new System.Drawing.Size(240,22);
            OptPureC.TabIndex = 0;
            OptPureC.Text = "编译器自动向量化的C语言";
            OptPureC.UseVisualStyleBackColor = true;
            OptPureC.CheckedChanged += new System.EventHandler(OptPureC_CheckedChanged);
            // 
            // ChkSpeed
            // 
            ChkSpeed.AutoSize = true;
            ChkSpeed.Location = new System.Drawing.Point(695,208);
            ChkSpeed.Margin = new System.Windows.Forms.Padding(4);
            ChkSpeed.Name = "ChkSpeed";
            ChkSpeed.Size = new System.Drawing.Size(106,22);
            ChkSpeed.TabIndex = 23;
            ChkSpeed.Text = "测速模式";
            ChkSpeed.UseVisualStyleBackColor = true;
            ChkSpeed.CheckedChanged += new System.EventHandler(ChkSpeed_CheckedChanged);
            // 
            // MultImageDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(9F,18F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(813,407);
            Controls.Add(ChkSpeed);
            Controls.Add(Optimization);
            Controls.Add(ChkPreview);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(groupBox);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            Margin = new System.Windows.Forms.Padding(4);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MultImageDialog";
            Opacity = 0.9D;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "多图混合";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(MultImageDialog_FormClosing);
            FormClosed += new System.Windows.Forms.FormClosedEventHandler(GuidedFilterDialog_FormClosed);
            Load += new System.EventHandler(GuidedFilterDialog_Load);
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(AddUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Add)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RadiusUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Radius)).EndInit();
            Optimization.ResumeLayout(false);
            Optimization.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
	}
}
