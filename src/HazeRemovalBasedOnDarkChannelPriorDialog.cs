/*
 * Previews dark-channel haze removal on the canvas image through a native library while keeping an
 * unmanaged copy of the original pixels. The constructor snapshots the canvas pixels into Clone.
 * Every parameter change, the Load event and the preview checkbox call UpdateCanvas, which either
 * filters from Clone into the canvas and reports timing and quality figures, or copies Clone back
 * unchanged. When the dialog closes without OK the original pixels are restored, and the snapshot
 * is always freed during FormClosing.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace Demo
{
    public partial class HazeRemovalBasedOnDarkChannelPriorDialog : Form
    {
        /// <summary>
        /// 内存复制函数
        /// </summary>
        /// <param name="Dest">目标</param>
        /// <param name="Src">源地址</param>
        /// <param name="Length">数据长度</param>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// Native filter that reads Src and writes Dest; UpdateCanvas always passes the untouched
        /// snapshot as Src, so repeated previews never compound.
        /// </summary>
        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int IM_HazeRemovalBasedOnDarkChannelPrior(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride, int BlockSize = 5, int GuideRadius = 20, int MaxAtom = 220, float Omega = 0.9f, float T0 = 0.1f, float Gamma = 0.9f);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);
        /// <summary>
        /// Rounds a row byte count up to a multiple of 4. For example, 1001 bytes gives (8008 + 31)
        /// / 32 * 4 = 251 * 4 = 1004.
        /// </summary>
        private int WIDTHBYTES(int bytes)
        {
            return (((bytes * 8) + 31) / 32 * 4);
        }

        /// <summary>
        /// Unmanaged snapshot of the original pixels, sized Height * Stride. It is owned by this
        /// dialog and freed in FormClosing.
        /// </summary>
        private unsafe byte* Clone = null;
        private Canvas canvas;
        private ToolStripStatusLabel TimeUse;
        private int Stride;

        public unsafe HazeRemovalBasedOnDarkChannelPriorDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;

            // Row size is derived from the width and channel count; the snapshot and every restore
            // copy use Height times this value.
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
           
            // The snapshot must be taken before any preview runs, because the filter overwrites
            // the canvas pixels in place.
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
        }

        /// <summary>
        /// 进行去雾处理
        /// </summary>
        private unsafe void UpdateCanvas()
        {
            if (ChkPreview.Checked)
            {
                Stopwatch stopwatch = new Stopwatch();
                stopwatch.Start();
                // Slider values are integers scaled by 0.01, so Omega 90 becomes 0.9 and T0 10
                // becomes 0.1. The guide radius is four times the block size, giving 40 for the
                // default of 10.
                IM_HazeRemovalBasedOnDarkChannelPrior((IntPtr)Clone, (IntPtr)canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, BlockSize.Value, BlockSize.Value * 4, MaxAtom.Value, Omega.Value * 0.01f, T0.Value * 0.01f, Gamma.Value * 0.01f);
                stopwatch.Stop();
                float PSNR = 0, SSE=0, Mut = 0;
                // The three metrics compare the original snapshot with the filtered result now
                // held in the canvas.
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR);
                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out SSE);
                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mut);
                TimeUse.Text = "计算用时: " + stopwatch.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + SSE.ToString() + "/  Mutual:" + Mut.ToString();
            }
            else
            {
                // With preview off, the canvas shows the original image again.
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }
            // DoEvents is called around the repaint so pending window messages are handled before
            // and after it.
            Application.DoEvents();
            canvas.Refresh();
            Application.DoEvents();
        }

        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            // Clone is null once FormClosing has freed it, so there is nothing left to restore.
            if (Clone == null) return;
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        private unsafe void HazeRemovalBasedOnDarkChannelPriorDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any result other than OK, such as Cancel or the window's close box, discards the
            // preview.
            if (DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }
            if (Clone != (byte*)0)
            {
                Marshal.FreeHGlobal((IntPtr)Clone);
            }
            // Resetting the pointer lets the null checks skip the freed memory.
            Clone = null;
        }

        private void BlockSize_Scroll(object sender, EventArgs e)
        {
            // Setting the up-down value raises its ValueChanged event, which reruns the filter, so
            // Scroll itself does not call UpdateCanvas.
            BlockSizeUpDown.Value = BlockSize.Value;
        }

        private void BlockSizeUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Setting TrackBar.Value from code does not raise Scroll, so the two controls do not
            // update each other endlessly.
            BlockSize.Value = (int)BlockSizeUpDown.Value;
            UpdateCanvas();
        }

        private void MaxAtom_Scroll(object sender, EventArgs e)
        {
            MaxAtomUpDown.Value = MaxAtom.Value;
        }

        private void MaxAtomUpDown_ValueChanged(object sender, EventArgs e)
        {
            MaxAtom.Value = (int)MaxAtomUpDown.Value;
            UpdateCanvas();
        }

        private void Omega_Scroll(object sender, EventArgs e)
        {
            OmegaUpDown.Value = Omega.Value;
        }

        private void OmegaUpDown_ValueChanged(object sender, EventArgs e)
        {
            Omega.Value = (int)OmegaUpDown.Value;
            UpdateCanvas();
        }

        private void T0_Scroll(object sender, EventArgs e)
        {
            T0UpDown.Value = T0.Value;
        }

        private void T0UpDown_ValueChanged(object sender, EventArgs e)
        {
            T0.Value = (int)T0UpDown.Value;
            UpdateCanvas();
        }

        private void Gamma_Scroll(object sender, EventArgs e)
        {
            GammaUpDown.Value = Gamma.Value;
        }

        private void GammaUpDown_ValueChanged(object sender, EventArgs e)
        {
            Gamma.Value = (int)GammaUpDown.Value;
            UpdateCanvas();
        }

        private void HazeRemovalBasedOnDarkChannelPriorDialog_Load(object sender, EventArgs e)
        {
            // Runs the filter once so the dialog opens already previewing the default settings.
            UpdateCanvas();
        }

        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            // Turning preview on reapplies the filter, and turning it off restores the original
            // image.
            UpdateCanvas();
        }
    }
}
