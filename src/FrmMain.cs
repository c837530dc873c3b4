/*
 * Runs the main window of an image-processing demo. It loads a picture into the Canvas control,
 * converts it between 1, 3 and 4 channels, saves it, zooms and scrolls it, and runs functions
 * exported by ImageMaster.dll on the canvas's pixel buffer. Each command in the last region first
 * checks MainCanvas.Image for null, then works through the canvas's ImageData pointer, Stride and
 * Channel. Commands that keep the size pass the same buffer as source and destination and repaint
 * with Refresh, and commands that change the size go through TransformToNewBitmap. The remaining
 * commands open a dialog that receives the canvas and the TimeUse label.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Demo
{
    /// <summary>
    /// 传给IM_BitBlt的图像描述：宽、高、跨度、通道数和像素数据指针，字段顺序与原生定义一致。
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct IM_Bitmap
    {
        /// <summary>
        /// Number of pixel columns. Together with Height it bounds the area the native routine may
        /// touch; MenuBitBlt fills it from the canvas image.
        /// </summary>
        public int Width;
        /// <summary>
        /// Number of pixel rows, counted from the row that Data points at.
        /// </summary>
        public int Height;
        /// <summary>
        /// Bytes from the start of one row to the start of the next, which can exceed Width times
        /// Channel because of row padding. For example, a 24-bit GDI+ bitmap 3 pixels wide has 9
        /// bytes of pixels padded to a 12-byte row.
        /// </summary>
        public int Stride;
        /// <summary>
        /// Bytes per pixel. This form uses 1 (gray), 3 (BGR) and 4 (BGRA), the same counts
        /// ConvertChannel produces.
        /// </summary>
        public int Channel;
        /// <summary>
        /// Address of the first byte of the top row. The struct carries only the address, so the
        /// memory behind it must stay alive and in place for the whole native call.
        /// </summary>
        public IntPtr Data;
    }

    public partial class FrmMain : Form
    {
        public FrmMain()
        {
            // The designer creates MainCanvas and every other control here, so the event
            // subscription below can only come after this call.
            InitializeComponent();
            // Under Mono a resize of the canvas and its move right after it reach the window system
            // as two changes of which only the first is reported back, which puts the canvas back
            // where it sat; laying it out again whenever it moves makes LayoutCanvas's place stick.
            MainCanvas.Move += MainCanvas_Resize;
        }

        #region 文件和视图

        /// <summary>
        /// 打开图像：8位灰度、24位和32位图像保留各自的通道数。
        /// </summary>
        private void MenuLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog Dlg = new OpenFileDialog();
            // The second filter entry lets any file be picked; OpenImage then reports the ones
            // GDI+ cannot decode instead of loading them.
            Dlg.Filter = "图像文件|*.bmp;*.jpg;*.jpeg;*.png;*.gif;*.tif;*.tiff|所有文件|*.*";
            // Only an OK result loads anything, so cancelling leaves the current image, file name
            // and zoom untouched.
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                OpenImage(Dlg.FileName);
            }
        }

        /// <summary>
        /// Reads an image file for a command that takes a second image (Image.FromFile keeps the
        /// file open until the bitmap is disposed). A file that can't be read is reported and gives
        /// null.
        /// </summary>
        private static Bitmap ReadBitmapFile(string FileName)
        {
            try
            {
                // FromFile returns an Image, so a file that decodes to something other than a
                // Bitmap, such as a metafile, makes this cast throw. The catch below handles that
                // case like an unreadable file.
                return (Bitmap)System.Drawing.Image.FromFile(FileName);
            }
            catch (Exception)
            {
                MessageBox.Show("无法打开图像: " + FileName);
                // Null is the only failure signal. A caller must test for it before use, and must
                // dispose a non-null result to let go of the file.
                return null;
            }
        }

        /// <summary>
        /// Loads a file onto the canvas and resets the view. If the file cannot be decoded, the
        /// method returns without changing the canvas, the path label or the zoom.
        /// </summary>
        private void OpenImage(string FileName)
        {
            // The canvas copies the pixels, so the file is released at once.
            Bitmap Bmp;
            try
            {
                // The Bitmap constructor throws for a missing file or an unsupported format; the
                // catch turns that into a message box and an early return.
                Bmp = new Bitmap(FileName);
            }
            catch (Exception)
            {
                MessageBox.Show("无法打开图像: " + FileName);
                return;
            }
            // The using block disposes Bmp as soon as the canvas has taken it, which is what
            // closes the file handle the constructor opened.
            using (Bmp)
            {
                MainCanvas.Image = Bmp;
            }
            // The path is recorded only after the image has been accepted, so a failed open never
            // shows a file name that is not on the canvas.
            MainCanvas.ImageFile = FileName;
            FilePathStatus.Text = FileName;
            // This must follow the assignment above, because ShowImageStatus reads the size and
            // channel count of the image now on the canvas.
            ShowImageStatus();
            // Every newly opened image starts at 100%. SetZoom also updates the zoom menu checks
            // and re-runs LayoutCanvas for the new size.
            SetZoom(1);
        }

        /// <summary>
        /// 保存图像，格式由扩展名决定。
        /// </summary>
        private void MenuSave_Click(object sender, EventArgs e)
        {
            // With nothing on the canvas there is nothing to write, so no save dialog is shown.
            if (MainCanvas.Image == null)
            {
                return;
            }

            SaveFileDialog Dlg = new SaveFileDialog();
            // The format is not taken from the chosen filter entry. SaveImage decides it from the
            // extension of the name the user ends up with.
            Dlg.Filter = "BMP|*.bmp|PNG|*.png|JPEG|*.jpg|TIFF|*.tif";
            if (Dlg.ShowDialog() == DialogResult.OK)
            {
                SaveImage(Dlg.FileName);
            }
        }

        /// <summary>
        /// Writes the canvas pixels to a fresh GDI+ bitmap of the same pixel format and saves it.
        /// The canvas buffer is copied row by row, so the method relies on each canvas row holding
        /// its pixels in the same byte layout as that format.
        /// </summary>
        unsafe private void SaveImage(string FileName)
        {
            int Width = MainCanvas.Image.Width, Height = MainCanvas.Image.Height;
            // The new bitmap is disposed when the block ends, after Save has written it, so
            // nothing keeps the output file open.
            using (Bitmap Bmp = new Bitmap(Width, Height, MainCanvas.Image.PixelFormat))
            {
                if (MainCanvas.Channel == 1)
                {
                    // An 8-bit image is indexed. Without the canvas image's palette, the saved
                    // index values would map to whatever colours the new bitmap's default palette
                    // holds.
                    Bmp.Palette = MainCanvas.Image.Palette;
                }
                // WriteOnly is enough because the loop below overwrites every row before the
                // bitmap is read again.
                BitmapData Data = Bmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, Bmp.PixelFormat);
                for (int Y = 0; Y < Height; Y++)
                {
                    // Each row is copied on its own because the two buffers may pad rows
                    // differently. The shorter stride is used so neither side is overrun. For
                    // example, with strides of 104 and 101 for a 101-pixel 8-bit image, 101 bytes
                    // per row are copied, which covers every pixel.
                    CopyMemory((byte*)Data.Scan0 + Y * Data.Stride, MainCanvas.ImageData + Y * MainCanvas.Stride, Math.Min(Data.Stride, MainCanvas.Stride));
                }
                // The bitmap must be unlocked before Save, since GDI+ refuses to encode a bitmap
                // whose bits are still locked.
                Bmp.UnlockBits(Data);

                string Ext = System.IO.Path.GetExtension(FileName).ToLowerInvariant();
                // For example, "photo.PNG" lowers to ".png" and gives PNG. ".jpeg" and ".tiff" are
                // accepted alongside the filter's ".jpg" and ".tif", and any other extension, or
                // none, falls back to BMP.
                ImageFormat Format = Ext == ".png" ? ImageFormat.Png : Ext == ".jpg" || Ext == ".jpeg" ? ImageFormat.Jpeg : Ext == ".tif" || Ext == ".tiff" ? ImageFormat.Tiff : ImageFormat.Bmp;
                Bmp.Save(FileName, Format);
            }
            // After a successful save, the canvas and the status bar point at the new file, so
            // later saves and the path label refer to it.
            MainCanvas.ImageFile = FileName;
            FilePathStatus.Text = FileName;
        }

        private void MenuExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void MenuGrayMode_Click(object sender, EventArgs e)
        {
            // The three channel menu items only pass the target channel count. ConvertChannel does
            // nothing when that count is already the canvas's, so clicking the checked item is
            // harmless.
            ConvertChannel(1);
        }

        private void MenuBGR_Click(object sender, EventArgs e)
        {
            ConvertChannel(3);
        }

        private void MenuBGRA_Click(object sender, EventArgs e)
        {
            ConvertChannel(4);
        }

        /// <summary>
        /// 把画布转为1、3或4通道：灰度取0.299R+0.587G+0.114B，新的Alpha通道为255。
        /// </summary>
        unsafe private void ConvertChannel(int Channel)
        {
            // Returning here keeps the canvas, its buffer and the status bar as they are when
            // there is no image or no change to make.
            if (MainCanvas.Image == null || MainCanvas.Channel == Channel)
            {
                return;
            }

            int Width = MainCanvas.Image.Width, Height = MainCanvas.Image.Height;
            int SrcChannel = MainCanvas.Channel, SrcStride = MainCanvas.Stride;
            // Each format's bytes per pixel equal Channel. In memory, 24bppRgb stores B,G,R and
            // 32bppArgb stores B,G,R,A, which is the order the loop writes Dest[0..3] in.
            PixelFormat Format = Channel == 1 ? PixelFormat.Format8bppIndexed : Channel == 3 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb;
            using (Bitmap Bmp = new Bitmap(Width, Height, Format))
            {
                // LockBits gives the new bitmap's own stride, which can differ from the canvas
                // stride read above, so the rows of the two buffers are addressed separately.
                BitmapData Data = Bmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, Format);
                for (int Y = 0; Y < Height; Y++)
                {
                    byte* Src = MainCanvas.ImageData + Y * SrcStride;
                    byte* Dest = (byte*)Data.Scan0 + Y * Data.Stride;
                    // Each pointer steps by its own pixel size: 1, 3 or 4 bytes for the source and
                    // the target.
                    for (int X = 0; X < Width; X++, Src += SrcChannel, Dest += Channel)
                    {
                        // A 1-channel source reads Src[0] for all three colours, so gray converted
                        // to BGR or BGRA gives equal R, G and B. Only 3- and 4-channel sources
                        // read bytes 1 and 2.
                        int Blue = Src[0], Green = SrcChannel == 1 ? Src[0] : Src[1], Red = SrcChannel == 1 ? Src[0] : Src[2];
                        if (Channel == 1)
                        {
                            // Integer weights are scaled by 1000, and adding 500 rounds to
                            // nearest. For example, R=200, G=100, B=50 gives
                            // 59800+58700+5700+500=124700, and 124700/1000 = 124. With white,
                            // 255×1000+500 still divides to 255, so the byte never overflows.
                            Dest[0] = (byte)((Red * 299 + Green * 587 + Blue * 114 + 500) / 1000);
                        }
                        else
                        {
                            Dest[0] = (byte)Blue;
                            Dest[1] = (byte)Green;
                            Dest[2] = (byte)Red;
                            // Alpha survives only a BGRA-to-BGRA conversion, which the early
                            // return already rules out. In practice, every converted BGRA image
                            // therefore gets alpha 255, fully opaque.
                            if (Channel == 4) Dest[3] = SrcChannel == 4 ? Src[3] : (byte)255;
                        }
                    }
                }
                // The bits are unlocked before the palette is set and before the canvas takes the
                // bitmap, since neither is allowed on a locked bitmap.
                Bmp.UnlockBits(Data);
                if (Channel == 1)
                {
                    // 调色板第i项设为灰度i，像素值即亮度。
                    ColorPalette Pal = Bmp.Palette;
                    // An 8bpp palette has 256 entries, so i stays within 0..255, the range
                    // Color.FromArgb accepts.
                    for (int i = 0; i < Pal.Entries.Length; i++)
                    {
                        Pal.Entries[i] = Color.FromArgb(255, i, i, i);
                    }
                    // The Palette getter hands back a copy, so the edited entries only take effect
                    // once the copy is assigned back. Without this step the gray values would show
                    // through the default palette.
                    Bmp.Palette = Pal;
                }
                // Bmp is disposed when the using block ends, right after the canvas has taken it.
                MainCanvas.Image = Bmp;
            }
            // The status bar and the three channel menu checks are refreshed from the converted
            // canvas.
            ShowImageStatus();
        }

        /// <summary>
        /// 状态栏：图像大小和通道。
        /// </summary>
        private void ShowImageStatus()
        {
            // MainCanvas.Image must not be null here. The method is only called after an image was
            // loaded or converted.
            sizeToolStripStatusLabel.Text = MainCanvas.Image.Width.ToString() + " × " + MainCanvas.Image.Height.ToString();
            MenuGrayMode.Checked = MainCanvas.Channel == 1;
            MenuBGR.Checked = MainCanvas.Channel == 3;
            MenuBGRA.Checked = MainCanvas.Channel == 4;
            // Only 1 and 3 are tested, so any other channel count shows the BGRA label. The labels
            // reuse the menu item texts, so the status always reads like the menu.
            ChannelStatus.Text = MainCanvas.Channel == 1 ? MenuGrayMode.Text : MainCanvas.Channel == 3 ? MenuBGR.Text : MenuBGRA.Text;
        }

        /// <summary>
        /// Ascending order matters twice: the mouse wheel moves one index up or down to zoom in or
        /// out, and SetZoom pairs index i with the i-th zoom menu item.
        /// </summary>
        private static readonly double[] ZoomLevels = { 0.125, 0.25, 0.5, 1, 2, 3, 4, 5, 10 };

        /// <summary>
        /// Sets the canvas zoom, shows it as a percentage, ticks the matching menu item and lays
        /// the canvas out again. Any value is accepted, but only one of the nine listed levels gets
        /// a check mark.
        /// </summary>
        private void SetZoom(double Zoom)
        {
            MainCanvas.Zoom = Zoom;
            // For example, 0.125 shows as "12.5%" and 10 as "1000%".
            ZoomFactor.Text = (Zoom * 100).ToString() + "%";
            // The array order must match ZoomLevels entry for entry: both have nine items, and the
            // loop below pairs them by index.
            ToolStripMenuItem[] Items = { MenuZoom12, MenuZoom25, MenuZoom50, MenuZoom100, MenuZoom200, MenuZoom300, MenuZoom400, MenuZoom500, MenuZoom1000 };
            for (int i = 0; i < Items.Length; i++)
            {
                // Exact equality works because every caller passes one of the same literals that
                // fill ZoomLevels.
                Items[i].Checked = ZoomLevels[i] == Zoom;
            }
            // Layout runs here as well as from the canvas resize handler, so the scroll bars and
            // centring follow the new zoom.
            LayoutCanvas();
        }

        /// <summary>
        /// Each zoom menu handler passes a literal equal to one of ZoomLevels, so SetZoom can tick
        /// its own item. None of them checks for an image.
        /// </summary>
        private void MenuZoom12_Click(object sender, EventArgs e) { SetZoom(0.125); }

        private void MenuZoom25_Click(object sender, EventArgs e) { SetZoom(0.25); }

        private void MenuZoom50_Click(object sender, EventArgs e) { SetZoom(0.5); }

        private void MenuZoom100_Click(object sender, EventArgs e) { SetZoom(1); }

        private void MenuZoom200_Click(object sender, EventArgs e) { SetZoom(2); }

        private void MenuZoom300_Click(object sender, EventArgs e) { SetZoom(3); }

        private void MenuZoom400_Click(object sender, EventArgs e) { SetZoom(4); }

        private void MenuZoom500_Click(object sender, EventArgs e) { SetZoom(5); }

        private void MenuZoom1000_Click(object sender, EventArgs e) { SetZoom(10); }

        /// <summary>
        /// 滚轮向上放大一级，向下缩小一级。
        /// </summary>
        private void Canvas_MouseWheel(object sender, MouseEventArgs e)
        {
            // Without an image the wheel does nothing, so the zoom does not change over an empty
            // canvas.
            if (MainCanvas.Image == null)
            {
                return;
            }

            // A zoom not in the list gives -1. The next line then starts from index 3, which is
            // 100%.
            int Index = Array.IndexOf(ZoomLevels, MainCanvas.Zoom);
            if (Index < 0) Index = 3;
            // The step is the sign of Delta, so any wheel notch moves one level, clamped to the
            // ends. For example, at 2 (index 4) a downward notch with Delta -120 gives index 3,
            // which is 1. At 10 (index 8) an upward notch stays at index 8.
            Index = Math.Max(0, Math.Min(ZoomLevels.Length - 1, Index + Math.Sign(e.Delta)));
            SetZoom(ZoomLevels[Index]);
        }

        /// <summary>
        /// 画布小于显示区时居中，大于时出现滚动条，按滚动条位置偏移。
        /// </summary>
        private void LayoutCanvas()
        {
            // Fits the canvas into the content panel. An axis that fits is centred; an axis that
            // does not gets a scroll bar, and the canvas is shifted by that bar's value.
            Control Area = Container.ContentPanel;
            int AreaW = Area.ClientSize.Width, AreaH = Area.ClientSize.Height;
            // The decision uses the full panel size, before any space is taken away for the scroll
            // bars.
            bool NeedH = MainCanvas.Width > AreaW, NeedV = MainCanvas.Height > AreaH;
            // A visible bar covers part of the panel, so the space left for the canvas shrinks by
            // the bar's thickness.
            if (NeedV) AreaW -= ScrollV.Width;
            if (NeedH) AreaH -= ScrollH.Height;
            ScrollH.Visible = NeedH;
            ScrollV.Visible = NeedV;
            // Maximum is set before Value, so the clamped value below always falls within the
            // range the scroll bar accepts.
            ScrollH.Maximum = MainCanvas.Width;
            // LargeChange is the visible span, so a click in the bar's track moves one screen.
            // Math.Max keeps it at least 1 when the panel shrinks to zero or below after a bar is
            // subtracted.
            ScrollH.LargeChange = Math.Max(1, AreaW);
            // The offset is kept between 0 and the hidden part of the canvas. For example, a
            // 1000-pixel-wide canvas in a 600-pixel area can scroll at most 400 pixels. If the
            // canvas shrinks after a zoom, an old larger value is pulled back.
            ScrollH.Value = Math.Max(0, Math.Min(ScrollH.Value, MainCanvas.Width - AreaW));
            ScrollV.Maximum = MainCanvas.Height;
            ScrollV.LargeChange = Math.Max(1, AreaH);
            ScrollV.Value = Math.Max(0, Math.Min(ScrollV.Value, MainCanvas.Height - AreaH));
            // For example, a 400-pixel-wide canvas in a 600-pixel area sits at x = (600-400)/2 =
            // 100. When the canvas is scrolled, it sits at minus the bar's value, so the visible
            // part starts at that offset.
            MainCanvas.Location = new Point(NeedH ? -ScrollH.Value : (AreaW - MainCanvas.Width) / 2, NeedV ? -ScrollV.Value : (AreaH - MainCanvas.Height) / 2);
        }

        private void ScrollH_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling only moves the canvas: LayoutCanvas reads the bar's new Value and
            // repositions it.
            LayoutCanvas();
        }

        private void ScrollV_Scroll(object sender, ScrollEventArgs e)
        {
            LayoutCanvas();
        }

        private void MainCanvas_Resize(object sender, EventArgs e)
        {
            // This handler runs both on canvas resize and, through the constructor's subscription,
            // on canvas move.
            LayoutCanvas();
        }

        private void FrmMain_Resize(object sender, EventArgs e)
        {
            // Resizing the window changes the panel size, so the bars and centring are worked out
            // again.
            LayoutCanvas();
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The elapsed-time label starts empty until a command has run.
            TimeUse.Text = "";
            // Lays the canvas out once at start so the scroll bars begin hidden or sized for
            // whatever the canvas holds.
            LayoutCanvas();
        }

        /// <summary>
        /// 鼠标在图像中的位置。
        /// </summary>
        private void MainCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Dividing by the zoom maps control pixels to image pixels, and the cast truncates.
            // For example, at 200% the mouse at x = 101 reads as 50, and at 50% x = 30 reads as
            // 60.
            mouseToolStripStatusLabel.Text = "X: " + ((int)(e.X / MainCanvas.Zoom)).ToString() + "  Y: " + ((int)(e.Y / MainCanvas.Zoom)).ToString();
        }

        private void MyMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        #endregion

        /// <summary>
        /// Every ImageMaster import below binds to this one file name, so all of them load the same
        /// DLL through the normal DLL search path.
        /// </summary>
        private const string dllpath = "ImageMaster.dll";
        // 声明外部函数
        [DllImport("kernel32.dll ")]
        private static extern Boolean QueryPerformanceCounter(ref Int64 lpPerformanceCount);
        /// <summary>
        /// QueryPerformanceFrequency gives counter ticks per second. Elapsed seconds are (end −
        /// start) / frequency, so 2,500,000 ticks at 10,000,000 per second is 0.25 s.
        /// </summary>
        [DllImport("kernel32")]
        private static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);
        /// <summary>
        /// ExactSpelling makes the runtime look up this exact export name, with no A or W suffix.
        /// The struct goes by ref, so the native side receives its address and reads the five
        /// fields in declared order.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_BitBlt(ref IM_Bitmap Dst, int DstX, int DstY, int DstW, int DstH, ref IM_Bitmap Src, int SrcX, int SrcY);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Monkey(byte* Src, byte* Dest, byte* Mask, int Width, int Height, int Stride, int StrideM, int RadiusH, int RadiusG);

        /// <summary>
        /// The two ref floats give the native side addresses to write the centre coordinates into;
        /// the caller's variables hold the result afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetCenterofGravity(byte* Src, int Width, int Height, int Stride, ref float CenterX, ref float CenterY);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Thinning_GuoHall(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Thinning_Zhangsuen(byte* Src, byte* Dest, int Width, int Height, int Stride);

        /// <summary>
        /// Radius, Amount and Threshold are passed by value as plain ints; the call itself gives
        /// them no range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_UnsharpMask_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_MaskBlur(byte* Src, byte* Mask, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Devignetting(byte* Src, byte* Dest, int Width, int Height, int Stride);

        /// <summary>
        /// The measurement comes back through the out float, separately from the int returned by
        /// the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Test(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_ALTM_Retinex_SSE(byte* Src, byte* Mask, int Width, int Height, int Stride);

        /// <summary>
        /// A C# bool is marshalled by default as a 4-byte Win32 BOOL, so FastMode reaches the
        /// native side as 0 or 1 in an int-sized slot.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_DCT_Denoising(byte* Src, byte* Dest, int Width, int Height, int Stride, float Sigma, bool FastMode);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_WeightFusion(byte* Src1, byte* Src2, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_CurvatureFilter(byte* Src, byte* Dest, int Width, int Height, int Stride, int FilterType, int Iteration);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Lut2D(byte* Src, byte* Lut, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_AutoGammaCorrection(byte* Src, byte* Dest, int Width, int Height, int Stride);

        /// <summary>
        /// Test1 is declared twice, with and without parameters. Both bind the same export, and C#
        /// picks the declaration by the arguments at each call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void Test1(IntPtr Src, int SrcW, int SrcH, int StrideS);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_SpecularityRemoval(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Deinterlace(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_ReConstruct(byte* Src, byte* Markder, byte* Dest, int Width, int Height, int Stride);

        /// <summary>
        /// Source and target have separate width, height and stride, so this routine can write into
        /// a buffer of a different size from the one it reads.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_RotateAndResample(byte* Src, byte* Dest, int SrcW, int SrcH, int SrcScan, int DstW, int DstH, int DstScan, float Angle, float ZoomX, float ZoomY, int CenterX, int CenterY, int OffsetX, int OffsetY, int Blue, int Green, int Red, int Alpha, int InterpolationMode, int EdgeBehavior);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void Test2(IntPtr Src, int SrcW, int SrcH, int StrideS);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe void IM_SalientRegionDetection_FT(byte* Src, byte* Dest, int SrcW, int SrcH, int StrideS);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe void IM_EF_GetQualityMeasures(byte* Src, byte* Dest, int SrcW, int SrcH, int StrideS);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_UnderWaterImageEnhancement(byte* Src, byte* Dest, int SrcW, int SrcH, int StrideS);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int MLAAShowEdgesTask(byte* Src, byte* Dest, int SrcW, int SrcH, int StrideS);

        /// <summary>
        /// RtlMoveMemory copies Length bytes and handles overlapping ranges. SaveImage uses it for
        /// the row copy between the canvas buffer and a locked bitmap.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public extern static unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// IM_Resample takes one more argument than TransformToNewBitmap's delegate, so
        /// MenuResample wraps it in a lambda that fixes the interpolation mode.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Resample(IntPtr Src, IntPtr Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD, int InterpolationMode);

        /// <summary>
        /// The argument order (Src, Dest, SrcW, SrcH, StrideS, DstW, DstH, StrideD) matches
        /// TransformToNewBitmap's Func exactly, so this and the rotate imports can be passed there
        /// as method groups.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Transpose(IntPtr Src, IntPtr Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Avx_Support();

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void imageRotateAndCopy(IntPtr pOrigImage, int nOrigWidth, int nOrigHeight, IntPtr pCopyImage, int nCopyLeft, int nCopyTop, int nCopyWidth, int nCopyHeight);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Rotate90(IntPtr Src, IntPtr Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Rotate270(IntPtr Src, IntPtr Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD);

        /// <summary>
        /// The in-place half turn passes the canvas buffer as both Src and Dest, with equal sizes
        /// and strides on both sides.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Rotate180(IntPtr Src, IntPtr Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD);

        /// <summary>
        /// The count arrives through the out int rather than the return value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_GetDifferenetColorAmount(IntPtr Src, int Width, int Height, int Stride, out int Amount);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Byte_ReverseBits(byte* Src, byte* Dest, int Length);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Int_Reverse(uint* Src, uint* Dest, int Length);

        /// <summary>
        /// This overload of IM_Test binds the same export as the byte* form above; the argument
        /// types at a call decide which declaration is used.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Test(IntPtr Src, IntPtr Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD);

        /// <summary>
        /// The optional BmpFormat default is filled in at the C# call site, so callers that leave
        /// it out pass false (0) to the native side.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_SalientRegionDetection_FT(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride, bool BmpFormat = false);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_FlipLeftRight(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_FlipTopBottom(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_WeightedMedianBlur(byte* Src, byte* FeatureMap, float* Weight, byte* Dest, int Width, int Height, int Stride, int Radius);

        /// <summary>
        /// The IntPtr imports here are called by the in-place commands with the same canvas
        /// address, wrapped in IntPtr, for Src and Dest.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Curve_PureC(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Desaturate_SSE(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_AverageBlur(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_AutoEnhanceColors(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Sobel(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_ShowFFT(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_ShowFFT_Precise(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);
        /// <summary>
        /// The source and the mask have separate strides because MenuSkineArea writes an 8-bit
        /// result from a colour source, and the two row lengths differ.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_GetRoughSkinRegion(IntPtr Src, IntPtr Dest, int Width, int Height, int StrideS, int StrideD, int NonSkinLevel);
        /// <summary>
        /// One value per channel comes back through four out ints.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int GetImageStdValue(IntPtr Src, int Width, int Height, int StrideS,
            out int Blue, out int Green, out int Red, out int Alpha);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern void Test1();

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_AdjustBrightnessAndContrast(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride, int B, int C);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_FastDenoise_5X5_SSE(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_GaussLaplacianPyramidEnhancement(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_AutoTextureRemoval(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);

        /// <summary>
        /// Same export as the byte* declaration of IM_Devignetting; either pointer type reaches the
        /// native side as a plain address.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_Devignetting(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_WhiteNoise(byte* Image, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_DeHazeBasedonContrastEnhancement(byte* Src, byte* Dest, int Width, int Height, int Stride, int Lamda, int Gamma, bool FastMode);

        /// <summary>
        /// The bool return is read as a 4-byte BOOL, so any nonzero native result becomes true.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe bool IM_IsBinaryImage_SSE(byte* Src, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_ClearIsolatePoint(byte* Src, byte* Dest, int Width, int Height, int Stride, int Area);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_ShowEuclideanDistanceMap(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_RemoveBackground(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_HistgramMatching(byte* Src, byte* Dest, int Width, int Height, int Stride, int* HistgramB, int* HistgramG, int* HistgramR);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_RollingGuidanceFilter(byte* Src, byte* Dest, int Width, int Height, int Stride, int Iteration);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_AddImageBlindWaterMark(byte* Src, byte* WaterMark, byte* Dest, int Width, int Height, int Stride, int WidthW, int HeightW, int StrideW);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_ContrastPreservingDecolorization(byte* Src, byte* Dest, int Width, int Height, int Stride, bool BmpFormat = false);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetLuminance_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, bool BmpFormat = false);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int AWB_LearningBased(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GaussPyramidDenoising(byte* Src, byte* Dest, int Width, int Height, int Stride);

        /// <summary>
        /// As an int, the count turns negative after about 24.9 days of uptime. The difference of
        /// two readings is still correct under unchecked arithmetic for spans shorter than that.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")] //返回取出系统启动到现在的毫秒数。
        private static extern int GetTickCount();

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int Test32(byte* Src, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int LaplacePyramidTest(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_DualTVDenoising_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, float Lamda, int Iter, int Condition);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern int IM_AWB_DivideMode(IntPtr Src, IntPtr Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_RegionalMax(byte* Src, byte* Dest, int Width, int Height, int Stride, int Connectivity);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_RegionalMin(byte* Src, byte* Dest, int Width, int Height, int Stride, int Connectivity);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_ExtendFillHole(byte* Src, byte* Dest, int Width, int Height, int Stride, int Connectivity);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_ClearBorder(byte* Src, byte* Dest, int Width, int Height, int Stride, int Connectivity);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_UltimateErodeSet(byte* Src, byte* Dest, int Width, int Height, int Stride, int Connectivity);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Arithmetic_Sqrt_Image(byte* Src, byte* Dest, int Width, int Height, int Stride);

        /// <summary>
        /// When Base is left out, 255 is supplied at the C# call site.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Arithmetic_Log_Image(byte* Src, byte* Dest, int Width, int Height, int Stride, float Base = 255);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Bandpass(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Edge_Kirsch(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Edge_Robinson(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Edge_Frei_Chen(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Edge_Prewitt(byte* Src, byte* Dest, int Width, int Height, int Stride);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_Wavelet(byte* Src, byte* Dest, int Width, int Height, int Stride, int Level);

        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_NonlinearEnhancement(byte* Src, byte* Dest, int Width, int Height, int Stride);

        /// <summary>
        /// The noise estimate comes back through the out float.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_EstimateNoise(byte* Src, int Width, int Height, int Stride, out float Sigma);

        /// <summary>
        /// Tilt and Slant are both written by the native side through the two out floats.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(dllpath, CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_EstimateTiltAndSlant(byte* Src, int Width, int Height, int Stride, out float Tilt, out float Slant);

        /// <summary>
        /// Component container created by the designer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its ContentPanel is the area LayoutCanvas fits the canvas into, and its client size
        /// decides whether the scroll bars appear.
        /// </summary>
        private ToolStripContainer Container;
        /// <summary>
        /// Shown only when the canvas is taller than the panel; its Value is the vertical offset in
        /// pixels that LayoutCanvas applies.
        /// </summary>
        private VScrollBar ScrollV;
        /// <summary>
        /// Shown only when the canvas is wider than the panel; its Value is the horizontal offset
        /// in pixels.
        /// </summary>
        private HScrollBar ScrollH;
        /// <summary>
        /// Holds the image and the pixel buffer that every command reads and writes through
        /// ImageData, Stride and Channel, and it is the object each dialog receives.
        /// </summary>
        protected internal Canvas MainCanvas;
        private MenuStrip MyMenu;
        private StatusStrip StatusBar;
        private ToolStripStatusLabel pathToolStripStatusLabel;
        /// <summary>
        /// Shows the image pixel under the mouse, worked out from the zoom in MainCanvas_MouseMove.
        /// </summary>
        private ToolStripStatusLabel mouseToolStripStatusLabel;
        /// <summary>
        /// Shows "width × height" of the current image, set by ShowImageStatus.
        /// </summary>
        private ToolStripStatusLabel sizeToolStripStatusLabel;
        /// <summary>
        /// Receives "计算用时Nms." after each directly timed native call, is cleared on load, and is
        /// passed to every dialog.
        /// </summary>
        private ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Shows the path of the last file opened or saved.
        /// </summary>
        private ToolStripStatusLabel FilePathStatus;
        private ContextMenuStrip zoomContextMenuStrip;
        /// <summary>
        /// The zoom items are declared in a different order from ZoomLevels; SetZoom pairs them by
        /// its own ordered array, not by this order.
        /// </summary>
        private ToolStripMenuItem MenuZoom12;
        private ToolStripMenuItem MenuZoom400;
        private ToolStripMenuItem MenuZoom500;
        /// <summary>
        /// Drop-down whose text SetZoom sets to the zoom percentage.
        /// </summary>
        private ToolStripDropDownButton ZoomFactor;
        private ToolStripMenuItem MenuZoom25;
        private ToolStripMenuItem MenuZoom50;
        private ToolStripMenuItem MenuZoom100;
        private ToolStripMenuItem MenuZoom200;
        private ToolStripMenuItem MenuZoom300;
        private ToolStripMenuItem MenuZoom1000;
        private ContextMenuStrip ChannelMenu;
        /// <summary>
        /// The checked state of the three channel items is kept in step with MainCanvas.Channel by
        /// ShowImageStatus.
        /// </summary>
        private ToolStripMenuItem MenuGrayMode;
        private ToolStripMenuItem MenuBGR;
        private ToolStripMenuItem MenuBGRA;
        /// <summary>
        /// Its text is copied from the checked channel menu item.
        /// </summary>
        private ToolStripDropDownButton ChannelStatus;
        private ToolStripMenuItem MenuBlur;
        private ToolStripMenuItem MenuExpBlur;
        private ToolStripMenuItem MenuGaussBlur;
        private ToolStripMenuItem MenuEdit;
        private ToolStripMenuItem MenuTranspose;
        private ToolStripMenuItem MenuResample;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem MenuLoad;
        private ToolStripMenuItem MenuSave;
        private ToolStripMenuItem MenuExit;
        private ToolStripMenuItem MenuFlipLeftRight;
        private ToolStripMenuItem MenuOther;
        private ToolStripMenuItem MenuHighPass;
        private ToolStripMenuItem MenuAdjust;
        private ToolStripMenuItem MenuCurve;
        private ToolStripMenuItem MenuDesaturate;
        private ToolStripMenuItem MenuBoxBlur;
        private ToolStripMenuItem MenuAverageBlur;
        private ToolStripMenuItem MenuMaxFilter;
        private ToolStripMenuItem MenuMinFilter;
        private ToolStripMenuItem MenuAutoEnhanceColors;
        private ToolStripMenuItem MenuEnhance;
        private ToolStripMenuItem MenuBinary;
        private ToolStripMenuItem MenuVibrance;
        private ToolStripMenuItem MenuStylize;
        private ToolStripMenuItem MenuExposal;
        private ToolStripMenuItem MenuEdgeDetection;
        private ToolStripMenuItem MenuBitBlt;
        private ToolStripMenuItem MenuRotate180;
        private ToolStripMenuItem MenuRotate90;
        private ToolStripMenuItem Menu270;
        private ToolStripMenuItem MenuFlipTopBottom;
        private ToolStripMenuItem MenuAdjustBrightnessAndContrast;
        private ToolStripMenuItem MenuInvert;
        private ToolStripMenuItem MenuSoftglow;
        private ToolStripMenuItem MenuRotate;
        private ToolStripMenuItem MenuMotionBlur;
        private ToolStripMenuItem MenuAutoLevel;
        private ToolStripMenuItem MenuAWB_GrayWorld;
        private ToolStripMenuItem MenuZoomBlur;
        private ToolStripMenuItem MenuKuwaharaFilter;
        private ToolStripMenuItem MenuEdge_HighPass_Image;
        private ToolStripMenuItem MenuSobel;
        private ToolStripMenuItem MenuSalientRegionDetection;
        private ToolStripMenuItem MenuFT;
        private ToolStripMenuItem MenuOilPainting;
        private ToolStripMenuItem MenuLocalBinary;
        private ToolStripMenuItem MenuWellnerAdaptiveThreshold;
        private ToolStripMenuItem MenuNiblackAdaptiveThreshold;
        private ToolStripMenuItem MenuBernsenAdaptiveThreshold;
        private ToolStripMenuItem MenuGlobalBinary;
        private ToolStripMenuItem MenuFeature;
        private ToolStripMenuItem MenuGetOutline;
        private ToolStripMenuItem MenuShowEuclideanDistanceMap;
        private ToolStripMenuItem MenuProcessing;
        private ToolStripMenuItem MenuClearIsolatePoint;
        private ToolStripMenuItem MenuErode;
        private ToolStripMenuItem MenuDilate;
        private ToolStripMenuItem MenuFillHole;
        private ToolStripMenuItem MenuEdgeCanny;
        private ToolStripMenuItem MenuHistgram;
        private ToolStripMenuItem MenuLut;
        private ToolStripMenuItem MenuLut2D;
        private ToolStripMenuItem MenuOpen;
        private ToolStripMenuItem MenuClose;
        private ToolStripMenuItem MenuPhotoCopy;
        private ToolStripMenuItem MenuRangeFilter;
        private ToolStripMenuItem MenuGlowingEdges;
        private ToolStripMenuItem MenuTraceContour;
        private ToolStripMenuItem MenuBinaryInfo;
        private ToolStripMenuItem HistogramEqualization;
        private ToolStripMenuItem MenuSmartBlur;
        private ToolStripMenuItem MenuAutoContrast;
        private ToolStripMenuItem MenuHistGramMatching;
        private ToolStripMenuItem MenuExposure;
        private ToolStripMenuItem MenuLinearBlur;
        private ToolStripMenuItem MenuMorphologicalAntialiasing;
        private ToolStripMenuItem MenuContrastPreservingDecolorization;
        private ToolStripMenuItem MenuHqnx;
        private ToolStripMenuItem MenuAutoGammaCorrection;
        private ToolStripMenuItem MenuDisOrder;
        private ToolStripMenuItem testToolStripMenuItem;
        private ToolStripMenuItem MenuMosaic;
        private ToolStripMenuItem MenuAdjustHSL;
        private ToolStripMenuItem MenuIM_SauvolaAdaptiveThresholding;
        private ToolStripMenuItem MenuThinZhang;
        private ToolStripMenuItem MenuThinGuo;
        private ToolStripMenuItem MenuDynamicThreshold;
        private ToolStripMenuItem MenuVarLocalThresholding;
        private ToolStripMenuItem MenuHysteresisThresholding;
        private ToolStripMenuItem morphologicalToolStripMenuItem;
        private ToolStripMenuItem MenuImageReconstruction;
        private ToolStripMenuItem MenuRegionalMax;
        private ToolStripMenuItem MenuRegionalMin;
        private ToolStripMenuItem MenuHMax;
        private ToolStripMenuItem MenuHMin;
        private ToolStripMenuItem MenuExtendedMax;
        private ToolStripMenuItem MenuExtendedMin;
        private ToolStripMenuItem MenuExtendFillHole;
        private ToolStripMenuItem MenuExtendClearBorder;
        private ToolStripMenuItem MenuImposeMin;
        private ToolStripMenuItem MenuDoubleThresholding;
        private ToolStripMenuItem MenuTopHat;
        private ToolStripMenuItem MenuBlackHat;
        private ToolStripMenuItem MenuUltimateErodedSet;
        private ToolStripMenuItem MenuMorph;
        private ToolStripMenuItem MenuMajority;
        private ToolStripMenuItem MenuSharpen;
        private ToolStripMenuItem MenuEasySharpen;
        private ToolStripMenuItem MenuMultiScaleSharpen;
        private ToolStripMenuItem MenuHighPassSharpen;
        private ToolStripMenuItem MenuEPFSharpen;
        private ToolStripMenuItem MenuMedianSharpen;
        private ToolStripMenuItem MenuUnsharpMask;
        private ToolStripMenuItem MenuRadiusSharpen;
        private ToolStripMenuItem MenuDenoise;
        private ToolStripMenuItem MenuFastDenoising;
        private ToolStripMenuItem MenuGuideFilter;
        private ToolStripMenuItem MenuDCT_Denoising;
        private ToolStripMenuItem MenuLeeAdditvieNoiseFilter;
        private ToolStripMenuItem MenuCurvatureFilter;
        private ToolStripMenuItem MenuWeightedMedianBlur;
        private ToolStripMenuItem MenuSeparableBilateralFilter;
        private ToolStripMenuItem MenuDomainTransformFilter;
        private ToolStripMenuItem MenuAnisotropicDiffusion3X3;
        private ToolStripMenuItem MenuTVDenoising;
        private ToolStripMenuItem MenuDeBlocking;
        private ToolStripMenuItem MenuHdr;
        private ToolStripMenuItem tonemapGuidedFilterToolStripMenuItem;
        private ToolStripMenuItem Menu_TonemapDrago;
        private ToolStripMenuItem MenuDeHaze;
        private ToolStripMenuItem MenuHazeRemovalBasedOnDarkChannelPrior;
        private ToolStripMenuItem MenuHazeRemovalBasedonContrastEnhancement;
        private ToolStripMenuItem lowLightImageEnhancementToolStripMenuItem;
        private ToolStripMenuItem MenuBacklightRepair;
        private ToolStripMenuItem MenuIM_ALTM_Retinex_SSE;
        private ToolStripMenuItem MenuIM_LocalExponentialCorrection_SSE;
        private ToolStripMenuItem MenuRetinex;
        private ToolStripMenuItem MenuFrankleMccannRetinex;
        private ToolStripMenuItem detailEnhancementToolStripMenuItem;
        private ToolStripMenuItem MenuEnhancedCLAHE;
        private ToolStripMenuItem MenuLocalLaplacian;
        private ToolStripMenuItem MenuIM_LSD_SSE;
        private ToolStripMenuItem MenuEnhanceBasedOnErodeAndDilate;
        private ToolStripMenuItem MenuIM_EnhanceContrastBasedonTopBotHat;
        private ToolStripMenuItem MenuUnderWaterImageEnhancement;
        private ToolStripMenuItem miscToolStripMenuItem;
        private ToolStripMenuItem MenuDevignetting;
        private ToolStripMenuItem MenuMakeUp;
        private ToolStripMenuItem Median;
        private ToolStripMenuItem MenuWhiteNoise;
        private ToolStripMenuItem MenuDustAndScratches;
        private ToolStripMenuItem MenuMUSICA;
        private ToolStripMenuItem MenuFFT;
        private ToolStripMenuItem MenuShowFFT;
        private ToolStripMenuItem MenuFFTConv2;
        private ToolStripMenuItem MenuButterworthLowPass;
        private ToolStripMenuItem MenuAddBlindWaterMark;
        private ToolStripMenuItem MenuHighFrequencyEmphasizeFilter;
        private ToolStripMenuItem MenuBandPassFilter;
        private ToolStripMenuItem MenuTextureRemoval;
        private ToolStripMenuItem MenuHomomorphicFiltering;
        private ToolStripMenuItem MenuMultImage;
        private ToolStripMenuItem MenuBlend;
        private ToolStripMenuItem MenuIM_LaplacePyramidFusion;
        private ToolStripMenuItem MenuNCC;
        private ToolStripMenuItem MenuLaplacePyramidFusionWithMask;
        private ToolStripMenuItem MenuImageInfo;
        private ToolStripMenuItem MenuStdFilter;
        private ToolStripMenuItem MenuSkineArea;
        private ToolStripMenuItem MenuDifferentColorCount;
        private ToolStripMenuItem MenuVectorField;
        private ToolStripMenuItem MenuLawsTextureFilter;
        private ToolStripMenuItem MenuLightCompensation;
        private ToolStripMenuItem MenuMaskDodging;
        private ToolStripMenuItem MenuDestripe;
        private ToolStripMenuItem MenuDeinterlace;
        private ToolStripMenuItem MenuPureBackGround;
        private ToolStripMenuItem MenuImageExtraction;
        private ToolStripMenuItem MenuShadingCorrection;
        private ToolStripMenuItem MenuRemoveBackGround;
        private ToolStripMenuItem MenuSpecularityRemoval;
        private ToolStripMenuItem MenuLayerStyle;
        private ToolStripMenuItem MenuMltiImage;
        private ToolStripMenuItem MenuMaxImage;
        private ToolStripMenuItem MenuMinImage;
        private ToolStripMenuItem MenuAddImage;
        private ToolStripMenuItem MenuSubImage;
        private ToolStripMenuItem MenuSqrtImage;
        private ToolStripMenuItem MenuPowImage;
        private ToolStripMenuItem MenuDivImage;
        private ToolStripMenuItem MenuScaleImage;
        private ToolStripMenuItem MenuAbsDiffImage;
        private ToolStripMenuItem MenuLogImage;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem MenuEntropy;
        private ToolStripMenuItem MenuIlluminateImage;
        private ToolStripMenuItem MenuEdgeBandPass;
        private ToolStripMenuItem imageSegmentation图像分割ToolStripMenuItem;
        private ToolStripMenuItem MenuHCM;
        private ToolStripMenuItem MenuEdgeDeriche;
        private ToolStripMenuItem edgeRobinsonToolStripMenuItem;
        private ToolStripMenuItem MenuEdge_Kirsch;
        private ToolStripMenuItem MenuEdge_Frei_Chen;
        private ToolStripMenuItem MenuEdge_Prewitt;
        private ToolStripMenuItem MenuEdge_Roberts;
        private ToolStripMenuItem MenuEdgeLaplace;
        private ToolStripMenuItem edgeHighPassImageToolStripMenuItem;
        private ToolStripMenuItem MenuEdge_Laplace_of_Gauss;
        private ToolStripMenuItem MenuSymmetry;
        private ToolStripMenuItem MenuEmphasize;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripMenuItem MenuNonlinearEnhancement;
        private ToolStripMenuItem MenuDehazeBasedonBoxFilter;
        private ToolStripMenuItem MenuDualThreshold;
        private ToolStripMenuItem MenuFindEdges;
        private ToolStripMenuItem MenuRemoveOutliers;
        private ToolStripMenuItem MenuDerivateGauss;
        private ToolStripMenuItem MenuEstimateNoise;
        private ToolStripMenuItem MenuEstimateTiltAndSlant;
        private ToolStripMenuItem MenuSelectiveBlur;
        private ToolStripMenuItem MenuSurfaceBlur;
        private ToolStripMenuItem MenuShadowAndHighlight;
        private ToolStripMenuItem MenuWaveletDenoise;
        private ToolStripMenuItem MenuWaveletSharpen;

        #region 编辑、调整、模糊、锐化、增强和其他菜单的命令

        /// <summary>
        /// 左右翻转
        /// </summary>
        unsafe private void MenuFlipLeftRight_Click(object sender, EventArgs e)
        {
            // Each command in this region starts the same way: with no image there is no buffer to
            // process.
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The stopwatch covers only the native call, not the repaint that follows.
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // Source and destination are the canvas's own pixels, so the mirror runs in place.
            IM_FlipLeftRight(new IntPtr(MainCanvas.ImageData), new IntPtr(MainCanvas.ImageData), MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);

            sw.Stop();
            // The time is whole milliseconds, so a very fast call shows 0ms.
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";
            // The pixels were changed through the pointer, not by assigning a new Image, so the
            // canvas has to be told to repaint.
            MainCanvas.Refresh();
        }

        /// <summary>
        /// 转置（宽高互换）
        /// </summary>
        private void MenuTranspose_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Width and height swap in the output, so the result cannot go into the canvas buffer.
            // For example, a 640×480 image becomes a 480×640 bitmap.
            TransformToNewBitmap(MainCanvas.Image.Height, MainCanvas.Image.Width, IM_Transpose);
        }

        /// <summary>
        /// 顺时针旋转90度（宽高互换）
        /// </summary>
        private void MenuRotate90_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Same route as the transpose: a 640×480 source gives a 480×640 result built in a
            // fresh bitmap.
            TransformToNewBitmap(MainCanvas.Image.Height, MainCanvas.Image.Width, IM_Rotate90);
        }

        /// <summary>
        /// 顺时针旋转270度，即逆时针旋转90度（宽高互换）
        /// </summary>
        private void Menu270_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // A quarter turn the other way also swaps the sides, so it too goes through a new
            // bitmap.
            TransformToNewBitmap(MainCanvas.Image.Height, MainCanvas.Image.Width, IM_Rotate270);
        }

        /// <summary>
        /// 旋转180度
        /// </summary>
        unsafe private void MenuRotate180_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The size is read once and used for both the source and the target, since a half turn
            // keeps it.
            int width = MainCanvas.Image.Width;
            int height = MainCanvas.Image.Height;

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // A half turn keeps the size, so it runs in place on the canvas pixels.
            IM_Rotate180(new IntPtr(MainCanvas.ImageData), new IntPtr(MainCanvas.ImageData), width, height, MainCanvas.Stride, width, height, MainCanvas.Stride);

            sw.Stop();
            // Only the native call is timed; Refresh then repaints the buffer that was changed in
            // place.
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";
            MainCanvas.Refresh();
        }

        /// <summary>
        /// 缩放：先询问新的宽度和高度，再用双线性插值缩放
        /// </summary>
        private void MenuResample_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // No dialog class asks for a size, so a small prompt is built here.
            Form dlg = new Form()
            {
                Text = "缩放",
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterParent,
                MinimizeBox = false,
                MaximizeBox = false,
                ShowInTaskbar = false,
                ClientSize = new Size(200, 100)
            };
            // NumericUpDown throws if Value lies outside Minimum..Maximum, so the current width is
            // capped at 10000. A 12000-pixel-wide image starts the box at 10000.
            NumericUpDown NewWidth = new NumericUpDown() { Name = "NewWidth", Location = new Point(60, 10), Minimum = 1, Maximum = 10000, Value = Math.Min(MainCanvas.Image.Width, 10000) };
            // Same cap for the height. Minimum 1 keeps a zero-sized bitmap from ever being
            // requested.
            NumericUpDown NewHeight = new NumericUpDown() { Name = "NewHeight", Location = new Point(60, 40), Minimum = 1, Maximum = 10000, Value = Math.Min(MainCanvas.Image.Height, 10000) };
            // DialogResult on the buttons makes ShowDialog return OK or Cancel when they are
            // clicked, without any handler code.
            Button btnOk = new Button() { Name = "btnOk", Text = "确定", DialogResult = DialogResult.OK, Location = new Point(20, 70) };
            Button btnCancel = new Button() { Name = "btnCancel", Text = "取消", DialogResult = DialogResult.Cancel, Location = new Point(105, 70) };
            dlg.Controls.AddRange(new Control[] {
                new Label() { Text = "宽度：", Location = new Point(10, 12), AutoSize = true }, NewWidth,
                new Label() { Text = "高度：", Location = new Point(10, 42), AutoSize = true }, NewHeight,
                btnOk, btnCancel });
            // Enter confirms and Esc cancels through these two properties.
            dlg.AcceptButton = btnOk;
            dlg.CancelButton = btnCancel;

            // Only OK resamples; cancel or closing the box leaves the canvas as it was.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // InterpolationMode 1 is bilinear (0 nearest, 2 bicubic).
                TransformToNewBitmap((int)NewWidth.Value, (int)NewHeight.Value,
                    (Src, Dest, SrcW, SrcH, StrideS, DstW, DstH, StrideD) => IM_Resample(Src, Dest, SrcW, SrcH, StrideS, DstW, DstH, StrideD, 1));
            }
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here along with its controls.
            dlg.Dispose();
        }

        /// <summary>
        /// 转置、旋转90/270度和缩放共用：按画布的像素格式新建DstW×DstH的位图（8位图配灰度调色板），
        /// 原生函数从画布读、往新位图写，成功后换到画布上
        /// </summary>
        unsafe private void TransformToNewBitmap(int DstW, int DstH, Func<IntPtr, IntPtr, int, int, int, int, int, int, int> Transform)
        {
            // Uses the canvas's pixel format so the channel count does not change. A 24-bit image
            // yields a 24-bit result of the new size.
            Bitmap bitmap = new Bitmap(DstW, DstH, MainCanvas.Image.PixelFormat);
            if (bitmap.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                ColorPalette palette = bitmap.Palette;
                // Without this gray ramp, the 8-bit result would be shown through the default
                // palette instead of as gray levels.
                for (int i = 0; i < palette.Entries.Length; i++)//这一段建立调色板，没有调色板显示会不正常
                {
                    palette.Entries[i] = Color.FromArgb(255, i, i, i);
                }
                bitmap.Palette = palette;
            }
            // LockBits gives the new bitmap's own stride, which is passed as StrideD and can
            // differ from the canvas stride. For example, a 480-pixel-wide 24-bit row is 1440
            // bytes, while a 640-pixel source row is 1920.
            BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0, DstW, DstH), ImageLockMode.ReadWrite, bitmap.PixelFormat);

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // The canvas buffer is only read here; all writes go to the locked bitmap, so a
            // failing call leaves the canvas intact.
            int ret = Transform(new IntPtr(MainCanvas.ImageData), bmpData.Scan0, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, DstW, DstH, bmpData.Stride);

            sw.Stop();
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";

            // GDI+ can't draw a locked bitmap, so unlock before it goes to the canvas. The canvas
            // copies the pixels when its Image is set, so the bitmap can go afterwards.
            bitmap.UnlockBits(bmpData);
            // Zero counts as success. Any other return keeps the old image, and the new bitmap is
            // thrown away below.
            if (ret == 0)
            {
                MainCanvas.Image = bitmap;
            }
            // The bitmap is disposed on both paths, so an unused result is not leaked.
            bitmap.Dispose();
        }

        /// <summary>
        /// BitBlt：把左上角四分之一的图像块复制到图像中央（源和目标是同一幅图）
        /// </summary>
        unsafe private void MenuBitBlt_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The struct describes the canvas buffer itself and is passed as both source and
            // destination, so the copy changes the canvas in place.
            IM_Bitmap bmp = new IM_Bitmap()
            {
                Width = MainCanvas.Image.Width,
                Height = MainCanvas.Image.Height,
                Stride = MainCanvas.Stride,
                Channel = MainCanvas.Channel,
                Data = new IntPtr(MainCanvas.ImageData)
            };
            // For example, a 400×300 image gives a 200×150 block copied from (0, 0) to
            // ((400-200)/2, (300-150)/2) = (100, 75). An image 1 pixel wide gives a zero-width
            // block.
            int blockW = bmp.Width / 2, blockH = bmp.Height / 2;

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // The block is DstW by DstH from (SrcX, SrcY); the source and target overlap when
            // both are this image, which the native copy allows.
            IM_BitBlt(ref bmp, (bmp.Width - blockW) / 2, (bmp.Height - blockH) / 2, blockW, blockH, ref bmp, 0, 0);

            sw.Stop();
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";
            // The canvas image object is the same one, so Refresh is needed to show the copied
            // block.
            MainCanvas.Refresh();
        }

        /// <summary>
        /// 自动颜色增强
        /// </summary>
        unsafe private void MenuAutoEnhanceColors_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // Source and destination are the same canvas address, so the result replaces the image
            // in place.
            IM_AutoEnhanceColors(new IntPtr(MainCanvas.ImageData), new IntPtr(MainCanvas.ImageData), MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);

            sw.Stop();
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";
            MainCanvas.Refresh();
        }

        /// <summary>
        /// 曲线（固定的S形曲线，提高对比度）
        /// </summary>
        unsafe private void MenuCurve_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // In place like the other adjustments: the canvas buffer is both read and written.
            IM_Curve_PureC(new IntPtr(MainCanvas.ImageData), new IntPtr(MainCanvas.ImageData), MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);

            sw.Stop();
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";
            MainCanvas.Refresh();
        }

        /// <summary>
        /// 去色
        /// </summary>
        private void MenuDesaturate_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // NoParaDialog is also used for sharpen and over-exposure. Only the caption differs
            // between those commands, so it is what tells them apart.
            NoParaDialog dlg = new NoParaDialog(MainCanvas, TimeUse, "去色");
            // ShowDialog is modal, so this handler returns only after the dialog closes. The
            // dialog receives the canvas and the time label, so nothing is timed or repainted
            // here.
            dlg.ShowDialog();
        }

        /// <summary>
        /// 自然饱和度
        /// </summary>
        private void MenuVibrance_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Vibrance goes through BlurBasedDialog like the blur and several sharpen commands;
            // the caption is the one argument that differs.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "自然饱和度");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 平均值：整幅图填成它的平均颜色
        /// </summary>
        unsafe private void MenuAverageBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // Source and target are the same buffer, so the image is replaced in place.
            IM_AverageBlur(new IntPtr(MainCanvas.ImageData), new IntPtr(MainCanvas.ImageData), MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);

            sw.Stop();
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";
            MainCanvas.Refresh();
        }

        /// <summary>
        /// 方框模糊
        /// </summary>
        private void MenuBoxBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Box blur, exponential blur and Gauss blur all build a BlurBasedDialog with the same
            // canvas and label; only the caption string distinguishes them.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "方框模糊");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 指数模糊
        /// </summary>
        private void MenuExpBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Same dialog class as the box blur, told apart only by this caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "指数模糊");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 高斯模糊
        /// </summary>
        private void MenuGaussBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Same dialog class again; the caption is the only argument that changes.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "高斯模糊");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 导向滤波
        /// </summary>
        private void MenuGuideFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // GuidedFilterDialog also serves the Lee filter and Drago tone mapping, with only the
            // caption differing.
            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse, "导向滤波");
            dlg.ShowDialog();
        }

        /// <summary>
        /// DCT去噪
        /// </summary>
        private void MenuDCT_Denoising_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // DCT denoising also uses BlurBasedDialog, so its caption is what separates it from
            // the blurs.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "DCT去噪");
            dlg.ShowDialog();
        }

        /// <summary>
        /// LEE均方差滤波
        /// </summary>
        private void MenuLeeAdditvieNoiseFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Shares GuidedFilterDialog with the guided filter; this caption is the only
            // difference in the call.
            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse, "Lee均方差滤波");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 曲率滤波（平均曲率，迭代10次）
        /// </summary>
        unsafe private void MenuCurvatureFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The byte* declaration is called directly with the canvas pointer for both source and
            // destination, so no IntPtr wrapping is needed. The last two arguments are the filter
            // type and ten iterations.
            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // FilterType: 0 TV, 1 mean curvature, 2 Gaussian curvature.
            IM_CurvatureFilter(MainCanvas.ImageData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, 1, 10);

            sw.Stop();
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";
            // The buffer was changed in place, so the canvas is repainted explicitly.
            MainCanvas.Refresh();
        }

        /// <summary>
        /// 锐化
        /// </summary>
        private void MenuEasySharpen_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Same dialog class as desaturate and over-exposure; only the caption differs.
            NoParaDialog dlg = new NoParaDialog(MainCanvas, TimeUse, "锐化");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 多尺度锐化
        /// </summary>
        private void MenuMultiScaleSharpen_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Multi-scale sharpening shares BlurBasedDialog; the caption is the only
            // distinguishing argument.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "多尺度锐化");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 高反差保留锐化
        /// </summary>
        private void MenuHighPassSharpen_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Same BlurBasedDialog route, told apart by this caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "高反差保留锐化");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 边缘保留锐化
        /// </summary>
        private void MenuEPFSharpen_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Again BlurBasedDialog, differing only in this caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "保边锐化");
            dlg.ShowDialog();
        }

        /// <summary>
        /// USM锐化
        /// </summary>
        private void MenuUnsharpMask_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // USMSharpenFilterDialog also serves the enhanced CLAHE and local-variance commands;
            // only the caption changes between the three.
            USMSharpenFilterDialog dlg = new USMSharpenFilterDialog(MainCanvas, TimeUse, "USM锐化");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 增强型CLAHE
        /// </summary>
        private void MenuEnhancedCLAHE_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Same dialog class as the unsharp mask, chosen here through this caption.
            USMSharpenFilterDialog dlg = new USMSharpenFilterDialog(MainCanvas, TimeUse, "强化的CLAHE");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 局部方差增强
        /// </summary>
        private void MenuIM_LSD_SSE_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Third user of USMSharpenFilterDialog; this caption is what distinguishes it.
            USMSharpenFilterDialog dlg = new USMSharpenFilterDialog(MainCanvas, TimeUse, "局部均方差图像增强");
            dlg.ShowDialog();
        }

        /// <summary>
        /// Drago版HDR
        /// </summary>
        private void Menu_TonemapDrago_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Third user of GuidedFilterDialog, told apart from the other two by this caption.
            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse, "Drago色调映射");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 暗通道去雾
        /// </summary>
        private void MenuHazeRemovalBasedOnDarkChannelPrior_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The dark-channel haze removal has its own dialog class, given the canvas and the
            // time label like the others.
            HazeRemovalBasedOnDarkChannelPriorDialog dlg = new HazeRemovalBasedOnDarkChannelPriorDialog(MainCanvas, TimeUse, "暗通道去雾");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 显示频谱图（替换画布上的图像）
        /// </summary>
        unsafe private void MenuShowFFT_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // The spectrum is written back into the same buffer, so the size is unchanged and the
            // original pixels are overwritten.
            IM_ShowFFT(new IntPtr(MainCanvas.ImageData), new IntPtr(MainCanvas.ImageData), MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);

            sw.Stop();
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";
            MainCanvas.Refresh();
        }

        /// <summary>
        /// FFT卷积
        /// </summary>
        private void MenuFFTConv2_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // FFT convolution reuses BlurBasedDialog, separated from the blurs only by the
            // caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "FFT卷积");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 磨皮和美白
        /// </summary>
        private void MenuMakeUp_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // No caption branch of MakeUpDialog matches this one, so it runs its skin-smoothing
            // path.
            MakeUpDialog dlg = new MakeUpDialog(MainCanvas, TimeUse, "磨皮和美白");
            // Modal like the other dialogs; any change to the canvas is made through the canvas
            // object the dialog was given.
            dlg.ShowDialog();
        }

        /// <summary>
        /// 曝光过度
        /// </summary>
        private void MenuExposal_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Over-exposure reuses NoParaDialog, distinguished from desaturate and sharpen by this
            // caption.
            NoParaDialog dlg = new NoParaDialog(MainCanvas, TimeUse, "曝光过度");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 高反差保留
        /// </summary>
        private void MenuHighPass_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // High-pass also uses BlurBasedDialog; the caption is the only argument that differs.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "高反差保留");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 最小值
        /// </summary>
        private void MenuMinFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Minimum filter uses BlurBasedDialog, told apart by this caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "最小值");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 最大值
        /// </summary>
        private void MenuMaxFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Maximum filter, same dialog class, different caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "最大值");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 标准差（局部方差）
        /// </summary>
        private void MenuStdFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Local variance, also through BlurBasedDialog, differing only in the caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "局部方差");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 肤色范围，返回8位灰度图表示的肤色区域（肤色为255，其他为0）
        /// </summary>
        unsafe private void MenuSkineArea_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The result is always 8-bit, whatever the canvas format, so it needs its own buffer
            // and its own stride.
            Bitmap bitmap2 = new Bitmap(MainCanvas.Image.Width, MainCanvas.Image.Height, PixelFormat.Format8bppIndexed);//8位灰度图
            ColorPalette palette2 = bitmap2.Palette;
            for (int i = 0; i < palette2.Entries.Length; i++)//这一段建立调色板，没有调色板显示会不正常
            {
                palette2.Entries[i] = Color.FromArgb(255, i, i, i);
            }
            bitmap2.Palette = palette2;
            // The mask's stride comes from this lock and is passed separately from the canvas
            // stride, because an 8-bit row is shorter than a colour row of the same width.
            BitmapData bmpData2 = bitmap2.LockBits(new Rectangle(0, 0, bitmap2.Width, bitmap2.Height), ImageLockMode.ReadWrite, bitmap2.PixelFormat);

            System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
            sw.Start();

            // The last argument sets NonSkinLevel to 0. The canvas buffer is only read, and the
            // mask is written into the locked 8-bit bitmap.
            int ret = IM_GetRoughSkinRegion(new IntPtr(MainCanvas.ImageData), bmpData2.Scan0, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, bmpData2.Stride, 0);

            sw.Stop();
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";

            // Unlocked before the result check so the bitmap can be either shown or disposed.
            bitmap2.UnlockBits(bmpData2);
            // Skin detection needs colour: on a gray image the call fails and the canvas stays.
            if (ret == 0)
            {
                // On success the canvas switches to the 8-bit mask. ShowImageStatus is not called
                // here, so the size and channel labels keep their previous text.
                MainCanvas.Image = bitmap2;
            }
            // Disposed on both paths; on failure the unused mask simply goes away.
            bitmap2.Dispose();
        }

        #endregion
    }
}
