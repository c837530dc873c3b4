/*
 * Implements a dialog that runs one native image filter from ImageMaster.dll on a canvas image and
 * previews the result live, with its caption choosing the filter. The constructor copies the
 * canvas pixels into an unmanaged buffer, Clone. Every later preview reads from that untouched
 * copy and writes into the canvas pixels, so repeated slider changes never stack up. The load
 * handler reuses the same three slider and up-down pairs and the check boxes for the chosen
 * filter, setting their ranges and labels. On close, the copy is written back unless the result is
 * OK, and then it is freed. Each run also times the filter and reports PSNR, squared error and
 * mutual information against the copy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Demo
{
	/// <summary>
	/// Summary description for MakeUpDialog.
	/// </summary>
	public class MakeUpDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Maps to RtlMoveMemory in kernel32, a raw byte copy of Length bytes. This file uses it to
		/// save the canvas pixels into Clone and to restore them from it.
		/// </summary>
		[DllImport(@"Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
		public extern static unsafe void CopyMemory(void* Dest, void* Src, Int32 Length); 

		/// <summary>
		/// In every native call in this file, Clone is the first buffer and canvas.ImageData the
		/// second, with the canvas width, height and canvas.Stride. The int result is never
		/// checked.
		/// </summary>
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_Mosaic(byte* Src,byte* Dest,int Width,int Height,int Stride,int Angle,int BlockX,int BlockY);

		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_MakeUp(byte* Src,byte* Dest,int Width,int Height,int Stride,int DenoiseLevel,int WhiteLevel);

		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_NewMakeUp(byte* Src,byte* Dest,int Width,int Height,int Stride,int DenoiseLevel,int WhiteLevel,int TextureLevel);

		/// <summary>
		/// The three metric functions compare Clone with the filtered canvas and return a float
		/// through an out parameter. They run once after the timed loop, so they are not part of
		/// the measured time.
		/// </summary>
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_GetPSNR(byte* Src1,byte* Src2,int Width,int Height,int Stride,out float PSNR);
		
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_SoftGlow_PureC(byte* Src,byte* Dest,int Width,int Height,int Stride,int Radius,int Brightness,int Contrast);		
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_SoftGlow_SSE(byte* Src,byte* Dest,int Width,int Height,int Stride,int Radius,int Brightness,int Contrast);		
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_SoftGlow_AVX(byte* Src,byte* Dest,int Width,int Height,int Stride,int Radius,int Brightness,int Contrast);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_HighFrequencyEmphasizeFilter(byte* Src,byte* Dest,int Width,int Height,int Stride,int Threshold,int Base,int Amount);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_LocalLaplacianFilter(byte* Src,byte* Dest,int Width,int Height,int Stride,int SampleLevel,int DetailAmount,float Sigma,bool ReduceNosie);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_GetMutualInfo(byte* Src,byte* Dest,int Width,int Height,int Stride,out float Mutual);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_Exposure_PureC(byte* Src,byte* Dest,int Width,int Height,int Stride,float Exposure,float Offset,float Gamma);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_Exposure_AVX(byte* Src,byte* Dest,int Width,int Height,int Stride,float Exposure,float Offset,float Gamma);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_AdjustHSL(byte* Src,byte* Dest,int Width,int Height,int Stride,int HueI,int SatI,int LightI);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_GetSumSquareError(byte* Src1,byte* Src2,int Width,int Height,int Stride,out float MSE);
		/// <summary>
		/// Range comes back through an out parameter. UpdateCanvas copies it into the third slider
		/// when automatic variance is on.
		/// </summary>
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_SauvolaAdaptiveThresholding(byte* Src,byte* Dest,int Width,int Height,int Stride,int MaskSize,int Scale,out int Range);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_HysteresisThresholding(byte* Src,byte* Dest,int Width,int Height,int Stride,int Low,int High,int MaxLength);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_WaveletSharpen_SSE(byte* Src,byte* Dest,int Width,int Height,int Stride,int Level,int Amount,int Threshold);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_WaveletSharpen_AVX(byte* Src,byte* Dest,int Width,int Height,int Stride,int Level,int Amount,int Threshold);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_GaussLaplacianPyramid_Sharpen_SSE(byte* Src,byte* Dest,int Width,int Height,int Stride,int Level,int Amount,int Threshold);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_GaussLaplacianPyramid_Sharpen_AVX(byte* Src,byte* Dest,int Width,int Height,int Stride,int Level,int Amount,int Threshold);

		/// <summary>
		/// The defaults are never used here, because the one call site passes all eleven arguments.
		/// </summary>
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_PureBackGround(byte* Src,byte* Dest,int Width,int Height,int Stride,int BlockSize=8,int Depth=10,int Contrast=0,int Colorize=0,int Standand=0,int Fast=0);
		[DllImport("ImageMaster.dll", CallingConvention=CallingConvention.StdCall, CharSet=CharSet.Unicode, ExactSpelling=true)]
		unsafe static extern int IM_ShadingCorrection(byte* Src,byte* Dest,int Width,int Height,int Stride,int SampleAmount,int DetailLevel,int Sigma,bool ReduceNoise);

		/// <summary>
		/// Counter and frequency together give elapsed wall time: ticks divided by ticks per
		/// second.
		/// </summary>
		[DllImport("kernel32.dll ")]
		extern static bool QueryPerformanceCounter(ref long lpPerformanceCount);
		[DllImport("kernel32")]
		extern static bool QueryPerformanceFrequency(ref long PerformanceFrequency);

		/// <summary>
		/// The canvas whose ImageData is overwritten by every preview and restored from Clone on
		/// cancel.
		/// </summary>
		private Canvas canvas=null;
		/// <summary>
		/// Status strip label that shows the progress text during a run and the timing and metric
		/// summary afterwards.
		/// </summary>
		private System.Windows.Forms.ToolStripStatusLabel TimeUse=null;
		/// <summary>
		/// Row size in bytes computed with WIDTHBYTES. It sizes Clone and every CopyMemory between
		/// Clone and the canvas. The native calls are given canvas.Stride instead.
		/// </summary>
		private int Stride=0;
		/// <summary>
		/// While true, UpdateCanvas does nothing. The load handler sets it around its control setup
		/// so each value change there does not run the filter.
		/// </summary>
		private bool Locked=false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.NumericUpDown DenoiseLevelUpDown;
		private System.Windows.Forms.TrackBar DenoiseLevel;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown WhitenLevelUpDown;
		private System.Windows.Forms.TrackBar WhitenLevel;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox ChkPreview;
		private System.Windows.Forms.NumericUpDown TextureLevelUpDown;
		private System.Windows.Forms.TrackBar TextureLevel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox ChkTexture;
		private System.Windows.Forms.CheckBox ChkStandand;
		private System.Windows.Forms.CheckBox ChkFast;
		private System.Windows.Forms.CheckBox ChkSpeed;
		private System.Windows.Forms.GroupBox Optimization;
		private System.Windows.Forms.RadioButton OptAvx;
		private System.Windows.Forms.RadioButton OptSSE;
		private System.Windows.Forms.RadioButton OptPureC;
		/// <summary>
		/// Rounds a row of bytes up to the next multiple of four. For 101 pixels at 3 channels, 303
		/// bytes gives (2424+31)/32*4 = 76*4 = 304.
		/// </summary>
		private int WIDTHBYTES(int bytes)
		{return (bytes*8+31)/32*4;}
		/// <summary>
		/// Unmanaged copy of the original pixels, Height*Stride bytes from AllocHGlobal. It is
		/// freed in FormClosed and set to null there.
		/// </summary>
		private unsafe byte* Clone=null;

		/// <summary>
		/// Saves the canvas pixels before any control handler can run a filter, so Clone holds the
		/// unfiltered image from the first preview on.
		/// </summary>
		public unsafe MakeUpDialog(Canvas Parent,System.Windows.Forms.ToolStripStatusLabel Label,string Caption)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			canvas=Parent;
			this.Text = Caption;
			TimeUse=Label;
			Stride=WIDTHBYTES(canvas.Image.Width*canvas.Channel);
			// The buffer comes from the unmanaged heap, so the garbage collector neither moves nor
			// frees it. Only FreeHGlobal in FormClosed releases it.
			Clone=(byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(canvas.Image.Height*Stride);
			CopyMemory(Clone,Parent.ImageData,canvas.Image.Height*Stride);
		}

		/// <summary>
		/// Chooses the filter by matching the dialog caption exactly. It sets the three slider
		/// ranges, defaults and labels, and which check boxes and optimization choices apply. If no
		/// caption matches, the designer defaults remain (range 0..10, value 5) and UpdateCanvas
		/// takes its make-up path.
		/// </summary>
		private void MakeUpDialog_Load(object sender, System.EventArgs e)
		{
			if(this.Text.Equals("柔光"))
			{
				// Setting an up-down value raises ValueChanged, which calls UpdateCanvas. Without
				// the lock, every assignment below would run the filter with half-set parameters.
				Locked=true;
				
				// Each track bar gets its range before its up-down gets a value. The up-down
				// ValueChanged handler copies its value into the track bar, and a track bar throws
				// if given a value outside its range.
				DenoiseLevel.Minimum=-50;DenoiseLevel.Maximum=50;//亮度-50~50                      
				DenoiseLevel.Value=0;DenoiseLevelUpDown.Minimum=-50;//亮度
				DenoiseLevelUpDown.Maximum=50;DenoiseLevelUpDown.Value=0;//亮度

				WhitenLevel.Minimum=-50;WhitenLevel.Maximum=50;		//对比度-50~50
				WhitenLevel.Value=0;WhitenLevelUpDown.Minimum=-50;//对比度
				WhitenLevelUpDown.Maximum=50;WhitenLevelUpDown.Value=0;//对比度


				TextureLevel.Minimum=1;TextureLevel.Maximum=20;		//半径1~20
				TextureLevel.Value=10;TextureLevelUpDown.Minimum=1;//半径
				TextureLevelUpDown.Maximum=20;TextureLevelUpDown.Value=10;//半径

				label1.Text="亮度";label2.Text="对比度";label3.Text="半径";

				ChkTexture.Visible=false;
				ChkFast.Visible=false;

				Locked=false;
				// The Optimization group is disabled by the designer, with SSE checked. Captions
				// that leave it disabled always go through the SSE branch of UpdateCanvas.
				Optimization.Enabled=true;
			}
			else if(this.Text.Equals("小波锐化"))
			{
				Locked=true;
				DenoiseLevel.Minimum=1;DenoiseLevel.Maximum=10;//小波分解层数
				DenoiseLevel.Value=5;DenoiseLevelUpDown.Minimum=1;//小波分解层数
				DenoiseLevelUpDown.Maximum=10;DenoiseLevelUpDown.Value=5;//小波分解层数

				WhitenLevel.Minimum=0;WhitenLevel.Maximum=200;//增强程度
				WhitenLevel.Value=50;WhitenLevelUpDown.Minimum=0;//增强程度
				WhitenLevelUpDown.Maximum=200;WhitenLevelUpDown.Value=50;//增强程度


				TextureLevel.Minimum=0;TextureLevel.Maximum=200;		//阈值
				TextureLevel.Value=50;TextureLevelUpDown.Minimum=0;//阈值
				TextureLevelUpDown.Maximum=200;TextureLevelUpDown.Value=50;//阈值

				label1.Text="层数";label2.Text="数量";label3.Text="阈值";

				ChkTexture.Visible=false;
				Locked=false;
				ChkFast.Visible=false;

				// Here ChkStandand picks the wavelet method when checked and the Gauss-Laplacian
				// pyramid method when not.
				ChkStandand.Text="基于小波分解";
				ChkStandand.Visible=true;
				
				Optimization.Enabled=true;
				// PureC is disabled because UpdateCanvas has no PureC path for this caption, so
				// choosing it would leave the image untouched.
				OptPureC.Enabled=false;
			}
			else if(this.Text.Equals("Hysteresis Threshold"))
			{
				//连接式阈值分割
				Locked=true;
				DenoiseLevel.Minimum=0;DenoiseLevel.Maximum=255;//下阈值
				DenoiseLevel.Value=10;DenoiseLevelUpDown.Minimum=0;//下阈值
				DenoiseLevelUpDown.Maximum=255;DenoiseLevelUpDown.Value=10;//下阈值

				WhitenLevel.Minimum=0;WhitenLevel.Maximum=255;//上阈值
				WhitenLevel.Value=20;WhitenLevelUpDown.Minimum=0;//上阈值
				WhitenLevelUpDown.Maximum=255;WhitenLevelUpDown.Value=20;//上阈值

				TextureLevel.Minimum=1;TextureLevel.Maximum=255;		//连通距离
				TextureLevel.Value=10;TextureLevelUpDown.Minimum=1;//连通距离
				TextureLevelUpDown.Maximum=255;TextureLevelUpDown.Value=10;//连通距离

				label1.Text="低阈值";label2.Text="高阈值";label3.Text="最大距离";

				ChkTexture.Visible=false;
				Locked=false;
				ChkFast.Visible=false;
			}
			else if(this.Text.Equals("纯化背景"))
			{
				Locked=true;
				DenoiseLevel.Minimum=4;DenoiseLevel.Maximum=64;//块大小
				DenoiseLevel.Value=8;DenoiseLevelUpDown.Minimum=4;//块大小
				DenoiseLevelUpDown.Maximum=64;DenoiseLevelUpDown.Value=8;//块大小

				WhitenLevel.Minimum=2;WhitenLevel.Maximum=30;//偏移
				WhitenLevel.Value=10;WhitenLevelUpDown.Minimum=2;//偏移
				WhitenLevelUpDown.Maximum=30;WhitenLevelUpDown.Value=10;//偏移
				TextureLevel.Minimum=0;TextureLevel.Maximum=16;		//对比度
				TextureLevel.Value=8;TextureLevelUpDown.Minimum=0;//对比度
				TextureLevelUpDown.Maximum=16;TextureLevelUpDown.Value=8;//对比度

				label1.Text="块大小";label2.Text="偏移";label3.Text="对比度";

				// For this caption, ChkTexture becomes the colour option and is passed as
				// Colorize. ChkTexture_CheckedChanged skips its enabling logic for this caption.
				ChkTexture.Text="保留彩色";
				ChkTexture.Checked=false;
				
				ChkStandand.Visible=true;
				ChkTexture.Visible=true;
				// ChkFast is shown here because only this filter reads it.
				ChkFast.Visible=true;
				
				Locked=false;
			}
			//Sauvola 二值化
			else if(this.Text.Equals("Sauvola二值化"))
			{
				Locked=true;
				DenoiseLevel.Minimum=1;DenoiseLevel.Maximum=90;//半径
				DenoiseLevel.Value=20;DenoiseLevelUpDown.Minimum=1;//半径
				DenoiseLevelUpDown.Maximum=90;DenoiseLevelUpDown.Value=20;//半径

				WhitenLevel.Minimum=0;WhitenLevel.Maximum=100;//系数
				WhitenLevel.Value=20;WhitenLevelUpDown.Minimum=0;//系数

				WhitenLevelUpDown.Maximum=100;WhitenLevelUpDown.Value=20;//系数

				TextureLevel.Minimum=0;TextureLevel.Maximum=255;		//局部方差
				TextureLevel.Value=128;TextureLevelUpDown.Minimum=0;//局部方差
				TextureLevelUpDown.Maximum=255;TextureLevelUpDown.Value=128;//局部方差

				label1.Text="半径";label2.Text="系数";label3.Text="最大局部均方差";

				// When checked, ChkTexture_CheckedChanged disables the third slider and the native
				// call supplies the value. The box starts unchecked, so the first run uses the
				// slider value of 128.
				ChkTexture.Text="自动方差";
				ChkTexture.Checked=false;
				
				ChkStandand.Visible=false;
				ChkTexture.Visible=true;
				ChkFast.Visible=false;
				
				Locked=false;
			}
			else if(this.Text.Equals("曝光度"))
			{
				//曝光度
				Locked=true;
				DenoiseLevel.Minimum=-2000;DenoiseLevel.Maximum=2000;//曝光度
				DenoiseLevel.Value=0;DenoiseLevelUpDown.Minimum=-2000;//曝光度
				DenoiseLevelUpDown.Maximum=2000;DenoiseLevelUpDown.Value=0;//曝光度

				WhitenLevel.Minimum=-500;WhitenLevel.Maximum=500;//偏移
				WhitenLevel.Value=0;WhitenLevelUpDown.Minimum=-500;//偏移
				WhitenLevelUpDown.Maximum=500;WhitenLevelUpDown.Value=0;//偏移

				TextureLevel.Minimum=1;TextureLevel.Maximum=999;		//Gamma
				TextureLevel.Value=100;TextureLevelUpDown.Minimum=1;//Gamma
				TextureLevelUpDown.Maximum=999;TextureLevelUpDown.Value=100;//Gamma

				label1.Text="曝光度";label2.Text="偏移";label3.Text="Gamma";

				ChkTexture.Visible=false;
				ChkFast.Visible=false;
				Locked=false;

				// Checking AVX is needed because UpdateCanvas has exposure paths only under PureC
				// and AVX. SSE is disabled for the same reason.
				OptAvx.Checked=true;
				Optimization.Enabled=true;
				OptSSE.Enabled=false;
			}
			else if(this.Text.Equals("色相饱和度"))
			{
				Locked=true;
				DenoiseLevel.Minimum=-180;DenoiseLevel.Maximum=180;//色调
				DenoiseLevel.Value=0;DenoiseLevelUpDown.Minimum=-180;
				DenoiseLevelUpDown.Maximum=180;DenoiseLevelUpDown.Value=0;

				WhitenLevel.Minimum=-100;WhitenLevel.Maximum=100;//饱和度
				WhitenLevel.Value=0;WhitenLevelUpDown.Minimum=-100;
				WhitenLevelUpDown.Maximum=100;WhitenLevelUpDown.Value=0;

				TextureLevel.Minimum=-100;TextureLevel.Maximum=100;		//亮度
				TextureLevel.Value=0;TextureLevelUpDown.Minimum=-100;
				TextureLevelUpDown.Maximum=100;TextureLevelUpDown.Value=0;

				label1.Text="色相";label2.Text="饱和度";label3.Text="亮度";

				ChkTexture.Visible=false;
				Locked=false;
			}
			else if(this.Text.Equals("马赛克"))
			{
				Locked=true;
				DenoiseLevel.Minimum=0;DenoiseLevel.Maximum=360;//角度
				DenoiseLevel.Value=45;DenoiseLevelUpDown.Minimum=0;//角度
				DenoiseLevelUpDown.Maximum=360;DenoiseLevelUpDown.Value=45;//角度

				WhitenLevel.Minimum=1;WhitenLevel.Maximum=200;//水平尺寸
				WhitenLevel.Value=32;WhitenLevelUpDown.Minimum=1;//水平尺寸
				WhitenLevelUpDown.Maximum=200;WhitenLevelUpDown.Value=32;//水平尺寸

				TextureLevel.Minimum=1;TextureLevel.Maximum=200;		//垂直尺寸
				TextureLevel.Value=32;TextureLevelUpDown.Minimum=1;//垂直尺寸
				TextureLevelUpDown.Maximum=200;TextureLevelUpDown.Value=32;//垂直尺寸

				label1.Text="角度";label2.Text="水平尺寸";label3.Text="垂直尺寸";

				ChkTexture.Visible=false;
				// The designer starts ChkTexture checked, so these controls are already enabled.
				// This keeps the third slider usable whatever the check box was left at.
				TextureLevel.Enabled=true;
				TextureLevelUpDown.Enabled=true;
				label3.Enabled=true;

				Locked=false;
				ChkTexture.Visible=false;
			}
			else if(this.Text.Equals("浓淡补正"))
			{
				Locked=true;
				DenoiseLevel.Minimum=4;DenoiseLevel.Maximum=100;//取样数
				DenoiseLevel.Value=12;DenoiseLevelUpDown.Minimum=4;
				DenoiseLevelUpDown.Maximum=100;DenoiseLevelUpDown.Value=12;

				WhitenLevel.Minimum=0;WhitenLevel.Maximum=10;//细节程度
				WhitenLevel.Value=0;WhitenLevelUpDown.Minimum=0;
				WhitenLevelUpDown.Maximum=10;WhitenLevelUpDown.Value=0;

				TextureLevel.Minimum=0;TextureLevel.Maximum=255;//Sigma
				TextureLevel.Value=2;TextureLevelUpDown.Minimum=0;
				TextureLevelUpDown.Maximum=255;TextureLevelUpDown.Value=2;
				
				label1.Text="取样数";
				label2.Text="细节程度";
				label3.Text="Sigma";

				ChkTexture.Visible=false;
				// This uncheck raises ChkTexture_CheckedChanged even under the lock, and that
				// handler disables label3 and the third slider. The lines after it turn them back
				// on.
				ChkTexture.Checked=false;
				ChkTexture.Text="降低噪音";

				TextureLevel.Enabled=true;
				TextureLevelUpDown.Enabled=true;
				label3.Enabled=true;

				Locked=false;
				// The box is made visible only after unlocking, so the reduce-noise option becomes
				// visible with the slider already enabled.
				ChkTexture.Visible=true;
			}
			else if(this.Text.Equals("局部拉普拉斯滤波"))
			{
				Locked=true;
				DenoiseLevel.Minimum=4;DenoiseLevel.Maximum=32;//取样数
				DenoiseLevel.Value=12;DenoiseLevelUpDown.Minimum=4;
				DenoiseLevelUpDown.Maximum=32;DenoiseLevelUpDown.Value=12;

				WhitenLevel.Minimum=-200;WhitenLevel.Maximum=400;//细节程度
				WhitenLevel.Value=200;WhitenLevelUpDown.Minimum=-200;
				WhitenLevelUpDown.Maximum=400;WhitenLevelUpDown.Value=200;

				TextureLevel.Minimum=1;TextureLevel.Maximum=100;//Sigma
				TextureLevel.Value=10;TextureLevelUpDown.Minimum=1;
				TextureLevelUpDown.Maximum=100;TextureLevelUpDown.Value=10;
				
				label1.Text="取样数";
				label2.Text="细节程度";
				label3.Text="Sigma";

				ChkTexture.Visible=false;
				ChkTexture.Checked=false;
				ChkTexture.Text="降低噪音";

				TextureLevel.Enabled=true;
				TextureLevelUpDown.Enabled=true;
				label3.Enabled=true;

				Locked=false;
				ChkTexture.Visible=true;
			}
			else if(this.Text.Equals("高频强调滤波"))
			{
				Locked=true;
				DenoiseLevel.Minimum=10;DenoiseLevel.Maximum=300;//截至频率
				DenoiseLevel.Value=100;DenoiseLevelUpDown.Minimum=10;//截至频率
				DenoiseLevelUpDown.Maximum=300;DenoiseLevelUpDown.Value=100;//截至频率

				WhitenLevel.Minimum=0;WhitenLevel.Maximum=200;//基色
				WhitenLevel.Value=100;WhitenLevelUpDown.Minimum=0;//基色
				WhitenLevelUpDown.Maximum=200;WhitenLevelUpDown.Value=100;//基色

				TextureLevel.Minimum=1;TextureLevel.Maximum=500;//数量
				TextureLevel.Value=200;TextureLevelUpDown.Minimum=1;//数量
				TextureLevelUpDown.Maximum=500;TextureLevelUpDown.Value=200;//数量

				// The middle slider feeds the Base argument, whatever text its label shows.
				label1.Text="截至频率";label2.Text="亮度";label3.Text="数量";

				ChkTexture.Visible=false;
				Locked=false;
				ChkFast.Visible=false;
			}
			// Runs the filter once, with the final settings, now that Locked is false.
			UpdateCanvas();
		}

		/// <summary>
		/// Runs on every close. OK keeps the filtered pixels; any other result, including the
		/// Cancel button and the window close box, writes Clone back. Clone is freed in either
		/// case.
		/// </summary>
		private unsafe void MakeUpDialog_FormClosed(object sender, FormClosedEventArgs e)
		{
			if(DialogResult!=DialogResult.OK)
			{
				// The pixels are restored before Clone is freed, because the copy reads from it.
				CopyMemory(canvas.ImageData,Clone,canvas.Image.Height*Stride);
				canvas.Refresh();
			}
			// The check and the reset to null keep Clone from being freed twice or used after it
			// is freed by btnCancel_Click.
			if(Clone!=(byte*)0)
				System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)Clone);
			Clone=null;
		}

		//更新image
		private unsafe void UpdateCanvas()
		{
			// Preview off copies the original back into the canvas, so turning preview off shows
			// the unfiltered image.
			if(!Locked)
			{
				if(ChkPreview.Checked==true)
				{
					long TimeFreq = 0;
					long TimeStart = 0;
					long TimeEnd = 0;
					QueryPerformanceFrequency(ref TimeFreq) ;
					QueryPerformanceCounter(ref TimeStart);
					// Speed mode runs the filter 100 times so the reported average per run is
					// steadier than a single timing.
					int LoopCount=1;
					if(ChkSpeed.Checked==true)
					{
						LoopCount=100;
					}
					TimeUse.Text="正在进行"+LoopCount.ToString()+"次重复计算,请耐心等待......";
					// Refreshing the status strip now paints the message before the blocking loop,
					// which runs on the UI thread.
					TimeUse.GetCurrentParent().Refresh();
					// Each pass reads from the untouched Clone and overwrites the canvas, so 100
					// passes give the same image as one.
					for(int Times=0;Times<LoopCount;Times++)
					{
						// The branch is chosen by the checked radio button, then by caption. A
						// caption with no case under the checked option makes no call, and the
						// canvas keeps its current pixels.
						if(OptPureC.Checked)
						{
							if(this.Text.Equals("曝光度"))
							{
								// Sliders hold integers, so the values are scaled: exposure
								// -2000..2000 becomes -20..20, offset -500..500 becomes -0.5..0.5,
								// and gamma 1..999 becomes 0.01..9.99, with the default 100 giving
								// 1.0.
								float _Exposure=DenoiseLevel.Value*0.01f;
								float _Offset=WhitenLevel.Value*0.001f;
								float _Gamma=TextureLevel.Value*0.01f;
								IM_Exposure_PureC((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Exposure,_Offset,_Gamma);
							}
							else if(this.Text.Equals("柔光"))
							{
								// For soft glow, the third slider is the radius, the first is
								// brightness and the second is contrast, matching the labels set
								// in the load handler.
								int _Radius=TextureLevel.Value;
								int _Brightness=DenoiseLevel.Value;
								int _Contrast=WhitenLevel.Value;
								IM_SoftGlow_PureC((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Radius,_Brightness,_Contrast);
							}
						}
						else if(OptAvx.Checked)
						{
							if(this.Text.Equals("曝光度"))
							{
								float _Exposure=DenoiseLevel.Value*0.01f;
								float _Offset=WhitenLevel.Value*0.001f;
								float _Gamma=TextureLevel.Value*0.01f;
								IM_Exposure_AVX((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Exposure,_Offset,_Gamma);
							}
							else if(this.Text.Equals("柔光"))
							{
								int _Radius=TextureLevel.Value;
								int _Brightness=DenoiseLevel.Value;
								int _Contrast=WhitenLevel.Value;
								IM_SoftGlow_AVX((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Radius,_Brightness,_Contrast);
							}
							else if(this.Text.Equals("小波锐化"))
							{
								int _Level=DenoiseLevel.Value;
								int _Amount=WhitenLevel.Value;
								int _Threshold=TextureLevel.Value;
								// Checked means the wavelet version and unchecked the pyramid
								// version. Both get the same level, amount and threshold.
								if(ChkStandand.Checked)
									IM_WaveletSharpen_AVX((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Level,_Amount,_Threshold);
								else
									IM_GaussLaplacianPyramid_Sharpen_AVX((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Level,_Amount,_Threshold);
							}
						}
						else if(OptSSE.Checked)
						{
							if(this.Text.Equals("柔光"))
							{
								int _Radius=TextureLevel.Value;
								int _Brightness=DenoiseLevel.Value;
								int _Contrast=WhitenLevel.Value;
								IM_SoftGlow_SSE((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Radius,_Brightness,_Contrast);
							}
							else if(this.Text.Equals("高频强调滤波"))
							{
								// The first slider (10..300) goes to the Threshold parameter, the
								// second to Base and the third to Amount.
								int _Threshold=DenoiseLevel.Value;
								int _Base=WhitenLevel.Value;
								int _Amount=TextureLevel.Value;
								IM_HighFrequencyEmphasizeFilter((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Threshold,_Base,_Amount);
							}
							else if(this.Text.Equals("局部拉普拉斯滤波"))
							{
								int _SampleLevel	=	DenoiseLevel.Value;
								int _Amount			=	WhitenLevel.Value;
								// Slider 1..100 becomes 0.01..1.0.
								float _Sigma		=	TextureLevel.Value*0.01f;
								bool  _ReduceNosie	=	ChkTexture.Checked;
								
								IM_LocalLaplacianFilter((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_SampleLevel,_Amount,_Sigma,_ReduceNosie);
							}
							else if(this.Text.Equals("纯化背景"))
							{
								int _BlockSize	=	DenoiseLevel.Value;
								int _Depth		=	WhitenLevel.Value;
								int _Contrast	=	TextureLevel.Value;
								int _Colorize	=	ChkTexture.Checked?1:0;
								int _Standand	=	ChkStandand.Checked?1:0;
								// The mapping is inverted: the box checked gives Fast 0 and
								// unchecked gives 1.
								int _Fast		=	ChkFast.Checked?0:1;

								IM_PureBackGround((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_BlockSize,_Depth,_Contrast,_Colorize,_Standand,_Fast);
							}
							else if(this.Text.Equals("小波锐化"))
							{
								int _Level=DenoiseLevel.Value;
								int _Amount=WhitenLevel.Value;
								int _Threshold=TextureLevel.Value;
								if(ChkStandand.Checked)
									IM_WaveletSharpen_SSE((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Level,_Amount,_Threshold);
								else
									IM_GaussLaplacianPyramid_Sharpen_SSE((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Level,_Amount,_Threshold);
							}
							else if(this.Text.Equals("Hysteresis Threshold"))
							{
								int _Low=DenoiseLevel.Value;
								int _High=WhitenLevel.Value;
								int _MaxLength=TextureLevel.Value;
								IM_HysteresisThresholding((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Low,_High,_MaxLength);
							}
							else if(this.Text.Equals("Sauvola二值化"))
							{
								int _MaskSize=DenoiseLevel.Value;
								int _Scale=WhitenLevel.Value;
								int _Range=0;
								// With automatic variance on, -1 is put in _Range. Otherwise it
								// holds the slider value.
								if(!ChkTexture.Checked)_Range=TextureLevel.Value;
								else _Range=-1;
								IM_SauvolaAdaptiveThresholding((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_MaskSize,_Scale,out _Range);
								if(ChkTexture.Checked)
								{
									// This assigns the range returned by the call. It must lie in
									// 0..255, the range set at load. Setting the up-down raises
									// ValueChanged and runs UpdateCanvas again only when the value
									// differs, so this stops once the returned value repeats.
									TextureLevel.Value=_Range;TextureLevelUpDown.Value=_Range;
								}
							}
							else if(this.Text.Equals("色相饱和度"))
							{
								int _HueI			=	DenoiseLevel.Value;
								int _SatI			=	WhitenLevel.Value;
								int _LightI		=	TextureLevel.Value;
								IM_AdjustHSL((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_HueI,_SatI,_LightI);
							}
							else if(this.Text.Equals("浓淡补正"))
								IM_ShadingCorrection((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,DenoiseLevel.Value,WhitenLevel.Value,TextureLevel.Value,ChkTexture.Checked);
							else if(this.Text.Equals("马赛克"))
							{
								int _Angle			=	DenoiseLevel.Value;
								int _BlockX		=	WhitenLevel.Value;
								int _BlockY		=	TextureLevel.Value;
								IM_Mosaic((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_Angle,_BlockX,_BlockY);
							}
							else
							{
								// The fallback for captions matched nowhere above, including the
								// designer caption. ChkTexture chooses between the two-parameter
								// and the texture-aware make-up call.
								int _DenoiseLevel	=	DenoiseLevel.Value;
								int _WhiteLevel		=	WhitenLevel.Value;
								int _TextureLevel	=	TextureLevel.Value;
								if(!ChkTexture.Checked)
									IM_MakeUp((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_DenoiseLevel,_WhiteLevel);
								else
									IM_NewMakeUp((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,_DenoiseLevel,_WhiteLevel,_TextureLevel);
							}
						}
					}
					// The end time is read before the metric calls, so the average covers only the
					// filter passes.
					QueryPerformanceCounter(ref TimeEnd);
					float _PSNR=0.0f;
					float _MSE=0.0f;
					float _Mutual=0.0f;
					IM_GetPSNR((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,out _PSNR);
					IM_GetSumSquareError((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,out _MSE);
					IM_GetMutualInfo((byte*)Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,out _Mutual);
					// Average ms is (TimeEnd-TimeStart)*1000/TimeFreq/LoopCount, rounded to 2
					// places. For example, 5,000,000 ticks at 10,000,000 per second over 100 loops
					// gives 500 ms / 100 = 5 ms.
					TimeUse.Text="平均计算用时: "+System.Math.Round(((double)((TimeEnd - TimeStart) * 1000) /TimeFreq) /LoopCount, 2).ToString()+"ms/  PSNR: "+_PSNR+"/  MSE:"+_MSE+"/  Mutual:"+_Mutual;
				}
				else CopyMemory(canvas.ImageData,Clone,canvas.Image.Height*Stride);
				// Repaints the canvas after either path, so the preview or the restored original
				// shows at once.
				canvas.Refresh();
			}
		}

		/// <summary>
		/// Restores the original at once. The button's DialogResult is Cancel, so the form then
		/// closes and FormClosed restores and frees Clone.
		/// </summary>
		private unsafe void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Returns early when Clone is null, so a click after FormClosed has freed it does
			// nothing.
			if(Clone==null) return;
			CopyMemory(canvas.ImageData,Clone,canvas.Image.Height*Stride);
			canvas.Refresh();

		}

		/// <summary>
		/// Turning preview on runs the filter again, and turning it off restores the original (see
		/// UpdateCanvas).
		/// </summary>
		private void ChkPreview_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateCanvas();
		}

		/// <summary>
		/// Each up-down is the single point that runs the filter. It copies its value into its
		/// track bar, then updates.
		/// </summary>
		private void DenoiseLevelUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			DenoiseLevel.Value=(int)DenoiseLevelUpDown.Value;
			UpdateCanvas();
		}

		private void DenoiseLevel_Scroll(object sender, System.EventArgs e)
		{
			// Dragging only sets the up-down, whose ValueChanged moves the track bar and runs
			// UpdateCanvas. The slider and the number stay matched through one path.
			DenoiseLevelUpDown.Value=(decimal)DenoiseLevel.Value;
		}

		private void WhitenLevelUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			WhitenLevel.Value=(int)WhitenLevelUpDown.Value;
			UpdateCanvas();
		}

		private void WhitenLevel_Scroll(object sender, System.EventArgs e)
		{
			WhitenLevelUpDown.Value=(decimal)WhitenLevel.Value;
		}

		private void ChkTexture_CheckedChanged(object sender, System.EventArgs e)
		{
			// For Sauvola, checked means automatic variance, so the third slider and its up-down
			// are disabled while it is on.
			if(this.Text.Equals("Sauvola二值化"))
			{
				if(ChkTexture.Checked==true)
				{
					TextureLevelUpDown.Enabled=false;
					TextureLevel.Enabled=false;
				}
				else
				{
					TextureLevelUpDown.Enabled=true;
					TextureLevel.Enabled=true;
				}
			}
			else if(!this.Text.Equals("纯化背景"))
			{
				// For other captions, except the background one, the check box switches the third
				// control group on or off.
				label3.Enabled=ChkTexture.Checked;
				TextureLevel.Enabled=ChkTexture.Checked;
				TextureLevelUpDown.Enabled=ChkTexture.Checked;
			}
			UpdateCanvas();
		}

		private void TextureLevel_Scroll(object sender, System.EventArgs e)
		{
			TextureLevelUpDown.Value=(decimal)TextureLevel.Value;
		}

		private void TextureLevelUpDown_ValueChanged(object sender, System.EventArgs e)
		{
			TextureLevel.Value=(int)TextureLevelUpDown.Value;
			UpdateCanvas();
		}

		/// <summary>
		/// Needs no code: the button's DialogResult is OK, so the form closes with the filtered
		/// pixels kept and FormClosed only frees Clone.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			
		}

		private void ChkStandand_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateCanvas();
		}

		private void ChkFast_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateCanvas();
		}

		private void Optimization_Enter(object sender, System.EventArgs e)
		{
			
		}

		/// <summary>
		/// CheckedChanged also fires on the button that is being unchecked. Updating only when
		/// checked runs the filter once per switch, not twice.
		/// </summary>
		private void OptSSE_CheckedChanged(object sender, System.EventArgs e)
		{
			if(OptSSE.Checked) UpdateCanvas();
		}

		private void OptPureC_CheckedChanged(object sender, System.EventArgs e)
		{
			if(OptPureC.Checked) UpdateCanvas();
		}

		private void OptAvx_CheckedChanged(object sender, System.EventArgs e)
		{
			if(OptAvx.Checked) UpdateCanvas();
		}

		/// <summary>
		/// Switching speed mode runs the filter again at once, so the shown timing matches the new
		/// loop count.
		/// </summary>
		private void ChkSpeed_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdateCanvas();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only designer components are released here. The unmanaged Clone buffer is released
			// in FormClosed, not by Dispose.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.TextureLevelUpDown = new System.Windows.Forms.NumericUpDown();
			this.TextureLevel = new System.Windows.Forms.TrackBar();
			this.label3 = new System.Windows.Forms.Label();
			this.WhitenLevelUpDown = new System.Windows.Forms.NumericUpDown();
			this.WhitenLevel = new System.Windows.Forms.TrackBar();
			this.label2 = new System.Windows.Forms.Label();
			this.DenoiseLevelUpDown = new System.Windows.Forms.NumericUpDown();
			this.DenoiseLevel = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			this.ChkPreview = new System.Windows.Forms.CheckBox();
			this.ChkTexture = new System.Windows.Forms.CheckBox();
			this.ChkStandand = new System.Windows.Forms.CheckBox();
			this.ChkFast = new System.Windows.Forms.CheckBox();
			this.ChkSpeed = new System.Windows.Forms.CheckBox();
			this.Optimization = new System.Windows.Forms.GroupBox();
			this.OptAvx = new System.Windows.Forms.RadioButton();
			this.OptSSE = new System.Windows.Forms.RadioButton();
			this.OptPureC = new System.Windows.Forms.RadioButton();
			this.groupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TextureLevelUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.TextureLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WhitenLevelUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WhitenLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DenoiseLevelUpDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DenoiseLevel)).BeginInit();
			this.Optimization.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(465, 60);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(97, 27);
			this.btnCancel.TabIndex = 15;
			this.btnCancel.Text = "取消";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(465, 20);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(97, 27);
			this.btnOk.TabIndex = 14;
			this.btnOk.Text = "确定";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.TextureLevelUpDown);
			this.groupBox.Controls.Add(this.TextureLevel);
			this.groupBox.Controls.Add(this.label3);
			this.groupBox.Controls.Add(this.WhitenLevelUpDown);
			this.groupBox.Controls.Add(this.WhitenLevel);
			this.groupBox.Controls.Add(this.label2);
			this.groupBox.Controls.Add(this.DenoiseLevelUpDown);
			this.groupBox.Controls.Add(this.DenoiseLevel);
			this.groupBox.Controls.Add(this.label1);
			this.groupBox.Location = new System.Drawing.Point(12, 12);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(425, 209);
			this.groupBox.TabIndex = 16;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "选项";
			// 
			// TextureLevelUpDown
			// 
			this.TextureLevelUpDown.Location = new System.Drawing.Point(360, 145);
			this.TextureLevelUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.TextureLevelUpDown.Name = "TextureLevelUpDown";
			this.TextureLevelUpDown.Size = new System.Drawing.Size(50, 21);
			this.TextureLevelUpDown.TabIndex = 11;
			this.TextureLevelUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.TextureLevelUpDown.ValueChanged += new System.EventHandler(this.TextureLevelUpDown_ValueChanged);
			// 
			// TextureLevel
			// 
			this.TextureLevel.AutoSize = false;
			this.TextureLevel.LargeChange = 2;
			this.TextureLevel.Location = new System.Drawing.Point(8, 177);
			this.TextureLevel.Name = "TextureLevel";
			this.TextureLevel.Size = new System.Drawing.Size(402, 26);
			this.TextureLevel.TabIndex = 10;
			this.TextureLevel.TickFrequency = 0;
			this.TextureLevel.Value = 5;
			this.TextureLevel.Scroll += new System.EventHandler(this.TextureLevel_Scroll);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 145);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 12);
			this.label3.TabIndex = 9;
			this.label3.Text = "质感程度：";
			// 
			// WhitenLevelUpDown
			// 
			this.WhitenLevelUpDown.Location = new System.Drawing.Point(360, 84);
			this.WhitenLevelUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.WhitenLevelUpDown.Name = "WhitenLevelUpDown";
			this.WhitenLevelUpDown.Size = new System.Drawing.Size(50, 21);
			this.WhitenLevelUpDown.TabIndex = 8;
			this.WhitenLevelUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.WhitenLevelUpDown.ValueChanged += new System.EventHandler(this.WhitenLevelUpDown_ValueChanged);
			// 
			// WhitenLevel
			// 
			this.WhitenLevel.AutoSize = false;
			this.WhitenLevel.LargeChange = 2;
			this.WhitenLevel.Location = new System.Drawing.Point(8, 116);
			this.WhitenLevel.Name = "WhitenLevel";
			this.WhitenLevel.Size = new System.Drawing.Size(402, 26);
			this.WhitenLevel.TabIndex = 7;
			this.WhitenLevel.TickFrequency = 0;
			this.WhitenLevel.Value = 5;
			this.WhitenLevel.Scroll += new System.EventHandler(this.WhitenLevel_Scroll);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 12);
			this.label2.TabIndex = 6;
			this.label2.Text = "美白程度：";
			// 
			// DenoiseLevelUpDown
			// 
			this.DenoiseLevelUpDown.Location = new System.Drawing.Point(360, 29);
			this.DenoiseLevelUpDown.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.DenoiseLevelUpDown.Name = "DenoiseLevelUpDown";
			this.DenoiseLevelUpDown.Size = new System.Drawing.Size(50, 21);
			this.DenoiseLevelUpDown.TabIndex = 4;
			this.DenoiseLevelUpDown.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.DenoiseLevelUpDown.ValueChanged += new System.EventHandler(this.DenoiseLevelUpDown_ValueChanged);
			// 
			// DenoiseLevel
			// 
			this.DenoiseLevel.AutoSize = false;
			this.DenoiseLevel.LargeChange = 2;
			this.DenoiseLevel.Location = new System.Drawing.Point(8, 55);
			this.DenoiseLevel.Name = "DenoiseLevel";
			this.DenoiseLevel.Size = new System.Drawing.Size(402, 26);
			this.DenoiseLevel.TabIndex = 3;
			this.DenoiseLevel.TickFrequency = 0;
			this.DenoiseLevel.Value = 5;
			this.DenoiseLevel.Scroll += new System.EventHandler(this.DenoiseLevel_Scroll);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(6, 29);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 12);
			this.label1.TabIndex = 5;
			this.label1.Text = "磨皮程度：";
			// 
			// ChkPreview
			// 
			this.ChkPreview.AutoSize = true;
			this.ChkPreview.Checked = true;
			this.ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkPreview.Location = new System.Drawing.Point(465, 128);
			this.ChkPreview.Name = "ChkPreview";
			this.ChkPreview.Size = new System.Drawing.Size(48, 16);
			this.ChkPreview.TabIndex = 17;
			this.ChkPreview.Text = "预览";
			this.ChkPreview.UseVisualStyleBackColor = true;
			this.ChkPreview.CheckedChanged += new System.EventHandler(this.ChkPreview_CheckedChanged);
			// 
			// ChkTexture
			// 
			this.ChkTexture.AutoSize = true;
			this.ChkTexture.Checked = true;
			this.ChkTexture.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ChkTexture.Location = new System.Drawing.Point(465, 183);
			this.ChkTexture.Name = "ChkTexture";
			this.ChkTexture.Size = new System.Drawing.Size(72, 16);
			this.ChkTexture.TabIndex = 18;
			this.ChkTexture.Text = "质感磨皮";
			this.ChkTexture.UseVisualStyleBackColor = true;
			this.ChkTexture.CheckedChanged += new System.EventHandler(this.ChkTexture_CheckedChanged);
			// 
			// ChkStandand
			// 
			this.ChkStandand.AutoSize = true;
			this.ChkStandand.Location = new System.Drawing.Point(465, 156);
			this.ChkStandand.Name = "ChkStandand";
			this.ChkStandand.Size = new System.Drawing.Size(60, 16);
			this.ChkStandand.TabIndex = 19;
			this.ChkStandand.Text = "标准化";
			this.ChkStandand.UseVisualStyleBackColor = true;
			this.ChkStandand.Visible = false;
			this.ChkStandand.CheckedChanged += new System.EventHandler(this.ChkStandand_CheckedChanged);
			// 
			// ChkFast
			// 
			this.ChkFast.AutoSize = true;
			this.ChkFast.Location = new System.Drawing.Point(465, 210);
			this.ChkFast.Name = "ChkFast";
			this.ChkFast.Size = new System.Drawing.Size(72, 16);
			this.ChkFast.TabIndex = 20;
			this.ChkFast.Text = "更加精细";
			this.ChkFast.UseVisualStyleBackColor = true;
			this.ChkFast.CheckedChanged += new System.EventHandler(this.ChkFast_CheckedChanged);
			// 
			// ChkSpeed
			// 
			this.ChkSpeed.AutoSize = true;
			this.ChkSpeed.Location = new System.Drawing.Point(465, 101);
			this.ChkSpeed.Name = "ChkSpeed";
			this.ChkSpeed.Size = new System.Drawing.Size(72, 16);
			this.ChkSpeed.TabIndex = 25;
			this.ChkSpeed.Text = "测速模式";
			this.ChkSpeed.UseVisualStyleBackColor = true;
			this.ChkSpeed.CheckedChanged += new System.EventHandler(this.ChkSpeed_CheckedChanged);
			// 
			// Optimization
			// 
			this.Optimization.Controls.Add(this.OptAvx);
			this.Optimization.Controls.Add(this.OptSSE);
			this.Optimization.Controls.Add(this.OptPureC);
			this.Optimization.Enabled = false;
			this.Optimization.Location = new System.Drawing.Point(12, 233);
			this.Optimization.Name = "Optimization";
			this.Optimization.Size = new System.Drawing.Size(425, 74);
			this.Optimization.TabIndex = 24;
			this.Optimization.TabStop = false;
			this.Optimization.Text = "优化选项";
			this.Optimization.Enter += new System.EventHandler(this.Optimization_Enter);
			// 
			// OptAvx
			// 
			this.OptAvx.AutoSize = true;
			this.OptAvx.Location = new System.Drawing.Point(322, 34);
			this.OptAvx.Name = "OptAvx";
			this.OptAvx.Size = new System.Drawing.Size(89, 16);
			this.OptAvx.TabIndex = 2;
			this.OptAvx.Text = "AVX优化版本";
			this.OptAvx.UseVisualStyleBackColor = true;
			this.OptAvx.CheckedChanged += new System.EventHandler(this.OptAvx_CheckedChanged);
			// 
			// OptSSE
			// 
			this.OptSSE.AutoSize = true;
			this.OptSSE.Checked = true;
			this.OptSSE.Location = new System.Drawing.Point(205, 34);
			this.OptSSE.Name = "OptSSE";
			this.OptSSE.Size = new System.Drawing.Size(89, 16);
			this.OptSSE.TabIndex = 1;
			this.OptSSE.TabStop = true;
			this.OptSSE.Text = "SSE优化版本";
			this.OptSSE.UseVisualStyleBackColor = true;
			this.OptSSE.CheckedChanged += new System.EventHandler(this.OptSSE_CheckedChanged);
			// 
			// OptPureC
			// 
			this.OptPureC.AutoSize = true;
			this.OptPureC.Location = new System.Drawing.Point(22, 34);
			this.OptPureC.Name = "OptPureC";
			this.OptPureC.Size = new System.Drawing.Size(161, 16);
			this.OptPureC.TabIndex = 0;
			this.OptPureC.Text = "编译器自动向量化的C语言";
			this.OptPureC.UseVisualStyleBackColor = true;
			this.OptPureC.CheckedChanged += new System.EventHandler(this.OptPureC_CheckedChanged);
			// 
			// MakeUpDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(574, 315);
			this.Controls.Add(this.ChkSpeed);
			this.Controls.Add(this.Optimization);
			this.Controls.Add(this.ChkFast);
			this.Controls.Add(this.ChkStandand);
			this.Controls.Add(this.ChkTexture);
			this.Controls.Add(this.ChkPreview);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.groupBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MakeUpDialog";
			this.Opacity = 0.9D;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "磨皮";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MakeUpDialog_FormClosed);
			this.Load += new System.EventHandler(this.MakeUpDialog_Load);
			this.groupBox.ResumeLayout(false);
			this.groupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TextureLevelUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.TextureLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WhitenLevelUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WhitenLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DenoiseLevelUpDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DenoiseLevel)).EndInit();
			this.Optimization.ResumeLayout(false);
			this.Optimization.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
