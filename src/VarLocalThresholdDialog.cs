/*
 * Previews a native local-variance threshold on a shared canvas. The constructor copies the canvas
 * pixels into unmanaged memory. Each change to the radius, scale or minimum sliders, or to the
 * preview checkbox, calls UpdateCanvas, which thresholds from that copy into the canvas buffer and
 * reports time, PSNR, MSE and mutual information in the status label; with preview off it copies
 * the original back instead. Previews stay off until Load clears Busy. Any close other than OK
 * restores the copy before FormClosing frees it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Local variance threshold: a pixel becomes 255 where it is above its neighbourhood mean by more
    /// than the scale times the neighbourhood standard deviation (never less than the minimum
    /// standard deviation), else 0.
    /// </summary>
    public partial class VarLocalThresholdDialog : Form
    {
        /// <summary>
        /// Block copy of Length bytes from Src to Dest; the snapshot and every restore go through
        /// it.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// Tick counter read on both sides of the threshold call to time only the native work.
        /// </summary>
        [DllImport("kernel32")]
        private static extern bool QueryPerformanceCounter(ref Int64 lpPerformanceCount);

        /// <summary>
        /// Tick rate used to convert the tick difference to milliseconds.
        /// </summary>
        [DllImport("kernel32")]
        private static extern bool QueryPerformanceFrequency(ref Int64 PerformanceFrequency);

        /// <summary>
        /// Radius of the (2 * Radius + 1) square window; 255 where Pixel > Mean + StdDevScale *
        /// max(StdDev, MinStdDev).
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_VarLocalThreshold(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, float StdDevScale, int MinStdDev);

        /// <summary>
        /// Metrics comparing the original copy with the thresholded result, returned through the
        /// out parameter; the int return value is ignored.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);

        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);

        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);

        /// <summary>
        /// Pads a row to a multiple of 4 bytes: 10 pixels at 1 channel gives 10 * 8 + 31 = 111, /
        /// 32 = 3, * 4 = 12 bytes.
        /// </summary>
        private int WIDTHBYTES(int bytes)
        {
            return (((bytes * 8) + 31) / 32 * 4);
        }

        /// <summary>
        /// Set in the constructor and cleared in Load; while set, UpdateCanvas does nothing.
        /// </summary>
        private bool Busy;
        /// <summary>
        /// Null before the constructor allocates it and after FormClosing frees it.
        /// </summary>
        private unsafe byte* Clone = null;
        private Canvas canvas;
        private ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Padded row size for the snapshot copies; the native calls use canvas.Stride.
        /// </summary>
        private int Stride;

        public unsafe VarLocalThresholdDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;
            // Unmanaged copy of the original pixels: every preview reads from it, Cancel and any
            // close other than OK copy it back, FormClosing frees it.
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            // Enough for every padded row of the image.
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
            Busy = true;
        }

        private unsafe void UpdateCanvas()
        {
            // Skips events raised before Load.
            if (Busy) return;
            if (ChkPreview.Checked)
            {
                long Freq = 0, StartTimer = 0, StopTimer = 0;
                QueryPerformanceFrequency(ref Freq);
                QueryPerformanceCounter(ref StartTimer);
                // The scale slider is in hundredths: 20 is 0.2.
                IM_VarLocalThreshold(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, StdDevScale.Value * 0.01f, MinStdDev.Value);
                // The threshold reads the untouched copy each time, so changing a slider never
                // compounds earlier results.
                QueryPerformanceCounter(ref StopTimer);

                float PSNR = 0, MSE = 0, Mutual = 0;
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR);
                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out MSE);
                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);
                // Milliseconds are elapsed ticks * 1000 / frequency, rounded to two decimals.
                TimeUse.Text = "计算用时: " + Math.Round((double)((StopTimer - StartTimer) * 1000) / Freq, 2).ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + MSE.ToString() + "/  Mutual:" + Mutual.ToString();
            }
            else
            {
                // Preview off: the canvas gets the original back.
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }
            // Pumps messages around the repaint so the form keeps handling input while sliders
            // move.
            Application.DoEvents();
            canvas.Refresh();
            Application.DoEvents();
        }

        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            // Nothing to restore after the copy is freed.
            if (Clone == null) return;
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        private unsafe void VarLocalThresholdDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only OK keeps the current canvas contents; cancelling or closing any other way
            // restores the original first.
            if (DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }
            // Freeing and then nulling means the pointer is never freed twice by this check.
            if (Clone != (byte*)0)
            {
                Marshal.FreeHGlobal((IntPtr)Clone);
                Clone = null;
            }
        }

        private void VarLocalThresholdDialog_Load(object sender, EventArgs e)
        {
            // Clears Busy and shows the first preview using the designer defaults.
            Busy = false;
            UpdateCanvas();
        }

        private void Radius_Scroll(object sender, EventArgs e)
        {
            lblRadius.Text = Radius.Value.ToString();
            UpdateCanvas();
        }

        private void StdDevScale_Scroll(object sender, EventArgs e)
        {
            // The label shows the scale with two decimals: slider 135 shows 1.35, and 0 shows
            // 0.00.
            lblStdDevScale.Text = (StdDevScale.Value * 0.01).ToString("0.00");
            UpdateCanvas();
        }

        private void MinStdDev_Scroll(object sender, EventArgs e)
        {
            // The minimum is passed to the native call as a whole number.
            lblMinStdDev.Text = MinStdDev.Value.ToString();
            UpdateCanvas();
        }

        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            // Rerun on toggle: checked filters, unchecked restores.
            UpdateCanvas();
        }
    }
}
