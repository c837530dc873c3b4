/*
 * Checks each dialog's result by running its menu handler on a small image made in the test.
 * RunMenu builds the main window on the WinForms thread, clicks the handler and lets Modal change
 * the open dialog before keeping the result with OK. It then hands back the canvas, and the checks
 * read that canvas in a second UI call. The fusion tests write their second image and mask to
 * temporary BMP files, load them through the dialog's OpenImage, and delete the files once the
 * dialog has closed. The Cancel theory checks that the preview changed the canvas while the dialog
 * was open and that Cancel puts the original pixels back.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Demo.Tests.TestUtil;

namespace Demo.Tests
{
    /// <summary>
    /// RotateDialog, WeightedMedianBlurDialog (separable bilateral, domain transform),
    /// LocalBinaryDialog (Niblack, Wellner), LaplacePyramidFusionDialog and EdgeCannyDialog, each
    /// opened by its FrmMain menu handler and kept with OK.
    /// </summary>
    public class RotateFusionAndCannyTests
    {
        /// <summary>
        /// Opens the handler's dialog on Image, runs WhileOpen on it after its first preview, keeps
        /// the result (OK) and returns the canvas.
        /// </summary>
        private static Canvas RunMenu(string Handler, System.Drawing.Bitmap Image, Action<Form> WhileOpen = null)
        {
            // Set inside the lambda; UI waits until the lambda has finished, so the value is ready
            // on return.
            Canvas Result = null;
            UI(() =>
            {
                FrmMain Main = MakeMain(Image);
                // Modal returns null when the handler returned without showing a dialog, so this
                // fails on a handler that opens nothing.
                Assert.NotNull(Modal(() => Click(Main, Handler), WhileOpen));
                Result = CanvasOf(Main);
            });
            return Result;
        }

        [Fact]
        public void Rotate90MovesTheMarkedPixel()
        {
            // 24-bit 32 x 24, one red pixel at (2, 5); turned 90 degrees clockwise it is at (24 - 1 - 5, 2).
            Canvas Result = RunMenu("MenuRotate_Click", MakeImage(32, 24, 3, (X, Y, C) => X == 2 && Y == 5 && C == 2 ? 255 : 20),
                Dialog => Get<NumericUpDown>(Dialog, "AngleUpDown").Value = 90);
            UI(() =>
            {
                // A 90 degree turn swaps the sides: 32 x 24 becomes 24 wide and 32 high.
                Assert.Equal(24, Result.Image.Width);
                Assert.Equal(32, Result.Image.Height);
                // Traced: (24 - 1 - 5, 2) = (18, 2), and byte 2 is R in the B, G, R memory order.
                Assert.Equal(255, Pixel(Result, 18, 2, 2));
                // Every other byte is 20, so exactly one 255 means the red pixel was moved whole
                // and not spread over its neighbours.
                Assert.Equal(1, Pixels(Result).Count(V => V == 255));
            });
        }

        [Theory]
        [InlineData("MenuSeparableBilateralFilter_Click")]
        [InlineData("MenuDomainTransformFilter_Click")]
        public void SmoothsNoiseButKeepsTheStep(string Handler)
        {
            // Gray 32 x 16: 60 left of x = 16, 190 from there, with +-15 noise.
            Func<int, int, int> Noise = (X, Y) => (X * 7 + Y * 13) % 5 * 15 / 2 - 15;
            // Noise traced: (X * 7 + Y * 13) % 5 is 0..4, and * 15 / 2 - 15 turns that into -15,
            // -8, 0, 7 or 15.
            Canvas Result = RunMenu(Handler, MakeImage(32, 16, 1, (X, Y, C) => (X < 16 ? 60 : 190) + Noise(X, Y)));
            UI(() =>
            {
                // Population standard deviation over a 10-column band and all 16 rows starting at
                // From; bands 2..11 and 20..29 stay clear of the step at 16.
                double Spread(int From)
                {
                    double[] V = (from Y in Enumerable.Range(0, 16) from X in Enumerable.Range(From, 10) select (double)Pixel(Result, X, Y)).ToArray();
                    return Math.Sqrt(V.Average(A => (A - V.Average()) * (A - V.Average())));
                }
                Assert.True(Spread(2) < 4 && Spread(20) < 4, "noise left");
                // Columns 14 and 17 lie next to the step, and the clean levels there are 60 and
                // 190; these bounds fail if the edge has been smeared.
                Assert.True(Pixel(Result, 14, 8) < 90 && Pixel(Result, 17, 8) > 160, "step blurred");
            });
        }

        [Theory]
        [InlineData("MenuNiblackAdaptiveThreshold_Click")]
        [InlineData("MenuWellnerAdaptiveThreshold_Click")]
        public void LocalBinaryMarksOnlyTheDarkDots(string Handler)
        {
            // Gray 32 x 24 at 200 with 2 x 2 dots of 50 at (8, 8) and (20, 14).
            Func<int, int, bool> Dot = (X, Y) => (X / 2 == 4 && Y / 2 == 4) || (X / 2 == 10 && Y / 2 == 7);
            // Traced: X / 2 == 4 gives columns 8 and 9, and Y / 2 == 7 gives rows 14 and 15, so
            // each dot covers four pixels.
            Canvas Result = RunMenu(Handler, MakeImage(32, 24, 1, (X, Y, C) => Dot(X, Y) ? 50 : 200));
            UI(() =>
            {
                // Every pixel is checked, so the flat background must come out as 255 everywhere
                // and not only near the dots.
                for (int Y = 0; Y < 24; Y++)
                    for (int X = 0; X < 32; X++)
                        Assert.Equal(Dot(X, Y) ? 0 : 255, Pixel(Result, X, Y));
            });
        }

        [Fact]
        public void CannyGivesTheSquaresOutline()
        {
            // Gray (the menu offers Canny for gray only) 32 x 32, black with a white square 10..21.
            Canvas Result = RunMenu("MenuEdgeCanny_Click", MakeImage(32, 32, 1, (X, Y, C) => X >= 10 && X < 22 && Y >= 10 && Y < 22 ? 255 : 0));
            UI(() =>
            {
                // Canny output has to be binary; any value other than 0 or 255 fails.
                Assert.All(Pixels(Result), V => Assert.True(V == 0 || V == 255));
                // (16, 16) is inside the flat square and (3, 3) is in the flat background, so
                // neither may be marked.
                Assert.Equal(0, Pixel(Result, 16, 16));
                Assert.Equal(0, Pixel(Result, 3, 3));
                // The left border sits between columns 9 and 10 and the bottom border between rows
                // 21 and 22; a window of four pixels accepts the edge on either side of each.
                Assert.Contains((byte)255, Enumerable.Range(8, 4).Select(X => Pixel(Result, X, 16)));
                Assert.Contains((byte)255, Enumerable.Range(20, 4).Select(Y => Pixel(Result, 16, Y)));
            });
        }

        /// <summary>Writes a 24-bit 32 x 24 image to a temporary BMP file.</summary>
        private static string SaveImage(Func<int, int, int, int> Pixel)
        {
            // A new GUID for each file keeps the names of concurrent or repeated runs apart.
            string Name = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
            using (var Bmp = MakeImage(32, 24, 3, Pixel)) Bmp.Save(Name, ImageFormat.Bmp);
            return Name;
        }

        [Fact]
        public void FusionWithItselfGivesItself()
        {
            // Each channel gets its own values, which wrap modulo 256.
            Func<int, int, int, int> Pattern = (X, Y, C) => (X * 37 + Y * 11 + C * 60) % 256;
            string Second = SaveImage(Pattern);
            Canvas Result = RunMenu("MenuIM_LaplacePyramidFusion_Click", MakeImage(32, 24, 3, Pattern),
                Dialog => Call(Dialog, "OpenImage", Second, false));
            // The dialog has closed by now, so the file can be removed.
            File.Delete(Second);
            byte[] Got = null, Want = null;
            // The reference canvas is built from the same pattern so that its bytes are laid out
            // like the result.
            UI(() => { Got = Pixels(Result); Want = Pixels(MakeCanvas(32, 24, 3, Pattern)); });
            // A difference of up to 1 per byte is accepted.
            Assert.True(Got.Zip(Want, (A, B) => Math.Abs(A - B)).Max() <= 1);
        }

        [Fact]
        public void FusionWithMaskShowsEachImageWhereTheMaskSays()
        {
            // The canvas is 200, the second image 0; the mask is white left of x = 16.
            string Second = SaveImage((X, Y, C) => 0), Mask = SaveImage((X, Y, C) => X < 16 ? 255 : 0);
            Canvas Result = RunMenu("MenuLaplacePyramidFusionWithMask_Click", MakeImage(32, 24, 3, (X, Y, C) => 200), Dialog =>
            {
                Call(Dialog, "OpenImage", Second, false);
                Call(Dialog, "OpenImage", Mask, true);
            });
            File.Delete(Second);
            File.Delete(Mask);
            UI(() =>
            {
                // Columns 1 and 30 lie far from the mask edge at 16, and the bounds leave room for
                // blending.
                Assert.True(Pixel(Result, 1, 12) > 180, "left keeps the canvas");
                Assert.True(Pixel(Result, 30, 12) < 20, "right shows the second image");
            });
        }

        [Theory]
        [InlineData("MenuRotate_Click")]
        [InlineData("MenuSeparableBilateralFilter_Click")]
        [InlineData("MenuDomainTransformFilter_Click")]
        [InlineData("MenuNiblackAdaptiveThreshold_Click")]
        [InlineData("MenuWellnerAdaptiveThreshold_Click")]
        [InlineData("MenuEdgeCanny_Click")]
        public void CancelRestoresTheOriginal(string Handler)
        {
            UI(() =>
            {
                // A dark square on a varying background of 150..209 gives every filter something
                // to change.
                FrmMain Main = MakeMain(MakeImage(32, 24, 1, (X, Y, C) => X >= 8 && X < 16 && Y >= 8 && Y < 16 ? 40 : 150 + (X * 5 + Y * 3) % 60));
                byte[] Before = Pixels(CanvasOf(Main));
                // The NotEqual check shows that a preview was applied, so the later equality
                // really tests the restore.
                Modal(() => Click(Main, Handler), Dialog => Assert.NotEqual(Before, Pixels(CanvasOf(Main))), DialogResult.Cancel);
                // Catches a Cancel on Rotate that leaves the rotated size behind.
                Assert.Equal(32, CanvasOf(Main).Image.Width);
                Assert.Equal(Before, Pixels(CanvasOf(Main)));
            });
        }
    }
}
