namespace Demo
{
    partial class RotateDialog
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
            this.CmdColor = new System.Windows.Forms.Button();
            this.PnlColor = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.ZoomUpDown = new System.Windows.Forms.NumericUpDown();
            this.Zoom = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.AngleUpDown = new System.Windows.Forms.NumericUpDown();
            this.Angle = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Zoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AngleUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Angle)).BeginInit();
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
            this.groupBox.Controls.Add(this.CmdColor);
            this.groupBox.Controls.Add(this.PnlColor);
            this.groupBox.Controls.Add(this.label3);
            this.groupBox.Controls.Add(this.ZoomUpDown);
            this.groupBox.Controls.Add(this.Zoom);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.AngleUpDown);
            this.groupBox.Controls.Add(this.Angle);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(265, 180);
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
            this.label1.Text = "角度(度)：";
            // 
            // AngleUpDown
            // 
            this.AngleUpDown.Location = new System.Drawing.Point(195, 27);
            this.AngleUpDown.Maximum = new decimal(new int[] { 180, 0, 0, 0 });
            this.AngleUpDown.Minimum = new decimal(new int[] { 180, 0, 0, -2147483648 });
            this.AngleUpDown.Name = "AngleUpDown";
            this.AngleUpDown.Size = new System.Drawing.Size(50, 21);
            this.AngleUpDown.TabIndex = 4;
            this.AngleUpDown.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.AngleUpDown.ValueChanged += new System.EventHandler(this.AngleUpDown_ValueChanged);
            // 
            // Angle
            // 
            this.Angle.AutoSize = false;
            this.Angle.LargeChange = 15;
            this.Angle.Location = new System.Drawing.Point(8, 55);
            this.Angle.Maximum = 180;
            this.Angle.Minimum = -180;
            this.Angle.Name = "Angle";
            this.Angle.Size = new System.Drawing.Size(250, 26);
            this.Angle.TabIndex = 3;
            this.Angle.TickFrequency = 0;
            this.Angle.Value = 30;
            this.Angle.Scroll += new System.EventHandler(this.Angle_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 86);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "缩放(%)：";
            // 
            // ZoomUpDown
            // 
            this.ZoomUpDown.Location = new System.Drawing.Point(195, 84);
            this.ZoomUpDown.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.ZoomUpDown.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.ZoomUpDown.Name = "ZoomUpDown";
            this.ZoomUpDown.Size = new System.Drawing.Size(50, 21);
            this.ZoomUpDown.TabIndex = 8;
            this.ZoomUpDown.Value = new decimal(new int[] { 100, 0, 0, 0 });
            this.ZoomUpDown.ValueChanged += new System.EventHandler(this.ZoomUpDown_ValueChanged);
            // 
            // Zoom
            // 
            this.Zoom.AutoSize = false;
            this.Zoom.LargeChange = 10;
            this.Zoom.Location = new System.Drawing.Point(8, 111);
            this.Zoom.Maximum = 400;
            this.Zoom.Minimum = 10;
            this.Zoom.Name = "Zoom";
            this.Zoom.Size = new System.Drawing.Size(250, 26);
            this.Zoom.TabIndex = 7;
            this.Zoom.TickFrequency = 0;
            this.Zoom.Value = 100;
            this.Zoom.Scroll += new System.EventHandler(this.Zoom_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 150);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "填充色：";
            // 
            // PnlColor
            // 
            this.PnlColor.BackColor = System.Drawing.Color.White;
            this.PnlColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.PnlColor.Location = new System.Drawing.Point(89, 146);
            this.PnlColor.Name = "PnlColor";
            this.PnlColor.Size = new System.Drawing.Size(40, 20);
            this.PnlColor.TabIndex = 10;
            // 
            // CmdColor
            // 
            this.CmdColor.Location = new System.Drawing.Point(145, 144);
            this.CmdColor.Name = "CmdColor";
            this.CmdColor.Size = new System.Drawing.Size(60, 23);
            this.CmdColor.TabIndex = 11;
            this.CmdColor.Text = "选择...";
            this.CmdColor.UseVisualStyleBackColor = true;
            this.CmdColor.Click += new System.EventHandler(this.CmdColor_Click);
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
            // RotateDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 205);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RotateDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "旋转和缩放";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RotateDialog_FormClosing);
            this.Load += new System.EventHandler(this.RotateDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ZoomUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Zoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AngleUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Angle)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.NumericUpDown AngleUpDown;
        private System.Windows.Forms.TrackBar Angle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown ZoomUpDown;
        private System.Windows.Forms.TrackBar Zoom;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel PnlColor;
        private System.Windows.Forms.Button CmdColor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox ChkPreview;
    }
}
