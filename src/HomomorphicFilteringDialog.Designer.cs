namespace Demo
{
    public partial class HomomorphicFilteringDialog
    {
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.TrackBar Sigma;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar High;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ChkPreview;
        private System.Windows.Forms.TrackBar Low;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar C;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblc;
        private System.Windows.Forms.Label lbllow;
        private System.Windows.Forms.Label lblhigh;
        private System.Windows.Forms.Label lblsigma;

        /// <summary>
        /// 必要的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 必须用到的清理。
        /// </summary>
        /// <param name="disposing">托管资源清理为真，否则为假。</param>
        protected override void Dispose(bool disposing)
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose( );
            }

             base.Dispose( disposing );
        }

        /// <summary>
        /// Windows Form Designer generated code.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.lblc = new System.Windows.Forms.Label();
            this.lbllow = new System.Windows.Forms.Label();
            this.lblhigh = new System.Windows.Forms.Label();
            this.lblsigma = new System.Windows.Forms.Label();
            this.C = new System.Windows.Forms.TrackBar();
            this.label4 = new System.Windows.Forms.Label();
            this.Low = new System.Windows.Forms.TrackBar();
            this.label3 = new System.Windows.Forms.Label();
            this.High = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.Sigma = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Low)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.High)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sigma)).BeginInit();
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
            this.groupBox.Controls.Add(this.lblc);
            this.groupBox.Controls.Add(this.lbllow);
            this.groupBox.Controls.Add(this.lblhigh);
            this.groupBox.Controls.Add(this.lblsigma);
            this.groupBox.Controls.Add(this.C);
            this.groupBox.Controls.Add(this.label4);
            this.groupBox.Controls.Add(this.Low);
            this.groupBox.Controls.Add(this.label3);
            this.groupBox.Controls.Add(this.High);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.Sigma);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(265, 269);
            this.groupBox.TabIndex = 16;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // lblc
            // 
            this.lblc.AutoSize = true;
            this.lblc.Location = new System.Drawing.Point(213, 207);
            this.lblc.Name = "lblc";
            this.lblc.Size = new System.Drawing.Size(23, 12);
            this.lblc.TabIndex = 17;
            this.lblc.Text = "0.1";
            // 
            // lbllow
            // 
            this.lbllow.AutoSize = true;
            this.lbllow.Location = new System.Drawing.Point(213, 142);
            this.lbllow.Name = "lbllow";
            this.lbllow.Size = new System.Drawing.Size(23, 12);
            this.lbllow.TabIndex = 16;
            this.lbllow.Text = "0.2";
            // 
            // lblhigh
            // 
            this.lblhigh.AutoSize = true;
            this.lblhigh.Location = new System.Drawing.Point(213, 84);
            this.lblhigh.Name = "lblhigh";
            this.lblhigh.Size = new System.Drawing.Size(23, 12);
            this.lblhigh.TabIndex = 15;
            this.lblhigh.Text = "2.0";
            // 
            // lblsigma
            // 
            this.lblsigma.AutoSize = true;
            this.lblsigma.Location = new System.Drawing.Point(213, 29);
            this.lblsigma.Name = "lblsigma";
            this.lblsigma.Size = new System.Drawing.Size(23, 12);
            this.lblsigma.TabIndex = 14;
            this.lblsigma.Text = "512";
            // 
            // C
            // 
            this.C.AutoSize = false;
            this.C.LargeChange = 2;
            this.C.Location = new System.Drawing.Point(8, 221);
            this.C.Maximum = 300;
            this.C.Minimum = 1;
            this.C.Name = "C";
            this.C.Size = new System.Drawing.Size(250, 26);
            this.C.TabIndex = 13;
            this.C.TickFrequency = 0;
            this.C.Value = 10;
            this.C.Scroll += new System.EventHandler(this.C_Scroll);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 196);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "C:";
            // 
            // Low
            // 
            this.Low.AutoSize = false;
            this.Low.LargeChange = 2;
            this.Low.Location = new System.Drawing.Point(6, 167);
            this.Low.Maximum = 100;
            this.Low.Name = "Low";
            this.Low.Size = new System.Drawing.Size(250, 26);
            this.Low.TabIndex = 10;
            this.Low.TickFrequency = 0;
            this.Low.Value = 20;
            this.Low.Scroll += new System.EventHandler(this.Low_Scroll);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 142);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "Low:";
            // 
            // High
            // 
            this.High.AutoSize = false;
            this.High.LargeChange = 2;
            this.High.Location = new System.Drawing.Point(8, 111);
            this.High.Maximum = 1000;
            this.High.Minimum = 100;
            this.High.Name = "High";
            this.High.Size = new System.Drawing.Size(250, 26);
            this.High.TabIndex = 7;
            this.High.TickFrequency = 0;
            this.High.Value = 200;
            this.High.Scroll += new System.EventHandler(this.High_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "High：";
            // 
            // Sigma
            // 
            this.Sigma.AutoSize = false;
            this.Sigma.LargeChange = 2;
            this.Sigma.Location = new System.Drawing.Point(8, 55);
            this.Sigma.Maximum = 1000;
            this.Sigma.Minimum = 100;
            this.Sigma.Name = "Sigma";
            this.Sigma.Size = new System.Drawing.Size(250, 26);
            this.Sigma.TabIndex = 3;
            this.Sigma.TickFrequency = 0;
            this.Sigma.Value = 512;
            this.Sigma.Scroll += new System.EventHandler(this.Sigma_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "Sigma：";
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
            // HomomorphicFilteringDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 292);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HomomorphicFilteringDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "同态滤波";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HazeRemovalBasedOnDarkChannelPriorDialog_FormClosing);
            this.Load += new System.EventHandler(this.HazeRemovalBasedOnDarkChannelPriorDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Low)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.High)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Sigma)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
