namespace Demo
{
    partial class WeightedMedianBlurDialog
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
            this.SpatialUpDown = new System.Windows.Forms.NumericUpDown();
            this.Spatial = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.RangeUpDown = new System.Windows.Forms.NumericUpDown();
            this.Range = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpatialUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Spatial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Range)).BeginInit();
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
            this.groupBox.Controls.Add(this.SpatialUpDown);
            this.groupBox.Controls.Add(this.Spatial);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.RangeUpDown);
            this.groupBox.Controls.Add(this.Range);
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
            // SpatialUpDown
            // 
            this.SpatialUpDown.Location = new System.Drawing.Point(195, 27);
            this.SpatialUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.SpatialUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.SpatialUpDown.Name = "SpatialUpDown";
            this.SpatialUpDown.Size = new System.Drawing.Size(50, 21);
            this.SpatialUpDown.TabIndex = 4;
            this.SpatialUpDown.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.SpatialUpDown.ValueChanged += new System.EventHandler(this.SpatialUpDown_ValueChanged);
            // 
            // Spatial
            // 
            this.Spatial.AutoSize = false;
            this.Spatial.LargeChange = 2;
            this.Spatial.Location = new System.Drawing.Point(8, 55);
            this.Spatial.Maximum = 255;
            this.Spatial.Minimum = 1;
            this.Spatial.Name = "Spatial";
            this.Spatial.Size = new System.Drawing.Size(250, 26);
            this.Spatial.TabIndex = 3;
            this.Spatial.TickFrequency = 0;
            this.Spatial.Value = 5;
            this.Spatial.Scroll += new System.EventHandler(this.Spatial_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "色差阈值：";
            // 
            // RangeUpDown
            // 
            this.RangeUpDown.Location = new System.Drawing.Point(195, 84);
            this.RangeUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.RangeUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.RangeUpDown.Name = "RangeUpDown";
            this.RangeUpDown.Size = new System.Drawing.Size(50, 21);
            this.RangeUpDown.TabIndex = 7;
            this.RangeUpDown.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.RangeUpDown.ValueChanged += new System.EventHandler(this.RangeUpDown_ValueChanged);
            // 
            // Range
            // 
            this.Range.AutoSize = false;
            this.Range.LargeChange = 5;
            this.Range.Location = new System.Drawing.Point(8, 112);
            this.Range.Maximum = 255;
            this.Range.Minimum = 1;
            this.Range.Name = "Range";
            this.Range.Size = new System.Drawing.Size(250, 26);
            this.Range.TabIndex = 6;
            this.Range.TickFrequency = 0;
            this.Range.Value = 30;
            this.Range.Scroll += new System.EventHandler(this.Range_Scroll);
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
            // WeightedMedianBlurDialog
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
            this.Name = "WeightedMedianBlurDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "分离的双边滤波";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WeightedMedianBlurDialog_FormClosing);
            this.Load += new System.EventHandler(this.WeightedMedianBlurDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpatialUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Spatial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RangeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Range)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.NumericUpDown SpatialUpDown;
        private System.Windows.Forms.TrackBar Spatial;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown RangeUpDown;
        private System.Windows.Forms.TrackBar Range;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ChkPreview;
    }
}
