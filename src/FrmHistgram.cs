/*
 * Builds a 256-bin histogram of byte values from a canvas pixel buffer once, in the constructor,
 * and draws it as a bar chart each time the form paints. The constructor fills countPixel and
 * maxPixel and FrmHistgram_Paint only reads them, so a form made with the parameterless
 * constructor keeps maxPixel at 0 and paints nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

namespace Demo
{
    public partial class FrmHistgram : Form
    {
        Canvas canvas;
        int[] countPixel = new int[256];
        int maxPixel;

        public FrmHistgram()
        {
            InitializeComponent();
        }

        public unsafe FrmHistgram(Canvas Parent)
        {
            InitializeComponent();
            canvas = Parent;
            maxPixel = 0;
            Array.Clear(countPixel, 0, 256);
            byte* ptr = canvas.ImageData;
            if (canvas.Image.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                for (int y = 0; y < canvas.Image.Height; y++)
                {
                    // Each row starts at y * Stride, so padding bytes at the end of a row are
                    // never counted.
                    int p = y * canvas.Stride;
                    for (int x = 0; x < canvas.Image.Width; x++)
                    {
                        countPixel[ptr[p++]]++;
                    }
                }
            }
            else
            {
                // Any format other than 8bpp indexed is read as three bytes per pixel, and each of
                // the three bytes is added to the same histogram.
                for (int y = 0; y < canvas.Image.Height; y++)
                {
                    int p = y * canvas.Stride;
                    for (int x = 0; x < canvas.Image.Width; x++)
                    {
                        countPixel[ptr[p++]]++;
                        countPixel[ptr[p++]]++;
                        countPixel[ptr[p++]]++;
                    }
                }
                // Integer division averages the three channel counts and truncates: a lone pixel
                // (10, 10, 200) leaves bin 10 at 2 / 3 = 0 and bin 200 at 1 / 3 = 0.
                for (int x = 0; x < 256; x++) countPixel[x] /= 3;
            }
            for (int y = 0; y < 256; y++)
            {
                if (maxPixel < countPixel[y])
                {
                    maxPixel = countPixel[y];
                }
            }
        }

        private void FrmHistgram_Load(object sender, EventArgs e)
        {

        }

        private void FrmHistgram_Paint(object sender, PaintEventArgs e)
        {
            // Skipped when every bin is 0, which also keeps the scaling below from dividing by
            // zero.
            if (maxPixel != 0)
            {
                Graphics g = e.Graphics;
                Pen p = new Pen(Brushes.Black, 1);
                Font f = new Font("New Timer", 8);
                // Axes meet at (50, 240) with one pixel column per grey level, so the ticks every
                // 50 px mark levels 0, 50, ... 250.
                g.DrawLine(p, 50, 240, 320, 240);
                g.DrawLine(p, 50, 240, 50, 30);
                g.DrawLine(p, 100, 240, 100, 242);
                g.DrawLine(p, 150, 240, 150, 242);
                g.DrawLine(p, 200, 240, 200, 242);
                g.DrawLine(p, 250, 240, 250, 242);
                g.DrawLine(p, 300, 240, 300, 242);
                g.DrawString("0", f, Brushes.Black, new PointF(46, 242));
                g.DrawString("50", f, Brushes.Black, new PointF(92, 242));
                g.DrawString("100", f, Brushes.Black, new PointF(139, 242));
                g.DrawString("150", f, Brushes.Black, new PointF(189, 242));
                g.DrawString("200", f, Brushes.Black, new PointF(239, 242));
                g.DrawString("250", f, Brushes.Black, new PointF(289, 242));
                // Tick at y = 40 marks the top of the scale and is labelled with maxPixel, since
                // the tallest bin is drawn 200 px high.
                g.DrawLine(p, 48, 40, 50, 40);
                g.DrawString("0", f, Brushes.Black, new PointF(34, 234));
                g.DrawString(maxPixel.ToString(), f, Brushes.Black, new PointF(18, 34));
                double drawHeight = 0;
                for (int x = 0; x < 256; x++)
                {
                    // Heights are scaled so maxPixel maps to 200 px: a count of 500 with maxPixel
                    // 2000 draws a line from y 240 up to y 190.
                    drawHeight = (Double)countPixel[x] * 200 / (Double)maxPixel;
                    g.DrawLine(p, 50 + x, 240, 50 + x, 240 - (int)drawHeight);
                }
                p.Dispose();
                f.Dispose();
            }
        }
    }
}
