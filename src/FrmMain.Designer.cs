namespace Demo
{
    using System.Windows.Forms;

    public partial class FrmMain
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.Container = new System.Windows.Forms.ToolStripContainer();
            this.StatusBar = new System.Windows.Forms.StatusStrip();
            this.pathToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.ZoomFactor = new System.Windows.Forms.ToolStripDropDownButton();
            this.zoomContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuZoom12 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZoom25 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZoom50 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZoom200 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZoom300 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZoom400 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZoom500 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZoom1000 = new System.Windows.Forms.ToolStripMenuItem();
            this.ChannelStatus = new System.Windows.Forms.ToolStripDropDownButton();
            this.ChannelMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.MenuGrayMode = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBGR = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBGRA = new System.Windows.Forms.ToolStripMenuItem();
            this.mouseToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.sizeToolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.TimeUse = new System.Windows.Forms.ToolStripStatusLabel();
            this.FilePathStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ScrollV = new System.Windows.Forms.VScrollBar();
            this.ScrollH = new System.Windows.Forms.HScrollBar();
            this.MyMenu = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFlipLeftRight = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFlipTopBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTranspose = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRotate90 = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu270 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRotate180 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRotate = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuResample = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBitBlt = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHqnx = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAdjust = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAutoLevel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAutoContrast = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAutoGammaCorrection = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAutoEnhanceColors = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuInvert = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAdjustBrightnessAndContrast = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCurve = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAdjustHSL = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDesaturate = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExposure = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuVibrance = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHistGramMatching = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuShadowAndHighlight = new System.Windows.Forms.ToolStripMenuItem();
            this.HistogramEqualization = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAWB_GrayWorld = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLut = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLut2D = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAverageBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBoxBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLinearBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExpBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuGaussBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.Median = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMotionBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuZoomBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSurfaceBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSmartBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSelectiveBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEnhance = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDenoise = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuWhiteNoise = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFastDenoising = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuGuideFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDCT_Denoising = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLeeAdditvieNoiseFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCurvatureFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuWeightedMedianBlur = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSeparableBilateralFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDomainTransformFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAnisotropicDiffusion3X3 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTVDenoising = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDeBlocking = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDustAndScratches = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuWaveletDenoise = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSharpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEasySharpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMultiScaleSharpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHighPassSharpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEPFSharpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMedianSharpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuUnsharpMask = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRadiusSharpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEmphasize = new System.Windows.Forms.ToolStripMenuItem();
            this.detailEnhancementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEnhancedCLAHE = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMUSICA = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLocalLaplacian = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuIM_LSD_SSE = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEnhanceBasedOnErodeAndDilate = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuIM_EnhanceContrastBasedonTopBotHat = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuUnderWaterImageEnhancement = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuIlluminateImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHdr = new System.Windows.Forms.ToolStripMenuItem();
            this.tonemapGuidedFilterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_TonemapDrago = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDeHaze = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHazeRemovalBasedOnDarkChannelPrior = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHazeRemovalBasedonContrastEnhancement = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDehazeBasedonBoxFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.lowLightImageEnhancementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBacklightRepair = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuIM_ALTM_Retinex_SSE = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuIM_LocalExponentialCorrection_SSE = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRetinex = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFrankleMccannRetinex = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNonlinearEnhancement = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFFT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuShowFFT = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFFTConv2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuButterworthLowPass = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAddBlindWaterMark = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHighFrequencyEmphasizeFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBandPassFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTextureRemoval = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHomomorphicFiltering = new System.Windows.Forms.ToolStripMenuItem();
            this.miscToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDevignetting = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMakeUp = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRemoveOutliers = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStylize = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExposal = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFindEdges = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSoftglow = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuKuwaharaFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOilPainting = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPhotoCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuGlowingEdges = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTraceContour = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMosaic = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLayerStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOther = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDisOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHighPass = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMinFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMaxFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRangeFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuContrastPreservingDecolorization = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMorphologicalAntialiasing = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMultImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBlend = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuIM_LaplacePyramidFusion = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNCC = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLaplacePyramidFusionWithMask = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MenuMltiImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDivImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSubImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAddImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMaxImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMinImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSqrtImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLogImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPowImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuScaleImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuAbsDiffImage = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuImageInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuStdFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSkineArea = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDifferentColorCount = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuVectorField = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLawsTextureFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEntropy = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEstimateNoise = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEstimateTiltAndSlant = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSymmetry = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBinary = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuGlobalBinary = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLocalBinary = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuWellnerAdaptiveThreshold = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuNiblackAdaptiveThreshold = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBernsenAdaptiveThreshold = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuIM_SauvolaAdaptiveThresholding = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDynamicThreshold = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuVarLocalThresholding = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHysteresisThresholding = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDualThreshold = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuProcessing = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuClearIsolatePoint = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuErode = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDilate = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFillHole = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuThinZhang = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuThinGuo = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMorph = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMajority = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFeature = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuGetOutline = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuShowEuclideanDistanceMap = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBinaryInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.morphologicalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuImageReconstruction = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuImposeMin = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRegionalMax = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRegionalMin = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHMax = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHMin = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExtendedMax = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExtendedMin = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExtendFillHole = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuUltimateErodedSet = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuExtendClearBorder = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDoubleThresholding = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuTopHat = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBlackHat = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdgeDetection = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSalientRegionDetection = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFT = new System.Windows.Forms.ToolStripMenuItem();
            this.imageSegmentation图像分割ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHCM = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdge_HighPass_Image = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSobel = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdgeBandPass = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdge_Prewitt = new System.Windows.Forms.ToolStripMenuItem();
            this.edgeRobinsonToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdge_Kirsch = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdge_Frei_Chen = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdgeLaplace = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdge_Roberts = new System.Windows.Forms.ToolStripMenuItem();
            this.edgeHighPassImageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdge_Laplace_of_Gauss = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdgeDeriche = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuEdgeCanny = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuLightCompensation = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuMaskDodging = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDeinterlace = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDestripe = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuPureBackGround = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuImageExtraction = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuShadingCorrection = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuRemoveBackGround = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuSpecularityRemoval = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuDerivateGauss = new System.Windows.Forms.ToolStripMenuItem();
            this.testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuHistgram = new System.Windows.Forms.ToolStripMenuItem();
            this.MainCanvas = new Canvas();
            this.MenuWaveletSharpen = new System.Windows.Forms.ToolStripMenuItem();
            this.Container.BottomToolStripPanel.SuspendLayout();
            this.Container.ContentPanel.SuspendLayout();
            this.Container.TopToolStripPanel.SuspendLayout();
            this.Container.SuspendLayout();
            this.StatusBar.SuspendLayout();
            this.zoomContextMenuStrip.SuspendLayout();
            this.ChannelMenu.SuspendLayout();
            this.MyMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Container
            // 
            // 
            // Container.BottomToolStripPanel
            // 
            this.Container.BottomToolStripPanel.Controls.Add(this.StatusBar);
            this.Container.ContentPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Container.ContentPanel.Controls.Add(this.ScrollV);
            this.Container.ContentPanel.Controls.Add(this.ScrollH);
            this.Container.ContentPanel.Controls.Add(this.MainCanvas);
            this.Container.ContentPanel.Size = new System.Drawing.Size(1277, 454);
            this.Container.ContentPanel.Load += new System.EventHandler(this.Container_ContentPanel_Load);
            this.Container.ContentPanel.MouseWheel += Canvas_MouseWheel;
            this.Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Container.Location = new System.Drawing.Point(0, 0);
            this.Container.Name = "Container";
            this.Container.Size = new System.Drawing.Size(1277, 502);
            this.Container.TabIndex = 10;
            this.Container.Text = "Container";
            // 
            // Container.TopToolStripPanel
            // 
            this.Container.TopToolStripPanel.Controls.Add(this.MyMenu);
            // 
            // StatusBar
            // 
            this.StatusBar.Dock = System.Windows.Forms.DockStyle.None;
            this.StatusBar.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.StatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pathToolStripStatusLabel,
            this.ZoomFactor,
            this.ChannelStatus,
            this.mouseToolStripStatusLabel,
            this.sizeToolStripStatusLabel,
            this.TimeUse,
            this.FilePathStatus,
            this.toolStripStatusLabel1});
            this.StatusBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.StatusBar.Location = new System.Drawing.Point(0, 0);
            this.StatusBar.Name = "StatusBar";
            this.StatusBar.Size = new System.Drawing.Size(1277, 23);
            this.StatusBar.TabIndex = 7;
            this.StatusBar.Text = "状态栏";
            // 
            // pathToolStripStatusLabel
            // 
            this.pathToolStripStatusLabel.Name = "pathToolStripStatusLabel";
            this.pathToolStripStatusLabel.Size = new System.Drawing.Size(0, 18);
            // 
            // ZoomFactor
            // 
            this.ZoomFactor.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ZoomFactor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ZoomFactor.DropDown = this.zoomContextMenuStrip;
            this.ZoomFactor.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ZoomFactor.Name = "ZoomFactor";
            this.ZoomFactor.RightToLeftAutoMirrorImage = true;
            this.ZoomFactor.Size = new System.Drawing.Size(53, 21);
            this.ZoomFactor.Text = "100%";
            // 
            // zoomContextMenuStrip
            // 
            this.zoomContextMenuStrip.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.zoomContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuZoom12,
            this.MenuZoom25,
            this.MenuZoom50,
            this.MenuZoom100,
            this.MenuZoom200,
            this.MenuZoom300,
            this.MenuZoom400,
            this.MenuZoom500,
            this.MenuZoom1000});
            this.zoomContextMenuStrip.Name = "contextMenuStrip_Zoom";
            this.zoomContextMenuStrip.OwnerItem = this.ZoomFactor;
            this.zoomContextMenuStrip.Size = new System.Drawing.Size(116, 202);
            this.zoomContextMenuStrip.Text = "缩放";
            // 
            // MenuZoom12
            // 
            this.MenuZoom12.Name = "MenuZoom12";
            this.MenuZoom12.Size = new System.Drawing.Size(115, 22);
            this.MenuZoom12.Text = "12.5%";
            this.MenuZoom12.Click += new System.EventHandler(this.MenuZoom12_Click);
            // 
            // MenuZoom25
            // 
            this.MenuZoom25.Name = "MenuZoom25";
            this.MenuZoom25.Size = new System.Drawing.Size(115, 22);
            this.MenuZoom25.Text = "25%";
            this.MenuZoom25.Click += new System.EventHandler(this.MenuZoom25_Click);
            // 
            // MenuZoom50
            // 
            this.MenuZoom50.Name = "MenuZoom50";
            this.MenuZoom50.Size = new System.Drawing.Size(115, 22);
            this.MenuZoom50.Text = "50%";
            this.MenuZoom50.Click += new System.EventHandler(this.MenuZoom50_Click);
            // 
            // MenuZoom100
            // 
            this.MenuZoom100.Checked = true;
            this.MenuZoom100.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuZoom100.Name = "MenuZoom100";
            this.MenuZoom100.Size = new System.Drawing.Size(115, 22);
            this.MenuZoom100.Text = "100%";
            this.MenuZoom100.Click += new System.EventHandler(this.MenuZoom100_Click);
            // 
            // MenuZoom200
            // 
            this.MenuZoom200.Name = "MenuZoom200";
            this.MenuZoom200.Size = new System.Drawing.Size(115, 22);
            this.MenuZoom200.Text = "200%";
            this.MenuZoom200.Click += new System.EventHandler(this.MenuZoom200_Click);
            // 
            // MenuZoom300
            // 
            this.MenuZoom300.Name = "MenuZoom300";
            this.MenuZoom300.Size = new System.Drawing.Size(115, 22);
            this.MenuZoom300.Text = "300%";
            this.MenuZoom300.Click += new System.EventHandler(this.MenuZoom300_Click);
            // 
            // MenuZoom400
            // 
            this.MenuZoom400.Name = "MenuZoom400";
            this.MenuZoom400.Size = new System.Drawing.Size(115, 22);
            this.MenuZoom400.Text = "400%";
            this.MenuZoom400.Click += new System.EventHandler(this.MenuZoom400_Click);
            // 
            // MenuZoom500
            // 
            this.MenuZoom500.Name = "MenuZoom500";
            this.MenuZoom500.Size = new System.Drawing.Size(115, 22);
            this.MenuZoom500.Text = "500%";
            this.MenuZoom500.Click += new System.EventHandler(this.MenuZoom500_Click);
            // 
            // MenuZoom1000
            // 
            this.MenuZoom1000.Name = "MenuZoom1000";
            this.MenuZoom1000.Size = new System.Drawing.Size(115, 22);
            this.MenuZoom1000.Text = "1000%";
            this.MenuZoom1000.Click += new System.EventHandler(this.MenuZoom1000_Click);
            // 
            // ChannelStatus
            // 
            this.ChannelStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.ChannelStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ChannelStatus.DropDown = this.ChannelMenu;
            this.ChannelStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ChannelStatus.Name = "ChannelStatus";
            this.ChannelStatus.RightToLeftAutoMirrorImage = true;
            this.ChannelStatus.Size = new System.Drawing.Size(90, 21);
            this.ChannelStatus.Text = "BGR - 3通道";
            // 
            // ChannelMenu
            // 
            this.ChannelMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.ChannelMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuGrayMode,
            this.MenuBGR,
            this.MenuBGRA});
            this.ChannelMenu.Name = "contextMenuStrip_Zoom";
            this.ChannelMenu.OwnerItem = this.ChannelStatus;
            this.ChannelMenu.Size = new System.Drawing.Size(154, 70);
            this.ChannelMenu.Text = "通道";
            // 
            // MenuGrayMode
            // 
            this.MenuGrayMode.Name = "MenuGrayMode";
            this.MenuGrayMode.Size = new System.Drawing.Size(153, 22);
            this.MenuGrayMode.Text = "GrayMode";
            this.MenuGrayMode.Click += new System.EventHandler(this.MenuGrayMode_Click);
            // 
            // MenuBGR
            // 
            this.MenuBGR.Name = "MenuBGR";
            this.MenuBGR.Size = new System.Drawing.Size(153, 22);
            this.MenuBGR.Text = "BGR - 3通道";
            this.MenuBGR.Click += new System.EventHandler(this.MenuBGR_Click);
            // 
            // MenuBGRA
            // 
            this.MenuBGRA.Name = "MenuBGRA";
            this.MenuBGRA.Size = new System.Drawing.Size(153, 22);
            this.MenuBGRA.Text = "BGRA - 4通道";
            this.MenuBGRA.Click += new System.EventHandler(this.MenuBGRA_Click);
            // 
            // mouseToolStripStatusLabel
            // 
            this.mouseToolStripStatusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.mouseToolStripStatusLabel.AutoSize = false;
            this.mouseToolStripStatusLabel.Name = "mouseToolStripStatusLabel";
            this.mouseToolStripStatusLabel.Size = new System.Drawing.Size(300, 17);
            this.mouseToolStripStatusLabel.Click += new System.EventHandler(this.mouseToolStripStatusLabel_Click);
            // 
            // sizeToolStripStatusLabel
            // 
            this.sizeToolStripStatusLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.sizeToolStripStatusLabel.AutoSize = false;
            this.sizeToolStripStatusLabel.Name = "sizeToolStripStatusLabel";
            this.sizeToolStripStatusLabel.Size = new System.Drawing.Size(150, 17);
            // 
            // TimeUse
            // 
            this.TimeUse.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.TimeUse.AutoSize = false;
            this.TimeUse.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.TimeUse.BorderStyle = System.Windows.Forms.Border3DStyle.RaisedOuter;
            this.TimeUse.Name = "TimeUse";
            this.TimeUse.Size = new System.Drawing.Size(500, 17);
            // 
            // FilePathStatus
            // 
            this.FilePathStatus.Name = "FilePathStatus";
            this.FilePathStatus.Size = new System.Drawing.Size(0, 18);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 18);
            // 
            // ScrollV
            // 
            this.ScrollV.Dock = System.Windows.Forms.DockStyle.Right;
            this.ScrollV.Location = new System.Drawing.Point(1259, 0);
            this.ScrollV.Name = "ScrollV";
            this.ScrollV.Size = new System.Drawing.Size(16, 436);
            this.ScrollV.TabIndex = 13;
            this.ScrollV.Visible = false;
            this.ScrollV.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollV_Scroll);

            // 
            // ScrollH
            // 
            this.ScrollH.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ScrollH.Location = new System.Drawing.Point(0, 436);
            this.ScrollH.Name = "ScrollH";
            this.ScrollH.Size = new System.Drawing.Size(1275, 16);
            this.ScrollH.TabIndex = 12;
            this.ScrollH.Visible = false;
            this.ScrollH.Scroll += new System.Windows.Forms.ScrollEventHandler(this.ScrollH_Scroll);
            // 
            // MyMenu
            // 
            this.MyMenu.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuBar;
            this.MyMenu.Dock = System.Windows.Forms.DockStyle.None;
            this.MyMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.MyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.MenuEdit,
            this.MenuAdjust,
            this.MenuBlur,
            this.MenuEnhance,
            this.MenuStylize,
            this.MenuOther,
            this.MenuBinary,
            this.morphologicalToolStripMenuItem,
            this.MenuEdgeDetection,
            this.testToolStripMenuItem,
            this.MenuHistgram});
            this.MyMenu.Location = new System.Drawing.Point(0, 0);
            this.MyMenu.Name = "MyMenu";
            this.MyMenu.Size = new System.Drawing.Size(1277, 25);
            this.MyMenu.TabIndex = 9;
            this.MyMenu.Text = "menuStrip1";
            this.MyMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.MyMenu_ItemClicked);
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuLoad,
            this.MenuSave,
            this.MenuExit});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(71, 21);
            this.fileToolStripMenuItem.Text = "File(文件)";
            // 
            // MenuLoad
            // 
            this.MenuLoad.Name = "MenuLoad";
            this.MenuLoad.Size = new System.Drawing.Size(153, 22);
            this.MenuLoad.Text = "Load（打开）";
            this.MenuLoad.Click += new System.EventHandler(this.MenuLoad_Click);
            // 
            // MenuSave
            // 
            this.MenuSave.Name = "MenuSave";
            this.MenuSave.Size = new System.Drawing.Size(153, 22);
            this.MenuSave.Text = "Save（保存）";
            this.MenuSave.Click += new System.EventHandler(this.MenuSave_Click);
            // 
            // MenuExit
            // 
            this.MenuExit.Name = "MenuExit";
            this.MenuExit.Size = new System.Drawing.Size(153, 22);
            this.MenuExit.Text = "Exit（退出）";
            this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
            // 
            // MenuEdit
            // 
            this.MenuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFlipLeftRight,
            this.MenuFlipTopBottom,
            this.MenuTranspose,
            this.MenuRotate90,
            this.Menu270,
            this.MenuRotate180,
            this.MenuRotate,
            this.MenuResample,
            this.MenuBitBlt,
            this.MenuHqnx});
            this.MenuEdit.Name = "MenuEdit";
            this.MenuEdit.Size = new System.Drawing.Size(74, 21);
            this.MenuEdit.Text = "Edit(编辑)";
            // 
            // MenuFlipLeftRight
            // 
            this.MenuFlipLeftRight.Name = "MenuFlipLeftRight";
            this.MenuFlipLeftRight.Size = new System.Drawing.Size(234, 22);
            this.MenuFlipLeftRight.Text = "FlipLeftRight（左右翻转）";
            this.MenuFlipLeftRight.Click += new System.EventHandler(this.MenuFlipLeftRight_Click);
            // 
            // MenuFlipTopBottom
            // 
            this.MenuFlipTopBottom.Name = "MenuFlipTopBottom";
            this.MenuFlipTopBottom.Size = new System.Drawing.Size(234, 22);
            this.MenuFlipTopBottom.Text = "FlipTopBottom（上下翻转）";
            this.MenuFlipTopBottom.Click += new System.EventHandler(this.MenuFlipTopBottom_Click);
            // 
            // MenuTranspose
            // 
            this.MenuTranspose.Name = "MenuTranspose";
            this.MenuTranspose.Size = new System.Drawing.Size(234, 22);
            this.MenuTranspose.Text = "Transpose（转置）";
            this.MenuTranspose.Click += new System.EventHandler(this.MenuTranspose_Click);
            // 
            // MenuRotate90
            // 
            this.MenuRotate90.Name = "MenuRotate90";
            this.MenuRotate90.Size = new System.Drawing.Size(234, 22);
            this.MenuRotate90.Text = "Rotate90（旋转90度）";
            this.MenuRotate90.Click += new System.EventHandler(this.MenuRotate90_Click);
            // 
            // Menu270
            // 
            this.Menu270.Name = "Menu270";
            this.Menu270.Size = new System.Drawing.Size(234, 22);
            this.Menu270.Text = "Rotate270（旋转270度）";
            this.Menu270.Click += new System.EventHandler(this.Menu270_Click);
            // 
            // MenuRotate180
            // 
            this.MenuRotate180.Name = "MenuRotate180";
            this.MenuRotate180.Size = new System.Drawing.Size(234, 22);
            this.MenuRotate180.Text = "Rotate180（旋转180度）";
            this.MenuRotate180.Click += new System.EventHandler(this.MenuRotate180_Click);
            // 
            // MenuRotate
            // 
            this.MenuRotate.Name = "MenuRotate";
            this.MenuRotate.Size = new System.Drawing.Size(234, 22);
            this.MenuRotate.Text = "Rotate（旋转）";
            this.MenuRotate.Click += new System.EventHandler(this.MenuRotate_Click);
            // 
            // MenuResample
            // 
            this.MenuResample.Name = "MenuResample";
            this.MenuResample.Size = new System.Drawing.Size(234, 22);
            this.MenuResample.Text = "Resample（缩放）";
            this.MenuResample.Click += new System.EventHandler(this.MenuResample_Click);
            // 
            // MenuBitBlt
            // 
            this.MenuBitBlt.Name = "MenuBitBlt";
            this.MenuBitBlt.Size = new System.Drawing.Size(234, 22);
            this.MenuBitBlt.Text = "BitBlt";
            this.MenuBitBlt.Click += new System.EventHandler(this.MenuBitBlt_Click);
            // 
            // MenuHqnx
            // 
            this.MenuHqnx.Name = "MenuHqnx";
            this.MenuHqnx.Size = new System.Drawing.Size(234, 22);
            this.MenuHqnx.Text = "Hqnx";
            this.MenuHqnx.Click += new System.EventHandler(this.MenuHqnx_Click);
            // 
            // MenuAdjust
            // 
            this.MenuAdjust.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuAutoLevel,
            this.MenuAutoContrast,
            this.MenuAutoGammaCorrection,
            this.MenuAutoEnhanceColors,
            this.MenuInvert,
            this.MenuAdjustBrightnessAndContrast,
            this.MenuCurve,
            this.MenuAdjustHSL,
            this.MenuDesaturate,
            this.MenuExposure,
            this.MenuVibrance,
            this.MenuHistGramMatching,
            this.MenuShadowAndHighlight,
            this.HistogramEqualization,
            this.MenuAWB_GrayWorld,
            this.MenuLut});
            this.MenuAdjust.Name = "MenuAdjust";
            this.MenuAdjust.Size = new System.Drawing.Size(96, 21);
            this.MenuAdjust.Text = "Adjust(调整）";
            this.MenuAdjust.Click += new System.EventHandler(this.MenuAdjust_Click);
            // 
            // MenuAutoLevel
            // 
            this.MenuAutoLevel.Name = "MenuAutoLevel";
            this.MenuAutoLevel.Size = new System.Drawing.Size(340, 22);
            this.MenuAutoLevel.Text = "Auto Level（自动色阶）";
            this.MenuAutoLevel.Click += new System.EventHandler(this.MenuAutoLevel_Click);
            // 
            // MenuAutoContrast
            // 
            this.MenuAutoContrast.Name = "MenuAutoContrast";
            this.MenuAutoContrast.Size = new System.Drawing.Size(340, 22);
            this.MenuAutoContrast.Text = "Auto Contrast（自动对比度）";
            this.MenuAutoContrast.Click += new System.EventHandler(this.MenuAutoContrast_Click);
            // 
            // MenuAutoGammaCorrection
            // 
            this.MenuAutoGammaCorrection.Name = "MenuAutoGammaCorrection";
            this.MenuAutoGammaCorrection.Size = new System.Drawing.Size(340, 22);
            this.MenuAutoGammaCorrection.Text = "Auto Gamma Correction（自动Gamma校正）";
            this.MenuAutoGammaCorrection.Click += new System.EventHandler(this.MenuAutoGammaCorrection_Click);
            // 
            // MenuAutoEnhanceColors
            // 
            this.MenuAutoEnhanceColors.Name = "MenuAutoEnhanceColors";
            this.MenuAutoEnhanceColors.Size = new System.Drawing.Size(340, 22);
            this.MenuAutoEnhanceColors.Text = "Auto Enhance Colors（自动颜色增强）";
            this.MenuAutoEnhanceColors.Click += new System.EventHandler(this.MenuAutoEnhanceColors_Click);
            // 
            // MenuInvert
            // 
            this.MenuInvert.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuInvert.Name = "MenuInvert";
            this.MenuInvert.Size = new System.Drawing.Size(340, 22);
            this.MenuInvert.Text = "Invert（反相）";
            this.MenuInvert.Click += new System.EventHandler(this.MenuInvert_Click);
            // 
            // MenuAdjustBrightnessAndContrast
            // 
            this.MenuAdjustBrightnessAndContrast.Name = "MenuAdjustBrightnessAndContrast";
            this.MenuAdjustBrightnessAndContrast.Size = new System.Drawing.Size(340, 22);
            this.MenuAdjustBrightnessAndContrast.Text = "Adjust Brightness and Contrast（亮度对比度）";
            this.MenuAdjustBrightnessAndContrast.Click += new System.EventHandler(this.MenuAdjustBrightnessAndContrast_Click);

            this.MenuCurve.Name = "MenuCurve";
            this.MenuCurve.Size = new System.Drawing.Size(340, 22);
            this.MenuCurve.Text = "Curve（曲线）";
            this.MenuCurve.Click += new System.EventHandler(this.MenuCurve_Click);
            // 
            // MenuAdjustHSL
            // 
            this.MenuAdjustHSL.Name = "MenuAdjustHSL";
            this.MenuAdjustHSL.Size = new System.Drawing.Size(340, 22);
            this.MenuAdjustHSL.Text = "Adjust HSL（色相饱和度）";
            this.MenuAdjustHSL.Click += new System.EventHandler(this.MenuAdjustHSL_Click);
            // 
            // MenuDesaturate
            // 
            this.MenuDesaturate.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuDesaturate.Name = "MenuDesaturate";
            this.MenuDesaturate.Size = new System.Drawing.Size(340, 22);
            this.MenuDesaturate.Text = "Desaturate（去色）";
            this.MenuDesaturate.Click += new System.EventHandler(this.MenuDesaturate_Click);
            // 
            // MenuExposure
            // 
            this.MenuExposure.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuExposure.Name = "MenuExposure";
            this.MenuExposure.Size = new System.Drawing.Size(340, 22);
            this.MenuExposure.Text = "Exposure（曝光度）";
            this.MenuExposure.Click += new System.EventHandler(this.MenuExposure_Click);
            // 
            // MenuVibrance
            // 
            this.MenuVibrance.Name = "MenuVibrance";
            this.MenuVibrance.Size = new System.Drawing.Size(340, 22);
            this.MenuVibrance.Text = "Vibrance（自然饱和度）";
            this.MenuVibrance.Click += new System.EventHandler(this.MenuVibrance_Click);
            // 
            // MenuHistGramMatching
            // 
            this.MenuHistGramMatching.Name = "MenuHistGramMatching";
            this.MenuHistGramMatching.Size = new System.Drawing.Size(340, 22);
            this.MenuHistGramMatching.Text = "Histgram Matching（直方图匹配）";
            this.MenuHistGramMatching.Click += new System.EventHandler(this.MenuHistGramMatching_Click);
            // 
            // MenuShadowAndHighlight
            // 
            this.MenuShadowAndHighlight.Name = "MenuShadowAndHighlight";
            this.MenuShadowAndHighlight.Size = new System.Drawing.Size(340, 22);
            this.MenuShadowAndHighlight.Text = "Shadow And Highlight（暗调和高光）";
            this.MenuShadowAndHighlight.Click += new System.EventHandler(this.MenuShadowAndHighlight_Click);
            // 
            // HistogramEqualization
            // 
            this.HistogramEqualization.Name = "HistogramEqualization";
            this.HistogramEqualization.Size = new System.Drawing.Size(340, 22);
            this.HistogramEqualization.Text = "Histgram Equalization（直方图均衡化）";
            this.HistogramEqualization.Click += new System.EventHandler(this.HistogramEqualization_Click);
            // 
            // MenuAWB_GrayWorld
            // 
            this.MenuAWB_GrayWorld.Name = "MenuAWB_GrayWorld";
            this.MenuAWB_GrayWorld.Size = new System.Drawing.Size(340, 22);
            this.MenuAWB_GrayWorld.Text = "AWB GrayWorld（灰度世界白平衡）";
            this.MenuAWB_GrayWorld.Click += new System.EventHandler(this.MenuAWB_GrayWorld_Click);
            // 
            // MenuLut
            // 
            this.MenuLut.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuLut2D});
            this.MenuLut.Name = "MenuLut";
            this.MenuLut.Size = new System.Drawing.Size(340, 22);
            this.MenuLut.Text = "Lut（映射）";
            // 
            // MenuLut2D
            // 
            this.MenuLut2D.Name = "MenuLut2D";
            this.MenuLut2D.Size = new System.Drawing.Size(109, 22);
            this.MenuLut2D.Text = "Lut2D";
            this.MenuLut2D.Click += new System.EventHandler(this.MenuLut2D_Click);
            // 
            // MenuBlur
            // 
            this.MenuBlur.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuAverageBlur,
            this.MenuBoxBlur,
            this.MenuLinearBlur,
            this.MenuExpBlur,
            this.MenuGaussBlur,
            this.Median,
            this.MenuMotionBlur,
            this.MenuZoomBlur,
            this.MenuSurfaceBlur,
            this.MenuSmartBlur,
            this.MenuSelectiveBlur});
            this.MenuBlur.Name = "MenuBlur";
            this.MenuBlur.Size = new System.Drawing.Size(75, 21);
            this.MenuBlur.Text = "Blur(模糊)";
            // 
            // MenuAverageBlur
            // 
            this.MenuAverageBlur.Name = "MenuAverageBlur";
            this.MenuAverageBlur.Size = new System.Drawing.Size(219, 22);
            this.MenuAverageBlur.Text = "AverageBlur（平均值）";
            this.MenuAverageBlur.Click += new System.EventHandler(this.MenuAverageBlur_Click);
            // 
            // MenuBoxBlur
            // 
            this.MenuBoxBlur.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuBoxBlur.Name = "MenuBoxBlur";
            this.MenuBoxBlur.Size = new System.Drawing.Size(219, 22);
            this.MenuBoxBlur.Text = "BoxBlur（方框模糊）";
            this.MenuBoxBlur.Click += new System.EventHandler(this.MenuBoxBlur_Click);
            // 
            // MenuLinearBlur
            // 
            this.MenuLinearBlur.Name = "MenuLinearBlur";
            this.MenuLinearBlur.Size = new System.Drawing.Size(219, 22);
            this.MenuLinearBlur.Text = "LinearBlur（线性模糊）";
            this.MenuLinearBlur.Click += new System.EventHandler(this.MenuLinearBlur_Click);
            // 
            // MenuExpBlur
            // 
            this.MenuExpBlur.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuExpBlur.Name = "MenuExpBlur";
            this.MenuExpBlur.Size = new System.Drawing.Size(219, 22);
            this.MenuExpBlur.Text = "Exp Blur（指数模糊）";
            this.MenuExpBlur.Click += new System.EventHandler(this.MenuExpBlur_Click);
            // 
            // MenuGaussBlur
            // 
            this.MenuGaussBlur.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuGaussBlur.Name = "MenuGaussBlur";
            this.MenuGaussBlur.Size = new System.Drawing.Size(219, 22);
            this.MenuGaussBlur.Text = "GaussBlur（高斯模糊）";
            this.MenuGaussBlur.Click += new System.EventHandler(this.MenuGaussBlur_Click);
            // 
            // Median
            // 
            this.Median.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Median.Name = "Median";
            this.Median.Size = new System.Drawing.Size(219, 22);
            this.Median.Text = "Median Blur（中值滤波）";
            this.Median.Click += new System.EventHandler(this.Median_Click);
            // 
            // MenuMotionBlur
            // 
            this.MenuMotionBlur.Name = "MenuMotionBlur";
            this.MenuMotionBlur.Size = new System.Drawing.Size(219, 22);
            this.MenuMotionBlur.Text = "MotionBlur（运动模糊）";
            this.MenuMotionBlur.Click += new System.EventHandler(this.MenuMotionBlur_Click);
            // 
            // MenuZoomBlur
            // 
            this.MenuZoomBlur.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuZoomBlur.Name = "MenuZoomBlur";
            this.MenuZoomBlur.Size = new System.Drawing.Size(219, 22);
            this.MenuZoomBlur.Text = "ZoomBlur（缩放模糊）";
            this.MenuZoomBlur.Click += new System.EventHandler(this.MenuZoomBlur_Click);
            // 
            // MenuSurfaceBlur
            // 
            this.MenuSurfaceBlur.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuSurfaceBlur.Name = "MenuSurfaceBlur";
            this.MenuSurfaceBlur.Size = new System.Drawing.Size(219, 22);
            this.MenuSurfaceBlur.Text = "SurfaceBlur(表面模糊)";
            this.MenuSurfaceBlur.Click += new System.EventHandler(this.MenuSurfaceBlur_Click);
            // 
            // MenuSmartBlur
            // 
            this.MenuSmartBlur.Name = "MenuSmartBlur";
            this.MenuSmartBlur.Size = new System.Drawing.Size(219, 22);
            this.MenuSmartBlur.Text = "SmartBlur（智能模糊）";
            this.MenuSmartBlur.Click += new System.EventHandler(this.MenuSmartBlur_Click);
            // 
            // MenuSelectiveBlur
            // 
            this.MenuSelectiveBlur.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuSelectiveBlur.Name = "MenuSelectiveBlur";
            this.MenuSelectiveBlur.Size = new System.Drawing.Size(219, 22);
            this.MenuSelectiveBlur.Text = "SelectiveBlur(选择性模糊)";
            this.MenuSelectiveBlur.Click += new System.EventHandler(this.MenuSelectiveBlur_Click);
            // 
            // MenuEnhance
            // 
            this.MenuEnhance.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuDenoise,
            this.MenuSharpen,
            this.detailEnhancementToolStripMenuItem,
            this.MenuHdr,
            this.MenuDeHaze,
            this.lowLightImageEnhancementToolStripMenuItem,
            this.MenuFFT,
            this.miscToolStripMenuItem});
            this.MenuEnhance.Name = "MenuEnhance";
            this.MenuEnhance.Size = new System.Drawing.Size(100, 21);
            this.MenuEnhance.Text = "Enhance(增强)";
            this.MenuEnhance.Click += new System.EventHandler(this.MenuEnhance_Click);
            // 
            // MenuDenoise
            // 
            this.MenuDenoise.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuWhiteNoise,
            this.MenuFastDenoising,
            this.MenuGuideFilter,
            this.MenuDCT_Denoising,
            this.MenuLeeAdditvieNoiseFilter,
            this.MenuCurvatureFilter,
            this.MenuWeightedMedianBlur,
            this.MenuSeparableBilateralFilter,
            this.MenuDomainTransformFilter,
            this.MenuAnisotropicDiffusion3X3,
            this.MenuTVDenoising,
            this.MenuDeBlocking,
            this.MenuDustAndScratches,
            this.MenuWaveletDenoise});
            this.MenuDenoise.Name = "MenuDenoise";
            this.MenuDenoise.Size = new System.Drawing.Size(362, 22);
            this.MenuDenoise.Text = "Denoise(去噪）";
            // 
            // MenuWhiteNoise
            // 
            this.MenuWhiteNoise.Name = "MenuWhiteNoise";
            this.MenuWhiteNoise.Size = new System.Drawing.Size(318, 22);
            this.MenuWhiteNoise.Text = "Add WhiteNoise（添加白噪音）";
            this.MenuWhiteNoise.Click += new System.EventHandler(this.MenuWhiteNoise_Click);
            // 
            // MenuFastDenoising
            // 
            this.MenuFastDenoising.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuFastDenoising.Name = "MenuFastDenoising";
            this.MenuFastDenoising.Size = new System.Drawing.Size(318, 22);
            this.MenuFastDenoising.Text = "Fast Denoising（快速去噪）";
            this.MenuFastDenoising.Click += new System.EventHandler(this.MenuFastDenoising_Click);
            // 
            // MenuGuideFilter
            // 
            this.MenuGuideFilter.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuGuideFilter.Name = "MenuGuideFilter";
            this.MenuGuideFilter.Size = new System.Drawing.Size(318, 22);
            this.MenuGuideFilter.Text = "GuidedFilter（导向滤波）";
            this.MenuGuideFilter.Click += new System.EventHandler(this.MenuGuideFilter_Click);
            // 
            // MenuDCT_Denoising
            // 
            this.MenuDCT_Denoising.BackColor = System.Drawing.SystemColors.Control;
            this.MenuDCT_Denoising.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuDCT_Denoising.Name = "MenuDCT_Denoising";
            this.MenuDCT_Denoising.Size = new System.Drawing.Size(318, 22);
            this.MenuDCT_Denoising.Text = "DCT_Denoising（DCT去噪）";
            this.MenuDCT_Denoising.Click += new System.EventHandler(this.MenuDCT_Denoising_Click);
            // 
            // MenuLeeAdditvieNoiseFilter
            // 
            this.MenuLeeAdditvieNoiseFilter.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuLeeAdditvieNoiseFilter.Name = "MenuLeeAdditvieNoiseFilter";
            this.MenuLeeAdditvieNoiseFilter.Size = new System.Drawing.Size(318, 22);
            this.MenuLeeAdditvieNoiseFilter.Text = "LeeAdditvieNoiseFilter（LEE均方差滤波）";
            this.MenuLeeAdditvieNoiseFilter.Click += new System.EventHandler(this.MenuLeeAdditvieNoiseFilter_Click);
            // 
            // MenuCurvatureFilter
            // 
            this.MenuCurvatureFilter.Name = "MenuCurvatureFilter";
            this.MenuCurvatureFilter.Size = new System.Drawing.Size(318, 22);
            this.MenuCurvatureFilter.Text = "CurvatureFilter（曲率滤波）";
            this.MenuCurvatureFilter.Click += new System.EventHandler(this.MenuCurvatureFilter_Click);
            // 
            // MenuWeightedMedianBlur
            // 
            this.MenuWeightedMedianBlur.Name = "MenuWeightedMedianBlur";
            this.MenuWeightedMedianBlur.Size = new System.Drawing.Size(318, 22);
            this.MenuWeightedMedianBlur.Text = "WeightedMedianBlur（加权中值模糊）";
            this.MenuWeightedMedianBlur.Click += new System.EventHandler(this.MenuWeightedMedianBlur_Click);
            // 
            // MenuSeparableBilateralFilter
            // 
            this.MenuSeparableBilateralFilter.Name = "MenuSeparableBilateralFilter";
            this.MenuSeparableBilateralFilter.Size = new System.Drawing.Size(318, 22);
            this.MenuSeparableBilateralFilter.Text = "SeparableBilateralFilter（分离的双边滤波）";
            this.MenuSeparableBilateralFilter.Click += new System.EventHandler(this.MenuSeparableBilateralFilter_Click);
            // 
            // MenuDomainTransformFilter
            // 
            this.MenuDomainTransformFilter.Name = "MenuDomainTransformFilter";
            this.MenuDomainTransformFilter.Size = new System.Drawing.Size(318, 22);
            this.MenuDomainTransformFilter.Text = "Domain Transform Filter（Domain滤波）";
            this.MenuDomainTransformFilter.Click += new System.EventHandler(this.MenuDomainTransformFilter_Click);
            // 
            // MenuAnisotropicDiffusion3X3
            // 
            this.MenuAnisotropicDiffusion3X3.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuAnisotropicDiffusion3X3.Name = "MenuAnisotropicDiffusion3X3";
            this.MenuAnisotropicDiffusion3X3.Size = new System.Drawing.Size(318, 22);
            this.MenuAnisotropicDiffusion3X3.Text = "Anisotropic Diffusion（各项异性扩散）";
            this.MenuAnisotropicDiffusion3X3.Click += new System.EventHandler(this.MenuAnisotropicDiffusion3X3_Click);
            // 
            // MenuTVDenoising
            // 
            this.MenuTVDenoising.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuTVDenoising.Name = "MenuTVDenoising";
            this.MenuTVDenoising.Size = new System.Drawing.Size(318, 22);
            this.MenuTVDenoising.Text = "TV Denoising（TV去噪）";
            this.MenuTVDenoising.Click += new System.EventHandler(this.MenuTVDenoising_Click);
            // 
            // MenuDeBlocking
            // 
            this.MenuDeBlocking.Name = "MenuDeBlocking";
            this.MenuDeBlocking.Size = new System.Drawing.Size(318, 22);
            this.MenuDeBlocking.Text = "DeBlocking（去块状）";
            this.MenuDeBlocking.Click += new System.EventHandler(this.MenuDeBlocking_Click);
            // 
            // MenuDustAndScratches
            // 
            this.MenuDustAndScratches.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuDustAndScratches.Name = "MenuDustAndScratches";
            this.MenuDustAndScratches.Size = new System.Drawing.Size(318, 22);
            this.MenuDustAndScratches.Text = "DustAndScratches（蒙尘和划痕）";
            this.MenuDustAndScratches.Click += new System.EventHandler(this.MenuDustAndScratches_Click);
            // 
            // MenuWaveletDenoise
            // 
            this.MenuWaveletDenoise.Name = "MenuWaveletDenoise";
            this.MenuWaveletDenoise.Size = new System.Drawing.Size(318, 22);
            this.MenuWaveletDenoise.Text = "Wavelet Denoise(小波去噪)";
            this.MenuWaveletDenoise.Click += new System.EventHandler(this.MenuWaveletDenoise_Click);
            // 
            // MenuSharpen
            // 
            this.MenuSharpen.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuEasySharpen,
            this.MenuMultiScaleSharpen,
            this.MenuHighPassSharpen,
            this.MenuEPFSharpen,
            this.MenuMedianSharpen,
            this.MenuUnsharpMask,
            this.MenuRadiusSharpen,
            this.MenuEmphasize,this.MenuWaveletSharpen});
            this.MenuSharpen.Name = "MenuSharpen";
            this.MenuSharpen.Size = new System.Drawing.Size(362, 22);
            this.MenuSharpen.Text = "Sharpen(锐化)";
            // 
            // MenuEasySharpen
            // 
            this.MenuEasySharpen.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuEasySharpen.Name = "MenuEasySharpen";
            this.MenuEasySharpen.Size = new System.Drawing.Size(311, 22);
            this.MenuEasySharpen.Text = "Sharpen（锐化）";
            this.MenuEasySharpen.Click += new System.EventHandler(this.MenuEasySharpen_Click);
            // 
            // MenuMultiScaleSharpen
            // 
            this.MenuMultiScaleSharpen.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuMultiScaleSharpen.Name = "MenuMultiScaleSharpen";
            this.MenuMultiScaleSharpen.Size = new System.Drawing.Size(311, 22);
            this.MenuMultiScaleSharpen.Text = "MultiScaleSharpen（多尺度锐化）";
            this.MenuMultiScaleSharpen.Click += new System.EventHandler(this.MenuMultiScaleSharpen_Click);
            // 
            // MenuHighPassSharpen
            // 
            this.MenuHighPassSharpen.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuHighPassSharpen.Name = "MenuHighPassSharpen";
            this.MenuHighPassSharpen.Size = new System.Drawing.Size(311, 22);
            this.MenuHighPassSharpen.Text = "Highpass Sharpen（高反差保留锐化）";
            this.MenuHighPassSharpen.Click += new System.EventHandler(this.MenuHighPassSharpen_Click);
            // 
            // MenuEPFSharpen
            // 
            this.MenuEPFSharpen.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuEPFSharpen.Name = "MenuEPFSharpen";
            this.MenuEPFSharpen.Size = new System.Drawing.Size(311, 22);
            this.MenuEPFSharpen.Text = "Edge Preseved Sharpen（边缘保留锐化）";
            this.MenuEPFSharpen.Click += new System.EventHandler(this.MenuEPFSharpen_Click);
            // 
            // MenuMedianSharpen
            // 
            this.MenuMedianSharpen.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuMedianSharpen.Name = "MenuMedianSharpen";
            this.MenuMedianSharpen.Size = new System.Drawing.Size(311, 22);
            this.MenuMedianSharpen.Text = "MedianSharpen（中值锐化）";
            this.MenuMedianSharpen.Click += new System.EventHandler(this.MenuMedianSharpen_Click);
            // 
            // MenuUnsharpMask
            // 
            this.MenuUnsharpMask.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuUnsharpMask.Name = "MenuUnsharpMask";
            this.MenuUnsharpMask.Size = new System.Drawing.Size(311, 22);
            this.MenuUnsharpMask.Text = "UnsharpMask(USM锐化）";
            this.MenuUnsharpMask.Click += new System.EventHandler(this.MenuUnsharpMask_Click);
            // 
            // MenuRadiusSharpen
            // 
            this.MenuRadiusSharpen.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuRadiusSharpen.Name = "MenuRadiusSharpen";
            this.MenuRadiusSharpen.Size = new System.Drawing.Size(311, 22);
            this.MenuRadiusSharpen.Text = "Radius Sharpen 3X3（3X3 Rank锐化）";
            this.MenuRadiusSharpen.Click += new System.EventHandler(this.MenuRadiusSharpen_Click);
            // 
            // MenuEmphasize
            // 
            this.MenuEmphasize.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuEmphasize.Name = "MenuEmphasize";
            this.MenuEmphasize.Size = new System.Drawing.Size(311, 22);
            this.MenuEmphasize.Text = "Emphasize(边缘强调）";
            this.MenuEmphasize.Click += new System.EventHandler(this.MenuEmphasize_Click);
            // 
            // detailEnhancementToolStripMenuItem
            // 
            this.detailEnhancementToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuEnhancedCLAHE,
            this.MenuMUSICA,
            this.MenuLocalLaplacian,
            this.MenuIM_LSD_SSE,
            this.MenuEnhanceBasedOnErodeAndDilate,
            this.MenuIM_EnhanceContrastBasedonTopBotHat,
            this.MenuUnderWaterImageEnhancement,
            this.MenuIlluminateImage});
            this.detailEnhancementToolStripMenuItem.Name = "detailEnhancementToolStripMenuItem";
            this.detailEnhancementToolStripMenuItem.Size = new System.Drawing.Size(362, 22);
            this.detailEnhancementToolStripMenuItem.Text = "Detail Enhancement（细节增强）";
            // 
            // MenuEnhancedCLAHE
            // 
            this.MenuEnhancedCLAHE.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuEnhancedCLAHE.Name = "MenuEnhancedCLAHE";
            this.MenuEnhancedCLAHE.Size = new System.Drawing.Size(208, 22);
            this.MenuEnhancedCLAHE.Text = "增强型CLAHE";
            this.MenuEnhancedCLAHE.Click += new System.EventHandler(this.MenuEnhancedCLAHE_Click);
            // 
            // MenuMUSICA
            // 
            this.MenuMUSICA.Name = "MenuMUSICA";
            this.MenuMUSICA.Size = new System.Drawing.Size(208, 22);
            this.MenuMUSICA.Text = "MUSICA增强";
            this.MenuMUSICA.Click += new System.EventHandler(this.MenuMUSICA_Click);
            // 
            // MenuLocalLaplacian
            // 
            this.MenuLocalLaplacian.Name = "MenuLocalLaplacian";
            this.MenuLocalLaplacian.Size = new System.Drawing.Size(208, 22);
            this.MenuLocalLaplacian.Text = "局部拉普拉斯滤波器";
            this.MenuLocalLaplacian.Click += new System.EventHandler(this.MenuLocalLaplacian_Click);
            // 
            // MenuIM_LSD_SSE
            // 
            this.MenuIM_LSD_SSE.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuIM_LSD_SSE.Name = "MenuIM_LSD_SSE";
            this.MenuIM_LSD_SSE.Size = new System.Drawing.Size(208, 22);
            this.MenuIM_LSD_SSE.Text = "局部方差增强";
            this.MenuIM_LSD_SSE.Click += new System.EventHandler(this.MenuIM_LSD_SSE_Click);
            // 
            // MenuEnhanceBasedOnErodeAndDilate
            // 
            this.MenuEnhanceBasedOnErodeAndDilate.Name = "MenuEnhanceBasedOnErodeAndDilate";
            this.MenuEnhanceBasedOnErodeAndDilate.Size = new System.Drawing.Size(208, 22);
            this.MenuEnhanceBasedOnErodeAndDilate.Text = "基于局部极值的增强";
            this.MenuEnhanceBasedOnErodeAndDilate.Click += new System.EventHandler(this.MenuEnhanceBasedOnErodeAndDilate_Click);
            // 
            // MenuIM_EnhanceContrastBasedonTopBotHat
            // 
            this.MenuIM_EnhanceContrastBasedonTopBotHat.Name = "MenuIM_EnhanceContrastBasedonTopBotHat";
            this.MenuIM_EnhanceContrastBasedonTopBotHat.Size = new System.Drawing.Size(208, 22);
            this.MenuIM_EnhanceContrastBasedonTopBotHat.Text = "基于形态学的对比度调整";
            this.MenuIM_EnhanceContrastBasedonTopBotHat.Click += new System.EventHandler(this.MenuIM_EnhanceContrastBasedonTopBotHat_Click);
            // 
            // MenuUnderWaterImageEnhancement
            // 
            this.MenuUnderWaterImageEnhancement.Name = "MenuUnderWaterImageEnhancement";
            this.MenuUnderWaterImageEnhancement.Size = new System.Drawing.Size(208, 22);
            this.MenuUnderWaterImageEnhancement.Text = "基于融合的水下图像增强";
            this.MenuUnderWaterImageEnhancement.Click += new System.EventHandler(this.MenuUnderWaterImageEnhancement_Click);
            // 
            // MenuIlluminateImage
            // 
            this.MenuIlluminateImage.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuIlluminateImage.Name = "MenuIlluminateImage";
            this.MenuIlluminateImage.Size = new System.Drawing.Size(208, 22);
            this.MenuIlluminateImage.Text = "照亮图像";
            this.MenuIlluminateImage.Click += new System.EventHandler(this.MenuIlluminateImage_Click);
            // 
            // MenuHdr
            // 
            this.MenuHdr.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tonemapGuidedFilterToolStripMenuItem,
            this.Menu_TonemapDrago});
            this.MenuHdr.Name = "MenuHdr";
            this.MenuHdr.Size = new System.Drawing.Size(362, 22);
            this.MenuHdr.Text = "HDR(高动态范围）";
            // 
            // tonemapGuidedFilterToolStripMenuItem
            // 
            this.tonemapGuidedFilterToolStripMenuItem.ForeColor = System.Drawing.SystemColors.Highlight;
            this.tonemapGuidedFilterToolStripMenuItem.Name = "tonemapGuidedFilterToolStripMenuItem";
            this.tonemapGuidedFilterToolStripMenuItem.Size = new System.Drawing.Size(162, 22);
            this.tonemapGuidedFilterToolStripMenuItem.Text = "基于导向的HDR";
            this.tonemapGuidedFilterToolStripMenuItem.Click += new System.EventHandler(this.tonemapGuidedFilterToolStripMenuItem_Click);
            // 
            // Menu_TonemapDrago
            // 
            this.Menu_TonemapDrago.ForeColor = System.Drawing.SystemColors.Highlight;
            this.Menu_TonemapDrago.Name = "Menu_TonemapDrago";
            this.Menu_TonemapDrago.Size = new System.Drawing.Size(162, 22);
            this.Menu_TonemapDrago.Text = "Drago版HDR";
            this.Menu_TonemapDrago.Click += new System.EventHandler(this.Menu_TonemapDrago_Click);
            // 
            // MenuDeHaze
            // 
            this.MenuDeHaze.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuHazeRemovalBasedOnDarkChannelPrior,
            this.MenuHazeRemovalBasedonContrastEnhancement,
            this.MenuDehazeBasedonBoxFilter});
            this.MenuDeHaze.Name = "MenuDeHaze";
            this.MenuDeHaze.Size = new System.Drawing.Size(362, 22);
            this.MenuDeHaze.Text = "DeHaze（图像去雾）";
            // 
            // MenuHazeRemovalBasedOnDarkChannelPrior
            // 
            this.MenuHazeRemovalBasedOnDarkChannelPrior.Name = "MenuHazeRemovalBasedOnDarkChannelPrior";
            this.MenuHazeRemovalBasedOnDarkChannelPrior.Size = new System.Drawing.Size(160, 22);
            this.MenuHazeRemovalBasedOnDarkChannelPrior.Text = "暗通道去雾";
            this.MenuHazeRemovalBasedOnDarkChannelPrior.Click += new System.EventHandler(this.MenuHazeRemovalBasedOnDarkChannelPrior_Click);
            // 
            // MenuHazeRemovalBasedonContrastEnhancement
            // 
            this.MenuHazeRemovalBasedonContrastEnhancement.Name = "MenuHazeRemovalBasedonContrastEnhancement";
            this.MenuHazeRemovalBasedonContrastEnhancement.Size = new System.Drawing.Size(160, 22);
            this.MenuHazeRemovalBasedonContrastEnhancement.Text = "对比度增强去雾";
            this.MenuHazeRemovalBasedonContrastEnhancement.Click += new System.EventHandler(this.MenuHazeRemovalBasedonContrastEnhancement_Click);
            // 
            // MenuDehazeBasedonBoxFilter
            // 
            this.MenuDehazeBasedonBoxFilter.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuDehazeBasedonBoxFilter.Name = "MenuDehazeBasedonBoxFilter";
            this.MenuDehazeBasedonBoxFilter.Size = new System.Drawing.Size(160, 22);
            this.MenuDehazeBasedonBoxFilter.Text = "基于均值的去雾";
            this.MenuDehazeBasedonBoxFilter.Click += new System.EventHandler(this.MenuDehazeBasedonBoxFilter_Click);
            // 
            // lowLightImageEnhancementToolStripMenuItem
            // 
            this.lowLightImageEnhancementToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuBacklightRepair,
            this.MenuIM_ALTM_Retinex_SSE,
            this.MenuIM_LocalExponentialCorrection_SSE,
            this.MenuRetinex,
            this.MenuFrankleMccannRetinex,
            this.MenuNonlinearEnhancement});
            this.lowLightImageEnhancementToolStripMenuItem.Name = "lowLightImageEnhancementToolStripMenuItem";
            this.lowLightImageEnhancementToolStripMenuItem.Size = new System.Drawing.Size(362, 22);
            this.lowLightImageEnhancementToolStripMenuItem.Text = "Low Level Image Enhancement（低照度图像增强）";
            // 
            // MenuBacklightRepair
            // 
            this.MenuBacklightRepair.Name = "MenuBacklightRepair";
            this.MenuBacklightRepair.Size = new System.Drawing.Size(209, 22);
            this.MenuBacklightRepair.Text = "背光修复";
            this.MenuBacklightRepair.Click += new System.EventHandler(this.MenuBacklightRepair_Click);
            // 
            // MenuIM_ALTM_Retinex_SSE
            // 
            this.MenuIM_ALTM_Retinex_SSE.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuIM_ALTM_Retinex_SSE.Name = "MenuIM_ALTM_Retinex_SSE";
            this.MenuIM_ALTM_Retinex_SSE.Size = new System.Drawing.Size(209, 22);
            this.MenuIM_ALTM_Retinex_SSE.Text = "全局低照度增强";
            this.MenuIM_ALTM_Retinex_SSE.Click += new System.EventHandler(this.MenuIM_ALTM_Retinex_SSE_Click);
            // 
            // MenuIM_LocalExponentialCorrection_SSE
            // 
            this.MenuIM_LocalExponentialCorrection_SSE.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuIM_LocalExponentialCorrection_SSE.Name = "MenuIM_LocalExponentialCorrection_SSE";
            this.MenuIM_LocalExponentialCorrection_SSE.Size = new System.Drawing.Size(209, 22);
            this.MenuIM_LocalExponentialCorrection_SSE.Text = "局部Gamma校正";
            this.MenuIM_LocalExponentialCorrection_SSE.Click += new System.EventHandler(this.MenuIM_LocalExponentialCorrection_SSE_Click);
            // 
            // MenuRetinex
            // 
            this.MenuRetinex.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuRetinex.Name = "MenuRetinex";
            this.MenuRetinex.Size = new System.Drawing.Size(209, 22);
            this.MenuRetinex.Text = "Retinex";
            this.MenuRetinex.Click += new System.EventHandler(this.MenuRetinex_Click);
            // 
            // MenuFrankleMccannRetinex
            // 
            this.MenuFrankleMccannRetinex.Name = "MenuFrankleMccannRetinex";
            this.MenuFrankleMccannRetinex.Size = new System.Drawing.Size(209, 22);
            this.MenuFrankleMccannRetinex.Text = "FrankleMccann Retinex";
            this.MenuFrankleMccannRetinex.Click += new System.EventHandler(this.MenuFrankleMccannRetinex_Click);
            // 
            // MenuNonlinearEnhancement
            // 
            this.MenuNonlinearEnhancement.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuNonlinearEnhancement.Name = "MenuNonlinearEnhancement";
            this.MenuNonlinearEnhancement.Size = new System.Drawing.Size(209, 22);
            this.MenuNonlinearEnhancement.Text = "非线性增强";
            this.MenuNonlinearEnhancement.Click += new System.EventHandler(this.MenuNonlinearEnhancement_Click);
            // 
            // MenuFFT
            // 
            this.MenuFFT.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuShowFFT,
            this.MenuFFTConv2,
            this.MenuButterworthLowPass,
            this.MenuAddBlindWaterMark,
            this.MenuHighFrequencyEmphasizeFilter,
            this.MenuBandPassFilter,
            this.MenuTextureRemoval,
            this.MenuHomomorphicFiltering});
            this.MenuFFT.Name = "MenuFFT";
            this.MenuFFT.Size = new System.Drawing.Size(362, 22);
            this.MenuFFT.Text = "FFT Related(快速傅里叶变换相关）";
            // 
            // MenuShowFFT
            // 
            this.MenuShowFFT.Name = "MenuShowFFT";
            this.MenuShowFFT.Size = new System.Drawing.Size(360, 22);
            this.MenuShowFFT.Text = "ShowFFT（显示频谱图）";
            this.MenuShowFFT.Click += new System.EventHandler(this.MenuShowFFT_Click);
            // 
            // MenuFFTConv2
            // 
            this.MenuFFTConv2.Name = "MenuFFTConv2";
            this.MenuFFTConv2.Size = new System.Drawing.Size(360, 22);
            this.MenuFFTConv2.Text = "FFT Conv（FFT卷积）";
            this.MenuFFTConv2.Click += new System.EventHandler(this.MenuFFTConv2_Click);
            // 
            // MenuButterworthLowPass
            // 
            this.MenuButterworthLowPass.Name = "MenuButterworthLowPass";
            this.MenuButterworthLowPass.Size = new System.Drawing.Size(360, 22);
            this.MenuButterworthLowPass.Text = "ButterworthLowPass（巴特奥斯低通滤波器）";
            this.MenuButterworthLowPass.Click += new System.EventHandler(this.MenuButterworthLowPass_Click);
            // 
            // MenuAddBlindWaterMark
            // 
            this.MenuAddBlindWaterMark.Name = "MenuAddBlindWaterMark";
            this.MenuAddBlindWaterMark.Size = new System.Drawing.Size(360, 22);
            this.MenuAddBlindWaterMark.Text = "AddBlindWaterMark（添加盲水印）";
            this.MenuAddBlindWaterMark.Click += new System.EventHandler(this.MenuAddBlindWaterMark_Click);
            // 
            // MenuHighFrequencyEmphasizeFilter
            // 
            this.MenuHighFrequencyEmphasizeFilter.Name = "MenuHighFrequencyEmphasizeFilter";
            this.MenuHighFrequencyEmphasizeFilter.Size = new System.Drawing.Size(360, 22);
            this.MenuHighFrequencyEmphasizeFilter.Text = "HighFrequencyEmphasizeFilter（高频强调滤波器）";
            this.MenuHighFrequencyEmphasizeFilter.Click += new System.EventHandler(this.MenuHighFrequencyEmphasizeFilter_Click);
            // 
            // MenuBandPassFilter
            // 
            this.MenuBandPassFilter.Name = "MenuBandPassFilter";
            this.MenuBandPassFilter.Size = new System.Drawing.Size(360, 22);
            this.MenuBandPassFilter.Text = "BandPass Filter（带通滤波器）";
            this.MenuBandPassFilter.Click += new System.EventHandler(this.MenuBandPassFilter_Click);
            // 
            // MenuTextureRemoval
            // 
            this.MenuTextureRemoval.Name = "MenuTextureRemoval";
            this.MenuTextureRemoval.Size = new System.Drawing.Size(360, 22);
            this.MenuTextureRemoval.Text = "Texture Removal（纹理去除）";
            this.MenuTextureRemoval.Click += new System.EventHandler(this.MenuTextureRemoval_Click);
            // 
            // MenuHomomorphicFiltering
            // 
            this.MenuHomomorphicFiltering.Name = "MenuHomomorphicFiltering";
            this.MenuHomomorphicFiltering.Size = new System.Drawing.Size(360, 22);
            this.MenuHomomorphicFiltering.Text = "Homomorphic Filter（同态滤波）";
            this.MenuHomomorphicFiltering.Click += new System.EventHandler(this.MenuHomomorphicFiltering_Click);
            // 
            // miscToolStripMenuItem
            // 
            this.miscToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuDevignetting,
            this.MenuMakeUp,
            this.MenuRemoveOutliers});
            this.miscToolStripMenuItem.Name = "miscToolStripMenuItem";
            this.miscToolStripMenuItem.Size = new System.Drawing.Size(362, 22);
            this.miscToolStripMenuItem.Text = "Misc（其他增强）";
            // 
            // MenuDevignetting
            // 
            this.MenuDevignetting.Name = "MenuDevignetting";
            this.MenuDevignetting.Size = new System.Drawing.Size(136, 22);
            this.MenuDevignetting.Text = "去暗角";
            this.MenuDevignetting.Click += new System.EventHandler(this.MenuDevignetting_Click);
            // 
            // MenuMakeUp
            // 
            this.MenuMakeUp.Name = "MenuMakeUp";
            this.MenuMakeUp.Size = new System.Drawing.Size(136, 22);
            this.MenuMakeUp.Text = "磨皮和美白";
            this.MenuMakeUp.Click += new System.EventHandler(this.MenuMakeUp_Click);
            // 
            // MenuRemoveOutliers
            // 
            this.MenuRemoveOutliers.Name = "MenuRemoveOutliers";
            this.MenuRemoveOutliers.Size = new System.Drawing.Size(136, 22);
            this.MenuRemoveOutliers.Text = "去除异常值";
            this.MenuRemoveOutliers.Click += new System.EventHandler(this.MenuRemoveOutliers_Click);
            // 
            // MenuStylize
            // 
            this.MenuStylize.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuExposal,
            this.MenuFindEdges,
            this.MenuSoftglow,
            this.MenuKuwaharaFilter,
            this.MenuOilPainting,
            this.MenuPhotoCopy,
            this.MenuGlowingEdges,
            this.MenuTraceContour,
            this.MenuMosaic,
            this.MenuLayerStyle});
            this.MenuStylize.Name = "MenuStylize";
            this.MenuStylize.Size = new System.Drawing.Size(100, 21);
            this.MenuStylize.Text = "Stylize(风格化)";
            this.MenuStylize.DropDownOpening += new System.EventHandler(this.MenuStylize_DropDownOpening);
            // 
            // MenuExposal
            // 
            this.MenuExposal.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuExposal.Name = "MenuExposal";
            this.MenuExposal.Size = new System.Drawing.Size(270, 22);
            this.MenuExposal.Text = "Exposal（曝光）";
            this.MenuExposal.Click += new System.EventHandler(this.MenuExposal_Click);
            // 
            // MenuFindEdges
            // 
            this.MenuFindEdges.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuFindEdges.Name = "MenuFindEdges";
            this.MenuFindEdges.Size = new System.Drawing.Size(270, 22);
            this.MenuFindEdges.Text = "FindEdges(查找边缘）";
            this.MenuFindEdges.Click += new System.EventHandler(this.MenuFindEdges_Click);
            // 
            // MenuSoftglow
            // 
            this.MenuSoftglow.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuSoftglow.Name = "MenuSoftglow";
            this.MenuSoftglow.Size = new System.Drawing.Size(270, 22);
            this.MenuSoftglow.Text = "Softglow（柔光）";
            this.MenuSoftglow.Click += new System.EventHandler(this.MenuSoftglow_Click);
            // 
            // MenuKuwaharaFilter
            // 
            this.MenuKuwaharaFilter.Name = "MenuKuwaharaFilter";
            this.MenuKuwaharaFilter.Size = new System.Drawing.Size(270, 22);
            this.MenuKuwaharaFilter.Text = "Kuwahara Filter（Kuwahara滤波）";
            this.MenuKuwaharaFilter.Click += new System.EventHandler(this.MenuKuwaharaFilter_Click);
            // 
            // MenuOilPainting
            // 
            this.MenuOilPainting.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuOilPainting.Name = "MenuOilPainting";
            this.MenuOilPainting.Size = new System.Drawing.Size(270, 22);
            this.MenuOilPainting.Text = "OilPainting（流态化）";
            this.MenuOilPainting.Click += new System.EventHandler(this.MenuOilPainting_Click);
            // 
            // MenuPhotoCopy
            // 
            this.MenuPhotoCopy.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuPhotoCopy.Name = "MenuPhotoCopy";
            this.MenuPhotoCopy.Size = new System.Drawing.Size(270, 22);
            this.MenuPhotoCopy.Text = "PhotoCopy（影印）";
            this.MenuPhotoCopy.Click += new System.EventHandler(this.MenuPhotoCopy_Click);
            // 
            // MenuGlowingEdges
            // 
            this.MenuGlowingEdges.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuGlowingEdges.Name = "MenuGlowingEdges";
            this.MenuGlowingEdges.Size = new System.Drawing.Size(270, 22);
            this.MenuGlowingEdges.Text = "GlowingEdges（照亮边缘）";
            this.MenuGlowingEdges.Click += new System.EventHandler(this.MenuGlowingEdges_Click);
            // 
            // MenuTraceContour
            // 
            this.MenuTraceContour.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuTraceContour.Name = "MenuTraceContour";
            this.MenuTraceContour.Size = new System.Drawing.Size(270, 22);
            this.MenuTraceContour.Text = "TraceContour（边缘跟踪）";
            this.MenuTraceContour.Click += new System.EventHandler(this.MenuTraceContour_Click);
            // 
            // MenuMosaic
            // 
            this.MenuMosaic.Name = "MenuMosaic";
            this.MenuMosaic.Size = new System.Drawing.Size(270, 22);
            this.MenuMosaic.Text = "Mosaic（马赛克）";
            this.MenuMosaic.Click += new System.EventHandler(this.MenuMosaic_Click);
            // 
            // MenuLayerStyle
            // 
            this.MenuLayerStyle.BackColor = System.Drawing.SystemColors.Highlight;
            this.MenuLayerStyle.Name = "MenuLayerStyle";
            this.MenuLayerStyle.Size = new System.Drawing.Size(270, 22);
            this.MenuLayerStyle.Text = "Layer Style...（图层样式）";
            this.MenuLayerStyle.Click += new System.EventHandler(this.MenuLayerStyle_Click);
            // 
            // MenuOther
            // 
            this.MenuOther.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuDisOrder,
            this.MenuHighPass,
            this.MenuMinFilter,
            this.MenuMaxFilter,
            this.MenuRangeFilter,
            this.MenuOpen,
            this.MenuClose,
            this.MenuContrastPreservingDecolorization,
            this.MenuMorphologicalAntialiasing,
            this.MenuMultImage,
            this.MenuImageInfo,
            this.MenuSymmetry});
            this.MenuOther.Name = "MenuOther";
            this.MenuOther.Size = new System.Drawing.Size(101, 21);
            this.MenuOther.Text = "Other（其他）";
            this.MenuOther.Click += new System.EventHandler(this.MenuOther_Click);
            // 
            // MenuDisOrder
            // 
            this.MenuDisOrder.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuDisOrder.Name = "MenuDisOrder";
            this.MenuDisOrder.Size = new System.Drawing.Size(386, 22);
            this.MenuDisOrder.Text = "Disorder （图像乱序）";
            this.MenuDisOrder.Click += new System.EventHandler(this.MenuDisOrder_Click);
            // 
            // MenuHighPass
            // 
            this.MenuHighPass.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuHighPass.Name = "MenuHighPass";
            this.MenuHighPass.Size = new System.Drawing.Size(386, 22);
            this.MenuHighPass.Text = "HighPass（高反差保留）";
            this.MenuHighPass.Click += new System.EventHandler(this.MenuHighPass_Click);
            // 
            // MenuMinFilter
            // 
            this.MenuMinFilter.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuMinFilter.Name = "MenuMinFilter";
            this.MenuMinFilter.Size = new System.Drawing.Size(386, 22);
            this.MenuMinFilter.Text = "MinFilter（最小值）";
            this.MenuMinFilter.Click += new System.EventHandler(this.MenuMinFilter_Click);
            // 
            // MenuMaxFilter
            // 
            this.MenuMaxFilter.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuMaxFilter.Name = "MenuMaxFilter";
            this.MenuMaxFilter.Size = new System.Drawing.Size(386, 22);
            this.MenuMaxFilter.Text = "MaxFilter（最大值）";
            this.MenuMaxFilter.Click += new System.EventHandler(this.MenuMaxFilter_Click);
            // 
            // MenuRangeFilter
            // 
            this.MenuRangeFilter.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuRangeFilter.Name = "MenuRangeFilter";
            this.MenuRangeFilter.Size = new System.Drawing.Size(386, 22);
            this.MenuRangeFilter.Text = "RangeFilter（范围）";
            this.MenuRangeFilter.Click += new System.EventHandler(this.MenuRangeFilter_Click);
            // 
            // MenuOpen
            // 
            this.MenuOpen.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuOpen.Name = "MenuOpen";
            this.MenuOpen.Size = new System.Drawing.Size(386, 22);
            this.MenuOpen.Text = "Open（开）";
            this.MenuOpen.Click += new System.EventHandler(this.MenuOpen_Click);
            // 
            // MenuClose
            // 
            this.MenuClose.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuClose.Name = "MenuClose";
            this.MenuClose.Size = new System.Drawing.Size(386, 22);
            this.MenuClose.Text = "Close（闭）";
            this.MenuClose.Click += new System.EventHandler(this.MenuClose_Click);
            // 
            // MenuContrastPreservingDecolorization
            // 
            this.MenuContrastPreservingDecolorization.Name = "MenuContrastPreservingDecolorization";
            this.MenuContrastPreservingDecolorization.Size = new System.Drawing.Size(386, 22);
            this.MenuContrastPreservingDecolorization.Text = "Contrast Preserving Decolorization（对比度保留去色）";
            this.MenuContrastPreservingDecolorization.Click += new System.EventHandler(this.MenuContrastPreservingDecolorization_Click);
            // 
            // MenuMorphologicalAntialiasing
            // 
            this.MenuMorphologicalAntialiasing.Name = "MenuMorphologicalAntialiasing";
            this.MenuMorphologicalAntialiasing.Size = new System.Drawing.Size(386, 22);
            this.MenuMorphologicalAntialiasing.Text = "Morphological Antialiasing（形态抗锯齿）";
            this.MenuMorphologicalAntialiasing.Click += new System.EventHandler(this.MenuMorphologicalAntialiasing_Click);
            // 
            // MenuMultImage
            // 
            this.MenuMultImage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuBlend,
            this.MenuIM_LaplacePyramidFusion,
            this.MenuNCC,
            this.MenuLaplacePyramidFusionWithMask,
            this.toolStripSeparator1,
            this.MenuMltiImage,
            this.MenuDivImage,
            this.MenuSubImage,
            this.MenuAddImage,
            this.MenuMaxImage,
            this.MenuMinImage,
            this.MenuSqrtImage,
            this.MenuLogImage,
            this.MenuPowImage,
            this.MenuScaleImage,
            this.MenuAbsDiffImage});
            this.MenuMultImage.Name = "MenuMultImage";
            this.MenuMultImage.Size = new System.Drawing.Size(386, 22);
            this.MenuMultImage.Text = "MultImage（多图先关）";
            this.MenuMultImage.DropDownOpening += new System.EventHandler(this.MenuMultImage_Click);
            // 
            // MenuBlend
            // 
            this.MenuBlend.Name = "MenuBlend";
            this.MenuBlend.Size = new System.Drawing.Size(344, 22);
            this.MenuBlend.Text = "Blend（融合）";
            this.MenuBlend.Click += new System.EventHandler(this.MenuBlend_Click);
            // 
            // MenuIM_LaplacePyramidFusion
            // 
            this.MenuIM_LaplacePyramidFusion.Name = "MenuIM_LaplacePyramidFusion";
            this.MenuIM_LaplacePyramidFusion.Size = new System.Drawing.Size(344, 22);
            this.MenuIM_LaplacePyramidFusion.Text = "Laplace Pyramid Fusion（拉普拉斯金字塔融合）";
            this.MenuIM_LaplacePyramidFusion.Click += new System.EventHandler(this.MenuIM_LaplacePyramidFusion_Click);
            // 
            // MenuNCC
            // 
            this.MenuNCC.Name = "MenuNCC";
            this.MenuNCC.Size = new System.Drawing.Size(344, 22);
            this.MenuNCC.Text = "Normalized Cross Correlation(NCC)";
            this.MenuNCC.Click += new System.EventHandler(this.MenuNCC_Click);
            // 
            // MenuLaplacePyramidFusionWithMask
            // 
            this.MenuLaplacePyramidFusionWithMask.Name = "MenuLaplacePyramidFusionWithMask";
            this.MenuLaplacePyramidFusionWithMask.Size = new System.Drawing.Size(344, 22);
            this.MenuLaplacePyramidFusionWithMask.Text = "Laplace Pyramid Fusion With Mask";
            this.MenuLaplacePyramidFusionWithMask.Click += new System.EventHandler(this.MenuLaplacePyramidFusionWithMask_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(341, 6);
            // 
            // MenuMltiImage
            // 
            this.MenuMltiImage.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuMltiImage.Name = "MenuMltiImage";
            this.MenuMltiImage.Size = new System.Drawing.Size(344, 22);
            this.MenuMltiImage.Text = "Mult Image（图像相乘）";
            this.MenuMltiImage.Click += new System.EventHandler(this.MenuMltiImage_Click);
            // 
            // MenuDivImage
            // 
            this.MenuDivImage.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuDivImage.Name = "MenuDivImage";
            this.MenuDivImage.Size = new System.Drawing.Size(344, 22);
            this.MenuDivImage.Text = "Div Image（图像相除）";
            this.MenuDivImage.Click += new System.EventHandler(this.MenuDivImage_Click);
            // 
            // MenuSubImage
            // 
            this.MenuSubImage.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuSubImage.Name = "MenuSubImage";
            this.MenuSubImage.Size = new System.Drawing.Size(344, 22);
            this.MenuSubImage.Text = "Sub Image（图像相减）";
            this.MenuSubImage.Click += new System.EventHandler(this.MenuSubImage_Click);
            // 
            // MenuAddImage
            // 
            this.MenuAddImage.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuAddImage.Name = "MenuAddImage";
            this.MenuAddImage.Size = new System.Drawing.Size(344, 22);
            this.MenuAddImage.Text = "Add Image（图像相加）";
            this.MenuAddImage.Click += new System.EventHandler(this.MenuAddImage_Click);
            // 
            // MenuMaxImage
            // 
            this.MenuMaxImage.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuMaxImage.Name = "MenuMaxImage";
            this.MenuMaxImage.Size = new System.Drawing.Size(344, 22);
            this.MenuMaxImage.Text = "Max Image（图像取大）";
            this.MenuMaxImage.Click += new System.EventHandler(this.MenuMaxImage_Click);
            // 
            // MenuMinImage
            // 
            this.MenuMinImage.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuMinImage.Name = "MenuMinImage";
            this.MenuMinImage.Size = new System.Drawing.Size(344, 22);
            this.MenuMinImage.Text = "Min Image（图像取小）";
            this.MenuMinImage.Click += new System.EventHandler(this.MenuMinImage_Click);
            // 
            // MenuSqrtImage
            // 
            this.MenuSqrtImage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MenuSqrtImage.Name = "MenuSqrtImage";
            this.MenuSqrtImage.Size = new System.Drawing.Size(344, 22);
            this.MenuSqrtImage.Text = "Sqrt Image（图像开平方）";
            this.MenuSqrtImage.Click += new System.EventHandler(this.MenuSqrtImage_Click);
            // 
            // MenuLogImage
            // 
            this.MenuLogImage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MenuLogImage.Name = "MenuLogImage";
            this.MenuLogImage.Size = new System.Drawing.Size(344, 22);
            this.MenuLogImage.Text = "Log Image（图像对数变化）";
            this.MenuLogImage.Click += new System.EventHandler(this.MenuLogImage_Click);
            // 
            // MenuPowImage
            // 
            this.MenuPowImage.Name = "MenuPowImage";
            this.MenuPowImage.Size = new System.Drawing.Size(344, 22);
            this.MenuPowImage.Text = "Pow Image（图像指数变化）";
            this.MenuPowImage.Click += new System.EventHandler(this.MenuPowImage_Click);
            // 
            // MenuScaleImage
            // 
            this.MenuScaleImage.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuScaleImage.Name = "MenuScaleImage";
            this.MenuScaleImage.Size = new System.Drawing.Size(344, 22);
            this.MenuScaleImage.Text = "Scale Image（图像值缩放)";
            this.MenuScaleImage.Click += new System.EventHandler(this.MenuScaleImage_Click);
            // 
            // MenuAbsDiffImage
            // 
            this.MenuAbsDiffImage.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuAbsDiffImage.Name = "MenuAbsDiffImage";
            this.MenuAbsDiffImage.Size = new System.Drawing.Size(344, 22);
            this.MenuAbsDiffImage.Text = "Abs Diff Image（图像绝对值差）";
            this.MenuAbsDiffImage.Click += new System.EventHandler(this.MenuAbsDiffImage_Click);
            // 
            // MenuImageInfo
            // 
            this.MenuImageInfo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuStdFilter,
            this.MenuSkineArea,
            this.MenuDifferentColorCount,
            this.MenuVectorField,
            this.MenuLawsTextureFilter,
            this.MenuEntropy,
            this.MenuEstimateNoise,
            this.MenuEstimateTiltAndSlant});
            this.MenuImageInfo.Name = "MenuImageInfo";
            this.MenuImageInfo.Size = new System.Drawing.Size(386, 22);
            this.MenuImageInfo.Text = "ImageInfo（图形信息）";
            this.MenuImageInfo.Click += new System.EventHandler(this.MenuImageInfo_Click);
            // 
            // MenuStdFilter
            // 
            this.MenuStdFilter.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuStdFilter.Name = "MenuStdFilter";
            this.MenuStdFilter.Size = new System.Drawing.Size(313, 22);
            this.MenuStdFilter.Text = "StdFilter（标准差）";
            this.MenuStdFilter.Click += new System.EventHandler(this.MenuStdFilter_Click);
            // 
            // MenuSkineArea
            // 
            this.MenuSkineArea.Name = "MenuSkineArea";
            this.MenuSkineArea.Size = new System.Drawing.Size(313, 22);
            this.MenuSkineArea.Text = "SkinArea（肤色范围）";
            this.MenuSkineArea.Click += new System.EventHandler(this.MenuSkineArea_Click);
            // 
            // MenuDifferentColorCount
            // 
            this.MenuDifferentColorCount.Name = "MenuDifferentColorCount";
            this.MenuDifferentColorCount.Size = new System.Drawing.Size(313, 22);
            this.MenuDifferentColorCount.Text = "Different Color Count（不同像素数）";
            this.MenuDifferentColorCount.Click += new System.EventHandler(this.MenuDifferentColorCount_Click);
            // 
            // MenuVectorField
            // 
            this.MenuVectorField.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuVectorField.Name = "MenuVectorField";
            this.MenuVectorField.Size = new System.Drawing.Size(313, 22);
            this.MenuVectorField.Text = "VectorField（矢量场）";
            this.MenuVectorField.Click += new System.EventHandler(this.MenuVectorField_Click);
            // 
            // MenuLawsTextureFilter
            // 
            this.MenuLawsTextureFilter.Name = "MenuLawsTextureFilter";
            this.MenuLawsTextureFilter.Size = new System.Drawing.Size(313, 22);
            this.MenuLawsTextureFilter.Text = "Laws Texture（Laws纹理）";
            this.MenuLawsTextureFilter.Click += new System.EventHandler(this.MenuLawsTextureFilter_Click);
            // 
            // MenuEntropy
            // 
            this.MenuEntropy.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuEntropy.Name = "MenuEntropy";
            this.MenuEntropy.Size = new System.Drawing.Size(313, 22);
            this.MenuEntropy.Text = "Image Entropy（图像熵）";
            this.MenuEntropy.Click += new System.EventHandler(this.MenuEntropy_Click);
            // 
            // MenuEstimateNoise
            // 
            this.MenuEstimateNoise.Name = "MenuEstimateNoise";
            this.MenuEstimateNoise.Size = new System.Drawing.Size(313, 22);
            this.MenuEstimateNoise.Text = "EstimateNoise（噪音评估）";
            this.MenuEstimateNoise.Click += new System.EventHandler(this.MenuEstimateNoise_Click);
            // 
            // MenuEstimateTiltAndSlant
            // 
            this.MenuEstimateTiltAndSlant.Name = "MenuEstimateTiltAndSlant";
            this.MenuEstimateTiltAndSlant.Size = new System.Drawing.Size(313, 22);
            this.MenuEstimateTiltAndSlant.Text = "EstimateTiltAndSlant（评估光源入射角度）";
            this.MenuEstimateTiltAndSlant.Click += new System.EventHandler(this.MenuEstimateTiltAndSlant_Click);
            // 
            // MenuSymmetry
            // 
            this.MenuSymmetry.Name = "MenuSymmetry";
            this.MenuSymmetry.Size = new System.Drawing.Size(386, 22);
            this.MenuSymmetry.Text = "Symmetry(对称性)";
            this.MenuSymmetry.Click += new System.EventHandler(this.MenuSymmetry_Click);
            // 
            // MenuBinary
            // 
            this.MenuBinary.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuGlobalBinary,
            this.MenuLocalBinary,
            this.MenuProcessing,
            this.MenuFeature,
            this.MenuBinaryInfo});
            this.MenuBinary.Name = "MenuBinary";
            this.MenuBinary.Size = new System.Drawing.Size(128, 21);
            this.MenuBinary.Text = "Binary（二值处理）";
            this.MenuBinary.DropDownOpened += new System.EventHandler(this.MenuBinary_DropDownOpened);
            this.MenuBinary.Click += new System.EventHandler(this.MenuBinary_Click);
            // 
            // MenuGlobalBinary
            // 
            this.MenuGlobalBinary.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuGlobalBinary.Name = "MenuGlobalBinary";
            this.MenuGlobalBinary.Size = new System.Drawing.Size(238, 22);
            this.MenuGlobalBinary.Text = "Global Binary（全局二值化）";
            this.MenuGlobalBinary.Click += new System.EventHandler(this.MenuGlobalBinary_Click);
            // 
            // MenuLocalBinary
            // 
            this.MenuLocalBinary.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuWellnerAdaptiveThreshold,
            this.MenuNiblackAdaptiveThreshold,
            this.MenuBernsenAdaptiveThreshold,
            this.MenuIM_SauvolaAdaptiveThresholding,
            this.MenuDynamicThreshold,
            this.MenuVarLocalThresholding,
            this.MenuHysteresisThresholding,
            this.MenuDualThreshold});
            this.MenuLocalBinary.Name = "MenuLocalBinary";
            this.MenuLocalBinary.Size = new System.Drawing.Size(238, 22);
            this.MenuLocalBinary.Text = "Local Binary（局部二值化）";
            this.MenuLocalBinary.Click += new System.EventHandler(this.MenuLocalBinary_Click);
            // 
            // MenuWellnerAdaptiveThreshold
            // 
            this.MenuWellnerAdaptiveThreshold.Name = "MenuWellnerAdaptiveThreshold";
            this.MenuWellnerAdaptiveThreshold.Size = new System.Drawing.Size(240, 22);
            this.MenuWellnerAdaptiveThreshold.Text = "Wellner Adaptive Threshold";
            this.MenuWellnerAdaptiveThreshold.Click += new System.EventHandler(this.MenuWellnerAdaptiveThreshold_Click);
            // 
            // MenuNiblackAdaptiveThreshold
            // 
            this.MenuNiblackAdaptiveThreshold.Name = "MenuNiblackAdaptiveThreshold";
            this.MenuNiblackAdaptiveThreshold.Size = new System.Drawing.Size(240, 22);
            this.MenuNiblackAdaptiveThreshold.Text = "Niblack Adaptive Threshold";
            this.MenuNiblackAdaptiveThreshold.Click += new System.EventHandler(this.MenuNiblackAdaptiveThreshold_Click);
            // 
            // MenuBernsenAdaptiveThreshold
            // 
            this.MenuBernsenAdaptiveThreshold.Name = "MenuBernsenAdaptiveThreshold";
            this.MenuBernsenAdaptiveThreshold.Size = new System.Drawing.Size(240, 22);
            this.MenuBernsenAdaptiveThreshold.Text = "Bernsen Adaptive Threshold";
            this.MenuBernsenAdaptiveThreshold.Click += new System.EventHandler(this.MenuBernsenAdaptiveThreshold_Click);
            // 
            // MenuIM_SauvolaAdaptiveThresholding
            // 
            this.MenuIM_SauvolaAdaptiveThresholding.Name = "MenuIM_SauvolaAdaptiveThresholding";
            this.MenuIM_SauvolaAdaptiveThresholding.Size = new System.Drawing.Size(240, 22);
            this.MenuIM_SauvolaAdaptiveThresholding.Text = "Sauvola Adaptive Threshold";
            this.MenuIM_SauvolaAdaptiveThresholding.Click += new System.EventHandler(this.MenuIM_SauvolaAdaptiveThresholding_Click);
            // 
            // MenuDynamicThreshold
            // 
            this.MenuDynamicThreshold.Name = "MenuDynamicThreshold";
            this.MenuDynamicThreshold.Size = new System.Drawing.Size(240, 22);
            this.MenuDynamicThreshold.Text = "Dynamic Threshold";
            this.MenuDynamicThreshold.Click += new System.EventHandler(this.MenuDynamicThreshold_Click);
            // 
            // MenuVarLocalThresholding
            // 
            this.MenuVarLocalThresholding.Name = "MenuVarLocalThresholding";
            this.MenuVarLocalThresholding.Size = new System.Drawing.Size(240, 22);
            this.MenuVarLocalThresholding.Text = "Var Threshold";
            this.MenuVarLocalThresholding.Click += new System.EventHandler(this.MenuVarLocalThresholding_Click);
            // 
            // MenuHysteresisThresholding
            // 
            this.MenuHysteresisThresholding.Name = "MenuHysteresisThresholding";
            this.MenuHysteresisThresholding.Size = new System.Drawing.Size(240, 22);
            this.MenuHysteresisThresholding.Text = "Hysteresis Threshold";
            this.MenuHysteresisThresholding.Click += new System.EventHandler(this.MenuHysteresisThresholding_Click);
            // 
            // MenuDualThreshold
            // 
            this.MenuDualThreshold.Name = "MenuDualThreshold";
            this.MenuDualThreshold.Size = new System.Drawing.Size(240, 22);
            this.MenuDualThreshold.Text = "Dual Threshold";
            this.MenuDualThreshold.Click += new System.EventHandler(this.MenuDualThreshold_Click);
            // 
            // MenuProcessing
            // 
            this.MenuProcessing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuClearIsolatePoint,
            this.MenuErode,
            this.MenuDilate,
            this.MenuFillHole,
            this.MenuThinZhang,
            this.MenuThinGuo,
            this.MenuMorph,
            this.MenuMajority});
            this.MenuProcessing.Name = "MenuProcessing";
            this.MenuProcessing.Size = new System.Drawing.Size(238, 22);
            this.MenuProcessing.Text = "Processing（后处理）";
            this.MenuProcessing.DropDownOpened += new System.EventHandler(this.MenuProcessing_DropDownOpened);
            this.MenuProcessing.Click += new System.EventHandler(this.MenuProcessing_Click);
            // 
            // MenuClearIsolatePoint
            // 
            this.MenuClearIsolatePoint.Name = "MenuClearIsolatePoint";
            this.MenuClearIsolatePoint.Size = new System.Drawing.Size(254, 22);
            this.MenuClearIsolatePoint.Text = "Clear Isolate Point（去除孤点）";
            this.MenuClearIsolatePoint.Click += new System.EventHandler(this.MenuClearIsolatePoint_Click);
            // 
            // MenuErode
            // 
            this.MenuErode.Name = "MenuErode";
            this.MenuErode.Size = new System.Drawing.Size(254, 22);
            this.MenuErode.Text = "Erode（腐蚀）";
            this.MenuErode.Click += new System.EventHandler(this.MenuErode_Click);
            // 
            // MenuDilate
            // 
            this.MenuDilate.Name = "MenuDilate";
            this.MenuDilate.Size = new System.Drawing.Size(254, 22);
            this.MenuDilate.Text = "Dilate（膨胀）";
            this.MenuDilate.Click += new System.EventHandler(this.MenuDilate_Click);
            // 
            // MenuFillHole
            // 
            this.MenuFillHole.Name = "MenuFillHole";
            this.MenuFillHole.Size = new System.Drawing.Size(254, 22);
            this.MenuFillHole.Text = "FillHole（孔洞填充）";
            this.MenuFillHole.Click += new System.EventHandler(this.CmdFillHole_Click);
            // 
            // MenuThinZhang
            // 
            this.MenuThinZhang.Name = "MenuThinZhang";
            this.MenuThinZhang.Size = new System.Drawing.Size(254, 22);
            this.MenuThinZhang.Text = "Thin - 张细化";
            this.MenuThinZhang.Click += new System.EventHandler(this.MenuThinZhang_Click);
            // 
            // MenuThinGuo
            // 
            this.MenuThinGuo.Name = "MenuThinGuo";
            this.MenuThinGuo.Size = new System.Drawing.Size(254, 22);
            this.MenuThinGuo.Text = "Thin - 郭细化";
            this.MenuThinGuo.Click += new System.EventHandler(this.MenuThinGuo_Click);
            // 
            // MenuMorph
            // 
            this.MenuMorph.Name = "MenuMorph";
            this.MenuMorph.Size = new System.Drawing.Size(254, 22);
            this.MenuMorph.Text = "Morph（形态学）";
            this.MenuMorph.Click += new System.EventHandler(this.MenuMorph_Click);
            // 
            // MenuMajority
            // 
            this.MenuMajority.BackColor = System.Drawing.SystemColors.Highlight;
            this.MenuMajority.Name = "MenuMajority";
            this.MenuMajority.Size = new System.Drawing.Size(254, 22);
            this.MenuMajority.Text = "Majority(主成分）";
            this.MenuMajority.Click += new System.EventHandler(this.MenuMajority_Click);
            // 
            // MenuFeature
            // 
            this.MenuFeature.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuGetOutline,
            this.MenuShowEuclideanDistanceMap});
            this.MenuFeature.Name = "MenuFeature";
            this.MenuFeature.Size = new System.Drawing.Size(238, 22);
            this.MenuFeature.Text = "Feature（特征）";
            this.MenuFeature.DropDownOpened += new System.EventHandler(this.MenuFeature_DropDownOpened);
            // 
            // MenuGetOutline
            // 
            this.MenuGetOutline.ForeColor = System.Drawing.SystemColors.Highlight;
            this.MenuGetOutline.Name = "MenuGetOutline";
            this.MenuGetOutline.Size = new System.Drawing.Size(346, 22);
            this.MenuGetOutline.Text = "GetOutline（轮廓）";
            this.MenuGetOutline.Click += new System.EventHandler(this.MenuGetOutline_Click);
            // 
            // MenuShowEuclideanDistanceMap
            // 
            this.MenuShowEuclideanDistanceMap.Name = "MenuShowEuclideanDistanceMap";
            this.MenuShowEuclideanDistanceMap.Size = new System.Drawing.Size(346, 22);
            this.MenuShowEuclideanDistanceMap.Text = "ShowEuclideanDistanceMap（欧几里得距离图）";
            this.MenuShowEuclideanDistanceMap.Click += new System.EventHandler(this.MenuShowEuclideanDistanceMap_Click);
            // 
            // MenuBinaryInfo
            // 
            this.MenuBinaryInfo.Name = "MenuBinaryInfo";
            this.MenuBinaryInfo.Size = new System.Drawing.Size(238, 22);
            this.MenuBinaryInfo.Text = "Binary Info（综合信息）";
            this.MenuBinaryInfo.Click += new System.EventHandler(this.MenuBinaryInfo_Click);
            // 
            // morphologicalToolStripMenuItem
            // 
            this.morphologicalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuImageReconstruction,
            this.MenuImposeMin,
            this.MenuRegionalMax,
            this.MenuRegionalMin,
            this.MenuHMax,
            this.MenuHMin,
            this.MenuExtendedMax,
            this.MenuExtendedMin,
            this.MenuExtendFillHole,
            this.MenuUltimateErodedSet,
            this.MenuExtendClearBorder,
            this.MenuDoubleThresholding,
            this.MenuTopHat,
            this.MenuBlackHat});
            this.morphologicalToolStripMenuItem.Name = "morphologicalToolStripMenuItem";
            this.morphologicalToolStripMenuItem.Size = new System.Drawing.Size(194, 21);
            this.morphologicalToolStripMenuItem.Text = "Morph Analysis（形态学分析）";
            this.morphologicalToolStripMenuItem.DropDownOpening += new System.EventHandler(this.morphologicalToolStripMenuItem_DropDownOpening);
            this.morphologicalToolStripMenuItem.Click += new System.EventHandler(this.morphologicalToolStripMenuItem_Click);
            // 
            // MenuImageReconstruction
            // 
            this.MenuImageReconstruction.Name = "MenuImageReconstruction";
            this.MenuImageReconstruction.Size = new System.Drawing.Size(291, 22);
            this.MenuImageReconstruction.Text = "Image Reconstruction(灰度图像重构）";
            this.MenuImageReconstruction.Click += new System.EventHandler(this.MenuImageReconstruction_Click);
            // 
            // MenuImposeMin
            // 
            this.MenuImposeMin.Name = "MenuImposeMin";
            this.MenuImposeMin.Size = new System.Drawing.Size(291, 22);
            this.MenuImposeMin.Text = "ImposeMin（强制最小）";
            this.MenuImposeMin.Click += new System.EventHandler(this.MenuImposeMin_Click);
            // 
            // MenuRegionalMax
            // 
            this.MenuRegionalMax.Name = "MenuRegionalMax";
            this.MenuRegionalMax.Size = new System.Drawing.Size(291, 22);
            this.MenuRegionalMax.Text = "Regional Max（区域最大值）";
            this.MenuRegionalMax.Click += new System.EventHandler(this.MenuRegionalMax_Click);
            // 
            // MenuRegionalMin
            // 
            this.MenuRegionalMin.Name = "MenuRegionalMin";
            this.MenuRegionalMin.Size = new System.Drawing.Size(291, 22);
            this.MenuRegionalMin.Text = "Regional Min（区域最小值）";
            this.MenuRegionalMin.Click += new System.EventHandler(this.MenuRegionalMin_Click);
            // 
            // MenuHMax
            // 
            this.MenuHMax.Name = "MenuHMax";
            this.MenuHMax.Size = new System.Drawing.Size(291, 22);
            this.MenuHMax.Text = "H Max(H Max 重构）";
            this.MenuHMax.Click += new System.EventHandler(this.MenuHMax_Click);
            // 
            // MenuHMin
            // 
            this.MenuHMin.Name = "MenuHMin";
            this.MenuHMin.Size = new System.Drawing.Size(291, 22);
            this.MenuHMin.Text = "H Min(H Min 重构）";
            this.MenuHMin.Click += new System.EventHandler(this.MenuHMin_Click);
            // 
            // MenuExtendedMax
            // 
            this.MenuExtendedMax.Name = "MenuExtendedMax";
            this.MenuExtendedMax.Size = new System.Drawing.Size(291, 22);
            this.MenuExtendedMax.Text = "Extended Max（扩展的Max重构）";
            this.MenuExtendedMax.Click += new System.EventHandler(this.MenuExtendedMax_Click);
            // 
            // MenuExtendedMin
            // 
            this.MenuExtendedMin.Name = "MenuExtendedMin";
            this.MenuExtendedMin.Size = new System.Drawing.Size(291, 22);
            this.MenuExtendedMin.Text = "Extended Min（扩展的Min重构）";
            this.MenuExtendedMin.Click += new System.EventHandler(this.MenuExtendedMin_Click);
            // 
            // MenuExtendFillHole
            // 
            this.MenuExtendFillHole.Name = "MenuExtendFillHole";
            this.MenuExtendFillHole.Size = new System.Drawing.Size(291, 22);
            this.MenuExtendFillHole.Text = "FillHole(填充孔洞)";
            this.MenuExtendFillHole.Click += new System.EventHandler(this.MenuExtendFillHole_Click);
            // 
            // MenuUltimateErodedSet
            // 
            this.MenuUltimateErodedSet.Name = "MenuUltimateErodedSet";
            this.MenuUltimateErodedSet.Size = new System.Drawing.Size(291, 22);
            this.MenuUltimateErodedSet.Text = "Ultimate Eroded Set(终极腐蚀点）";
            this.MenuUltimateErodedSet.Click += new System.EventHandler(this.MenuUltimateErodedSet_Click);
            // 
            // MenuExtendClearBorder
            // 
            this.MenuExtendClearBorder.Name = "MenuExtendClearBorder";
            this.MenuExtendClearBorder.Size = new System.Drawing.Size(291, 22);
            this.MenuExtendClearBorder.Text = "ClearBorder(清除边界)";
            this.MenuExtendClearBorder.Click += new System.EventHandler(this.MenuExtendClearBorder_Click);
            // 
            // MenuDoubleThresholding
            // 
            this.MenuDoubleThresholding.Name = "MenuDoubleThresholding";
            this.MenuDoubleThresholding.Size = new System.Drawing.Size(291, 22);
            this.MenuDoubleThresholding.Text = "Double Threshold(双阈值二值化）\t";
            this.MenuDoubleThresholding.Click += new System.EventHandler(this.MenuDoubleThresholding_Click);
            // 
            // MenuTopHat
            // 
            this.MenuTopHat.Name = "MenuTopHat";
            this.MenuTopHat.Size = new System.Drawing.Size(291, 22);
            this.MenuTopHat.Text = "TopHat(顶帽变换）";
            this.MenuTopHat.Click += new System.EventHandler(this.MenuTopHat_Click);
            // 
            // MenuBlackHat
            // 
            this.MenuBlackHat.Name = "MenuBlackHat";
            this.MenuBlackHat.Size = new System.Drawing.Size(291, 22);
            this.MenuBlackHat.Text = "BlackHat(黑帽变换）";
            this.MenuBlackHat.Click += new System.EventHandler(this.MenuBlackHat_Click);
            // 
            // MenuEdgeDetection
            // 
            this.MenuEdgeDetection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSalientRegionDetection,
            this.imageSegmentation图像分割ToolStripMenuItem,
            this.MenuEdge_HighPass_Image,
            this.MenuLightCompensation,
            this.MenuMaskDodging,
            this.MenuDeinterlace,
            this.MenuDestripe,
            this.MenuPureBackGround,
            this.MenuImageExtraction,
            this.MenuShadingCorrection,
            this.MenuRemoveBackGround,
            this.MenuSpecularityRemoval,
            this.MenuDerivateGauss});
            this.MenuEdgeDetection.Name = "MenuEdgeDetection";
            this.MenuEdgeDetection.Size = new System.Drawing.Size(147, 21);
            this.MenuEdgeDetection.Text = "Detection（检测相关）";
            this.MenuEdgeDetection.Click += new System.EventHandler(this.MenuEdgeDetection_Click);
            // 
            // MenuSalientRegionDetection
            // 
            this.MenuSalientRegionDetection.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuFT});
            this.MenuSalientRegionDetection.Name = "MenuSalientRegionDetection";
            this.MenuSalientRegionDetection.Size = new System.Drawing.Size(270, 22);
            this.MenuSalientRegionDetection.Text = "SalientRegionDetection（显著性）";
            this.MenuSalientRegionDetection.DropDownOpened += new System.EventHandler(this.MenuSalientRegionDetection_DropDownOpened);
            this.MenuSalientRegionDetection.Click += new System.EventHandler(this.MenuSalientRegionDetection_Click);
            // 
            // MenuFT
            // 
            this.MenuFT.Name = "MenuFT";
            this.MenuFT.Size = new System.Drawing.Size(89, 22);
            this.MenuFT.Text = "FT";
            this.MenuFT.Click += new System.EventHandler(this.MenuFT_Click);
            // 
            // imageSegmentation图像分割ToolStripMenuItem
            // 
            this.imageSegmentation图像分割ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuHCM});
            this.imageSegmentation图像分割ToolStripMenuItem.Name = "imageSegmentation图像分割ToolStripMenuItem";
            this.imageSegmentation图像分割ToolStripMenuItem.Size = new System.Drawing.Size(270, 22);
            this.imageSegmentation图像分割ToolStripMenuItem.Text = "Image Segmentation（图像分割）";
            // 
            // MenuHCM
            // 
            this.MenuHCM.Name = "MenuHCM";
            this.MenuHCM.Size = new System.Drawing.Size(208, 22);
            this.MenuHCM.Text = "K-Means（K均值聚类）";
            this.MenuHCM.Click += new System.EventHandler(this.MenuHCM_Click);
            // 
            // MenuEdge_HighPass_Image
            // 
            this.MenuEdge_HighPass_Image.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuSobel,
            this.MenuEdgeBandPass,
            this.MenuEdge_Prewitt,
            this.edgeRobinsonToolStripMenuItem,
            this.MenuEdge_Kirsch,
            this.MenuEdge_Frei_Chen,
            this.MenuEdgeLaplace,
            this.MenuEdge_Roberts,
            this.edgeHighPassImageToolStripMenuItem,
            this.MenuEdge_Laplace_of_Gauss,
            this.MenuEdgeDeriche,
            this.MenuEdgeCanny});
            this.MenuEdge_HighPass_Image.Name = "MenuEdge_HighPass_Image";
            this.MenuEdge_HighPass_Image.Size = new System.Drawing.Size(270, 22);
            this.MenuEdge_HighPass_Image.Text = "EdgeDetection（边缘检测）";
            this.MenuEdge_HighPass_Image.DropDownOpened += new System.EventHandler(this.edgeDetectionToolStripMenuItem_DropDownOpened);
            this.MenuEdge_HighPass_Image.Click += new System.EventHandler(this.MenuEdge_Robinson_Click);
            // 
            // MenuSobel
            // 
            this.MenuSobel.Name = "MenuSobel";
            this.MenuSobel.Size = new System.Drawing.Size(212, 22);
            this.MenuSobel.Text = "Edge-Sobel";
            this.MenuSobel.Click += new System.EventHandler(this.MenuSobel_Click);
            // 
            // MenuEdgeBandPass
            // 
            this.MenuEdgeBandPass.Name = "MenuEdgeBandPass";
            this.MenuEdgeBandPass.Size = new System.Drawing.Size(212, 22);
            this.MenuEdgeBandPass.Text = "Edge-BandPass";
            this.MenuEdgeBandPass.Click += new System.EventHandler(this.MenuEdgeBandPass_Click);
            // 
            // MenuEdge_Prewitt
            // 
            this.MenuEdge_Prewitt.Name = "MenuEdge_Prewitt";
            this.MenuEdge_Prewitt.Size = new System.Drawing.Size(212, 22);
            this.MenuEdge_Prewitt.Text = "Edge-Prewitt";
            this.MenuEdge_Prewitt.Click += new System.EventHandler(this.MenuEdge_Prewitt_Click);
            // 
            // edgeRobinsonToolStripMenuItem
            // 
            this.edgeRobinsonToolStripMenuItem.Name = "edgeRobinsonToolStripMenuItem";
            this.edgeRobinsonToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.edgeRobinsonToolStripMenuItem.Text = "Edge-Robinson";
            this.edgeRobinsonToolStripMenuItem.Click += new System.EventHandler(this.edgeRobinsonToolStripMenuItem_Click);
            // 
            // MenuEdge_Kirsch
            // 
            this.MenuEdge_Kirsch.Name = "MenuEdge_Kirsch";
            this.MenuEdge_Kirsch.Size = new System.Drawing.Size(212, 22);
            this.MenuEdge_Kirsch.Text = "Edge-Kirsch";
            this.MenuEdge_Kirsch.Click += new System.EventHandler(this.MenuEdge_Kirsch_Click);
            // 
            // MenuEdge_Frei_Chen
            // 
            this.MenuEdge_Frei_Chen.Name = "MenuEdge_Frei_Chen";
            this.MenuEdge_Frei_Chen.Size = new System.Drawing.Size(212, 22);
            this.MenuEdge_Frei_Chen.Text = "Edge-Frei-Chen";
            this.MenuEdge_Frei_Chen.Click += new System.EventHandler(this.MenuEdge_Frei_Chen_Click);
            // 
            // MenuEdgeLaplace
            // 
            this.MenuEdgeLaplace.Name = "MenuEdgeLaplace";
            this.MenuEdgeLaplace.Size = new System.Drawing.Size(212, 22);
            this.MenuEdgeLaplace.Text = "Edge-Laplace";
            this.MenuEdgeLaplace.Click += new System.EventHandler(this.MenuEdgeLaplace_Click);
            // 
            // MenuEdge_Roberts
            // 
            this.MenuEdge_Roberts.Name = "MenuEdge_Roberts";
            this.MenuEdge_Roberts.Size = new System.Drawing.Size(212, 22);
            this.MenuEdge_Roberts.Text = "Edge-Roberts\t";
            this.MenuEdge_Roberts.Click += new System.EventHandler(this.MenuEdge_Roberts_Click);
            // 
            // edgeHighPassImageToolStripMenuItem
            // 
            this.edgeHighPassImageToolStripMenuItem.Name = "edgeHighPassImageToolStripMenuItem";
            this.edgeHighPassImageToolStripMenuItem.Size = new System.Drawing.Size(212, 22);
            this.edgeHighPassImageToolStripMenuItem.Text = "Edge_HighPass_Image";
            this.edgeHighPassImageToolStripMenuItem.Click += new System.EventHandler(this.edgeHighPassImageToolStripMenuItem_Click);
            // 
            // MenuEdge_Laplace_of_Gauss
            // 
            this.MenuEdge_Laplace_of_Gauss.Name = "MenuEdge_Laplace_of_Gauss";
            this.MenuEdge_Laplace_of_Gauss.Size = new System.Drawing.Size(212, 22);
            this.MenuEdge_Laplace_of_Gauss.Text = "Edge_Laplace_of_Gauss";
            this.MenuEdge_Laplace_of_Gauss.Click += new System.EventHandler(this.MenuEdge_Laplace_of_Gauss_Click);
            // 
            // MenuEdgeDeriche
            // 
            this.MenuEdgeDeriche.Name = "MenuEdgeDeriche";
            this.MenuEdgeDeriche.Size = new System.Drawing.Size(212, 22);
            this.MenuEdgeDeriche.Text = "Edge-Deriche";
            this.MenuEdgeDeriche.Click += new System.EventHandler(this.MenuEdgeDeriche_Click);
            // 
            // MenuEdgeCanny
            // 
            this.MenuEdgeCanny.Name = "MenuEdgeCanny";
            this.MenuEdgeCanny.Size = new System.Drawing.Size(212, 22);
            this.MenuEdgeCanny.Text = "Edge-Canny";
            this.MenuEdgeCanny.Click += new System.EventHandler(this.MenuEdgeCanny_Click);
            // 
            // MenuLightCompensation
            // 
            this.MenuLightCompensation.Name = "MenuLightCompensation";
            this.MenuLightCompensation.Size = new System.Drawing.Size(270, 22);
            this.MenuLightCompensation.Text = "LightCompensation（光照补偿）";
            this.MenuLightCompensation.Click += new System.EventHandler(this.MenuLightCompensation_Click);
            // 
            // MenuMaskDodging
            // 
            this.MenuMaskDodging.Name = "MenuMaskDodging";
            this.MenuMaskDodging.Size = new System.Drawing.Size(270, 22);
            this.MenuMaskDodging.Text = "Mask Dodging（Mask匀光）";
            this.MenuMaskDodging.Click += new System.EventHandler(this.MenuMaskDodging_Click);
            // 
            // MenuDeinterlace
            // 
            this.MenuDeinterlace.Name = "MenuDeinterlace";
            this.MenuDeinterlace.Size = new System.Drawing.Size(270, 22);
            this.MenuDeinterlace.Text = "Deinterlace（去除交错）";
            this.MenuDeinterlace.Click += new System.EventHandler(this.MenuDeinterlace_Click);
            // 
            // MenuDestripe
            // 
            this.MenuDestripe.Name = "MenuDestripe";
            this.MenuDestripe.Size = new System.Drawing.Size(270, 22);
            this.MenuDestripe.Text = "Destripe（去除条纹）";
            this.MenuDestripe.Click += new System.EventHandler(this.MenuDestripe_Click);
            // 
            // MenuPureBackGround
            // 
            this.MenuPureBackGround.Name = "MenuPureBackGround";
            this.MenuPureBackGround.Size = new System.Drawing.Size(270, 22);
            this.MenuPureBackGround.Text = "Pure BackGround（背景纯化）";
            this.MenuPureBackGround.Click += new System.EventHandler(this.MenuPureBackGround_Click);
            // 
            // MenuImageExtraction
            // 
            this.MenuImageExtraction.Name = "MenuImageExtraction";
            this.MenuImageExtraction.Size = new System.Drawing.Size(270, 22);
            this.MenuImageExtraction.Text = "Image Extraction（背景提取）";
            this.MenuImageExtraction.Click += new System.EventHandler(this.MenuImageExtraction_Click);
            // 
            // MenuShadingCorrection
            // 
            this.MenuShadingCorrection.Name = "MenuShadingCorrection";
            this.MenuShadingCorrection.Size = new System.Drawing.Size(270, 22);
            this.MenuShadingCorrection.Text = "Shading Correction（浓淡补正）";
            this.MenuShadingCorrection.Click += new System.EventHandler(this.MenuShadingCorrection_Click);
            // 
            // MenuRemoveBackGround
            // 
            this.MenuRemoveBackGround.Name = "MenuRemoveBackGround";
            this.MenuRemoveBackGround.Size = new System.Drawing.Size(270, 22);
            this.MenuRemoveBackGround.Text = "RemoveBackGround（去除背景）";
            this.MenuRemoveBackGround.Click += new System.EventHandler(this.MenuRemoveBackGround_Click);
            // 
            // MenuSpecularityRemoval
            // 
            this.MenuSpecularityRemoval.Name = "MenuSpecularityRemoval";
            this.MenuSpecularityRemoval.Size = new System.Drawing.Size(270, 22);
            this.MenuSpecularityRemoval.Text = "Specularity Removal（光点移除）";
            this.MenuSpecularityRemoval.Click += new System.EventHandler(this.MenuSpecularityRemoval_Click);
            // 
            // MenuDerivateGauss
            // 
            this.MenuDerivateGauss.Name = "MenuDerivateGauss";
            this.MenuDerivateGauss.Size = new System.Drawing.Size(270, 22);
            this.MenuDerivateGauss.Text = "Derivate Gauss（高斯导数）";
            this.MenuDerivateGauss.Click += new System.EventHandler(this.MenuDerivateGauss_Click);
            // 
            // testToolStripMenuItem
            // 
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.testToolStripMenuItem.Size = new System.Drawing.Size(44, 21);
            this.testToolStripMenuItem.Text = "Test";
            this.testToolStripMenuItem.Click += new System.EventHandler(this.testToolStripMenuItem_Click);
            // 
            // MenuHistgram
            // 
            this.MenuHistgram.Name = "MenuHistgram";
            this.MenuHistgram.Size = new System.Drawing.Size(73, 21);
            this.MenuHistgram.Text = "Histgram";
            this.MenuHistgram.Visible = false;
            // 
            // MainCanvas
            // 
            this.MainCanvas.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.MainCanvas.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MainCanvas.BackgroundImage")));
            this.MainCanvas.Channel = 3;
            this.MainCanvas.Image = null;
            this.MainCanvas.ImageFile = "";
            this.MainCanvas.Location = new System.Drawing.Point(323, 28);
            this.MainCanvas.Margin = new System.Windows.Forms.Padding(4);
            this.MainCanvas.Name = "MainCanvas";
            this.MainCanvas.Size = new System.Drawing.Size(521, 379);
            this.MainCanvas.TabIndex = 11;
            this.MainCanvas.Zoom = 1D;
            this.MainCanvas.Load += new System.EventHandler(this.MainCanvas_Load);
            this.MainCanvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MainCanvas_MouseMove);
            this.MainCanvas.Resize += new System.EventHandler(this.MainCanvas_Resize);
            //
            // MenuWaveletSharpen
            // 
            this.MenuWaveletSharpen.Name = "MenuWaveletSharpen";
            this.MenuWaveletSharpen.Size = new System.Drawing.Size(311, 22);
            this.MenuWaveletSharpen.Text = "Wavelet Sharpen(小波锐化)";
            this.MenuWaveletSharpen.Click += new System.EventHandler(this.MenuWaveletSharpen_Click);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1277, 502);
            this.Controls.Add(this.Container);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "基于SIMD指令优化的基础图像处理算法合集（微信：sample_user)";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Resize += new System.EventHandler(this.FrmMain_Resize);
            this.Container.BottomToolStripPanel.ResumeLayout(false);
            this.Container.BottomToolStripPanel.PerformLayout();
            this.Container.ContentPanel.ResumeLayout(false);
            this.Container.TopToolStripPanel.ResumeLayout(false);
            this.Container.TopToolStripPanel.PerformLayout();
            this.Container.ResumeLayout(false);
            this.Container.PerformLayout();
            this.StatusBar.ResumeLayout(false);
            this.StatusBar.PerformLayout();
            this.zoomContextMenuStrip.ResumeLayout(false);
            this.ChannelMenu.ResumeLayout(false);
            this.MyMenu.ResumeLayout(false);
            this.MyMenu.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
