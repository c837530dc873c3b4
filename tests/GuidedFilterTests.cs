/*
 * Builds small synthetic images, opens a GuidedFilterDialog job through its FrmMain menu handler
 * with RunMenu, optionally moves controls while the dialog is open, and checks the canvas bytes
 * afterwards. Filtered wraps RunMenu, keeps the result with OK and drops every fourth byte of a
 * 32-bit result so most tests compare colour bytes only. Noise gives a repeatable texture and Std
 * measures its spread. Offsets such as (12 * 32 + X) * 3 pick the first byte of column X on row 12
 * of a 32-wide, 3-byte-per-pixel result.
 */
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
    /// GuidedFilterDialog's jobs, each opened by its FrmMain menu handler (美颜, which no menu opens,
    /// by the dialog with its caption) on a small image made here, with the dialog's defaults unless
    /// a test moves a control.
    /// </summary>
    public class GuidedFilterTests
    {
        /// <summary>A fixed +-15 pattern for "noisy" images.</summary>
        private static int Noise(int X, int Y) => (X * 7 + Y * 13) % 5 * 15 / 2 - 15;

        /// <summary>
        /// Opens the handler's dialog on Image, runs WhileOpen on it after its first preview, closes
        /// it with Result and returns the main window.
        /// </summary>
        private static FrmMain RunMenu(string Handler, Bitmap Image, Action<Form> WhileOpen = null, DialogResult Result = DialogResult.OK)
        {
            FrmMain Main = MakeMain(Image);
            // A null form from Modal fails the test here, before any pixel is checked.
            Assert.NotNull(Modal(() => Click(Main, Handler), WhileOpen, Result));
            return Main;
        }

        /// <summary>The colour bytes (alpha left out) of the handler's result, kept with OK.</summary>
        private static byte[] Filtered(string Handler, Bitmap Image, Action<Form> WhileOpen = null)
        {
            byte[] Result = null;
            // Any format other than 32bppArgb, 8-bit included, counts as 3, so nothing is removed
            // from its bytes.
            int Channel = Image.PixelFormat == PixelFormat.Format32bppArgb ? 4 : 3;
            // For 32-bit data the bytes run B, G, R, A per pixel, so index I % 4 == 3 is alpha; 32
            // x 24 ARGB gives 3072 bytes, and 2304 are kept.
            UI(() => Result = Pixels(CanvasOf(RunMenu(Handler, Image, WhileOpen))).Where((V, I) => Channel < 4 || I % 4 != 3).ToArray());
            return Result;
        }

        /// <summary>Ticks the dialog's check box or radio button Name (none when null).</summary>
        private static void Tick(Form Dialog, string Name)
        {
            if (Name == null) return;
            // Anything that is neither a CheckBox nor a RadioButton makes the cast throw
            // InvalidCastException; checking a RadioButton clears the others in its group.
            if (Get<Control>(Dialog, Name) is CheckBox Box) Box.Checked = true;
            else ((RadioButton)Get<Control>(Dialog, Name)).Checked = true;
        }

        /// <summary>
        /// Population standard deviation: divides by the count, not count minus one.
        /// </summary>
        private static double Std(byte[] V) => Math.Sqrt(V.Average(B => (B - V.Average(A => (double)A)) * (B - V.Average(A => (double)A))));

        [Theory]
        [InlineData("MenuSmartBlur_Click", null, 1)]
        [InlineData("MenuTVDenoising_Click", null, 3)]
        [InlineData("MenuWaveletDenoise_Click", "Opt1", 1)]
        [InlineData("MenuWaveletDenoise_Click", "Opt2", 3)]
        [InlineData("MenuWaveletDenoise_Click", "ChkImproved", 1)]
        [InlineData("MenuGuideFilter_Click", null, 4)]
        [InlineData("MenuLeeAdditvieNoiseFilter_Click", null, 1)]
        [InlineData("MenuLeeAdditvieNoiseFilter_Click", "ChkImproved", 3)]
        [InlineData("MenuMotionBlur_Click", null, 1)]
        [InlineData("MenuZoomBlur_Click", null, 3)]
        public void SmoothsNoise(string Handler, string Option, int Channel)
        {
            // 32 x 24 at 128 with the +-15 pattern (std about 10.6); alpha 200 must survive.
            Bitmap Image = MakeImage(32, 24, Channel, (X, Y, C) => C == 3 ? 200 : 128 + Noise(X, Y));
            byte[] Before = null;
            // Noise yields -15, -8, 0, 7 or 15 (integer halving: 1 * 15 / 2 = 7), with mean -0.2
            // and std about 10.6; the same pattern on a 1-channel canvas gives the reference
            // spread for any channel count.
            UI(() => Before = Pixels(MakeCanvas(32, 24, 1, (X, Y, C) => 128 + Noise(X, Y))));
            byte[] After = Filtered(Handler, Image, Dialog => Tick(Dialog, Option));
            // The filter must cut the spread below 0.6 of the input's, about 6.4.
            Assert.True(Std(After) < 0.6 * Std(Before), $"std {Std(Before):F1} -> {Std(After):F1}");
            // A second run, this time without ticking Option, checks that alpha 200 at (5, 5) is
            // kept.
            if (Channel == 4) UI(() => Assert.Equal(200, Pixel(CanvasOf(RunMenu(Handler, Image)), 5, 5, 3)));
        }

        [Theory]
        [InlineData("Median_Click", null)]
        [InlineData("Median_Click", "ChkImproved")]
        [InlineData("MenuDustAndScratches_Click", null)]
        [InlineData("MenuRemoveOutliers_Click", "Opt1")]
        [InlineData("MenuRemoveOutliers_Click", "Opt2")]
        [InlineData("MenuRemoveOutliers_Click", "ChkImproved")]
        public void RemovesTheSaltPixel(string Handler, string Option)
        {
            // One 255 pixel at (10, 10) on a field of 100; every kept byte must come back to
            // exactly 100.
            byte[] After = Filtered(Handler, MakeImage(32, 24, 3, (X, Y, C) => X == 10 && Y == 10 ? 255 : 100), Dialog => Tick(Dialog, Option));
            Assert.All(After, V => Assert.Equal(100, V));
        }

        /// <summary>
        /// A 6 x 6 cluster of 255 on 100: the 中间值 radio puts back the window's median (100), 平均值
        /// its mean, which the cluster lifts.
        /// </summary>
        [Theory]
        [InlineData("Opt1", true)]
        [InlineData("Opt2", false)]
        public void OutliersGoToTheChosenReference(string Option, bool Median)
        {
            byte[] After = Filtered("MenuRemoveOutliers_Click", MakeImage(32, 24, 3, (X, Y, C) => X >= 13 && X < 19 && Y >= 9 && Y < 15 ? 255 : 100), Dialog => Tick(Dialog, Option));
            // Byte for x = 16, y = 12, which lies inside the cluster (x 13..18, y 9..14).
            int Centre = After[(12 * 32 + 16) * 3];
            Assert.True(Median ? Centre == 100 : Centre > 110, $"{Centre}");
        }

        [Theory]
        [InlineData("MenuDoubleThresholding_Click", 15, 30)]
        [InlineData("MenuDualThreshold_Click", 30, 5)]
        [InlineData("MenuMajority_Click", 30, 2)]
        public void GivesOnlyBlackAndWhite(string Handler, int WhiteX, int BlackX)
        {
            // 24-bit gray ramp 0..248 along x; thresholds 100 and 200 by default.
            byte[] After = Filtered(Handler, MakeImage(32, 24, 3, (X, Y, C) => X * 8));
            // Ramp values: x = 2 gives 16, x = 5 gives 40, x = 15 gives 120, x = 30 gives 240, so
            // the expected white and black columns sit below, between or above the 100 and 200
            // thresholds.
            Assert.All(After, V => Assert.True(V == 0 || V == 255));
            Assert.Equal(255, After[(12 * 32 + WhiteX) * 3]);
            Assert.Equal(0, After[(12 * 32 + BlackX) * 3]);
        }

        [Theory]
        [InlineData("MenuEntropy_Click")]
        [InlineData("MenuRangeFilter_Click")]
        public void FlatImageGivesBlack(string Handler)
        {
            // A flat 8-bit image at 90; no bytes are stripped because Channel is 3, and all must
            // be 0.
            Assert.All(Filtered(Handler, MakeImage(32, 24, 1, (X, Y, C) => 90)), V => Assert.Equal(0, V));
        }

        [Theory]
        [InlineData("MenuAdjustBrightnessAndContrast_Click", 50)]
        [InlineData("MenuIlluminateImage_Click", 0)]
        [InlineData("Menu_TonemapDrago_Click", 0)]
        public void LightsUpADarkImage(string Handler, int Brightness)
        {
            // Dark 24-bit image, mean about 45; the brightness slider moves only when given.
            byte[] After = Filtered(Handler, MakeImage(32, 24, 3, (X, Y, C) => 40 + Noise(X, Y) / 2 + 5 * C),
                Dialog => { if (Brightness != 0) Get<NumericUpDown>(Dialog, "RadiusUpDown").Value = Brightness; });
            // Input mean: Noise / 2 averages about -0.1 and 5 * C adds 0, 5 or 10, so about 45;
            // the result must exceed 65.
            Assert.True(After.Average(V => (double)V) > 65, $"mean {After.Average(V => (double)V):F1}");
        }

        [Theory]
        [InlineData("MenuEmphasize_Click")]
        [InlineData("MenuMedianSharpen_Click")]
        [InlineData("MenuMUSICA_Click")]
        [InlineData("MenuHazeRemovalBasedonContrastEnhancement_Click")]
        [InlineData("MenuDehazeBasedonBoxFilter_Click")]
        public void RaisesTheFaintLinesContrast(string Handler)
        {
            // Pale 24-bit image at 160 with a strong line (200) at x = 8 and a faint one (170) at x = 24.
            byte[] After = Filtered(Handler, MakeImage(32, 24, 3, (X, Y, C) => X == 8 ? 200 : X == 24 ? 170 : 160));
            // The faint line starts at 170 against 160 at x = 20, a gap of 10, so the filter must
            // widen it beyond 12.
            int Line = After[(12 * 32 + 24) * 3], Around = After[(12 * 32 + 20) * 3];
            Assert.True(Line - Around > 12, $"line {Line}, around {Around}");
        }

        [Fact]
        public void PhotoCopyDrawsTheDarkLineOnWhite()
        {
            byte[] After = Filtered("MenuPhotoCopy_Click", MakeImage(32, 24, 3, (X, Y, C) => X == 16 ? 40 : 230));
            // The 40 line at x = 16 must stay under 60 while the 230 background at x = 4 becomes
            // pure 255.
            Assert.True(After[(12 * 32 + 16) * 3] < 60);
            Assert.Equal(255, After[(12 * 32 + 4) * 3]);
        }

        [Fact]
        public void SpecularityRemovalDimsTheHighlightOnly()
        {
            // Red 24-bit surface (B, G, R) = (30, 30, 200) with a white 4 x 4 highlight at (8, 8).
            byte[] After = Filtered("MenuSpecularityRemoval_Click", MakeImage(32, 24, 3, (X, Y, C) => X / 4 == 2 && Y / 4 == 2 ? 255 : C == 2 ? 200 : 30));
            // (9, 9) lies in the highlight, since X / 4 == 2 covers columns 8..11.
            Assert.True(After[(9 * 32 + 9) * 3] < 128, "highlight kept");
            // Pixel (25, 20), far from the highlight, must keep its exact bytes 30, 30, 200.
            Assert.Equal(new byte[] { 30, 30, 200 }, After.Skip((20 * 32 + 25) * 3).Take(3).ToArray());
        }

        [Fact]
        public void BeautySmoothsOnlyTheSkinMask()
        {
            // A dark blemish in each half of a 24-bit 32 x 24 image; Skin.BMP marks the left half.
            string Mask = Path.Combine(Environment.CurrentDirectory, "Skin.BMP");
            // The mask is written into the working directory under the name the test relies on;
            // the finally block removes it again.
            using (Bitmap Skin = MakeImage(32, 24, 1, (X, Y, C) => X < 16 ? 255 : 0)) Skin.Save(Mask, ImageFormat.Bmp);
            // Gaussian dips of 60 centred where X % 16 == 8 and Y == 12, so both (8, 12) and (24,
            // 12) are 120.
            Func<int, int, int, int> Blemishes = (X, Y, C) => 180 - (int)(60 * Math.Exp(-((X % 16 - 8) * (X % 16 - 8) + (Y - 12) * (Y - 12)) / 18.0));
            try
            {
                UI(() =>
                {
                    FrmMain Main = MakeMain(MakeImage(32, 24, 3, Blemishes));
                    Canvas Target = CanvasOf(Main);
                    // The job is picked by the caption string, and Show gets no callback.
                    Show(new GuidedFilterDialog(Target, Get<ToolStripStatusLabel>(Main, "TimeUse"), "美颜"), null);
                    // Smoothing must lift the left blemish's centre more than 8 above 120.
                    Assert.True(Pixel(Target, 8, 12) > Blemishes(8, 12, 0) + 8, "left blemish kept");
                    // The unmasked right blemish must stay exactly 120.
                    Assert.Equal(Blemishes(24, 12, 0), Pixel(Target, 24, 12));
                });
            }
            finally { File.Delete(Mask); }
        }

        [Theory]
        [InlineData("Median_Click")]
        [InlineData("MenuGuideFilter_Click")]
        [InlineData("MenuSpecularityRemoval_Click")]
        public void CancelRestoresTheOriginal(string Handler)
        {
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(32, 24, 3, (X, Y, C) => X == 10 && Y == 10 ? 255 : 128 + Noise(X, Y) + 30 * C));
                byte[] Before = Pixels(CanvasOf(Main));
                // While open, the preview must already differ from the original; the dialog is
                // then closed with Cancel.
                Modal(() => Click(Main, Handler), Dialog => Assert.NotEqual(Before, Pixels(CanvasOf(Main))), DialogResult.Cancel);
                Assert.Equal(Before, Pixels(CanvasOf(Main)));
            });
        }

        [Theory]
        [InlineData("MenuAdjustBrightnessAndContrast_Click")] [InlineData("Median_Click")] [InlineData("MenuMotionBlur_Click")]
        [InlineData("MenuZoomBlur_Click")] [InlineData("MenuSmartBlur_Click")] [InlineData("MenuTVDenoising_Click")]
        [InlineData("MenuDustAndScratches_Click")] [InlineData("MenuWaveletDenoise_Click")] [InlineData("MenuMedianSharpen_Click")]
        [InlineData("MenuEmphasize_Click")] [InlineData("MenuMUSICA_Click")] [InlineData("MenuIlluminateImage_Click")]
        [InlineData("MenuHazeRemovalBasedonContrastEnhancement_Click")] [InlineData("MenuDehazeBasedonBoxFilter_Click")]
        [InlineData("MenuRemoveOutliers_Click")] [InlineData("MenuPhotoCopy_Click")] [InlineData("MenuRangeFilter_Click")]
        [InlineData("MenuEntropy_Click")] [InlineData("MenuDualThreshold_Click")] [InlineData("MenuMajority_Click")]
        [InlineData("MenuDoubleThresholding_Click")] [InlineData("MenuGuideFilter_Click")] [InlineData("MenuLeeAdditvieNoiseFilter_Click")]
        [InlineData("Menu_TonemapDrago_Click")] [InlineData("MenuSpecularityRemoval_Click")]
        public void RunsAtTheSlidersLimits(string Handler)
        {
            // Both sliders to their maximum, then their minimum, on a 32-bit image; each run shows
            // its figures and leaves alpha alone.
            UI(() =>
            {
                // A 32-bit image with alpha 77 throughout, so any change to alpha is caught.
                FrmMain Main = RunMenu(Handler, MakeImage(32, 24, 4, (X, Y, C) => C == 3 ? 77 : 100 + Noise(X, Y) + 20 * C), Dialog =>
                {
                    // Maximum is set first, then minimum, for both boxes, so each dialog
                    // recomputes at both ends before OK.
                    foreach (decimal Side in new[] { 1m, 0m })
                        foreach (string Name in new[] { "RadiusUpDown", "SubSampleUpDown" })
                        {
                            NumericUpDown Box = Get<NumericUpDown>(Dialog, Name);
                            Box.Value = Side == 1 ? Box.Maximum : Box.Minimum;
                        }
                });
                // The status label must report PSNR once the job finishes.
                Assert.Contains("PSNR", Get<ToolStripStatusLabel>(Main, "TimeUse").Text);
                // Every fourth byte is alpha and must still read 77.
                Assert.All(Pixels(CanvasOf(Main)).Where((V, I) => I % 4 == 3), V => Assert.Equal(77, V));
            });
        }
    }
}
