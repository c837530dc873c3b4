/*
 * Previews pixel operations on a Canvas by calling native routines, while keeping the canvas's
 * original pixels in an unmanaged copy so they can be restored. The constructor snapshots the
 * canvas buffer into Clone. Every preview reads Clone, plus a same-format bitmap loaded from disk
 * for two-image captions, and writes the result straight into canvas.ImageData. The form caption
 * selects the operation, the Optimization radio buttons select the PureC, SSE or AVX entry point,
 * and the trackbars supply the coefficients. Control events all funnel into UpdateCanvas. Pressing
 * Cancel, or closing without OK, copies Clone back into the canvas, and FormClosing then frees it.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    public partial class MultImageDialog : Form
    {
        /// <summary>
        /// Unmanaged snapshot of the canvas pixels, Height × Stride bytes, taken in the
        /// constructor. It is the first source of every operation and the buffer used to restore
        /// the canvas. FormClosing frees it and sets it to null, and btnCancel_Click checks for
        /// that null.
        /// </summary>
        private unsafe byte* Clone = null;
        /// <summary>
        /// True only while GuidedFilterDialog_Load is configuring controls. While it is set, the
        /// value-change events that reach UpdateCanvas take its restore branch instead of running
        /// the operation.
        /// </summary>
        private bool Busy;	//避免切换时重复计算卡顿
        /// <summary>
        /// Target whose ImageData buffer is overwritten by every preview and every restore.
        /// </summary>
        private Canvas canvas;
        /// <summary>
        /// Status label supplied by the caller. It first shows the progress message, then the
        /// average time and the quality figures.
        /// </summary>
        ToolStripStatusLabel TimeUse;

        /// <summary>
        /// RtlMoveMemory from the Windows API copies Length bytes from Src to Dest. It is used for
        /// the snapshot and for every restore.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint="RtlMoveMemory", SetLastError=true) ]
        public static unsafe extern void CopyMemory(void* Dest,void* Src,int Length);

        /// <summary>
        /// Each native routine below receives Width, Height and Stride to describe its buffers. The
        /// int values they return are never inspected in this class.
        /// </summary>
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_BlendTwoImage_LinearLight(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);

        /// <summary>
        /// Takes a single Radius where the arithmetic routines take Mult and Add. It is fed from
        /// the Radius trackbar.
        /// </summary>
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_NormalizedCrossCorrelation(byte* Src1, byte* Src2, byte* Dest, int Width, int Height, int Stride, int Radius);
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_SubtractImage(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_GetMutualInfo(byte *Src, byte *Dest, int Width,int Height, int Stride, out float Mutual);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_AddImage(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_AbsDiffImage(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        //图像相乘、添加常数
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Mult_Image_PureC(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride,  int Mult,int Add);
        /// <summary>
        /// The PureC, SSE and AVX variants of each operation share one signature. UpdateCanvas
        /// therefore passes identical arguments, and only the Optimization radio buttons decide
        /// which variant is called.
        /// </summary>
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Mult_Image_SSE(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride,  int Mult,int Add);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Mult_Image_AVX(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride,  int Mult,int Add);
        //图像相加、添加常数
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Add_Image_PureC(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride,  int Mult,int Add);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Add_Image_SSE(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride,  int Mult,int Add);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Add_Image_AVX(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride,  int Mult,int Add); 
        //图像相减、添加常数
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Sub_Image_PureC(byte* Src1, byte* Src2, byte* Dest, int Width, int Height, int Stride, int Mult, int Add);
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Sub_Image_SSE(byte* Src1, byte* Src2, byte* Dest, int Width, int Height, int Stride, int Mult, int Add);
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Sub_Image_AVX(byte* Src1, byte* Src2, byte* Dest, int Width, int Height, int Stride, int Mult, int Add); 
        //图像相除
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Div_Image_PureC(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride,  int Mult,int Add);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Div_Image_SSE(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride,  int Mult,int Add);	
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Div_Image_AVX(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride,  int Mult,int Add);	
        //图像乘除系数和加上常数
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Scale_Image_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Mult, int Add);
        /// <summary>
        /// Scaling works on one source buffer, so this path needs no feature image.
        /// </summary>
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Scale_Image_SSE(byte *Src, byte *Dest, int Width,int Height, int Stride, int Mult, int Add);
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Scale_Image_AVX(byte *Src, byte *Dest, int Width,int Height, int Stride, int Mult, int Add);
        //图像取大
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Max_Image_PureC(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Max_Image_SSE(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Max_Image_AVX(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        //图像取小
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Min_Image_PureC(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Min_Image_SSE(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_Min_Image_AVX(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        //图像绝对值差
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_AbsDiff_Image_PureC(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_AbsDiff_Image_SSE(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);
        [DllImport("ImageMaster.dll", CharSet=CharSet.Unicode, CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_Arithmetic_AbsDiff_Image_AVX(byte *Src1, byte *Src2, byte *Dest, int Width,int Height, int Stride);

        /// <summary>
        /// Quality measures that compare Clone with the computed result; the values come back
        /// through out parameters.
        /// </summary>
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);
        [DllImport("ImageMaster.dll",CharSet=CharSet.Unicode,CallingConvention=CallingConvention.StdCall)]
        private unsafe static extern int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);

        /// <summary>
        /// High-resolution tick counter and its ticks-per-second frequency, used to time the loop
        /// in UpdateCanvas.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern  bool QueryPerformanceCounter(ref  long lpPerformanceCount);
        [DllImport("kernel32")]
        private static extern bool QueryPerformanceFrequency( ref long PerformanceFrequency);

        /// <summary>
        /// Rounds a row's byte count up to a multiple of four by converting bytes to bits, rounding
        /// up to whole 32-bit words and converting back to bytes. Example: 101 pixels × 3 channels
        /// = 303 bytes → (2424 + 31) / 32 = 76 words → 304 bytes.
        /// </summary>
        private int WIDTHBYTES(int bytes)
        { //将位图的宽度对齐到4的倍数
	        return (((bytes * 8 + 31) / 32) * 4);
        }
        /// <summary>
        /// Row size computed by WIDTHBYTES. It sets the length of every CopyMemory between Clone
        /// and the canvas, while the native calls receive canvas.Stride instead.
        /// </summary>
        int Stride;

        /// <summary>
        /// The caption selects the operation, so it must match one of the strings tested in
        /// GuidedFilterDialog_Load and UpdateCanvas. The canvas must already hold an image, because
        /// its width, channel count and height size the snapshot.
        /// </summary>
        public unsafe MultImageDialog(Canvas Parent, ToolStripStatusLabel Label, String Caption)
        {
            InitializeComponent();
            canvas = Parent;
            // The caption is set before Load runs, because Load reads it to configure the
            // controls.
            this.Text = Caption;
            TimeUse = Label;
            //首先将原来图像复制到临时Bitmap，方便实时预览
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            // Height × Stride bytes are allocated and copied, so the canvas buffer must hold at
            // least that many bytes for the copy to stay in bounds.
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
        }

        /// <summary>
        /// Runs the operation chosen by the caption on Clone (and the feature image) into
        /// canvas.ImageData. When preview is off or Busy is set, it restores the snapshot instead.
        /// The canvas is refreshed in both cases.
        /// </summary>
        private unsafe void UpdateCanvas()
        {
            if(ChkPreview.Checked && !Busy)
            {   //以避免切换时重复计算卡顿
                // These are the two-image captions, which need a feature file. The value-scale
                // caption has a single source and is handled in the separate branch below.
                if (this.Text == "BlendImage" || this.Text == "NormalizedCrossCorrelation(NCC)" || 
                    this.Text == "图像相乘" || this.Text == "图像取大" || this.Text == "图像取小" || this.Text == "图像相加" || this.Text == "图像相减" || this.Text == "图像相除" || this.Text == "图像绝对值差" || 
                    this.Text == "图像相减" || this.Text == "图像相除")
                {
                    try
                    {
                        // The feature bitmap is reloaded from disk on every call. An empty or
                        // unreadable path makes FromFile throw, the empty catch swallows the
                        // exception, and the canvas keeps whatever it already showed.
                        Bitmap bmp = (Bitmap)Bitmap.FromFile(TxtFeature.Text);
                        // The feature is read with the canvas's geometry, so it must match the
                        // canvas in pixel format, width and height. If it does not, a message is
                        // shown and nothing is computed.
                        if(bmp.PixelFormat==canvas.Image.PixelFormat &&bmp.Width==canvas.Image.Width&&bmp.Height==canvas.Image.Height)
                        {
                            // Locking yields Scan0, a pointer to the feature pixels that stays
                            // valid until UnlockBits.
                            BitmapData Feature=bmp.LockBits(new Rectangle(0,0,bmp.Width,bmp.Height),ImageLockMode.ReadWrite,bmp.PixelFormat);
                            long Frequency=0;
                            long Begin=0;
                            long End=0;
                            QueryPerformanceFrequency(ref Frequency);
                            QueryPerformanceCounter(ref Begin);
                            // Speed mode repeats the call 100 times so the timing can be averaged.
                            // Each repetition reads Clone and the feature and writes to the
                            // separate canvas buffer, so it starts from the same inputs rather
                            // than from the previous result.
                            int loop=1;
                            if(ChkSpeed.Checked)
                                loop=100;
                            TimeUse.Text="正在进行"+loop.ToString()+"次重复计算,请耐心等待......";
                            // The work runs on the UI thread, so the status strip is refreshed now
                            // to show the waiting message before the thread blocks.
                            TimeUse.GetCurrentParent().Refresh();
                            for(int i=0;i<loop;i++)
                            {
                                // The PureC and AVX branches cover only the arithmetic captions;
                                // BlendImage and NCC are dispatched only under SSE. SSE is the
                                // designer default, and Load leaves the Optimization group
                                // disabled for those two captions, so the choice cannot be changed
                                // for them.
                                if(OptPureC.Checked)	//C语言纯净版
                                { //计算
                                    if(this.Text=="图像绝对值差")
                                    {//处理
                                        IM_Arithmetic_AbsDiff_Image_PureC(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                    }else if(this.Text=="图像相除")
                                    {
                                        // Radius supplies the Mult argument and Add supplies the
                                        // Add argument, both as the sliders' integer values.
                                        IM_Arithmetic_Div_Image_PureC(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }else if(this.Text=="图像取大")
                                    {//处理
                                        IM_Arithmetic_Max_Image_PureC(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                    }
                                    else if(this.Text=="图像取小")
                                    {//处理
                                        IM_Arithmetic_Min_Image_PureC(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                    }
                                    else if(this.Text=="图像相加")
                                    {//处理
                                        IM_Arithmetic_Add_Image_PureC(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }
                                    else if(this.Text=="图像相减")
                                    {//处理
                                        IM_Arithmetic_Sub_Image_PureC(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }
                                    else if(this.Text=="图像相乘")
                                    {//处理
                                        IM_Arithmetic_Mult_Image_PureC(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }
                                }
                                else if(OptAvx.Checked)	//AVX优化版
                                {
                                    if(this.Text=="图像绝对值差")
                                    {//处理
                                        IM_Arithmetic_AbsDiff_Image_AVX(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                    }else if(this.Text=="图像相除")
                                    {
                                        IM_Arithmetic_Div_Image_AVX(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }else if(this.Text=="图像取大")
                                    {//处理
                                        IM_Arithmetic_Max_Image_AVX(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                    }
                                    else if(this.Text=="图像取小")
                                    {//处理
                                        IM_Arithmetic_Min_Image_AVX(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                    }
                                    else if(this.Text=="图像相加")
                                    {//处理
                                        IM_Arithmetic_Add_Image_AVX(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }
                                    else if(this.Text=="图像相减")
                                    {//处理
                                        IM_Arithmetic_Sub_Image_AVX(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }
                                    else if(this.Text=="图像相乘")
                                    {//处理
                                        IM_Arithmetic_Mult_Image_AVX(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }
                                }
                                else if(OptSSE.Checked)	//SSE优化版
                                {
                                    if(this.Text=="BlendImage")
                                    {
                                        // These indexes follow the item order added in Load: 0
                                        // Add, 1 Subtract, 2 AbsDiff, 3 LinearLight.
                                        if(CmbMode.SelectedIndex == 0)
                                        {
                                            IM_AddImage(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                        }
                                        else if(CmbMode.SelectedIndex == 1)
                                        {
                                            IM_SubtractImage(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                        }
                                        else if(CmbMode.SelectedIndex==2)
                                        {
                                            IM_AbsDiffImage(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                        }
                                        else if(CmbMode.SelectedIndex==3)
                                        {
                                            IM_BlendTwoImage_LinearLight(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                        }
                                    }
                                    else if(this.Text=="NormalizedCrossCorrelation(NCC)")
                                    {
                                        // Radius here is the value Load sets to 5, kept within the
                                        // designer's 1..64 range.
                                        IM_NormalizedCrossCorrelation(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value);
                                    }
                                    else if(this.Text=="图像相乘")
                                    {//处理
                                        IM_Arithmetic_Mult_Image_SSE(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }
                                    else if(this.Text=="图像相加")
                                    {//处理
                                        IM_Arithmetic_Add_Image_SSE(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }
                                    else if(this.Text=="图像相减")
                                    {//处理
                                        IM_Arithmetic_Sub_Image_SSE(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    }
                                    else if(this.Text=="图像相除")
                                        IM_Arithmetic_Div_Image_SSE(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                                    else if(this.Text=="图像取大")
                                    {//处理
                                        IM_Arithmetic_Max_Image_SSE(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                    }
                                    else if(this.Text=="图像取小")
                                    {//处理
                                        IM_Arithmetic_Min_Image_SSE(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                    }
                                    else if(this.Text=="图像绝对值差")
                                    {//处理
                                        IM_Arithmetic_AbsDiff_Image_SSE(Clone,(byte*)Feature.Scan0,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride);
                                    }
                                }
                            }
                            // End is read before the quality measures, so they are not included in
                            // the timing.
                            QueryPerformanceCounter(ref End);
                            //峰值信噪比
                            float PSNR=0f;
                            float MSE=0f;
                            float Mutial=0f;
                            // PSNR, squared error and mutual information compare the untouched
                            // snapshot with the new result.
                            IM_GetPSNR(Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,out PSNR);
                            IM_GetSumSquareError(Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,out MSE);
                            IM_GetMutualInfo(Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,out Mutial);
                            // Average milliseconds = elapsed ticks × 1000 / Frequency / loop.
                            // Example: Frequency 10,000,000 with 25,000,000 elapsed ticks over 100
                            // loops gives 2500 ms in total, shown as 25 ms.
                            TimeUse.Text="平均计算用时: "+Math.Round((double)((End-Begin)*1000)/Frequency/loop,2).ToString()+"ms/  PSNR: "+PSNR.ToString()+"/  MSE:"+MSE.ToString()+"/  Mutual:"+Mutial.ToString();
                            bmp.UnlockBits(Feature);
                        }
                        else 
                        {
                            MessageBox.Show("特征图必须和原图同一格式和大小。");
                        }
                        bmp.Dispose();
                    }catch{}
                }else if(this.Text=="图像值缩放") {
                    // Single-source caption: no feature bitmap is read, and Clone alone is scaled
                    // with Radius as Mult and Add as Add. Timing and metrics follow the same steps
                    // as the two-image branch.
                    long Frequency=0;
                    long Begin=0;
                    long End=0;
                    QueryPerformanceFrequency(ref Frequency);
                    QueryPerformanceCounter(ref Begin);
                    int loop=1;
                    if(ChkSpeed.Checked)
                        loop=100;
                    TimeUse.Text="正在进行"+loop.ToString()+"次重复计算,请耐心等待......";
                    TimeUse.GetCurrentParent().Refresh();
                    for(int i=0;i<loop;i++)
                    {
                        if(OptPureC.Checked)	//C语言纯净版
                        {
                            IM_Arithmetic_Scale_Image_PureC(Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                        }
                        else if(OptAvx.Checked)	//AVX优化版
                        {
                            IM_Arithmetic_Scale_Image_AVX(Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                        }
                        else if(OptSSE.Checked)	//SSE优化版
                        {
                            IM_Arithmetic_Scale_Image_SSE(Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,Radius.Value,Add.Value);
                        }
                    }
                    QueryPerformanceCounter(ref End);
                    //峰值信噪比
                    float PSNR=0f;
                    float MSE=0f;
                    float Mutial=0f;
                    IM_GetPSNR(Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,out PSNR);
                    IM_GetSumSquareError(Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,out MSE);
                    IM_GetMutualInfo(Clone,canvas.ImageData,canvas.Image.Width,canvas.Image.Height,canvas.Stride,out Mutial);
                    TimeUse.Text="平均计算用时: "+Math.Round((double)((End-Begin)*1000)/Frequency/loop,2).ToString()+"ms/  PSNR: "+PSNR.ToString()+"/  MSE:"+MSE.ToString()+"/  Mutual:"+Mutial.ToString();
                }

                Busy=false;
            }
            else
            {
                // Reached when preview is off or Busy is set. The canvas gets the snapshot back,
                // so unchecking Preview shows the original image.
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }
            // Refresh runs on every path, including after an exception swallowed above.
            canvas.Refresh();
        }
        /// <summary>
        /// Restores the snapshot. The button's DialogResult is Cancel, so the form then closes and
        /// FormClosing copies the same bytes back again.
        /// </summary>
        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            // Clone is null once FormClosing has freed it.
            if (Clone == null) return;
            //还原Bitmap
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        /// <summary>
        /// Any close other than OK, including the title-bar close, puts the original pixels back,
        /// so only OK keeps the preview result in the canvas. The snapshot is freed only after that
        /// copy, so these two steps must stay in this order.
        /// </summary>
        private unsafe void MultImageDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }
            //释放Bitmap
            if ((IntPtr)Clone != IntPtr.Zero) Marshal.FreeHGlobal((IntPtr)Clone);
            // Nulling the pointer lets btnCancel_Click detect that the buffer has been freed.
            Clone = null;
        }

        // 载入的时候，进行初始化
        void GuidedFilterDialog_Load(object sender, EventArgs e)
        {
            // Setting values below raises ValueChanged and SelectedIndexChanged, both of which
            // call UpdateCanvas. Busy makes those calls restore the snapshot instead of computing,
            // and one real preview runs at the end.
            Busy=true;

            // The order of these items fixes the indexes UpdateCanvas tests for BlendImage.
            CmbMode.Items.Add("Add");
            CmbMode.Items.Add("Subtract");
            CmbMode.Items.Add("AbsDiff");
            CmbMode.Items.Add("LinearLight");
            CmbMode.SelectedIndex = 0;
            if (this.Text == "BlendImage")
            {
                // Shrinks the form to 175 pixels high, so controls placed lower in the designer
                // layout, such as the Optimization group, fall outside it.
                this.Height = 175;
            }else if (this.Text == "NormalizedCrossCorrelation(NCC)")
            {  
                this.Height=175;
                LblS.Text = "半径:";
                // Radius becomes the NCC radius, starting at 5 within the designer's 1..64 range.
                Radius.Enabled = LblS.Enabled = RadiusUpDown.Enabled = true;
                Radius.Value = 5;
                RadiusUpDown.Value = 5;
                CmbMode.Enabled = false;
            } else if (this.Text == "图像指数变化")
            { 
                this.Height=175;
                LblS.Text = "指数:";
                Radius.Enabled = LblS.Enabled = RadiusUpDown.Enabled = true;
                // The limits are widened before Value is set, and the trackbar and the up-down get
                // identical limits. This matters because the change handlers copy values between
                // the two controls, and an out-of-range copy would throw.
                Radius.Minimum = -1000;
                RadiusUpDown.Minimum = -1000;
                Radius.Maximum = 1000;
                RadiusUpDown.Maximum = 1000;
                Radius.Value = 10;
                RadiusUpDown.Value = 10;

                CmbMode.Enabled = false;
            } else if (this.Text == "图像取大" || this.Text == "图像取小" || this.Text == "图像绝对值差") {
                // These operations take no coefficient, so the sliders stay disabled and only the
                // Optimization choice is enabled.
                LblS.Enabled = Radius.Enabled = RadiusUpDown.Enabled = false;
                Radius.Value = 5;
                RadiusUpDown.Value = 5;
                CmbMode.Enabled = false;
                Optimization.Enabled=true;
            } else if (this.Text == "图像相乘" || this.Text == "图像相除" || this.Text == "图像相加" || this.Text == "图像相减" || this.Text == "图像值缩放")
            {
                // Value scaling has a single source, so no feature file can be picked.
                if (this.Text=="图像值缩放")
                    CmdFeature.Enabled=false;
                // Radius now carries the multiplier, from −1000 to 1000 and starting at 10. The
                // Add slider, limited to −255..255 by the designer, is shown for the added
                // constant.
                LblS.Text = "乘积系数:";
                Radius.Enabled = LblS.Enabled = RadiusUpDown.Enabled = true;
                Radius.Minimum = -1000;
                RadiusUpDown.Minimum = -1000;
                Radius.Maximum=1000;
                RadiusUpDown.Maximum = 1000;
                Radius.Value = 10;
                RadiusUpDown.Value = 10;
                LblA.Visible= Add.Visible= AddUpDown.Visible= true;
                CmbMode.Enabled = false;
                Optimization.Enabled=true;
            }
            // Busy is cleared before this call so the first preview actually runs.
            Busy=false;
            UpdateCanvas();
        }

        //通用：关闭窗口
        void GuidedFilterDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        #region 执行操作
        void ChkImproved_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }
        void CmdFeature_Click(object sender, EventArgs e)
        {
            // The chosen path is only stored and previewed here; UpdateCanvas loads and validates
            // the file on each call.
            OpenFileDialog openFileDlg=new OpenFileDialog();
            openFileDlg.Filter="All files(*.*) |*.*|Bitmap files (*.Bitmap)|*.Bmp|Jpeg files (*.jpg)|*.jpg|Png files (*.png)|*.png";
            if(openFileDlg.ShowDialog()==DialogResult.OK)
            {
                TxtFeature.Text=openFileDlg.FileName;
                UpdateCanvas();
            }
            openFileDlg.Dispose();
        }

        /// <summary>
        /// Keeps the trackbar equal to the up-down. The cast is exact because the up-down shows no
        /// decimals, and the shared limits keep the assignment in range.
        /// </summary>
        void SigmaUpDown_ValueChanged(object sender, EventArgs e)
        {
            Radius.Value = (int)RadiusUpDown.Value;
            UpdateCanvas();
        }
        /// <summary>
        /// Scroll does not call UpdateCanvas itself. Setting RadiusUpDown.Value raises its
        /// ValueChanged, which does, but only when the value actually changes.
        /// </summary>
        void Sigma_Scroll(object sender, EventArgs e)
        {
            RadiusUpDown.Value = Radius.Value;
        }
        /// <summary>
        /// Unchecking restores the snapshot through UpdateCanvas's else branch; checking recomputes
        /// the preview.
        /// </summary>
        void ChkPreview_CheckedChanged_1(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        void CmbWeight_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        void CmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        void LblS_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same relay as the Radius pair: the up-down's ValueChanged performs the recompute, and
        /// both controls share the −255..255 range.
        /// </summary>
        void Add_Scroll(object sender, EventArgs e)
        {
            AddUpDown.Value=Add.Value;
        }

        void AddUpDown_ValueChanged(object sender, EventArgs e)
        {
            Add.Value=(int)AddUpDown.Value;
            UpdateCanvas();
        }
        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both the button losing the check and
        /// the button gaining it. Testing Checked lets only the newly selected button trigger a
        /// recompute.
        /// </summary>
        void OptSSE_CheckedChanged(object sender,EventArgs e)
        {
			if(OptSSE.Checked)
			UpdateCanvas();
        }
        void OptPureC_CheckedChanged(object sender,EventArgs e)
        {
            if(OptPureC.Checked)
			UpdateCanvas();
        }
        void OptAvx_CheckedChanged(object sender,EventArgs e)
        {
            if(OptAvx.Checked)
			UpdateCanvas();
        }

        /// <summary>
        /// Toggling speed mode recomputes with 1 or 100 repetitions.
        /// </summary>
        void ChkSpeed_CheckedChanged(object sender,EventArgs e)
        {
            UpdateCanvas();
        }
        #endregion
    }
}
