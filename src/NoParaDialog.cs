/*
 * Lets the user preview one parameterless filter from the native ImageMaster library on a shared
 * canvas, and choose between its plain C, SSE and AVX builds. The constructor copies the canvas
 * pixels into an unmanaged snapshot. Every run reads from that snapshot and writes into the
 * canvas's own pixel buffer, so repeated runs never compound. The dialog title picks the filter
 * and the radio buttons pick the build. Each option change reruns the filter through UpdateCanvas,
 * which also times it and reports PSNR, squared error and mutual information. Previews start only
 * after Load, and closing with any result other than OK copies the snapshot back and frees it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Demo
{
    /// <summary>
    /// Holds one canvas and its pixel snapshot for the dialog's lifetime. Clone is allocated in the
    /// constructor and released only in the FormClosing handler.
    /// </summary>
    public class NoParaDialog : Form
    {
        #region 导入的动态链接库函数

        /// <summary>
        /// RtlMoveMemory copies Length bytes from Src to Dest. Here it moves whole images between
        /// the snapshot and the canvas buffer, in either direction.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)] //引入RtlMoveMemory方法
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// Every ImageMaster import uses StdCall and takes raw byte pointers. The buffers passed
        /// are the unmanaged snapshot and the canvas's ImageData pointer, so nothing is marshalled
        /// or pinned at the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]  
        private static extern unsafe Int32 IM_GetImageEntropy_SSE(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride, int Radius);

        /// <summary>
        /// Each metric import compares two images of the same size and returns its result through
        /// an out float. UpdateCanvas calls all three on the snapshot versus the output, after the
        /// timed loop.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern unsafe Int32 IM_GetPSNR(byte* Src1, byte* Src2, Int32 Width, Int32 Height, int Stride, out float PSNR);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern unsafe Int32 IM_GetSumSquareError(byte* Src1, byte* Src2, Int32 Width, Int32 Height, int Stride,out float MSE);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        private static extern unsafe Int32 IM_GetMutualInfo(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride, out float Mutual);

        /// <summary>
        /// These two counter imports supply a tick count and the number of ticks per second. The
        /// difference of two counts divided by the frequency gives the elapsed time shown in the
        /// status bar.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll ")]
        private static extern bool QueryPerformanceCounter(ref Int64 lpPerformanceCount);

        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern bool QueryPerformanceFrequency(ref Int64 PerformanceFrequency);

        /// <summary>
        /// Each filter below comes in PureC, SSE and AVX forms with identical arguments (source,
        /// destination, width, height, stride). Switching builds changes only which entry point
        /// runs.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]  // 轮廓
        private static extern unsafe Int32 IM_GetOutline_PureC(byte* Src, byte* Dest, Int32 SrcW, Int32 SrcH, int StrideS);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]  // 轮廓
        private static extern unsafe Int32 IM_GetOutline_SSE(byte* Src, byte* Dest, Int32 SrcW, Int32 SrcH, int StrideS);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]  // 轮廓
        private static extern unsafe Int32 IM_GetOutline_AVX(byte* Src, byte* Dest, Int32 SrcW, Int32 SrcH, int StrideS);

        /// <summary>
        /// The bit-reversal imports take one element count instead of image dimensions, so they
        /// treat the image as a flat buffer. UpdateCanvas passes the buffer size divided by four.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]  // 比特置乱
        private static extern unsafe Int32 IM_Int_ReverseBits_PureC(byte* Src, byte* Dest, Int32 Length);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]  // 比特置乱
        private static extern unsafe Int32 IM_Int_ReverseBits_SSE(byte* Src, byte* Dest, Int32 Length);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]  // 比特置乱
        private static extern unsafe Int32 IM_Int_ReverseBits_AVX(byte* Src, byte* Dest, Int32 Length);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 曝光
        private static extern unsafe Int32 IM_Exposal_PureC(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] //曝光
        private static extern unsafe Int32 IM_Exposal_SSE(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] //曝光
        private static extern unsafe Int32 IM_Exposal_AVX(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 查找边缘
        private static extern unsafe Int32 IM_FindEdges_PureC(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 查找边缘
        private static extern unsafe Int32 IM_FindEdges_SSE(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 查找边缘
        private static extern unsafe Int32 IM_FindEdges_AVX(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 去色
        private static extern unsafe Int32 IM_Desaturate_PureC(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 去色
        private static extern unsafe Int32 IM_Desaturate_SSE(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 去色
        private static extern unsafe Int32 IM_Desaturate_AVX(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 反色
        private static extern unsafe Int32 IM_Invert_PureC(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 反色
        private static extern unsafe Int32 IM_Invert_SSE(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 反色
        private static extern unsafe Int32 IM_Invert_AVX(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 锐化
        private static extern unsafe Int32 IM_Sharpen_PureC(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 锐化
        private static extern unsafe Int32 IM_Sharpen_SSE(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 锐化
        private static extern unsafe Int32 IM_Sharpen_AVX(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 快速去噪
        private static extern unsafe Int32 IM_FastDenoise_5X5_PureC(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 快速去噪
        private static extern unsafe Int32 IM_FastDenoise_5X5_SSE(byte* Src, byte* Dest,Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 快速去噪
        private static extern unsafe Int32 IM_FastDenoise_5X5_AVX(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 局部Gamma校正
        private static extern unsafe Int32 IM_LocalExponentialCorrection_PureC(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 局部Gamma校正
        private static extern unsafe Int32 IM_LocalExponentialCorrection_SSE(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 局部Gamma校正
        private static extern unsafe Int32 IM_LocalExponentialCorrection_AVX(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 非线性增强
        private static extern unsafe Int32 IM_NonlinearEnhancement_PureC(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 非线性增强
        private static extern unsafe Int32 IM_NonlinearEnhancement_SSE(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)] // 非线性增强
        private static extern unsafe Int32 IM_NonlinearEnhancement_AVX(byte* Src, byte* Dest, Int32 Width, Int32 Height, int Stride);
        #endregion

        /// <summary>
        /// Converts a row length in bytes to bits, rounds up to the next 32-bit boundary and
        /// converts back, giving a stride that is a multiple of four bytes. Example: width 101 with
        /// 3 channels is 303 bytes; 303*8+31 = 2455, /32 = 76, *4 = 304.
        /// </summary>
        private int WIDTHBYTES(int bytes) //返回以四字节为单位的跨度宽度
        {
            return ((((bytes) * 8) + 31) / 32 * 4);
        }

        /// <summary>
        /// While true, UpdateCanvas skips the filters and only restores the snapshot. It is set in
        /// the constructor and cleared by Load, so no filter runs before the form loads.
        /// </summary>
        private Boolean Busy;

        /// <summary>
        /// Unmanaged copy of the canvas pixels taken at construction, Height*Stride bytes. It is
        /// the source for every filter run and the image restored on cancel.
        /// </summary>
        private unsafe byte* Clone = null;

        /// <summary>
        /// Canvas being edited; each preview overwrites its ImageData in place.
        /// </summary>
        private Canvas canvas = null;

        /// <summary>
        /// Status-bar label supplied by the caller; it shows the progress text and then the timing
        /// and quality results.
        /// </summary>
        private ToolStripStatusLabel TimeUse = null;

        /// <summary>
        /// Row stride in bytes, derived from the canvas width and channel count. It sizes the
        /// snapshot allocation and every snapshot copy.
        /// </summary>
        private int Stride;

        /// <summary>
        /// Caption both titles the dialog and selects the filter. It must match one of the names
        /// UpdateCanvas tests, or a preview writes nothing and only the metrics are computed.
        /// </summary>
        public unsafe NoParaDialog(Canvas Parent, ToolStripStatusLabel Label,String Caption)
        {
            // This runs before canvas is assigned. The designer sets the default checks before
            // attaching their handlers, so no UpdateCanvas fires from here.
            this.InitializeComponent();
            this.canvas = Parent;
            this.Text = Caption; //对话框标题

            TimeUse = Label;//计时状态栏

            // Stride is computed here rather than read from canvas.Stride. The allocation and
            // every later snapshot copy use this value.
            Stride = WIDTHBYTES(canvas.Image.Width* canvas.Channel);
            // AllocHGlobal returns memory outside the garbage collector, so the pointer stays
            // valid across calls without pinning. It is freed in NoParaDialog_FormClosing.
            Clone = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(canvas.Image.Height * Stride).ToPointer();
            // Snapshot the current pixels before any filter writes to the canvas.
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
            // Blocks previews until NoParaDialog_Load clears the flag.
            Busy = true;
        }

        /// <summary>
        /// Central refresh path for every option handler. With preview on and Busy clear, it runs
        /// the chosen filter from the snapshot into the canvas, times it and reports metrics.
        /// Otherwise it copies the snapshot back so the canvas shows the unfiltered image. Either
        /// way the canvas is repainted.
        /// </summary>
        private unsafe void UpdateCanvas()
        {
            if (this.ChkPreview.Checked && !Busy)
            {
                long Freq = 0;
                long StartTimer = 0, StopTimer = 0;
                QueryPerformanceFrequency(ref Freq);
                // Speed mode repeats the same filter 100 times to average the timing. Each pass
                // reads the unchanged snapshot, so the output equals that of a single run.
                int Times = 1;
                if (ChkSpeed.Checked)
                {
                    Times = 100; ;
                }
                              
                TimeUse.Text = "正在进行" + Times.ToString() + "次重复计算,请耐心等待......";
                // Repaint the status strip now. The loop below blocks the UI thread, so without
                // this the message would not appear until the loop ends.
                TimeUse.GetCurrentParent().Refresh(); //调用立即刷新函数
                // The start count is taken after the status repaint, so that painting is not
                // included in the measured time.
                QueryPerformanceCounter(ref StartTimer);
                for (int i = 0; i < Times; i++)
                {
                    // The checked radio button picks the build. At most one of the three can be
                    // checked inside the group box, and OptSSE is checked by default.
                    if (OptPureC.Checked == true) // C语言优化选项
                    {
                        // The filter is chosen by comparing the dialog title with fixed names. A
                        // title that matches none of them skips the filter entirely.
                        if (this.Text.Equals("去色"))
                        {
                           
                            IM_Desaturate_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("反色"))
                        {
                            IM_Invert_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("快速去噪"))
                        {
                            IM_FastDenoise_5X5_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("锐化"))
                        {
                            IM_Sharpen_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("局部Gamma校正"))
                        {
                            IM_LocalExponentialCorrection_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("非线性增强"))
                        {
                            IM_NonlinearEnhancement_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("查找边缘"))
                        {
                            IM_FindEdges_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("图像置乱"))
                        {
                            // The element count is the full buffer size divided by four. Example:
                            // height 100 and stride 1200 give 120000 bytes, passed as 30000.
                            IM_Int_ReverseBits_PureC(Clone, canvas.ImageData,canvas.Image.Height*canvas.Stride/4);
                        }
                        else if (this.Text.Equals("曝光过度"))
                        {
                            IM_Exposal_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("轮廓"))
                        {

                            IM_GetOutline_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }

                    }
                    else if (OptSSE.Checked == true) // SSE优化选项
                    {
                        // Same title dispatch as the C branch, calling the SSE entry points.
                        if (this.Text.Equals("去色"))
                        {
                            IM_Desaturate_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("反色"))
                        {
                            IM_Invert_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("快速去噪"))
                        {
                            IM_FastDenoise_5X5_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("锐化"))
                        {
                            IM_Sharpen_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("局部Gamma校正"))
                        {
                            IM_LocalExponentialCorrection_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("非线性增强"))
                        {
                            IM_NonlinearEnhancement_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("查找边缘"))
                        {
                            IM_FindEdges_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("图像置乱"))
                        {
                            IM_Int_ReverseBits_SSE(Clone, canvas.ImageData, canvas.Image.Height * canvas.Stride / 4);
                        }
                        else if (this.Text.Equals("曝光过度"))
                        {
                            IM_Exposal_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("轮廓"))
                        {

                            IM_GetOutline_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                    }
                    else if (OptAvx.Checked) // AVX优化
                    {
                        // Same title dispatch again, calling the AVX entry points.
                        if (this.Text.Equals("去色"))
                        {
                            IM_Desaturate_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("反色"))
                        {
                            IM_Invert_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("快速去噪"))
                        {
                            IM_FastDenoise_5X5_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("锐化"))
                        {
                            IM_Sharpen_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("局部Gamma校正"))
                        {
                            IM_LocalExponentialCorrection_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("非线性增强"))
                        {
                            IM_NonlinearEnhancement_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("查找边缘"))
                        {
                            IM_FindEdges_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("图像置乱"))
                        {
                            IM_Int_ReverseBits_AVX(Clone, canvas.ImageData, canvas.Image.Height * canvas.Stride / 4);
                        }
                        else if (this.Text.Equals("曝光过度"))
                        {
                            IM_Exposal_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                        else if (this.Text.Equals("轮廓"))
                        {

                            IM_GetOutline_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride);
                        }
                    }
                }


                
                // The stop count is read before the metrics, so only the filter loop is timed.
                QueryPerformanceCounter(ref StopTimer);


                float PSNR = 0;
                float MSE = 0;
                float Mutual = 0;

                // The metrics compare the untouched snapshot with the filtered output, so they
                // measure how far the filter moved the image from the original.
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride,out PSNR);
                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride,out MSE);
                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);

                // Ticks times 1000 divided by the frequency gives milliseconds, which are divided
                // by the repeat count and rounded to two places. Example: 5,000,000 ticks at
                // 10,000,000 per second over 100 runs gives 500 ms / 100 = 5 ms per run.
                TimeUse.Text = "平均计算用时: "+Math.Round(((double)((StopTimer - StartTimer)*1000) / Freq) / Times, 2).ToString()+"ms/"
                    +"  PSNR: "+PSNR .ToString()+"/"
                    +"  MSE:"+MSE.ToString()+"/"
                    + "  Mutual:" + Mutual.ToString();
                Busy = false;
            }
            else
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);


            // Repaint in both branches, so the canvas shows either the filtered output or the
            // restored original.
            canvas.Refresh();
        }


        /// <summary>
        /// Copies the snapshot back into the canvas. The null check covers a click after
        /// FormClosing has freed the snapshot. Because the button's DialogResult is Cancel, a
        /// modally shown dialog also closes, and FormClosing restores the snapshot again.
        /// </summary>
        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            if (Clone == null) return;

            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        /// <summary>
        /// Clearing Busy and then calling UpdateCanvas produces the first preview, using the
        /// designer defaults of preview on and the SSE build.
        /// </summary>
        private void NoParaDialog_Load(object sender, EventArgs e)
        {
            Busy = true;

            Busy = false;

            UpdateCanvas();
        }

        /// <summary>
        /// The filtered pixels stay in the canvas only when the dialog closes with OK; any other
        /// result copies the snapshot back. The snapshot is then freed and the pointer set to null,
        /// so Clone no longer points at released memory.
        /// </summary>
        private unsafe void NoParaDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }

            if (Clone != (byte *) 0)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)Clone);
            }
            Clone = null;
        }

        /// <summary>
        /// A RadioButton raises CheckedChanged on both the button losing the check and the one
        /// gaining it. Testing Checked makes each switch rerun the filter once rather than twice.
        /// </summary>
        private void OptSSE_CheckedChanged(object sender, EventArgs e)
        {
            if (OptSSE.Checked)
            {
                UpdateCanvas();
            }
        }

        /// <summary>
        /// Same guard as OptSSE_CheckedChanged, so only the newly checked button triggers a run.
        /// </summary>
        private void OptPureC_CheckedChanged(object sender, EventArgs e)
        {
            if (OptPureC.Checked)
            {
                UpdateCanvas();

            }
        }

        /// <summary>
        /// Same guard for the AVX button.
        /// </summary>
        private void OptAvx_CheckedChanged(object sender, EventArgs e)
        {
            if (OptAvx.Checked)
            {
                UpdateCanvas();
            }
        }

        /// <summary>
        /// Rerun so the reported time reflects the new repeat count of 1 or 100.
        /// </summary>
        private void ChkSpeed_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        /// <summary>
        /// Turning preview off goes through UpdateCanvas's restore branch; turning it on reruns the
        /// filter.
        /// </summary>
        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        #region 代码自动生成
        /// <summary>
        /// Disposes only the designer components. It does not free Clone, which is released only in
        /// FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        /// <summary>
        /// Designer container for components, disposed in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. ChkPreview and OptSSE are set checked before their CheckedChanged
        /// handlers are attached, so these defaults trigger no update. The Cancel and OK buttons
        /// carry the DialogResult values that FormClosing tests.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.Optimization = new System.Windows.Forms.GroupBox();
            this.OptAvx = new System.Windows.Forms.RadioButton();
            this.OptSSE = new System.Windows.Forms.RadioButton();
            this.OptPureC = new System.Windows.Forms.RadioButton();
            this.ChkSpeed = new System.Windows.Forms.CheckBox();
            this.Optimization.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(744, 40);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(98, 40);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(638, 40);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(98, 40);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // ChkPreview
            // 
            this.ChkPreview.AutoSize = true;
            this.ChkPreview.Checked = true;
            this.ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkPreview.Location = new System.Drawing.Point(770, 111);
            this.ChkPreview.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ChkPreview.Name = "ChkPreview";
            this.ChkPreview.Size = new System.Drawing.Size(70, 22);
            this.ChkPreview.TabIndex = 17;
            this.ChkPreview.Text = "预览";
            this.ChkPreview.UseVisualStyleBackColor = true;
            this.ChkPreview.CheckedChanged += new System.EventHandler(this.ChkPreview_CheckedChanged);
            // 
            // Optimization
            // 
            this.Optimization.Controls.Add(this.OptAvx);
            this.Optimization.Controls.Add(this.OptSSE);
            this.Optimization.Controls.Add(this.OptPureC);
            this.Optimization.Location = new System.Drawing.Point(14, 24);
            this.Optimization.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Optimization.Name = "Optimization";
            this.Optimization.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Optimization.Size = new System.Drawing.Size(591, 111);
            this.Optimization.TabIndex = 16;
            this.Optimization.TabStop = false;
            this.Optimization.Text = "优化选项";
            // 
            // OptAvx
            // 
            this.OptAvx.AutoSize = true;
            this.OptAvx.Location = new System.Drawing.Point(451, 51);
            this.OptAvx.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.OptAvx.Name = "OptAvx";
            this.OptAvx.Size = new System.Drawing.Size(132, 22);
            this.OptAvx.TabIndex = 2;
            this.OptAvx.Text = "AVX优化版本";
            this.OptAvx.UseVisualStyleBackColor = true;
            this.OptAvx.CheckedChanged += new System.EventHandler(this.OptAvx_CheckedChanged);
            // 
            // OptSSE
            // 
            this.OptSSE.AutoSize = true;
            this.OptSSE.Checked = true;
            this.OptSSE.Location = new System.Drawing.Point(298, 51);
            this.OptSSE.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.OptSSE.Name = "OptSSE";
            this.OptSSE.Size = new System.Drawing.Size(132, 22);
            this.OptSSE.TabIndex = 1;
            this.OptSSE.TabStop = true;
            this.OptSSE.Text = "SSE优化版本";
            this.OptSSE.UseVisualStyleBackColor = true;
            this.OptSSE.CheckedChanged += new System.EventHandler(this.OptSSE_CheckedChanged);
            // 
            // OptPureC
            // 
            this.OptPureC.AutoSize = true;
            this.OptPureC.Location = new System.Drawing.Point(33, 51);
            this.OptPureC.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.OptPureC.Name = "OptPureC";
            this.OptPureC.Size = new System.Drawing.Size(240, 22);
            this.OptPureC.TabIndex = 0;
            this.OptPureC.Text = "编译器自动向量化的C语言";
            this.OptPureC.UseVisualStyleBackColor = true;
            this.OptPureC.CheckedChanged += new System.EventHandler(this.OptPureC_CheckedChanged);
            // 
            // ChkSpeed
            // 
            this.ChkSpeed.AutoSize = true;
            this.ChkSpeed.Location = new System.Drawing.Point(638, 111);
            this.ChkSpeed.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ChkSpeed.Name = "ChkSpeed";
            this.ChkSpeed.Size = new System.Drawing.Size(106, 22);
            this.ChkSpeed.TabIndex = 19;
            this.ChkSpeed.Text = "测速模式";
            this.ChkSpeed.UseVisualStyleBackColor = true;
            this.ChkSpeed.CheckedChanged += new System.EventHandler(this.ChkSpeed_CheckedChanged);
            // 
            // NoParaDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 158);
            this.Controls.Add(this.ChkSpeed);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.Optimization);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NoParaDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "NoParaDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.NoParaDialog_FormClosing);
            this.Load += new System.EventHandler(this.NoParaDialog_Load);
            this.Optimization.ResumeLayout(false);
            this.Optimization.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Designer-created controls. The two check boxes and three radio buttons are the only
        /// inputs UpdateCanvas reads, apart from the dialog title.
        /// </summary>
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckBox ChkPreview;
        private System.Windows.Forms.GroupBox Optimization;
        private System.Windows.Forms.RadioButton OptSSE;
        private System.Windows.Forms.RadioButton OptPureC;
        private System.Windows.Forms.CheckBox ChkSpeed;
        private System.Windows.Forms.RadioButton OptAvx;
        #endregion
    }
}
