using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    /// <summary>
    /// 画布：保存当前图像的像素，供原生函数通过ImageData就地读写，并按Zoom缩放显示。
    /// The pixels live in unmanaged memory that the canvas owns, so the pointer stays valid and
    /// never locked while handlers write through it; each paint copies them into Image and draws
    /// that bitmap.
    /// </summary>
    public class Canvas : UserControl
    {
        private Bitmap _Image = null;

        private IntPtr _Data = IntPtr.Zero;

        private double _Zoom = 1;

        /// <summary>
        /// 图像文件的路径。
        /// </summary>
        public string ImageFile { get; set; } = "";

        /// <summary>
        /// 通道数：1为8位灰度（索引），3为24位，4为32位。
        /// </summary>
        public int Channel { get; set; } = 3;

        /// <summary>
        /// 每行的字节数，按4字节对齐。
        /// </summary>
        public int Stride
        {
            get { return _Image == null ? 0 : WIDTHBYTES(_Image.Width * Channel); }
        }

        /// <summary>
        /// 像素数据，Height * Stride字节。
        /// </summary>
        public unsafe byte* ImageData
        {
            get { return (byte*)_Data; }
        }

        /// <summary>
        /// 当前图像。Setting copies the bitmap's pixels in: 8-bit gray stays 1 channel, 24-bit 3,
        /// 32-bit 4; any other format becomes 24-bit (or 32-bit where it has alpha).
        /// </summary>
        public Bitmap Image
        {
            get { return _Image; }
            set
            {
                // Whoever still holds the old bitmap keeps its latest pixels.
                SyncImage();
                IntPtr OldData = _Data;
                _Data = IntPtr.Zero;
                _Image = null;
                if (value != null)
                {
                    int NewChannel = ChannelOf(value);
                    PixelFormat Format = NewChannel == 1 ? PixelFormat.Format8bppIndexed : NewChannel == 3 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb;
                    int NewStride = WIDTHBYTES(value.Width * NewChannel);
                    IntPtr NewData = Marshal.AllocHGlobal(value.Height * NewStride);
                    BitmapData Src = value.LockBits(new Rectangle(0, 0, value.Width, value.Height), ImageLockMode.ReadOnly, Format);
                    CopyRows(Src.Scan0, Src.Stride, NewData, NewStride, value.Height, Math.Min(NewStride, Math.Abs(Src.Stride)));
                    value.UnlockBits(Src);

                    Bitmap NewImage = new Bitmap(value.Width, value.Height, Format);
                    if (NewChannel == 1)
                    {
                        ColorPalette Pal = NewImage.Palette;
                        for (int i = 0; i < Pal.Entries.Length; i++)
                            Pal.Entries[i] = Color.FromArgb(255, i, i, i);
                        NewImage.Palette = Pal;
                    }
                    Channel = NewChannel;
                    _Data = NewData;
                    _Image = NewImage;
                    SyncImage();
                }
                if (OldData != IntPtr.Zero) Marshal.FreeHGlobal(OldData);
                UpdateSize();
                Invalidate();
            }
        }

        /// <summary>
        /// 显示比例，1为原始大小。
        /// </summary>
        public double Zoom
        {
            get { return _Zoom; }
            set
            {
                _Zoom = value;
                UpdateSize();
                Invalidate();
            }
        }

        private static int WIDTHBYTES(int bytes)
        {
            return ((((bytes) * 8) + 31) / 32 * 4);
        }

        /// <summary>
        /// An 8-bit image counts as gray only when its palette maps each index to that gray level.
        /// </summary>
        private static int ChannelOf(Bitmap Bmp)
        {
            switch (Bmp.PixelFormat)
            {
                case PixelFormat.Format8bppIndexed:
                    Color[] Entries = Bmp.Palette.Entries;
                    for (int i = 0; i < Entries.Length; i++)
                        if (Entries[i].R != i || Entries[i].G != i || Entries[i].B != i) return 3;
                    return 1;
                case PixelFormat.Format32bppArgb:
                case PixelFormat.Format32bppPArgb:
                case PixelFormat.Format32bppRgb:
                case PixelFormat.Format64bppArgb:
                case PixelFormat.Format64bppPArgb:
                case PixelFormat.Format16bppArgb1555:
                    return 4;
                default:
                    return 3;
            }
        }

        private static unsafe void CopyRows(IntPtr Src, int SrcStride, IntPtr Dest, int DestStride, int Height, int Bytes)
        {
            for (int Y = 0; Y < Height; Y++)
                Buffer.MemoryCopy((byte*)Src + (long)Y * SrcStride, (byte*)Dest + (long)Y * DestStride, Bytes, Bytes);
        }

        /// <summary>
        /// Copies the pixels into Image, so that it draws (and saves) what handlers wrote.
        /// </summary>
        private void SyncImage()
        {
            if (_Image == null || _Data == IntPtr.Zero) return;
            BitmapData Dest = _Image.LockBits(new Rectangle(0, 0, _Image.Width, _Image.Height), ImageLockMode.WriteOnly, _Image.PixelFormat);
            CopyRows(_Data, Stride, Dest.Scan0, Dest.Stride, _Image.Height, Math.Min(Stride, Math.Abs(Dest.Stride)));
            _Image.UnlockBits(Dest);
        }

        private void UpdateSize()
        {
            if (_Image != null)
                this.Size = new Size(Math.Max(1, (int)(_Image.Width * _Zoom)), Math.Max(1, (int)(_Image.Height * _Zoom)));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_Image == null) return;
            SyncImage();
            e.Graphics.InterpolationMode = _Zoom >= 1 ? InterpolationMode.NearestNeighbor : InterpolationMode.HighQualityBilinear;
            e.Graphics.PixelOffsetMode = PixelOffsetMode.Half;
            e.Graphics.DrawImage(_Image, new Rectangle(0, 0, (int)(_Image.Width * _Zoom), (int)(_Image.Height * _Zoom)));
        }

        protected override void Dispose(bool disposing)
        {
            if (_Data != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(_Data);
                _Data = IntPtr.Zero;
            }
            base.Dispose(disposing);
        }
    }
}
