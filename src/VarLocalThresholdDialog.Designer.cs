namespace Demo
{
    partial class VarLocalThresholdDialog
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
            this.labelStdDevScale = new System.Windows.Forms.Label();
            this.lblStdDevScale = new System.Windows.Forms.Label();
            this.StdDevScale = new System.Windows.Forms.TrackBar();
            this.labelMinStdDev = new System.Windows.Forms.Label();
            this.lblMinStdDev = new System.Windows.Forms.Label();
            this.MinStdDev = new System.Windows.Forms.TrackBar();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.StdDevScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinStdDev)).BeginInit();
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
            this.groupBox.Controls.Add(this.labelStdDevScale);
            this.groupBox.Controls.Add(this.lblStdDevScale);
            this.groupBox.Controls.Add(this.StdDevScale);
            this.groupBox.Controls.Add(this.labelMinStdDev);
            this.groupBox.Controls.Add(this.lblMinStdDev);
            this.groupBox.Controls.Add(this.MinStdDev);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(265, 195);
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
            // labelStdDevScale
            // 
            this.labelStdDevScale.AutoSize = true;
            this.labelStdDevScale.Location = new System.Drawing.Point(6, 81);
            this.labelStdDevScale.Name = "labelStdDevScale";
            this.labelStdDevScale.Size = new System.Drawing.Size(77, 12);
            this.labelStdDevScale.TabIndex = 3;
            this.labelStdDevScale.Text = "标准差系数：";
            // 
            // lblStdDevScale
            // 
            this.lblStdDevScale.AutoSize = true;
            this.lblStdDevScale.Location = new System.Drawing.Point(213, 81);
            this.lblStdDevScale.Name = "lblStdDevScale";
            this.lblStdDevScale.Size = new System.Drawing.Size(17, 12);
            this.lblStdDevScale.TabIndex = 4;
            this.lblStdDevScale.Text = "0.20";
            // 
            // StdDevScale
            // 
            this.StdDevScale.AutoSize = false;
            this.StdDevScale.LargeChange = 2;
            this.StdDevScale.Location = new System.Drawing.Point(8, 101);
            this.StdDevScale.Maximum = 300;
            this.StdDevScale.Minimum = 0;
            this.StdDevScale.Name = "StdDevScale";
            this.StdDevScale.Size = new System.Drawing.Size(250, 26);
            this.StdDevScale.TabIndex = 5;
            this.StdDevScale.TickFrequency = 0;
            this.StdDevScale.Value = 20;
            this.StdDevScale.Scroll += new System.EventHandler(this.StdDevScale_Scroll);
            // 
            // labelMinStdDev
            // 
            this.labelMinStdDev.AutoSize = true;
            this.labelMinStdDev.Location = new System.Drawing.Point(6, 136);
            this.labelMinStdDev.Name = "labelMinStdDev";
            this.labelMinStdDev.Size = new System.Drawing.Size(77, 12);
            this.labelMinStdDev.TabIndex = 6;
            this.labelMinStdDev.Text = "最小标准差：";
            // 
            // lblMinStdDev
            // 
            this.lblMinStdDev.AutoSize = true;
            this.lblMinStdDev.Location = new System.Drawing.Point(213, 136);
            this.lblMinStdDev.Name = "lblMinStdDev";
            this.lblMinStdDev.Size = new System.Drawing.Size(17, 12);
            this.lblMinStdDev.TabIndex = 7;
            this.lblMinStdDev.Text = "2";
            // 
            // MinStdDev
            // 
            this.MinStdDev.AutoSize = false;
            this.MinStdDev.LargeChange = 2;
            this.MinStdDev.Location = new System.Drawing.Point(8, 156);
            this.MinStdDev.Maximum = 100;
            this.MinStdDev.Minimum = 0;
            this.MinStdDev.Name = "MinStdDev";
            this.MinStdDev.Size = new System.Drawing.Size(250, 26);
            this.MinStdDev.TabIndex = 8;
            this.MinStdDev.TickFrequency = 0;
            this.MinStdDev.Value = 2;
            this.MinStdDev.Scroll += new System.EventHandler(this.MinStdDev_Scroll);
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
            // VarLocalThresholdDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 220);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VarLocalThresholdDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Var Threshold";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VarLocalThresholdDialog_FormClosing);
            this.Load += new System.EventHandler(this.VarLocalThresholdDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.StdDevScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MinStdDev)).EndInit();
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
        private System.Windows.Forms.Label labelStdDevScale;
        private System.Windows.Forms.Label lblStdDevScale;
        private System.Windows.Forms.TrackBar StdDevScale;
        private System.Windows.Forms.Label labelMinStdDev;
        private System.Windows.Forms.Label lblMinStdDev;
        private System.Windows.Forms.TrackBar MinStdDev;
        private System.Windows.Forms.CheckBox ChkPreview;
    }
}
