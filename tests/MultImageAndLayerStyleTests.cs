using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Demo.Tests.TestUtil;

namespace Demo.Tests
{
    /// <summary>
    /// MultImageDialog (image arithmetic, blend, NCC with a second image), ImageReconstructionDialog
    /// (reconstruction, imposed minima, H-maxima/minima, extended maxima/minima) and FrmLayerStyle,
    /// each opened by its FrmMain menu handler and kept with OK.
    /// </summary>
    public class MultImageAndLayerStyleTests
    {
        private static Canvas RunMenu(string Handler, Bitmap Image, Action<Form> WhileOpen)
        {
            Canvas Result = null;
            UI(() =>
            {
                FrmMain Main = MakeMain(Image);
                Assert.NotNull(Modal(() => Click(Main, Handler), WhileOpen));
                Result = CanvasOf(Main);
            });
            return Result;
        }

        /// <summary>Writes the image to a temporary file (PNG keeps 32-bit alpha, BMP the rest).</summary>
        private static string Save(Bitmap Bmp)
        {
            bool Alpha = Bmp.PixelFormat == PixelFormat.Format32bppArgb;
            string Name = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + (Alpha ? ".png" : ".bmp"));
            using (Bmp) Bmp.Save(Name, Alpha ? ImageFormat.Png : ImageFormat.Bmp);
            return Name;
        }

        /// <summary>What the dialog's 选择 button does once a file is picked: path in the box, recompute.</summary>
        private static void OpenSecond(Form Dialog, string Box, string File)
        {
            Get<TextBox>(Dialog, Box).Text = File;
            Call(Dialog, "UpdateCanvas");
        }

        // The canvas A and the second image B = A / 2 + 30 (A even: B is exactly linear in A).
        private static int A(int X, int Y, int C) => C == 3 ? 255 : (X * 38 + Y * 22 + C * 50) % 250 / 2 * 2;
        private static int B(int X, int Y, int C) => C == 3 ? 255 : A(X, Y, C) / 2 + 30;

        [Theory]
        [InlineData("MenuAddImage_Click", 3, 5, 0)]
        [InlineData("MenuSubImage_Click", 3, 10, 100)]
        [InlineData("MenuMltiImage_Click", 3, 10, 0)]
        [InlineData("MenuDivImage_Click", 4, 5, 0)]
        [InlineData("MenuScaleImage_Click", 3, 20, -10)]
        [InlineData("MenuMaxImage_Click", 1, 10, 0)]
        [InlineData("MenuMinImage_Click", 4, 10, 0)]
        [InlineData("MenuAbsDiffImage_Click", 3, 10, 0)]
        [InlineData("MenuBlend_Click", 3, 10, 0)]
        [InlineData("MenuNCC_Click", 1, 10, 0)]
        public void TwoImagesGiveTheOperationPerPixel(string Handler, int Channel, int Mult, int Add)
        {
            // Mult is the dialog's 乘积系数 in tenths, Add its offset; BlendImage starts in Add mode.
            double F = Mult / 10.0;
            Func<double, double, double> Want = Handler switch
            {
                "MenuAddImage_Click" => (a, b) => (a + b) * F + Add,
                "MenuSubImage_Click" => (a, b) => (a - b) * F + Add,
                "MenuMltiImage_Click" => (a, b) => a * b / 255 * F + Add,
                "MenuDivImage_Click" => (a, b) => a * 255 / b * F + Add,
                "MenuScaleImage_Click" => (a, b) => a * F + Add,
                "MenuMaxImage_Click" => Math.Max,
                "MenuMinImage_Click" => Math.Min,
                "MenuAbsDiffImage_Click" => (a, b) => Math.Abs(a - b),
                "MenuBlend_Click" => (a, b) => a + b,
                _ => (a, b) => 255, // NCC: B matches A up to gain and offset everywhere
            };
            string Second = Save(MakeImage(16, 8, Channel, B));
            Canvas Result = RunMenu(Handler, MakeImage(16, 8, Channel, A), Dialog =>
            {
                if (Mult != 10) Get<NumericUpDown>(Dialog, "RadiusUpDown").Value = Mult;
                if (Add != 0) Get<NumericUpDown>(Dialog, "AddUpDown").Value = Add;
                OpenSecond(Dialog, "TxtFeature", Second);
            });
            File.Delete(Second);
            UI(() =>
            {
                for (int Y = 0; Y < 8; Y++)
                    for (int X = 0; X < 16; X++)
                        for (int C = 0; C < Channel; C++)
                        {
                            double Expected = C == 3 ? 255 : Math.Max(0, Math.Min(255, Want(A(X, Y, C), B(X, Y, C))));
                            Assert.InRange(Pixel(Result, X, Y, C), Expected - 1, Expected + 1);
                        }
            });
        }

