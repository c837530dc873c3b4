/*
 * Checks BlurBasedDialog's filters end to end on tiny synthetic images. Picture returns a named
 * pixel function. Run builds a main window with that image, records its pixels, shows the dialog
 * with a caption, and lets a callback change controls while the dialog is open; after the dialog
 * closes it records the pixels and the status text again. The theories judge the before and after
 * arrays by a named property, compare each implementation choice with the first preview, check
 * which captions enable that choice, and check that Cancel leaves the image unchanged.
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
    /// BlurBasedDialog's captions that run IM_ALTM_Retinex .. IM_FrankleMccannRetinex (and the
    /// log image and border clearing captions): the dialog is made with the caption as FrmMain's
    /// handler makes it, shown, kept with OK, and its result checked on a small image made here.
    /// </summary>
    public class BlurBasedAToFTests
    {
        /// <summary>Pixel functions (x, y, channel) of the test images.</summary>
        private static Func<int, int, int, int> Picture(string Name)
        {
            // The fixed seed makes the noise, and every image built from it, the same on each run;
            // Next(-20, 21) yields -20 to 20, one value per pixel of the 32 x 24 image.
            Random Rng = new Random(7);
            int[] Noise = Enumerable.Range(0, 32 * 24).Select(I => Rng.Next(-20, 21)).ToArray();
            switch (Name)
            {
                // Alternates 0 and 255, the widest possible spread, with a standard deviation of
                // 127.5.
                case "checker": return (X, Y, C) => (X + Y) % 2 * 255;
                // A faint checker of 120 and 136, with mean 128 and standard deviation 8, so
                // sharpening has room to widen it.
                case "soft": return (X, Y, C) => (X + Y) % 2 == 0 ? 120 : 136;
                // Values are 128 plus or minus 20. The 7 * C shift gives each channel its own
                // noise pattern, and the modulo keeps the index inside the table.
                case "noisy": return (X, Y, C) => 128 + Noise[(Y * 32 + X + 7 * C) % Noise.Length];
                // The remainder is 0 to 60, so values lie between 60 and 120, far from both ends
                // of the byte range.
                case "narrow": return (X, Y, C) => 60 + (X * 7 + Y * 3 + C * 5) % 61;
                // Noise / 4 truncates to -5..5, so values run from 5 to 69; the index Y * 32 + X
                // assumes the 32-wide image.
                case "dark": return (X, Y, C) => 5 + X + Y + Noise[Y * 32 + X] / 4 + 5;
                // Channel bases of 150, 100 and 60 plus a shared 0..29 offset give a constant
                // colour cast; index 3 is alpha, kept at 255.
                case "cast": return (X, Y, C) => new[] { 150, 100, 60, 255 }[C] + (X + Y) % 30;
                // Every third column is 30 brighter, plus a 0..4 ripple, so the column means
                // alternate.
                case "stripes": return (X, Y, C) => 100 + (X % 3 == 0 ? 30 : 0) + (X + 2 * Y) % 5;
                case "dot": return (X, Y, C) => X == 8 && Y == 8 ? 255 : 0;
                // A white square covering 3..12 on both axes, 100 white pixels in all.
                case "square": return (X, Y, C) => X >= 3 && X < 13 && Y >= 3 && Y < 13 ? 255 : 0;
                // The same square with one black pixel at (8, 8) for closing to fill.
                case "gap": return (X, Y, C) => X >= 3 && X < 13 && Y >= 3 && Y < 13 && !(X == 8 && Y == 8) ? 255 : 0;
                // A 4 x 4 hole covering 6..9 inside the square.
                case "ring": return (X, Y, C) => X >= 3 && X < 13 && Y >= 3 && Y < 13 && !(X >= 6 && X < 10 && Y >= 6 && Y < 10) ? 255 : 0;
                // An 8 x 8 block plus a lone pixel at (2, 2).
                case "speck": return (X, Y, C) => (X >= 6 && X < 14 && Y >= 6 && Y < 14) || (X == 2 && Y == 2) ? 255 : 0;
                // One block touches the top-left corner and the other does not, so clearing the
                // border should remove only the first.
                case "border": return (X, Y, C) => (X < 4 && Y < 4) || (X >= 8 && X < 12 && Y >= 8 && Y < 12) ? 255 : 0;
                // Black-hat should give 200 - 50 = 150 at the pit and 0 elsewhere, which is what
                // "only the pit" checks.
                case "pit": return (X, Y, C) => X == 8 && Y == 8 ? 50 : 200;
                case "bump": return (X, Y, C) => X == 8 && Y == 8 ? 150 : 100;
                // A vertical step at x = 8, 60 on the left and 180 on the right; alpha stays 255.
                case "step": return (X, Y, C) => C == 3 ? 255 : X < 8 ? 60 : 180;
                // A horizontal ramp from 40 to 164 with every fourth row raised by 60, a grey
                // image for the local threshold to binarise.
                default: return (X, Y, C) => 40 + X * 4 + (Y % 4 == 0 ? 60 : 0);   // "texture"
            }
        }

        /// <summary>
        /// Shows BlurBasedDialog(MainCanvas, TimeUse, Caption) as FrmMain's handlers do, on a 16 x 16
        /// (or 32 x 24) image, runs WhileOpen after the first preview, closes with Result; returns
        /// the pixels before and after and the status text.
        /// </summary>
        private static (byte[] In, byte[] Out, string Status) Run(string Caption, string Image, int Channel, Action<Form> WhileOpen = null, DialogResult Result = DialogResult.OK)
        {
            byte[] In = null, Out = null;
            string Status = null;
            // This is a substring test on the list, so any name found inside it counts as small;
            // the other images are 32 x 24 to match the noise table.
            bool Small = "dot square gap ring speck border pit bump step".Contains(Image);
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(Small ? 16 : 32, Small ? 16 : 24, Channel, Picture(Image)));
                Canvas Canvas = CanvasOf(Main);
                ToolStripStatusLabel TimeUse = Get<ToolStripStatusLabel>(Main, "TimeUse");
                // Taken before the dialog exists, because the dialog writes its preview into the
                // same canvas.
                In = Pixels(Canvas);
                Show(new BlurBasedDialog(Canvas, TimeUse, Caption), WhileOpen, Result);
                // Read after Show returns, once the dialog has closed with Result.
                Out = Pixels(Canvas);
                Status = TimeUse.Text;
            });
            return (In, Out, Status);
        }

        /// <summary>Sets the dialog's value box, filter combo and one radio button, when given.</summary>
        private static Action<Form> Set(int Value, int Combo, string Option)
        {
            // -1 for the value or combo and null for the option leave that control as the dialog
            // set it.
            return Dialog =>
            {
                if (Value >= 0) Get<NumericUpDown>(Dialog, "RadiusUpDown").Value = Value;
                if (Combo >= 0) Get<ComboBox>(Dialog, "CmbDirection").SelectedIndex = Combo;
                if (Option != null) Get<RadioButton>(Dialog, Option).Checked = true;
            };
        }

        private static double Mean(byte[] V) => V.Average(B => (double)B);

        /// <summary>
        /// Population standard deviation, dividing by the count: for the soft checker, half 120 and
        /// half 136 around a mean of 128 give 8.
        /// </summary>
        private static double Std(byte[] V)
        {
            double M = Mean(V);
            return Math.Sqrt(V.Average(B => (B - M) * (B - M)));
        }

        /// <summary>Mean of channel C of a 3 or 4 channel pixel array.</summary>
        private static double ChannelMean(byte[] V, int Channel, int C) => Mean(V.Where((B, I) => I % Channel == C).ToArray());

        [Theory]
        // Blurs lower the variance of a checkerboard (the Gaussian's binomial and box-cascade filters too).
        [InlineData("方框模糊", "checker", 1, "smoother")]
        [InlineData("指数模糊", "checker", 3, "smoother")]
        [InlineData("高斯模糊", "checker", 1, "smoother", -1, 1)]
        [InlineData("高斯模糊", "checker", 4, "smoother", -1, 2)]
        [InlineData("高斯模糊", "checker", 3, "smoother", -1, 3)]
        [InlineData("Butterworth低通滤波", "checker", 1, "smoother", 10)]
        [InlineData("FFT卷积", "checker", 1, "smoother", 24)]
        [InlineData("各项异性扩散", "noisy", 1, "smoother")]
        [InlineData("DCT去噪", "noisy", 3, "smoother")]
        [InlineData("DCT去噪", "noisy", 1, "smoother", -1, -1, "Opt4x4")]
        [InlineData("去除竖直条纹", "stripes", 1, "even columns")]
        [InlineData("保边锐化", "soft", 3, "sharper")]
        // Tone and colour.
        [InlineData("自动色阶", "narrow", 1, "full range")]
        [InlineData("自动对比度", "narrow", 3, "full range")]
        [InlineData("低照度增强", "dark", 3, "brighter")]
        [InlineData("背光修复", "dark", 1, "brighter")]
        [InlineData("FrankleMccann Retinex", "dark", 4, "brighter")]
        [InlineData("图像指数变化", "narrow", 1, "darker", 200)]
        [InlineData("图像对数变化", "narrow", 3, "brighter", 400)]
        [InlineData("灰度世界白平衡", "cast", 4, "neutral")]
        // Morphology and binary images (white = 255).
        [InlineData("膨胀", "dot", 1, "more white")]
        [InlineData("腐蚀", "square", 1, "less white", 2)]
        [InlineData("腐蚀", "square", 1, "less white", 2, -1, "opt8x8")]
        [InlineData("闭操作", "gap", 1, "more white", 1)]
        [InlineData("填充孔洞", "ring", 1, "more white")]
        [InlineData("清除孤点", "speck", 1, "less white", 10)]
        [InlineData("Morph", "square", 1, "less white")]
        [InlineData("清除边界", "border", 1, "less white")]
        [InlineData("BernsenVar Threshold", "texture", 1, "binary")]
        [InlineData("黑帽变换", "pit", 1, "only the pit")]
        [InlineData("形态学增强", "bump", 1, "brighter bump")]
        public void FilterGivesItsProperty(string Caption, string Image, int Channel, string Check, int Value = -1, int Combo = -1, string Option = null)
        {
            // The optional Value, Combo and Option arguments become the callback that adjusts the
            // dialog before it closes with OK.
            var (In, Out, Status) = Run(Caption, Image, Channel, Set(Value, Combo, Option));
            // The status text must start with the average timing label.
            Assert.StartsWith("平均计算用时", Status);
            // In four-channel images every fourth byte is alpha, and it must come out unchanged.
            if (Channel == 4) Assert.Equal(In.Where((B, I) => I % 4 == 3), Out.Where((B, I) => I % 4 == 3));
            int White(byte[] V) => V.Count(B => B == 255);
            switch (Check)
            {
                // The checker's standard deviation of 127.5 must fall below about 89.
                case "smoother": Assert.True(Std(Out) < 0.7 * Std(In), Std(Out) + " vs " + Std(In)); break;
                // The soft checker's 8 must rise above 10.4.
                case "sharper": Assert.True(Std(Out) > 1.3 * Std(In), Std(Out) + " vs " + Std(In)); break;
                case "brighter": Assert.True(Mean(Out) > Mean(In) + 20, Mean(Out) + " vs " + Mean(In)); break;
                case "darker": Assert.True(Mean(Out) < Mean(In) - 20, Mean(Out) + " vs " + Mean(In)); break;
                // Stretching the 60..120 input must reach both 0 and 255 exactly.
                case "full range": Assert.Equal(new byte[] { 0, 255 }, new[] { Out.Min(), Out.Max() }); break;
                case "neutral":
                    double[] Means = Enumerable.Range(0, 3).Select(C => ChannelMean(Out, Channel, C)).ToArray();
                    // The input channel means differ by 50 and 40; the output's three colour means
                    // must lie within 3 of each other, with alpha excluded.
                    Assert.True(Means.Max() - Means.Min() < 3, string.Join(", ", Means));
                    break;
                case "even columns":
                    // Averages each of the 32 columns over its 24 rows and takes the spread of
                    // those means; the Y * 32 + X index assumes one channel.
                    double ColumnSpread(byte[] V) => Std(Enumerable.Range(0, 32).Select(X => (byte)Enumerable.Range(0, 24).Average(Y => V[Y * 32 + X])).ToArray());
                    Assert.True(ColumnSpread(Out) < 0.3 * ColumnSpread(In));
                    break;
                case "more white": Assert.True(White(Out) > White(In)); break;
                // At least one white pixel must survive and at least one must go, so erasing
                // everything also fails.
                case "less white": Assert.InRange(White(Out), 1, White(In) - 1); break;
                // Both 0 and 255 must occur, and nothing else.
                case "binary": Assert.Equal(new byte[] { 0, 255 }, Out.Distinct().OrderBy(B => B)); break;
                // Index 8 * 16 + 8 is pixel (8, 8) in the 16-wide single-channel image.
                case "only the pit": Assert.True(Out[8 * 16 + 8] == 150 && Out.Count(B => B != 0) == 1); break;
                default: Assert.True(Out[8 * 16 + 8] > In[8 * 16 + 8]); break;   // "brighter bump"
            }
        }

        [Theory]
        // A vertical step (60 | 180 at x = 8): the edge filters give their flat value far from it
        // and something else at it.
        [InlineData("Edge_Sobel", 1, 0)]
        [InlineData("Edge_Roberts", 4, 0)]
        [InlineData("Edge_Laplace", 1, 0)]
        [InlineData("Edge_Laplace_of_Gauss", 3, 0)]
        [InlineData("Edge_HighPass", 1, 128)]
        [InlineData("Deriche边缘", 1, 0)]
        [InlineData("derivate_gauss", 1, 128)]
        public void EdgeFilterMarksOnlyTheStep(string Caption, int Channel, int Flat)
        {
            var (In, Out, Status) = Run(Caption, "step", Channel);
            // Reads the first channel of row 8 in the 16-wide image.
            int At(int X) => Out[(8 * 16 + X) * Channel];
            // x = 1 and x = 14 are far from the step, so only the flat value is accepted there:
            // 128 for Edge_HighPass and derivate_gauss, 0 for the others.
            Assert.Equal(Flat, At(1));
            Assert.Equal(Flat, At(14));
            // Some pixel in x = 6..9, around the step, must differ from the flat value.
            Assert.Contains(Enumerable.Range(6, 4), X => At(X) != Flat);
        }

        [Theory]
        // The implementation choice runs the same filter: PureC and AVX give SSE's result.
        [InlineData("方框模糊", "OptPureC")]
        [InlineData("指数模糊", "OptAvx")]
        [InlineData("闭操作", "OptPureC")]
        [InlineData("保边锐化", "OptAvx")]
        [InlineData("各项异性扩散", "OptPureC")]
        [InlineData("低照度增强", "OptAvx")]
        [InlineData("DCT去噪", "OptPureC")]
        [InlineData("高斯模糊", "OptAvx")]
        public void ImplementationsAgree(string Caption, string Option)
        {
            // Filled inside the callback, which runs after the first preview, so it holds the
            // default implementation's result.
            byte[] Sse = null;
            var (In, Out, Status) = Run(Caption, "noisy", 3, Dialog =>
            {
                // The Gaussian gets combo index 3 before the reference is taken, so both results
                // use the same variant.
                if (Caption == "高斯模糊") Get<ComboBox>(Dialog, "CmbDirection").SelectedIndex = 3;
                Sse = Pixels(Get<Canvas>(Dialog, "canvas"));
                Set(-1, -1, Option)(Dialog);
            });
            // Without this, a filter that changes nothing would make the equality below trivial.
            Assert.NotEqual(In, Out);
            // The results must be equal byte for byte, not merely close.
            Assert.Equal(Sse, Out);
        }

        [Theory]
        // The implementation choice is offered only where the caption has all three branches
        // (black-hat has only the SSE one: PureC or AVX would leave a stale result).
        [InlineData("黑帽变换", false)]
        [InlineData("闭操作", true)]
        public void ImplementationChoiceOnlyWhereItRuns(string Caption, bool Offered)
        {
            bool Enabled = false;
            // Reads Enabled while the dialog is open; the dialog then closes with OK.
            Run(Caption, "pit", 1, Dialog => Enabled = Get<GroupBox>(Dialog, "Optimization").Enabled);
            Assert.Equal(Offered, Enabled);
        }

        [Fact]
        public void CancelRestoresTheOriginal()
        {
            // Dilation would grow the dot, so closing with Cancel must put back every original
            // byte.
            var (In, Out, Status) = Run("膨胀", "dot", 1, null, DialogResult.Cancel);
            Assert.Equal(In, Out);
        }
    }
}
