/*
 * Binarises the canvas in place with a native routine, picking Niblack or Wellner by the caption
 * passed in. The constructor copies the original pixels into an unmanaged buffer. Each change of
 * radius, K/threshold or the preview box runs UpdateCanvas, which filters from that copy into the
 * canvas and reports time, PSNR, MSE and mutual information against it. Busy keeps setup changes
 * from filtering until Load. Closing with anything but OK copies the original back, and the copy
 * is freed then.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Local adaptive binarisation; the caption picks the rule: "Niblack局部二值" (mean + K * standard
    /// deviation over a window, K in percent) or "Wellner局部二值" (a moving average along the
    /// rows, Threshold percent darker gives black). The result holds only 0 and 255.
    /// </summary>
    public partial class LocalBinaryDialog : Form
    {
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_NiblackAdaptiveThresholding(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, float K);

        /// <summary>
        /// The moving average spans 2 * Radius + 1 pixels; Threshold is in percent (Wellner used 15).
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_WellnerAdaptiveThresholding(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);

        [DllImport("kernel32")]
        private static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

        [DllImport("kernel32")]
        private static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);

        /// <summary>
        /// Rounds a row of bytes up to a multiple of four: a 101-pixel 3-channel row is 303 bytes,
        /// and (2424 + 31) / 32 * 4 = 304.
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
        /// Row length computed here from width and channels; the copies use it, while the native
        /// calls get canvas.Stride.
        /// </summary>
        private int Stride;
        /// <summary>
        /// Set until Load, so the value changes made while the dialog is set up do not filter.
        /// </summary>
        private bool Busy = true;

        public unsafe LocalBinaryDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            // Holds Height * Stride bytes, the whole canvas, so each filter pass can start from
            // the untouched image.
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);

            if (Caption == "Wellner局部二值")
            {
                // Wellner's window is about an eighth of the width.
                label2.Text = "阈值(%)：";
                // The default radius is width / 16 clamped to 1..255: a 1600-pixel image gives
                // 100, a 5000-pixel one 255.
                SetRange(Radius, RadiusUpDown, 1, 255, Math.Max(1, Math.Min(255, canvas.Image.Width / 16)));
                // The designer's K range of -100..100 becomes 0..100 percent here, starting at 15.
                SetRange(Threshold, ThresholdUpDown, 0, 100, 15);
            }
        }

        /// <summary>
        /// The track bar first, so the spin box's ValueChanged (which sets the bar) stays in range.
        /// </summary>
        private void SetRange(TrackBar Bar, NumericUpDown UpDown, int Min, int Max, int Value)
        {
            Bar.Maximum = Max;
            Bar.Minimum = Min;
            Bar.Value = Value;
            UpDown.Maximum = Max;
            UpDown.Minimum = Min;
            // Setting the spin box raises ValueChanged, which copies the value to the bar and
            // calls UpdateCanvas; in the constructor Busy is still set, so nothing is filtered.
            UpDown.Value = Value;
        }

        private unsafe void UpdateCanvas()
        {
            if (Busy) return;
            if (ChkPreview.Checked)
            {
                long Freq = 0, StartTimer = 0, StopTimer = 0;
                QueryPerformanceFrequency(ref Freq);
                QueryPerformanceCounter(ref StartTimer);
                if (Text == "Niblack局部二值")
                {
                    // The bar holds K in percent: the default -20 is passed as -0.2.
                    IM_NiblackAdaptiveThresholding(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Threshold.Value * 0.01f);
                }
                else if (Text == "Wellner局部二值")
                {
                    IM_WellnerAdaptiveThresholding(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, Threshold.Value);
                }
                QueryPerformanceCounter(ref StopTimer);

                float PSNR = 0, MSE = 0, Mutual = 0;
                // All three measures compare the untouched copy with the binarised result now in
                // the canvas.
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR);
                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out MSE);
                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);
                // Counter ticks become milliseconds rounded to two places: 123456 ticks at a
                // frequency of 10,000,000 give 12.35 ms.
                TimeUse.Text = "计算用时: " + Math.Round((double)((StopTimer - StartTimer) * 1000) / Freq, 2).ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + MSE.ToString() + "/  Mutual:" + Mutual.ToString();
            }
            else
            {
                // With preview off, the canvas shows the original again.
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }
            // Messages waiting in the queue are handled before and after the canvas repaints.
            Application.DoEvents();
            canvas.Refresh();
            Application.DoEvents();
        }

        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            if (Clone == null) return;
            // Restores the original at once and repaints; with no Clone left there is nothing to
            // restore.
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        private unsafe void LocalBinaryDialog_FormClosing(object sender, FormClosingEventArgs e)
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
                // Cleared so the null checks in Cancel and here see that the copy is gone.
                Clone = null;
            }
        }

        private void LocalBinaryDialog_Load(object sender, EventArgs e)
        {
            // From here on value changes filter; this call shows the first preview with the
            // defaults.
            Busy = false;
            UpdateCanvas();
        }

        private void Radius_Scroll(object sender, EventArgs e)
        {
            // The bar only moves the spin box; the spin box's ValueChanged sets the bar back and
            // redraws, so each change is filtered once.
            RadiusUpDown.Value = Radius.Value;
        }

        private void RadiusUpDown_ValueChanged(object sender, EventArgs e)
        {
            Radius.Value = (int)RadiusUpDown.Value;
            UpdateCanvas();
        }

        private void Threshold_Scroll(object sender, EventArgs e)
        {
            ThresholdUpDown.Value = Threshold.Value;
        }

        private void ThresholdUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Both bar and spin box end up here, so typing a value and dragging the bar take the
            // same path.
            Threshold.Value = (int)ThresholdUpDown.Value;
            UpdateCanvas();
        }

        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            // Turning preview off shows the original; turning it on filters again with the current
            // values.
            UpdateCanvas();
        }
    }
}
