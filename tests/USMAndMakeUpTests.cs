/*
 * Tests for image filters reached through FrmMain menu handlers. Each case builds a synthetic W x
 * H image from a pixel function and opens the handler's dialog through Run. Run sets named
 * controls with Set, closes the dialog with OK or Cancel and returns the canvas bytes. Plane and
 * Std reduce those interleaved bytes to one channel and its spread, so assertions compare against
 * the input's known step, noise or contrast.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Demo.Tests.TestUtil;

namespace Demo.Tests
{
    /// <summary>
    /// USMSharpenFilterDialog's and MakeUpDialog's jobs, each opened by its FrmMain menu handler on a
    /// 32 x 24 image made here, with the dialog's defaults except the controls a case sets.
    /// </summary>
    public class USMAndMakeUpTests
    {
        /// <summary>
        /// W = 32 makes the 80|160 steps split at x 16, and Page divides by 31.0, the last x. Plane
        /// recovers x as I % W.
        /// </summary>
        private const int W = 32, H = 24;

        /// <summary>A fixed +-15 pattern for "noisy" images (std about 10.6).</summary>
        private static int Noise(int X, int Y) => (X * 7 + Y * 13) % 5 * 15 / 2 - 15;

        /// <summary>A page lit from the right (150..230) with two dark strokes, x 6..8 and 24..26.</summary>
        private static int Page(int X, int Y) => (int)((150 + 80 * X / 31.0) * (Y >= 8 && Y < 16 && X % 18 >= 6 && X % 18 <= 8 ? 0.3 : 1));

        /// <summary>
        /// Opens Handler's dialog on a W x H image with Channel channels (colour bytes Pixel(X, Y, C),
        /// alpha 200), sets the controls in Settings ("Name=Value;..."; a check box is ticked by 1),
        /// closes it with Result and returns the canvas' bytes; alpha must have stayed 200.
        /// </summary>
        private static byte[] Run(string Handler, int Channel, Func<int, int, int, int> Pixel, string Settings = "", DialogResult Result = DialogResult.OK)
        {
            // Bytes is filled inside the UI callback and read after UI returns.
            byte[] Bytes = null;
            UI(() =>
            {
                // Index 3 is only reached when Channel is 4, so alpha is fixed at 200 and Pixel
                // only supplies colour bytes.
                FrmMain Main = MakeMain(MakeImage(W, H, Channel, (X, Y, C) => C == 3 ? 200 : Pixel(X, Y, C)));
                // Set runs while the dialog is open, before it is closed with Result. Modal's
                // result must be non-null.
                Assert.NotNull(Modal(() => Click(Main, Handler), Dialog => Set(Dialog, Settings), Result));
                Bytes = Pixels(CanvasOf(Main));
            });
            // Every fourth byte, I % 4 == 3, is alpha in 4-channel data.
            if (Channel == 4) Assert.All(Bytes.Where((V, I) => I % 4 == 3), A => Assert.Equal(200, A));
            return Bytes;
        }

        private static void Set(Form Dialog, string Settings)
        {
            // RemoveEmptyEntries lets "" and a trailing ';' yield no pairs, leaving every control
            // at its default. An entry without '=' throws at Pair[1].
            foreach (string[] Pair in Settings.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(S => S.Split('=')))
            {
                Control Item = Get<Control>(Dialog, Pair[0]);
                int Value = int.Parse(Pair[1]);
                // A radio button is ticked whatever its value, so "OptPureC=1" just selects that
                // option.
                if (Item is NumericUpDown UpDown) UpDown.Value = Value;
                else if (Item is CheckBox Box) Box.Checked = Value != 0;
                else ((RadioButton)Item).Checked = true;
            }
        }

        /// <summary>Channel C of every pixel with x in [X0, X1), row by row.</summary>
        private static double[] Plane(byte[] Bytes, int Channel, int C = 0, int X0 = 0, int X1 = W) =>
            Enumerable.Range(0, W * H).Where(I => I % W >= X0 && I % W < X1).Select(I => (double)Bytes[I * Channel + C]).ToArray();

        /// <summary>
        /// Population deviation, dividing by the count. It gives the 10.6 quoted for Noise: values
        /// -15, -8, 0, 7, 15 have mean -0.2 and mean square 112.56.
        /// </summary>
        private static double Std(double[] V) => Math.Sqrt(V.Average(A => (A - V.Average()) * (A - V.Average())));

        [Theory]
        [InlineData("MenuUnsharpMask_Click", "", 1)]
        [InlineData("MenuUnsharpMask_Click", "ChkImproved=0;OptPureC=1", 3)]
        [InlineData("MenuUnsharpMask_Click", "OptAvx=1", 4)]
        [InlineData("MenuWaveletSharpen_Click", "", 1)]
        [InlineData("MenuWaveletSharpen_Click", "ChkStandand=1", 3)]
        public void SharpenersOvershootAStep(string Handler, string Settings, int Channel)
        {
            // Input steps from 80 to 160 at x 16. Only channel 0 is read.
            double[] Out = Plane(Run(Handler, Channel, (X, Y, C) => X < 16 ? 80 : 160, Settings), Channel);
            // Overshoot means going more than 5 past each side of the step.
            Assert.True(Out.Min() < 75 && Out.Max() > 165, $"{Out.Min()}..{Out.Max()}");
        }

        [Theory]
        [InlineData("MenuSurfaceBlur_Click", "", 1)]
        [InlineData("MenuSurfaceBlur_Click", "OptPureC=1", 3)]
        [InlineData("MenuSelectiveBlur_Click", "", 4)]
        [InlineData("MenuSelectiveBlur_Click", "OptAvx=1;ThresholdUpDown=0", 1)]
        public void EdgePreservingBlursSmoothNoiseButKeepTheStep(string Handler, string Settings, int Channel)
        {
            // Same step with the +-15 pattern added.
            byte[] Out = Run(Handler, Channel, (X, Y, C) => (X < 16 ? 80 : 160) + Noise(X, Y), Settings);
            // Columns 0..11 and 20..31 stay four pixels clear of the edge, so the step itself is
            // excluded from both halves.
            double[] Left = Plane(Out, Channel, 0, 0, 12), Right = Plane(Out, Channel, 0, 20, 32);
            // Noise must fall below 60% of its input spread, 6.36.
            Assert.True(Std(Left) < 0.6 * 10.6, $"std {Std(Left):F1}");
            // The 80-level step must keep more than 60.
            Assert.True(Right.Average() - Left.Average() > 60);
        }

        [Theory]
        [InlineData("MenuRetinex_Click", "", 1)]
        [InlineData("MenuEnhancedCLAHE_Click", "", 3)]
        [InlineData("MenuEnhancedCLAHE_Click", "ChkImproved=0", 1)]
        [InlineData("MenuIM_LSD_SSE_Click", "", 3)]
        [InlineData("MenuIM_LSD_SSE_Click", "ChkImproved=0;OptPureC=1", 1)]
        [InlineData("MenuLocalLaplacian_Click", "", 3)]
        [InlineData("MenuLocalLaplacian_Click", "ChkTexture=1", 1)]
        [InlineData("MenuHighFrequencyEmphasizeFilter_Click", "DenoiseLevelUpDown=10", 4)]
        public void EnhancersRaiseLowContrast(string Handler, string Settings, int Channel)
        {
            // 120 +- 7: std about 5.2.
            double[] Out = Plane(Run(Handler, Channel, (X, Y, C) => 120 + Noise(X, Y) / 2, Settings), Channel);
            // Output spread must exceed 7.8. The input is Noise / 2, which truncates to -7, -4, 0,
            // 3, 7.
            Assert.True(Std(Out) > 1.5 * 5.2, $"std {Std(Out):F1}");
        }

        [Theory]
        [InlineData(1)]
        [InlineData(3)]
        public void DeBlockingSmoothsBlockSeams(int Channel)
        {
            // 8 x 8 blocks, 4 levels apart across and 3 down: only the seams step.
            byte[] Out = Run("MenuDeBlocking_Click", Channel, (X, Y, C) => 100 + 4 * (X / 8) + 3 * (Y / 8));
            // V holds channel 0 in row order.
            double[] V = Plane(Out, Channel);
            // Skipping x 0 keeps V[I - 1] in the same row. Only horizontal neighbours are
            // measured, and the input seams there step by 4.
            int Jump = Enumerable.Range(0, W * H).Where(I => I % W > 0).Max(I => (int)Math.Abs(V[I] - V[I - 1]));
            Assert.True(Jump <= 2, $"jump {Jump}");
            // The top-left block, input 100, must stay unchanged.
            Assert.Equal(100, V[0]);
        }

        [Fact]
        public void GlowingEdgesLightTheEdgeOnBlack()
        {
            // Green channel of the 3-channel result.
            double[] Out = Plane(Run("MenuGlowingEdges_Click", 3, (X, Y, C) => X < 16 ? 80 : 160), 3, 1);
            // Pixel (2, 12) is flat and far from the step.
            Assert.Equal(0, Out[12 * W + 2]);
            // Pixel (15, 12) sits beside the step at x 16.
            Assert.True(Out[12 * W + 15] > 50);
        }

        [Theory]
        [InlineData("MenuAdjustHSL_Click", "DenoiseLevelUpDown=120", 3, 0, 0, 200, 0, 200, 0)]
        [InlineData("MenuAdjustHSL_Click", "WhitenLevelUpDown=-100", 4, 0, 0, 200, 100, 100, 100)]
        [InlineData("MenuAdjustHSL_Click", "TextureLevelUpDown=-50", 1, 60, 0, 0, 30, 0, 0)]
        [InlineData("MenuExposure_Click", "DenoiseLevelUpDown=100", 1, 60, 0, 0, 120, 0, 0)]
        [InlineData("MenuExposure_Click", "TextureLevelUpDown=200;OptPureC=1", 3, 60, 90, 0, 124, 152, 0)]
        public void PointOperationsMapAPixel(string Handler, string Settings, int Channel, int B, int G, int R, int OutB, int OutG, int OutR)
        {
            int[] In = { B, G, R }, Expected = { OutB, OutG, OutR };
            // The image is uniform, so the first pixel's bytes stand for all of them. With one
            // channel only In[0] is used.
            byte[] Out = Run(Handler, Channel, (X, Y, C) => In[C], Settings);
            // Each colour byte may differ by 2 from the expected value. For example, Exposure with
            // DenoiseLevelUpDown = 100 must turn gray 60 into 118..122.
            for (int C = 0; C < Math.Min(3, Channel); C++) Assert.InRange(Out[C], Expected[C] - 2, Expected[C] + 2);
        }

        [Fact]
        public void SoftGlowOnlyBrightensMostNearLight()
        {
            // An 8 x 8 square of 200 at x 12..19, y 8..15 on a background of 40.
            Func<int, int, int, int> Spot = (X, Y, C) => X >= 12 && X < 20 && Y >= 8 && Y < 16 ? 200 : 40;
            byte[] Out = Run("MenuSoftglow_Click", 3, Spot);
            // I / 3 gives the pixel index, so its x is I / 3 % W and its y is I / 3 / W. No byte
            // may drop below its input.
            Assert.All(Enumerable.Range(0, W * H * 3), I => Assert.True(Out[I] >= Spot(I / 3 % W, I / 3 / W, 0)));
            // Pixel (10, 12), two pixels left of the square, must gain more than 20 over (1, 12).
            Assert.True(Out[(12 * W + 10) * 3] > Out[(12 * W + 1) * 3] + 20);
        }

        [Fact]
        public void MosaicFillsCellsWithTheirMean()
        {
            // Default 45 degree grid of 32-pixel cells: a handful of flat cells.
            Assert.InRange(Plane(Run("MenuMosaic_Click", 3, (X, Y, C) => 7 * X), 3).Distinct().Count(), 2, 6);
            // These settings give square cells over the 7 * X ramp.
            double[] Square = Plane(Run("MenuMosaic_Click", 1, (X, Y, C) => 7 * X, "DenoiseLevelUpDown=0;WhitenLevelUpDown=8;TextureLevelUpDown=8"), 1);
            // Expected values match 8-pixel-wide cells from x 0. Cell x 0..7 averages 24.5 and
            // gives 25. The next cells give 81, 137 and 193.
            Assert.Equal(new double[] { 25, 25, 81, 137, 193 }, new[] { 0, 7, 8, 16, 31 }.Select(X => Square[5 * W + X]));
        }

        [Theory]
        [InlineData("", 1)]
        [InlineData("ChkTexture=1", 3)]
        public void SauvolaMarksOnlyTheStrokes(string Settings, int Channel)
        {
            // Page strokes are 0.3 times the lit background.
            byte[] Out = Run("MenuIM_SauvolaAdaptiveThresholding_Click", Channel, (X, Y, C) => Page(X, Y), Settings);
            double[] V = Plane(Out, Channel);
            // Skipping alpha, every colour byte must be binary.
            Assert.All(Out.Where((A, I) => I % Channel < 3), A => Assert.True(A == 0 || A == 255));
            // Stroke centres (7, 12) and (25, 12) must be black.
            Assert.Equal(0, V[12 * W + 7]);
            Assert.Equal(0, V[12 * W + 25]);
            // Background pixel (30, 2), the brightest part of the page, must be white.
            Assert.Equal(255, V[2 * W + 30]);
        }

        [Fact]
        public void HysteresisFollowsWeakPixelsUpToMaxLength()
        {
            // Row 4: a sure pixel (30) at x = 1, then weak ones (15); a weak run alone on row 20.
            double[] V = Plane(Run("MenuHysteresisThresholding_Click", 1, (X, Y, C) => Y == 4 && X == 1 ? 30 : Y == 4 && X > 1 || Y == 20 && X > 4 && X < 11 ? 15 : 0), 1);
            // Row 4 keeps the sure pixel and only ten weak ones after it, x 1..11. The weak pixels
            // beyond x 11 are dropped.
            Assert.Equal(Enumerable.Range(0, W).Select(X => X >= 1 && X <= 11 ? 255.0 : 0), V.Skip(4 * W).Take(W));
            // The sum proves nothing else is lit, including the weak run on row 20, x 5..10, which
            // has no sure pixel.
            Assert.Equal(255 * 11, V.Sum());
        }

        [Theory]
        [InlineData("MenuPureBackGround_Click", "", 1)]
        [InlineData("MenuPureBackGround_Click", "ChkFast=1;ChkTexture=1", 3)]
        [InlineData("MenuShadingCorrection_Click", "DenoiseLevelUpDown=4;TextureLevelUpDown=0", 3)]
        [InlineData("MenuShadingCorrection_Click", "DenoiseLevelUpDown=4;TextureLevelUpDown=0;WhitenLevelUpDown=1;ChkTexture=1", 1)]
        public void LightingCorrectionsEvenThePage(string Handler, string Settings, int Channel)
        {
            double[] V = Plane(Run(Handler, Channel, (X, Y, C) => Page(X, Y), Settings), Channel);
            // Row 2 goes from 152 at x 1 to 227 at x 30, a gap of 75. After correction the gap
            // must be under 24.
            Assert.True(Math.Abs(V[2 * W + 30] - V[2 * W + 1]) < 0.3 * 80, $"{V[2 * W + 1]} .. {V[2 * W + 30]}");
            // Strokes must stay more than 50 below the background in their own columns.
            Assert.True(V[12 * W + 7] < V[2 * W + 7] - 50 && V[12 * W + 25] < V[2 * W + 25] - 50);
        }

        [Theory]
        [InlineData("", 3)]
        [InlineData("ChkTexture=0", 4)]
        [InlineData("", 1)]
        public void MakeUpSmoothsAndWhitensSkin(string Settings, int Channel)
        {
            int[] Skin = { 120, 150, 200 };
            // Only channel 0, blue 120, is measured. A 1-channel image also uses Skin[0] alone.
            double[] Out = Plane(Run("MenuMakeUp_Click", Channel, (X, Y, C) => Skin[C] + Noise(X, Y), Settings), Channel);
            // Noise must drop below 6.36.
            Assert.True(Std(Out) < 0.6 * 10.6, $"std {Std(Out):F1}");
            // The mean must rise by more than 20, above 140.
            Assert.True(Out.Average() > 120 + 20);
        }

        [Theory]
        [InlineData("MenuUnsharpMask_Click")]
        [InlineData("MenuMosaic_Click")]
        public void CancelRestoresTheOriginal(string Handler)
        {
            // The ramp with noise makes each filter visibly change the preview.
            Func<int, int, int, int> Image = (X, Y, C) => 20 + 5 * X + Noise(X, Y);
            byte[] Before = null;
            // Before is a canvas built directly from the same function, without a dialog.
            UI(() => Before = Pixels(MakeCanvas(W, H, 3, Image)));
            // After Cancel the canvas must match it byte for byte.
            Assert.Equal(Before, Run(Handler, 3, Image, "", DialogResult.Cancel));
        }
    }
}
