namespace Demo
{
    partial class FrmMiscDialog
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
            this.label1 = new System.Windows.Forms.Label();
            this.CmbVectorV = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CmbVectorH = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblRadius = new System.Windows.Forms.Label();
            this.Radius = new System.Windows.Forms.TrackBar();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).BeginInit();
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
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Controls.Add(this.CmbVectorV);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.CmbVectorH);
            this.groupBox.Controls.Add(this.label3);
            this.groupBox.Controls.Add(this.lblRadius);
            this.groupBox.Controls.Add(this.Radius);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(265, 150);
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
            this.label1.TabIndex = 0;
            this.label1.Text = "垂直向量：";
            // 
            // CmbVectorV
            // 
            this.CmbVectorV.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbVectorV.Items.AddRange(new object[] { "L5 (Level)", "E5 (Edge)", "S5 (Spot)", "R5 (Ripple)", "W5 (Wave)" });
            this.CmbVectorV.Location = new System.Drawing.Point(123, 26);
            this.CmbVectorV.Name = "CmbVectorV";
            this.CmbVectorV.Size = new System.Drawing.Size(123, 20);
            this.CmbVectorV.TabIndex = 1;
            this.CmbVectorV.SelectedIndexChanged += new System.EventHandler(this.CmbVector_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "水平向量：";
            // 
            // CmbVectorH
            // 
            this.CmbVectorH.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbVectorH.Items.AddRange(new object[] { "L5 (Level)", "E5 (Edge)", "S5 (Spot)", "R5 (Ripple)", "W5 (Wave)" });
            this.CmbVectorH.Location = new System.Drawing.Point(123, 59);
            this.CmbVectorH.Name = "CmbVectorH";
            this.CmbVectorH.Size = new System.Drawing.Size(123, 20);
            this.CmbVectorH.TabIndex = 3;
            this.CmbVectorH.SelectedIndexChanged += new System.EventHandler(this.CmbVector_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 95);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "能量半径：";
            // 
            // lblRadius
            // 
            this.lblRadius.AutoSize = true;
            this.lblRadius.Location = new System.Drawing.Point(213, 95);
            this.lblRadius.Name = "lblRadius";
            this.lblRadius.Size = new System.Drawing.Size(11, 12);
            this.lblRadius.TabIndex = 5;
            this.lblRadius.Text = "7";
            // 
            // Radius
            // 
            this.Radius.AutoSize = false;
            this.Radius.LargeChange = 2;
            this.Radius.Location = new System.Drawing.Point(8, 115);
            this.Radius.Maximum = 30;
            this.Radius.Minimum = 1;
            this.Radius.Name = "Radius";
            this.Radius.Size = new System.Drawing.Size(250, 26);
            this.Radius.TabIndex = 6;
            this.Radius.TickFrequency = 0;
            this.Radius.Value = 7;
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
            this.ChkPreview.TabIndex = 17;
            this.ChkPreview.Text = "预览";
            this.ChkPreview.UseVisualStyleBackColor = true;
            this.ChkPreview.CheckedChanged += new System.EventHandler(this.ChkPreview_CheckedChanged);
            // 
            // FrmMiscDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(374, 175);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmMiscDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmMiscDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMiscDialog_FormClosing);
            this.Load += new System.EventHandler(this.FrmMiscDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox CmbVectorV;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox CmbVectorH;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblRadius;
        private System.Windows.Forms.TrackBar Radius;
        private System.Windows.Forms.CheckBox ChkPreview;
    }
}
