using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static Demo.Tests.TestUtil;

namespace Demo.Tests
{
    /// <summary>
    /// The Cancel button of every dialog class, each opened through one of its menu handlers: under
    /// Mono the button closes the dialog (FormClosing) before its Click runs, and either way the
    /// canvas must show the image the dialog opened with.
    /// </summary>
    public class CancelButtonTests
    {
        // 480 x 360: even an 8-bit copy is over 128 KB, so a freed copy is given back to the system.
        private const int W = 480, H = 360;

        // Dark on the left to bright on the right, with a fine texture; the 32-bit image is opaque in a band.
        private static int Texture(int X, int Y, int C) => C == 3 ? (X > 60 && X < 400 ? 255 : 0) : X * 200 / W + (X * 37 + Y * 11 + C * 70 + X * Y % 17 * 5) % 50;

        [Theory]
        [InlineData("MenuBandPassFilter_Click", 3)]
        [InlineData("MenuBinaryInfo_Click", 1)]
        [InlineData("MenuGaussBlur_Click", 3)]
        [InlineData("MenuDynamicThreshold_Click", 1)]
        [InlineData("MenuEdgeCanny_Click", 3)]
        [InlineData("MenuLayerStyle_Click", 4)]
        [InlineData("MenuLawsTextureFilter_Click", 1)]
        [InlineData("MenuGlobalBinary_Click", 3)]
        [InlineData("MenuGuideFilter_Click", 3)]
        [InlineData("MenuHazeRemovalBasedOnDarkChannelPrior_Click", 3)]
        [InlineData("MenuHomomorphicFiltering_Click", 3)]
        [InlineData("MenuHMax_Click", 1)]
        [InlineData("MenuIM_LaplacePyramidFusion_Click", 3)]
        [InlineData("MenuNiblackAdaptiveThreshold_Click", 1)]
        [InlineData("MenuMosaic_Click", 3)]
        [InlineData("MenuSubImage_Click", 3)]
        [InlineData("MenuEasySharpen_Click", 3)]
        [InlineData("MenuRotate_Click", 3)]
        [InlineData("MenuShadowAndHighlight_Click", 3)]
        [InlineData("MenuUnsharpMask_Click", 3)]
        [InlineData("MenuVarLocalThresholding_Click", 1)]
        [InlineData("MenuSeparableBilateralFilter_Click", 3)]
        public void CancelButtonRestoresTheOriginal(string Handler, int Channel)
        {
            string Second = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bmp");
            using (var Bmp = MakeImage(W, H, Channel, (X, Y, C) => 255 - Texture(X, Y, C))) Bmp.Save(Second, ImageFormat.Bmp);
            try
            {
                UI(() =>
                {
                    FrmMain Main = MakeMain(MakeImage(W, H, Channel, Texture));
                    byte[] Before = Pixels(CanvasOf(Main)), Preview = null;
                    Form Shown = Modal(() => Click(Main, Handler), Dialog =>
                    {
                        if (Dialog is MultImageDialog)
                        {
                            Get<TextBox>(Dialog, "TxtFeature").Text = Second;
                            Call(Dialog, "UpdateCanvas");
                        }
                        if (Dialog is LaplacePyramidFusionDialog) Call(Dialog, "OpenImage", Second, false);
                        Preview = Pixels(CanvasOf(Main));
                        Get<Button>(Dialog, Dialog is FrmLayerStyle ? "CmdCancel" : "btnCancel").PerformClick();
                    }, DialogResult.None);
                    // BinaryInfoDialog only counts; every other dialog shows its preview.
                    if (!(Shown is BinaryInfoDialog)) Assert.NotEqual(Before, Preview);
                    Assert.Equal(W, CanvasOf(Main).Image.Width);
                    Assert.Equal(Before, Pixels(CanvasOf(Main)));
                });
            }
            finally
            {
                File.Delete(Second);
            }
        }
    }
}
