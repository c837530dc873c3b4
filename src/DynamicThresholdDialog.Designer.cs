namespace Demo
{
    partial class DynamicThresholdDialog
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

        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.labelRadius = new System.Windows.Forms.Label();
            this.lblRadius = new System.Windows.Forms.Label();
            this.Radius = new System.Windows.Forms.TrackBar();
            this.labelOffset = new System.Windows.Forms.Label();
            this.lblOffset = new System.Windows.Forms.Label();
            this.Offset = new System.Windows.Forms.TrackBar();
            this.labelCmbMode = new System.Windows.Forms.Label();
            this.CmbMode = new System.Windows.Forms.ComboBox();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Offset)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(306, 67);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 27);
            this.btnCancel.TabIndex = 31;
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
            this.btnOk.TabIndex = 30;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.labelRadius);
            this.groupBox.Controls.Add(this.lblRadius);
            this.groupBox.Controls.Add(this.Radius);
            this.groupBox.Controls.Add(this.labelOffset);
            this.groupBox.Controls.Add(this.lblOffset);
            this.groupBox.Controls.Add(this.Offset);
            this.groupBox.Controls.Add(this.labelCmbMode);
            this.groupBox.Controls.Add(this.CmbMode);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(265, 173);
            this.groupBox.TabIndex = 32;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // labelRadius
            // 
            this.labelRadius.AutoSize = true;
            this.labelRadius.Location = new System.Drawing.Point(6, 26);
            this.labelRadius.Name = "labelRadius";
            this.labelRadius.Size = new System.Drawing.Size(77, 12);
            this.labelRadius.TabIndex = 0;
            this.labelRadius.Text = "半径：";
            // 
            // lblRadius
            // 
            this.lblRadius.AutoSize = true;
            this.lblRadius.Location = new System.Drawing.Point(213, 26);
            this.lblRadius.Name = "lblRadius";
            this.lblRadius.Size = new System.Drawing.Size(17, 12);
            this.lblRadius.TabIndex = 1;
            this.lblRadius.Text = "7";
            // 
            // Radius
            // 
            this.Radius.AutoSize = false;
            this.Radius.LargeChange = 2;
            this.Radius.Location = new System.Drawing.Point(8, 46);
            this.Radius.Maximum = 100;
            this.Radius.Minimum = 1;
            this.Radius.Name = "Radius";
            this.Radius.Size = new System.Drawing.Size(250, 26);
            this.Radius.TabIndex = 2;
            this.Radius.TickFrequency = 0;
            this.Radius.Value = 7;
            this.Radius.Scroll += new System.EventHandler(this.Radius_Scroll);
            // 
            // labelOffset
            // 
            this.labelOffset.AutoSize = true;
            this.labelOffset.Location = new System.Drawing.Point(6, 81);
            this.labelOffset.Name = "labelOffset";
            this.labelOffset.Size = new System.Drawing.Size(77, 12);
            this.labelOffset.TabIndex = 3;
            this.labelOffset.Text = "偏移量：";
            // 
            // lblOffset
            // 
            this.lblOffset.AutoSize = true;
            this.lblOffset.Location = new System.Drawing.Point(213, 81);
            this.lblOffset.Name = "lblOffset";
            this.lblOffset.Size = new System.Drawing.Size(17, 12);
            this.lblOffset.TabIndex = 4;
            this.lblOffset.Text = "10";
            // 
            // Offset
            // 
            this.Offset.AutoSize = false;
            this.Offset.LargeChange = 2;
            this.Offset.Location = new System.Drawing.Point(8, 101);
            this.Offset.Maximum = 255;
            this.Offset.Minimum = 0;
            this.Offset.Name = "Offset";
            this.Offset.Size = new System.Drawing.Size(250, 26);
            this.Offset.TabIndex = 5;
            this.Offset.TickFrequency = 0;
            this.Offset.Value = 10;
            this.Offset.Scroll += new System.EventHandler(this.Offset_Scroll);
            // 
            // labelCmbMode
            // 
            this.labelCmbMode.AutoSize = true;
            this.labelCmbMode.Location = new System.Drawing.Point(6, 139);
            this.labelCmbMode.Name = "labelCmbMode";
            this.labelCmbMode.Size = new System.Drawing.Size(77, 12);
            this.labelCmbMode.TabIndex = 6;
            this.labelCmbMode.Text = "模式：";
            // 
            // CmbMode
            // 
            this.CmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbMode.Items.AddRange(new object[] { "亮于均值", "暗于均值", "亮或暗于均值" });
            this.CmbMode.Location = new System.Drawing.Point(123, 136);
            this.CmbMode.Name = "CmbMode";
            this.CmbMode.Size = new System.Drawing.Size(123, 20);
            this.CmbMode.TabIndex = 7;
            this.CmbMode.SelectedIndexChanged += new System.EventHandler(this.CmbMode_SelectedIndexChanged);
            // 
            // ChkPreview
            // 
            this.ChkPreview.AutoSize = true;
            this.ChkPreview.Checked = true;
            this.ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkPreview.Location = new System.Drawing.Point(306, 128);
            this.ChkPreview.Name = "ChkPreview";
            this.ChkPreview.Size = new System.Drawing.Size(48, 16);
            this.ChkPreview.TabIndex = 33;
            this.ChkPreview.Text = "预览";
            this.ChkPreview.UseVisualStyleBackColor = true;
            this.ChkPreview.CheckedChanged += new System.EventHandler(this.ChkPreview_CheckedChanged);
            // 
            // DynamicThresholdDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 198);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DynamicThresholdDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dynamic Threshold";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DynamicThresholdDialog_FormClosing);
            this.Load += new System.EventHandler(this.DynamicThresholdDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Offset)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label labelRadius;
        private System.Windows.Forms.Label lblRadius;
        private System.Windows.Forms.TrackBar Radius;
        private System.Windows.Forms.Label labelOffset;
        private System.Windows.Forms.Label lblOffset;
        private System.Windows.Forms.TrackBar Offset;
        private System.Windows.Forms.Label labelCmbMode;
        private System.Windows.Forms.ComboBox CmbMode;
        private System.Windows.Forms.CheckBox ChkPreview;
    }
}
