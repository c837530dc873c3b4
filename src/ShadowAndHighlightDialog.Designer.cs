namespace Demo
{
    partial class ShadowAndHighlightDialog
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
            this.labelShadowAmount = new System.Windows.Forms.Label();
            this.lblShadowAmount = new System.Windows.Forms.Label();
            this.ShadowAmount = new System.Windows.Forms.TrackBar();
            this.labelShadowTone = new System.Windows.Forms.Label();
            this.lblShadowTone = new System.Windows.Forms.Label();
            this.ShadowTone = new System.Windows.Forms.TrackBar();
            this.labelHighlightAmount = new System.Windows.Forms.Label();
            this.lblHighlightAmount = new System.Windows.Forms.Label();
            this.HighlightAmount = new System.Windows.Forms.TrackBar();
            this.labelHighlightTone = new System.Windows.Forms.Label();
            this.lblHighlightTone = new System.Windows.Forms.Label();
            this.HighlightTone = new System.Windows.Forms.TrackBar();
            this.labelRadius = new System.Windows.Forms.Label();
            this.lblRadius = new System.Windows.Forms.Label();
            this.Radius = new System.Windows.Forms.TrackBar();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HighlightAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HighlightTone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).BeginInit();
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
            this.groupBox.Controls.Add(this.labelShadowAmount);
            this.groupBox.Controls.Add(this.lblShadowAmount);
            this.groupBox.Controls.Add(this.ShadowAmount);
            this.groupBox.Controls.Add(this.labelShadowTone);
            this.groupBox.Controls.Add(this.lblShadowTone);
            this.groupBox.Controls.Add(this.ShadowTone);
            this.groupBox.Controls.Add(this.labelHighlightAmount);
            this.groupBox.Controls.Add(this.lblHighlightAmount);
            this.groupBox.Controls.Add(this.HighlightAmount);
            this.groupBox.Controls.Add(this.labelHighlightTone);
            this.groupBox.Controls.Add(this.lblHighlightTone);
            this.groupBox.Controls.Add(this.HighlightTone);
            this.groupBox.Controls.Add(this.labelRadius);
            this.groupBox.Controls.Add(this.lblRadius);
            this.groupBox.Controls.Add(this.Radius);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(265, 305);
            this.groupBox.TabIndex = 32;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // labelShadowAmount
            // 
            this.labelShadowAmount.AutoSize = true;
            this.labelShadowAmount.Location = new System.Drawing.Point(6, 26);
            this.labelShadowAmount.Name = "labelShadowAmount";
            this.labelShadowAmount.Size = new System.Drawing.Size(77, 12);
            this.labelShadowAmount.TabIndex = 0;
            this.labelShadowAmount.Text = "阴影数量(%)：";
            // 
            // lblShadowAmount
            // 
            this.lblShadowAmount.AutoSize = true;
            this.lblShadowAmount.Location = new System.Drawing.Point(213, 26);
            this.lblShadowAmount.Name = "lblShadowAmount";
            this.lblShadowAmount.Size = new System.Drawing.Size(17, 12);
            this.lblShadowAmount.TabIndex = 1;
            this.lblShadowAmount.Text = "35";
            // 
            // ShadowAmount
            // 
            this.ShadowAmount.AutoSize = false;
            this.ShadowAmount.LargeChange = 2;
            this.ShadowAmount.Location = new System.Drawing.Point(8, 46);
            this.ShadowAmount.Maximum = 100;
            this.ShadowAmount.Minimum = 0;
            this.ShadowAmount.Name = "ShadowAmount";
            this.ShadowAmount.Size = new System.Drawing.Size(250, 26);
            this.ShadowAmount.TabIndex = 2;
            this.ShadowAmount.TickFrequency = 0;
            this.ShadowAmount.Value = 35;
            this.ShadowAmount.Scroll += new System.EventHandler(this.ShadowAmount_Scroll);
            // 
            // labelShadowTone
            // 
            this.labelShadowTone.AutoSize = true;
            this.labelShadowTone.Location = new System.Drawing.Point(6, 81);
            this.labelShadowTone.Name = "labelShadowTone";
            this.labelShadowTone.Size = new System.Drawing.Size(77, 12);
            this.labelShadowTone.TabIndex = 3;
            this.labelShadowTone.Text = "阴影色调宽度(%)：";
            // 
            // lblShadowTone
            // 
            this.lblShadowTone.AutoSize = true;
            this.lblShadowTone.Location = new System.Drawing.Point(213, 81);
            this.lblShadowTone.Name = "lblShadowTone";
            this.lblShadowTone.Size = new System.Drawing.Size(17, 12);
            this.lblShadowTone.TabIndex = 4;
            this.lblShadowTone.Text = "50";
            // 
            // ShadowTone
            // 
            this.ShadowTone.AutoSize = false;
            this.ShadowTone.LargeChange = 2;
            this.ShadowTone.Location = new System.Drawing.Point(8, 101);
            this.ShadowTone.Maximum = 100;
            this.ShadowTone.Minimum = 0;
            this.ShadowTone.Name = "ShadowTone";
            this.ShadowTone.Size = new System.Drawing.Size(250, 26);
            this.ShadowTone.TabIndex = 5;
            this.ShadowTone.TickFrequency = 0;
            this.ShadowTone.Value = 50;
            this.ShadowTone.Scroll += new System.EventHandler(this.ShadowTone_Scroll);
            // 
            // labelHighlightAmount
            // 
            this.labelHighlightAmount.AutoSize = true;
            this.labelHighlightAmount.Location = new System.Drawing.Point(6, 136);
            this.labelHighlightAmount.Name = "labelHighlightAmount";
            this.labelHighlightAmount.Size = new System.Drawing.Size(77, 12);
            this.labelHighlightAmount.TabIndex = 6;
            this.labelHighlightAmount.Text = "高光数量(%)：";
            // 
            // lblHighlightAmount
            // 
            this.lblHighlightAmount.AutoSize = true;
            this.lblHighlightAmount.Location = new System.Drawing.Point(213, 136);
            this.lblHighlightAmount.Name = "lblHighlightAmount";
            this.lblHighlightAmount.Size = new System.Drawing.Size(17, 12);
            this.lblHighlightAmount.TabIndex = 7;
            this.lblHighlightAmount.Text = "0";
            // 
            // HighlightAmount
            // 
            this.HighlightAmount.AutoSize = false;
            this.HighlightAmount.LargeChange = 2;
            this.HighlightAmount.Location = new System.Drawing.Point(8, 156);
            this.HighlightAmount.Maximum = 100;
            this.HighlightAmount.Minimum = 0;
            this.HighlightAmount.Name = "HighlightAmount";
            this.HighlightAmount.Size = new System.Drawing.Size(250, 26);
            this.HighlightAmount.TabIndex = 8;
            this.HighlightAmount.TickFrequency = 0;
            this.HighlightAmount.Value = 0;
            this.HighlightAmount.Scroll += new System.EventHandler(this.HighlightAmount_Scroll);
            // 
            // labelHighlightTone
            // 
            this.labelHighlightTone.AutoSize = true;
            this.labelHighlightTone.Location = new System.Drawing.Point(6, 191);
            this.labelHighlightTone.Name = "labelHighlightTone";
            this.labelHighlightTone.Size = new System.Drawing.Size(77, 12);
            this.labelHighlightTone.TabIndex = 9;
            this.labelHighlightTone.Text = "高光色调宽度(%)：";
            // 
            // lblHighlightTone
            // 
            this.lblHighlightTone.AutoSize = true;
            this.lblHighlightTone.Location = new System.Drawing.Point(213, 191);
            this.lblHighlightTone.Name = "lblHighlightTone";
            this.lblHighlightTone.Size = new System.Drawing.Size(17, 12);
            this.lblHighlightTone.TabIndex = 10;
            this.lblHighlightTone.Text = "50";
            // 
            // HighlightTone
            // 
            this.HighlightTone.AutoSize = false;
            this.HighlightTone.LargeChange = 2;
            this.HighlightTone.Location = new System.Drawing.Point(8, 211);
            this.HighlightTone.Maximum = 100;
            this.HighlightTone.Minimum = 0;
            this.HighlightTone.Name = "HighlightTone";
            this.HighlightTone.Size = new System.Drawing.Size(250, 26);
            this.HighlightTone.TabIndex = 11;
            this.HighlightTone.TickFrequency = 0;
            this.HighlightTone.Value = 50;
            this.HighlightTone.Scroll += new System.EventHandler(this.HighlightTone_Scroll);
            // 
            // labelRadius
            // 
            this.labelRadius.AutoSize = true;
            this.labelRadius.Location = new System.Drawing.Point(6, 246);
            this.labelRadius.Name = "labelRadius";
            this.labelRadius.Size = new System.Drawing.Size(77, 12);
            this.labelRadius.TabIndex = 12;
            this.labelRadius.Text = "半径：";
            // 
            // lblRadius
            // 
            this.lblRadius.AutoSize = true;
            this.lblRadius.Location = new System.Drawing.Point(213, 246);
            this.lblRadius.Name = "lblRadius";
            this.lblRadius.Size = new System.Drawing.Size(17, 12);
            this.lblRadius.TabIndex = 13;
            this.lblRadius.Text = "30";
            // 
            // Radius
            // 
            this.Radius.AutoSize = false;
            this.Radius.LargeChange = 2;
            this.Radius.Location = new System.Drawing.Point(8, 266);
            this.Radius.Maximum = 100;
            this.Radius.Minimum = 0;
            this.Radius.Name = "Radius";
            this.Radius.Size = new System.Drawing.Size(250, 26);
            this.Radius.TabIndex = 14;
            this.Radius.TickFrequency = 0;
            this.Radius.Value = 30;
            this.Radius.Scroll += new System.EventHandler(this.Radius_Scroll);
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
            // ShadowAndHighlightDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 330);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShadowAndHighlightDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "暗调高光";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShadowAndHighlightDialog_FormClosing);
            this.Load += new System.EventHandler(this.ShadowAndHighlightDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ShadowTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HighlightAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HighlightTone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label labelShadowAmount;
        private System.Windows.Forms.Label lblShadowAmount;
        private System.Windows.Forms.TrackBar ShadowAmount;
        private System.Windows.Forms.Label labelShadowTone;
        private System.Windows.Forms.Label lblShadowTone;
        private System.Windows.Forms.TrackBar ShadowTone;
        private System.Windows.Forms.Label labelHighlightAmount;
        private System.Windows.Forms.Label lblHighlightAmount;
        private System.Windows.Forms.TrackBar HighlightAmount;
        private System.Windows.Forms.Label labelHighlightTone;
        private System.Windows.Forms.Label lblHighlightTone;
        private System.Windows.Forms.TrackBar HighlightTone;
        private System.Windows.Forms.Label labelRadius;
        private System.Windows.Forms.Label lblRadius;
        private System.Windows.Forms.TrackBar Radius;
        private System.Windows.Forms.CheckBox ChkPreview;
    }
}