        /// <summary>
        /// Gray 24 x 16 at Back with blob A (4..7, 4..7) and blob B (14..17, 6..9); the marker file
        /// (used by reconstruction and imposed minima) is white on blob B; H is the dialog's 32.
        /// </summary>
        [Theory]
        [InlineData("MenuImageReconstruction_Click", 30, 150, 200, 30, 200, 30)] // only the marked blob comes back
        [InlineData("MenuImposeMin_Click", 100, 40, 100, 101, 0, 101)]          // the marker is the only minimum
        [InlineData("MenuHMax_Click", 100, 200, 120, 168, 100, 100)]            // peaks lowered by H
        [InlineData("MenuHMin_Click", 100, 20, 90, 52, 100, 100)]               // valleys raised by H
        [InlineData("MenuExtendedMax_Click", 100, 200, 120, 255, 0, 0)]         // peaks higher than H
        [InlineData("MenuExtendedMin_Click", 100, 20, 90, 255, 0, 0)]           // valleys deeper than H
        public void ReconstructionOfTwoBlobs(string Handler, int Back, int BlobA, int BlobB, int WantA, int WantB, int WantBack)
        {
            bool InA(int X, int Y) => X >= 4 && X < 8 && Y >= 4 && Y < 8;
            bool InB(int X, int Y) => X >= 14 && X < 18 && Y >= 6 && Y < 10;
            string Marker = Save(MakeImage(24, 16, 1, (X, Y, C) => InB(X, Y) ? 255 : 0));
            Canvas Result = RunMenu(Handler, MakeImage(24, 16, 1, (X, Y, C) => InA(X, Y) ? BlobA : InB(X, Y) ? BlobB : Back),
                Dialog => OpenSecond(Dialog, "TxtMarkder", Marker));
            File.Delete(Marker);
            UI(() =>
            {
                for (int Y = 0; Y < 16; Y++)
                    for (int X = 0; X < 24; X++)
                        Assert.Equal(InA(X, Y) ? WantA : InB(X, Y) ? WantB : WantBack, Pixel(Result, X, Y));
            });
        }

        // Layer style: 32-bit 40 x 40, transparent, with an opaque square 8..31 of (B, G, R) = (200, 150, 100).
        private static bool InSquare(int X, int Y) => X >= 8 && X < 32 && Y >= 8 && Y < 32;
        private static int Layer(int X, int Y, int C) => InSquare(X, Y) ? new[] { 200, 150, 100, 255 }[C] : 0;

        /// <summary>Opens Layer Style, turns bevel and emboss off (it starts on), runs Setup, then turns Effect on.</summary>
        private static Canvas Style(string Effect, Action<Form> Setup = null)
        {
            return RunMenu("MenuLayerStyle_Click", MakeImage(40, 40, 4, Layer), Dialog =>
            {
                Get<CheckBox>(Dialog, "Chk_XMFD").Checked = Effect == "Chk_XMFD";
                Setup?.Invoke(Dialog);
                Get<CheckBox>(Dialog, Effect).Checked = true;
            });
        }

        private static void Set(Form Dialog, string UpDown, int Value) => Get<NumericUpDown>(Dialog, UpDown).Value = Value;

