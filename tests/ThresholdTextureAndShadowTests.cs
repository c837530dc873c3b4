using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Demo.Tests.TestUtil;

namespace Demo.Tests
{
    /// <summary>
    /// FrmMiscDialog (Laws texture), DynamicThresholdDialog, VarLocalThresholdDialog and
    /// ShadowAndHighlightDialog, each opened by its FrmMain menu handler with the dialog's defaults.
    /// </summary>
    public class ThresholdTextureAndShadowTests
    {
        // Gray 16 x 16, flat 50 with one bright pixel at (8, 8).
        private static int Spot(int X, int Y, int C) => X == 8 && Y == 8 ? 200 : 50;

        /// <summary>Opens the menu handler's dialog on Image, keeps (OK) its preview and returns the canvas.</summary>
        private static Canvas RunMenu(string Handler, System.Drawing.Bitmap Image)
        {
            Canvas Result = null;
            UI(() =>
            {
                FrmMain Main = MakeMain(Image);
                Assert.NotNull(Modal(() => Click(Main, Handler), null));
                Result = CanvasOf(Main);
            });
            return Result;
        }

        [Theory]
        [InlineData("MenuDynamicThreshold_Click")]
        [InlineData("MenuVarLocalThresholding_Click")]
        public void ThresholdsMarkOnlyTheBrightSpot(string Handler)
        {
            Canvas Result = RunMenu(Handler, MakeImage(16, 16, 1, Spot));
            byte[] All = null;
            UI(() => All = Pixels(Result));
            Assert.Equal(255, All[8 * 16 + 8]);
            Assert.Equal(1, All.Count(V => V == 255));
            Assert.All(All, V => Assert.True(V == 0 || V == 255));
        }

        [Fact]
        public void LawsEnergyIsZeroOnFlatPartAndFullAtEdge()
        {
            // 24-bit 48 x 16: flat 100 left of x = 40, 200 from there; the default L5 x E5 mask finds
            // vertical edges, and the flat part further than the windows reach has no texture.
            Canvas Result = RunMenu("MenuLawsTextureFilter_Click", MakeImage(48, 16, 3, (X, Y, C) => X < 40 ? 100 : 200));
            UI(() =>
            {
                for (int X = 0; X < 20; X++) Assert.Equal(0, Pixel(Result, X, 8, 1));
                Assert.Equal(255, Enumerable.Range(36, 8).Max(X => Pixel(Result, X, 8, 1)));
            });
        }

        [Fact]
        public void ShadowLiftRaisesDarkPixelsInOrder()
        {
            Canvas Result = RunMenu("MenuShadowAndHighlight_Click", MakeImage(16, 16, 1, (X, Y, C) => 10 + 3 * X));
            UI(() =>
            {
                for (int X = 0; X < 16; X++) Assert.True(Pixel(Result, X, 8) > 10 + 3 * X);
                for (int X = 1; X < 16; X++) Assert.True(Pixel(Result, X, 8) >= Pixel(Result, X - 1, 8));
            });
        }

        [Theory]
        [InlineData("MenuLawsTextureFilter_Click")]
        [InlineData("MenuDynamicThreshold_Click")]
        [InlineData("MenuVarLocalThresholding_Click")]
        [InlineData("MenuShadowAndHighlight_Click")]
        public void CancelRestoresTheOriginal(string Handler)
        {
            UI(() =>
            {
                FrmMain Main = MakeMain(MakeImage(16, 16, 1, (X, Y, C) => X == 8 && Y == 8 ? 220 : 20 + 2 * X));
                byte[] Before = Pixels(CanvasOf(Main));
                Modal(() => Click(Main, Handler), Dialog => Assert.NotEqual(Before, Pixels(CanvasOf(Main))), DialogResult.Cancel);
                Assert.Equal(Before, Pixels(CanvasOf(Main)));
            });
        }
    }
}
