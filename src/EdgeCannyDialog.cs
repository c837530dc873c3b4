/*
 * Previews Canny edge detection on the canvas image through native calls. The constructor keeps an
 * unmanaged copy of the original pixels, and each control change reruns the filter from that copy
 * into the canvas buffer. The status label then reports the run time together with PSNR, MSE and
 * mutual information against the original. Track bars and spin boxes mirror each other, and the
 * spin boxes' ValueChanged handlers do the filtering. On close, anything but OK restores the
 * original pixels before the copy is freed.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// "EdgeCanny": Canny's edge map (255 on the edges, 0 elsewhere) of the image smoothed by a
    /// Gaussian of Sigma (in tenths), with hysteresis thresholds Low and High.
    /// </summary>
    public partial class EdgeCannyDialog : Form
    {
        /// <summary>
        /// Maps to RtlMoveMemory. Every whole-image copy between the canvas buffer and Clone goes
        /// through it, with a length of Height * Stride bytes.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// Sigma 0 skips the smoothing; LowThreshold must not exceed HighThreshold.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_EdgeCanny(byte* Src, byte* Dest, int Width, int Height, int Stride, float Sigma, int LowThreshold, int HighThreshold);

        /// <summary>
        /// The three metric calls compare the original in Clone with the filtered canvas pixels and
        /// hand back their value through the out parameter.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);

        /// <summary>
        /// Used as a pair around the native filter call only, so the reported time leaves out the
        /// metric calls and the repaint.
        /// </summary>
        [DllImport("kernel32")]
        private static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

        [DllImport("kernel32")]
        private static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);

        /// <summary>
        /// Rounds a row of bytes up to a multiple of 4. For example, 101 pixels × 3 channels = 303
        /// bytes; (2424 + 31) / 32 = 76 in integer division, and 76 × 4 = 304.
        /// </summary>
        private int WIDTHBYTES(int bytes)
        {
            return (((bytes * 8) + 31) / 32 * 4);
        }

        /// <summary>
        /// Unmanaged copy of the original pixels; every preview reads it, Cancel copies it back,
        /// FormClosing frees it.
        /// </summary>
        private unsafe byte* Clone = null;
        private Canvas canvas;
        private ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Row length in bytes from WIDTHBYTES; the copy sizes use it, while the native calls are
        /// given canvas.Stride.
        /// </summary>
        private int Stride;
        /// <summary>
        /// Set until Load, so the value changes made while the dialog is set up do not filter.
        /// </summary>
        private bool Busy = true;

        /// <summary>
        /// The caption becomes the form text, which UpdateCanvas compares with "EdgeCanny" to pick
        /// the filter.
        /// </summary>
        public unsafe EdgeCannyDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
        }

        /// <summary>
        /// Reruns the filter on every call from the unchanged original in Clone, so successive
        /// settings never build on each other.
        /// </summary>
        private unsafe void UpdateCanvas()
        {
            if (Busy) return;
            if (ChkPreview.Checked)
            {
                long Freq = 0, StartTimer = 0, StopTimer = 0;
                QueryPerformanceFrequency(ref Freq);
                QueryPerformanceCounter(ref StartTimer);
                // With any other caption no filter runs, and the metrics compare Clone with
                // whatever the canvas already holds.
                if (Text == "EdgeCanny")
                {
                    // The spin boxes are independent, so the smaller one is taken as the low threshold.
                    IM_EdgeCanny(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Sigma.Value * 0.1f, Math.Min(Low.Value, High.Value), Math.Max(Low.Value, High.Value));
                }
                QueryPerformanceCounter(ref StopTimer);

                float PSNR = 0, MSE = 0, Mutual = 0;
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR);
                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out MSE);
                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);
                // Converts counter ticks to milliseconds rounded to two decimals. With Freq
                // 10,000,000 and 123,456 ticks, 123,456,000 / 10,000,000 = 12.3456, shown as
                // 12.35.
                TimeUse.Text = "计算用时: " + Math.Round((double)((StopTimer - StartTimer) * 1000) / Freq, 2).ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + MSE.ToString() + "/  Mutual:" + Mutual.ToString();
            }
            else
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }
            // Pending messages are pumped before and after the repaint so it shows at once; this
            // can also dispatch further control events while the method is still running.
            Application.DoEvents();
            canvas.Refresh();
            Application.DoEvents();
        }

        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            // Once FormClosing has freed and nulled Clone, the click does nothing.
            if (Clone == null) return;
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        private unsafe void EdgeCannyDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK puts the original pixels back before the copy is freed.
            if (DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }
            if (Clone != null)
            {
                Marshal.FreeHGlobal((IntPtr)Clone);
                Clone = null;
            }
        }

        private void EdgeCannyDialog_Load(object sender, EventArgs e)
        {
            // Clearing Busy first lets this call, the first one that is not skipped, filter with
            // the designer's initial values.
            Busy = false;
            UpdateCanvas();
        }

        /// <summary>
        /// The track bar only mirrors into the spin box: setting SigmaUpDown.Value raises its
        /// ValueChanged, which does the filtering. Setting a TrackBar's Value from code raises no
        /// Scroll, so the two handlers do not loop.
        /// </summary>
        private void Sigma_Scroll(object sender, EventArgs e)
        {
            SigmaUpDown.Value = Sigma.Value;
        }

        private void SigmaUpDown_ValueChanged(object sender, EventArgs e)
        {
            Sigma.Value = (int)SigmaUpDown.Value;
            UpdateCanvas();
        }

        private void Low_Scroll(object sender, EventArgs e)
        {
            LowUpDown.Value = Low.Value;
        }

        private void LowUpDown_ValueChanged(object sender, EventArgs e)
        {
            Low.Value = (int)LowUpDown.Value;
            UpdateCanvas();
        }

        private void High_Scroll(object sender, EventArgs e)
        {
            HighUpDown.Value = High.Value;
        }

        private void HighUpDown_ValueChanged(object sender, EventArgs e)
        {
            High.Value = (int)HighUpDown.Value;
            UpdateCanvas();
        }

        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }
    }
}
