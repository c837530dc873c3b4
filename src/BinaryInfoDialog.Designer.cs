using System;
using System.Windows.Forms;

namespace Demo
{
    partial class BinaryInfoDialog : Form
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
            this.Connected8 = new System.Windows.Forms.RadioButton();
            this.Connected4 = new System.Windows.Forms.RadioButton();
            this.BlockSize = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.TxtInfo = new System.Windows.Forms.TextBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BlockSize)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(347, 53);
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
            this.btnOk.Location = new System.Drawing.Point(348, 21);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(55, 27);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.Connected8);
            this.groupBox.Controls.Add(this.Connected4);
            this.groupBox.Controls.Add(this.BlockSize);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(9, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(326, 60);
            this.groupBox.TabIndex = 16;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // Connected8
            // 
            this.Connected8.AutoSize = true;
            this.Connected8.Location = new System.Drawing.Point(259, 29);
            this.Connected8.Margin = new System.Windows.Forms.Padding(2);
            this.Connected8.Name = "Connected8";
            this.Connected8.Size = new System.Drawing.Size(53, 16);
            this.Connected8.TabIndex = 7;
            this.Connected8.Text = "8领域";
            this.Connected8.UseVisualStyleBackColor = true;
            this.Connected8.CheckedChanged += new System.EventHandler(this.Connected8_CheckedChanged);
            // 
            // Connected4
            // 
            this.Connected4.AutoSize = true;
            this.Connected4.Checked = true;
            this.Connected4.Location = new System.Drawing.Point(174, 29);
            this.Connected4.Margin = new System.Windows.Forms.Padding(2);
            this.Connected4.Name = "Connected4";
            this.Connected4.Size = new System.Drawing.Size(53, 16);
            this.Connected4.TabIndex = 6;
            this.Connected4.TabStop = true;
            this.Connected4.Text = "4领域";
            this.Connected4.UseVisualStyleBackColor = true;
            this.Connected4.CheckedChanged += new System.EventHandler(this.Connected4_CheckedChanged);
            // 
            // BlockSize
            // 
            this.BlockSize.Location = new System.Drawing.Point(89, 27);
            this.BlockSize.Maximum = new decimal(new int[] {
            65536,
            0,
            0,
            0});
            this.BlockSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.BlockSize.Name = "BlockSize";
            this.BlockSize.Size = new System.Drawing.Size(50, 21);
            this.BlockSize.TabIndex = 4;
            this.BlockSize.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.BlockSize.ValueChanged += new System.EventHandler(this.RadiusUpDown_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "连续块大小：";
            // 
            // TxtInfo
            // 
            this.TxtInfo.Location = new System.Drawing.Point(8, 77);
            this.TxtInfo.Margin = new System.Windows.Forms.Padding(2);
            this.TxtInfo.Multiline = true;
            this.TxtInfo.Name = "TxtInfo";
            this.TxtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.TxtInfo.Size = new System.Drawing.Size(329, 209);
            this.TxtInfo.TabIndex = 17;
            // 
            // BinaryInfoDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 304);
            this.Controls.Add(this.TxtInfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BinaryInfoDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "BinaryInfoDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BinaryInfoDialog_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GuidedFilterDialog_FormClosed);
            this.Load += new System.EventHandler(this.GuidedFilterDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BlockSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.NumericUpDown BlockSize;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox TxtInfo;
        private System.Windows.Forms.RadioButton Connected8;
        private System.Windows.Forms.RadioButton Connected4;
    }
}
