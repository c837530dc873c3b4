namespace Demo
{
    partial class BandPassFilterDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.TrackBar Sigma;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar High;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ChkPreview;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar C;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lbltolerance;
        private System.Windows.Forms.Label lblsmall;
        private System.Windows.Forms.Label lblLarge;
        private System.Windows.Forms.ComboBox CmbStripes;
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
            btnCancel = new System.Windows.Forms.Button();
            btnOk = new System.Windows.Forms.Button();
            groupBox = new System.Windows.Forms.GroupBox();
            CmbStripes = new System.Windows.Forms.ComboBox();
            lbltolerance = new System.Windows.Forms.Label();
            lblsmall = new System.Windows.Forms.Label();
            lblLarge = new System.Windows.Forms.Label();
            C = new System.Windows.Forms.TrackBar();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            High = new System.Windows.Forms.TrackBar();
            label2 = new System.Windows.Forms.Label();
            Sigma = new System.Windows.Forms.TrackBar();
            label1 = new System.Windows.Forms.Label();
            ChkPreview = new System.Windows.Forms.CheckBox();
            groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)C).BeginInit();
            ((System.ComponentModel.ISupportInitialize)High).BeginInit();
            ((System.ComponentModel.ISupportInitialize)Sigma).BeginInit();
            SuspendLayout();
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.Location = new System.Drawing.Point(306, 67);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(55, 27);
            btnCancel.TabIndex = 15;
            btnCancel.Text = "取消";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOk
            // 
            btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOk.Location = new System.Drawing.Point(306, 23);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(55, 27);
            btnOk.TabIndex = 14;
            btnOk.Text = "确定";
            btnOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            groupBox.Controls.Add(CmbStripes);
            groupBox.Controls.Add(lbltolerance);
            groupBox.Controls.Add(lblsmall);
            groupBox.Controls.Add(lblLarge);
            groupBox.Controls.Add(C);
            groupBox.Controls.Add(label4);
            groupBox.Controls.Add(label3);
            groupBox.Controls.Add(High);
            groupBox.Controls.Add(label2);
            groupBox.Controls.Add(Sigma);
            groupBox.Controls.Add(label1);
            groupBox.Location = new System.Drawing.Point(12, 12);
            groupBox.Name = "groupBox";
            groupBox.Size = new System.Drawing.Size(265, 253);
            groupBox.TabIndex = 16;
            groupBox.TabStop = false;
            groupBox.Text = "选项";
            // 
            // CmbStripes
            // 
            CmbStripes.FormattingEnabled = true;
            CmbStripes.Location = new System.Drawing.Point(123, 142);
            CmbStripes.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            CmbStripes.Name = "CmbStripes";
            CmbStripes.Size = new System.Drawing.Size(123, 20);
            CmbStripes.TabIndex = 18;
            CmbStripes.SelectedIndexChanged += CmbStripes_SelectedIndexChanged;
            // 
            // lbltolerance
            // 
            lbltolerance.AutoSize = true;
            lbltolerance.Location = new System.Drawing.Point(213, 186);
            lbltolerance.Name = "lbltolerance";
            lbltolerance.Size = new System.Drawing.Size(11, 12);
            lbltolerance.TabIndex = 17;
            lbltolerance.Text = "5";
            // 
            // lblsmall
            // 
            lblsmall.AutoSize = true;
            lblsmall.Location = new System.Drawing.Point(213, 84);
            lblsmall.Name = "lblsmall";
            lblsmall.Size = new System.Drawing.Size(11, 12);
            lblsmall.TabIndex = 15;
            lblsmall.Text = "4";
            // 
            // lblLarge
            // 
            lblLarge.AutoSize = true;
            lblLarge.Location = new System.Drawing.Point(213, 29);
            lblLarge.Name = "lblLarge";
            lblLarge.Size = new System.Drawing.Size(17, 12);
            lblLarge.TabIndex = 14;
            lblLarge.Text = "40";
            // 
            // C
            // 
            C.AutoSize = false;
            C.LargeChange = 2;
            C.Location = new System.Drawing.Point(8, 211);
            C.Maximum = 50;
            C.Name = "C";
            C.Size = new System.Drawing.Size(250, 26);
            C.TabIndex = 13;
            C.TickFrequency = 0;
            C.Value = 5;
            C.Scroll += C_Scroll;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 186);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(143, 12);
            label4.TabIndex = 12;
            label4.Text = "Tolerance of direction:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(4, 142);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(107, 12);
            label3.TabIndex = 9;
            label3.Text = "Suppress stripes:";
            // 
            // High
            // 
            High.AutoSize = false;
            High.LargeChange = 2;
            High.Location = new System.Drawing.Point(8, 111);
            High.Maximum = 256;
            High.Name = "High";
            High.Size = new System.Drawing.Size(250, 26);
            High.TabIndex = 7;
            High.TickFrequency = 0;
            High.Value = 4;
            High.Scroll += High_Scroll;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 84);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(185, 12);
            label2.TabIndex = 6;
            label2.Text = "Filter small structures up to:";
            // 
            // Sigma
            // 
            Sigma.AutoSize = false;
            Sigma.LargeChange = 2;
            Sigma.Location = new System.Drawing.Point(8, 55);
            Sigma.Maximum = 512;
            Sigma.Name = "Sigma";
            Sigma.Size = new System.Drawing.Size(250, 26);
            Sigma.TabIndex = 3;
            Sigma.TickFrequency = 0;
            Sigma.Value = 40;
            Sigma.Scroll += Sigma_Scroll;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 29);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(197, 12);
            label1.TabIndex = 5;
            label1.Text = "Filter large structures down to:";
            // 
            // ChkPreview
            // 
            ChkPreview.AutoSize = true;
            ChkPreview.Checked = true;
            ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            ChkPreview.Location = new System.Drawing.Point(306, 128);
            ChkPreview.Name = "ChkPreview";
            ChkPreview.Size = new System.Drawing.Size(48, 16);
            ChkPreview.TabIndex = 17;
            ChkPreview.Text = "预览";
            ChkPreview.UseVisualStyleBackColor = true;
            ChkPreview.CheckedChanged += ChkPreview_CheckedChanged;
            // 
            // BandPassFilterDialog
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(374, 275);
            Controls.Add(ChkPreview);
            Controls.Add(btnCancel);
            Controls.Add(btnOk);
            Controls.Add(groupBox);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "BandPassFilterDialog";
            Opacity = 0.9D;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "BandPassFilter";
            FormClosing += HazeRemovalBasedOnDarkChannelPriorDialog_FormClosing;
            Load += HazeRemovalBasedOnDarkChannelPriorDialog_Load;
            groupBox.ResumeLayout(false);
            groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)C).EndInit();
            ((System.ComponentModel.ISupportInitialize)High).EndInit();
            ((System.ComponentModel.ISupportInitialize)Sigma).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
