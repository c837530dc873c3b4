using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// Laplacian pyramid fusion of the canvas with a second image the user opens, brought to the
    /// canvas size and format. "LaplacePyramidFusion" keeps at every level the stronger detail of
    /// the two; "LaplacePyramidFusionWithMask" also opens a mask (white shows the canvas, black
    /// the second image) and blends the two through it over every scale.
    /// </summary>
    public partial class LaplacePyramidFusionDialog : Form
    {
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// Src1, Src2 and Dest share Width, Height and Stride; Levels counts the pyramid levels.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_LaplacePyramidFusion(byte* Src1, byte* Src2, byte* Dest, int Width, int Height, int Stride, int Levels);

        /// <summary>
        /// The mask has the images' size and format too, weighting channel by channel (255 is all
        /// Src1, 0 all Src2).
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_LaplacePyramidFusionWithMask(byte* Src1, byte* Src2, byte* Mask, byte* Dest, int Width, int Height, int Stride, int Levels);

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
        /// Unmanaged copies, Height * Stride bytes each: the original canvas pixels, and the second
        /// image and the mask in the canvas's size and format (null until opened). FormClosing
        /// frees them.
        /// </summary>
        private unsafe byte* Clone = null;
        private unsafe byte* Second = null;
        private unsafe byte* Mask = null;
        private Canvas canvas;
        private ToolStripStatusLabel TimeUse;
        private int Stride;
        private bool Busy = true;

        public unsafe LaplacePyramidFusionDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
            // Only the masked fusion needs the mask row.
            lblMask.Visible = TxtMask.Visible = CmdMask.Visible = Caption == "LaplacePyramidFusionWithMask";
        }

        /// <summary>
        /// Reads an image file into a new unmanaged buffer of the canvas's size and format (Height *
        /// Stride bytes): scaled to the canvas size when it differs, turned to gray (0.299 R + 0.587
        /// G + 0.114 B) for an 8-bit canvas. Returns null when the file cannot be read.
        /// </summary>
        private unsafe byte* LoadImage(string FileName)
        {
            int Width = canvas.Image.Width, Height = canvas.Image.Height;
            Bitmap File;
            try
            {
                File = (Bitmap)Image.FromFile(FileName);
            }
            catch (Exception)
            {
                MessageBox.Show("无法打开图像: " + FileName);
                return null;
            }
            // A file already of the canvas's size and format is copied as it is; any other goes
            // through a 24-bit (32-bit for a 4-channel canvas) bitmap of the canvas size.
            Bitmap Sized = File;
            if (File.Width != Width || File.Height != Height || File.PixelFormat != canvas.Image.PixelFormat)
            {
                Sized = new Bitmap(Width, Height, canvas.Channel == 4 ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
                using (Graphics G = Graphics.FromImage(Sized))
                {
                    G.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    G.PixelOffsetMode = PixelOffsetMode.HighQuality;
                    G.DrawImage(File, new Rectangle(0, 0, Width, Height));
                }
            }
            BitmapData Data = Sized.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.ReadOnly, Sized.PixelFormat);
            byte* Buffer = (byte*)Marshal.AllocHGlobal(Height * Stride);
            int BytesPerPixel = Image.GetPixelFormatSize(Sized.PixelFormat) / 8;
            for (int Y = 0; Y < Height; Y++)
            {
                byte* From = (byte*)Data.Scan0 + Y * Data.Stride;
                byte* To = Buffer + Y * Stride;
                if (BytesPerPixel == canvas.Channel)
                {
                    CopyMemory(To, From, Width * BytesPerPixel);
                }
                else
                {
                    // 8-bit canvas, colour file: gray levels.
                    for (int X = 0; X < Width; X++, From += BytesPerPixel)
                    {
                        To[X] = (byte)((From[2] * 299 + From[1] * 587 + From[0] * 114 + 500) / 1000);
                    }
                }
            }
            Sized.UnlockBits(Data);
            if (Sized != File) Sized.Dispose();
            // FromFile keeps the file open until the bitmap is disposed.
            File.Dispose();
            return Buffer;
        }

        /// <summary>
        /// Opens FileName as the second image (or the mask) and shows the fusion.
        /// </summary>
        private unsafe void OpenImage(string FileName, bool IsMask)
        {
            byte* Buffer = LoadImage(FileName);
            if (Buffer == null) return;
            if (IsMask)
            {
                if (Mask != null) Marshal.FreeHGlobal((IntPtr)Mask);
                Mask = Buffer;
                TxtMask.Text = FileName;
            }
            else
            {
                if (Second != null) Marshal.FreeHGlobal((IntPtr)Second);
                Second = Buffer;
                TxtImage.Text = FileName;
            }
            UpdateCanvas();
        }

        private unsafe void UpdateCanvas()
        {
            if (Busy) return;
            bool WithMask = Text == "LaplacePyramidFusionWithMask";
            // Until the images it needs are opened, the canvas shows the original.
            if (ChkPreview.Checked && Second != null && (!WithMask || Mask != null))
            {
                long Freq = 0, StartTimer = 0, StopTimer = 0;
                QueryPerformanceFrequency(ref Freq);
                QueryPerformanceCounter(ref StartTimer);
                if (WithMask)
                {
                    IM_LaplacePyramidFusionWithMask(Clone, Second, Mask, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Level.Value);
                }
                else if (Text == "LaplacePyramidFusion")
                {
                    IM_LaplacePyramidFusion(Clone, Second, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Level.Value);
                }
                QueryPerformanceCounter(ref StopTimer);

                float PSNR = 0, MSE = 0, Mutual = 0;
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR);
                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out MSE);
                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);
                TimeUse.Text = "计算用时: " + Math.Round((double)((StopTimer - StartTimer) * 1000) / Freq, 2).ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + MSE.ToString() + "/  Mutual:" + Mutual.ToString();
            }
            else
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }
            Application.DoEvents();
            canvas.Refresh();
            Application.DoEvents();
        }

        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            if (Clone == null) return;
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        private unsafe void LaplacePyramidFusionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK puts the original pixels back before the copies are freed.
            if (DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }
            if (Clone != null) Marshal.FreeHGlobal((IntPtr)Clone);
            if (Second != null) Marshal.FreeHGlobal((IntPtr)Second);
            if (Mask != null) Marshal.FreeHGlobal((IntPtr)Mask);
            Clone = Second = Mask = null;
        }

        private void LaplacePyramidFusionDialog_Load(object sender, EventArgs e)
        {
            Busy = false;
            UpdateCanvas();
        }

        private void CmdImage_Click(object sender, EventArgs e)
        {
            ChooseFile(false);
        }

        private void CmdMask_Click(object sender, EventArgs e)
        {
            ChooseFile(true);
        }

        private void ChooseFile(bool IsMask)
        {
            OpenFileDialog Dlg = new OpenFileDialog();
            Dlg.Filter = "All files(*.*) |*.*|Bitmap files (*.Bitmap)|*.Bmp|Jpeg files (*.jpg)|*.jpg|Png files (*.png)|*.png";
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                OpenImage(Dlg.FileName, IsMask);
            }
            Dlg.Dispose();
        }

        private void Level_Scroll(object sender, EventArgs e)
        {
            LevelUpDown.Value = Level.Value;
        }

        private void LevelUpDown_ValueChanged(object sender, EventArgs e)
        {
            Level.Value = (int)LevelUpDown.Value;
            UpdateCanvas();
        }

        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }
    }
}
