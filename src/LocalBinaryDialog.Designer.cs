namespace Demo
{
    partial class LocalBinaryDialog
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
            this.RadiusUpDown = new System.Windows.Forms.NumericUpDown();
            this.Radius = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.ThresholdUpDown = new System.Windows.Forms.NumericUpDown();
            this.Threshold = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RadiusUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Threshold)).BeginInit();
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
            this.groupBox.Controls.Add(this.RadiusUpDown);
            this.groupBox.Controls.Add(this.Radius);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.ThresholdUpDown);
            this.groupBox.Controls.Add(this.Threshold);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(265, 144);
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
            this.label1.Text = "半径：";
            // 
            // RadiusUpDown
            // 
            this.RadiusUpDown.Location = new System.Drawing.Point(195, 27);
            this.RadiusUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.RadiusUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.RadiusUpDown.Name = "RadiusUpDown";
            this.RadiusUpDown.Size = new System.Drawing.Size(50, 21);
            this.RadiusUpDown.TabIndex = 4;
            this.RadiusUpDown.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.RadiusUpDown.ValueChanged += new System.EventHandler(this.RadiusUpDown_ValueChanged);
            // 
            // Radius
            // 
            this.Radius.AutoSize = false;
            this.Radius.LargeChange = 2;
            this.Radius.Location = new System.Drawing.Point(8, 55);
            this.Radius.Maximum = 255;
            this.Radius.Minimum = 1;
            this.Radius.Name = "Radius";
            this.Radius.Size = new System.Drawing.Size(250, 26);
            this.Radius.TabIndex = 3;
            this.Radius.TickFrequency = 0;
            this.Radius.Value = 15;
            this.Radius.Scroll += new System.EventHandler(this.Radius_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "K(%)：";
            // 
            // ThresholdUpDown
            // 
            this.ThresholdUpDown.Location = new System.Drawing.Point(195, 84);
            this.ThresholdUpDown.Maximum = new decimal(new int[] { 100, 0, 0, 0 });
            this.ThresholdUpDown.Minimum = new decimal(new int[] { 100, 0, 0, -2147483648 });
            this.ThresholdUpDown.Name = "ThresholdUpDown";
            this.ThresholdUpDown.Size = new System.Drawing.Size(50, 21);
            this.ThresholdUpDown.TabIndex = 7;
            this.ThresholdUpDown.Value = new decimal(new int[] { 20, 0, 0, -2147483648 });
            this.ThresholdUpDown.ValueChanged += new System.EventHandler(this.ThresholdUpDown_ValueChanged);
            // 
            // Threshold
            // 
            this.Threshold.AutoSize = false;
            this.Threshold.LargeChange = 5;
            this.Threshold.Location = new System.Drawing.Point(8, 112);
            this.Threshold.Maximum = 100;
            this.Threshold.Minimum = -100;
            this.Threshold.Name = "Threshold";
            this.Threshold.Size = new System.Drawing.Size(250, 26);
            this.Threshold.TabIndex = 6;
            this.Threshold.TickFrequency = 0;
            this.Threshold.Value = -20;
            this.Threshold.Scroll += new System.EventHandler(this.Threshold_Scroll);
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
            // LocalBinaryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 169);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LocalBinaryDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Niblack局部二值";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LocalBinaryDialog_FormClosing);
            this.Load += new System.EventHandler(this.LocalBinaryDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RadiusUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Threshold)).EndInit();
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
        private System.Windows.Forms.NumericUpDown ThresholdUpDown;
        private System.Windows.Forms.TrackBar Threshold;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ChkPreview;
    }
}
