namespace Demo
{
    partial class FrmLayerStyle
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmLayerStyle));
            this.panel1 = new System.Windows.Forms.Panel();
            this.Chk_TY = new System.Windows.Forms.CheckBox();
            this.Chk_WFG = new System.Windows.Forms.CheckBox();
            this.Chk_TADJ = new System.Windows.Forms.CheckBox();
            this.Chk_JBDJ = new System.Windows.Forms.CheckBox();
            this.Chk_YSDJ = new System.Windows.Forms.CheckBox();
            this.Chk_NFG = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Chk_XMFD = new System.Windows.Forms.CheckBox();
            this.Chk_NYY = new System.Windows.Forms.CheckBox();
            this.CHK_MB = new System.Windows.Forms.CheckBox();
            this.Chk_GZ = new System.Windows.Forms.CheckBox();
            this.CmdOk = new System.Windows.Forms.Button();
            this.CmdCancel = new System.Windows.Forms.Button();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.GP_MB_JG = new System.Windows.Forms.GroupBox();
            this.Noise_MB = new System.Windows.Forms.NumericUpDown();
            this.TB_Noise_MB = new System.Windows.Forms.TrackBar();
            this.label73 = new System.Windows.Forms.Label();
            this.CmbContour_MB = new System.Windows.Forms.ComboBox();
            this.label74 = new System.Windows.Forms.Label();
            this.label75 = new System.Windows.Forms.Label();
            this.TB_Soft_MB = new System.Windows.Forms.TrackBar();
            this.Soft_MB = new System.Windows.Forms.NumericUpDown();
            this.label76 = new System.Windows.Forms.Label();
            this.Rad_Edge_MB = new System.Windows.Forms.RadioButton();
            this.Rad_Center_MB = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.TB_Opaciyt_MB = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.TB_Size_MB = new System.Windows.Forms.TrackBar();
            this.CmbPos_MB = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.Size_MB = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.Opacity_MB = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.CmbBlendMode_MB = new System.Windows.Forms.ComboBox();
            this.label20 = new System.Windows.Forms.Label();
            this.GP_MB_TC = new System.Windows.Forms.GroupBox();
            this.PicColor_MB = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CmbFill_MB = new System.Windows.Forms.ComboBox();
            this.GP_NYY_JG = new System.Windows.Forms.GroupBox();
            this.Noise_NYY = new System.Windows.Forms.NumericUpDown();
            this.TB_Noise_NYY = new System.Windows.Forms.TrackBar();
            this.label78 = new System.Windows.Forms.Label();
            this.CmbContour_NYY = new System.Windows.Forms.ComboBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.Size_NYY = new System.Windows.Forms.NumericUpDown();
            this.TB_Size_NYY = new System.Windows.Forms.TrackBar();
            this.label26 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.Choke_NYY = new System.Windows.Forms.NumericUpDown();
            this.TB_Choke_NYY = new System.Windows.Forms.TrackBar();
            this.label24 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.Distance_NYY = new System.Windows.Forms.NumericUpDown();
            this.TB_Distance_NYY = new System.Windows.Forms.TrackBar();
            this.label21 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.Angle_NYY = new System.Windows.Forms.NumericUpDown();
            this.TB_Angle_NYY = new System.Windows.Forms.TrackBar();
            this.label17 = new System.Windows.Forms.Label();
            this.TB_Opaciyt_NYY = new System.Windows.Forms.TrackBar();
            this.label6 = new System.Windows.Forms.Label();
            this.Opacity_NYY = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.PicColor_NYY = new System.Windows.Forms.PictureBox();
            this.CmbBlendMode_NYY = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.GP_GZ = new System.Windows.Forms.GroupBox();
            this.ChkInvert_GZ = new System.Windows.Forms.CheckBox();
            this.CmbContour_GZ = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.Size_GZ = new System.Windows.Forms.NumericUpDown();
            this.TB_Size_GZ = new System.Windows.Forms.TrackBar();
            this.label9 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.Distance_GZ = new System.Windows.Forms.NumericUpDown();
            this.TB_Distance_GZ = new System.Windows.Forms.TrackBar();
            this.label14 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.Angle_GZ = new System.Windows.Forms.NumericUpDown();
            this.TB_Angle_GZ = new System.Windows.Forms.TrackBar();
            this.label29 = new System.Windows.Forms.Label();
            this.TB_Opacity_GZ = new System.Windows.Forms.TrackBar();
            this.label30 = new System.Windows.Forms.Label();
            this.Opacity_GZ = new System.Windows.Forms.NumericUpDown();
            this.label31 = new System.Windows.Forms.Label();
            this.PicColor_GZ = new System.Windows.Forms.PictureBox();
            this.CmbBlendMode_GZ = new System.Windows.Forms.ComboBox();
            this.label32 = new System.Windows.Forms.Label();
            this.GP_Frame = new System.Windows.Forms.GroupBox();
            this.GP_XMFD = new System.Windows.Forms.GroupBox();
            this.label72 = new System.Windows.Forms.Label();
            this.TB_SoftenSize_XMFD = new System.Windows.Forms.TrackBar();
            this.SoftenSize_XMFD = new System.Windows.Forms.NumericUpDown();
            this.label71 = new System.Windows.Forms.Label();
            this.label69 = new System.Windows.Forms.Label();
            this.TB_Opacity_XMFD_S = new System.Windows.Forms.TrackBar();
            this.Opacity_XMFD_S = new System.Windows.Forms.NumericUpDown();
            this.label70 = new System.Windows.Forms.Label();
            this.CmbBlendMode_XMFD_S = new System.Windows.Forms.ComboBox();
            this.label67 = new System.Windows.Forms.Label();
            this.TB_Opacity_XMFD_H = new System.Windows.Forms.TrackBar();
            this.Opacity_XMFD_H = new System.Windows.Forms.NumericUpDown();
            this.label68 = new System.Windows.Forms.Label();
            this.CmbBlendMode_XMFD_H = new System.Windows.Forms.ComboBox();
            this.label65 = new System.Windows.Forms.Label();
            this.Depth_XMFD = new System.Windows.Forms.NumericUpDown();
            this.TB_Depth_XMFD = new System.Windows.Forms.TrackBar();
            this.label66 = new System.Windows.Forms.Label();
            this.PicShadow_XFMD = new System.Windows.Forms.PictureBox();
            this.label64 = new System.Windows.Forms.Label();
            this.PicHighlight_XMFD = new System.Windows.Forms.PictureBox();
            this.label63 = new System.Windows.Forms.Label();
            this.label57 = new System.Windows.Forms.Label();
            this.Height_XMFD = new System.Windows.Forms.NumericUpDown();
            this.TB_Height_XMFD = new System.Windows.Forms.TrackBar();
            this.label59 = new System.Windows.Forms.Label();
            this.label61 = new System.Windows.Forms.Label();
            this.Angle_XMFD = new System.Windows.Forms.NumericUpDown();
            this.TB_Angle_XMFD = new System.Windows.Forms.TrackBar();
            this.label62 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.TB_Size_XFMD = new System.Windows.Forms.TrackBar();
            this.Size_XMFD = new System.Windows.Forms.NumericUpDown();
            this.label60 = new System.Windows.Forms.Label();
            this.GP_TA = new System.Windows.Forms.GroupBox();
            this.Zoom_TA = new System.Windows.Forms.NumericUpDown();
            this.TB_Zoom_TA = new System.Windows.Forms.TrackBar();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.TB_Opacity_TA = new System.Windows.Forms.TrackBar();
            this.Opacity_TA = new System.Windows.Forms.NumericUpDown();
            this.label45 = new System.Windows.Forms.Label();
            this.PicPattern_TA = new System.Windows.Forms.PictureBox();
            this.CmbBlendMode_TA = new System.Windows.Forms.ComboBox();
            this.label46 = new System.Windows.Forms.Label();
            this.GP_YS = new System.Windows.Forms.GroupBox();
            this.TB_Opacity_YS = new System.Windows.Forms.TrackBar();
            this.Opacity_YS = new System.Windows.Forms.NumericUpDown();
            this.label43 = new System.Windows.Forms.Label();
            this.PicColor_YS = new System.Windows.Forms.PictureBox();
            this.CmbBlendMode_YS = new System.Windows.Forms.ComboBox();
            this.label44 = new System.Windows.Forms.Label();
            this.GP_TY_JG = new System.Windows.Forms.GroupBox();
            this.Noise_TY = new System.Windows.Forms.NumericUpDown();
            this.TB_Noise_TY = new System.Windows.Forms.TrackBar();
            this.label77 = new System.Windows.Forms.Label();
            this.CmbContour_TY = new System.Windows.Forms.ComboBox();
            this.GP_JB = new System.Windows.Forms.GroupBox();
            this.CmbGradientStyle_JB = new System.Windows.Forms.ComboBox();
            this.label56 = new System.Windows.Forms.Label();
            this.label55 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.Angle_JB = new System.Windows.Forms.NumericUpDown();
            this.TB_Angle_JB = new System.Windows.Forms.TrackBar();
            this.label54 = new System.Windows.Forms.Label();
            this.ChkInvert_JB = new System.Windows.Forms.CheckBox();
            this.CmbGradient_JB = new System.Windows.Forms.ComboBox();
            this.Zoom_JB = new System.Windows.Forms.NumericUpDown();
            this.TB_Zoom_JB = new System.Windows.Forms.TrackBar();
            this.label49 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.TB_Opacity_JB = new System.Windows.Forms.TrackBar();
            this.Opacity_JB = new System.Windows.Forms.NumericUpDown();
            this.label51 = new System.Windows.Forms.Label();
            this.CmbBlendMode_JB = new System.Windows.Forms.ComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.Size_TY = new System.Windows.Forms.NumericUpDown();
            this.TB_Size_TY = new System.Windows.Forms.TrackBar();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.Choke_TY = new System.Windows.Forms.NumericUpDown();
            this.TB_Choke_TY = new System.Windows.Forms.TrackBar();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.Distance_TY = new System.Windows.Forms.NumericUpDown();
            this.TB_Distance_TY = new System.Windows.Forms.TrackBar();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.Angle_TY = new System.Windows.Forms.NumericUpDown();
            this.TB_Angle_TY = new System.Windows.Forms.TrackBar();
            this.label39 = new System.Windows.Forms.Label();
            this.TB_Opacity_TY = new System.Windows.Forms.TrackBar();
            this.label40 = new System.Windows.Forms.Label();
            this.Opacity_TY = new System.Windows.Forms.NumericUpDown();
            this.label41 = new System.Windows.Forms.Label();
            this.PicColor_TY = new System.Windows.Forms.PictureBox();
            this.CmbBlendMode_TY = new System.Windows.Forms.ComboBox();
            this.label42 = new System.Windows.Forms.Label();
            this.ChkSoften = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.GP_MB_JG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Noise_MB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Noise_MB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Soft_MB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Soft_MB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opaciyt_MB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Size_MB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Size_MB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_MB)).BeginInit();
            this.GP_MB_TC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor_MB)).BeginInit();
            this.GP_NYY_JG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Noise_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Noise_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Size_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Size_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Choke_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Choke_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Distance_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Distance_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Angle_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Angle_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opaciyt_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_NYY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor_NYY)).BeginInit();
            this.GP_GZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Size_GZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Size_GZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Distance_GZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Distance_GZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Angle_GZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Angle_GZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_GZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_GZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor_GZ)).BeginInit();
            this.GP_Frame.SuspendLayout();
            this.GP_XMFD.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TB_SoftenSize_XMFD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SoftenSize_XMFD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_XMFD_S)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_XMFD_S)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_XMFD_H)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_XMFD_H)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Depth_XMFD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Depth_XMFD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicShadow_XFMD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicHighlight_XMFD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Height_XMFD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Height_XMFD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Angle_XMFD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Angle_XMFD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Size_XFMD)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Size_XMFD)).BeginInit();
            this.GP_TA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Zoom_TA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Zoom_TA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_TA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_TA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicPattern_TA)).BeginInit();
            this.GP_YS.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_YS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_YS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor_YS)).BeginInit();
            this.GP_TY_JG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Noise_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Noise_TY)).BeginInit();
            this.GP_JB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Angle_JB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Angle_JB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Zoom_JB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Zoom_JB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_JB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_JB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Size_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Size_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Choke_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Choke_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Distance_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Distance_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Angle_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Angle_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_TY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor_TY)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.Chk_TY);
            this.panel1.Controls.Add(this.Chk_WFG);
            this.panel1.Controls.Add(this.Chk_TADJ);
            this.panel1.Controls.Add(this.Chk_JBDJ);
            this.panel1.Controls.Add(this.Chk_YSDJ);
            this.panel1.Controls.Add(this.Chk_NFG);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.Chk_XMFD);
            this.panel1.Controls.Add(this.Chk_NYY);
            this.panel1.Controls.Add(this.CHK_MB);
            this.panel1.Controls.Add(this.Chk_GZ);
            this.panel1.Location = new System.Drawing.Point(7, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(96, 383);
            this.panel1.TabIndex = 0;
            // 
            // Chk_TY
            // 
            this.Chk_TY.Location = new System.Drawing.Point(5, 273);
            this.Chk_TY.Name = "Chk_TY";
            this.Chk_TY.Size = new System.Drawing.Size(80, 16);
            this.Chk_TY.TabIndex = 70;
            this.Chk_TY.Text = "投影";
            this.Chk_TY.UseVisualStyleBackColor = true;
            this.Chk_TY.CheckedChanged += new System.EventHandler(this.Chk_TY_CheckedChanged);
            // 
            // Chk_WFG
            // 
            this.Chk_WFG.Enabled = false;
            this.Chk_WFG.Location = new System.Drawing.Point(5, 247);
            this.Chk_WFG.Name = "Chk_WFG";
            this.Chk_WFG.Size = new System.Drawing.Size(80, 16);
            this.Chk_WFG.TabIndex = 69;
            this.Chk_WFG.Text = "外发光";
            this.Chk_WFG.UseVisualStyleBackColor = true;
            // 
            // Chk_TADJ
            // 
            this.Chk_TADJ.Location = new System.Drawing.Point(5, 221);
            this.Chk_TADJ.Name = "Chk_TADJ";
            this.Chk_TADJ.Size = new System.Drawing.Size(80, 16);
            this.Chk_TADJ.TabIndex = 68;
            this.Chk_TADJ.Text = "图案叠加";
            this.Chk_TADJ.UseVisualStyleBackColor = true;
            this.Chk_TADJ.CheckedChanged += new System.EventHandler(this.Chk_TADJ_CheckedChanged);
            // 
            // Chk_JBDJ
            // 
            this.Chk_JBDJ.Location = new System.Drawing.Point(5, 195);
            this.Chk_JBDJ.Name = "Chk_JBDJ";
            this.Chk_JBDJ.Size = new System.Drawing.Size(80, 16);
            this.Chk_JBDJ.TabIndex = 67;
            this.Chk_JBDJ.Text = "渐变叠加";
            this.Chk_JBDJ.UseVisualStyleBackColor = true;
            this.Chk_JBDJ.CheckedChanged += new System.EventHandler(this.Chk_JBDJ_CheckedChanged);
            // 
            // Chk_YSDJ
            // 
            this.Chk_YSDJ.Location = new System.Drawing.Point(5, 169);
            this.Chk_YSDJ.Name = "Chk_YSDJ";
            this.Chk_YSDJ.Size = new System.Drawing.Size(80, 16);
            this.Chk_YSDJ.TabIndex = 66;
            this.Chk_YSDJ.Text = "颜色叠加";
            this.Chk_YSDJ.UseVisualStyleBackColor = true;
            this.Chk_YSDJ.CheckedChanged += new System.EventHandler(this.Chk_YSDJ_CheckedChanged);
            // 
            // Chk_NFG
            // 
            this.Chk_NFG.Enabled = false;
            this.Chk_NFG.Location = new System.Drawing.Point(5, 117);
            this.Chk_NFG.Name = "Chk_NFG";
            this.Chk_NFG.Size = new System.Drawing.Size(80, 16);
            this.Chk_NFG.TabIndex = 65;
            this.Chk_NFG.Text = "内发光";
            this.Chk_NFG.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(3, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 12);
            this.label1.TabIndex = 64;
            this.label1.Text = "混合选项:默认";
            // 
            // Chk_XMFD
            // 
            this.Chk_XMFD.Checked = true;
            this.Chk_XMFD.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Chk_XMFD.Location = new System.Drawing.Point(5, 38);
            this.Chk_XMFD.Name = "Chk_XMFD";
            this.Chk_XMFD.Size = new System.Drawing.Size(90, 17);
            this.Chk_XMFD.TabIndex = 63;
            this.Chk_XMFD.Text = "斜面和浮雕";
            this.Chk_XMFD.UseVisualStyleBackColor = true;
            this.Chk_XMFD.CheckedChanged += new System.EventHandler(this.Chk_XMFD_CheckedChanged);
            // 
            // Chk_NYY
            // 
            this.Chk_NYY.Location = new System.Drawing.Point(5, 91);
            this.Chk_NYY.Name = "Chk_NYY";
            this.Chk_NYY.Size = new System.Drawing.Size(80, 16);
            this.Chk_NYY.TabIndex = 60;
            this.Chk_NYY.Text = "内阴影";
            this.Chk_NYY.UseVisualStyleBackColor = true;
            this.Chk_NYY.CheckedChanged += new System.EventHandler(this.Chk_NYY_CheckedChanged);
            // 
            // CHK_MB
            // 
            this.CHK_MB.BackColor = System.Drawing.SystemColors.Control;
            this.CHK_MB.Location = new System.Drawing.Point(5, 65);
            this.CHK_MB.Name = "CHK_MB";
            this.CHK_MB.Size = new System.Drawing.Size(80, 16);
            this.CHK_MB.TabIndex = 61;
            this.CHK_MB.Text = "描边";
            this.CHK_MB.UseVisualStyleBackColor = false;
            this.CHK_MB.CheckedChanged += new System.EventHandler(this.CHK_MB_CheckedChanged);
            // 
            // Chk_GZ
            // 
            this.Chk_GZ.Location = new System.Drawing.Point(5, 143);
            this.Chk_GZ.Name = "Chk_GZ";
            this.Chk_GZ.Size = new System.Drawing.Size(80, 16);
            this.Chk_GZ.TabIndex = 62;
            this.Chk_GZ.Text = "光泽";
            this.Chk_GZ.UseVisualStyleBackColor = true;
            this.Chk_GZ.CheckedChanged += new System.EventHandler(this.Chk_GZ_CheckedChanged);
            // 
            // CmdOk
            // 
            this.CmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.CmdOk.Location = new System.Drawing.Point(445, 34);
            this.CmdOk.Name = "CmdOk";
            this.CmdOk.Size = new System.Drawing.Size(74, 28);
            this.CmdOk.TabIndex = 2;
            this.CmdOk.Text = "确 定";
            this.CmdOk.UseVisualStyleBackColor = true;
            // 
            // CmdCancel
            // 
            this.CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CmdCancel.Location = new System.Drawing.Point(445, 77);
            this.CmdCancel.Name = "CmdCancel";
            this.CmdCancel.Size = new System.Drawing.Size(74, 28);
            this.CmdCancel.TabIndex = 3;
            this.CmdCancel.Text = "取 消";
            this.CmdCancel.UseVisualStyleBackColor = true;
            this.CmdCancel.Click += new System.EventHandler(this.CmdCancel_Click);
            // 
            // ChkPreview
            // 
            this.ChkPreview.AutoSize = true;
            this.ChkPreview.Checked = true;
            this.ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkPreview.Location = new System.Drawing.Point(452, 124);
            this.ChkPreview.Name = "ChkPreview";
            this.ChkPreview.Size = new System.Drawing.Size(48, 16);
            this.ChkPreview.TabIndex = 4;
            this.ChkPreview.Text = "预览";
            this.ChkPreview.UseVisualStyleBackColor = true;
            this.ChkPreview.CheckedChanged += new System.EventHandler(this.ChkPreview_CheckedChanged);
            // 
            // GP_MB_JG
            // 
            this.GP_MB_JG.Controls.Add(this.Noise_MB);
            this.GP_MB_JG.Controls.Add(this.TB_Noise_MB);
            this.GP_MB_JG.Controls.Add(this.label73);
            this.GP_MB_JG.Controls.Add(this.CmbContour_MB);
            this.GP_MB_JG.Controls.Add(this.label74);
            this.GP_MB_JG.Controls.Add(this.label75);
            this.GP_MB_JG.Controls.Add(this.TB_Soft_MB);
            this.GP_MB_JG.Controls.Add(this.Soft_MB);
            this.GP_MB_JG.Controls.Add(this.label76);
            this.GP_MB_JG.Controls.Add(this.Rad_Edge_MB);
            this.GP_MB_JG.Controls.Add(this.Rad_Center_MB);
            this.GP_MB_JG.Controls.Add(this.label3);
            this.GP_MB_JG.Controls.Add(this.TB_Opaciyt_MB);
            this.GP_MB_JG.Controls.Add(this.label2);
            this.GP_MB_JG.Controls.Add(this.TB_Size_MB);
            this.GP_MB_JG.Controls.Add(this.CmbPos_MB);
            this.GP_MB_JG.Controls.Add(this.label15);
            this.GP_MB_JG.Controls.Add(this.Size_MB);
            this.GP_MB_JG.Controls.Add(this.label16);
            this.GP_MB_JG.Controls.Add(this.Opacity_MB);
            this.GP_MB_JG.Controls.Add(this.label19);
            this.GP_MB_JG.Controls.Add(this.CmbBlendMode_MB);
            this.GP_MB_JG.Controls.Add(this.label20);
            this.GP_MB_JG.Location = new System.Drawing.Point(6, 30);
            this.GP_MB_JG.Name = "GP_MB_JG";
            this.GP_MB_JG.Size = new System.Drawing.Size(320, 241);
            this.GP_MB_JG.TabIndex = 44;
            this.GP_MB_JG.TabStop = false;
            this.GP_MB_JG.Text = " 结构 ";
            this.GP_MB_JG.Visible = false;
            this.GP_MB_JG.Enter += new System.EventHandler(this.GP_MB_JG_Enter);
            // 
            // Noise_MB
            // 
            this.Noise_MB.Location = new System.Drawing.Point(212, 209);
            this.Noise_MB.Name = "Noise_MB";
            this.Noise_MB.Size = new System.Drawing.Size(46, 21);
            this.Noise_MB.TabIndex = 102;
            this.Noise_MB.ValueChanged += new System.EventHandler(this.Noise_MB_ValueChanged);
            // 
            // TB_Noise_MB
            // 
            this.TB_Noise_MB.AutoSize = false;
            this.TB_Noise_MB.Location = new System.Drawing.Point(56, 208);
            this.TB_Noise_MB.Maximum = 100;
            this.TB_Noise_MB.Name = "TB_Noise_MB";
            this.TB_Noise_MB.Size = new System.Drawing.Size(150, 20);
            this.TB_Noise_MB.TabIndex = 101;
            this.TB_Noise_MB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Noise_MB.Scroll += new System.EventHandler(this.TB_Noise_MB_Scroll);
            // 
            // label73
            // 
            this.label73.AutoSize = true;
            this.label73.Location = new System.Drawing.Point(19, 211);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(41, 12);
            this.label73.TabIndex = 100;
            this.label73.Text = "噪音：";
            // 
            // CmbContour_MB
            // 
            this.CmbContour_MB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbContour_MB.FormattingEnabled = true;
            this.CmbContour_MB.Items.AddRange(new object[] {
            "线性",
            "锥形",
            "锥形-反转",
            "内凹-深",
            "内凹-浅",
            "高斯",
            "半圆",
            "环形"});
            this.CmbContour_MB.Location = new System.Drawing.Point(78, 177);
            this.CmbContour_MB.Name = "CmbContour_MB";
            this.CmbContour_MB.Size = new System.Drawing.Size(86, 20);
            this.CmbContour_MB.TabIndex = 99;
            this.CmbContour_MB.SelectedIndexChanged += new System.EventHandler(this.CmbContour_MB_SelectedIndexChanged);
            // 
            // label74
            // 
            this.label74.AutoSize = true;
            this.label74.Location = new System.Drawing.Point(19, 180);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(53, 12);
            this.label74.TabIndex = 98;
            this.label74.Text = "等高线：";
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(268, 150);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(29, 12);
            this.label75.TabIndex = 97;
            this.label75.Text = "像素";
            // 
            // TB_Soft_MB
            // 
            this.TB_Soft_MB.AutoSize = false;
            this.TB_Soft_MB.Location = new System.Drawing.Point(56, 148);
            this.TB_Soft_MB.Maximum = 20;
            this.TB_Soft_MB.Name = "TB_Soft_MB";
            this.TB_Soft_MB.Size = new System.Drawing.Size(150, 20);
            this.TB_Soft_MB.TabIndex = 96;
            this.TB_Soft_MB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Soft_MB.Scroll += new System.EventHandler(this.TB_Soft_MB_Scroll);
            // 
            // Soft_MB
            // 
            this.Soft_MB.Location = new System.Drawing.Point(212, 148);
            this.Soft_MB.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.Soft_MB.Name = "Soft_MB";
            this.Soft_MB.Size = new System.Drawing.Size(46, 21);
            this.Soft_MB.TabIndex = 95;
            this.Soft_MB.ValueChanged += new System.EventHandler(this.Soft_MB_ValueChanged);
            // 
            // label76
            // 
            this.label76.AutoSize = true;
            this.label76.Location = new System.Drawing.Point(19, 150);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(41, 12);
            this.label76.TabIndex = 94;
            this.label76.Text = "柔化：";
            // 
            // Rad_Edge_MB
            // 
            this.Rad_Edge_MB.AutoSize = true;
            this.Rad_Edge_MB.Checked = true;
            this.Rad_Edge_MB.Location = new System.Drawing.Point(250, 55);
            this.Rad_Edge_MB.Margin = new System.Windows.Forms.Padding(2);
            this.Rad_Edge_MB.Name = "Rad_Edge_MB";
            this.Rad_Edge_MB.Size = new System.Drawing.Size(47, 16);
            this.Rad_Edge_MB.TabIndex = 69;
            this.Rad_Edge_MB.TabStop = true;
            this.Rad_Edge_MB.Text = "边缘";
            this.Rad_Edge_MB.UseVisualStyleBackColor = true;
            this.Rad_Edge_MB.CheckedChanged += new System.EventHandler(this.Rad_Edge_MB_CheckedChanged);
            // 
            // Rad_Center_MB
            // 
            this.Rad_Center_MB.AutoSize = true;
            this.Rad_Center_MB.Location = new System.Drawing.Point(189, 55);
            this.Rad_Center_MB.Margin = new System.Windows.Forms.Padding(2);
            this.Rad_Center_MB.Name = "Rad_Center_MB";
            this.Rad_Center_MB.Size = new System.Drawing.Size(47, 16);
            this.Rad_Center_MB.TabIndex = 68;
            this.Rad_Center_MB.Text = "居中";
            this.Rad_Center_MB.UseVisualStyleBackColor = true;
            this.Rad_Center_MB.CheckedChanged += new System.EventHandler(this.Rad_Center_MB_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(261, 121);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 65;
            this.label3.Text = "%";
            // 
            // TB_Opaciyt_MB
            // 
            this.TB_Opaciyt_MB.AutoSize = false;
            this.TB_Opaciyt_MB.Location = new System.Drawing.Point(84, 120);
            this.TB_Opaciyt_MB.Maximum = 100;
            this.TB_Opaciyt_MB.Name = "TB_Opaciyt_MB";
            this.TB_Opaciyt_MB.Size = new System.Drawing.Size(100, 20);
            this.TB_Opaciyt_MB.TabIndex = 64;
            this.TB_Opaciyt_MB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Opaciyt_MB.Value = 75;
            this.TB_Opaciyt_MB.Scroll += new System.EventHandler(this.TB_Opaciyt_MB_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(268, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 63;
            this.label2.Text = "像素";
            // 
            // TB_Size_MB
            // 
            this.TB_Size_MB.AutoSize = false;
            this.TB_Size_MB.Location = new System.Drawing.Point(56, 24);
            this.TB_Size_MB.Maximum = 250;
            this.TB_Size_MB.Minimum = 1;
            this.TB_Size_MB.Name = "TB_Size_MB";
            this.TB_Size_MB.Size = new System.Drawing.Size(150, 20);
            this.TB_Size_MB.TabIndex = 62;
            this.TB_Size_MB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Size_MB.Value = 2;
            this.TB_Size_MB.Scroll += new System.EventHandler(this.TB_Size_MB_Scroll);
            // 
            // CmbPos_MB
            // 
            this.CmbPos_MB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbPos_MB.FormattingEnabled = true;
            this.CmbPos_MB.Items.AddRange(new object[] {
            "外部",
            "内部",
            "居中"});
            this.CmbPos_MB.Location = new System.Drawing.Point(90, 52);
            this.CmbPos_MB.Name = "CmbPos_MB";
            this.CmbPos_MB.Size = new System.Drawing.Size(86, 20);
            this.CmbPos_MB.TabIndex = 61;
            this.CmbPos_MB.SelectedIndexChanged += new System.EventHandler(this.CmbPos_MB_SelectedIndexChanged);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(19, 55);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(41, 12);
            this.label15.TabIndex = 60;
            this.label15.Text = "位置：";
            // 
            // Size_MB
            // 
            this.Size_MB.Location = new System.Drawing.Point(212, 24);
            this.Size_MB.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.Size_MB.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Size_MB.Name = "Size_MB";
            this.Size_MB.Size = new System.Drawing.Size(46, 21);
            this.Size_MB.TabIndex = 50;
            this.Size_MB.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.Size_MB.ValueChanged += new System.EventHandler(this.Size_MB_ValueChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(19, 26);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(41, 12);
            this.label16.TabIndex = 49;
            this.label16.Text = "大小：";
            // 
            // Opacity_MB
            // 
            this.Opacity_MB.Location = new System.Drawing.Point(190, 117);
            this.Opacity_MB.Name = "Opacity_MB";
            this.Opacity_MB.Size = new System.Drawing.Size(65, 21);
            this.Opacity_MB.TabIndex = 44;
            this.Opacity_MB.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.Opacity_MB.ValueChanged += new System.EventHandler(this.Opacity_MB_ValueChanged);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(19, 119);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(65, 12);
            this.label19.TabIndex = 43;
            this.label19.Text = "不透明度：";
            // 
            // CmbBlendMode_MB
            // 
            this.CmbBlendMode_MB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBlendMode_MB.FormattingEnabled = true;
            this.CmbBlendMode_MB.Items.AddRange(new object[] {
            "正常",
            "溶解",
            "变暗",
            "正片叠底",
            "颜色加深",
            "线性加深",
            "深色",
            "变亮",
            "滤色",
            "颜色减淡",
            "线性减淡",
            "浅色",
            "叠加",
            "柔光",
            "强光",
            "亮光",
            "线性光",
            "点光",
            "实色混合",
            "差值",
            "排除",
            "减去",
            "划分",
            "色相",
            "饱和度",
            "颜色",
            "明度"});
            this.CmbBlendMode_MB.Location = new System.Drawing.Point(90, 86);
            this.CmbBlendMode_MB.Name = "CmbBlendMode_MB";
            this.CmbBlendMode_MB.Size = new System.Drawing.Size(86, 20);
            this.CmbBlendMode_MB.TabIndex = 41;
            this.CmbBlendMode_MB.SelectedIndexChanged += new System.EventHandler(this.CmbBlendMode_MB_SelectedIndexChanged);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(19, 86);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(65, 12);
            this.label20.TabIndex = 40;
            this.label20.Text = "混合模式：";
            // 
            // GP_MB_TC
            // 
            this.GP_MB_TC.Controls.Add(this.PicColor_MB);
            this.GP_MB_TC.Controls.Add(this.label4);
            this.GP_MB_TC.Controls.Add(this.CmbFill_MB);
            this.GP_MB_TC.Location = new System.Drawing.Point(6, 288);
            this.GP_MB_TC.Name = "GP_MB_TC";
            this.GP_MB_TC.Size = new System.Drawing.Size(320, 71);
            this.GP_MB_TC.TabIndex = 45;
            this.GP_MB_TC.TabStop = false;
            this.GP_MB_TC.Text = " 填充类型：    ";
            this.GP_MB_TC.Visible = false;
            // 
            // PicColor_MB
            // 
            this.PicColor_MB.BackColor = System.Drawing.Color.Lime;
            this.PicColor_MB.Location = new System.Drawing.Point(66, 30);
            this.PicColor_MB.Name = "PicColor_MB";
            this.PicColor_MB.Size = new System.Drawing.Size(48, 19);
            this.PicColor_MB.TabIndex = 62;
            this.PicColor_MB.TabStop = false;
            this.PicColor_MB.Click += new System.EventHandler(this.PicColor_MB_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 61;
            this.label4.Text = "颜色：";
            // 
            // CmbFill_MB
            // 
            this.CmbFill_MB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbFill_MB.FormattingEnabled = true;
            this.CmbFill_MB.Items.AddRange(new object[] {
            "颜色",
            "渐变",
            "图案"});
            this.CmbFill_MB.Location = new System.Drawing.Point(73, 0);
            this.CmbFill_MB.Name = "CmbFill_MB";
            this.CmbFill_MB.Size = new System.Drawing.Size(86, 20);
            this.CmbFill_MB.TabIndex = 42;
            this.CmbFill_MB.SelectedIndexChanged += new System.EventHandler(this.CmbFill_MB_SelectedIndexChanged);
            // 
            // GP_NYY_JG
            // 
            this.GP_NYY_JG.Controls.Add(this.Noise_NYY);
            this.GP_NYY_JG.Controls.Add(this.TB_Noise_NYY);
            this.GP_NYY_JG.Controls.Add(this.label78);
            this.GP_NYY_JG.Controls.Add(this.CmbContour_NYY);
            this.GP_NYY_JG.Controls.Add(this.label27);
            this.GP_NYY_JG.Controls.Add(this.label25);
            this.GP_NYY_JG.Controls.Add(this.Size_NYY);
            this.GP_NYY_JG.Controls.Add(this.TB_Size_NYY);
            this.GP_NYY_JG.Controls.Add(this.label26);
            this.GP_NYY_JG.Controls.Add(this.label23);
            this.GP_NYY_JG.Controls.Add(this.Choke_NYY);
            this.GP_NYY_JG.Controls.Add(this.TB_Choke_NYY);
            this.GP_NYY_JG.Controls.Add(this.label24);
            this.GP_NYY_JG.Controls.Add(this.label22);
            this.GP_NYY_JG.Controls.Add(this.Distance_NYY);
            this.GP_NYY_JG.Controls.Add(this.TB_Distance_NYY);
            this.GP_NYY_JG.Controls.Add(this.label21);
            this.GP_NYY_JG.Controls.Add(this.label18);
            this.GP_NYY_JG.Controls.Add(this.Angle_NYY);
            this.GP_NYY_JG.Controls.Add(this.TB_Angle_NYY);
            this.GP_NYY_JG.Controls.Add(this.label17);
            this.GP_NYY_JG.Controls.Add(this.TB_Opaciyt_NYY);
            this.GP_NYY_JG.Controls.Add(this.label6);
            this.GP_NYY_JG.Controls.Add(this.Opacity_NYY);
            this.GP_NYY_JG.Controls.Add(this.label5);
            this.GP_NYY_JG.Controls.Add(this.PicColor_NYY);
            this.GP_NYY_JG.Controls.Add(this.CmbBlendMode_NYY);
            this.GP_NYY_JG.Controls.Add(this.label12);
            this.GP_NYY_JG.Location = new System.Drawing.Point(6, 378);
            this.GP_NYY_JG.Name = "GP_NYY_JG";
            this.GP_NYY_JG.Size = new System.Drawing.Size(320, 278);
            this.GP_NYY_JG.TabIndex = 47;
            this.GP_NYY_JG.TabStop = false;
            this.GP_NYY_JG.Text = " 结构 ";
            this.GP_NYY_JG.Visible = false;
            // 
            // Noise_NYY
            // 
            this.Noise_NYY.Location = new System.Drawing.Point(201, 226);
            this.Noise_NYY.Name = "Noise_NYY";
            this.Noise_NYY.Size = new System.Drawing.Size(66, 21);
            this.Noise_NYY.TabIndex = 108;
            this.Noise_NYY.ValueChanged += new System.EventHandler(this.Noise_NYY_ValueChanged);
            // 
            // TB_Noise_NYY
            // 
            this.TB_Noise_NYY.AutoSize = false;
            this.TB_Noise_NYY.Location = new System.Drawing.Point(78, 226);
            this.TB_Noise_NYY.Maximum = 100;
            this.TB_Noise_NYY.Name = "TB_Noise_NYY";
            this.TB_Noise_NYY.Size = new System.Drawing.Size(106, 20);
            this.TB_Noise_NYY.TabIndex = 107;
            this.TB_Noise_NYY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Noise_NYY.Scroll += new System.EventHandler(this.TB_Noise_NYY_Scroll);
            // 
            // label78
            // 
            this.label78.AutoSize = true;
            this.label78.Location = new System.Drawing.Point(41, 229);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(41, 12);
            this.label78.TabIndex = 106;
            this.label78.Text = "噪音：";
            // 
            // CmbContour_NYY
            // 
            this.CmbContour_NYY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbContour_NYY.FormattingEnabled = true;
            this.CmbContour_NYY.Items.AddRange(new object[] {
            "线性",
            "锥形",
            "锥形-反转",
            "内凹-深",
            "内凹-浅",
            "高斯",
            "半圆",
            "环形"});
            this.CmbContour_NYY.Location = new System.Drawing.Point(89, 197);
            this.CmbContour_NYY.Name = "CmbContour_NYY";
            this.CmbContour_NYY.Size = new System.Drawing.Size(86, 20);
            this.CmbContour_NYY.TabIndex = 85;
            this.CmbContour_NYY.SelectedIndexChanged += new System.EventHandler(this.CmbContour_NYY_SelectedIndexChanged);
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(30, 200);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(53, 12);
            this.label27.TabIndex = 84;
            this.label27.Text = "等高线：";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(282, 167);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(29, 12);
            this.label25.TabIndex = 83;
            this.label25.Text = "像素";
            // 
            // Size_NYY
            // 
            this.Size_NYY.Location = new System.Drawing.Point(202, 164);
            this.Size_NYY.Name = "Size_NYY";
            this.Size_NYY.Size = new System.Drawing.Size(65, 21);
            this.Size_NYY.TabIndex = 82;
            this.Size_NYY.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.Size_NYY.ValueChanged += new System.EventHandler(this.Size_NYY_ValueChanged);
            // 
            // TB_Size_NYY
            // 
            this.TB_Size_NYY.AutoSize = false;
            this.TB_Size_NYY.Location = new System.Drawing.Point(89, 167);
            this.TB_Size_NYY.Maximum = 100;
            this.TB_Size_NYY.Name = "TB_Size_NYY";
            this.TB_Size_NYY.Size = new System.Drawing.Size(100, 20);
            this.TB_Size_NYY.TabIndex = 81;
            this.TB_Size_NYY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Size_NYY.Value = 10;
            this.TB_Size_NYY.Scroll += new System.EventHandler(this.TB_Size_NYY_Scroll);
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(42, 171);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(41, 12);
            this.label26.TabIndex = 80;
            this.label26.Text = "大小：";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(282, 140);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(11, 12);
            this.label23.TabIndex = 79;
            this.label23.Text = "%";
            // 
            // Choke_NYY
            // 
            this.Choke_NYY.Location = new System.Drawing.Point(202, 137);
            this.Choke_NYY.Name = "Choke_NYY";
            this.Choke_NYY.Size = new System.Drawing.Size(65, 21);
            this.Choke_NYY.TabIndex = 78;
            this.Choke_NYY.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.Choke_NYY.ValueChanged += new System.EventHandler(this.Choke_NYY_ValueChanged);
            // 
            // TB_Choke_NYY
            // 
            this.TB_Choke_NYY.AutoSize = false;
            this.TB_Choke_NYY.Location = new System.Drawing.Point(89, 140);
            this.TB_Choke_NYY.Maximum = 100;
            this.TB_Choke_NYY.Name = "TB_Choke_NYY";
            this.TB_Choke_NYY.Size = new System.Drawing.Size(100, 20);
            this.TB_Choke_NYY.TabIndex = 77;
            this.TB_Choke_NYY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Choke_NYY.Value = 50;
            this.TB_Choke_NYY.Scroll += new System.EventHandler(this.TB_Choke_NYY_Scroll);
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(42, 144);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(41, 12);
            this.label24.TabIndex = 76;
            this.label24.Text = "阻塞：";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(282, 114);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(29, 12);
            this.label22.TabIndex = 75;
            this.label22.Text = "像素";
            // 
            // Distance_NYY
            // 
            this.Distance_NYY.Location = new System.Drawing.Point(202, 109);
            this.Distance_NYY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Distance_NYY.Name = "Distance_NYY";
            this.Distance_NYY.Size = new System.Drawing.Size(65, 21);
            this.Distance_NYY.TabIndex = 74;
            this.Distance_NYY.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.Distance_NYY.ValueChanged += new System.EventHandler(this.Distance_NYY_ValueChanged);
            // 
            // TB_Distance_NYY
            // 
            this.TB_Distance_NYY.AutoSize = false;
            this.TB_Distance_NYY.Location = new System.Drawing.Point(89, 110);
            this.TB_Distance_NYY.Maximum = 100;
            this.TB_Distance_NYY.Minimum = 1;
            this.TB_Distance_NYY.Name = "TB_Distance_NYY";
            this.TB_Distance_NYY.Size = new System.Drawing.Size(100, 20);
            this.TB_Distance_NYY.TabIndex = 73;
            this.TB_Distance_NYY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Distance_NYY.Value = 5;
            this.TB_Distance_NYY.Scroll += new System.EventHandler(this.TB_Distance_NYY_Scroll);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(42, 114);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(41, 12);
            this.label21.TabIndex = 72;
            this.label21.Text = "距离：";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(281, 87);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(17, 12);
            this.label18.TabIndex = 71;
            this.label18.Text = "度";
            // 
            // Angle_NYY
            // 
            this.Angle_NYY.Location = new System.Drawing.Point(202, 83);
            this.Angle_NYY.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.Angle_NYY.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.Angle_NYY.Name = "Angle_NYY";
            this.Angle_NYY.Size = new System.Drawing.Size(65, 21);
            this.Angle_NYY.TabIndex = 70;
            this.Angle_NYY.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.Angle_NYY.ValueChanged += new System.EventHandler(this.Angle_NYY_ValueChanged);
            // 
            // TB_Angle_NYY
            // 
            this.TB_Angle_NYY.AutoSize = false;
            this.TB_Angle_NYY.Location = new System.Drawing.Point(90, 82);
            this.TB_Angle_NYY.Maximum = 180;
            this.TB_Angle_NYY.Minimum = -180;
            this.TB_Angle_NYY.Name = "TB_Angle_NYY";
            this.TB_Angle_NYY.Size = new System.Drawing.Size(100, 20);
            this.TB_Angle_NYY.TabIndex = 69;
            this.TB_Angle_NYY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Angle_NYY.Value = 30;
            this.TB_Angle_NYY.Scroll += new System.EventHandler(this.TB_Angle_NYY_Scroll);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(42, 82);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(41, 12);
            this.label17.TabIndex = 68;
            this.label17.Text = "角度：";
            // 
            // TB_Opaciyt_NYY
            // 
            this.TB_Opaciyt_NYY.AutoSize = false;
            this.TB_Opaciyt_NYY.Location = new System.Drawing.Point(90, 55);
            this.TB_Opaciyt_NYY.Maximum = 100;
            this.TB_Opaciyt_NYY.Name = "TB_Opaciyt_NYY";
            this.TB_Opaciyt_NYY.Size = new System.Drawing.Size(100, 20);
            this.TB_Opaciyt_NYY.TabIndex = 67;
            this.TB_Opaciyt_NYY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Opaciyt_NYY.Value = 75;
            this.TB_Opaciyt_NYY.Scroll += new System.EventHandler(this.TB_Opaciyt_NYY_Scroll);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(282, 60);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(11, 12);
            this.label6.TabIndex = 66;
            this.label6.Text = "%";
            // 
            // Opacity_NYY
            // 
            this.Opacity_NYY.Location = new System.Drawing.Point(202, 56);
            this.Opacity_NYY.Name = "Opacity_NYY";
            this.Opacity_NYY.Size = new System.Drawing.Size(65, 21);
            this.Opacity_NYY.TabIndex = 47;
            this.Opacity_NYY.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.Opacity_NYY.ValueChanged += new System.EventHandler(this.Opacity_NYY_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 46;
            this.label5.Text = "不透明度：";
            // 
            // PicColor_NYY
            // 
            this.PicColor_NYY.BackColor = System.Drawing.SystemColors.Highlight;
            this.PicColor_NYY.Location = new System.Drawing.Point(219, 24);
            this.PicColor_NYY.Name = "PicColor_NYY";
            this.PicColor_NYY.Size = new System.Drawing.Size(48, 19);
            this.PicColor_NYY.TabIndex = 45;
            this.PicColor_NYY.TabStop = false;
            this.PicColor_NYY.Click += new System.EventHandler(this.PicColor_NYY_Click);
            // 
            // CmbBlendMode_NYY
            // 
            this.CmbBlendMode_NYY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBlendMode_NYY.FormattingEnabled = true;
            this.CmbBlendMode_NYY.Items.AddRange(new object[] {
            "正常",
            "溶解",
            "变暗",
            "正片叠底",
            "颜色加深",
            "线性加深",
            "深色",
            "变亮",
            "滤色",
            "颜色减淡",
            "线性减淡",
            "浅色",
            "叠加",
            "柔光",
            "强光",
            "亮光",
            "线性光",
            "点光",
            "实色混合",
            "差值",
            "排除",
            "减去",
            "划分",
            "色相",
            "饱和度",
            "颜色",
            "明度"});
            this.CmbBlendMode_NYY.Location = new System.Drawing.Point(101, 23);
            this.CmbBlendMode_NYY.Name = "CmbBlendMode_NYY";
            this.CmbBlendMode_NYY.Size = new System.Drawing.Size(112, 20);
            this.CmbBlendMode_NYY.TabIndex = 44;
            this.CmbBlendMode_NYY.SelectedIndexChanged += new System.EventHandler(this.CmbBlendMode_NYY_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(19, 26);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 43;
            this.label12.Text = "混合模式：";
            // 
            // GP_GZ
            // 
            this.GP_GZ.Controls.Add(this.ChkInvert_GZ);
            this.GP_GZ.Controls.Add(this.CmbContour_GZ);
            this.GP_GZ.Controls.Add(this.label7);
            this.GP_GZ.Controls.Add(this.label8);
            this.GP_GZ.Controls.Add(this.Size_GZ);
            this.GP_GZ.Controls.Add(this.TB_Size_GZ);
            this.GP_GZ.Controls.Add(this.label9);
            this.GP_GZ.Controls.Add(this.label13);
            this.GP_GZ.Controls.Add(this.Distance_GZ);
            this.GP_GZ.Controls.Add(this.TB_Distance_GZ);
            this.GP_GZ.Controls.Add(this.label14);
            this.GP_GZ.Controls.Add(this.label28);
            this.GP_GZ.Controls.Add(this.Angle_GZ);
            this.GP_GZ.Controls.Add(this.TB_Angle_GZ);
            this.GP_GZ.Controls.Add(this.label29);
            this.GP_GZ.Controls.Add(this.TB_Opacity_GZ);
            this.GP_GZ.Controls.Add(this.label30);
            this.GP_GZ.Controls.Add(this.Opacity_GZ);
            this.GP_GZ.Controls.Add(this.label31);
            this.GP_GZ.Controls.Add(this.PicColor_GZ);
            this.GP_GZ.Controls.Add(this.CmbBlendMode_GZ);
            this.GP_GZ.Controls.Add(this.label32);
            this.GP_GZ.Location = new System.Drawing.Point(423, 296);
            this.GP_GZ.Name = "GP_GZ";
            this.GP_GZ.Size = new System.Drawing.Size(320, 201);
            this.GP_GZ.TabIndex = 48;
            this.GP_GZ.TabStop = false;
            this.GP_GZ.Text = " 结构 ";
            // 
            // ChkInvert_GZ
            // 
            this.ChkInvert_GZ.Location = new System.Drawing.Point(201, 170);
            this.ChkInvert_GZ.Name = "ChkInvert_GZ";
            this.ChkInvert_GZ.Size = new System.Drawing.Size(80, 16);
            this.ChkInvert_GZ.TabIndex = 111;
            this.ChkInvert_GZ.Text = "反相";
            this.ChkInvert_GZ.UseVisualStyleBackColor = true;
            this.ChkInvert_GZ.CheckedChanged += new System.EventHandler(this.ChkInvert_GZ_CheckedChanged);
            // 
            // CmbContour_GZ
            // 
            this.CmbContour_GZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbContour_GZ.FormattingEnabled = true;
            this.CmbContour_GZ.Items.AddRange(new object[] {
            "线性",
            "锥形",
            "锥形-反转",
            "内凹-深",
            "内凹-浅",
            "高斯",
            "半圆",
            "环形"});
            this.CmbContour_GZ.Location = new System.Drawing.Point(92, 170);
            this.CmbContour_GZ.Name = "CmbContour_GZ";
            this.CmbContour_GZ.Size = new System.Drawing.Size(86, 20);
            this.CmbContour_GZ.TabIndex = 110;
            this.CmbContour_GZ.SelectedIndexChanged += new System.EventHandler(this.CmbContour_GZ_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(33, 173);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(53, 12);
            this.label7.TabIndex = 109;
            this.label7.Text = "等高线：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(283, 140);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 12);
            this.label8.TabIndex = 108;
            this.label8.Text = "像素";
            // 
            // Size_GZ
            // 
            this.Size_GZ.Location = new System.Drawing.Point(205, 137);
            this.Size_GZ.Name = "Size_GZ";
            this.Size_GZ.Size = new System.Drawing.Size(65, 21);
            this.Size_GZ.TabIndex = 107;
            this.Size_GZ.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.Size_GZ.ValueChanged += new System.EventHandler(this.Size_GZ_ValueChanged);
            // 
            // TB_Size_GZ
            // 
            this.TB_Size_GZ.AutoSize = false;
            this.TB_Size_GZ.Location = new System.Drawing.Point(92, 140);
            this.TB_Size_GZ.Maximum = 100;
            this.TB_Size_GZ.Name = "TB_Size_GZ";
            this.TB_Size_GZ.Size = new System.Drawing.Size(100, 20);
            this.TB_Size_GZ.TabIndex = 106;
            this.TB_Size_GZ.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Size_GZ.Value = 2;
            this.TB_Size_GZ.Scroll += new System.EventHandler(this.TB_Size_GZ_Scroll);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(45, 144);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 105;
            this.label9.Text = "大小：";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(284, 114);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(29, 12);
            this.label13.TabIndex = 100;
            this.label13.Text = "像素";
            // 
            // Distance_GZ
            // 
            this.Distance_GZ.Location = new System.Drawing.Point(204, 109);
            this.Distance_GZ.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Distance_GZ.Name = "Distance_GZ";
            this.Distance_GZ.Size = new System.Drawing.Size(65, 21);
            this.Distance_GZ.TabIndex = 99;
            this.Distance_GZ.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.Distance_GZ.ValueChanged += new System.EventHandler(this.Distance_GZ_ValueChanged);
            // 
            // TB_Distance_GZ
            // 
            this.TB_Distance_GZ.AutoSize = false;
            this.TB_Distance_GZ.Location = new System.Drawing.Point(91, 110);
            this.TB_Distance_GZ.Maximum = 100;
            this.TB_Distance_GZ.Minimum = 1;
            this.TB_Distance_GZ.Name = "TB_Distance_GZ";
            this.TB_Distance_GZ.Size = new System.Drawing.Size(100, 20);
            this.TB_Distance_GZ.TabIndex = 98;
            this.TB_Distance_GZ.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Distance_GZ.Value = 10;
            this.TB_Distance_GZ.Scroll += new System.EventHandler(this.TB_Distance_GZ_Scroll);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(44, 114);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(41, 12);
            this.label14.TabIndex = 97;
            this.label14.Text = "距离：";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(283, 87);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(17, 12);
            this.label28.TabIndex = 96;
            this.label28.Text = "度";
            // 
            // Angle_GZ
            // 
            this.Angle_GZ.Location = new System.Drawing.Point(204, 83);
            this.Angle_GZ.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.Angle_GZ.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.Angle_GZ.Name = "Angle_GZ";
            this.Angle_GZ.Size = new System.Drawing.Size(65, 21);
            this.Angle_GZ.TabIndex = 95;
            this.Angle_GZ.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.Angle_GZ.ValueChanged += new System.EventHandler(this.Angle_GZ_ValueChanged);
            // 
            // TB_Angle_GZ
            // 
            this.TB_Angle_GZ.AutoSize = false;
            this.TB_Angle_GZ.Location = new System.Drawing.Point(92, 82);
            this.TB_Angle_GZ.Maximum = 180;
            this.TB_Angle_GZ.Minimum = -180;
            this.TB_Angle_GZ.Name = "TB_Angle_GZ";
            this.TB_Angle_GZ.Size = new System.Drawing.Size(100, 20);
            this.TB_Angle_GZ.TabIndex = 94;
            this.TB_Angle_GZ.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Angle_GZ.Value = 30;
            this.TB_Angle_GZ.Scroll += new System.EventHandler(this.TB_Angle_GZ_Scroll);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(44, 82);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(41, 12);
            this.label29.TabIndex = 93;
            this.label29.Text = "角度：";
            // 
            // TB_Opacity_GZ
            // 
            this.TB_Opacity_GZ.AutoSize = false;
            this.TB_Opacity_GZ.Location = new System.Drawing.Point(92, 55);
            this.TB_Opacity_GZ.Maximum = 100;
            this.TB_Opacity_GZ.Name = "TB_Opacity_GZ";
            this.TB_Opacity_GZ.Size = new System.Drawing.Size(100, 20);
            this.TB_Opacity_GZ.TabIndex = 92;
            this.TB_Opacity_GZ.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Opacity_GZ.Value = 75;
            this.TB_Opacity_GZ.Scroll += new System.EventHandler(this.TB_Opacity_GZ_Scroll);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(284, 60);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(11, 12);
            this.label30.TabIndex = 91;
            this.label30.Text = "%";
            // 
            // Opacity_GZ
            // 
            this.Opacity_GZ.ImeMode = System.Windows.Forms.ImeMode.On;
            this.Opacity_GZ.Location = new System.Drawing.Point(204, 56);
            this.Opacity_GZ.Name = "Opacity_GZ";
            this.Opacity_GZ.Size = new System.Drawing.Size(65, 21);
            this.Opacity_GZ.TabIndex = 90;
            this.Opacity_GZ.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.Opacity_GZ.ValueChanged += new System.EventHandler(this.Opacity_GZ_ValueChanged);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(21, 56);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(65, 12);
            this.label31.TabIndex = 89;
            this.label31.Text = "不透明度：";
            // 
            // PicColor_GZ
            // 
            this.PicColor_GZ.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.PicColor_GZ.Location = new System.Drawing.Point(222, 25);
            this.PicColor_GZ.Name = "PicColor_GZ";
            this.PicColor_GZ.Size = new System.Drawing.Size(48, 19);
            this.PicColor_GZ.TabIndex = 88;
            this.PicColor_GZ.TabStop = false;
            this.PicColor_GZ.Click += new System.EventHandler(this.PicColor_GZ_Click);
            // 
            // CmbBlendMode_GZ
            // 
            this.CmbBlendMode_GZ.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBlendMode_GZ.FormattingEnabled = true;
            this.CmbBlendMode_GZ.Items.AddRange(new object[] {
            "正常",
            "溶解",
            "变暗",
            "正片叠底",
            "颜色加深",
            "线性加深",
            "深色",
            "变亮",
            "滤色",
            "颜色减淡",
            "线性减淡",
            "浅色",
            "叠加",
            "柔光",
            "强光",
            "亮光",
            "线性光",
            "点光",
            "实色混合",
            "差值",
            "排除",
            "减去",
            "划分",
            "色相",
            "饱和度",
            "颜色",
            "明度"});
            this.CmbBlendMode_GZ.Location = new System.Drawing.Point(104, 24);
            this.CmbBlendMode_GZ.Name = "CmbBlendMode_GZ";
            this.CmbBlendMode_GZ.Size = new System.Drawing.Size(112, 20);
            this.CmbBlendMode_GZ.TabIndex = 87;
            this.CmbBlendMode_GZ.SelectedIndexChanged += new System.EventHandler(this.CmbBlendMode_GZ_SelectedIndexChanged);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(22, 27);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(65, 12);
            this.label32.TabIndex = 86;
            this.label32.Text = "混合模式：";
            // 
            // GP_Frame
            // 
            this.GP_Frame.Controls.Add(this.GP_JB);
            this.GP_Frame.Controls.Add(this.GP_XMFD);
            this.GP_Frame.Controls.Add(this.GP_TA);
            this.GP_Frame.Controls.Add(this.GP_NYY_JG);
            this.GP_Frame.Controls.Add(this.GP_YS);
            this.GP_Frame.Controls.Add(this.GP_TY_JG);
            this.GP_Frame.Controls.Add(this.GP_GZ);
            this.GP_Frame.Controls.Add(this.GP_MB_TC);
            this.GP_Frame.Controls.Add(this.GP_MB_JG);
            this.GP_Frame.Location = new System.Drawing.Point(110, 12);
            this.GP_Frame.Name = "GP_Frame";
            this.GP_Frame.Size = new System.Drawing.Size(1303, 662);
            this.GP_Frame.TabIndex = 1;
            this.GP_Frame.TabStop = false;
            this.GP_Frame.Text = "混合选项";
            this.GP_Frame.Enter += new System.EventHandler(this.GP_Frame_Enter);
            // 
            // GP_XMFD
            // 
            this.GP_XMFD.Controls.Add(this.label72);
            this.GP_XMFD.Controls.Add(this.TB_SoftenSize_XMFD);
            this.GP_XMFD.Controls.Add(this.SoftenSize_XMFD);
            this.GP_XMFD.Controls.Add(this.label71);
            this.GP_XMFD.Controls.Add(this.label69);
            this.GP_XMFD.Controls.Add(this.TB_Opacity_XMFD_S);
            this.GP_XMFD.Controls.Add(this.Opacity_XMFD_S);
            this.GP_XMFD.Controls.Add(this.label70);
            this.GP_XMFD.Controls.Add(this.CmbBlendMode_XMFD_S);
            this.GP_XMFD.Controls.Add(this.label67);
            this.GP_XMFD.Controls.Add(this.TB_Opacity_XMFD_H);
            this.GP_XMFD.Controls.Add(this.Opacity_XMFD_H);
            this.GP_XMFD.Controls.Add(this.label68);
            this.GP_XMFD.Controls.Add(this.CmbBlendMode_XMFD_H);
            this.GP_XMFD.Controls.Add(this.label65);
            this.GP_XMFD.Controls.Add(this.Depth_XMFD);
            this.GP_XMFD.Controls.Add(this.TB_Depth_XMFD);
            this.GP_XMFD.Controls.Add(this.label66);
            this.GP_XMFD.Controls.Add(this.PicShadow_XFMD);
            this.GP_XMFD.Controls.Add(this.label64);
            this.GP_XMFD.Controls.Add(this.PicHighlight_XMFD);
            this.GP_XMFD.Controls.Add(this.label63);
            this.GP_XMFD.Controls.Add(this.label57);
            this.GP_XMFD.Controls.Add(this.Height_XMFD);
            this.GP_XMFD.Controls.Add(this.TB_Height_XMFD);
            this.GP_XMFD.Controls.Add(this.label59);
            this.GP_XMFD.Controls.Add(this.label61);
            this.GP_XMFD.Controls.Add(this.Angle_XMFD);
            this.GP_XMFD.Controls.Add(this.TB_Angle_XMFD);
            this.GP_XMFD.Controls.Add(this.label62);
            this.GP_XMFD.Controls.Add(this.label58);
            this.GP_XMFD.Controls.Add(this.TB_Size_XFMD);
            this.GP_XMFD.Controls.Add(this.Size_XMFD);
            this.GP_XMFD.Controls.Add(this.label60);
            this.GP_XMFD.Location = new System.Drawing.Point(755, 249);
            this.GP_XMFD.Name = "GP_XMFD";
            this.GP_XMFD.Size = new System.Drawing.Size(320, 302);
            this.GP_XMFD.TabIndex = 53;
            this.GP_XMFD.TabStop = false;
            this.GP_XMFD.Text = " 结构/阴影 ";
            this.GP_XMFD.Visible = false;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(256, 55);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(29, 12);
            this.label72.TabIndex = 105;
            this.label72.Text = "像素";
            // 
            // TB_SoftenSize_XMFD
            // 
            this.TB_SoftenSize_XMFD.AutoSize = false;
            this.TB_SoftenSize_XMFD.Location = new System.Drawing.Point(56, 50);
            this.TB_SoftenSize_XMFD.Maximum = 100;
            this.TB_SoftenSize_XMFD.Name = "TB_SoftenSize_XMFD";
            this.TB_SoftenSize_XMFD.Size = new System.Drawing.Size(100, 20);
            this.TB_SoftenSize_XMFD.TabIndex = 104;
            this.TB_SoftenSize_XMFD.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_SoftenSize_XMFD.Scroll += new System.EventHandler(this.TB_SoftenSize_XMFD_Scroll);
            // 
            // SoftenSize_XMFD
            // 
            this.SoftenSize_XMFD.Location = new System.Drawing.Point(179, 50);
            this.SoftenSize_XMFD.Name = "SoftenSize_XMFD";
            this.SoftenSize_XMFD.Size = new System.Drawing.Size(64, 21);
            this.SoftenSize_XMFD.TabIndex = 103;
            this.SoftenSize_XMFD.ValueChanged += new System.EventHandler(this.SoftenSize_XMFD_ValueChanged);
            // 
            // label71
            // 
            this.label71.AutoSize = true;
            this.label71.Location = new System.Drawing.Point(19, 52);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(41, 12);
            this.label71.TabIndex = 102;
            this.label71.Text = "软化：";
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(261, 253);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(11, 12);
            this.label69.TabIndex = 101;
            this.label69.Text = "%";
            // 
            // TB_Opacity_XMFD_S
            // 
            this.TB_Opacity_XMFD_S.AutoSize = false;
            this.TB_Opacity_XMFD_S.Location = new System.Drawing.Point(84, 252);
            this.TB_Opacity_XMFD_S.Maximum = 100;
            this.TB_Opacity_XMFD_S.Name = "TB_Opacity_XMFD_S";
            this.TB_Opacity_XMFD_S.Size = new System.Drawing.Size(100, 20);
            this.TB_Opacity_XMFD_S.TabIndex = 100;
            this.TB_Opacity_XMFD_S.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Opacity_XMFD_S.Value = 75;
            this.TB_Opacity_XMFD_S.Scroll += new System.EventHandler(this.TB_Opacity_XMFD_S_Scroll);
            // 
            // Opacity_XMFD_S
            // 
            this.Opacity_XMFD_S.Location = new System.Drawing.Point(190, 249);
            this.Opacity_XMFD_S.Name = "Opacity_XMFD_S";
            this.Opacity_XMFD_S.Size = new System.Drawing.Size(65, 21);
            this.Opacity_XMFD_S.TabIndex = 99;
            this.Opacity_XMFD_S.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.Opacity_XMFD_S.ValueChanged += new System.EventHandler(this.Opacity_XMFD_S_ValueChanged);
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(19, 253);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(65, 12);
            this.label70.TabIndex = 98;
            this.label70.Text = "不透明度：";
            // 
            // CmbBlendMode_XMFD_S
            // 
            this.CmbBlendMode_XMFD_S.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBlendMode_XMFD_S.FormattingEnabled = true;
            this.CmbBlendMode_XMFD_S.Items.AddRange(new object[] {
            "正常",
            "溶解",
            "变暗",
            "正片叠底",
            "颜色加深",
            "线性加深",
            "深色",
            "变亮",
            "滤色",
            "颜色减淡",
            "线性减淡",
            "浅色",
            "叠加",
            "柔光",
            "强光",
            "亮光",
            "线性光",
            "点光",
            "实色混合",
            "差值",
            "排除",
            "减去",
            "划分",
            "色相",
            "饱和度",
            "颜色",
            "明度"});
            this.CmbBlendMode_XMFD_S.Location = new System.Drawing.Point(90, 220);
            this.CmbBlendMode_XMFD_S.Name = "CmbBlendMode_XMFD_S";
            this.CmbBlendMode_XMFD_S.Size = new System.Drawing.Size(86, 20);
            this.CmbBlendMode_XMFD_S.TabIndex = 97;
            this.CmbBlendMode_XMFD_S.SelectedIndexChanged += new System.EventHandler(this.CmbBlendMode_XMFD_S_SelectedIndexChanged);
            // 
            // label67
            // 
            this.label67.AutoSize = true;
            this.label67.Location = new System.Drawing.Point(261, 194);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(11, 12);
            this.label67.TabIndex = 96;
            this.label67.Text = "%";
            // 
            // TB_Opacity_XMFD_H
            // 
            this.TB_Opacity_XMFD_H.AutoSize = false;
            this.TB_Opacity_XMFD_H.Location = new System.Drawing.Point(84, 193);
            this.TB_Opacity_XMFD_H.Maximum = 100;
            this.TB_Opacity_XMFD_H.Name = "TB_Opacity_XMFD_H";
            this.TB_Opacity_XMFD_H.Size = new System.Drawing.Size(100, 20);
            this.TB_Opacity_XMFD_H.TabIndex = 95;
            this.TB_Opacity_XMFD_H.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Opacity_XMFD_H.Value = 75;
            this.TB_Opacity_XMFD_H.Scroll += new System.EventHandler(this.TB_Opacity_XMFD_H_Scroll);
            // 
            // Opacity_XMFD_H
            // 
            this.Opacity_XMFD_H.Location = new System.Drawing.Point(190, 190);
            this.Opacity_XMFD_H.Name = "Opacity_XMFD_H";
            this.Opacity_XMFD_H.Size = new System.Drawing.Size(65, 21);
            this.Opacity_XMFD_H.TabIndex = 94;
            this.Opacity_XMFD_H.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.Opacity_XMFD_H.ValueChanged += new System.EventHandler(this.Opacity_XMFD_H_ValueChanged);
            // 
            // label68
            // 
            this.label68.AutoSize = true;
            this.label68.Location = new System.Drawing.Point(19, 194);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(65, 12);
            this.label68.TabIndex = 93;
            this.label68.Text = "不透明度：";
            // 
            // CmbBlendMode_XMFD_H
            // 
            this.CmbBlendMode_XMFD_H.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBlendMode_XMFD_H.FormattingEnabled = true;
            this.CmbBlendMode_XMFD_H.Items.AddRange(new object[] {
            "正常",
            "溶解",
            "变暗",
            "正片叠底",
            "颜色加深",
            "线性加深",
            "深色",
            "变亮",
            "滤色",
            "颜色减淡",
            "线性减淡",
            "浅色",
            "叠加",
            "柔光",
            "强光",
            "亮光",
            "线性光",
            "点光",
            "实色混合",
            "差值",
            "排除",
            "减去",
            "划分",
            "色相",
            "饱和度",
            "颜色",
            "明度"});
            this.CmbBlendMode_XMFD_H.Location = new System.Drawing.Point(90, 164);
            this.CmbBlendMode_XMFD_H.Name = "CmbBlendMode_XMFD_H";
            this.CmbBlendMode_XMFD_H.Size = new System.Drawing.Size(86, 20);
            this.CmbBlendMode_XMFD_H.TabIndex = 92;
            this.CmbBlendMode_XMFD_H.SelectedIndexChanged += new System.EventHandler(this.CmbBlendMode_XMFD_H_SelectedIndexChanged);
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(256, 137);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(11, 12);
            this.label65.TabIndex = 91;
            this.label65.Text = "%";
            // 
            // Depth_XMFD
            // 
            this.Depth_XMFD.Location = new System.Drawing.Point(179, 132);
            this.Depth_XMFD.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.Depth_XMFD.Name = "Depth_XMFD";
            this.Depth_XMFD.Size = new System.Drawing.Size(65, 21);
            this.Depth_XMFD.TabIndex = 90;
            this.Depth_XMFD.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.Depth_XMFD.ValueChanged += new System.EventHandler(this.Depth_XMFD_ValueChanged);
            // 
            // TB_Depth_XMFD
            // 
            this.TB_Depth_XMFD.AutoSize = false;
            this.TB_Depth_XMFD.Location = new System.Drawing.Point(66, 133);
            this.TB_Depth_XMFD.Maximum = 500;
            this.TB_Depth_XMFD.Name = "TB_Depth_XMFD";
            this.TB_Depth_XMFD.Size = new System.Drawing.Size(100, 20);
            this.TB_Depth_XMFD.TabIndex = 89;
            this.TB_Depth_XMFD.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Depth_XMFD.Value = 100;
            this.TB_Depth_XMFD.Scroll += new System.EventHandler(this.TB_Depth_XMFD_Scroll);
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(19, 137);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(41, 12);
            this.label66.TabIndex = 88;
            this.label66.Text = "深度：";
            // 
            // PicShadow_XFMD
            // 
            this.PicShadow_XFMD.BackColor = System.Drawing.Color.Black;
            this.PicShadow_XFMD.Location = new System.Drawing.Point(195, 221);
            this.PicShadow_XFMD.Name = "PicShadow_XFMD";
            this.PicShadow_XFMD.Size = new System.Drawing.Size(48, 19);
            this.PicShadow_XFMD.TabIndex = 87;
            this.PicShadow_XFMD.TabStop = false;
            this.PicShadow_XFMD.Click += new System.EventHandler(this.PicShadow_XFMD_Click);
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(19, 223);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(65, 12);
            this.label64.TabIndex = 86;
            this.label64.Text = "阴影模式：";
            // 
            // PicHighlight_XMFD
            // 
            this.PicHighlight_XMFD.BackColor = System.Drawing.Color.White;
            this.PicHighlight_XMFD.Location = new System.Drawing.Point(195, 164);
            this.PicHighlight_XMFD.Name = "PicHighlight_XMFD";
            this.PicHighlight_XMFD.Size = new System.Drawing.Size(48, 19);
            this.PicHighlight_XMFD.TabIndex = 85;
            this.PicHighlight_XMFD.TabStop = false;
            this.PicHighlight_XMFD.Click += new System.EventHandler(this.PicHighlight_XMFD_Click);
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(19, 166);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(65, 12);
            this.label63.TabIndex = 84;
            this.label63.Text = "高光模式：";
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(256, 110);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(29, 12);
            this.label57.TabIndex = 83;
            this.label57.Text = "像素";
            // 
            // Height_XMFD
            // 
            this.Height_XMFD.Location = new System.Drawing.Point(179, 105);
            this.Height_XMFD.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.Height_XMFD.Name = "Height_XMFD";
            this.Height_XMFD.Size = new System.Drawing.Size(65, 21);
            this.Height_XMFD.TabIndex = 82;
            this.Height_XMFD.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.Height_XMFD.ValueChanged += new System.EventHandler(this.Height_XMFD_ValueChanged);
            // 
            // TB_Height_XMFD
            // 
            this.TB_Height_XMFD.AutoSize = false;
            this.TB_Height_XMFD.Location = new System.Drawing.Point(66, 106);
            this.TB_Height_XMFD.Maximum = 90;
            this.TB_Height_XMFD.Name = "TB_Height_XMFD";
            this.TB_Height_XMFD.Size = new System.Drawing.Size(100, 20);
            this.TB_Height_XMFD.TabIndex = 81;
            this.TB_Height_XMFD.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Height_XMFD.Value = 30;
            this.TB_Height_XMFD.Scroll += new System.EventHandler(this.TB_Height_XMFD_Scroll);
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(19, 110);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(41, 12);
            this.label59.TabIndex = 80;
            this.label59.Text = "高度：";
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(255, 83);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(17, 12);
            this.label61.TabIndex = 79;
            this.label61.Text = "度";
            // 
            // Angle_XMFD
            // 
            this.Angle_XMFD.Location = new System.Drawing.Point(179, 79);
            this.Angle_XMFD.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.Angle_XMFD.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.Angle_XMFD.Name = "Angle_XMFD";
            this.Angle_XMFD.Size = new System.Drawing.Size(65, 21);
            this.Angle_XMFD.TabIndex = 78;
            this.Angle_XMFD.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.Angle_XMFD.ValueChanged += new System.EventHandler(this.Angle_XMFD_ValueChanged);
            // 
            // TB_Angle_XMFD
            // 
            this.TB_Angle_XMFD.AutoSize = false;
            this.TB_Angle_XMFD.Location = new System.Drawing.Point(67, 78);
            this.TB_Angle_XMFD.Maximum = 180;
            this.TB_Angle_XMFD.Minimum = -180;
            this.TB_Angle_XMFD.Name = "TB_Angle_XMFD";
            this.TB_Angle_XMFD.Size = new System.Drawing.Size(100, 20);
            this.TB_Angle_XMFD.TabIndex = 77;
            this.TB_Angle_XMFD.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Angle_XMFD.Value = 120;
            this.TB_Angle_XMFD.Scroll += new System.EventHandler(this.TB_Angle_XMFD_Scroll);
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(19, 78);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(41, 12);
            this.label62.TabIndex = 76;
            this.label62.Text = "角度：";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(255, 26);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(29, 12);
            this.label58.TabIndex = 63;
            this.label58.Text = "像素";
            // 
            // TB_Size_XFMD
            // 
            this.TB_Size_XFMD.AutoSize = false;
            this.TB_Size_XFMD.Location = new System.Drawing.Point(56, 24);
            this.TB_Size_XFMD.Maximum = 250;
            this.TB_Size_XFMD.Minimum = 1;
            this.TB_Size_XFMD.Name = "TB_Size_XFMD";
            this.TB_Size_XFMD.Size = new System.Drawing.Size(100, 20);
            this.TB_Size_XFMD.TabIndex = 62;
            this.TB_Size_XFMD.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Size_XFMD.Value = 5;
            this.TB_Size_XFMD.Scroll += new System.EventHandler(this.TB_Size_XFMD_Scroll);
            // 
            // Size_XMFD
            // 
            this.Size_XMFD.Location = new System.Drawing.Point(179, 24);
            this.Size_XMFD.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
            this.Size_XMFD.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Size_XMFD.Name = "Size_XMFD";
            this.Size_XMFD.Size = new System.Drawing.Size(64, 21);
            this.Size_XMFD.TabIndex = 50;
            this.Size_XMFD.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.Size_XMFD.ValueChanged += new System.EventHandler(this.Size_XMFD_ValueChanged);
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(19, 26);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(41, 12);
            this.label60.TabIndex = 49;
            this.label60.Text = "大小：";
            // 
            // GP_TA
            // 
            this.GP_TA.Controls.Add(this.Zoom_TA);
            this.GP_TA.Controls.Add(this.TB_Zoom_TA);
            this.GP_TA.Controls.Add(this.label48);
            this.GP_TA.Controls.Add(this.label47);
            this.GP_TA.Controls.Add(this.TB_Opacity_TA);
            this.GP_TA.Controls.Add(this.Opacity_TA);
            this.GP_TA.Controls.Add(this.label45);
            this.GP_TA.Controls.Add(this.PicPattern_TA);
            this.GP_TA.Controls.Add(this.CmbBlendMode_TA);
            this.GP_TA.Controls.Add(this.label46);
            this.GP_TA.Location = new System.Drawing.Point(765, 79);
            this.GP_TA.Name = "GP_TA";
            this.GP_TA.Size = new System.Drawing.Size(320, 182);
            this.GP_TA.TabIndex = 51;
            this.GP_TA.TabStop = false;
            this.GP_TA.Text = " 图案";
            this.GP_TA.Visible = false;
            this.GP_TA.Enter += new System.EventHandler(this.GP_TA_Enter);
            // 
            // Zoom_TA
            // 
            this.Zoom_TA.Location = new System.Drawing.Point(199, 139);
            this.Zoom_TA.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.Zoom_TA.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.Zoom_TA.Name = "Zoom_TA";
            this.Zoom_TA.Size = new System.Drawing.Size(65, 21);
            this.Zoom_TA.TabIndex = 77;
            this.Zoom_TA.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.Zoom_TA.ValueChanged += new System.EventHandler(this.Zoom_TA_ValueChanged);
            // 
            // TB_Zoom_TA
            // 
            this.TB_Zoom_TA.AutoSize = false;
            this.TB_Zoom_TA.Location = new System.Drawing.Point(87, 144);
            this.TB_Zoom_TA.Maximum = 400;
            this.TB_Zoom_TA.Minimum = 10;
            this.TB_Zoom_TA.Name = "TB_Zoom_TA";
            this.TB_Zoom_TA.Size = new System.Drawing.Size(100, 20);
            this.TB_Zoom_TA.TabIndex = 76;
            this.TB_Zoom_TA.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Zoom_TA.Value = 100;
            this.TB_Zoom_TA.Scroll += new System.EventHandler(this.TB_Zoom_TA_Scroll);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.Location = new System.Drawing.Point(16, 148);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(41, 12);
            this.label48.TabIndex = 75;
            this.label48.Text = "缩放：";
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(16, 86);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(41, 12);
            this.label47.TabIndex = 74;
            this.label47.Text = "图案：";
            // 
            // TB_Opacity_TA
            // 
            this.TB_Opacity_TA.AutoSize = false;
            this.TB_Opacity_TA.Location = new System.Drawing.Point(87, 53);
            this.TB_Opacity_TA.Maximum = 100;
            this.TB_Opacity_TA.Name = "TB_Opacity_TA";
            this.TB_Opacity_TA.Size = new System.Drawing.Size(100, 20);
            this.TB_Opacity_TA.TabIndex = 73;
            this.TB_Opacity_TA.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Opacity_TA.Value = 75;
            this.TB_Opacity_TA.Scroll += new System.EventHandler(this.TB_Opacity_TZ_Scroll);
            // 
            // Opacity_TA
            // 
            this.Opacity_TA.Location = new System.Drawing.Point(199, 54);
            this.Opacity_TA.Name = "Opacity_TA";
            this.Opacity_TA.Size = new System.Drawing.Size(65, 21);
            this.Opacity_TA.TabIndex = 72;
            this.Opacity_TA.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.Opacity_TA.ValueChanged += new System.EventHandler(this.Opacity_TA_ValueChanged);
            // 
            // label45
            // 
            this.label45.AutoSize = true;
            this.label45.Location = new System.Drawing.Point(16, 54);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(65, 12);
            this.label45.TabIndex = 71;
            this.label45.Text = "不透明度：";
            // 
            // PicPattern_TA
            // 
            this.PicPattern_TA.BackColor = System.Drawing.Color.Black;
            this.PicPattern_TA.Image = ((System.Drawing.Image)(resources.GetObject("PicPattern_TA.Image")));
            this.PicPattern_TA.Location = new System.Drawing.Point(98, 83);
            this.PicPattern_TA.Name = "PicPattern_TA";
            this.PicPattern_TA.Size = new System.Drawing.Size(50, 50);
            this.PicPattern_TA.TabIndex = 70;
            this.PicPattern_TA.TabStop = false;
            this.PicPattern_TA.Click += new System.EventHandler(this.PicPattern_TA_Click);
            // 
            // CmbBlendMode_TA
            // 
            this.CmbBlendMode_TA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBlendMode_TA.FormattingEnabled = true;
            this.CmbBlendMode_TA.Items.AddRange(new object[] {
            "正常",
            "溶解",
            "变暗",
            "正片叠底",
            "颜色加深",
            "线性加深",
            "深色",
            "变亮",
            "滤色",
            "颜色减淡",
            "线性减淡",
            "浅色",
            "叠加",
            "柔光",
            "强光",
            "亮光",
            "线性光",
            "点光",
            "实色混合",
            "差值",
            "排除",
            "减去",
            "划分",
            "色相",
            "饱和度",
            "颜色",
            "明度"});
            this.CmbBlendMode_TA.Location = new System.Drawing.Point(98, 21);
            this.CmbBlendMode_TA.Name = "CmbBlendMode_TA";
            this.CmbBlendMode_TA.Size = new System.Drawing.Size(112, 20);
            this.CmbBlendMode_TA.TabIndex = 69;
            this.CmbBlendMode_TA.SelectedIndexChanged += new System.EventHandler(this.CmbBlendMode_TA_SelectedIndexChanged);
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(16, 24);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(65, 12);
            this.label46.TabIndex = 68;
            this.label46.Text = "混合模式：";
            // 
            // GP_YS
            // 
            this.GP_YS.Controls.Add(this.TB_Opacity_YS);
            this.GP_YS.Controls.Add(this.Opacity_YS);
            this.GP_YS.Controls.Add(this.label43);
            this.GP_YS.Controls.Add(this.PicColor_YS);
            this.GP_YS.Controls.Add(this.CmbBlendMode_YS);
            this.GP_YS.Controls.Add(this.label44);
            this.GP_YS.Location = new System.Drawing.Point(811, 26);
            this.GP_YS.Name = "GP_YS";
            this.GP_YS.Size = new System.Drawing.Size(320, 88);
            this.GP_YS.TabIndex = 50;
            this.GP_YS.TabStop = false;
            this.GP_YS.Text = " 颜色     ";
            this.GP_YS.Visible = false;
            // 
            // TB_Opacity_YS
            // 
            this.TB_Opacity_YS.AutoSize = false;
            this.TB_Opacity_YS.Location = new System.Drawing.Point(87, 53);
            this.TB_Opacity_YS.Maximum = 100;
            this.TB_Opacity_YS.Name = "TB_Opacity_YS";
            this.TB_Opacity_YS.Size = new System.Drawing.Size(100, 20);
            this.TB_Opacity_YS.TabIndex = 73;
            this.TB_Opacity_YS.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Opacity_YS.Value = 75;
            this.TB_Opacity_YS.Scroll += new System.EventHandler(this.TB_Opacity_YS_Scroll);
            // 
            // Opacity_YS
            // 
            this.Opacity_YS.Location = new System.Drawing.Point(199, 54);
            this.Opacity_YS.Name = "Opacity_YS";
            this.Opacity_YS.Size = new System.Drawing.Size(65, 21);
            this.Opacity_YS.TabIndex = 72;
            this.Opacity_YS.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.Opacity_YS.ValueChanged += new System.EventHandler(this.Opacity_YS_ValueChanged);
            // 
            // label43
            // 
            this.label43.AutoSize = true;
            this.label43.Location = new System.Drawing.Point(16, 54);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(65, 12);
            this.label43.TabIndex = 71;
            this.label43.Text = "不透明度：";
            // 
            // PicColor_YS
            // 
            this.PicColor_YS.BackColor = System.Drawing.Color.Black;
            this.PicColor_YS.Location = new System.Drawing.Point(216, 22);
            this.PicColor_YS.Name = "PicColor_YS";
            this.PicColor_YS.Size = new System.Drawing.Size(48, 19);
            this.PicColor_YS.TabIndex = 70;
            this.PicColor_YS.TabStop = false;
            this.PicColor_YS.Click += new System.EventHandler(this.PicColor_YS_Click);
            // 
            // CmbBlendMode_YS
            // 
            this.CmbBlendMode_YS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBlendMode_YS.FormattingEnabled = true;
            this.CmbBlendMode_YS.Items.AddRange(new object[] {
            "正常",
            "溶解",
            "变暗",
            "正片叠底",
            "颜色加深",
            "线性加深",
            "深色",
            "变亮",
            "滤色",
            "颜色减淡",
            "线性减淡",
            "浅色",
            "叠加",
            "柔光",
            "强光",
            "亮光",
            "线性光",
            "点光",
            "实色混合",
            "差值",
            "排除",
            "减去",
            "划分",
            "色相",
            "饱和度",
            "颜色",
            "明度"});
            this.CmbBlendMode_YS.Location = new System.Drawing.Point(98, 21);
            this.CmbBlendMode_YS.Name = "CmbBlendMode_YS";
            this.CmbBlendMode_YS.Size = new System.Drawing.Size(112, 20);
            this.CmbBlendMode_YS.TabIndex = 69;
            this.CmbBlendMode_YS.SelectedIndexChanged += new System.EventHandler(this.CmbBlendMode_YS_SelectedIndexChanged);
            // 
            // label44
            // 
            this.label44.AutoSize = true;
            this.label44.Location = new System.Drawing.Point(16, 24);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(65, 12);
            this.label44.TabIndex = 68;
            this.label44.Text = "混合模式：";
            // 
            // GP_TY_JG
            // 
            this.GP_TY_JG.Controls.Add(this.Noise_TY);
            this.GP_TY_JG.Controls.Add(this.TB_Noise_TY);
            this.GP_TY_JG.Controls.Add(this.label77);
            this.GP_TY_JG.Controls.Add(this.CmbContour_TY);
            this.GP_TY_JG.Controls.Add(this.label10);
            this.GP_TY_JG.Controls.Add(this.label11);
            this.GP_TY_JG.Controls.Add(this.Size_TY);
            this.GP_TY_JG.Controls.Add(this.TB_Size_TY);
            this.GP_TY_JG.Controls.Add(this.label33);
            this.GP_TY_JG.Controls.Add(this.label34);
            this.GP_TY_JG.Controls.Add(this.Choke_TY);
            this.GP_TY_JG.Controls.Add(this.TB_Choke_TY);
            this.GP_TY_JG.Controls.Add(this.label35);
            this.GP_TY_JG.Controls.Add(this.label36);
            this.GP_TY_JG.Controls.Add(this.Distance_TY);
            this.GP_TY_JG.Controls.Add(this.TB_Distance_TY);
            this.GP_TY_JG.Controls.Add(this.label37);
            this.GP_TY_JG.Controls.Add(this.label38);
            this.GP_TY_JG.Controls.Add(this.Angle_TY);
            this.GP_TY_JG.Controls.Add(this.TB_Angle_TY);
            this.GP_TY_JG.Controls.Add(this.label39);
            this.GP_TY_JG.Controls.Add(this.TB_Opacity_TY);
            this.GP_TY_JG.Controls.Add(this.label40);
            this.GP_TY_JG.Controls.Add(this.Opacity_TY);
            this.GP_TY_JG.Controls.Add(this.label41);
            this.GP_TY_JG.Controls.Add(this.PicColor_TY);
            this.GP_TY_JG.Controls.Add(this.CmbBlendMode_TY);
            this.GP_TY_JG.Controls.Add(this.label42);
            this.GP_TY_JG.Location = new System.Drawing.Point(432, 22);
            this.GP_TY_JG.Name = "GP_TY_JG";
            this.GP_TY_JG.Size = new System.Drawing.Size(320, 263);
            this.GP_TY_JG.TabIndex = 49;
            this.GP_TY_JG.TabStop = false;
            this.GP_TY_JG.Text = " 结构 ";
            this.GP_TY_JG.Visible = false;
            // 
            // Noise_TY
            // 
            this.Noise_TY.Location = new System.Drawing.Point(227, 228);
            this.Noise_TY.Name = "Noise_TY";
            this.Noise_TY.Size = new System.Drawing.Size(46, 21);
            this.Noise_TY.TabIndex = 105;
            this.Noise_TY.ValueChanged += new System.EventHandler(this.Noise_TY_ValueChanged);
            // 
            // TB_Noise_TY
            // 
            this.TB_Noise_TY.AutoSize = false;
            this.TB_Noise_TY.Location = new System.Drawing.Point(71, 227);
            this.TB_Noise_TY.Maximum = 100;
            this.TB_Noise_TY.Name = "TB_Noise_TY";
            this.TB_Noise_TY.Size = new System.Drawing.Size(150, 20);
            this.TB_Noise_TY.TabIndex = 104;
            this.TB_Noise_TY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Noise_TY.Scroll += new System.EventHandler(this.TB_Noise_TY_Scroll);
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(34, 230);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(41, 12);
            this.label77.TabIndex = 103;
            this.label77.Text = "噪音：";
            // 
            // CmbContour_TY
            // 
            this.CmbContour_TY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbContour_TY.FormattingEnabled = true;
            this.CmbContour_TY.Items.AddRange(new object[] {
            "线性",
            "锥形",
            "锥形-反转",
            "内凹-深",
            "内凹-浅",
            "高斯",
            "半圆",
            "环形"});
            this.CmbContour_TY.Location = new System.Drawing.Point(82, 197);
            this.CmbContour_TY.Name = "CmbContour_TY";
            this.CmbContour_TY.Size = new System.Drawing.Size(86, 20);
            this.CmbContour_TY.TabIndex = 85;
            this.CmbContour_TY.SelectedIndexChanged += new System.EventHandler(this.CmbContour_TY_SelectedIndexChanged);
            // 
            // GP_JB
            // 
            this.GP_JB.Controls.Add(this.ChkSoften);
            this.GP_JB.Controls.Add(this.CmbGradientStyle_JB);
            this.GP_JB.Controls.Add(this.label56);
            this.GP_JB.Controls.Add(this.label55);
            this.GP_JB.Controls.Add(this.label53);
            this.GP_JB.Controls.Add(this.Angle_JB);
            this.GP_JB.Controls.Add(this.TB_Angle_JB);
            this.GP_JB.Controls.Add(this.label54);
            this.GP_JB.Controls.Add(this.ChkInvert_JB);
            this.GP_JB.Controls.Add(this.CmbGradient_JB);
            this.GP_JB.Controls.Add(this.Zoom_JB);
            this.GP_JB.Controls.Add(this.TB_Zoom_JB);
            this.GP_JB.Controls.Add(this.label49);
            this.GP_JB.Controls.Add(this.label50);
            this.GP_JB.Controls.Add(this.TB_Opacity_JB);
            this.GP_JB.Controls.Add(this.Opacity_JB);
            this.GP_JB.Controls.Add(this.label51);
            this.GP_JB.Controls.Add(this.CmbBlendMode_JB);
            this.GP_JB.Controls.Add(this.label52);
            this.GP_JB.Location = new System.Drawing.Point(828, 6);
            this.GP_JB.Name = "GP_JB";
            this.GP_JB.Size = new System.Drawing.Size(320, 222);
            this.GP_JB.TabIndex = 52;
            this.GP_JB.TabStop = false;
            this.GP_JB.Text = " 渐变 ";
            this.GP_JB.Visible = false;
            // 
            // CmbGradientStyle_JB
            // 
            this.CmbGradientStyle_JB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbGradientStyle_JB.FormattingEnabled = true;
            this.CmbGradientStyle_JB.Items.AddRange(new object[] {
            "线性",
            "径向",
            "角度",
            "对称"});
            this.CmbGradientStyle_JB.Location = new System.Drawing.Point(94, 110);
            this.CmbGradientStyle_JB.Name = "CmbGradientStyle_JB";
            this.CmbGradientStyle_JB.Size = new System.Drawing.Size(112, 20);
            this.CmbGradientStyle_JB.TabIndex = 86;
            this.CmbGradientStyle_JB.SelectedIndexChanged += new System.EventHandler(this.CmbGradientStyle_JB_SelectedIndexChanged);
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(34, 113);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(41, 12);
            this.label56.TabIndex = 85;
            this.label56.Text = "样式：";
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(267, 171);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(11, 12);
            this.label55.TabIndex = 84;
            this.label55.Text = "%";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(267, 144);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(17, 12);
            this.label53.TabIndex = 83;
            this.label53.Text = "度";
            // 
            // Angle_JB
            // 
            this.Angle_JB.Location = new System.Drawing.Point(190, 140);
            this.Angle_JB.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.Angle_JB.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.Angle_JB.Name = "Angle_JB";
            this.Angle_JB.Size = new System.Drawing.Size(65, 21);
            this.Angle_JB.TabIndex = 82;
            this.Angle_JB.ValueChanged += new System.EventHandler(this.Angle_JB_ValueChanged);
            // 
            // TB_Angle_JB
            // 
            this.TB_Angle_JB.AutoSize = false;
            this.TB_Angle_JB.Location = new System.Drawing.Point(87, 139);
            this.TB_Angle_JB.Maximum = 180;
            this.TB_Angle_JB.Minimum = -180;
            this.TB_Angle_JB.Name = "TB_Angle_JB";
            this.TB_Angle_JB.Size = new System.Drawing.Size(100, 20);
            this.TB_Angle_JB.TabIndex = 81;
            this.TB_Angle_JB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Angle_JB.Value = 0;
            this.TB_Angle_JB.Scroll += new System.EventHandler(this.TB_Angle_JB_Scroll);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(33, 143);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(41, 12);
            this.label54.TabIndex = 80;
            this.label54.Text = "角度：";
            // 
            // ChkInvert_JB
            // 
            this.ChkInvert_JB.AutoSize = true;
            this.ChkInvert_JB.Location = new System.Drawing.Point(217, 87);
            this.ChkInvert_JB.Name = "ChkInvert_JB";
            this.ChkInvert_JB.Size = new System.Drawing.Size(48, 16);
            this.ChkInvert_JB.TabIndex = 79;
            this.ChkInvert_JB.Text = "反向";
            this.ChkInvert_JB.UseVisualStyleBackColor = true;
            this.ChkInvert_JB.CheckedChanged += new System.EventHandler(this.ChkInvert_JB_CheckedChanged);
            // 
            // CmbGradient_JB
            // 
            this.CmbGradient_JB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbGradient_JB.FormattingEnabled = true;
            this.CmbGradient_JB.Items.AddRange(new object[] {
            "黑色到白色",
            "黑色到透明",
            "红绿渐变",
            "紫橙渐变",
            "蓝红黄渐变",
            "蓝黄蓝渐变",
            "透明彩虹渐变"});
            this.CmbGradient_JB.Location = new System.Drawing.Point(94, 83);
            this.CmbGradient_JB.Name = "CmbGradient_JB";
            this.CmbGradient_JB.Size = new System.Drawing.Size(112, 20);
            this.CmbGradient_JB.TabIndex = 78;
            this.CmbGradient_JB.SelectedIndexChanged += new System.EventHandler(this.CmbGradient_JB_SelectedIndexChanged);
            // 
            // Zoom_JB
            // 
            this.Zoom_JB.Location = new System.Drawing.Point(190, 170);
            this.Zoom_JB.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.Zoom_JB.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.Zoom_JB.Name = "Zoom_JB";
            this.Zoom_JB.Size = new System.Drawing.Size(65, 21);
            this.Zoom_JB.TabIndex = 77;
            this.Zoom_JB.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.Zoom_JB.ValueChanged += new System.EventHandler(this.Zoom_JB_ValueChanged);
            // 
            // TB_Zoom_JB
            // 
            this.TB_Zoom_JB.AutoSize = false;
            this.TB_Zoom_JB.Location = new System.Drawing.Point(87, 170);
            this.TB_Zoom_JB.Maximum = 400;
            this.TB_Zoom_JB.Minimum = 10;
            this.TB_Zoom_JB.Name = "TB_Zoom_JB";
            this.TB_Zoom_JB.Size = new System.Drawing.Size(100, 20);
            this.TB_Zoom_JB.TabIndex = 76;
            this.TB_Zoom_JB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Zoom_JB.Value = 100;
            this.TB_Zoom_JB.Scroll += new System.EventHandler(this.TB_Zoom_JB_Scroll);
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(34, 175);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(41, 12);
            this.label49.TabIndex = 75;
            this.label49.Text = "缩放：";
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(34, 86);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(41, 12);
            this.label50.TabIndex = 74;
            this.label50.Text = "渐变：";
            // 
            // TB_Opacity_JB
            // 
            this.TB_Opacity_JB.AutoSize = false;
            this.TB_Opacity_JB.Location = new System.Drawing.Point(87, 53);
            this.TB_Opacity_JB.Maximum = 100;
            this.TB_Opacity_JB.Name = "TB_Opacity_JB";
            this.TB_Opacity_JB.Size = new System.Drawing.Size(100, 20);
            this.TB_Opacity_JB.TabIndex = 73;
            this.TB_Opacity_JB.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Opacity_JB.Value = 100;
            this.TB_Opacity_JB.Scroll += new System.EventHandler(this.TB_Opacity_JB_Scroll);
            // 
            // Opacity_JB
            // 
            this.Opacity_JB.Location = new System.Drawing.Point(199, 54);
            this.Opacity_JB.Name = "Opacity_JB";
            this.Opacity_JB.Size = new System.Drawing.Size(65, 21);
            this.Opacity_JB.TabIndex = 72;
            this.Opacity_JB.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.Opacity_JB.ValueChanged += new System.EventHandler(this.Opacity_JB_ValueChanged);
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(16, 54);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(65, 12);
            this.label51.TabIndex = 71;
            this.label51.Text = "不透明度：";
            // 
            // CmbBlendMode_JB
            // 
            this.CmbBlendMode_JB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBlendMode_JB.FormattingEnabled = true;
            this.CmbBlendMode_JB.Items.AddRange(new object[] {
            "正常",
            "溶解",
            "变暗",
            "正片叠底",
            "颜色加深",
            "线性加深",
            "深色",
            "变亮",
            "滤色",
            "颜色减淡",
            "线性减淡",
            "浅色",
            "叠加",
            "柔光",
            "强光",
            "亮光",
            "线性光",
            "点光",
            "实色混合",
            "差值",
            "排除",
            "减去",
            "划分",
            "色相",
            "饱和度",
            "颜色",
            "明度"});
            this.CmbBlendMode_JB.Location = new System.Drawing.Point(98, 21);
            this.CmbBlendMode_JB.Name = "CmbBlendMode_JB";
            this.CmbBlendMode_JB.Size = new System.Drawing.Size(112, 20);
            this.CmbBlendMode_JB.TabIndex = 69;
            this.CmbBlendMode_JB.SelectedIndexChanged += new System.EventHandler(this.CmbBlendMode_JB_SelectedIndexChanged);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Location = new System.Drawing.Point(16, 24);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(65, 12);
            this.label52.TabIndex = 68;
            this.label52.Text = "混合模式：";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(23, 200);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 12);
            this.label10.TabIndex = 84;
            this.label10.Text = "等高线：";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(275, 167);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(29, 12);
            this.label11.TabIndex = 83;
            this.label11.Text = "像素";
            // 
            // Size_TY
            // 
            this.Size_TY.Location = new System.Drawing.Point(195, 164);
            this.Size_TY.Name = "Size_TY";
            this.Size_TY.Size = new System.Drawing.Size(65, 21);
            this.Size_TY.TabIndex = 82;
            this.Size_TY.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.Size_TY.ValueChanged += new System.EventHandler(this.Size_TY_ValueChanged);
            // 
            // TB_Size_TY
            // 
            this.TB_Size_TY.AutoSize = false;
            this.TB_Size_TY.Location = new System.Drawing.Point(82, 167);
            this.TB_Size_TY.Maximum = 100;
            this.TB_Size_TY.Name = "TB_Size_TY";
            this.TB_Size_TY.Size = new System.Drawing.Size(100, 20);
            this.TB_Size_TY.TabIndex = 81;
            this.TB_Size_TY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Size_TY.Value = 10;
            this.TB_Size_TY.Scroll += new System.EventHandler(this.TB_Size_TY_Scroll);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(35, 171);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(41, 12);
            this.label33.TabIndex = 80;
            this.label33.Text = "大小：";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(275, 140);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(11, 12);
            this.label34.TabIndex = 79;
            this.label34.Text = "%";
            // 
            // Choke_TY
            // 
            this.Choke_TY.Location = new System.Drawing.Point(195, 137);
            this.Choke_TY.Name = "Choke_TY";
            this.Choke_TY.Size = new System.Drawing.Size(65, 21);
            this.Choke_TY.TabIndex = 78;
            this.Choke_TY.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.Choke_TY.ValueChanged += new System.EventHandler(this.Choke_TY_ValueChanged);
            // 
            // TB_Choke_TY
            // 
            this.TB_Choke_TY.AutoSize = false;
            this.TB_Choke_TY.Location = new System.Drawing.Point(82, 140);
            this.TB_Choke_TY.Maximum = 100;
            this.TB_Choke_TY.Name = "TB_Choke_TY";
            this.TB_Choke_TY.Size = new System.Drawing.Size(100, 20);
            this.TB_Choke_TY.TabIndex = 77;
            this.TB_Choke_TY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Choke_TY.Value = 50;
            this.TB_Choke_TY.Scroll += new System.EventHandler(this.TB_Choke_TY_Scroll);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(35, 144);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(41, 12);
            this.label35.TabIndex = 76;
            this.label35.Text = "阻塞：";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(275, 114);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(29, 12);
            this.label36.TabIndex = 75;
            this.label36.Text = "像素";
            // 
            // Distance_TY
            // 
            this.Distance_TY.Location = new System.Drawing.Point(195, 109);
            this.Distance_TY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.Distance_TY.Name = "Distance_TY";
            this.Distance_TY.Size = new System.Drawing.Size(65, 21);
            this.Distance_TY.TabIndex = 74;
            this.Distance_TY.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.Distance_TY.ValueChanged += new System.EventHandler(this.Distance_TY_ValueChanged);
            // 
            // TB_Distance_TY
            // 
            this.TB_Distance_TY.AutoSize = false;
            this.TB_Distance_TY.Location = new System.Drawing.Point(82, 110);
            this.TB_Distance_TY.Maximum = 100;
            this.TB_Distance_TY.Minimum = 1;
            this.TB_Distance_TY.Name = "TB_Distance_TY";
            this.TB_Distance_TY.Size = new System.Drawing.Size(100, 20);
            this.TB_Distance_TY.TabIndex = 73;
            this.TB_Distance_TY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Distance_TY.Value = 5;
            this.TB_Distance_TY.Scroll += new System.EventHandler(this.TB_Distance_TY_Scroll);
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(35, 114);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(41, 12);
            this.label37.TabIndex = 72;
            this.label37.Text = "距离：";
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(274, 87);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(17, 12);
            this.label38.TabIndex = 71;
            this.label38.Text = "度";
            // 
            // Angle_TY
            // 
            this.Angle_TY.Location = new System.Drawing.Point(195, 83);
            this.Angle_TY.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.Angle_TY.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.Angle_TY.Name = "Angle_TY";
            this.Angle_TY.Size = new System.Drawing.Size(65, 21);
            this.Angle_TY.TabIndex = 70;
            this.Angle_TY.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.Angle_TY.ValueChanged += new System.EventHandler(this.Angle_TY_ValueChanged);
            // 
            // TB_Angle_TY
            // 
            this.TB_Angle_TY.AutoSize = false;
            this.TB_Angle_TY.Location = new System.Drawing.Point(83, 82);
            this.TB_Angle_TY.Maximum = 180;
            this.TB_Angle_TY.Minimum = -180;
            this.TB_Angle_TY.Name = "TB_Angle_TY";
            this.TB_Angle_TY.Size = new System.Drawing.Size(100, 20);
            this.TB_Angle_TY.TabIndex = 69;
            this.TB_Angle_TY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Angle_TY.Value = 30;
            this.TB_Angle_TY.Scroll += new System.EventHandler(this.TB_Angle_TY_Scroll);
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(35, 82);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(41, 12);
            this.label39.TabIndex = 68;
            this.label39.Text = "角度：";
            // 
            // TB_Opacity_TY
            // 
            this.TB_Opacity_TY.AutoSize = false;
            this.TB_Opacity_TY.Location = new System.Drawing.Point(83, 55);
            this.TB_Opacity_TY.Maximum = 100;
            this.TB_Opacity_TY.Name = "TB_Opacity_TY";
            this.TB_Opacity_TY.Size = new System.Drawing.Size(100, 20);
            this.TB_Opacity_TY.TabIndex = 67;
            this.TB_Opacity_TY.TickStyle = System.Windows.Forms.TickStyle.None;
            this.TB_Opacity_TY.Value = 75;
            this.TB_Opacity_TY.Scroll += new System.EventHandler(this.TB_Opacity_TY_Scroll);
            // 
            // label40
            // 
            this.label40.AutoSize = true;
            this.label40.Location = new System.Drawing.Point(275, 60);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(11, 12);
            this.label40.TabIndex = 66;
            this.label40.Text = "%";
            // 
            // Opacity_TY
            // 
            this.Opacity_TY.Location = new System.Drawing.Point(195, 56);
            this.Opacity_TY.Name = "Opacity_TY";
            this.Opacity_TY.Size = new System.Drawing.Size(65, 21);
            this.Opacity_TY.TabIndex = 47;
            this.Opacity_TY.Value = new decimal(new int[] {
            75,
            0,
            0,
            0});
            this.Opacity_TY.ValueChanged += new System.EventHandler(this.Opacity_TY_ValueChanged);
            // 
            // label41
            // 
            this.label41.AutoSize = true;
            this.label41.Location = new System.Drawing.Point(12, 56);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(65, 12);
            this.label41.TabIndex = 46;
            this.label41.Text = "不透明度：";
            // 
            // PicColor_TY
            // 
            this.PicColor_TY.BackColor = System.Drawing.Color.Black;
            this.PicColor_TY.Location = new System.Drawing.Point(212, 24);
            this.PicColor_TY.Name = "PicColor_TY";
            this.PicColor_TY.Size = new System.Drawing.Size(48, 19);
            this.PicColor_TY.TabIndex = 45;
            this.PicColor_TY.TabStop = false;
            this.PicColor_TY.Click += new System.EventHandler(this.PicColor_TY_Click);
            // 
            // CmbBlendMode_TY
            // 
            this.CmbBlendMode_TY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CmbBlendMode_TY.FormattingEnabled = true;
            this.CmbBlendMode_TY.Items.AddRange(new object[] {
            "正常",
            "溶解",
            "变暗",
            "正片叠底",
            "颜色加深",
            "线性加深",
            "深色",
            "变亮",
            "滤色",
            "颜色减淡",
            "线性减淡",
            "浅色",
            "叠加",
            "柔光",
            "强光",
            "亮光",
            "线性光",
            "点光",
            "实色混合",
            "差值",
            "排除",
            "减去",
            "划分",
            "色相",
            "饱和度",
            "颜色",
            "明度"});
            this.CmbBlendMode_TY.Location = new System.Drawing.Point(94, 23);
            this.CmbBlendMode_TY.Name = "CmbBlendMode_TY";
            this.CmbBlendMode_TY.Size = new System.Drawing.Size(112, 20);
            this.CmbBlendMode_TY.TabIndex = 44;
            this.CmbBlendMode_TY.SelectedIndexChanged += new System.EventHandler(this.CmbBlendMode_TY_SelectedIndexChanged);
            // 
            // label42
            // 
            this.label42.AutoSize = true;
            this.label42.Location = new System.Drawing.Point(12, 26);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(65, 12);
            this.label42.TabIndex = 43;
            this.label42.Text = "混合模式：";
            // 
            // ChkSoften
            // 
            this.ChkSoften.Location = new System.Drawing.Point(217, 112);
            this.ChkSoften.Name = "ChkSoften";
            this.ChkSoften.Size = new System.Drawing.Size(80, 16);
            this.ChkSoften.TabIndex = 112;
            this.ChkSoften.Text = "柔化";
            this.ChkSoften.UseVisualStyleBackColor = true;
            this.ChkSoften.CheckedChanged += new System.EventHandler(this.ChkSoften_CheckedChanged);
            // 
            // FrmLayerStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1477, 791);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.CmdCancel);
            this.Controls.Add(this.CmdOk);
            this.Controls.Add(this.GP_Frame);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLayerStyle";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "图层样式";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmLayerStyle_FormClosing);
            this.Load += new System.EventHandler(this.FrmLayerStyle_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.GP_MB_JG.ResumeLayout(false);
            this.GP_MB_JG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Noise_MB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Noise_MB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Soft_MB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Soft_MB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opaciyt_MB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Size_MB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Size_MB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_MB)).EndInit();
            this.GP_MB_TC.ResumeLayout(false);
            this.GP_MB_TC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor_MB)).EndInit();
            this.GP_NYY_JG.ResumeLayout(false);
            this.GP_NYY_JG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Noise_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Noise_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Size_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Size_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Choke_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Choke_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Distance_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Distance_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Angle_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Angle_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opaciyt_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_NYY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor_NYY)).EndInit();
            this.GP_GZ.ResumeLayout(false);
            this.GP_GZ.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Size_GZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Size_GZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Distance_GZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Distance_GZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Angle_GZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Angle_GZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_GZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_GZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor_GZ)).EndInit();
            this.GP_Frame.ResumeLayout(false);
            this.GP_XMFD.ResumeLayout(false);
            this.GP_XMFD.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TB_SoftenSize_XMFD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SoftenSize_XMFD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_XMFD_S)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_XMFD_S)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_XMFD_H)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_XMFD_H)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Depth_XMFD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Depth_XMFD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicShadow_XFMD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicHighlight_XMFD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Height_XMFD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Height_XMFD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Angle_XMFD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Angle_XMFD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Size_XFMD)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Size_XMFD)).EndInit();
            this.GP_TA.ResumeLayout(false);
            this.GP_TA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Zoom_TA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Zoom_TA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_TA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_TA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicPattern_TA)).EndInit();
            this.GP_YS.ResumeLayout(false);
            this.GP_YS.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_YS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_YS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor_YS)).EndInit();
            this.GP_TY_JG.ResumeLayout(false);
            this.GP_TY_JG.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Noise_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Noise_TY)).EndInit();
            this.GP_JB.ResumeLayout(false);
            this.GP_JB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Angle_JB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Angle_JB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Zoom_JB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Zoom_JB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_JB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_JB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Size_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Size_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Choke_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Choke_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Distance_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Distance_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Angle_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Angle_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TB_Opacity_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Opacity_TY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PicColor_TY)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox Chk_TY;
        private System.Windows.Forms.CheckBox Chk_WFG;
        private System.Windows.Forms.CheckBox Chk_TADJ;
        private System.Windows.Forms.CheckBox Chk_JBDJ;
        private System.Windows.Forms.CheckBox Chk_YSDJ;
        private System.Windows.Forms.CheckBox Chk_NFG;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox Chk_XMFD;
        private System.Windows.Forms.CheckBox Chk_NYY;
        private System.Windows.Forms.CheckBox CHK_MB;
        private System.Windows.Forms.CheckBox Chk_GZ;
        private System.Windows.Forms.Button CmdOk;
        private System.Windows.Forms.Button CmdCancel;
        private System.Windows.Forms.CheckBox ChkPreview;
        private System.Windows.Forms.GroupBox GP_MB_JG;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TrackBar TB_Opaciyt_MB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TrackBar TB_Size_MB;
        private System.Windows.Forms.ComboBox CmbPos_MB;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown Size_MB;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.NumericUpDown Opacity_MB;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox CmbBlendMode_MB;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.GroupBox GP_MB_TC;
        private System.Windows.Forms.PictureBox PicColor_MB;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox CmbFill_MB;
        private System.Windows.Forms.GroupBox GP_NYY_JG;
        private System.Windows.Forms.ComboBox CmbContour_NYY;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown Size_NYY;
        private System.Windows.Forms.TrackBar TB_Size_NYY;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown Choke_NYY;
        private System.Windows.Forms.TrackBar TB_Choke_NYY;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown Distance_NYY;
        private System.Windows.Forms.TrackBar TB_Distance_NYY;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.NumericUpDown Angle_NYY;
        private System.Windows.Forms.TrackBar TB_Angle_NYY;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TrackBar TB_Opaciyt_NYY;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown Opacity_NYY;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox PicColor_NYY;
        private System.Windows.Forms.ComboBox CmbBlendMode_NYY;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.GroupBox GP_GZ;
        private System.Windows.Forms.CheckBox ChkInvert_GZ;
        private System.Windows.Forms.ComboBox CmbContour_GZ;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown Size_GZ;
        private System.Windows.Forms.TrackBar TB_Size_GZ;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown Distance_GZ;
        private System.Windows.Forms.TrackBar TB_Distance_GZ;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.NumericUpDown Angle_GZ;
        private System.Windows.Forms.TrackBar TB_Angle_GZ;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TrackBar TB_Opacity_GZ;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.NumericUpDown Opacity_GZ;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.PictureBox PicColor_GZ;
        private System.Windows.Forms.ComboBox CmbBlendMode_GZ;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.GroupBox GP_Frame;
        private System.Windows.Forms.GroupBox GP_TY_JG;
        private System.Windows.Forms.ComboBox CmbContour_TY;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown Size_TY;
        private System.Windows.Forms.TrackBar TB_Size_TY;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.NumericUpDown Choke_TY;
        private System.Windows.Forms.TrackBar TB_Choke_TY;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.NumericUpDown Distance_TY;
        private System.Windows.Forms.TrackBar TB_Distance_TY;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.NumericUpDown Angle_TY;
        private System.Windows.Forms.TrackBar TB_Angle_TY;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.TrackBar TB_Opacity_TY;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.NumericUpDown Opacity_TY;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.PictureBox PicColor_TY;
        private System.Windows.Forms.ComboBox CmbBlendMode_TY;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.GroupBox GP_YS;
        private System.Windows.Forms.TrackBar TB_Opacity_YS;
        private System.Windows.Forms.NumericUpDown Opacity_YS;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.PictureBox PicColor_YS;
        private System.Windows.Forms.ComboBox CmbBlendMode_YS;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.GroupBox GP_TA;
        private System.Windows.Forms.NumericUpDown Zoom_TA;
        private System.Windows.Forms.TrackBar TB_Zoom_TA;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TrackBar TB_Opacity_TA;
        private System.Windows.Forms.NumericUpDown Opacity_TA;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.PictureBox PicPattern_TA;
        private System.Windows.Forms.ComboBox CmbBlendMode_TA;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.GroupBox GP_JB;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.NumericUpDown Angle_JB;
        private System.Windows.Forms.TrackBar TB_Angle_JB;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.CheckBox ChkInvert_JB;
        private System.Windows.Forms.ComboBox CmbGradient_JB;
        private System.Windows.Forms.NumericUpDown Zoom_JB;
        private System.Windows.Forms.TrackBar TB_Zoom_JB;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.TrackBar TB_Opacity_JB;
        private System.Windows.Forms.NumericUpDown Opacity_JB;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.ComboBox CmbBlendMode_JB;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.ComboBox CmbGradientStyle_JB;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.GroupBox GP_XMFD;
        private System.Windows.Forms.PictureBox PicShadow_XFMD;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.PictureBox PicHighlight_XMFD;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.NumericUpDown Height_XMFD;
        private System.Windows.Forms.TrackBar TB_Height_XMFD;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.NumericUpDown Angle_XMFD;
        private System.Windows.Forms.TrackBar TB_Angle_XMFD;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TrackBar TB_Size_XFMD;
        private System.Windows.Forms.NumericUpDown Size_XMFD;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.NumericUpDown Depth_XMFD;
        private System.Windows.Forms.TrackBar TB_Depth_XMFD;
        private System.Windows.Forms.Label label66;
        private System.Windows.Forms.Label label69;
        private System.Windows.Forms.TrackBar TB_Opacity_XMFD_S;
        private System.Windows.Forms.NumericUpDown Opacity_XMFD_S;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.ComboBox CmbBlendMode_XMFD_S;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TrackBar TB_Opacity_XMFD_H;
        private System.Windows.Forms.NumericUpDown Opacity_XMFD_H;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.ComboBox CmbBlendMode_XMFD_H;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TrackBar TB_SoftenSize_XMFD;
        private System.Windows.Forms.NumericUpDown SoftenSize_XMFD;
        private System.Windows.Forms.Label label71;
        private System.Windows.Forms.NumericUpDown Noise_MB;
        private System.Windows.Forms.TrackBar TB_Noise_MB;
        private System.Windows.Forms.Label label73;
        private System.Windows.Forms.ComboBox CmbContour_MB;
        private System.Windows.Forms.Label label74;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.TrackBar TB_Soft_MB;
        private System.Windows.Forms.NumericUpDown Soft_MB;
        private System.Windows.Forms.Label label76;
        private System.Windows.Forms.RadioButton Rad_Edge_MB;
        private System.Windows.Forms.RadioButton Rad_Center_MB;
        private System.Windows.Forms.NumericUpDown Noise_TY;
        private System.Windows.Forms.TrackBar TB_Noise_TY;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.CheckBox ChkSoften;
        private System.Windows.Forms.NumericUpDown Noise_NYY;
        private System.Windows.Forms.TrackBar TB_Noise_NYY;
        private System.Windows.Forms.Label label78;
    }
}
