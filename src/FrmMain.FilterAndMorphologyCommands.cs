/*
 * Menu handlers of the main form that apply image operations to the picture held by MainCanvas.
 * Most handlers check that an image is loaded and then open a modal dialog, passing it MainCanvas,
 * the TimeUse label and a title. The others call a native IM_ routine on the canvas pixel buffer
 * themselves, time the call, write the result to TimeUse and call MainCanvas.Refresh so the
 * changed buffer is redrawn. Several of these first copy the buffer to unmanaged memory so the
 * result can be compared with the original through IM_GetPSNR, IM_GetSumSquareError and
 * IM_GetMutualInfo, and then free the copy. The morphology drop-down enables its items only while
 * MainCanvas.Channel is 1.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Reshapes the canvas histograms toward those of a second image the user picks. The
        /// template is read with ReadBitmapFile and its per-channel histograms are counted from its
        /// locked bits. IM_HistgramMatching then rewrites the canvas buffer in place using those
        /// histograms. PSNR and sum-square error against a snapshot of the original are shown
        /// together with the timing.
        /// </summary>
        unsafe void MenuHistGramMatching_Click(object sender, EventArgs e)
        {
            // With no canvas image there is no buffer to match, so not even the file dialog is
            // shown.
            if (MainCanvas.Image == null) return;
            OpenFileDialog Dlg = new OpenFileDialog();
            // The first filter entry, *.*, is the default, so any file can be picked; a null
            // result from ReadBitmapFile ends the handler just below.
            Dlg.Filter = "All files(*.*) |*.*|Bitmap files (*.Bitmap)|*.Bmp|Jpeg files (*.jpg)|*.jpg|Png files (*.png)|*.png";
            if (System.Windows.Forms.DialogResult.OK == Dlg.ShowDialog())
            {
                Bitmap Img = ReadBitmapFile(Dlg.FileName);
                // This early return leaves the canvas untouched and skips the Dispose and Refresh
                // at the end of the method.
                if (Img == null) return;
                // The template must share the canvas pixel format so that its histograms have the
                // same channel layout as the canvas. When the formats differ, the template is only
                // disposed and the canvas is refreshed unchanged.
                if (Img.PixelFormat == MainCanvas.Image.PixelFormat)
                {   //图像输入格式要匹配
                    //保存原图用于比较
                    byte* pOriData = (byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
                    // The snapshot spans Height * Stride bytes, so row padding is included. A
                    // 101-pixel-wide 24-bit image has a stride of 304 (303 rounded up to a
                    // multiple of 4), which gives 30,400 bytes for 100 rows. The copy must be
                    // taken before the in-place matching overwrites the buffer.
                    CopyMemory(pOriData, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

                    // The template stays locked until the end of this branch, and the counting
                    // loops read its rows directly through Scan0 and Stride.
                    BitmapData rBmpData = Img.LockBits(new Rectangle(0, 0, Img.Width, Img.Height), ImageLockMode.ReadWrite, Img.PixelFormat);   //模板图像数据
                    
                    // Each histogram is 256 ints, one bin per byte value: sizeof(int) << 8 = 4 *
                    // 256 = 1024 bytes.
                    int* nHistR = (int*)Marshal.AllocHGlobal((sizeof(int) << 8));
                    int* nHistG = (int*)Marshal.AllocHGlobal((sizeof(int) << 8));
                    int* nHistB = (int*)Marshal.AllocHGlobal((sizeof(int) << 8));
                    // AllocHGlobal does not zero its memory, so every bin is cleared before
                    // counting starts.
                    for (int i = 0; i < 256; i++)
                        nHistR[i] = nHistG[i] = nHistB[i] = 0;
                    // For an 8-bit template only the B histogram (the first, which an 8-bit
                    // canvas uses) is filled, and G and R stay all zero.
                    if (Img.PixelFormat == PixelFormat.Format8bppIndexed)
                    {   //计算直方图
                        // Rows are addressed with Stride rather than Width, so the padding bytes
                        // at the end of each row are never counted.
                        for (int k = 0; k < rBmpData.Height; k++)
                        {
                            byte* pData = ((byte*)rBmpData.Scan0) + k * rBmpData.Stride;
                            for (int i = 0; i < rBmpData.Width; i++)
                            {
                                nHistB[pData[i]]++;
                            }
                        }
                    }
                    else
                    {   //计算直方图
                        // Bytes per pixel come from the bit depth: 24-bit gives 3 and 32-bit gives
                        // 4.
                        int Bpp = System.Drawing.Image.GetPixelFormatSize(Img.PixelFormat) / 8;
                        for (int k = 0; k < rBmpData.Height; k++)
                        {
                            byte* pData = ((byte*)rBmpData.Scan0) + k * rBmpData.Stride;
                            // Walks every byte in the pixel area of the row, and i % Bpp gives the
                            // byte's position within its pixel. For 24-bit, i = 5 gives 5 % 3 = 2
                            // and the byte is counted as R. For 32-bit, i = 7 gives 7 % 4 = 3 and
                            // the next line skips it.
                            for (int i = 0; i < rBmpData.Width * Bpp; i++)
                            {
                                if (i % Bpp == 3) continue;     // 32位图的Alpha不计入
                                // Each byte is counted into its own channel's histogram, in
                                // memory order B, G, R.
                                if (i % Bpp == 0) nHistB[pData[i]]++;
                                else if (i % Bpp == 1) nHistG[pData[i]]++;
                                else nHistR[pData[i]]++;
                            }
                        }
                    }

                    {   //执行直方图匹配
                        // The timing brackets only the matching call, not the histogram counting
                        // or the quality measures.
                        long uiFrequency = 0;
                        long uiFrom = 0, uiTo = 0;
                        QueryPerformanceFrequency(ref uiFrequency);
                        QueryPerformanceCounter(ref uiFrom);

                        // The same pointer is passed as source and destination, so the canvas is
                        // matched in place. The histograms are passed in B, G, R order, the same
                        // order in which they were filled.
                        IM_HistgramMatching(MainCanvas.ImageData, MainCanvas.ImageData,
                            MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, nHistB, nHistG, nHistR);

                        QueryPerformanceCounter(ref uiTo);

                        float PSNR = 0, MSE = 0;
                        // Both measures compare the snapshot with the matched buffer using the
                        // same width, height and stride. The value from IM_GetSumSquareError is
                        // shown under the label MSE.
                        IM_GetPSNR(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
                        IM_GetSumSquareError(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MSE);

                        // Ticks are converted to milliseconds. With a frequency of 10,000,000 and
                        // a difference of 52,345 ticks, 52,345,000 / 10,000,000 = 5.2345, which is
                        // rounded to 5.23 ms.
                        TimeUse.Text = "计算用时: " + Math.Round((double)((uiTo - uiFrom) * 1000) / uiFrequency, 2) + "ms/  PSNR: " + PSNR + "/  MSE:" + MSE;
                        // The snapshot is released as soon as both measures are computed, because
                        // nothing after this point reads it.
                        Marshal.FreeHGlobal((IntPtr)pOriData);
                    }

                    MainCanvas.Refresh();
                    // The histograms and the template lock are released only here, after the
                    // matching call has finished reading them.
                    Marshal.FreeHGlobal((IntPtr)nHistR);
                    Marshal.FreeHGlobal((IntPtr)nHistG);
                    Marshal.FreeHGlobal((IntPtr)nHistB);
                    Img.UnlockBits(rBmpData);
                }
                // The template is disposed whether or not the formats matched.
                Img.Dispose();
                MainCanvas.Refresh();
            }
        }

        /// <summary>
        /// Runs IM_AutoTextureRemoval in place on the canvas buffer and shows how long it took. An
        /// 8-bit bitmap with a gray palette is also created and locked for the run, then unlocked
        /// and disposed; the native call is passed only the canvas buffer.
        /// </summary>
        unsafe void MenuTextureRemoval_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            Bitmap GRAY = new Bitmap(MainCanvas.Image.Width, MainCanvas.Image.Height, PixelFormat.Format8bppIndexed);
            ColorPalette Pal = GRAY.Palette;
            // Palette index i maps to the gray (i, i, i), so each of the 256 entries of the 8-bit
            // palette shows its own value as a brightness.
            for (int i = 0; i < Pal.Entries.Length; i++)
            {
                Pal.Entries[i] = Color.FromArgb(255, i, i, i);
            }
            // Image.Palette returns a copy, so the edited entries take effect only when the
            // palette is assigned back.
            GRAY.Palette = Pal;    //改变调色板

            long uiFrequency = 0;
            long uiFrom = 0, uiTo = 0;
            QueryPerformanceFrequency(ref uiFrequency);
            // The counter starts before LockBits, so the reported time also includes locking the
            // gray bitmap.
            QueryPerformanceCounter(ref uiFrom);

            BitmapData rOutData = GRAY.LockBits(new Rectangle(0, 0, GRAY.Width, GRAY.Height), ImageLockMode.ReadWrite, GRAY.PixelFormat); //输出图像数据
            // This routine takes IntPtr arguments, so the canvas pointer is cast. Source and
            // destination are the same buffer.
            IM_AutoTextureRemoval((IntPtr)MainCanvas.ImageData, (IntPtr)MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);

            QueryPerformanceCounter(ref uiTo);
            TimeUse.Text = "计算用时" + Math.Round((double)((uiTo - uiFrom) * 1000) / uiFrequency, 2) + "ms.";

            MainCanvas.Refresh();
            // The gray bitmap is unlocked after the refresh and then disposed; it is never
            // assigned to the canvas.
            GRAY.UnlockBits(rOutData);
            GRAY.Dispose();
        }

        private void Container_ContentPanel_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the dialog modally, so this handler returns only after the dialog closes and
        /// changes nothing itself. Handlers that share a dialog class, here BlurBasedDialog, differ
        /// only in the title they pass.
        /// </summary>
        private void MenuBacklightRepair_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            BlurBasedDialog Dlg = new BlurBasedDialog(MainCanvas, TimeUse, "背光修复");
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Uses the same BlurBasedDialog as backlight repair and differs from it only by its title.
        /// </summary>
        private void MenuAnisotropicDiffusion3X3_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            BlurBasedDialog Dlg = new BlurBasedDialog(MainCanvas, TimeUse, "各项异性扩散");
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Opens a MakeUpDialog modally with the exposure title; the same class also serves local
        /// Laplacian, mosaic, HSL and thresholding handlers further down.
        /// </summary>
        private void MenuExposure_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            MakeUpDialog Dlg = new MakeUpDialog(MainCanvas, TimeUse, "曝光度");
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Opens a GuidedFilterDialog; TV denoising, specularity removal and MUSICA use the same
        /// class with other titles.
        /// </summary>
        private void MenuMedianSharpen_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            GuidedFilterDialog Dlg = new GuidedFilterDialog(MainCanvas, TimeUse, "中值锐化");
            Dlg.ShowDialog();
        }

        private void MenuTVDenoising_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            GuidedFilterDialog Dlg = new GuidedFilterDialog(MainCanvas, TimeUse, "TV去噪");
            Dlg.ShowDialog();
        }

        private void MenuLinearBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            BlurBasedDialog Dlg = new BlurBasedDialog(MainCanvas, TimeUse, "线性模糊");
            Dlg.ShowDialog();
        }

        /// <summary>
        /// The only handler in this form that opens a USMSharpenFilterDialog.
        /// </summary>
        private void MenuDeBlocking_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            USMSharpenFilterDialog Dlg = new USMSharpenFilterDialog(MainCanvas, TimeUse, "DeBlocking");
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Runs IM_WhiteNoise on the canvas buffer. The routine takes a single buffer pointer, so
        /// the change is made in place and no snapshot is kept for comparison.
        /// </summary>
        unsafe void MenuWhiteNoise_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            long uiFrequency = 0;
            long uiFrom = 0, uiTo = 0;
            QueryPerformanceFrequency(ref uiFrequency);
            QueryPerformanceCounter(ref uiFrom);

            IM_WhiteNoise(MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);

            QueryPerformanceCounter(ref uiTo);
            TimeUse.Text = "计算用时" + Math.Round((double)((uiTo - uiFrom) * 1000) / uiFrequency, 2) + "ms.";
            MainCanvas.Refresh();
        }

        private void MenuLocalLaplacian_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            MakeUpDialog Dlg = new MakeUpDialog(MainCanvas, TimeUse, "局部拉普拉斯滤波");
            Dlg.ShowDialog();
        }

        /// <summary>
        /// The only handler in this form that opens a HomomorphicFilteringDialog.
        /// </summary>
        private void MenuHomomorphicFiltering_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            HomomorphicFilteringDialog Dlg = new HomomorphicFilteringDialog(MainCanvas, TimeUse, "同态滤波");
            Dlg.ShowDialog();
        }

        private void MenuMorphologicalAntialiasing_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            BlurBasedDialog Dlg = new BlurBasedDialog(MainCanvas, TimeUse, "MLAA抗锯齿");
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Converts a color canvas to an 8-bit image with IM_ContrastPreservingDecolorization and
        /// makes that image the canvas image. An 8-bit canvas is left unchanged and no time is
        /// shown for it.
        /// </summary>
        unsafe void MenuContrastPreservingDecolorization_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            long uiFrequency = 0;
            long uiFrom = 0, uiTo = 0;

            if (MainCanvas.Image.PixelFormat != PixelFormat.Format8bppIndexed)
            {   //对于彩色图片，转为灰度
                Bitmap GRAY = new Bitmap(MainCanvas.Image.Width, MainCanvas.Image.Height, PixelFormat.Format8bppIndexed);
                // The new bitmap is locked before its palette is set, and the native call writes
                // its pixels through Gray.Scan0.
                BitmapData Gray = GRAY.LockBits(new Rectangle(0, 0, GRAY.Width, GRAY.Height), ImageLockMode.ReadWrite, GRAY.PixelFormat);
                ColorPalette Pal = GRAY.Palette;
                for (int i = 0; i < Pal.Entries.Length; i++)
                {
                    Pal.Entries[i] = Color.FromArgb(255, i, i, i);
                }
                GRAY.Palette = Pal;    //改变调色板

                QueryPerformanceFrequency(ref uiFrequency);
                // The counter is started only inside this branch, so the timing covers the
                // decolorization call alone.
                QueryPerformanceCounter(ref uiFrom);

                // The canvas buffer is the source and the gray bitmap receives the result. The
                // stride passed is the canvas stride, and the last argument is a fixed true.
                IM_ContrastPreservingDecolorization(MainCanvas.ImageData, (byte*)Gray.Scan0, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, true);

                QueryPerformanceCounter(ref uiTo);
                TimeUse.Text = "计算用时" + Math.Round((double)((uiTo - uiFrom) * 1000) / uiFrequency, 2) + "ms.";
                // UnlockBits comes before the assignment, so the bitmap is complete and unlocked
                // when the canvas takes it over.
                GRAY.UnlockBits(Gray);
                MainCanvas.Image = GRAY;
            }
        }

        private void MenuDestripe_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            BlurBasedDialog Dlg = new BlurBasedDialog(MainCanvas, TimeUse, "去除竖直条纹");
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Runs IM_AWB_DivideMode in place on the canvas buffer. The Stopwatch reports whole
        /// milliseconds, so a run shorter than 1 ms shows as 0ms.
        /// </summary>
        unsafe void MenuHqnx_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            System.Diagnostics.Stopwatch timewatch = new System.Diagnostics.Stopwatch();
            timewatch.Start();
            IM_AWB_DivideMode((IntPtr)MainCanvas.ImageData, (IntPtr)MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            timewatch.Stop();

            TimeUse.Text = "计算用时" + timewatch.ElapsedMilliseconds.ToString() + "ms.";

            MainCanvas.Refresh();

        }

        /// <summary>
        /// Applies IM_AutoGammaCorrection in place and reports the time. It also reports PSNR,
        /// sum-square error (labeled MSE) and mutual information, each measured against a snapshot
        /// of the original buffer.
        /// </summary>
        unsafe void MenuAutoGammaCorrection_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            //保存原图用于比较
            byte* pOriData = (byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            // The copy is made before the call because the correction overwrites the same buffer.
            CopyMemory(pOriData, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            System.Diagnostics.Stopwatch timewatch = new System.Diagnostics.Stopwatch();
            // The Stopwatch brackets only the native call; the copy and the three measures fall
            // outside it.
            timewatch.Start();
            IM_AutoGammaCorrection(MainCanvas.ImageData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            timewatch.Stop();

            float PSNR = 0, MSE = 0, MI = 0;
            IM_GetPSNR(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MSE);
            IM_GetMutualInfo(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MI);

            // ElapsedMilliseconds is a whole number, unlike the two-decimal
            // QueryPerformanceCounter figures used by the matching and texture handlers.
            TimeUse.Text = "计算用时: " + timewatch.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR + "/  MSE:" + MSE + "/  Mutual:" + MI;

            // The snapshot is freed only after all three measures have read it.
            Marshal.FreeHGlobal((IntPtr)pOriData);
            MainCanvas.Refresh();
        }

        private void MenuDisOrder_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            // Opens a NoParaDialog, which fast denoising also uses with its own title.
            NoParaDialog dlg = new NoParaDialog(MainCanvas, TimeUse, "图像置乱");
            dlg.ShowDialog();
        }

        private void MenuLawsTextureFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            // The only handler in this form that opens a FrmMiscDialog, titled for the Laws
            // texture filter.
            FrmMiscDialog Dlg = new FrmMiscDialog(MainCanvas, TimeUse, "Laws Texture Filter");
            Dlg.ShowDialog();
        }

        private void MenuSpecularityRemoval_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            GuidedFilterDialog Dlg = new GuidedFilterDialog(MainCanvas, TimeUse, "高光去除");
            Dlg.ShowDialog();
        }

        private void MenuMosaic_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            MakeUpDialog dlg = new MakeUpDialog(MainCanvas, TimeUse, "马赛克");
            dlg.ShowDialog();
        }

        /// <summary>
        /// Follows the same snapshot, timing and three-measure pattern as auto gamma correction,
        /// with IM_Deinterlace as the in-place routine.
        /// </summary>
        unsafe void MenuDeinterlace_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            //保存原图用于比较
            byte* pOriData = (byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(pOriData, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            System.Diagnostics.Stopwatch timewatch = new System.Diagnostics.Stopwatch();
            timewatch.Start();
            // Source and destination are both the canvas buffer, so pOriData serves only as the
            // reference for the measures.
            IM_Deinterlace(MainCanvas.ImageData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            timewatch.Stop();

            float PSNR = 0, MSE = 0, MI = 0;
            IM_GetPSNR(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MSE);
            IM_GetMutualInfo(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MI);

            TimeUse.Text = "计算用时: " + timewatch.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR + "/  MSE:" + MSE + "/  Mutual:" + MI;

            Marshal.FreeHGlobal((IntPtr)pOriData);
            MainCanvas.Refresh();
        }

        private void MainCanvas_Load(object sender, EventArgs e)
        {

        }

        private void MenuAdjustHSL_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            MakeUpDialog dlg = new MakeUpDialog(MainCanvas, TimeUse, "色相饱和度");
            dlg.ShowDialog();
        }

        private void MenuMUSICA_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse, "MUSICA增强");
            dlg.ShowDialog();
        }

        private void MenuPureBackGround_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            MakeUpDialog dlg = new MakeUpDialog(MainCanvas, TimeUse, "纯化背景");
            dlg.ShowDialog();
        }

        private void MenuIM_SauvolaAdaptiveThresholding_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            MakeUpDialog dlg = new MakeUpDialog(MainCanvas, TimeUse, "Sauvola二值化");
            dlg.ShowDialog();
        }

        /// <summary>
        /// Follows the same in-place pattern with IM_Thinning_Zhangsuen, and the snapshot is used
        /// for the three measures afterwards.
        /// </summary>
        unsafe void MenuThinZhang_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            //保存原图用于比较
            byte* pOriData = (byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(pOriData, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            System.Diagnostics.Stopwatch timewatch = new System.Diagnostics.Stopwatch();
            timewatch.Start();
            IM_Thinning_Zhangsuen(MainCanvas.ImageData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            timewatch.Stop();

            float PSNR = 0, MSE = 0, MI = 0;
            IM_GetPSNR(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MSE);
            IM_GetMutualInfo(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MI);

            TimeUse.Text = "计算用时: " + timewatch.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR + "/  MSE:" + MSE + "/  Mutual:" + MI;

            Marshal.FreeHGlobal((IntPtr)pOriData);
            MainCanvas.Refresh();
        }

        /// <summary>
        /// Follows the same in-place pattern with IM_Thinning_GuoHall, and reports the same three
        /// measures against the snapshot.
        /// </summary>
        unsafe void MenuThinGuo_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            //保存原图用于比较
            byte* pOriData = (byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(pOriData, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            System.Diagnostics.Stopwatch timewatch = new System.Diagnostics.Stopwatch();
            timewatch.Start();
            IM_Thinning_GuoHall(MainCanvas.ImageData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            timewatch.Stop();

            float PSNR = 0, MSE = 0, MI = 0;
            IM_GetPSNR(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MSE);
            IM_GetMutualInfo(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MI);

            TimeUse.Text = "计算用时: " + timewatch.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR + "/  MSE:" + MSE + "/  Mutual:" + MI;

            Marshal.FreeHGlobal((IntPtr)pOriData);
            MainCanvas.Refresh();
        }

        private void MenuImageExtraction_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            BlurBasedDialog Dlg = new BlurBasedDialog(MainCanvas, TimeUse, "图像抽取");
            Dlg.ShowDialog();
        }

        private void MenuAuxliaryEnhance_Click(object sender, EventArgs e)
        {
        }

        private void MenuDynamicThreshold_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            // The only handler in this form that opens a DynamicThresholdDialog.
            DynamicThresholdDialog Dlg = new DynamicThresholdDialog(MainCanvas, TimeUse, "Dynamic Threshold");
            Dlg.ShowDialog();
        }

        private void MenuFastDenoising_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            NoParaDialog Dlg = new NoParaDialog(MainCanvas, TimeUse, "快速去噪");
            Dlg.ShowDialog();
        }

        private void MenuShadingCorrection_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            MakeUpDialog Dlg = new MakeUpDialog(MainCanvas, TimeUse, "浓淡补正");
            Dlg.ShowDialog();
        }

        private void MenuVarLocalThresholding_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            // The only handler in this form that opens a VarLocalThresholdDialog.
            VarLocalThresholdDialog Dlg = new VarLocalThresholdDialog(MainCanvas, TimeUse, "Var Threshold");
            Dlg.ShowDialog();
        }

        private void MenuHysteresisThresholding_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            MakeUpDialog Dlg = new MakeUpDialog(MainCanvas, TimeUse, "Hysteresis Threshold");
            Dlg.ShowDialog();
        }

        private void MenuClearBorder_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            BlurBasedDialog Dlg = new BlurBasedDialog(MainCanvas, TimeUse, "清除边界");
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Runs each time the menu opens, so the item states follow the current canvas: every
        /// listed item is enabled only when MainCanvas.Channel is 1. With no image the method
        /// returns early, and the items keep the state set at the last opening.
        /// </summary>
        private void morphologicalToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;

            MenuImageReconstruction.Enabled = MainCanvas.Channel == 1;
            MenuImposeMin.Enabled = MainCanvas.Channel == 1;
            MenuHMax.Enabled = MainCanvas.Channel == 1;
            MenuHMin.Enabled = MainCanvas.Channel == 1;
            MenuRegionalMax.Enabled = MainCanvas.Channel == 1;
            MenuRegionalMin.Enabled = MainCanvas.Channel == 1;
            MenuExtendFillHole.Enabled = MainCanvas.Channel == 1;
            MenuExtendedMax.Enabled = MainCanvas.Channel == 1;
            MenuExtendedMin.Enabled = MainCanvas.Channel == 1;
            MenuExtendFillHole.Enabled = MainCanvas.Channel == 1;
            MenuExtendClearBorder.Enabled = MainCanvas.Channel == 1;
            MenuDoubleThresholding.Enabled = MainCanvas.Channel == 1;
            MenuTopHat.Enabled = MainCanvas.Channel == 1;
            MenuBlackHat.Enabled = MainCanvas.Channel == 1;
            MenuUltimateErodedSet.Enabled = MainCanvas.Channel == 1;
        }

        /// <summary>
        /// Opens an ImageReconstructionDialog; the HMax, HMin and extended max and min handlers
        /// below use the same class and differ only in title.
        /// </summary>
        private void MenuImageReconstruction_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            ImageReconstructionDialog Dlg = new ImageReconstructionDialog(MainCanvas, TimeUse, "图像重构");
            Dlg.ShowDialog();
        }
        /// <summary>
        /// Unlike the in-place handlers, this one uses the snapshot as the source and the canvas
        /// buffer as the destination. The routine therefore reads unchanged data while it writes
        /// the result, and the same snapshot then serves as the reference for the three measures.
        /// </summary>
        unsafe private void MenuRegionalMax_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            //保存原图用于比较
            byte* pOriData = (byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(pOriData, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            System.Diagnostics.Stopwatch timewatch = new System.Diagnostics.Stopwatch();
            timewatch.Start();
            // pOriData is the source, the canvas buffer is the destination, and 8 is a fixed last
            // argument.
            IM_RegionalMax(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, 8);
            timewatch.Stop();

            float PSNR = 0, MSE = 0, MI = 0;
            IM_GetPSNR(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MSE);
            IM_GetMutualInfo(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MI);

            TimeUse.Text = "计算用时: " + timewatch.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR + "/  MSE:" + MSE + "/  Mutual:" + MI;

            Marshal.FreeHGlobal((IntPtr)pOriData);
            MainCanvas.Refresh();
        }

        /// <summary>
        /// Mirrors MenuRegionalMax_Click with IM_RegionalMin: the snapshot is the source, the
        /// canvas is the destination, and 8 is the last argument.
        /// </summary>
        unsafe private void MenuRegionalMin_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            //保存原图用于比较
            byte* pOriData = (byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(pOriData, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            System.Diagnostics.Stopwatch timewatch = new System.Diagnostics.Stopwatch();
            timewatch.Start();
            IM_RegionalMin(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, 8);
            timewatch.Stop();

            float PSNR = 0, MSE = 0, MI = 0;
            IM_GetPSNR(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MSE);
            IM_GetMutualInfo(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MI);

            TimeUse.Text = "计算用时: " + timewatch.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR + "/  MSE:" + MSE + "/  Mutual:" + MI;

            Marshal.FreeHGlobal((IntPtr)pOriData);
            MainCanvas.Refresh();
        }

        private void MenuHMax_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            ImageReconstructionDialog Dlg = new ImageReconstructionDialog(MainCanvas, TimeUse, "HMax重构");
            Dlg.ShowDialog();
        }

        private void MenuHMin_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            ImageReconstructionDialog Dlg = new ImageReconstructionDialog(MainCanvas, TimeUse, "HMin重构");
            Dlg.ShowDialog();
        }

        private void MenuExtendedMax_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            ImageReconstructionDialog Dlg = new ImageReconstructionDialog(MainCanvas, TimeUse, "扩展的Max重构");
            Dlg.ShowDialog();
        }

        private void MenuExtendedMin_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            ImageReconstructionDialog Dlg = new ImageReconstructionDialog(MainCanvas, TimeUse, "扩展的Min重构");
            Dlg.ShowDialog();
        }

        /// <summary>
        /// Uses the same snapshot-as-source pattern with IM_ExtendFillHole, then reports the timing
        /// and the three measures.
        /// </summary>
        unsafe private void MenuExtendFillHole_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            //保存原图用于比较
            byte* pOriData = (byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(pOriData, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            System.Diagnostics.Stopwatch timewatch = new System.Diagnostics.Stopwatch();
            timewatch.Start();
            IM_ExtendFillHole(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, 8);
            timewatch.Stop();

            float PSNR = 0, MSE = 0, MI = 0;
            IM_GetPSNR(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MSE);
            IM_GetMutualInfo(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MI);

            TimeUse.Text = "计算用时: " + timewatch.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR + "/  MSE:" + MSE + "/  Mutual:" + MI;

            Marshal.FreeHGlobal((IntPtr)pOriData);
            MainCanvas.Refresh();
        }

        /// <summary>
        /// Uses the same snapshot-as-source pattern with IM_ClearBorder. It is separate from
        /// MenuClearBorder_Click, which opens a BlurBasedDialog instead.
        /// </summary>
        unsafe private void MenuExtendClearBorder_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null) return;
            //保存原图用于比较
            byte* pOriData = (byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(pOriData, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            System.Diagnostics.Stopwatch timewatch = new System.Diagnostics.Stopwatch();
            timewatch.Start();
            IM_ClearBorder(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, 8);
            timewatch.Stop();

            float PSNR = 0, MSE = 0, MI = 0;
            IM_GetPSNR(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MSE);
            IM_GetMutualInfo(pOriData, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out MI);

            TimeUse.Text = "计算用时: " + timewatch.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR + "/  MSE:" + MSE + "/  Mutual:" + MI;

            // The snapshot is freed after the measures and before the refresh that redraws the new
            // canvas contents.
            Marshal.FreeHGlobal((IntPtr)pOriData);
            MainCanvas.Refresh();
        }
    }
}