        /// <summary>
        /// With the light from 30 degrees (upper right) the drop shadow falls left of the square
        /// (alpha), the inner shadow (size 4) darkens its upper right edge (red); with bevel and
        /// emboss's light from 120 degrees (upper left) the upper left edge is lit (green). The
        /// square's middle stays as it was.
        /// </summary>
        [Theory]
        [InlineData("Chk_TY", 3, 5, 20, 34, 20)]
        [InlineData("Chk_NYY", 2, 10, 29, 29, 10)]
        [InlineData("Chk_XMFD", 1, 9, 9, 30, 30)]
        public void LightAndShadowFallOnTheirSides(string Effect, int C, int X1, int Y1, int X2, int Y2)
        {
            Canvas Result = Style(Effect, Dialog => Set(Dialog, "Size_NYY", 4));
            UI(() =>
            {
                Assert.True(Pixel(Result, X1, Y1, C) > Pixel(Result, X2, Y2, C) + 50, $"{Pixel(Result, X1, Y1, C)} vs {Pixel(Result, X2, Y2, C)}");
                Assert.Equal(new byte[] { 200, 150, 100, 255 }, Enumerable.Range(0, 4).Select(K => Pixel(Result, 20, 20, K)));
            });
        }

        [Fact]
        public void StrokeColoursTheRingOutsideTheShape()
        {
            // Default: outside, 2 pixels, lime, 75 % opacity.
            Canvas Result = Style("CHK_MB");
            UI(() =>
            {
                foreach (int X in new[] { 6, 7, 32, 33 })
                    Assert.Equal(new byte[] { 0, 255, 0, 191 }, Enumerable.Range(0, 4).Select(C => Pixel(Result, X, 20, C)));
                Assert.Equal(0, Pixel(Result, 5, 20, 3));
                Assert.Equal(0, Pixel(Result, 34, 20, 3));
                Assert.Equal(200, Pixel(Result, 8, 20, 0));
            });
        }

        /// <summary>Colour, gradient (black to white, left to right) and pattern (2 x 2 checker) fills paint the square only.</summary>
        [Theory]
        [InlineData("Chk_YSDJ")]
        [InlineData("Chk_JBDJ")]
        [InlineData("Chk_TADJ")]
        public void FillsPaintTheShapeOnly(string Effect)
        {
            Canvas Result = Style(Effect, Dialog =>
            {
                Get<PictureBox>(Dialog, "PicColor_YS").BackColor = Color.Red;
                Set(Dialog, "Opacity_YS", 100);
                Get<ComboBox>(Dialog, "CmbGradient_JB").SelectedIndex = 0;
                Set(Dialog, "Angle_JB", 0);
                Set(Dialog, "Opacity_TA", 100);
                Get<PictureBox>(Dialog, "PicPattern_TA").Image = MakeImage(2, 2, 3, (X, Y, C) => (X + Y) % 2 == 0 ? 255 : 0);
            });
            UI(() =>
            {
                for (int Y = 0; Y < 40; Y++)
                    for (int X = 0; X < 40; X++)
                    {
                        Assert.Equal(InSquare(X, Y) ? 255 : 0, Pixel(Result, X, Y, 3));
                        if (!InSquare(X, Y)) continue;
                        byte[] Got = Enumerable.Range(0, 3).Select(C => Pixel(Result, X, Y, C)).ToArray();
                        if (Effect == "Chk_YSDJ") Assert.Equal(new byte[] { 0, 0, 255 }, Got);
                        else if (Effect == "Chk_TADJ") Assert.Equal((X + Y) % 2 == 0 ? 255 : 0, Got.Min() == Got.Max() ? Got[0] : -1);
                        else Assert.True(Got.Min() == Got.Max() && Got[0] > 10 * (X - 8) && Got[0] < 10 * (X - 8) + 25, $"{X}: {Got[0]}");
                    }
            });
        }

        /// <summary>The colour overlay paints the square, not the drop shadow that lies outside it.</summary>
        [Fact]
        public void ColourOverlayLeavesTheDropShadow()
        {
            Canvas Result = Style("Chk_YSDJ", Dialog =>
            {
                Get<CheckBox>(Dialog, "Chk_TY").Checked = true;
                Get<PictureBox>(Dialog, "PicColor_YS").BackColor = Color.Red;
                Set(Dialog, "Opacity_YS", 100);
            });
            UI(() =>
            {
                Assert.Equal(new byte[] { 0, 0, 255, 255 }, Enumerable.Range(0, 4).Select(C => Pixel(Result, 20, 20, C)));
                Assert.True(Pixel(Result, 5, 20, 3) > 50);
                Assert.Equal(new byte[] { 0, 0, 0 }, Enumerable.Range(0, 3).Select(C => Pixel(Result, 5, 20, C)));
            });
        }

