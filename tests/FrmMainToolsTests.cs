/*
 * Runs the FrmMain commands that need no parameter dialog through their menu handlers on small
 * synthetic images, and checks each result against values worked out from the input. Commands that
 * show a file dialog or message boxes are driven by Answer. Answer polls on a WinForms timer while
 * the command's modal dialogs run, types a path or cancels, closes message boxes and returns their
 * texts in order. ThumbnailsStopped and Flatten serve Answer, and Saved writes template images to
 * temp files that each test deletes in finally. The Handlers data also feed a run on a main form
 * with no image, where no dialog may open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static Demo.Tests.TestUtil;

namespace Demo.Tests
{
    /// <summary>
    /// The commands FrmMain's *Commands.cs files run themselves (no parameter dialog), each through
    /// its menu handler on a small image; the three that open a second image get it through the
    /// file dialog.
    /// </summary>
    public class FrmMainToolsTests
    {
        /// <summary>
        /// Runs Open and answers the dialogs it shows in turn: the file dialog gets File typed in
        /// and Open clicked (Cancel when File is null), a message box is closed and its text kept.
        /// Each dialog is left alone for half a second first, and the file dialog until its folder is
        /// listed and its thumbnails are stopped (see ThumbnailsStopped).
        /// </summary>
        internal static List<string> Answer(Action Open, string File = null)
        {
            // The texts of the message boxes, in the order they were closed.
            List<string> Messages = new List<string>();
            // Forms that were already open before Open runs are never answered.
            Form[] Before = Application.OpenForms.Cast<Form>().ToArray();
            Form Last = null, Waiting = null;
            DateTime Since = DateTime.Now;
            Task Stopping = null;
            // A WinForms timer ticks on the UI thread through whatever message loop is running, so
            // it keeps firing inside the modal loops that Open starts and blocks in.
            Timer Poll = new Timer { Interval = 20 };
            Poll.Tick += (s, e) =>
            {
                // Picks the first new visible form other than the one just answered, which may
                // still be visible while it closes.
                Form F = Application.OpenForms.Cast<Form>().FirstOrDefault(x => !Before.Contains(x) && x.Visible && x != Last);
                // A different form, or none, restarts the half-second wait.
                if (F != Waiting) { Waiting = F; Since = DateTime.Now; }
                if (F == null || (DateTime.Now - Since).TotalMilliseconds < 500) return;
                // Any new form whose type is not named MessageBoxForm is taken to be the file
                // dialog.
                if (F.GetType().Name != "MessageBoxForm")
                {
                    Control[] All = Flatten(F).ToArray();
                    // The file list control must have listed its folder and had its thumbnails
                    // stopped. Until then the tick returns and tries again, with Stopping kept
                    // across ticks.
                    if (!ThumbnailsStopped(All.First(c => c.GetType().Name == "MWFFileView"), ref Stopping)) return;
                    Last = F;
                    // The text box that takes the typed path is the ComboBox of exactly that type,
                    // not a subclass, nearest the top of the dialog.
                    if (File != null) All.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = File;
                    Button Press = All.OfType<Button>().First(b => b.Text == (File != null ? "Open" : "Cancel"));
                    // BeginInvoke queues the click, so it runs after this tick has returned rather
                    // than inside the timer handler.
                    F.BeginInvoke((Action)Press.PerformClick);
                }
                else
                {
                    Last = F;
                    // The text is read from the message box's private field msgbox_text.
                    Messages.Add(Get<string>(F, "msgbox_text"));
                    // Setting DialogResult ends the message box's modal loop with OK.
                    F.BeginInvoke((Action)(() => F.DialogResult = DialogResult.OK));
                }
            };
            Poll.Start();
            // Open returns only after every dialog it showed is closed. The timer is stopped and
            // freed even if Open throws.
            try { Open(); }
            finally { Poll.Stop(); Poll.Dispose(); }
            return Messages;
        }

        /// <summary>
        /// Mono's file dialog makes thumbnails of its folder's images on a thread that holds a lock
        /// while it waits for the dialog's thread, and closing the dialog waits for that lock: closed
        /// then, it never closes. So the folder's listing is awaited and the thumbnails are stopped
        /// from another thread; true once they are.
        /// </summary>
        static bool ThumbnailsStopped(Control View, ref Task Stopping)
        {
            BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
            // The view's vfs object holds a worker thread that lists the folder; thumbCreator is
            // read from the view itself.
            object Folder = View.GetType().GetField("vfs", Private).GetValue(View);
            System.Threading.Thread Lister = (System.Threading.Thread)Folder.GetType().GetField("worker", Private).GetValue(Folder);
            object Creator = View.GetType().GetField("thumbCreator", Private).GetValue(View);
            // Not ready while the listing thread still runs, or before a thumbnail creator exists.
            if ((Lister != null && Lister.IsAlive) || Creator == null) return false;
            // Stop is started once per creator. AsyncState holds the creator the task was started
            // for, so a new dialog's creator gets a new task.
            if (Stopping == null || Stopping.AsyncState != Creator)
            {
                // Stop, public or not, runs on a pool thread, so the UI thread goes on pumping
                // messages; this tick reports not ready.
                Stopping = Task.Factory.StartNew(C => C.GetType().GetMethod("Stop", Private | BindingFlags.Public).Invoke(C, null), Creator);
                return false;
            }
            // True only once Stop has returned.
            return Stopping.IsCompleted;
        }

        /// <summary>
        /// Every control below C, depth first, each parent before its children.
        /// </summary>
        static IEnumerable<Control> Flatten(Control C)
        {
            foreach (Control K in C.Controls)
            {
                yield return K;
                foreach (Control D in Flatten(K)) yield return D;
            }
        }

        /// <summary>
        /// Saves Image as a BMP under a fresh GUID name in the temp folder and returns the path;
        /// the caller deletes the file.
        /// </summary>
        internal static string Saved(Bitmap Image)
        {
            string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".bmp");
            Image.Save(Path, ImageFormat.Bmp);
            return Path;
        }

        static double Mean(IEnumerable<byte> Values) { return Values.Average(v => (double)v); }

        /// <summary>
        /// Population standard deviation: the squared distances to the mean are averaged over all
        /// values, not over n - 1. Values is enumerated twice.
        /// </summary>
        static double Std(IEnumerable<byte> Values)
        {
            double M = Mean(Values);
            return Math.Sqrt(Values.Average(v => (v - M) * (v - M)));
        }

        /// <summary>
        /// Text of the TimeUse status label, which tests search for words a command wrote there.
        /// </summary>
        static string Status(FrmMain Main) { return Get<ToolStripStatusLabel>(Main, "TimeUse").Text; }

        /// <summary>Gaussian noise of sigma 10 around 100, the same every run.</summary>
        static Func<int, int, int, int> Noisy()
        {
            // Seeded with 1, so every run draws the same sequence. Each call takes two numbers, so
            // a value depends only on call order, not on x, y or c.
            Random R = new Random(1);
            // Box-Muller: sqrt(-2 ln u1) cos(2 pi u2) is a standard normal value, scaled here by
            // 10 around 100. Since 1 - NextDouble lies in (0, 1], the log is never taken of zero.
            return (x, y, c) => (int)Math.Round(100 + 10 * Math.Sqrt(-2 * Math.Log(1 - R.NextDouble())) * Math.Cos(2 * Math.PI * R.NextDouble()));
        }

        /// <summary>
        /// The mark at (1, 0) of a 3-row image must end at (1, 2), with all three of its channels
        /// at 200 and nothing else at 200.
        /// </summary>
        [Fact]
        public void FlipTopBottomMovesTheMarkDown()
        {
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(5, 3, 3, (x, y, c) => x == 1 && y == 0 ? 200 : 10));
                Click(Main, "MenuFlipTopBottom_Click");
                Assert.Equal(200, Pixel(CanvasOf(Main), 1, 2, 2));
                Assert.Equal(3, Pixels(CanvasOf(Main)).Count(v => v == 200));
            });
        }

        /// <summary>Hqnx divides by the white: the brightest (yellowish) patch becomes pure white.</summary>
        [Fact]
        public void HqnxTurnsTheBrightestColourWhite()
        {
            UI(() =>
            {
                // Rows 0 and 1 are 150, 175, 200 per channel and the rest 60, 70, 80. Each channel
                // is divided by the brightest patch's value, so 150 maps to 255 and 60 to 102.
                FrmMain Main = MakeMain(MakeImage(10, 10, 3, (x, y, c) => y < 2 ? 150 + c * 25 : 60 + c * 10));
                Click(Main, "MenuHqnx_Click");
                Canvas Canvas = CanvasOf(Main);
                Assert.Equal(new byte[] { 255, 255, 255 }, new[] { Pixel(Canvas, 3, 1, 0), Pixel(Canvas, 3, 1, 1), Pixel(Canvas, 3, 1, 2) });
                Assert.Equal(102, Pixel(Canvas, 3, 5, 0)); // 60 * 255 / 150
            });
        }

        [Fact]
        public void AutoGammaBringsADarkImageToMidGray()
        {
            UI(() =>
            {
                // The levels 10 + 2(x + y) run from 10 to 70 with a mean of 40. The corrected
                // image must average 110 to 145, and the status text must mention PSNR.
                FrmMain Main = MakeMain(MakeImage(16, 16, 1, (x, y, c) => 10 + (x + y) * 2));
                Click(Main, "MenuAutoGammaCorrection_Click");
                Assert.InRange(Mean(Pixels(CanvasOf(Main))), 110, 145);
                Assert.Contains("PSNR", Status(Main));
            });
        }

        /// <summary>On a canvas shown at half size the noise still covers the whole image.</summary>
        [Fact]
        public void WhiteNoiseCoversTheWholeImage()
        {
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(40, 30, 3, (x, y, c) => 128));
                // The view shows the image at half size, while the checks below run over every
                // image pixel down to the last row.
                CanvasOf(Main).Zoom = 0.5;
                Click(Main, "MenuWhiteNoise_Click");
                byte[] All = Pixels(CanvasOf(Main));
                // Flat 128 plus the noise must give a standard deviation of 15 to 25 and keep the
                // mean within 4 of 128.
                Assert.InRange(Std(All), 15, 25);
                Assert.InRange(Mean(All), 124, 132);
                Assert.InRange(Std(All.Skip(All.Length - 40 * 3)), 10, 30); // the bottom row too
            });
        }

        /// <summary>A blue-green cast with weak red: the channel means come together.</summary>
        [Fact]
        public void UnderwaterEnhancementBalancesTheChannels()
        {
            UI(() =>
            {
                // Channel bases of 160, 130 and 30 plus a texture of 0 to 39, so before the
                // command the channel means differ by about 130.
                FrmMain Main = MakeMain(MakeImage(32, 24, 3, (x, y, c) => new[] { 160, 130, 30 }[c] + (x * 7 + y * 13) % 40));
                Click(Main, "MenuUnderWaterImageEnhancement_Click");
                byte[] All = Pixels(CanvasOf(Main));
                // The mean of each channel, taking every third byte from offset c.
                double[] Means = Enumerable.Range(0, 3).Select(c => Mean(All.Where((v, i) => i % 3 == c))).ToArray();
                Assert.InRange(Means.Max() - Means.Min(), 0, 30);
            });
        }

        /// <summary>A fine checkerboard on two levels: the texture goes, the step between them stays.</summary>
        [Fact]
        public void TextureRemovalKeepsTheStepAndDropsTheChecks()
        {
            UI(() =>
            {
                // 2x2 checks alternate between +0 and +40, on a level of 0 left of x = 16 and 150
                // right of it.
                FrmMain Main = MakeMain(MakeImage(32, 16, 1, (x, y, c) => ((x / 2 + y / 2) % 2) * 40 + (x < 16 ? 0 : 150)));
                Click(Main, "MenuTextureRemoval_Click");
                Canvas Canvas = CanvasOf(Main);
                // The left part, x = 0..11 over all 16 rows, kept away from the step at x = 16.
                // Its checks must flatten to a deviation of 3 at most.
                byte[] Left = Enumerable.Range(0, 16 * 12).Select(i => Pixel(Canvas, i % 12, i / 12)).ToArray();
                Assert.InRange(Std(Left), 0, 3);
                // Across the step the difference must stay near the 150 between the two levels.
                Assert.InRange(Pixel(Canvas, 20, 8) - Pixel(Canvas, 11, 8), 140, 160);
            });
        }

        [Fact]
        public void DevignettingLiftsTheCorners()
        {
            UI(() =>
            {
                // Fall is 1 at the centre (29.5, 19.5) and 0.6 at the corners, where the squared
                // distance equals the denominator. Before the command that gives 180 at the centre
                // against 108 in a corner.
                Func<int, int, double> Fall = (x, y) => 1 - 0.4 * ((x - 29.5) * (x - 29.5) + (y - 19.5) * (y - 19.5)) / (29.5 * 29.5 + 19.5 * 19.5);
                FrmMain Main = MakeMain(MakeImage(60, 40, 3, (x, y, c) => (int)(180 * Fall(x, y))));
                Click(Main, "MenuDevignetting_Click");
                Canvas Canvas = CanvasOf(Main);
                // After the command a corner must be within 10 percent of the centre.
                Assert.InRange(Pixel(Canvas, 0, 0) / (double)Pixel(Canvas, 30, 20), 0.9, 1.1);
            });
        }

        /// <summary>Red and green of equal luminance stay apart in the gray result.</summary>
        [Fact]
        public void DecolorizationKeepsIsoluminantColoursApart()
        {
            UI(() =>
            {
                // The left half is 200 in the last channel only and the right half 102 in the
                // middle one. With luma weights of 0.299 and 0.587 both come to about 60, so a
                // plain luma conversion would make them almost the same gray.
                FrmMain Main = MakeMain(MakeImage(16, 8, 3, (x, y, c) => x < 8 ? (c == 2 ? 200 : 0) : (c == 1 ? 102 : 0)));
                Click(Main, "MenuContrastPreservingDecolorization_Click");
                Canvas Canvas = CanvasOf(Main);
                Assert.Equal(1, Canvas.Channel);
                // The output is single-channel and its two halves must differ by at least 60.
                Assert.InRange(Math.Abs(Pixel(Canvas, 2, 4) - Pixel(Canvas, 13, 4)), 60, 255);
            });
        }

        /// <summary>Sqrt and Log lift the shadows by their curves and keep 0 and 255.</summary>
        [Theory]
        [InlineData("MenuSqrtImage_Click", 128)] // sqrt(64 / 255) * 255
        [InlineData("MenuLogImage_Click", 192)]  // 255 ln(65) / ln(256)
        public void ArithmeticCurveMapsLevels(string Handler, int From64)
        {
            UI(() =>
            {
                // Four channels, the fourth a constant 77. The levels along x are 0, 0, 0, 0, 64,
                // 255, the same in each colour channel and in both rows.
                FrmMain Main = MakeMain(MakeImage(6, 2, 4, (x, y, c) => c == 3 ? 77 : new[] { 0, 0, 0, 0, 64, 255 }[x]));
                Click(Main, Handler);
                Canvas Canvas = CanvasOf(Main);
                // Checks 0 and 255 at the ends, 64 moved to From64 in a colour channel, and the
                // fourth channel still at 77.
                Assert.Equal(new byte[] { 0, (byte)From64, 255, 77 }, new[] { Pixel(Canvas, 0, 1), Pixel(Canvas, 4, 1, 1), Pixel(Canvas, 5, 1, 2), Pixel(Canvas, 4, 1, 3) });
            });
        }

        [Fact]
        public void DifferentColorCountCountsTheColours()
        {
            UI(() =>
            {
                // Black for x < 3, then 100, 101, 102, then 100, 99, 98: three colours, which the
                // command reports in a single message box.
                FrmMain Main = MakeMain(MakeImage(9, 6, 3, (x, y, c) => x < 3 ? 0 : x < 6 ? 100 + c : 100 - c));
                Assert.Equal(new[] { "图像中不同的像素个数有:3个." }, Answer(() => Click(Main, "MenuDifferentColorCount_Click")));
            });
        }

        /// <summary>
        /// Noise of sigma 10 on the lower half reads as a variance near 25 (sigma 5 over the whole
        /// image), also when the view is at half size.
        /// </summary>
        [Fact]
        public void EstimateNoiseReportsTheVariance()
        {
            UI(() =>
            {
                // Noise of sigma 10 on rows 24 to 47, with a flat 100 above.
                Func<int, int, int, int> Noise = Noisy();
                FrmMain Main = MakeMain(MakeImage(64, 48, 1, (x, y, c) => y < 24 ? 100 : Noise(x, y, c)));
                CanvasOf(Main).Zoom = 0.5;
                // There must be exactly one message box, and the number after its colon is the
                // estimate.
                string Message = Answer(() => Click(Main, "MenuEstimateNoise_Click")).Single();
                Assert.InRange(float.Parse(Message.Split(':')[1]), 18, 35);
            });
        }

        /// <summary>
        /// A lower half brightening upwards is lit from 90 degrees (tilt), also when the view is at
        /// half size; the slant is an angle.
        /// </summary>
        [Fact]
        public void EstimateTiltAndSlantFindsTheLightSide()
        {
            UI(() =>
            {
                // Rows 0 to 14 are 240. From row 15 the level drops by 12 per row, from 230 to 62
                // at row 29.
                FrmMain Main = MakeMain(MakeImage(40, 30, 3, (x, y, c) => y < 15 ? 240 : 230 - (y - 15) * 12));
                CanvasOf(Main).Zoom = 0.5;
                List<string> Messages = Answer(() => Click(Main, "MenuEstimateTiltAndSlant_Click"));
                // Two message boxes, in order: tilt, then slant, each a number after a colon.
                Assert.Equal(2, Messages.Count);
                Assert.InRange(float.Parse(Messages[0].Split(':')[1]), 89, 91);
                Assert.InRange(float.Parse(Messages[1].Split(':')[1]), 0, 90);
            });
        }

        /// <summary>A 5-pixel-thick bar thins to a line one pixel wide inside it.</summary>
        [Theory]
        [InlineData("MenuThinZhang_Click")]
        [InlineData("MenuThinGuo_Click")]
        public void ThinningLeavesAOnePixelLine(string Handler)
        {
            UI(() =>
            {
                // A bar 24 wide (x 3..26) and 5 thick (y 5..9).
                Func<int, int, bool> Bar = (x, y) => y >= 5 && y < 10 && x >= 3 && x < 27;
                FrmMain Main = MakeMain(MakeImage(30, 15, 1, (x, y, c) => Bar(x, y) ? 255 : 0));
                Click(Main, Handler);
                Canvas Canvas = CanvasOf(Main);
                // Each column may hold at most one white pixel, so the line is one pixel thick.
                for (int x = 0; x < 30; x++)
                    Assert.InRange(Enumerable.Range(0, 15).Count(y => Pixel(Canvas, x, y) == 255), 0, 1);
                // The line keeps between 15 and 30 white pixels, and every non-black pixel must
                // lie inside the bar.
                Assert.InRange(Pixels(Canvas).Count(v => v == 255), 15, 30);
                for (int i = 0; i < 30 * 15; i++)
                    if (Pixel(Canvas, i % 30, i / 30) != 0) Assert.True(Bar(i % 30, i / 30));
            });
        }

        [Fact]
        public void DistanceMapPeaksInTheMiddleOfTheSquare()
        {
            UI(() =>
            {
                // A white 9x9 square from 1 to 9 in an 11x11 black image. Along row 5 the distance
                // to black is 0, 1, ..., 5 at the centre x = 5, then 4. Scaled so that the peak of
                // 5 is 255, each step is 51.
                FrmMain Main = MakeMain(MakeImage(11, 11, 1, (x, y, c) => x > 0 && x < 10 && y > 0 && y < 10 ? 255 : 0));
                Click(Main, "MenuShowEuclideanDistanceMap_Click");
                Canvas Canvas = CanvasOf(Main);
                Assert.Equal(new byte[] { 0, 51, 102, 153, 204, 255, 204 }, Enumerable.Range(0, 7).Select(x => Pixel(Canvas, x, 5)).ToArray());
            });
        }

        /// <summary>A peak of 100 and a pit of 10 on a plateau of 50: only the extremum is marked.</summary>
        [Theory]
        [InlineData("MenuRegionalMax_Click", 2, 2)]
        [InlineData("MenuRegionalMin_Click", 6, 5)]
        public void RegionalExtremumMarksOnlyItsPlateau(string Handler, int X, int Y)
        {
            UI(() =>
            {
                // A plateau of 50 with a single peak of 100 at (2, 2) and a single pit of 10 at
                // (6, 5). Only the extremum's pixel may be marked, and the status must contain
                // Mutual.
                FrmMain Main = MakeMain(MakeImage(9, 8, 1, (x, y, c) => x == 2 && y == 2 ? 100 : x == 6 && y == 5 ? 10 : 50));
                Click(Main, Handler);
                Canvas Canvas = CanvasOf(Main);
                Assert.Equal(255, Pixel(Canvas, X, Y));
                Assert.Equal(1, Pixels(Canvas).Count(v => v != 0));
                Assert.Contains("Mutual", Status(Main));
            });
        }

        [Fact]
        public void FillHoleFillsTheRingButNotTheOutside()
        {
            UI(() =>
            {
                // An 8x8 white square (2..9) with a 4x4 hole (4..7), so 48 white pixels. Filling
                // the hole gives 64 and makes (5, 5) white, while the black outside stays black.
                FrmMain Main = MakeMain(MakeImage(12, 12, 1, (x, y, c) => x >= 2 && x < 10 && y >= 2 && y < 10 && !(x >= 4 && x < 8 && y >= 4 && y < 8) ? 255 : 0));
                Click(Main, "MenuExtendFillHole_Click");
                Assert.Equal(64, Pixels(CanvasOf(Main)).Count(v => v == 255));
                Assert.Equal(255, Pixel(CanvasOf(Main), 5, 5));
            });
        }

        /// <summary>Two overlapping disks erode to their two centres.</summary>
        [Fact]
        public void UltimateErosionLeavesTheDiskCentres()
        {
            UI(() =>
            {
                // Disks of radius 7 (squared radius 49) centred at (12, 10) and (28, 10).
                Func<int, int, int, bool> Disk = (x, y, cx) => (x - cx) * (x - cx) + (y - 10) * (y - 10) <= 49;
                FrmMain Main = MakeMain(MakeImage(41, 21, 1, (x, y, c) => Disk(x, y, 12) || Disk(x, y, 28) ? 255 : 0));
                Click(Main, "MenuUltimateErodedSet_Click");
                Canvas Canvas = CanvasOf(Main);
                // Only two white pixels may remain: the two centres.
                Assert.Equal(2, Pixels(Canvas).Count(v => v == 255));
                Assert.Equal(new byte[] { 255, 255 }, new[] { Pixel(Canvas, 12, 10), Pixel(Canvas, 28, 10) });
            });
        }

        [Fact]
        public void ClearBorderRemovesOnlyWhatTouchesTheBorder()
        {
            UI(() =>
            {
                // A 3x3 block in the top-left corner touches the border and a 3x3 block at 5..7
                // does not. Only the inner 9 pixels, around (6, 6), may survive.
                FrmMain Main = MakeMain(MakeImage(12, 12, 1, (x, y, c) => x < 3 && y < 3 || x >= 5 && x < 8 && y >= 5 && y < 8 ? 255 : 0));
                Click(Main, "MenuExtendClearBorder_Click");
                Assert.Equal(9, Pixels(CanvasOf(Main)).Count(v => v == 255));
                Assert.Equal(255, Pixel(CanvasOf(Main), 6, 6));
            });
        }

        [Fact]
        public void FTMakesARedSquareOnGraySalient()
        {
            UI(() =>
            {
                // A 6x6 square at 7..12 with 255 in the last channel and 0 in the others, on gray
                // 128. The saliency map must be single-channel, 255 at the square's centre and at
                // most 60 at (1, 1).
                FrmMain Main = MakeMain(MakeImage(20, 20, 3, (x, y, c) => x >= 7 && x < 13 && y >= 7 && y < 13 ? (c == 2 ? 255 : 0) : 128));
                Click(Main, "MenuFT_Click");
                Canvas Canvas = CanvasOf(Main);
                Assert.Equal(1, Canvas.Channel);
                Assert.Equal(255, Pixel(Canvas, 10, 10));
                Assert.InRange((int)Pixel(Canvas, 1, 1), 0, 60);
            });
        }

        /// <summary>A vertical step: strong response at it, none far from it.</summary>
        [Theory]
        [InlineData("MenuEdgeBandPass_Click")]
        [InlineData("MenuEdge_Prewitt_Click")]
        [InlineData("edgeRobinsonToolStripMenuItem_Click")]
        [InlineData("MenuEdge_Kirsch_Click")]
        [InlineData("MenuEdge_Frei_Chen_Click")]
        public void EdgeDetectorFindsTheStep(string Handler)
        {
            UI(() =>
            {
                // A vertical step from 20 to 120 at x = 16. In row 3 the middle channel must reach
                // 120 or more somewhere in x = 12..19 and be 0 at both side columns.
                FrmMain Main = MakeMain(MakeImage(32, 6, 3, (x, y, c) => x < 16 ? 20 : 120));
                Click(Main, Handler);
                Canvas Canvas = CanvasOf(Main);
                Assert.InRange(Enumerable.Range(12, 8).Max(x => Pixel(Canvas, x, 3, 1)), 120, 255);
                Assert.Equal(new byte[] { 0, 0 }, new[] { Pixel(Canvas, 0, 3, 1), Pixel(Canvas, 31, 3, 1) });
            });
        }

        /// <summary>Odd rows that differ from their field are rebuilt from the rows around them.</summary>
        [Fact]
        public void DeinterlaceRebuildsTheOddRows()
        {
            UI(() =>
            {
                // Even rows hold y * 20 and odd rows a foreign 200. Rebuilt from their neighbours,
                // row 1 becomes (0 + 40) / 2 = 20, row 3 becomes 60, and so on, giving a straight
                // ramp from 0 to 120.
                FrmMain Main = MakeMain(MakeImage(4, 7, 1, (x, y, c) => y % 2 == 1 ? 200 : y * 20));
                Click(Main, "MenuDeinterlace_Click");
                Assert.Equal(new byte[] { 0, 20, 40, 60, 80, 100, 120 }, Enumerable.Range(0, 7).Select(y => Pixel(CanvasOf(Main), 2, y)).ToArray());
            });
        }

        /// <summary>Five Haar levels of a flat 64x64 image: a 2x2 approximation, zero details (128).</summary>
        [Fact]
        public void WaveletOfAFlatImageHasNoDetail()
        {
            UI(() =>
            {
                // 64 halved five times is 2, so the approximation is a 2x2 block that keeps the
                // flat 77. Every detail coefficient is zero and shows as 128: 4092 pixels in all.
                FrmMain Main = MakeMain(MakeImage(64, 64, 1, (x, y, c) => 77));
                Click(Main, "testToolStripMenuItem_Click");
                Canvas Canvas = CanvasOf(Main);
                Assert.Equal(4, Pixels(Canvas).Count(v => v == 77));
                Assert.Equal(77, Pixel(Canvas, 1, 1));
                Assert.Equal(64 * 64 - 4, Pixels(Canvas).Count(v => v == 128));
            });
        }

        /// <summary>A template a third black, two thirds at 200 (across its whole width).</summary>
        [Fact]
        public void HistgramMatchingFollowsTheTemplate()
        {
            UI(() =>
            {
                // The template is black for x < 10 of its 30 columns and 200 elsewhere, so a third
                // is 0 and two thirds are 200.
                string File = Saved(MakeImage(30, 10, 3, (x, y, c) => x < 10 ? 0 : 200));
                try
                {
                    FrmMain Main = MakeMain(MakeImage(12, 12, 3, (x, y, c) => (x * 12 + y) % 90));
                    // Answer types File into the file dialog the command opens.
                    Answer(() => Click(Main, "MenuHistGramMatching_Click"), File);
                    byte[] All = Pixels(CanvasOf(Main));
                    // The source's 144 pixels may take only 0 or 200, with 60 to 70 percent of
                    // them at 200.
                    Assert.InRange(All.Count(v => v == 200) / (double)All.Length, 0.6, 0.7);
                    Assert.All(All, v => Assert.True(v == 0 || v == 200));
                }
                finally { System.IO.File.Delete(File); }
            });
        }

        /// <summary>A colour template gives each channel its own histogram: B 0, G 100, R 200.</summary>
        [Fact]
        public void HistgramMatchingFollowsEachChannelOfTheTemplate()
        {
            UI(() =>
            {
                // Channel c of the template is c * 100 everywhere.
                string File = Saved(MakeImage(30, 10, 3, (x, y, c) => c * 100));
                try
                {
                    FrmMain Main = MakeMain(MakeImage(12, 12, 3, (x, y, c) => (x * 12 + y) % 90));
                    Answer(() => Click(Main, "MenuHistGramMatching_Click"), File);
                    Canvas Canvas = CanvasOf(Main);
                    for (int c = 0; c < 3; c++)
                        Assert.All(Enumerable.Range(0, 144), i => Assert.Equal(c * 100, Pixel(Canvas, i % 12, i / 12, c)));
                }
                finally { System.IO.File.Delete(File); }
            });
        }

        /// <summary>An inverting 512x512 Hald table inverts the image.</summary>
        [Fact]
        public void Lut2DAppliesTheHaldTable()
        {
            UI(() =>
            {
                // 512 * 512 is 64 cubed entries. The index y * 512 + x is split into base-64
                // digits: /4096 for channel 0, /64 for channel 1 and the last digit for channel 2.
                // Each digit d is stored inverted as 255 - d * 255 / 63, so pixel (0, 0) is 255 in
                // all three channels.
                string File = Saved(MakeImage(512, 512, 3, (x, y, c) => 255 - (y * 512 + x) / new[] { 4096, 64, 1 }[c] % 64 * 255 / 63));
                try
                {
                    FrmMain Main = MakeMain(MakeImage(8, 4, 3, (x, y, c) => x * 30 + c * 10));
                    byte[] Before = Pixels(CanvasOf(Main));
                    Answer(() => Click(Main, "MenuLut2D_Click"), File);
                    // Pixel by pixel, the old and new bytes must sum to 255 give or take 1, which
                    // is inversion allowing one level of rounding.
                    Assert.All(Before.Zip(Pixels(CanvasOf(Main)), (a, b) => a + b), v => Assert.InRange(v, 254, 256));
                }
                finally { System.IO.File.Delete(File); }
            });
        }

        /// <summary>The mark goes into the spectrum: the picture barely changes (PSNR over 30 dB).</summary>
        [Fact]
        public void BlindWaterMarkIsInvisible()
        {
            UI(() =>
            {
                // The mark: a black rectangle on a white 20x10 image.
                string File = Saved(MakeImage(20, 10, 1, (x, y, c) => x > 4 && x < 15 && y > 2 && y < 8 ? 0 : 255));
                try
                {
                    // A smooth sine pattern, shifted per channel.
                    FrmMain Main = MakeMain(MakeImage(64, 48, 3, (x, y, c) => 100 + (int)(50 * Math.Sin(x / 5.0 + c))));
                    byte[] Before = Pixels(CanvasOf(Main));
                    // The command must report completion in exactly one message box.
                    Assert.Equal(new[] { "水印添加完成，请点击频谱图显示隐藏的水印." }, Answer(() => Click(Main, "MenuAddBlindWaterMark_Click"), File));
                    double MSE = Before.Zip(Pixels(CanvasOf(Main)), (a, b) => (a - b) * (a - b)).Average();
                    // The PSNR, 10 log10(255^2 / MSE) over all bytes, must lie between 30 and 60
                    // dB.
                    Assert.InRange(10 * Math.Log10(255 * 255 / MSE), 30, 60);
                }
                finally { System.IO.File.Delete(File); }
            });
        }

        // ---- branches the jobs rest on ----

        /// <summary>Cancelling the file dialog (or a Lut that is not 512x512) leaves the image.</summary>
        [Theory]
        [InlineData("MenuHistGramMatching_Click", false)]
        [InlineData("MenuLut2D_Click", false)]
        [InlineData("MenuAddBlindWaterMark_Click", false)]
        [InlineData("MenuLut2D_Click", true)]
        public void SecondImageCommandLeavesTheImageWhenRefused(string Handler, bool SmallLut)
        {
            UI(() =>
            {
                // File stays null for the cancelled rows, which makes Answer press Cancel. For
                // SmallLut a 64x64 table is offered, which Lut2D must refuse with one message.
                string File = SmallLut ? Saved(MakeImage(64, 64, 3, (x, y, c) => 0)) : null;
                try
                {
                    FrmMain Main = MakeMain(MakeImage(8, 4, 3, (x, y, c) => x * 30 + c));
                    byte[] Before = Pixels(CanvasOf(Main));
                    List<string> Messages = Answer(() => Click(Main, Handler), File);
                    // Either way the canvas bytes must be unchanged.
                    Assert.Equal(Before, Pixels(CanvasOf(Main)));
                    Assert.Equal(SmallLut ? 1 : 0, Messages.Count);
                }
                finally { if (File != null) System.IO.File.Delete(File); }
            });
        }

        /// <summary>A file that is no image is refused with a message; the canvas stays, no image stays none.</summary>
        [Theory]
        [InlineData("MenuHistGramMatching_Click", true)]
        [InlineData("MenuHistGramMatching_Click", false)]
        [InlineData("MenuLut2D_Click", true)]
        [InlineData("MenuAddBlindWaterMark_Click", true)]
        [InlineData("MenuLoad_Click", true)]
        public void FileThatIsNoImageIsRefused(string Handler, bool Loaded)
        {
            UI(() =>
            {
                // A temp file holding text, which no image loader can read.
                string File = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllText(File, "no image");
                try
                {
                    // Loaded false gives a main form with no image.
                    FrmMain Main = MakeMain(Loaded ? MakeImage(8, 4, 3, (x, y, c) => x * 30 + c) : null);
                    byte[] Before = Loaded ? Pixels(CanvasOf(Main)) : null;
                    List<string> Messages = Answer(() => Click(Main, Handler), File);
                    if (!Loaded) Assert.Null(CanvasOf(Main).Image);
                    else Assert.Equal(Before, Pixels(CanvasOf(Main)));
                    // With an image loaded there must be one message naming the file; without one,
                    // no message at all.
                    Assert.Equal(Loaded ? new[] { "无法打开图像: " + File } : new string[0], Messages);
                }
                finally { System.IO.File.Delete(File); }
            });
        }

        /// <summary>
        /// The menus gate the binary and gray-only jobs: thinning needs a binary gray image, the
        /// regional / fill / clear-border items and the noise estimate a gray one, FT a colour one.
        /// </summary>
        [Theory]
        [InlineData(1, true)]
        [InlineData(1, false)]
        [InlineData(3, true)]
        public void MenusFollowTheImageKind(int Channel, bool Binary)
        {
            UI(() =>
            {
                // Binary images are 0 left of x = 4 and 255 right of it; the others are a ramp of
                // x * 30.
                FrmMain Main = MakeMain(MakeImage(8, 8, Channel, (x, y, c) => Binary ? (x < 4 ? 0 : 255) : x * 30));
                Func<string, bool> Enabled = Name => Get<ToolStripMenuItem>(Main, Name).Enabled;
                // Runs each drop-down and click handler by name, so the items recompute Enabled
                // for the current image.
                foreach (string Opened in new[] { "MenuBinary_DropDownOpened", "MenuProcessing_DropDownOpened", "MenuFeature_DropDownOpened",
                    "morphologicalToolStripMenuItem_DropDownOpening", "MenuImageInfo_Click", "MenuSalientRegionDetection_DropDownOpened" })
                    Click(Main, Opened);
                Assert.Equal(Channel == 1, Enabled("MenuProcessing") && Enabled("MenuFeature"));
                // The thinning and distance-map items also need a binary image; this is checked
                // only on gray images.
                if (Channel == 1) Assert.Equal(Binary, Enabled("MenuThinZhang") && Enabled("MenuThinGuo") && Enabled("MenuShowEuclideanDistanceMap"));
                Assert.Equal(Channel == 1, Enabled("MenuRegionalMax") && Enabled("MenuExtendFillHole") && Enabled("MenuEstimateNoise"));
                Assert.Equal(Channel != 1, Enabled("MenuFT"));
            });
        }

        /// <summary>
        /// Commands run by EmptyCanvasReturnsQuietly below. The field is already TheoryData, so
        /// MemberData uses it directly.
        /// </summary>
        public static readonly TheoryData<string> Handlers = new TheoryData<string>
        {
            "MenuFlipTopBottom_Click", "MenuAutoGammaCorrection_Click", "MenuWhiteNoise_Click",
            "MenuUnderWaterImageEnhancement_Click", "MenuTextureRemoval_Click", "MenuDevignetting_Click",
            "MenuSqrtImage_Click", "MenuLogImage_Click", "MenuDifferentColorCount_Click", "MenuEstimateNoise_Click",
            "MenuEstimateTiltAndSlant_Click", "MenuThinZhang_Click", "MenuThinGuo_Click", "MenuShowEuclideanDistanceMap_Click",
            "MenuRegionalMax_Click", "MenuRegionalMin_Click", "MenuExtendFillHole_Click", "MenuUltimateErodedSet_Click",
            "MenuExtendClearBorder_Click", "MenuFT_Click", "MenuEdgeBandPass_Click", "MenuEdge_Prewitt_Click",
            "edgeRobinsonToolStripMenuItem_Click", "MenuEdge_Kirsch_Click", "MenuEdge_Frei_Chen_Click", "MenuDeinterlace_Click",
            "testToolStripMenuItem_Click", "MenuLut2D_Click", "MenuAddBlindWaterMark_Click",
            "MenuContrastPreservingDecolorization_Click", "MenuHqnx_Click"
        };

        [Theory]
        [MemberData(nameof(Handlers))]
        public void EmptyCanvasReturnsQuietly(string Handler)
        {
            UI(() =>
            {
                FrmMain Main = MakeMain();
                // With no image, no dialog may open and the canvas must still have none.
                Assert.Null(Modal(() => Click(Main, Handler), null, DialogResult.Cancel));
                Assert.Null(CanvasOf(Main).Image);
            });
        }
    }
}
