/*
 * Drives FrmMain's menu commands by handler name on small images built with MakeImage and checks
 * the canvas afterwards: its size, its channel count and chosen pixel values, each worked out from
 * the synthetic input. Commands that ask for values go through Modal. Modal takes the action that
 * opens a dialog, a callback that fills the dialog and the result to close it with, and returns
 * the form it saw. AllHandlers turns the Handlers array into theory rows, so every listed command
 * is also run on a main form with no image, where no dialog may open and the canvas must stay
 * empty.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Demo.Tests.TestUtil;

namespace Demo.Tests
{
    /// <summary>
    /// FrmMain's menu commands that call the native library directly (FrmMain.cs), each through its
    /// handler on a small image, and the commands that open a dialog.
    /// </summary>
    public class FrmMainCommandTests
    {
        /// <summary>A mark at (1, 0) of a 5x3 image lands where each flip or turn puts it.</summary>
        [Theory]
        [InlineData("MenuFlipLeftRight_Click", 3, 5, 3, 3, 0)]
        [InlineData("MenuRotate180_Click", 1, 5, 3, 3, 2)]
        [InlineData("MenuTranspose_Click", 4, 3, 5, 0, 1)]
        [InlineData("MenuRotate90_Click", 1, 3, 5, 2, 1)]
        [InlineData("Menu270_Click", 3, 3, 5, 0, 3)]
        public void FlipOrTurnMovesTheMark(string Handler, int Channel, int Width, int Height, int X, int Y)
        {
            UI(() =>
            {
                // Only pixel (1, 0) is 200, in every channel, and the rest is 10, so after any
                // move exactly Channel bytes must be 200: one whole pixel, wherever it went.
                FrmMain Main = MakeMain(MakeImage(5, 3, Channel, (x, y, c) => x == 1 && y == 0 ? 200 : 10));
                Click(Main, Handler);
                Canvas Canvas = CanvasOf(Main);
                // The transpose and the two quarter turns swap the 5x3 size to 3x5, the flip and
                // the half turn keep it, and no command may change the channel count.
                Assert.Equal(new[] { Width, Height, Channel }, new[] { Canvas.Image.Width, Canvas.Image.Height, Canvas.Channel });
                byte[] All = Pixels(Canvas);
                Assert.Equal(Channel, All.Count(v => v == 200));
                // Reads the last channel of the expected spot, which for 4 channels is the fourth
                // byte, also 200. Traced: a 90-degree turn sends (x, y) to (H - 1 - y, x), so (1,
                // 0) of the 3-row image lands at (2, 1). The 270-degree turn sends it to (y, W - 1
                // - x) = (0, 3).
                Assert.Equal(200, Pixel(Canvas, X, Y, Channel - 1));
            });
        }

        /// <summary>Resample asks for the size: OK gives that size, Cancel keeps the image.</summary>
        [Theory]
        [InlineData(DialogResult.OK, 13, 5)]
        [InlineData(DialogResult.Cancel, 8, 6)]
        public void ResampleGivesTheAskedSize(DialogResult Result, int Width, int Height)
        {
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(8, 6, 3, (x, y, c) => 90));
                // The callback fills the prompt's NewWidth and NewHeight boxes, found by name
                // through all nested controls, before the prompt is closed with Result. On Cancel
                // the typed 13 x 5 must be ignored.
                Form Prompt = Modal(() => Click(Main, "MenuResample_Click"), F =>
                {
                    ((NumericUpDown)F.Controls.Find("NewWidth", true)[0]).Value = 13;
                    ((NumericUpDown)F.Controls.Find("NewHeight", true)[0]).Value = 5;
                }, Result);
                Canvas Canvas = CanvasOf(Main);
                Assert.NotNull(Prompt);
                Assert.Equal(new[] { Width, Height }, new[] { Canvas.Image.Width, Canvas.Image.Height });
                // A flat 90 stays 90 under any interpolation of neighbours, so every byte is
                // checked, whatever the new size.
                Assert.All(Pixels(Canvas), v => Assert.Equal(90, v));
            });
        }

        /// <summary>
        /// Each source pixel holds y * 8 + x, which is unique in the 8x8 image, so every output
        /// byte shows where it came from.
        /// </summary>
        [Fact]
        public void BitBltCopiesTheTopLeftQuarterToTheCentre()
        {
            UI(() =>
            {
                Func<int, int, int, int> Source = (x, y, c) => y * 8 + x;
                FrmMain Main = MakeMain(MakeImage(8, 8, 1, Source));
                Click(Main, "MenuBitBlt_Click");
                Canvas Canvas = CanvasOf(Main);
                for (int y = 0; y < 8; y++)
                    for (int x = 0; x < 8; x++)
                    {
                        // The 4x4 block from (2, 2) to (5, 5) must hold the top-left quarter moved
                        // by (2, 2). For example, (3, 4) reads Source(1, 2) = 17, while every
                        // pixel outside the block keeps its own value.
                        bool Inside = x >= 2 && x < 6 && y >= 2 && y < 6;
                        Assert.Equal(Inside ? Source(x - 2, y - 2, 0) : Source(x, y, 0), Pixel(Canvas, x, y));
                    }
            });
        }

        /// <summary>The least saturated colour becomes gray, the most saturated gets a zero channel.</summary>
        [Fact]
        public void AutoEnhanceColorsStretchesSaturation()
        {
            UI(() =>
            {
                // The left pixel, 100, 110, 120, is the least saturated and the right pixel, 50,
                // 125, 200, the most. The right one keeps its top of 200 and its lowest channel
                // goes to 0, so its 125 lands at (125 - 50) * 200 / 150 = 100, the linear map of
                // 50..200 onto 0..200. The left one becomes a gray at its top value of 120.
                FrmMain Main = MakeMain(MakeImage(2, 1, 3, (x, y, c) => x == 0 ? 100 + 10 * c : 50 + 75 * c));
                Click(Main, "MenuAutoEnhanceColors_Click");
                Canvas Canvas = CanvasOf(Main);
                Assert.Equal(new byte[] { 120, 120, 120, 0, 100, 200 }, Pixels(Canvas));
            });
        }

        /// <summary>
        /// A black, a white and a pure red pixel among muted colours (saturation 0.2 to 0.5 from
        /// left to right) don't stop the stretch: the muted colours' upper range gets more saturated.
        /// </summary>
        [Fact]
        public void AutoEnhanceColorsSaturatesMutedPhotos()
        {
            Func<int, int, int, int> Photo = (x, y, c) =>
            {
                // The first three pixels of the top row are black, white and a pure colour at 255
                // in the last channel only.
                if (y == 0 && x < 3) return new[] { new[] { 0, 0, 0 }, new[] { 255, 255, 255 }, new[] { 0, 0, 255 } }[x][c];
                // Blue runs from 160 at x = 0 down to 100 at x = 31 while the last channel stays
                // 200, so the saturation (200 - Blue) / 200 rises from 0.2 to 0.5. The middle
                // channel lies halfway between Blue and 200.
                int Blue = (int)(200 * (0.8 - 0.3 * x / 31.0));
                return new[] { Blue, (Blue + 200) / 2, 200 }[c];
            };
            Func<Canvas, int, int, double> Saturation = (Canvas, x, y) =>
            {
                byte[] P = { Pixel(Canvas, x, y, 0), Pixel(Canvas, x, y, 1), Pixel(Canvas, x, y, 2) };
                // Saturation is (max - min) / max of the three channels. The pixel checked below,
                // (20, 5), starts near (200 - 121) / 200 = 0.395, so it must pass about 0.545.
                return (P.Max() - P.Min()) / (double)P.Max();
            };
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(32, 32, 3, Photo));
                Canvas Canvas = CanvasOf(Main);
                double Before = Saturation(Canvas, 20, 5);
                Click(Main, "MenuAutoEnhanceColors_Click");
                Assert.True(Saturation(Canvas, 20, 5) > Before + 0.15, $"{Before:F2} -> {Saturation(Canvas, 20, 5):F2}");
                // The pure colour pixel at (2, 0) must come out unchanged.
                Assert.Equal(new byte[] { 0, 0, 255 }, new[] { Pixel(Canvas, 2, 0, 0), Pixel(Canvas, 2, 0, 1), Pixel(Canvas, 2, 0, 2) });
            });
        }

        /// <summary>The S curve darkens the shadows, brightens the highlights and keeps the ends.</summary>
        [Fact]
        public void CurveRaisesContrast()
        {
            UI(() =>
            {
                // Four gray levels: both ends must stay where they are, 64 must drop and 192 must
                // rise, each strictly inside its half.
                FrmMain Main = MakeMain(MakeImage(4, 1, 1, (x, y, c) => new[] { 0, 64, 192, 255 }[x]));
                Click(Main, "MenuCurve_Click");
                byte[] After = Pixels(CanvasOf(Main));
                Assert.Equal(0, After[0]);
                Assert.InRange(After[1], 1, 63);
                Assert.InRange(After[2], 193, 254);
                Assert.Equal(255, After[3]);
            });
        }

        /// <summary>
        /// The left half has channels 0, 40, 80 and the right half 100 in all. The halves are the
        /// same size, so the channel means are 50, 70 and 90, and every pixel must show them.
        /// </summary>
        [Fact]
        public void AverageBlurFillsWithTheMeanColour()
        {
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(4, 2, 3, (x, y, c) => x < 2 ? 40 * c : 100));
                Click(Main, "MenuAverageBlur_Click");
                byte[] After = Pixels(CanvasOf(Main));
                // The canvas bytes are read as three per pixel, so i % 3 gives the channel.
                for (int i = 0; i < After.Length; i++) Assert.Equal(new[] { 50, 70, 90 }[i % 3], After[i]);
            });
        }

        /// <summary>A flat image has only the zero frequency, which the spectrum shows at the centre.</summary>
        [Fact]
        public void ShowFFTPutsTheZeroFrequencyInTheCentre()
        {
            UI(() =>
            {
                // A flat 16x16 image. Its spectrum's centre is pixel (8, 8), at index 8 * 16 + 8 =
                // 136, and that is the one byte allowed to be nonzero.
                FrmMain Main = MakeMain(MakeImage(16, 16, 1, (x, y, c) => 77));
                Click(Main, "MenuShowFFT_Click");
                byte[] After = Pixels(CanvasOf(Main));
                Assert.Equal(255, After[8 * 16 + 8]);
                Assert.Equal(1, After.Count(v => v != 0));
            });
        }

        [Fact]
        public void CurvatureFilterSmoothsNoise()
        {
            UI(() =>
            {
                // A fixed texture running from 98 to 158. The curvature filter must cut the pixel
                // variance to under half of its starting value.
                FrmMain Main = MakeMain(MakeImage(24, 24, 1, (x, y, c) => 98 + (x * x * 31 + y * y * 17 + x * y * 7) % 61));
                Func<double> Variance = () =>
                {
                    byte[] All = Pixels(CanvasOf(Main));
                    double Mean = All.Average(v => (double)v);
                    return All.Average(v => (v - Mean) * (v - Mean));
                };
                double Before = Variance();
                Click(Main, "MenuCurvatureFilter_Click");
                Assert.True(Variance() < Before / 2);
            });
        }

        /// <summary>A colour image becomes an 8-bit skin mask; a gray one has no skin colour and stays.</summary>
        [Fact]
        public void SkinAreaMarksSkinPixels()
        {
            UI(() =>
            {
                // The left pixel, 120, 140, 220, must be marked 255 as skin and the gray 200 pixel
                // must become 0, and the image becomes single-channel.
                FrmMain Main = MakeMain(MakeImage(2, 1, 3, (x, y, c) => x == 0 ? new[] { 120, 140, 220 }[c] : 200));
                Click(Main, "MenuSkineArea_Click");
                Assert.Equal(1, CanvasOf(Main).Channel);
                Assert.Equal(new byte[] { 255, 0 }, Pixels(CanvasOf(Main)));

                // The canvas is now gray, so a second run must leave the mask as it is.
                Click(Main, "MenuSkineArea_Click");
                Assert.Equal(new byte[] { 255, 0 }, Pixels(CanvasOf(Main)));
            });
        }

        /// <summary>
        /// Each BlurBasedDialog command opens it with a caption it handles (the other dialog
        /// commands are run through their handlers by their dialogs' tests); Cancel restores.
        /// </summary>
        [Theory]
        [InlineData("MenuVibrance_Click", "自然饱和度")]
        [InlineData("MenuBoxBlur_Click", "方框模糊")]
        [InlineData("MenuExpBlur_Click", "指数模糊")]
        [InlineData("MenuGaussBlur_Click", "高斯模糊")]
        [InlineData("MenuDCT_Denoising_Click", "DCT去噪")]
        [InlineData("MenuMultiScaleSharpen_Click", "多尺度锐化")]
        [InlineData("MenuHighPassSharpen_Click", "高反差保留锐化")]
        [InlineData("MenuEPFSharpen_Click", "保边锐化")]
        [InlineData("MenuFFTConv2_Click", "FFT卷积")]
        [InlineData("MenuHighPass_Click", "高反差保留")]
        [InlineData("MenuMinFilter_Click", "最小值")]
        [InlineData("MenuMaxFilter_Click", "最大值")]
        [InlineData("MenuStdFilter_Click", "局部方差")]
        [InlineData("MenuWeightedMedianBlur_Click", "加权中值模糊")]
        [InlineData("MenuEdgeDeriche_Click", "Deriche边缘")]
        public void BlurCommandOpensItsDialog(string Handler, string Caption)
        {
            UI(() =>
            {
                // The Deriche edge command gets a gray image and every other command a 3-channel
                // one.
                int Channel = Handler == "MenuEdgeDeriche_Click" ? 1 : 3;
                FrmMain Main = MakeMain(MakeImage(16, 12, Channel, (x, y, c) => (x * 16 + y * 5 + c * 40) % 256));
                byte[] Before = Pixels(CanvasOf(Main));
                // No callback fills the dialog and it is closed with Cancel, so the canvas must
                // still match Before.
                Form Shown = Modal(() => Click(Main, Handler), null, DialogResult.Cancel);
                Assert.IsType<BlurBasedDialog>(Shown);
                Assert.Equal(Caption, Shown.Text);
                Assert.Equal(Before, Pixels(CanvasOf(Main)));
            });
        }

        /// <summary>The MultImage menu enables NCC for gray images and mask fusion for 24-bit ones.</summary>
        [Fact]
        public void MultImageMenuFollowsTheImageFormat()
        {
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(4, 4, 1, (x, y, c) => 0));
                // Opening the drop-down is what updates the items' Enabled state; the image here
                // is gray.
                Get<ToolStripMenuItem>(Main, "MenuMultImage").ShowDropDown();
                Assert.True(Get<ToolStripMenuItem>(Main, "MenuNCC").Enabled);
                Assert.False(Get<ToolStripMenuItem>(Main, "MenuLaplacePyramidFusionWithMask").Enabled);
            });
        }

        /// <summary>
        /// Every command run by EmptyCanvasReturnsQuietly below; a command needs its name here to
        /// get that check.
        /// </summary>
        public static readonly string[] Handlers =
        {
            "MenuFlipLeftRight_Click", "MenuTranspose_Click", "MenuRotate90_Click", "Menu270_Click", "MenuRotate180_Click",
            "MenuResample_Click", "MenuBitBlt_Click", "MenuAutoEnhanceColors_Click", "MenuCurve_Click", "MenuDesaturate_Click",
            "MenuVibrance_Click", "MenuAverageBlur_Click", "MenuBoxBlur_Click", "MenuExpBlur_Click", "MenuGaussBlur_Click",
            "MenuGuideFilter_Click", "MenuDCT_Denoising_Click", "MenuLeeAdditvieNoiseFilter_Click", "MenuCurvatureFilter_Click",
            "MenuEasySharpen_Click", "MenuMultiScaleSharpen_Click", "MenuHighPassSharpen_Click", "MenuEPFSharpen_Click",
            "MenuUnsharpMask_Click", "MenuEnhancedCLAHE_Click", "MenuIM_LSD_SSE_Click", "Menu_TonemapDrago_Click",
            "MenuHazeRemovalBasedOnDarkChannelPrior_Click", "MenuShowFFT_Click", "MenuFFTConv2_Click", "MenuMakeUp_Click",
            "MenuExposal_Click", "MenuHighPass_Click", "MenuMinFilter_Click", "MenuMaxFilter_Click", "MenuStdFilter_Click",
            "MenuSkineArea_Click"
        };

        /// <summary>
        /// Wraps Handlers in TheoryData, one row per name, for MemberData.
        /// </summary>
        public static TheoryData<string> AllHandlers() { TheoryData<string> Data = new TheoryData<string>(); foreach (string H in Handlers) Data.Add(H); return Data; }

        [Theory]
        [MemberData(nameof(AllHandlers))]
        public void EmptyCanvasReturnsQuietly(string Handler)
        {
            UI(() =>
            {
                FrmMain Main = MakeMain();
                // MakeMain with no argument gives a canvas with no image. No dialog may open, so
                // Modal returns null, and the canvas must still have no image.
                Assert.Null(Modal(() => Click(Main, Handler), null, DialogResult.Cancel));
                Assert.Null(CanvasOf(Main).Image);
            });
        }
    }
}