        [Fact]
        public void GlossIsSymmetricAboutTheSquaresCentre()
        {
            // Satin compares the shape with itself shifted both ways, so a centred square keeps its symmetry.
            Canvas Result = Style("Chk_GZ");
            UI(() =>
            {
                byte[] Got = Pixels(Result);
                Assert.NotEqual(Pixels(MakeCanvas(40, 40, 4, Layer)), Got);
                for (int Y = 0; Y < 40; Y++)
                    for (int X = 0; X < 40; X++)
                        for (int C = 0; C < 4; C++)
                            Assert.Equal(Pixel(Result, X, Y, C), Pixel(Result, 39 - X, 39 - Y, C));
            });
        }

        /// <summary>
        /// A pattern picked from a 32bpp RGB file (its fourth byte 0, as such files have) keeps its
        /// colour; a file that is no image is refused with a message and the old pattern stays.
        /// </summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public unsafe void PatternIsPickedFromAFile(bool IsImage)
        {
            string File = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
            if (!IsImage) System.IO.File.WriteAllText(File, "no image");
            else using (Bitmap Bmp = new Bitmap(4, 4, PixelFormat.Format32bppRgb))
            {
                BitmapData Data = Bmp.LockBits(new Rectangle(0, 0, 4, 4), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
                for (int I = 0; I < 64; I++) ((byte*)Data.Scan0)[I] = (byte)new[] { 40, 80, 160, 0 }[I % 4];
                Bmp.UnlockBits(Data);
                Bmp.Save(File, ImageFormat.Bmp);
            }
            Image Before = null;
            System.Collections.Generic.List<string> Messages = null;
            try
            {
                Canvas Result = Style("Chk_TADJ", Dialog =>
                {
                    Set(Dialog, "Opacity_TA", 100);
                    Before = Get<PictureBox>(Dialog, "PicPattern_TA").Image;
                    Messages = FrmMainToolsTests.Answer(() => Call(Dialog, "PicPattern_TA_Click", null, EventArgs.Empty), File);
                    if (!IsImage) Assert.Same(Before, Get<PictureBox>(Dialog, "PicPattern_TA").Image);
                });
                UI(() =>
                {
                    if (IsImage) Assert.Equal(new byte[] { 40, 80, 160, 255 }, Enumerable.Range(0, 4).Select(C => Pixel(Result, 20, 20, C)));
                    Assert.Equal(IsImage ? new string[0] : new[] { "无法打开图像: " + File }, Messages);
                });
            }
            finally { System.IO.File.Delete(File); }
        }

        [Theory]
        [InlineData("MenuSubImage_Click", 3)]
        [InlineData("MenuHMax_Click", 1)]
        [InlineData("MenuLayerStyle_Click", 4)]
        public void CancelRestoresTheOriginal(string Handler, int Channel)
        {
            // The canvas minus itself, a lowered peak, and the bevel that Layer Style starts with.
            Func<int, int, int, int> Image = (X, Y, C) => C == 3 ? (InSquare(X, Y) ? 255 : 0) : InSquare(X, Y) ? 200 : 60;
            string Second = Save(MakeImage(40, 40, Channel, Image));
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(40, 40, Channel, Image));
                byte[] Before = Pixels(CanvasOf(Main));
                Modal(() => Click(Main, Handler), Dialog =>
                {
                    if (Dialog is MultImageDialog) OpenSecond(Dialog, "TxtFeature", Second);
                    Assert.NotEqual(Before, Pixels(CanvasOf(Main)));
                }, DialogResult.Cancel);
                Assert.Equal(Before, Pixels(CanvasOf(Main)));
            });
            File.Delete(Second);
        }
    }
}
