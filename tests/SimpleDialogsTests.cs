/*
 * Opens the simpler dialogs through their FrmMain handlers on small generated images and checks
 * the pixels they produce. Run has to be called inside UI. Filtered wraps it in one UI call, keeps
 * the result with OK and returns the canvas bytes with the row padding removed. Reference bytes
 * are read through MakeCanvas, so they line up byte for byte with the results. For one-channel
 * images, an index such as 4 * 16 + 2 means row 4, column 2 of a 16-wide image. Controls are
 * reached by their private field names and changed while the dialog is open. The theories at the
 * end check that gray, 24-bit and 32-bit input agree, that the C, SSE and AVX versions give the
 * same bytes, and that Cancel restores the original.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Demo.Tests.TestUtil;

namespace Demo.Tests
{
    /// <summary>
    /// NoParaDialog's filters, 暗通道去雾, 同态滤波, 基于极值的增强, BandPass Filter, Binary Info and
    /// Global Binary, each opened by its FrmMain menu handler on a small image made here.
    /// </summary>
    public class SimpleDialogsTests
    {
        /// <summary>Runs the handler on Image, WhileOpen on its dialog, closes it with Result; returns the main window.</summary>
        private static FrmMain Run(string Handler, Bitmap Image, Action<Form> WhileOpen = null, DialogResult Result = DialogResult.OK)
        {
            // This creates forms, so it must run on the WinForms thread inside UI.
            FrmMain Main = MakeMain(Image);
            Assert.NotNull(Modal(() => Click(Main, Handler), WhileOpen, Result));
            return Main;
        }

        /// <summary>The handler's result with the dialog's defaults (kept with OK), as pixel bytes.</summary>
        private static byte[] Filtered(string Handler, Bitmap Image, Action<Form> WhileOpen = null)
        {
            byte[] Result = null;
            UI(() => Result = Pixels(CanvasOf(Run(Handler, Image, WhileOpen))));
            return Result;
        }

        /// <summary>
        /// Mean and Std are population statistics over all bytes.
        /// </summary>
        private static double Mean(byte[] V) => V.Average(B => (double)B);

        private static double Std(byte[] V)
        {
            double M = Mean(V);
            return Math.Sqrt(V.Average(B => (B - M) * (B - M)));
        }

        /// <summary>
        /// I % Width is the column only for one-channel arrays, and this is used only with gray
        /// images; for example, Width 32, X0 24 and X1 32 average the last eight columns.
        /// </summary>
        private static double Mean(byte[] V, int Width, int X0, int X1) =>
            Enumerable.Range(0, V.Length).Where(I => I % Width >= X0 && I % Width < X1).Average(I => (double)V[I]);

        // A busy pattern, 20 .. 235, different in each channel.
        private static int Busy(int X, int Y, int C) => 20 + (X * 37 + Y * 91 + X * Y * 13 + C * 50) % 216;

        // A white 10 x 10 square with a 4 x 4 hole on a black 16 x 16 gray image: 84 white pixels.
        private static int Ring(int X, int Y, int C) => X >= 3 && X < 13 && Y >= 3 && Y < 13 && !(X >= 6 && X < 10 && Y >= 6 && Y < 10) ? 255 : 0;

        [Fact]
        public void DesaturateGivesGrayOfMaxAndMin()
        {
            // Traced at (15, 15): B = 240, G = 240 and R = 240, so the colour values stay within a
            // byte.
            Func<int, int, int, int> Colours = (X, Y, C) => C == 0 ? 16 * X : C == 1 ? 16 * Y : 8 * (X + Y);
            byte[] Before = null;
            UI(() => Before = Pixels(MakeCanvas(16, 16, 3, Colours)));
            byte[] Out = Filtered("MenuDesaturate_Click", MakeImage(16, 16, 3, Colours));
            for (int I = 0; I < Out.Length; I += 3)
            {
                // Traced at (3, 5): B = 48, G = 80 and R = 64, so Max is 80, Min is 48 and the
                // expected gray is (128 + 1) / 2 = 64.
                int Max = Math.Max(Before[I], Math.Max(Before[I + 1], Before[I + 2])), Min = Math.Min(Before[I], Math.Min(Before[I + 1], Before[I + 2]));
                Assert.Equal((Max + Min + 1) / 2, Out[I]);
                Assert.True(Out[I] == Out[I + 1] && Out[I] == Out[I + 2]);
            }
        }

        [Theory]
        [InlineData("MenuInvert_Click")]
        [InlineData("MenuDisOrder_Click")]
        public void TwiceGivesTheOriginal(string Handler)
        {
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(16, 12, 3, Busy));
                byte[] Before = Pixels(CanvasOf(Main));
                // A null WhileOpen keeps the dialog's defaults and closes it with OK.
                Modal(() => Click(Main, Handler), null);
                byte[] Once = Pixels(CanvasOf(Main));
                Modal(() => Click(Main, Handler), null);
                Assert.Equal(Before, Pixels(CanvasOf(Main)));
                // Invert must give 255 - B after one pass; for DisOrder it is enough that more
                // than half the bytes changed, which shows the first pass was not a no-op.
                if (Handler == "MenuInvert_Click") Assert.Equal(Before.Select(B => (byte)(255 - B)), Once);
                else Assert.True(Before.Zip(Once, (A, B) => A != B).Count(D => D) > Before.Length / 2);
            });
        }

        [Fact]
        public void FastDenoiseRemovesSaltAndPepper()
        {
            // Traced: (0, 0) gives 0 % 17 == 0 with an even X, so that pixel is 255; every pixel
            // off the pattern is 100.
            byte[] Out = Filtered("MenuFastDenoising_Click", MakeImage(16, 16, 1, (X, Y, C) => (X * 5 + Y * 3) % 17 == 0 ? (X % 2 == 0 ? 255 : 0) : 100));
            Assert.All(Out, V => Assert.Equal(100, V));
        }

        [Fact]
        public void SharpenSteepensAStepAndKeepsFlatParts()
        {
            byte[] Out = Filtered("MenuEasySharpen_Click", MakeImage(16, 8, 1, (X, Y, C) => X < 8 ? 100 : 150));
            // Columns 2 and 13 are far from the step at 8 and must keep 100 and 150.
            Assert.Equal(100, Out[4 * 16 + 2]);
            Assert.Equal(150, Out[4 * 16 + 13]);
            // Next to the step, column 7 must undershoot 100 and column 8 must overshoot 150.
            Assert.True(Out[4 * 16 + 7] < 100 && Out[4 * 16 + 8] > 150);
        }

        [Fact]
        public void LocalGammaBrightensDarkPartsAndDarkensBrightParts()
        {
            byte[] Out = Filtered("MenuIM_LocalExponentialCorrection_SSE_Click", MakeImage(32, 16, 1, (X, Y, C) => X < 16 ? 40 : 220));
            // Columns 1 and 30 are far from the boundary: the dark 40 must rise above 60 and the
            // bright 220 must fall below 210.
            Assert.True(Out[8 * 32 + 1] > 60);
            Assert.True(Out[8 * 32 + 30] < 210);
        }

        [Fact]
        public void NonlinearEnhancementBrightensADarkRampInOrder()
        {
            byte[] Out = Filtered("MenuNonlinearEnhancement_Click", MakeImage(32, 8, 1, (X, Y, C) => 5 + 2 * X));
            // The input ramp runs 5..67 with a mean of 5 + 31 = 36, so the output mean must be
            // more than 30 higher.
            Assert.True(Mean(Out) > 5 + 31 + 30);
            // Row 4 must not decrease, so the enhancement keeps the order of the gray levels.
            for (int X = 1; X < 32; X++) Assert.True(Out[4 * 32 + X] >= Out[4 * 32 + X - 1]);
        }

        [Fact]
        public void FindEdgesDrawsTheStepDarkOnWhite()
        {
            byte[] Out = Filtered("MenuFindEdges_Click", MakeImage(16, 8, 1, (X, Y, C) => X < 8 ? 40 : 200));
            // Flat parts come out white, and the two columns on either side of the step come out
            // dark.
            Assert.Equal(255, Out[4 * 16 + 2]);
            Assert.Equal(255, Out[4 * 16 + 13]);
            Assert.True(Out[4 * 16 + 7] < 100 && Out[4 * 16 + 8] < 100);
        }

        [Fact]
        public void ExposalInvertsTheUpperHalf()
        {
            // 16 * Y + X gives each value 0..255 exactly once, so Out[V] is the result for input
            // V.
            byte[] Out = Filtered("MenuExposal_Click", MakeImage(16, 16, 1, (X, Y, C) => 16 * Y + X));
            // Traced: 200 becomes 55, while 127 stays 127.
            for (int V = 0; V < 256; V++) Assert.Equal(V > 127 ? 255 - V : V, Out[V]);
        }

        [Fact]
        public void OutlineKeepsTheBorderPixelsOfTheShape()
        {
            byte[] Out = Filtered("MenuGetOutline_Click", MakeImage(16, 16, 1, Ring));
            // 36 pixels form the outer border (4 * 10 - 4), and 20 form the 6 x 6 ring around the
            // hole, minus the 4 x 4 hole, including its corners such as (5, 5).
            Assert.Equal(36 + 20, Out.Count(V => V == 255));
            Assert.Equal(255, Out[3 * 16 + 3]);
            // (4, 4) has only white pixels around it, so it is inside the shape and not on the
            // outline.
            Assert.Equal(0, Out[4 * 16 + 4]);
            // (6, 5) lies just above the hole pixel (6, 6).
            Assert.Equal(255, Out[5 * 16 + 6]);
        }

        [Fact]
        public void DarkChannelDehazeRaisesContrast()
        {
            // A scene under bright haze: 0.4 * scene + 0.6 * 230.
            Func<int, int, int, int> Hazy = (X, Y, C) => (int)(0.4 * ((X * 29 + Y * 53 + C * 71) % 120) + 138);
            byte[] Before = null;
            // Hazy values run 138..185, so the input has little contrast.
            UI(() => Before = Pixels(MakeCanvas(32, 24, 3, Hazy)));
            byte[] Out = Filtered("MenuHazeRemovalBasedOnDarkChannelPrior_Click", MakeImage(32, 24, 3, Hazy));
            // Contrast must more than double while the mean drops.
            Assert.True(Std(Out) > 2 * Std(Before));
            Assert.True(Mean(Out) < Mean(Before));
        }

        [Fact]
        public void HomomorphicFilterEvensOutIllumination()
        {
            // Light rising from left to right over a checkered surface (width under the slider's 100).
            Func<int, int, int, int> Scene = (X, Y, C) => (int)((20 + 7 * X) * ((X / 4 + Y / 4) % 2 == 0 ? 0.7 : 1.0));
            // Traced: 20 + 7 * X runs from 20 to 237 across the width, scaled by 0.7 on alternate
            // 4 x 4 tiles.
            byte[] Out = Filtered("MenuHomomorphicFiltering_Click", MakeImage(32, 16, 1, Scene));
            byte[] Before = null;
            UI(() => Before = Pixels(MakeCanvas(32, 16, 1, Scene)));
            // The ratio of the last eight columns' mean to the first eight columns' mean is about
            // 4.8 on the input, so the output ratio must fall below about 2.9.
            Assert.True(Mean(Out, 32, 24, 32) / Mean(Out, 32, 0, 8) < 0.6 * Mean(Before, 32, 24, 32) / Mean(Before, 32, 0, 8));
        }

        [Fact]
        public void ExtremaEnhancementStretchesTheRangeInOrder()
        {
            // The input ramp 50..205 spans 155 levels.
            byte[] Out = Filtered("MenuEnhanceBasedOnErodeAndDilate_Click", MakeImage(32, 8, 1, (X, Y, C) => 50 + 5 * X));
            // The output must spread to more than 160 levels.
            Assert.True(Out.Max() - Out.Min() > 155 + 5);
            // Strictly increasing along row 4.
            for (int X = 1; X < 32; X++) Assert.True(Out[4 * 32 + X] > Out[4 * 32 + X - 1]);
        }

        [Fact]
        public void BandPassFlattensLargeStructuresAndKeepsTheMean()
        {
            // 40 + 2 * X runs 40..230 over the 96 columns.
            Func<int, int, int, int> Ramp = (X, Y, C) => 40 + 2 * X;
            byte[] Before = null;
            UI(() => Before = Pixels(MakeCanvas(96, 16, 1, Ramp)));
            byte[] Out = Filtered("MenuBandPassFilter_Click", MakeImage(96, 16, 1, Ramp));
            // The ramp must be flattened to under half its spread while the mean moves by at most
            // 1.
            Assert.True(Std(Out) < 0.5 * Std(Before));
            Assert.InRange(Mean(Out), Mean(Before) - 1, Mean(Before) + 1);
        }

        [Fact]
        public void BinaryInfoOfARing()
        {
            string Text = null;
            // The info text is read while the dialog is open.
            UI(() => Run("MenuBinaryInfo_Click", MakeImage(16, 16, 1, Ring), Dialog => Text = Get<TextBox>(Dialog, "TxtInfo").Text));
            // Traced: 256 pixels in all, 84 white, one block, and an Euler number of one component
            // minus one hole, which is 0.
            Assert.Contains("总像素个数为：256", Text);
            Assert.Contains("白色的像素个数为：84", Text);
            Assert.Contains("找到符合条件的连续块：1个", Text);
            Assert.Contains("图像的欧拉数为：0", Text);
        }

        /// <summary>
        /// A ring (one hole), a diagonal pair of pixels and a lone pixel: the pair is one block in the
        /// 8-neighbourhood and two in the 4-neighbourhood; blocks under the minimum size are not counted.
        /// </summary>
        [Theory]
        [InlineData(true, 1, 4, 3)]
        [InlineData(false, 1, 3, 2)]
        [InlineData(false, 12, 1, 2)]
        public void BinaryInfoFollowsNeighbourhoodAndBlockSize(bool Connected4, int BlockSize, int Blocks, int Euler)
        {
            // Shapes: the ring in the left 16 columns, the diagonal pair (20, 5) and (21, 6), and
            // the lone pixel (30, 2).
            Func<int, int, int, int> Shapes = (X, Y, C) => (X == 30 && Y == 2) || (X == 20 && Y == 5) || (X == 21 && Y == 6) || (X < 16 && Ring(X, Y, C) == 255) ? 255 : 0;
            string Text = null;
            UI(() => Run("MenuBinaryInfo_Click", MakeImage(32, 16, 1, Shapes), Dialog =>
            {
                // Traced: with the 4-neighbourhood there are 4 blocks and an Euler number of 3;
                // with the 8-neighbourhood, 3 blocks and 2; with a minimum size of 12 only the
                // ring is counted, but the Euler number stays 2.
                Get<RadioButton>(Dialog, Connected4 ? "Connected4" : "Connected8").Checked = true;
                Get<NumericUpDown>(Dialog, "BlockSize").Value = BlockSize;
                // Read after both controls change, so the text reflects the new settings.
                Text = Get<TextBox>(Dialog, "TxtInfo").Text;
            }));
            Assert.Contains("找到符合条件的连续块：" + Blocks + "个", Text);
            Assert.Contains("图像的欧拉数为：" + Euler, Text);
        }

        /// <summary>
        /// Every method of Global Binary (0 is the manual 127) puts its threshold between the two
        /// modes (58 .. 62 and 188 .. 192) and leaves only 0 on the dark and 255 on the bright half.
        /// </summary>
        [Theory]
        [InlineData(0)] [InlineData(1)] [InlineData(2)] [InlineData(3)]
        [InlineData(4)] [InlineData(5)] [InlineData(6)] [InlineData(7)]
        public void GlobalBinarySplitsTwoModes(int Method)
        {
            int Threshold = -1;
            // (X * 7 + Y * 3) % 5 adds 0..4, so columns 0..11 hold 58..62 and the rest hold
            // 188..192.
            byte[] Out = Filtered("MenuGlobalBinary_Click", MakeImage(32, 16, 1, (X, Y, C) => (X < 12 ? 58 : 188) + (X * 7 + Y * 3) % 5), Dialog =>
            {
                Get<ComboBox>(Dialog, "CmbMethod").SelectedIndex = Method;
                // Read after the method is selected, so this is the threshold that method chose.
                Threshold = (int)Get<NumericUpDown>(Dialog, "ThresholdUpDown").Value;
            });
            // Values above the threshold become 255, so 62 still maps to 0 and 187 still sends 188
            // to 255.
            Assert.InRange(Threshold, 62, 187);
            for (int I = 0; I < Out.Length; I++) Assert.Equal(I % 32 < 12 ? 0 : 255, Out[I]);
        }

        [Fact]
        public void GlobalBinaryManualThresholdFollowsTheSpinner()
        {
            byte[] Out = Filtered("MenuGlobalBinary_Click", MakeImage(16, 16, 1, (X, Y, C) => 16 * Y + X), Dialog => Get<NumericUpDown>(Dialog, "ThresholdUpDown").Value = 100);
            // Only values above 100 turn white; 100 itself becomes 0.
            for (int V = 0; V < 256; V++) Assert.Equal(V > 100 ? 255 : 0, Out[V]);
        }

        /// <summary>
        /// Gray (8-bit) and colour (24 and 32-bit with B = G = R) give the same picture: each colour
        /// channel matches the gray result within 1, and the alpha of a 32-bit image stays.
        /// </summary>
        [Theory]
        [InlineData("MenuDesaturate_Click")]
        [InlineData("MenuInvert_Click")]
        [InlineData("MenuFastDenoising_Click")]
        [InlineData("MenuEasySharpen_Click")]
        [InlineData("MenuIM_LocalExponentialCorrection_SSE_Click")]
        [InlineData("MenuNonlinearEnhancement_Click")]
        [InlineData("MenuFindEdges_Click")]
        [InlineData("MenuExposal_Click")]
        [InlineData("MenuGetOutline_Click")]
        [InlineData("MenuHazeRemovalBasedOnDarkChannelPrior_Click")]
        [InlineData("MenuHomomorphicFiltering_Click")]
        [InlineData("MenuEnhanceBasedOnErodeAndDilate_Click")]
        [InlineData("MenuBandPassFilter_Click")]
        public void GrayAndColourAgree(string Handler)
        {
            byte[] Gray = Filtered(Handler, MakeImage(24, 16, 1, Busy));
            // Every colour channel gets the gray value of channel 0, and the 32-bit alpha is 100 +
            // X.
            byte[] Colour = Filtered(Handler, MakeImage(24, 16, 3, (X, Y, C) => Busy(X, Y, 0)));
            byte[] Alpha = Filtered(Handler, MakeImage(24, 16, 4, (X, Y, C) => C == 3 ? 100 + X : Busy(X, Y, 0)));
            for (int I = 0; I < Gray.Length; I++)
            {
                for (int C = 0; C < 3; C++)
                {
                    Assert.InRange(Colour[I * 3 + C], Gray[I] - 1, Gray[I] + 1);
                    Assert.InRange(Alpha[I * 4 + C], Gray[I] - 1, Gray[I] + 1);
                }
                // I % 24 is the column, so the alpha of every pixel must be unchanged.
                Assert.Equal(100 + I % 24, Alpha[I * 4 + 3]);
            }
        }

        /// <summary>
        /// With preview off the canvas shows the original; switching to the plain C or AVX version and
        /// turning preview on again gives the same result as the default SSE version.
        /// </summary>
        [Theory]
        [InlineData("OptPureC")]
        [InlineData("OptAvx")]
        public void EveryVersionGivesTheSameResult(string Option)
        {
            foreach (string Handler in new[] { "MenuDesaturate_Click", "MenuInvert_Click", "MenuFastDenoising_Click", "MenuEasySharpen_Click",
                "MenuIM_LocalExponentialCorrection_SSE_Click", "MenuNonlinearEnhancement_Click", "MenuFindEdges_Click", "MenuDisOrder_Click",
                "MenuExposal_Click", "MenuGetOutline_Click", "MenuGlobalBinary_Click" })
            {
                // Global Binary is run on gray input only; the other handlers get 24-bit input.
                int Channel = Handler == "MenuGlobalBinary_Click" ? 1 : 3;
                // The dialog's defaults give the SSE result.
                byte[] Sse = Filtered(Handler, MakeImage(16, 12, Channel, Busy));
                byte[] Other = null;
                UI(() =>
                {
                    FrmMain Main = MakeMain(MakeImage(16, 12, Channel, Busy));
                    byte[] Before = Pixels(CanvasOf(Main));
                    Modal(() => Click(Main, Handler), Dialog =>
                    {
                        // Turning preview off must bring back the original canvas.
                        Get<CheckBox>(Dialog, "ChkPreview").Checked = false;
                        Assert.Equal(Before, Pixels(CanvasOf(Main)));
                        Get<RadioButton>(Dialog, Option).Checked = true;
                        // Turning preview on again recomputes with the chosen version.
                        Get<CheckBox>(Dialog, "ChkPreview").Checked = true;
                    });
                    Other = Pixels(CanvasOf(Main));
                });
                // The bytes must match exactly, not just within a tolerance.
                Assert.Equal(Sse, Other);
            }
        }

        [Theory]
        [InlineData("MenuDesaturate_Click")]
        [InlineData("MenuInvert_Click")]
        [InlineData("MenuFastDenoising_Click")]
        [InlineData("MenuEasySharpen_Click")]
        [InlineData("MenuIM_LocalExponentialCorrection_SSE_Click")]
        [InlineData("MenuNonlinearEnhancement_Click")]
        [InlineData("MenuFindEdges_Click")]
        [InlineData("MenuDisOrder_Click")]
        [InlineData("MenuExposal_Click")]
        [InlineData("MenuGetOutline_Click")]
        [InlineData("MenuHazeRemovalBasedOnDarkChannelPrior_Click")]
        [InlineData("MenuHomomorphicFiltering_Click")]
        [InlineData("MenuEnhanceBasedOnErodeAndDilate_Click")]
        [InlineData("MenuBandPassFilter_Click")]
        [InlineData("MenuGlobalBinary_Click")]
        public void CancelRestoresTheOriginal(string Handler)
        {
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(24, 16, 3, Busy));
                byte[] Before = Pixels(CanvasOf(Main));
                // The NotEqual check shows the preview changed the canvas, so the restore after
                // Cancel is really tested.
                Modal(() => Click(Main, Handler), Dialog => Assert.NotEqual(Before, Pixels(CanvasOf(Main))), DialogResult.Cancel);
                Assert.Equal(Before, Pixels(CanvasOf(Main)));
            });
        }
    }
}
