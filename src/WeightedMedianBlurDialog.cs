/*
 * Previews one of two native edge-preserving filters on the main canvas and reports how far the
 * result is from the original. The constructor copies the canvas pixels into an unmanaged buffer
 * and gives the two slider and spin-box pairs ranges chosen by the caption. Every later value
 * change or preview toggle goes through UpdateCanvas, which either filters from that copy into the
 * canvas or copies the copy back when preview is off. Each run starts from the copy, so filters
 * never stack. Closing with anything but OK restores the copy into the canvas, and the buffer is
 * freed on close.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Edge-preserving smoothing with a spatial and a range parameter; the caption picks the
    /// filter: "分离的双边滤波" (separable bilateral filter: radius and colour-difference sigma) or
    /// "Domain Transform Filter" (SigmaS in pixels and SigmaR in gray levels).
    /// </summary>
    public partial class WeightedMedianBlurDialog : Form
    {
        /// <summary>
        /// Copies Length bytes from Src to Dest; used both to take the original and to put it back.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// Radius comes from the Spatial bar and SigmaRange from the Range bar, an int widened to
        /// float.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_SeparableBilateralFilter(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, float SigmaRange);

        /// <summary>
        /// Recursive domain transform filter; Iterations horizontal and vertical passes (3 is the
        /// usual choice).
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_DomainTransformFilter(byte* Src, byte* Dest, int Width, int Height, int Stride, float SigmaS, float SigmaR, int Iterations);

        /// <summary>
        /// Each metric call compares the untouched copy with the filtered canvas and returns its
        /// result through the out parameter; the returned int is not read.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);

        /// <summary>
        /// Its output appears in the status text under the label MSE.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);

        /// <summary>
        /// Elapsed milliseconds are (stop - start) * 1000 / frequency.
        /// </summary>
        [DllImport("kernel32")]
        private static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

        [DllImport("kernel32")]
        private static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);

        private int WIDTHBYTES(int bytes)
        {
            // Rounds a row up to whole 32-bit words: 10 pixels of 3 channels are 30 bytes, 240
            // bits, (240 + 31) / 32 = 8 words, 32 bytes.
            return (((bytes * 8) + 31) / 32 * 4);
        }

        /// <summary>
        /// Unmanaged copy of the original pixels; every preview reads it, Cancel copies it back,
        /// FormClosing frees it.
        /// </summary>
        private unsafe byte* Clone = null;
        /// <summary>
        /// Target of every filter run and every restore; its ImageData is written in place.
        /// </summary>
        private Canvas canvas;
        /// <summary>
        /// Receives the timing and the three metrics.
        /// </summary>
        private ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Sizes and copies Clone, while the native calls step through Clone with canvas.Stride, so
        /// the two must agree for those reads to stay inside the buffer.
        /// </summary>
        private int Stride;
        /// <summary>
        /// Set until Load, so the value changes made while the dialog is set up do not filter.
        /// </summary>
        private bool Busy = true;

        /// <summary>
        /// The caption is compared as exact text, both here for the control ranges and in
        /// UpdateCanvas for the filter.
        /// </summary>
        public unsafe WeightedMedianBlurDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            // The controls exist only after this call, so it runs before the labels and ranges are
            // set.
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            // Height * Stride bytes, the whole padded image; freed only in FormClosing.
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);

            // Any other caption gets the bilateral ranges, but UpdateCanvas filters only for the
            // two exact captions.
            if (Caption == "Domain Transform Filter")
            {
                label1.Text = "SigmaS：";
                label2.Text = "SigmaR：";
                // SigmaS runs from 1 to 200 and starts at 20; SigmaR runs from 1 to 255 and starts
                // at 40. The ValueChanged events this fires do nothing yet, because Busy is still
                // set.
                SetRange(Spatial, SpatialUpDown, 1, 200, 20);
                SetRange(Range, RangeUpDown, 1, 255, 40);
            }
            else
            {
                // Radius runs from 1 to 50 and starts at 5; the colour sigma runs from 1 to 255
                // and starts at 30.
                SetRange(Spatial, SpatialUpDown, 1, 50, 5);
                SetRange(Range, RangeUpDown, 1, 255, 30);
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
            // Set last, because its ValueChanged handler writes the value back into the bar, which
            // already has its new range and value by then.
            UpDown.Value = Value;
        }

        /// <summary>
        /// Every call either recomputes the whole preview from Clone or restores Clone; nothing
        /// carries over from the previous run.
        /// </summary>
        private unsafe void UpdateCanvas()
        {
            // Until Load clears Busy, this skips everything, including restore and repaint.
            if (Busy) return;
            if (ChkPreview.Checked)
            {
                long Freq = 0, StartTimer = 0, StopTimer = 0;
                QueryPerformanceFrequency(ref Freq);
                // Only the filter call lies between the two counter reads, so the metric calls are
                // not timed.
                QueryPerformanceCounter(ref StartTimer);
                if (Text == "分离的双边滤波")
                {
                    IM_SeparableBilateralFilter(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Spatial.Value, Range.Value);
                }
                else if (Text == "Domain Transform Filter")
                {
                    // Always three iterations; SigmaS and SigmaR are the bar values converted to
                    // float.
                    IM_DomainTransformFilter(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Spatial.Value, Range.Value, 3);
                }
                QueryPerformanceCounter(ref StopTimer);

                // These zeros stand until the native calls write their results.
                float PSNR = 0, MSE = 0, Mutual = 0;
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR);
                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out MSE);
                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);
                // With a frequency of 10,000,000 and 25,000 counts between the reads, the time is
                // 25,000 * 1000 / 10,000,000 = 2.5 ms, rounded to two places.
                TimeUse.Text = "计算用时: " + Math.Round((double)((StopTimer - StartTimer) * 1000) / Freq, 2).ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + MSE.ToString() + "/  Mutual:" + Mutual.ToString();
            }
            else
            {
                // With preview off, the untouched image is shown.
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }
            // Pending window messages are processed both before and after the synchronous repaint.
            Application.DoEvents();
            canvas.Refresh();
            Application.DoEvents();
        }

        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            // FormClosing sets Clone to null after freeing it, so a click after that copies
            // nothing.
            if (Clone == null) return;
            // Restores the original pixels and repaints; the slider values are left as they are.
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        private unsafe void WeightedMedianBlurDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK puts the original pixels back before the copy is freed.
            if (DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }
            if (Clone != null)
            {
                // Set to null right after freeing, so the Cancel handler's guard sees the buffer
                // is gone.
                Marshal.FreeHGlobal((IntPtr)Clone);
                Clone = null;
            }
        }

        /// <summary>
        /// Load is the first point where filtering is allowed, so the dialog opens already showing
        /// a preview with the default values.
        /// </summary>
        private void WeightedMedianBlurDialog_Load(object sender, EventArgs e)
        {
            Busy = false;
            UpdateCanvas();
        }

        private void Spatial_Scroll(object sender, EventArgs e)
        {
            // Only the spin box is set here; its ValueChanged handler then runs the filter, so
            // each scroll step filters once.
            SpatialUpDown.Value = Spatial.Value;
        }

        private void SpatialUpDown_ValueChanged(object sender, EventArgs e)
        {
            // SetRange gives the spin box and the bar the same range, so the cast value is a valid
            // bar value.
            Spatial.Value = (int)SpatialUpDown.Value;
            UpdateCanvas();
        }

        private void Range_Scroll(object sender, EventArgs e)
        {
            // Same hand-off as for the spatial pair.
            RangeUpDown.Value = Range.Value;
        }

        private void RangeUpDown_ValueChanged(object sender, EventArgs e)
        {
            Range.Value = (int)RangeUpDown.Value;
            UpdateCanvas();
        }

        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            // Checking reruns the filter; unchecking puts the original back.
            UpdateCanvas();
        }
    }
}
