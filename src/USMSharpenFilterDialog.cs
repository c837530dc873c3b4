/*
 * Runs one of several native image filters on a canvas image as a live preview, with three sliders
 * whose meaning depends on the dialog caption. The constructor copies the canvas pixels into an
 * unmanaged buffer. Each render then reads that copy and writes the filter result into the canvas
 * buffer, so repeated renders never stack. Slider, checkbox and radio events lead to UpdateCanvas,
 * which picks the native routine by caption and optimisation choice, times it and reports quality
 * figures against the copy. Closing without OK writes the copy back, and closing frees it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Demo
{
    public partial class USMSharpenFilterDialog : Form
    {
        /// <summary>
        /// Owner of the image being edited. Its ImageData buffer is overwritten in place by every
        /// preview and restored from Clone on cancel.
        /// </summary>
        Canvas canvas;
        /// <summary>
        /// Status-bar label that shows the progress message during a render and then the timing and
        /// quality figures.
        /// </summary>
        ToolStripStatusLabel TimeUse;

        /// <summary>
        /// Copies Length raw bytes from Src to Dest. It is used in both directions between Clone
        /// and the canvas buffer to snapshot and restore the image.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public extern static unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// Rounds a row length in bytes up to the next multiple of 4. For example, 303 bytes gives
        /// (2424 + 31) / 32 = 76 by integer division, and 76 * 4 = 304.
        /// </summary>
        int WIDTHBYTES(int bytes)
        {
            return (bytes * 8 + 31) / 32 * 4;
        }

        /// <summary>
        /// Unmanaged snapshot of the canvas pixels taken in the constructor. Every filter reads it
        /// as its source. It stays null until allocated and is reset to null after being freed,
        /// which is what the null test in btnCancel_Click relies on.
        /// </summary>
        unsafe byte* Clone = null;
        /// <summary>
        /// Row pitch of Clone, computed once from the width and channel count. It sizes the
        /// allocation and every copy between Clone and the canvas.
        /// </summary>
        int Stride;

        /// <summary>
        /// Each native filter below takes source, destination, width, height and stride, followed
        /// by three filter-specific values. UpdateCanvas fills those three from the Radius, Amount
        /// and Threshold sliders in that order, whatever the parameters are called. The returned
        /// int is not read by any caller here.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_UnsharpMask_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_UnsharpMask_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_UnsharpMask_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold);
        /// <summary>
        /// Only one entry point exists for this routine, so UpdateCanvas reaches it from the SSE
        /// branch alone.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_DeBlocking(byte* Src, byte* Dest, int Width, int Height, int Stride, int Quantity, int OffsetA, int OffsetB);
        /// <summary>
        /// Quality metrics that compare two equally sized images. The result comes back through the
        /// out parameter rather than the return value.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_SelectiveBlur_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold, int Shift);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_SelectiveBlur_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold, int Shift);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_SelectiveBlur_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold, int Shift);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_SurfaceBlur_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold, int Shift);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_SurfaceBlur_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold, int Shift);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_SurfaceBlur_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold, int Shift);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_UnsharpMask_PS_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_UnsharpMask_PS_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_UnsharpMask_PS_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold);
        /// <summary>
        /// The last parameter is a float. UpdateCanvas supplies it as the Threshold slider value
        /// times 0.001.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_Retinex_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int MaxScale, int ScaleAmount, float CutLimit);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_Retinex_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int MaxScale, int ScaleAmount, float CutLimit);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_Retinex_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int MaxScale, int ScaleAmount, float CutLimit);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_GlowingEdges_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int EdgeWidth, int EdgeBrightness, int SmoothRadius);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_GlowingEdges_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int EdgeWidth, int EdgeBrightness, int SmoothRadius);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_GlowingEdges_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int EdgeWidth, int EdgeBrightness, int SmoothRadius);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);
        /// <summary>
        /// The trailing bool receives the negation of ChkImproved, so a checked box passes false.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_AdaptHistgramEqualize_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int ColorCorrection, int Adaptation, int CutLimit, bool ClassicEqualization);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_AdaptHistgramEqualize_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int ColorCorrection, int Adaptation, int CutLimit, bool ClassicEqualization);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_AdaptHistgramEqualize_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int ColorCorrection, int Adaptation, int CutLimit, bool ClassicEqualization);
        /// <summary>
        /// MaxCG is a float, but the caller passes the integer Threshold slider value, which is
        /// widened implicitly.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_LSD_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_LSD_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_LSD_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_Improved_LSD_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_Improved_LSD_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG);
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        static extern unsafe int IM_Improved_LSD_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG);

        /// <summary>
        /// Reads the high-resolution tick counter used to time the filter loop.
        /// </summary>
        [DllImport("kernel32.dll ")]
        extern static bool QueryPerformanceCounter(ref long lpPerformanceCount);
        /// <summary>
        /// Ticks per second of that counter. It is the divisor that turns a tick difference into
        /// time.
        /// </summary>
        [DllImport("kernel32")]
        extern static bool QueryPerformanceFrequency(ref long PerformanceFrequency);

        /// <summary>
        /// Caption selects which filter the dialog drives and is stored as the form text that
        /// UpdateCanvas and the Load handler compare against. The image snapshot must exist before
        /// any event can render, which is why it is taken here right after the controls are built.
        /// </summary>
        public unsafe USMSharpenFilterDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            canvas = Parent;
            this.Text = Caption;
            TimeUse = Label;
            // For a 3-channel image 101 pixels wide, 303 bytes per row round up to a Stride of
            // 304.
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            // Unmanaged memory is never moved by the garbage collector, so the raw byte pointer
            // stays valid for the lifetime of the dialog.
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            // Snapshot of the untouched image. Height * Stride bytes are copied, which assumes the
            // canvas rows use the same padded pitch.
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
        }

        /// <summary>
        /// Re-renders the preview from the Clone snapshot, or shows the original image when preview
        /// is off. It runs on the UI thread and blocks it for the whole loop, which can be 100
        /// passes in speed-test mode.
        /// </summary>
        unsafe void UpdateCanvas()
        {
            if (ChkPreview.Checked)
            {
                // Freq must be read before the counters can be converted to milliseconds. Start is
                // taken after setup so that only the filter calls are timed.
                long Freq = 0, Start = 0, End = 0;
                QueryPerformanceFrequency(ref Freq);
                QueryPerformanceCounter(ref Start);

                // In speed-test mode the same render repeats 100 times to get a stable average,
                // which is why the message warns the user to wait.
                int Num = 1;
                if (ChkSpeed.Checked)
                    Num = 100;
                TimeUse.Text = "正在进行" + Num.ToString() + "次重复计算,请耐心等待......";
                // The loop below holds the UI thread, so the status strip is repainted now or the
                // waiting message would never appear.
                TimeUse.GetCurrentParent().Refresh();

                // Every pass reads Clone and writes canvas.ImageData with the same settings, so
                // the repeats yield the same image and only the time accumulates.
                for (int i = 0; i < Num; i++)
                {
                    // The optimisation radio buttons are tested in the order PureC, AVX, SSE.
                    // Their group is disabled by default with SSE checked, so SSE is used whenever
                    // the group stays disabled.
                    if (OptPureC.Checked)
                    {
                        #region Pure C
                        // The filter is chosen by exact, case-sensitive comparison of the form
                        // caption. A caption matching none of these strings runs no filter in this
                        // branch.
                        if (this.Text.Equals("Retinex"))
                            IM_Retinex_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride,
                                Radius.Value, Amount.Value, Threshold.Value * 0.001f);
                        else if (this.Text.Equals("GlowingEdges"))
                            IM_GlowingEdges_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride,
                                Radius.Value, Amount.Value, Threshold.Value);
                        else if (this.Text.Equals("强化的CLAHE"))
                            IM_AdaptHistgramEqualize_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value, !ChkImproved.Checked);
                        else if (this.Text.Equals("USM锐化"))
                        {
                            // ChkImproved switches between the two unsharp-mask variants. It
                            // starts checked in the designer, so the second variant runs until the
                            // user clears it.
                            if (!ChkImproved.Checked)
                                IM_UnsharpMask_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                            else
                                IM_UnsharpMask_PS_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        }
                        else if (this.Text.Equals("局部均方差图像增强"))
                        {
                            if (!ChkImproved.Checked)
                                IM_LSD_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                            else
                                IM_Improved_LSD_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        }
                        else if (this.Text.Equals("选择性模糊"))
                            IM_SelectiveBlur_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        else if (this.Text.Equals("表面模糊"))
                            IM_SurfaceBlur_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        #endregion
                    }
                    else if (OptAvx.Checked)
                    {
                        #region Avx
                        // Same caption dispatch as the PureC branch, calling the AVX entry points
                        // with identical arguments.
                        if (this.Text.Equals("Retinex"))
                            IM_Retinex_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride,
                                Radius.Value, Amount.Value, Threshold.Value * 0.001f);
                        else if (this.Text.Equals("GlowingEdges"))
                            IM_GlowingEdges_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride,
                                Radius.Value, Amount.Value, Threshold.Value);
                        else if (this.Text.Equals("强化的CLAHE"))
                            IM_AdaptHistgramEqualize_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value, !ChkImproved.Checked);
                        else if (this.Text.Equals("选择性模糊"))
                            IM_SelectiveBlur_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        else if (this.Text.Equals("表面模糊"))
                            IM_SurfaceBlur_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        else if (this.Text.Equals("USM锐化"))
                        {
                            if (!ChkImproved.Checked)
                                IM_UnsharpMask_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                            else
                                IM_UnsharpMask_PS_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        }
                        else if (this.Text.Equals("局部均方差图像增强"))
                        {
                            if (!ChkImproved.Checked)
                                IM_LSD_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                            else
                                IM_Improved_LSD_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        }
                        #endregion
                    }
                    else if (OptSSE.Checked)
                    {
                        #region SSE
                        // SSE branch. It is also the only place the DeBlocking caption is
                        // dispatched, which matches the Load handler leaving the optimisation
                        // group disabled for that caption, so SSE stays selected.
                        if (this.Text.Equals("USM锐化"))
                        {
                            if (!ChkImproved.Checked)
                                IM_UnsharpMask_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                            else
                                IM_UnsharpMask_PS_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        }
                        else if (this.Text.Equals("Retinex"))
                            IM_Retinex_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride,
                                Radius.Value, Amount.Value, Threshold.Value * 0.001f);
                        else if (this.Text.Equals("GlowingEdges"))
                            IM_GlowingEdges_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride,
                                Radius.Value, Amount.Value, Threshold.Value);
                        else if (this.Text.Equals("选择性模糊"))
                            IM_SelectiveBlur_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        else if (this.Text.Equals("表面模糊"))
                            IM_SurfaceBlur_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        else if (this.Text.Equals("强化的CLAHE"))
                            IM_AdaptHistgramEqualize_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value, !ChkImproved.Checked);
                        else if (this.Text.Equals("DeBlocking"))
                            IM_DeBlocking(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        else if (this.Text.Equals("局部均方差图像增强"))
                        {
                            if (!ChkImproved.Checked)
                                IM_LSD_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                            else
                                IM_Improved_LSD_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Amount.Value, Threshold.Value);
                        }
                        #endregion
                    }
                }

                // End is sampled before the quality metrics so that their cost is excluded from
                // the reported time.
                QueryPerformanceCounter(ref End);

                #region Output Image Quality
                // All three metrics compare the untouched snapshot with the filtered result from
                // the last pass.
                float PSNR = 0, MSE = 0, Mutual = 0;
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR);
                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out MSE);
                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);
                #endregion

                // Average milliseconds per pass is ticks * 1000 / Freq / Num. For example, 250000
                // ticks at 10000000 per second over 100 passes gives 25 ms in total, or 0.25 ms
                // per pass.
                TimeUse.Text = "平均计算用时: " + Math.Round(((End - Start) * 1000.0 / Freq) / Num, 2).ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + MSE.ToString() + "/  Mutual:" + Mutual.ToString();
            }
            else
            {
                // With preview off, the original pixels are copied back so the canvas shows the
                // unfiltered image. If OK is pressed in this state, the canvas keeps the original.
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }

            // Pending window messages are processed around the repaint so the status text and the
            // canvas both show the new state before control returns.
            Application.DoEvents();
            canvas.Refresh();
            Application.DoEvents();
        }

        /// <summary>
        /// Restores the snapshot when Cancel is clicked. The button's DialogResult of Cancel also
        /// closes the form, and FormClosing then restores the image as well.
        /// </summary>
        unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            // Clone is null once FormClosing has freed it, and copying from it then would read
            // freed memory.
            if (Clone == null) return;
            // Restores Undo image.
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        /// <summary>
        /// Any close that is not an OK result, including the title-bar close, restores the original
        /// image. OK leaves the last rendered pixels in the canvas.
        /// </summary>
        unsafe void USMSharpenFilterDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                // Restores Undo image.
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }

            // Clone is freed here and nowhere else, and cleared, because UpdateCanvas and
            // btnCancel_Click both read from it (under Mono btnCancel_Click runs after this).
            if (Clone != null) Marshal.FreeHGlobal((IntPtr)Clone);
            Clone = null;
        }

        /// <summary>
        /// Set while the Load handler rewrites slider ranges and values. This keeps each
        /// ValueChanged from triggering a full render; Load renders once at the end instead.
        /// </summary>
        bool Locked;

        #region Change In Value
        /// <summary>
        /// The numeric box is the single render path for the Radius pair. Track-bar scrolls arrive
        /// here through Radius_Scroll.
        /// </summary>
        void RadiusUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Setting the track bar's Value from code does not raise Scroll, so this sync cannot
            // bounce back into Radius_Scroll.
            Radius.Value = (int)RadiusUpDown.Value;
            if (!Locked) UpdateCanvas();
        }
        /// <summary>
        /// Forwards a track-bar drag to the numeric box. Its ValueChanged then renders, so this
        /// handler does not render itself.
        /// </summary>
        void Radius_Scroll(object sender, EventArgs e)
        {
            RadiusUpDown.Value = Radius.Value;
        }

        /// <summary>
        /// Toggling preview re-renders, or restores the original when preview becomes unchecked.
        /// </summary>
        void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        /// <summary>
        /// Same forwarding as Radius_Scroll, for the Amount pair.
        /// </summary>
        void Amount_Scroll(object sender, EventArgs e)
        {
            AmountUpDown.Value = Amount.Value;
        }

        /// <summary>
        /// Syncs the Amount track bar and renders unless Load is rewriting the controls.
        /// </summary>
        void AmountUpDown_ValueChanged(object sender, EventArgs e)
        {
            Amount.Value = (int)AmountUpDown.Value;
            if (!Locked) UpdateCanvas();
        }

        /// <summary>
        /// Same forwarding as Radius_Scroll, for the Threshold pair.
        /// </summary>
        void Threshold_Scroll(object sender, EventArgs e)
        {
            ThresholdUpDown.Value = Threshold.Value;
        }

        /// <summary>
        /// Syncs the Threshold track bar and renders unless Load is rewriting the controls.
        /// </summary>
        void ThresholdUpDown_ValueChanged(object sender, EventArgs e)
        {
            Threshold.Value = (int)ThresholdUpDown.Value;
            if (!Locked) UpdateCanvas();
        }
        #endregion

        /// <summary>
        /// Reconfigures the three slider pairs, the ChkImproved box and the optimisation group to
        /// suit the caption, then renders once. Changing Minimum and Maximum can clamp the current
        /// Value and raise ValueChanged, which is why each block sets Locked around its changes.
        /// </summary>
        void USMSharpenFilterDialog_Load(object sender, EventArgs e)
        {
            // Radius, Amount and Threshold feed the color-correction, adaptation and cut-limit
            // parameters, each ranging from 0 to 100.
            if (this.Text.Equals("强化的CLAHE"))
            {
                Locked = true;
                this.label1.Text = "颜色平衡";
                this.Radius.Minimum = 0;
                this.RadiusUpDown.Minimum = 0;
                this.Radius.Maximum = 100;
                this.RadiusUpDown.Maximum = 100;
                this.Radius.Value = 75;
                this.RadiusUpDown.Value = 75;

                this.label2.Text = "局部系数";
                this.Amount.Minimum = 0;
                this.AmountUpDown.Minimum = 0;
                this.Amount.Maximum = 100;
                this.AmountUpDown.Maximum = 100;
                this.Amount.Value = 50;
                this.AmountUpDown.Value = 50;

                this.label3.Text = "裁剪千分比";
                this.Threshold.Maximum = 0;
                this.Threshold.Maximum = 100;
                this.ThresholdUpDown.Minimum = 0;
                this.ThresholdUpDown.Maximum = 100;
                this.Threshold.Value = 20;
                this.ThresholdUpDown.Value = 20;

                // For this caption, ChkImproved is passed negated as the classic-equalization
                // flag.
                this.ChkImproved.Text = "压缩直方图";
                this.ChkImproved.Visible = true;
                Locked = false;
                // Enabling the group lets the user pick PureC, SSE or AVX for this filter.
                this.Optimization.Enabled = true;
            }
            else if (this.Text.Equals("选择性模糊"))
            {
                // Radius ranges from 1 to 63, Amount from 0 to 255 and Threshold from 0 to 4. The
                // three values become the native call's radius, threshold and shift in that order.
                Locked = true;
                this.label1.Text = "半径";
                this.Radius.Minimum = 1;
                this.RadiusUpDown.Minimum = 1;
                this.Radius.Maximum = 63;
                this.RadiusUpDown.Maximum = 63;
                this.Radius.Value = 10;
                this.RadiusUpDown.Value = 10;

                this.label2.Text = "阈值";
                this.Amount.Minimum = 0;
                this.AmountUpDown.Minimum = 0;
                this.Amount.Maximum = 255;
                this.AmountUpDown.Maximum = 255;
                this.Amount.Value = 32;
                this.AmountUpDown.Value = 32;

                this.label3.Text = "精度等级";
                this.Threshold.Maximum = 0;
                this.Threshold.Maximum = 4;
                this.ThresholdUpDown.Minimum = 0;
                this.ThresholdUpDown.Maximum = 4;
                this.Threshold.Value = 2;
                this.ThresholdUpDown.Value = 2;
                Locked = false;
                this.ChkImproved.Visible = false;
                this.Optimization.Enabled = true;
            }
            else if (this.Text.Equals("表面模糊"))
            {
                // Same layout as the previous caption, except the default radius is 20 and Amount
                // cannot go below 2.
                Locked = true;
                this.label1.Text = "半径";
                this.Radius.Minimum = 1;
                this.RadiusUpDown.Minimum = 1;
                this.Radius.Maximum = 63;
                this.RadiusUpDown.Maximum = 63;
                this.Radius.Value = 20;
                this.RadiusUpDown.Value = 20;

                this.label2.Text = "阈值";
                this.Amount.Minimum = 2;
                this.AmountUpDown.Minimum = 2;
                this.Amount.Maximum = 255;
                this.AmountUpDown.Maximum = 255;
                this.Amount.Value = 32;
                this.AmountUpDown.Value = 32;

                this.label3.Text = "精度等级";
                this.Threshold.Maximum = 0;
                this.Threshold.Maximum = 4;
                this.ThresholdUpDown.Minimum = 0;
                this.ThresholdUpDown.Maximum = 4;
                this.Threshold.Value = 2;
                this.ThresholdUpDown.Value = 2;
                Locked = false;
                this.ChkImproved.Visible = false;
                this.Optimization.Enabled = true;
            }
            else if (this.Text.Equals("局部均方差图像增强"))
            {
                // Radius starts at 0 and Amount is allowed up to 500. Threshold from 0 to 10
                // becomes the float MaxCG argument.
                Locked = true;
                this.label1.Text = "半径";
                this.Radius.Minimum = 0;
                this.RadiusUpDown.Minimum = 0;
                this.Radius.Maximum = 63;
                this.RadiusUpDown.Maximum = 63;
                this.Radius.Value = 20;
                this.RadiusUpDown.Value = 20;

                this.label2.Text = "数量";
                this.Amount.Minimum = 0;
                this.AmountUpDown.Minimum = 0;
                this.Amount.Maximum = 500;
                this.AmountUpDown.Maximum = 500;
                this.Amount.Value = 200;
                this.AmountUpDown.Value = 200;

                this.label3.Text = "最大增益";
                this.Threshold.Maximum = 0;
                this.Threshold.Maximum = 10;
                this.ThresholdUpDown.Minimum = 0;
                this.ThresholdUpDown.Maximum = 10;
                this.Threshold.Value = 4;
                this.ThresholdUpDown.Value = 4;
                Locked = false;
                // ChkImproved is shown here to choose between the LSD and Improved_LSD routines.
                this.ChkImproved.Visible = true;
                this.Optimization.Enabled = true;
            }
            else if (this.Text.Equals("DeBlocking"))
            {
                // The optimisation group is not enabled in this branch, so it keeps its designer
                // state of disabled with SSE checked, the only branch that calls IM_DeBlocking.
                Locked = true;
                this.label1.Text = "数量";
                this.Radius.Minimum = 0;
                this.RadiusUpDown.Minimum = 0;
                this.Radius.Maximum = 60;
                this.RadiusUpDown.Maximum = 60;
                this.Radius.Value = 30;
                this.RadiusUpDown.Value = 30;

                this.label2.Text = "边缘保留";
                this.Amount.Minimum = 0;
                this.AmountUpDown.Minimum = 0;
                this.Amount.Maximum = 60;
                this.AmountUpDown.Maximum = 60;
                this.Amount.Value = 30;
                this.AmountUpDown.Value = 30;

                this.label3.Text = "块检测";
                this.Threshold.Minimum = 0;
                this.Threshold.Maximum = 60;
                this.ThresholdUpDown.Minimum = 0;
                this.ThresholdUpDown.Maximum = 60;
                this.Threshold.Value = 30;
                this.ThresholdUpDown.Value = 30;
                Locked = false;
                this.ChkImproved.Visible = false;
            }
            else if (this.Text.Equals("Retinex"))
            {
                // Threshold from 1 to 100 becomes a CutLimit of 0.001 to 0.1. The default of 10
                // gives 0.01.
                Locked = true;
                this.label1.Text = "最大尺度";
                this.Radius.Minimum = 10;
                this.RadiusUpDown.Minimum = 10;
                this.Radius.Maximum = 256;
                this.RadiusUpDown.Maximum = 256;
                this.Radius.Value = 100;
                this.RadiusUpDown.Value = 100;

                this.label2.Text = "尺度数量";
                this.Amount.Minimum = 1;
                this.AmountUpDown.Minimum = 1;
                this.Amount.Maximum = 8;
                this.AmountUpDown.Maximum = 8;
                this.Amount.Value = 3;
                this.AmountUpDown.Value = 3;

                this.label3.Text = "裁剪";
                this.Threshold.Minimum = 1;
                this.Threshold.Maximum = 100;
                this.ThresholdUpDown.Minimum = 1;
                this.ThresholdUpDown.Maximum = 100;
                this.Threshold.Value = 10;
                this.ThresholdUpDown.Value = 10;
                Locked = false;
                this.ChkImproved.Visible = false;
                this.Optimization.Enabled = true;
            }
            else if (this.Text.Equals("GlowingEdges"))
            {
                // Each slider pair is limited to small ranges. Narrowing Amount to a maximum of 20
                // clamps its previous value of 200 and raises ValueChanged, which Locked absorbs.
                Locked = true;
                this.label1.Text = "边缘宽度";
                this.Radius.Minimum = 1;
                this.RadiusUpDown.Minimum = 1;
                this.Radius.Maximum = 20;
                this.RadiusUpDown.Maximum = 20;
                this.Radius.Value = 5;
                this.RadiusUpDown.Value = 5;

                this.label2.Text = "边缘亮度";
                this.Amount.Minimum = 1;
                this.AmountUpDown.Minimum = 1;
                this.Amount.Maximum = 20;
                this.AmountUpDown.Maximum = 20;
                this.Amount.Value = 5;
                this.AmountUpDown.Value = 5;

                this.label3.Text = "平滑度";
                this.Threshold.Minimum = 1;
                this.Threshold.Maximum = 15;
                this.ThresholdUpDown.Minimum = 1;
                this.ThresholdUpDown.Maximum = 15;
                this.Threshold.Value = 5;
                this.ThresholdUpDown.Value = 5;
                Locked = false;
                this.ChkImproved.Visible = false;
                this.Optimization.Enabled = true;
            }
            else if (this.Text.Equals("USM锐化"))
            {
                // This caption keeps the designer ranges (Radius 1 to 200, default 10; Amount 0 to
                // 300, default 200; Threshold 0 to 255, default 0). No value changes here, so
                // Locked is not needed.
                this.ChkImproved.Visible = true;
                this.ChkImproved.Text = "PS算法";
                this.Optimization.Enabled = true;
            }

            // One render with the final settings. For an unknown caption, the designer ranges are
            // kept and the optimisation group stays disabled.
            UpdateCanvas();
        }

        /// <summary>
        /// Re-renders with the other variant, or for the CLAHE caption with the flipped
        /// equalization flag.
        /// </summary>
        private void ChkImproved_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        private void OptAvx_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A radio switch raises CheckedChanged on both the old and the new button. The Checked
        /// test lets only the newly selected one render, so the image is not computed twice.
        /// </summary>
        private void OptPureC_CheckedChanged(object sender, EventArgs e)
        {
            if (OptPureC.Checked)
                UpdateCanvas();
        }

        /// <summary>
        /// Same guard as the PureC handler, for the SSE button.
        /// </summary>
        private void OptSSE_CheckedChanged(object sender, EventArgs e)
        {
            if (OptSSE.Checked)
                UpdateCanvas();
        }

        /// <summary>
        /// This handler, not the empty one above it, is the one the AVX button is wired to. It uses
        /// the same guard against double renders.
        /// </summary>
        private void OptAvx_CheckedChanged_1(object sender, EventArgs e)
        {
            if (OptAvx.Checked)
                UpdateCanvas();
        }

        /// <summary>
        /// Re-renders at once so the timing shown reflects the new repeat count of 1 or 100.
        /// </summary>
        private void ChkSpeed_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }
    }
}
