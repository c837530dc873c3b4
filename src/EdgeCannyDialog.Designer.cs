namespace Demo
{
    partial class EdgeCannyDialog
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
            this.SigmaUpDown = new System.Windows.Forms.NumericUpDown();
            this.Sigma = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.LowUpDown = new System.Windows.Forms.NumericUpDown();
            this.Low = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.HighUpDown = new System.Windows.Forms.NumericUpDown();
            this.High = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SigmaUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sigma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Low)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HighUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.High)).BeginInit();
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
            this.groupBox.Controls.Add(this.SigmaUpDown);
            this.groupBox.Controls.Add(this.Sigma);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.LowUpDown);
            this.groupBox.Controls.Add(this.Low);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.HighUpDown);
            this.groupBox.Controls.Add(this.High);
            this.groupBox.Controls.Add(this.label3);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(265, 201);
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
            this.label1.Text = "Sigma(x0.1)：";
            // 
            // SigmaUpDown
            // 
            this.SigmaUpDown.Location = new System.Drawing.Point(195, 27);
            this.SigmaUpDown.Maximum = new decimal(new int[] { 50, 0, 0, 0 });
            this.SigmaUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.SigmaUpDown.Name = "SigmaUpDown";
            this.SigmaUpDown.Size = new System.Drawing.Size(50, 21);
            this.SigmaUpDown.TabIndex = 4;
            this.SigmaUpDown.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.SigmaUpDown.ValueChanged += new System.EventHandler(this.SigmaUpDown_ValueChanged);
            // 
            // Sigma
            // 
            this.Sigma.AutoSize = false;
            this.Sigma.LargeChange = 2;
            this.Sigma.Location = new System.Drawing.Point(8, 55);
            this.Sigma.Maximum = 50;
            this.Sigma.Minimum = 0;
            this.Sigma.Name = "Sigma";
            this.Sigma.Size = new System.Drawing.Size(250, 26);
            this.Sigma.TabIndex = 3;
            this.Sigma.TickFrequency = 0;
            this.Sigma.Value = 10;
            this.Sigma.Scroll += new System.EventHandler(this.Sigma_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "低阈值：";
            // 
            // LowUpDown
            // 
            this.LowUpDown.Location = new System.Drawing.Point(195, 84);
            this.LowUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.LowUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.LowUpDown.Name = "LowUpDown";
            this.LowUpDown.Size = new System.Drawing.Size(50, 21);
            this.LowUpDown.TabIndex = 7;
            this.LowUpDown.Value = new decimal(new int[] { 50, 0, 0, 0 });
            this.LowUpDown.ValueChanged += new System.EventHandler(this.LowUpDown_ValueChanged);
            // 
            // Low
            // 
            this.Low.AutoSize = false;
            this.Low.LargeChange = 5;
            this.Low.Location = new System.Drawing.Point(8, 112);
            this.Low.Maximum = 255;
            this.Low.Minimum = 0;
            this.Low.Name = "Low";
            this.Low.Size = new System.Drawing.Size(250, 26);
            this.Low.TabIndex = 6;
            this.Low.TickFrequency = 0;
            this.Low.Value = 50;
            this.Low.Scroll += new System.EventHandler(this.Low_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 143);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "高阈值：";
            // 
            // HighUpDown
            // 
            this.HighUpDown.Location = new System.Drawing.Point(195, 141);
            this.HighUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.HighUpDown.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.HighUpDown.Name = "HighUpDown";
            this.HighUpDown.Size = new System.Drawing.Size(50, 21);
            this.HighUpDown.TabIndex = 10;
            this.HighUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.HighUpDown.ValueChanged += new System.EventHandler(this.HighUpDown_ValueChanged);
            // 
            // High
            // 
            this.High.AutoSize = false;
            this.High.LargeChange = 5;
            this.High.Location = new System.Drawing.Point(8, 169);
            this.High.Maximum = 255;
            this.High.Minimum = 0;
            this.High.Name = "High";
            this.High.Size = new System.Drawing.Size(250, 26);
            this.High.TabIndex = 9;
            this.High.TickFrequency = 0;
            this.High.Value = 100;
            this.High.Scroll += new System.EventHandler(this.High_Scroll);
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
            // EdgeCannyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 226);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EdgeCannyDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EdgeCanny";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EdgeCannyDialog_FormClosing);
            this.Load += new System.EventHandler(this.EdgeCannyDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SigmaUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sigma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LowUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Low)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HighUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.High)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.NumericUpDown SigmaUpDown;
        private System.Windows.Forms.TrackBar Sigma;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown LowUpDown;
        private System.Windows.Forms.TrackBar Low;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown HighUpDown;
        private System.Windows.Forms.TrackBar High;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ChkPreview;
    }
}
