/*
 * Previews a native shadow and highlight filter on a shared canvas. The constructor copies the
 * canvas pixels into unmanaged memory. Each slider or preview-checkbox change calls UpdateCanvas,
 * which filters from that copy into the canvas buffer and reports timing, PSNR, MSE and mutual
 * information in the status label; with preview off it copies the original back instead. The Busy
 * flag holds previews off until Load. Closing with any result but OK restores the copy, and
 * FormClosing then frees it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Shadow and highlight correction: lifts the shadows and pulls down the highlights by their
    /// amounts, within their tonal widths, as a luminance mask blurred over the radius tells.
    /// </summary>
    public partial class ShadowAndHighlightDialog : Form
    {
        /// <summary>
        /// Block copy of Length bytes from Src to Dest through kernel32; the initial snapshot and
        /// every restore use it.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// High-resolution tick counter, read just before and after the filter call so only the
        /// native work is timed.
        /// </summary>
        [DllImport("kernel32")]
        private static extern bool QueryPerformanceCounter(ref Int64 lpPerformanceCount);

        /// <summary>
        /// Ticks per second, needed to turn the tick difference into milliseconds.
        /// </summary>
        [DllImport("kernel32")]
        private static extern bool QueryPerformanceFrequency(ref Int64 PerformanceFrequency);

        /// <summary>
        /// Amounts and tonal widths in percent (0..100), Radius in pixels (the mask's Gaussian sigma).
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_ShadowAndHighlight(byte* Src, byte* Dest, int Width, int Height, int Stride, int ShadowAmount, int ShadowTone, int HighlightAmount, int HighlightTone, int Radius);

        /// <summary>
        /// Quality figures comparing the original copy with the filtered result; each comes back
        /// through its out parameter, and the int return value is not read here.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);

        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);

        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);

        /// <summary>
        /// Rounds a row's byte count up to a multiple of 4. Example: 101 pixels at 3 channels is
        /// 303 bytes; 303 * 8 + 31 = 2455, / 32 = 76, * 4 = 304.
        /// </summary>
        private int WIDTHBYTES(int bytes)
        {
            return (((bytes * 8) + 31) / 32 * 4);
        }

        /// <summary>
        /// True from the constructor until Load, so control events raised before the form is shown
        /// do not run the filter.
        /// </summary>
        private bool Busy;
        /// <summary>
        /// Null until the constructor allocates it and again after FormClosing frees it;
        /// btnCancel_Click tests for that.
        /// </summary>
        private unsafe byte* Clone = null;
        private Canvas canvas;
        private ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Row size used by every snapshot copy here; the native calls are passed canvas.Stride
        /// instead.
        /// </summary>
        private int Stride;

        public unsafe ShadowAndHighlightDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;
            // Unmanaged copy of the original pixels: every preview reads from it, Cancel and any
            // close other than OK copy it back, FormClosing frees it.
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            // Height * Stride bytes, so the padding at the end of each row is copied too.
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
            Busy = true;
        }

        private unsafe void UpdateCanvas()
        {
            // Returns without drawing while Busy; Load clears the flag and makes the first call.
            if (Busy) return;
            if (ChkPreview.Checked)
            {
                long Freq = 0, StartTimer = 0, StopTimer = 0;
                QueryPerformanceFrequency(ref Freq);
                QueryPerformanceCounter(ref StartTimer);
                // The source is always the untouched copy, so each slider change filters the
                // original rather than the previous preview.
                IM_ShadowAndHighlight(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ShadowAmount.Value, ShadowTone.Value, HighlightAmount.Value, HighlightTone.Value, Radius.Value);
                QueryPerformanceCounter(ref StopTimer);

                // All three metrics compare the original with the result just written to the
                // canvas.
                float PSNR = 0, MSE = 0, Mutual = 0;
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR);
                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out MSE);
                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);
                // Elapsed ticks * 1000 / ticks per second gives milliseconds, rounded to two
                // places: 123,456 ticks at 10,000,000 per second is 12.3456, shown as 12.35.
                TimeUse.Text = "计算用时: " + Math.Round((double)((StopTimer - StartTimer) * 1000) / Freq, 2).ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + MSE.ToString() + "/  Mutual:" + Mutual.ToString();
            }
            else
            {
                // With preview off, the canvas shows the original pixels.
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }
            // Pending window messages are pumped before and after the repaint, so the form keeps
            // handling input, including further scroll events during a drag.
            Application.DoEvents();
            canvas.Refresh();
            Application.DoEvents();
        }

        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            // Once the copy has been freed there is nothing left to restore.
            if (Clone == null) return;
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        private unsafe void ShadowAndHighlightDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK keeps whatever the canvas shows now: the filtered image, or the original if
            // preview was off. Any other result, including closing from the title bar, puts the
            // copy back.
            if (DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }
            // Freed once and set to null, so a later check against Clone finds nothing to free.
            if (Clone != (byte*)0)
            {
                Marshal.FreeHGlobal((IntPtr)Clone);
                Clone = null;
            }
        }

        private void ShadowAndHighlightDialog_Load(object sender, EventArgs e)
        {
            // Clears Busy and draws the first preview from the designer's default slider values.
            Busy = false;
            UpdateCanvas();
        }

        private void ShadowAmount_Scroll(object sender, EventArgs e)
        {
            // Each scroll handler shows the new value in its label, then reruns the preview.
            lblShadowAmount.Text = ShadowAmount.Value.ToString();
            UpdateCanvas();
        }

        private void ShadowTone_Scroll(object sender, EventArgs e)
        {
            lblShadowTone.Text = ShadowTone.Value.ToString();
            UpdateCanvas();
        }

        private void HighlightAmount_Scroll(object sender, EventArgs e)
        {
            lblHighlightAmount.Text = HighlightAmount.Value.ToString();
            UpdateCanvas();
        }

        private void HighlightTone_Scroll(object sender, EventArgs e)
        {
            lblHighlightTone.Text = HighlightTone.Value.ToString();
            UpdateCanvas();
        }

        private void Radius_Scroll(object sender, EventArgs e)
        {
            lblRadius.Text = Radius.Value.ToString();
            UpdateCanvas();
        }

        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            // Turning preview on filters again; turning it off restores the original.
            UpdateCanvas();
        }
    }
}
