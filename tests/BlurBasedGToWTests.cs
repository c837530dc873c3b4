/*
 * Runs BlurBasedDialog's remaining filters on tiny synthetic images and checks each result for the
 * property its filter should produce. Run builds a main window around a picture, records the
 * canvas, and shows the dialog with a caption and an optional callback that changes controls while
 * it is open. It then closes the dialog with OK and records the canvas and status text. The
 * property checks use position-aware helpers over the first channel. A second theory compares each
 * implementation choice with the first preview, and a third drives FrmMain's menu handlers and
 * checks the caption each one opens the dialog with.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Demo.Tests.TestUtil;

namespace Demo.Tests
{
    /// <summary>
    /// BlurBasedDialog's captions that run IM_GaussBlur .. IM_WeightedMedianBlur: the dialog is made
    /// with the caption as FrmMain's handler makes it, shown, kept with OK, and its result checked on
    /// a small image made here.
    /// </summary>
    public class BlurBasedGToWTests
    {
        /// <summary>Pixel functions (x, y, channel) of the test images; the last four are 16 x 16.</summary>
        private static Func<int, int, int, int> Picture(string Name)
        {
            // Same seed and noise table as the other blur tests, so "noisy" and "dark" match them
            // pixel for pixel.
            Random Rng = new Random(7);
            int[] Noise = Enumerable.Range(0, 32 * 24).Select(I => Rng.Next(-20, 21)).ToArray();
            switch (Name)
            {
                case "checker": return (X, Y, C) => (X + Y) % 2 * 255;
                case "soft": return (X, Y, C) => (X + Y) % 2 == 0 ? 120 : 136;
                case "noisy": return (X, Y, C) => 128 + Noise[(Y * 32 + X + 7 * C) % Noise.Length];
                case "narrow": return (X, Y, C) => 60 + (X * 7 + Y * 3 + C * 5) % 61;
                // 10 + X + Y plus noise / 4, truncated to -5..5, gives 5 to 69 over the 32 x 24
                // image, the width the index Y * 32 + X assumes.
                case "dark": return (X, Y, C) => 10 + X + Y + Noise[Y * 32 + X] / 4;
                case "cast": return (X, Y, C) => new[] { 150, 100, 60, 255 }[C] + (X + Y) % 30;
                // A ramp rising 5 per column with a 4 x 4 checker adding 30, so the column means
                // climb steadily from left to right.
                case "ramp": return (X, Y, C) => 40 + X * 5 + ((X / 4 + Y / 4) % 2) * 30;
                // A logistic step from 60 to 180 centred at x = 16. Truncated values of 99, 120
                // and 140 at x = 15, 16 and 17 make the steepest neighbour difference 21.
                case "sigmoid": return (X, Y, C) => (int)(60 + 120 / (1 + Math.Exp(-(X - 16) * 0.7)));
                // Depends on Y only, so every row is constant and horizontal differences are 0.
                case "waves": return (X, Y, C) => (int)(100 + 60 * Math.Sin(Y * 0.8));
                // A disk of radius 5 centred at (16, 12), 200 inside and 20 outside.
                case "disk": return (X, Y, C) => (X - 16) * (X - 16) + (Y - 12) * (Y - 12) <= 25 ? 200 : 20;
                // White where 4Y > X, a shallow staircase with (31, 0) black and (0, 23) white.
                case "stair": return (X, Y, C) => Y * 4 > X ? 255 : 0;
                case "dot": return (X, Y, C) => X == 8 && Y == 8 ? 255 : 0;
                case "speck": return (X, Y, C) => (X >= 6 && X < 14 && Y >= 6 && Y < 14) || (X == 2 && Y == 2) ? 255 : 0;
                // 100 everywhere except one 150 pixel at (8, 8), so top-hat should leave 50 there
                // and 0 elsewhere.
                case "bump": return (X, Y, C) => X == 8 && Y == 8 ? 150 : 100;
                default: return (X, Y, C) => C == 3 ? 255 : X < 8 ? 60 : 180;   // "step"
            }
        }

        /// <summary>
        /// Shows BlurBasedDialog(MainCanvas, TimeUse, Caption) as FrmMain's handlers do, on the image,
        /// runs WhileOpen after the first preview, closes with OK; returns the pixels before and after
        /// and the status text.
        /// </summary>
        private static (byte[] In, byte[] Out, string Status) Run(string Caption, string Image, int Channel, Action<Form> WhileOpen = null)
        {
            byte[] In = null, Out = null;
            string Status = null;
            // A substring test on the list of 16 x 16 images; FilterGivesItsProperty repeats it to
            // recover the width.
            bool Small = "dot speck bump step".Contains(Image);
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(Small ? 16 : 32, Small ? 16 : 24, Channel, Picture(Image)));
                Canvas Canvas = CanvasOf(Main);
                ToolStripStatusLabel TimeUse = Get<ToolStripStatusLabel>(Main, "TimeUse");
                // Captured before the dialog exists, because the preview writes into this canvas.
                In = Pixels(Canvas);
                Show(new BlurBasedDialog(Canvas, TimeUse, Caption), WhileOpen, DialogResult.OK);
                // Read once the dialog has closed with OK.
                Out = Pixels(Canvas);
                Status = TimeUse.Text;
            });
            return (In, Out, Status);
        }

        /// <summary>Sets the value box, the "improved" check box and one radio button, when given.</summary>
        private static Action<Form> Set(int Value, int Improved, string Option)
        {
            // -1 leaves the value box or check box alone, Improved 1 checks the box and 0 unchecks
            // it, and null leaves the radio buttons alone.
            return Dialog =>
            {
                if (Value >= 0) Get<NumericUpDown>(Dialog, "RadiusUpDown").Value = Value;
                if (Improved >= 0) Get<CheckBox>(Dialog, "ChkImproved").Checked = Improved == 1;
                if (Option != null) Get<RadioButton>(Dialog, Option).Checked = true;
            };
        }

        private static double Mean(byte[] V) => V.Average(B => (double)B);

        private static double Std(byte[] V)
        {
            double M = Mean(V);
            return Math.Sqrt(V.Average(B => (B - M) * (B - M)));
        }

        [Theory]
        // Blurs and denoisers lower the spread of a checkerboard or of noise.
        [InlineData("高斯模糊", "checker", 1, "smoother")]
        [InlineData("高斯模糊", "checker", 3, "smoother", -1, 1)]
        [InlineData("线性模糊", "checker", 4, "smoother")]
        [InlineData("加权中值模糊", "noisy", 3, "smoother")]
        [InlineData("Kuwahara滤波", "noisy", 1, "smoother", -1, -1, "Opt4x4")]
        [InlineData("Kuwahara滤波", "noisy", 3, "smoother")]
        [InlineData("Kuwahara滤波", "noisy", 4, "smoother", -1, -1, "Opt16")]
        [InlineData("油画", "noisy", 3, "smoother")]
        // Sharpening.
        [InlineData("高反差保留锐化", "soft", 3, "sharper")]
        [InlineData("多尺度锐化", "soft", 1, "sharper")]
        [InlineData("直方图测试", "soft", 1, "sharper")]
        [InlineData("RadiusSharpen", "sigmoid", 1, "steeper")]
        [InlineData("高反差保留", "step", 1, "flat 128", 2)]
        [InlineData("局部方差", "step", 1, "edge only", 1)]
        [InlineData("局部方差", "step", 3, "edge only", 1, 0)]
        // Tone, light and colour.
        [InlineData("直方图均衡", "narrow", 1, "wider")]
        [InlineData("直方图均衡", "narrow", 3, "wider", -1, 0)]
        [InlineData("光照补偿", "dark", 3, "brighter")]
        [InlineData("基于导向滤波的色调映射", "dark", 4, "brighter")]
        [InlineData("MASK匀光", "ramp", 1, "even", 4)]
        [InlineData("移除背景", "ramp", 3, "even")]
        [InlineData("移除背景", "ramp", 1, "even", -1, 0)]
        [InlineData("自然饱和度", "cast", 4, "more saturated")]
        // Rank filters and morphology (white = 255).
        [InlineData("最大值", "dot", 1, "more white")]
        [InlineData("最大值", "dot", 3, "more white", 2, 0)]
        [InlineData("最小值", "speck", 1, "less white", 1)]
        [InlineData("最小值", "speck", 4, "less white", 1, 0)]
        [InlineData("开操作", "speck", 1, "less white", 1)]
        [InlineData("顶帽变换", "bump", 1, "only the bump")]
        [InlineData("顶帽变换", "bump", 3, "only the bump", -1, 0)]
        [InlineData("图像抽取", "bump", 1, "only the bump")]
        // Segmentation and drawing.
        [InlineData("HCM分割", "noisy", 3, "five colours")]
        [InlineData("等高线", "step", 1, "contour")]
        [InlineData("MLAA抗锯齿", "stair", 1, "antialiased")]
        [InlineData("矢量场", "waves", 1, "along the flow")]
        [InlineData("对称性", "disk", 1, "centre", 5)]
        public void FilterGivesItsProperty(string Caption, string Image, int Channel, string Check, int Value = -1, int Improved = -1, string Option = null)
        {
            var (In, Out, Status) = Run(Caption, Image, Channel, Set(Value, Improved, Option));
            Assert.StartsWith("平均计算用时", Status);
            if (Channel == 4) Assert.Equal(In.Where((B, I) => I % 4 == 3), Out.Where((B, I) => I % 4 == 3));
            // Uses the same size rule as Run; H comes from the array length, for example 2304
            // bytes / 3 channels / 32 = 24.
            int W = "dot speck bump step".Contains(Image) ? 16 : 32, H = Out.Length / Channel / W;
            // Reads only the first channel of pixel (X, Y).
            int At(byte[] V, int X, int Y) => V[(Y * W + X) * Channel];
            int White(byte[] V) => V.Count(B => B == 255);
            // The largest neighbour difference along row 0 is 21 for the sigmoid input, so
            // "steeper" needs more than 25.2.
            int MaxStep(byte[] V) => Enumerable.Range(0, W - 1).Max(X => Math.Abs(At(V, X + 1, 0) - At(V, X, 0)));
            // Averages each column's first channel over all rows, truncates to byte, and takes the
            // spread of those W means, so a left-to-right trend counts and variation between rows
            // does not.
            double Spread(byte[] V) => Std(Enumerable.Range(0, W).Select(X => (byte)Enumerable.Range(0, H).Average(Y => At(V, X, Y))).ToArray());
            // The mean over pixels of the largest minus the smallest of the first three bytes. For
            // the cast image that is 150 - 60 = 90 at every pixel, so the output needs more than
            // 93.
            double Saturation(byte[] V) => Enumerable.Range(0, W * H).Average(P => V.Skip(P * Channel).Take(3).Max() - V.Skip(P * Channel).Take(3).Min());
            // The mean absolute difference between each pixel and the one DX to the right and DY
            // down, over the (W - DX) x (H - DY) pixels that have such a neighbour.
            double Roughness(byte[] V, int DX, int DY) => Enumerable.Range(0, (W - DX) * (H - DY)).Average(P => Math.Abs(At(V, P % (W - DX) + DX, P / (W - DX) + DY) - At(V, P % (W - DX), P / (W - DX))));
            switch (Check)
            {
                // The spread must fall below 70 %, or for sharpening rise by more than 30 %.
                case "smoother": Assert.True(Std(Out) < 0.7 * Std(In), Std(Out) + " vs " + Std(In)); break;
                case "sharper": Assert.True(Std(Out) > 1.3 * Std(In), Std(Out) + " vs " + Std(In)); break;
                case "steeper": Assert.True(MaxStep(Out) > 1.2 * MaxStep(In), MaxStep(Out) + " vs " + MaxStep(In)); break;
                case "brighter": Assert.True(Mean(Out) > Mean(In) + 20, Mean(Out) + " vs " + Mean(In)); break;
                // The narrow input spans 60, so the output must span more than 120.
                case "wider": Assert.True(Out.Max() - Out.Min() > 2 * (In.Max() - In.Min())); break;
                // The spread must drop below half of the ramp's.
                case "even": Assert.True(Spread(Out) < 0.5 * Spread(In), Spread(Out) + " vs " + Spread(In)); break;
                case "more saturated": Assert.True(Saturation(Out) > Saturation(In) + 3); break;
                case "more white": Assert.True(White(Out) > White(In)); break;
                // At least one white pixel survives and at least one goes.
                case "less white": Assert.InRange(White(Out), 1, White(In) - 1); break;
                // Top-hat should give 150 - 100 = 50 at the bump, and only Channel bytes may stay
                // non-zero, as many as one pixel has.
                case "only the bump": Assert.True(At(Out, 8, 8) == 50 && Out.Count(B => B != 0) == Channel); break;
                case "flat 128":
                case "edge only":
                    // High-pass leaves flat areas at 128 and local variance leaves them at 0; x =
                    // 1 and x = 14 are flat, while x = 7 sits beside the step and must differ.
                    int Flat = Check == "flat 128" ? 128 : 0;
                    Assert.True(At(Out, 1, 8) == Flat && At(Out, 14, 8) == Flat && At(Out, 7, 8) != Flat);
                    break;
                case "contour":   // "更低" is on: black exactly on the dark side of the step
                    Assert.Equal(new byte[] { 0, 255 }, Out.Distinct().OrderBy(B => B));
                    // Column 7 must be black on all 16 rows, and those must be the only black
                    // pixels.
                    Assert.True(Enumerable.Range(0, 16).All(Y => At(Out, 7, Y) == 0) && Out.Count(B => B == 0) == 16);
                    break;
                case "antialiased":
                    // More than four grey values must appear along the stair edge, while the far
                    // corners keep their colours: (31, 0) black and (0, 23) white.
                    Assert.True(Out.Count(B => B > 0 && B < 255) > 4 && At(Out, 31, 0) == 0 && At(Out, 0, 23) == 255);
                    break;
                case "five colours":
                    // Counts distinct pixel colours by joining each pixel's channel bytes into a
                    // string; the segmentation must leave between 2 and 5.
                    int Colours = Enumerable.Range(0, W * H).Select(P => string.Join(",", Out.Skip(P * Channel).Take(Channel))).Distinct().Count();
                    Assert.InRange(Colours, 2, 5);
                    break;
                // The waves input is constant along rows, so the output must have changed yet
                // still vary along rows by less than half as much as down columns.
                case "along the flow": Assert.True(!Out.SequenceEqual(In) && Roughness(Out, 1, 0) < 0.5 * Roughness(Out, 0, 1)); break;
                default:   // "centre": the disk's centre is the most symmetric point
                    // IndexOf finds the first brightest byte; with one channel it maps to (Top %
                    // W, Top / W), which must lie within one pixel of the disk centre (16, 12).
                    int Top = Array.IndexOf(Out, Out.Max());
                    Assert.True(Math.Abs(Top % W - 16) <= 1 && Math.Abs(Top / W - 12) <= 1, Top % W + ", " + Top / W);
                    break;
            }
        }

        [Theory]
        // The implementation choice runs the same filter: PureC and AVX give SSE's result.
        [InlineData("高斯模糊", "OptPureC")]
        [InlineData("高反差保留", "OptAvx")]
        [InlineData("高反差保留锐化", "OptPureC")]
        [InlineData("多尺度锐化", "OptAvx")]
        [InlineData("局部方差", "OptPureC")]
        [InlineData("最大值", "OptAvx")]
        [InlineData("最小值", "OptPureC")]
        [InlineData("开操作", "OptAvx")]
        [InlineData("油画", "OptPureC")]
        [InlineData("RadiusSharpen", "OptAvx")]
        [InlineData("矢量场", "OptPureC")]
        [InlineData("等高线", "OptAvx")]
        [InlineData("基于导向滤波的色调映射", "OptPureC")]
        public void ImplementationsAgree(string Caption, string Option)
        {
            byte[] Sse = null;
            var (In, Out, Status) = Run(Caption, "noisy", 3, Dialog =>
            {
                // The callback runs after the first preview, so this holds the default
                // implementation's result.
                Sse = Pixels(Get<Canvas>(Dialog, "canvas"));
                Set(-1, -1, Option)(Dialog);
            });
            // Without this, a filter that changes nothing would make the equality check trivial.
            Assert.NotEqual(In, Out);
            Assert.Equal(Sse, Out);
        }

        [Theory]
        // Each menu item opens the dialog with the caption its filter branch expects, and the filter runs.
        [InlineData("MenuGaussBlur_Click", "高斯模糊")]
        [InlineData("MenuHighPass_Click", "高反差保留")]
        [InlineData("MenuHighPassSharpen_Click", "高反差保留锐化")]
        [InlineData("HistogramEqualization_Click", "直方图均衡")]
        [InlineData("MenuImageExtraction_Click", "图像抽取")]
        [InlineData("MenuStdFilter_Click", "局部方差")]
        [InlineData("MenuKuwaharaFilter_Click", "Kuwahara滤波")]
        [InlineData("MenuLightCompensation_Click", "光照补偿")]
        [InlineData("MenuLinearBlur_Click", "线性模糊")]
        [InlineData("MenuMaskDodging_Click", "MASK匀光")]
        [InlineData("MenuMaxFilter_Click", "最大值")]
        [InlineData("MenuMinFilter_Click", "最小值")]
        [InlineData("MenuMorphologicalAntialiasing_Click", "MLAA抗锯齿")]
        [InlineData("MenuMultiScaleSharpen_Click", "多尺度锐化")]
        [InlineData("MenuOilPainting_Click", "油画")]
        [InlineData("MenuOpen_Click", "开操作")]
        [InlineData("MenuTopHat_Click", "顶帽变换")]
        [InlineData("MenuRadiusSharpen_Click", "RadiusSharpen")]
        [InlineData("MenuRemoveBackGround_Click", "移除背景")]
        [InlineData("MenuHCM_Click", "HCM分割")]
        [InlineData("MenuVectorField_Click", "矢量场")]
        [InlineData("MenuSymmetry_Click", "对称性")]
        [InlineData("tonemapGuidedFilterToolStripMenuItem_Click", "基于导向滤波的色调映射")]
        [InlineData("MenuTraceContour_Click", "等高线")]
        [InlineData("MenuVibrance_Click", "自然饱和度")]
        [InlineData("MenuWeightedMedianBlur_Click", "加权中值模糊")]
        public void MenuItemRunsItsFilter(string Handler, string Caption)
        {
            UI(() =>
            {
                // Uses a three-channel noise image, which every filter listed here must visibly
                // change.
                FrmMain Main = MakeMain(MakeImage(32, 24, 3, Picture("noisy")));
                byte[] In = Pixels(CanvasOf(Main));
                // Opens the dialog through the named FrmMain handler and returns it.
                Form Dialog = Modal(() => Click(Main, Handler), null);
                // The caption must equal the string its filter branch expects.
                Assert.Equal(Caption, Dialog.Text);
                // The timing text in the main status bar, together with the changed pixels below,
                // shows the filter ran.
                Assert.StartsWith("平均计算用时", Get<ToolStripStatusLabel>(Main, "TimeUse").Text);
                // The main canvas must differ from the input image.
                Assert.NotEqual(In, Pixels(CanvasOf(Main)));
            });
        }
    }
}
