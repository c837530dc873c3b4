using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// 旋转和缩放: turns the image by an angle and scales it around its centre. The result is as
    /// large as the turned, scaled picture, so the canvas gets a new bitmap of that size; the
    /// corners the source does not cover get the fill colour.
    /// </summary>
    public partial class RotateDialog : Form
    {
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// The fill colour is passed as separate channel values in Blue, Green, Red, Alpha order.
        /// Source and destination sizes and strides are independent, so Dest is sized from DstW,
        /// DstH and DstScan. InterpolationMode 1 is bilinear; EdgeBehavior 0 fills the uncovered
        /// area with the colour.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_RotateAndResample(byte* Src, byte* Dest, int SrcW, int SrcH, int SrcScan, int DstW, int DstH, int DstScan, float Angle, float ZoomX, float ZoomY, int CenterX, int CenterY, int OffsetX, int OffsetY, int Blue, int Green, int Red, int Alpha, int InterpolationMode, int EdgeBehavior);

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

        private int WIDTHBYTES(int bytes)
        {
            return (((bytes * 8) + 31) / 32 * 4);
        }

        /// <summary>
        /// Unmanaged copy of the original pixels (SrcHeight * Stride bytes); every preview turns
        /// it into the canvas, and Cancel builds the original bitmap back from it.
        /// </summary>
        private unsafe byte* Clone = null;
        private Canvas canvas;
        private ToolStripStatusLabel TimeUse;
        private int Stride, SrcWidth, SrcHeight;
        private PixelFormat SrcFormat;
        /// <summary>
        /// Set until Load, so value changes made while the form is built do not run the filter.
        /// </summary>
        private bool Busy = true;

        public unsafe RotateDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;
            SrcWidth = canvas.Image.Width;
            SrcHeight = canvas.Image.Height;
            SrcFormat = canvas.Image.PixelFormat;
            Stride = WIDTHBYTES(SrcWidth * canvas.Channel);
            Clone = (byte*)Marshal.AllocHGlobal(SrcHeight * Stride);
            CopyMemory(Clone, Parent.ImageData, SrcHeight * Stride);
        }

        /// <summary>
        /// Gives the canvas a new blank bitmap of the source's format when its size is not Width x
        /// Height already; an 8-bit one gets the gray palette, as FrmMain does.
        /// </summary>
        private void SetCanvasSize(int Width, int Height)
        {
            if (canvas.Image.Width == Width && canvas.Image.Height == Height) return;
            Bitmap Bmp = new Bitmap(Width, Height, SrcFormat);
            if (SrcFormat == PixelFormat.Format8bppIndexed)
            {
                ColorPalette Pal = Bmp.Palette;
                for (int i = 0; i < Pal.Entries.Length; i++)
                {
                    Pal.Entries[i] = Color.FromArgb(255, i, i, i);
                }
                Bmp.Palette = Pal;
            }
            canvas.Image = Bmp;
        }

        /// <summary>
        /// Puts the original image back: its size, then its pixels.
        /// </summary>
        private unsafe void Restore()
        {
            SetCanvasSize(SrcWidth, SrcHeight);
            CopyMemory(canvas.ImageData, Clone, SrcHeight * Stride);
            canvas.Refresh();
        }

        private unsafe void UpdateCanvas()
        {
            if (Busy) return;
            if (ChkPreview.Checked)
            {
                float Degrees = (float)AngleUpDown.Value;
                float Scale = (float)ZoomUpDown.Value / 100f;
                // The bounding box of the turned, scaled source: for 90 degrees a 32 x 24 image
                // becomes 24 x 32. The small margin keeps rounding noise (cos 90 is 6e-17, not 0)
                // from adding a column.
                double Rad = Degrees * Math.PI / 180, Cos = Math.Abs(Math.Cos(Rad)), Sin = Math.Abs(Math.Sin(Rad));
                int DstW = Math.Max(1, (int)Math.Ceiling((SrcWidth * Cos + SrcHeight * Sin) * Scale - 0.001));
                int DstH = Math.Max(1, (int)Math.Ceiling((SrcWidth * Sin + SrcHeight * Cos) * Scale - 0.001));
                SetCanvasSize(DstW, DstH);
                Color Fill = PnlColor.BackColor;

                long Freq = 0, StartTimer = 0, StopTimer = 0;
                QueryPerformanceFrequency(ref Freq);
                QueryPerformanceCounter(ref StartTimer);
                // The source centre lands on the destination centre.
                IM_RotateAndResample(Clone, canvas.ImageData, SrcWidth, SrcHeight, Stride, DstW, DstH, canvas.Stride, Degrees, Scale, Scale,
                    SrcWidth / 2, SrcHeight / 2, DstW / 2, DstH / 2, Fill.B, Fill.G, Fill.R, Fill.A, 1, 0);
                QueryPerformanceCounter(ref StopTimer);

                TimeUse.Text = "计算用时: " + Math.Round((double)((StopTimer - StartTimer) * 1000) / Freq, 2).ToString() + "ms";
                // The measures compare pixel for pixel, so they mean something only when the
                // result has the source's size.
                if (DstW == SrcWidth && DstH == SrcHeight)
                {
                    float PSNR = 0, MSE = 0, Mutual = 0;
                    IM_GetPSNR(Clone, canvas.ImageData, SrcWidth, SrcHeight, Stride, out PSNR);
                    IM_GetSumSquareError(Clone, canvas.ImageData, SrcWidth, SrcHeight, Stride, out MSE);
                    IM_GetMutualInfo(Clone, canvas.ImageData, SrcWidth, SrcHeight, Stride, out Mutual);
                    TimeUse.Text += "/  PSNR: " + PSNR.ToString() + "/  MSE:" + MSE.ToString() + "/  Mutual:" + Mutual.ToString();
                }
                canvas.Refresh();
            }
            else
            {
                Restore();
            }
        }

        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            if (Clone == null) return;
            Restore();
        }

        private unsafe void RotateDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK, the title-bar close too, sets back the original image.
            if (DialogResult != DialogResult.OK)
            {
                Restore();
            }
            if (Clone != null)
            {
                Marshal.FreeHGlobal((IntPtr)Clone);
                Clone = null;
            }
        }

        private void RotateDialog_Load(object sender, EventArgs e)
        {
            Busy = false;
            UpdateCanvas();
        }

        private void Angle_Scroll(object sender, EventArgs e)
        {
            AngleUpDown.Value = Angle.Value;
        }

        private void AngleUpDown_ValueChanged(object sender, EventArgs e)
        {
            Angle.Value = (int)AngleUpDown.Value;
            UpdateCanvas();
        }

        private void Zoom_Scroll(object sender, EventArgs e)
        {
            ZoomUpDown.Value = Zoom.Value;
        }

        private void ZoomUpDown_ValueChanged(object sender, EventArgs e)
        {
            Zoom.Value = (int)ZoomUpDown.Value;
            UpdateCanvas();
        }

        private void CmdColor_Click(object sender, EventArgs e)
        {
            ColorDialog Dlg = new ColorDialog();
            Dlg.Color = PnlColor.BackColor;
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                PnlColor.BackColor = Dlg.Color;
                UpdateCanvas();
            }
            Dlg.Dispose();
        }

        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }
    }
}
