/*
 * Lets the user tune a band-pass filter on the canvas image and preview it live. The constructor
 * copies the canvas pixels into an unmanaged buffer. Every control change calls UpdateCanvas,
 * which filters from that copy into the canvas buffer through the native library and shows timing
 * and quality figures in the status label. Unchecking preview, pressing cancel, or closing without
 * OK copies the saved pixels back, and closing frees the copy.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    public partial class BandPassFilterDialog : Form
    {
        /// <summary>
        /// Set while Load fills the stripe list, so the SelectedIndexChanged event this raises does
        /// not run the filter before setup finishes.
        /// </summary>
        bool Busy;
        Canvas canvas;
        ToolStripStatusLabel TimeUse;
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);
        [DllImport("ImageMaster.dll", EntryPoint = "IM_BandPassFilter", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_BandPassFilter(byte* Src, byte* Dest, int Width, int Height, int Stride, int LargeDelta, int SmallDelta, int Stripes, int ToleranceDia);

        [DllImport("ImageMaster.dll", EntryPoint = "IM_GetPSNR", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);

        [DllImport("ImageMaster.dll", EntryPoint = "IM_GetMutualInfo", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);

        [DllImport("ImageMaster.dll", EntryPoint = "IM_GetSumSquareError", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);


        /// <summary>
        /// Rounds a row length in bytes up to a multiple of four; for example, 10 bytes gives (80 +
        /// 31) / 32 * 4 = 12.
        /// </summary>
        int WIDTHBYTES(int bytes)
        {
            return (((bytes * 8) + 31) / 32 * 4);
        }
        int Stride;
        /// <summary>
        /// Unmanaged copy of the pixels as they were when the dialog opened. The filter always
        /// reads from it, so repeated slider moves do not stack on each other.
        /// </summary>
        private unsafe byte* Clone = null;
        public unsafe BandPassFilterDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            this.canvas = Parent;
            this.Text = Caption;
            TimeUse = Label;
            Stride = WIDTHBYTES(this.canvas.Image.Width * this.canvas.Channel);
            // Sized as the padded row width times the height, the same length used by every later
            // copy back to the canvas.
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, (canvas.Image.Height * Stride));
        }
        private unsafe void UpdateCanvas()
        {
            if (ChkPreview.Checked)
            {
                if (!Busy)
                {
                    System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                    stopwatch.Start();
                    // Slider and list values map in order to the large, small, stripe and
                    // tolerance arguments. The stripe index follows the order in which Load adds
                    // the items: 0 None, 1 Horizontal, 2 Vertical.
                    IM_BandPassFilter(Clone, this.canvas.ImageData, this.canvas.Image.Width, this.canvas.Image.Height, this.canvas.Stride, Sigma.Value, High.Value, CmbStripes.SelectedIndex, C.Value);
                    stopwatch.Stop();

                    // All three metrics compare the saved original with the filtered result, and
                    // only the filter call is timed.
                    float psnr = 0; float mse = 0; float mutual = 0;
                    IM_GetPSNR(Clone, this.canvas.ImageData, this.canvas.Image.Width, this.canvas.Image.Height, this.canvas.Stride, out psnr);
                    IM_GetSumSquareError(Clone, this.canvas.ImageData, this.canvas.Image.Width, this.canvas.Image.Height, this.canvas.Stride, out mse);
                    IM_GetMutualInfo(Clone, this.canvas.ImageData, this.canvas.Image.Width, this.canvas.Image.Height, this.canvas.Stride, out mutual);
                    TimeUse.Text = "计算用时: " + stopwatch.ElapsedMilliseconds.ToString() + "ms" + "/  PSNR: " + psnr.ToString() + "/  MSE:" + mse.ToString() + "/  Mutual:" + mutual.ToString();
                }
            }
            else
            {
                // With preview off, the canvas goes back to showing the original pixels.
                CopyMemory(this.canvas.ImageData, Clone, (canvas.Image.Height * Stride));
            }
            Application.DoEvents();
            this.canvas.Refresh();
            Application.DoEvents();
        }
        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            // Clone is null once the form has closed, so a later click does nothing.
            if (Clone == null) return;
            CopyMemory(this.canvas.ImageData, Clone, (canvas.Image.Height * Stride));
            canvas.Refresh();
        }

        private unsafe void HazeRemovalBasedOnDarkChannelPriorDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK restores the saved pixels. This must come before the free
            // below, which releases the memory the copy reads from.
            if (this.DialogResult != DialogResult.OK)
            {
                CopyMemory(this.canvas.ImageData, Clone, (canvas.Image.Height * Stride));
                canvas.Refresh();
            }
            if ((IntPtr)Clone != IntPtr.Zero)
            {
                Marshal.FreeHGlobal((IntPtr)Clone);
            }
            // Setting the pointer to null makes the cancel handler's guard skip its copy.
            Clone = null;
        }

        private void HazeRemovalBasedOnDarkChannelPriorDialog_Load(object sender, EventArgs e)
        {
            Busy = true;
            CmbStripes.Items.Add("None");
            CmbStripes.Items.Add("Horizontal");
            CmbStripes.Items.Add("Vertical");
            // Setting the index raises SelectedIndexChanged while Busy is true, so the filter runs
            // only in the explicit call after Busy is cleared.
            CmbStripes.SelectedIndex = 0;
            Busy = false;
            this.UpdateCanvas();
        }

        /// <summary>
        /// Each slider handler shows its new value in the matching label and then reruns the
        /// preview.
        /// </summary>
        private void Sigma_Scroll(object sender, EventArgs e)
        {
            lblLarge.Text = Sigma.Value.ToString();
            UpdateCanvas();
        }

        private void High_Scroll(object sender, EventArgs e)
        {
            lblsmall.Text = High.Value.ToString();
            UpdateCanvas();
        }

        private void C_Scroll(object sender, EventArgs e)
        {
            lbltolerance.Text = C.Value.ToString();
            UpdateCanvas();
        }

        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        private void CmbStripes_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }
    }
}
