/*
 * Drives the main window through TestUtil on the UI thread. Private handlers and methods are
 * called by name, and the tests then check the canvas's image, channel count, pixels, size and
 * location. Each test builds and disposes its own window. Tests that touch files write images to
 * unique temporary paths and delete them in finally.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Demo.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Gives a repeatable value per pixel and channel, with alpha (channel 3) fixed at 200. For
        /// example, (5, 3, 0) gives (185 + 33 + 0) % 256 = 218.
        /// </summary>
        private static int Pattern(int X, int Y, int C)
        {
            return C == 3 ? 200 : (X * 37 + Y * 11 + C * 70) % 256;
        }

        [Fact]
        public void MainWindowHasItsMenus()
        {
            TestUtil.UI(() =>
            {
                using (FrmMain Main = TestUtil.MakeMain())
                {
                    MenuStrip Menu = TestUtil.Get<MenuStrip>(Main, "MyMenu");
                    Assert.True(Menu.Items.Count > 5);
                    // A fresh window has no image on its canvas until one is opened.
                    Assert.Null(TestUtil.CanvasOf(Main).Image);
                }
            });
        }

        [Theory]
        [InlineData(1, ".bmp")]
        [InlineData(3, ".png")]
        [InlineData(4, ".png")]
        public void LoadShowsTheFileAndSaveWritesItBack(int Channel, string Ext)
        {
            TestUtil.UI(() =>
            {
                // Two unique temporary paths: the generated image goes to the first, and the
                // window's saved copy to the second.
                string First = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Ext), Second = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Ext);
                try
                {
                    // Channel 1 is saved as BMP. Channels 3 and 4 are saved as PNG, so four
                    // channels keep their alpha through the file.
                    TestUtil.MakeImage(13, 7, Channel, Pattern).Save(First, Ext == ".bmp" ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Png);
                    using (FrmMain Main = TestUtil.MakeMain())
                    {
                        Canvas Canvas = TestUtil.CanvasOf(Main);
                        TestUtil.Call(Main, "OpenImage", First);
                        Assert.Equal(13, Canvas.Image.Width);
                        Assert.Equal(7, Canvas.Image.Height);
                        Assert.Equal(Channel, Canvas.Channel);
                        // Samples the last channel. With four channels that is alpha, so the
                        // expected value is 200; with one channel it is 218.
                        Assert.Equal(Pattern(5, 3, Channel - 1), TestUtil.Pixel(Canvas, 5, 3, Channel - 1));
                        byte[] Loaded = TestUtil.Pixels(Canvas);

                        // Saving, then reopening the saved file, must give back the same channel
                        // count and byte-identical pixels.
                        TestUtil.Call(Main, "SaveImage", Second);
                        TestUtil.Call(Main, "OpenImage", Second);
                        Assert.Equal(Channel, Canvas.Channel);
                        Assert.Equal(Loaded, TestUtil.Pixels(Canvas));
                    }
                }
                finally
                {
                    File.Delete(First);
                    File.Delete(Second);
                }
            });
        }

        [Fact]
        public void GrayModeAndBackKeepTheLuminance()
        {
            TestUtil.UI(() =>
            {
                using (FrmMain Main = TestUtil.MakeMain(TestUtil.MakeImage(9, 5, 3, (X, Y, C) => C == 2 ? 200 : C == 1 ? 100 : 50)))
                {
                    Canvas Canvas = TestUtil.CanvasOf(Main);
                    TestUtil.Click(Main, "MenuGrayMode_Click");
                    Assert.Equal(1, Canvas.Channel);
                    Assert.Equal(System.Drawing.Imaging.PixelFormat.Format8bppIndexed, Canvas.Image.PixelFormat);
                    // Luminance with weights 299/587/114 per thousand, rounded by adding 500. Here
                    // (59800 + 58700 + 5700 + 500) / 1000 = 124.
                    Assert.Equal((200 * 299 + 100 * 587 + 50 * 114 + 500) / 1000, TestUtil.Pixel(Canvas, 8, 4));

                    TestUtil.Click(Main, "MenuBGRA_Click");
                    Assert.Equal(4, Canvas.Channel);
                    // Going back to four channels copies the gray value into B, G and R and makes
                    // the pixel opaque.
                    Assert.Equal(new byte[] { 124, 124, 124, 255 }, new[] { TestUtil.Pixel(Canvas, 3, 2, 0), TestUtil.Pixel(Canvas, 3, 2, 1), TestUtil.Pixel(Canvas, 3, 2, 2), TestUtil.Pixel(Canvas, 3, 2, 3) });
                    TestUtil.Click(Main, "MenuBGR_Click");
                    Assert.Equal(3, Canvas.Channel);
                    // Nine pixels of three bytes give 27 bytes per row, padded to the next
                    // multiple of four: 28.
                    Assert.Equal(28, Canvas.Stride);
                }
            });
        }

        [Fact]
        public void ZoomScalesTheCanvasAndTheWheelStepsIt()
        {
            TestUtil.UI(() =>
            {
                using (FrmMain Main = TestUtil.MakeMain(TestUtil.MakeImage(40, 30, 3, Pattern)))
                {
                    Canvas Canvas = TestUtil.CanvasOf(Main);
                    TestUtil.Click(Main, "MenuZoom200_Click");
                    // 200 % doubles 40 x 30 to 80 x 60.
                    Assert.Equal(new System.Drawing.Size(80, 60), Canvas.Size);
                    // A wheel delta of -120 is one notch down, which steps the zoom from 2 to 1.
                    TestUtil.Call(Main, "Canvas_MouseWheel", null, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                    Assert.Equal(1, Canvas.Zoom);
                    Assert.Equal(new System.Drawing.Size(40, 30), Canvas.Size);
                    TestUtil.Click(Main, "MenuZoom25_Click");
                    // At 25 %, 30 rows become 7.5, and the asserted height is 7.
                    Assert.Equal(new System.Drawing.Size(10, 7), Canvas.Size);
                }
            });
        }

        /// <summary>
        /// In the shown window the canvas sits centred while it is smaller than the panel, and at
        /// minus the scroll offsets (with the scroll bar shown) while it is wider.
        /// </summary>
        [Fact]
        public void LoadAndZoomPlaceTheCanvasInTheShownWindow()
        {
            TestUtil.UI(() =>
            {
                string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
                try
                {
                    TestUtil.MakeImage(320, 240, 3, Pattern).Save(File, System.Drawing.Imaging.ImageFormat.Bmp);
                    using (FrmMain Main = TestUtil.MakeMain())
                    {
                        // The window is shown so the content panel has a real client size, and
                        // DoEvents lets pending layout run before positions are read.
                        Main.Show();
                        Application.DoEvents();
                        Canvas Canvas = TestUtil.CanvasOf(Main);
                        Control Area = TestUtil.Get<ToolStripContainer>(Main, "Container").ContentPanel;
                        HScrollBar ScrollH = TestUtil.Get<HScrollBar>(Main, "ScrollH");
                        TestUtil.Call(Main, "OpenImage", File);
                        Application.DoEvents();
                        Assert.Equal(new System.Drawing.Point((Area.ClientSize.Width - 320) / 2, (Area.ClientSize.Height - 240) / 2), Canvas.Location);

                        // Chooses an integer zoom that makes the canvas wider than the panel. For
                        // an 800-pixel panel, 800 / 320 + 1 = 3, which gives 960 pixels.
                        int Wide = Area.ClientSize.Width / 320 + 1;
                        TestUtil.Call(Main, "SetZoom", (double)Wide);
                        Application.DoEvents();
                        Assert.True(ScrollH.Visible);
                        // While scrolled, the canvas's left edge follows the horizontal scroll
                        // bar's value, negated.
                        Assert.Equal(-ScrollH.Value, Canvas.Left);

                        TestUtil.Click(Main, "MenuZoom50_Click");
                        Application.DoEvents();
                        Assert.False(ScrollH.Visible);
                        // At 50 % the 160 x 120 canvas fits again, so the scroll bar hides and the
                        // canvas is centred.
                        Assert.Equal(new System.Drawing.Point((Area.ClientSize.Width - 160) / 2, (Area.ClientSize.Height - 120) / 2), Canvas.Location);
                    }
                }
                finally
                {
                    System.IO.File.Delete(File);
                }
            });
        }
    }
}
