/*
 * Menu handlers for the main form's arithmetic, morphology, edge, enhancement and measurement
 * commands. Most handlers return at once when MainCanvas has no image, then open a modal dialog
 * built from MainCanvas, the TimeUse label and a mode string, and leave the work and any status
 * text to that dialog. The unsafe handlers instead call a native routine directly: they copy the
 * canvas pixels into an unmanaged buffer, time the routine on the copy and the live buffer, score
 * the result with PSNR, squared error and mutual information, write a status line, free the buffer
 * and redraw. A few handlers enable or disable menu entries by channel count, and two show native
 * estimates in message boxes.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Handlers of this shape share one rule: with no image loaded they do nothing, so no
        /// dialog constructor is reached while MainCanvas.Image is null.
        /// </summary>
        private void MenuImposeMin_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // The mode string is the only thing that separates this entry from others built on the
            // same dialog class, so its text, including the Chinese characters, has to stay
            // exactly as written for the same operation to run.
            ImageReconstructionDialog frm = new ImageReconstructionDialog(this.MainCanvas, this.TimeUse, "强制最小");
            // ShowDialog blocks until the dialog closes, so this handler returns only after the
            // user has finished with it.
            frm.ShowDialog();
        }

        /// <summary>
        /// Marked unsafe, but the body uses no pointers. MenuDualThreshold_Click further down
        /// passes a different mode string to the same dialog class, so the two entries are not
        /// interchangeable.
        /// </summary>
        unsafe private void MenuDoubleThresholding_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            GuidedFilterDialog frm = new GuidedFilterDialog(this.MainCanvas, this.TimeUse, "双阈值二值化");
            frm.ShowDialog();

        }

        /// <summary>
        /// Top-hat here and black-hat below both use BlurBasedDialog and differ only in the mode
        /// string.
        /// </summary>
        private void MenuTopHat_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "顶帽变换");
            frm.ShowDialog();
        }

        private void MenuBlackHat_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "黑帽变换");
            frm.ShowDialog();
        }

        /// <summary>
        /// This is the pattern that the summaries of the later unsafe handlers refer to. Each run
        /// allocates one unmanaged buffer, runs the native filter, computes three quality figures
        /// and frees the buffer before redrawing, so nothing outlives one click.
        /// </summary>
        unsafe
            private void MenuUltimateErodedSet_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // The buffer holds Height * Stride bytes, the whole pixel block with Stride counting
            // the bytes per row. For example, 480 rows with a stride of 1920 need 921,600 bytes.
            // Sizing it from Width alone would miss any bytes per row beyond the pixels
            // themselves.
            Byte* data = (Byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            // The copy has to be made before the filter runs, because it is the only record of the
            // pixels before the change and every metric below compares against it.
            CopyMemory(data, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            // The stopwatch brackets only the native filter call, so the copy, the three metric
            // calls and the redraw are not counted in the milliseconds shown.
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The saved copy is passed first and the live canvas buffer second, and both share one
            // width, height and stride. The trailing 8 is passed through as given.
            IM_UltimateErodeSet(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride,8);
            sw.Stop();
            // The three results start at zero and are filled through out parameters, so their
            // shown values come only from the native calls.
            float PSNR = 0;
            float error = 0;
            float Mutual = 0;
            // Each metric reads the saved copy and the canvas buffer after filtering, so together
            // they measure how far the filter moved the image from its input.
            IM_GetPSNR(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out error);
            IM_GetMutualInfo(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out Mutual);
            // ElapsedMilliseconds is a whole number, so a filter that finishes in under a
            // millisecond shows 0. The floats are formatted by ToString with the current culture.
            TimeUse.Text = "计算用时: " + sw.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + error.ToString() + "/  Mutual:" + Mutual.ToString();
            // The buffer is freed only after the last metric has read it. Freeing it before those
            // calls would leave them reading released memory.
            Marshal.FreeHGlobal((IntPtr)data);
            // Refresh repaints the canvas so the pixel contents left by the native call become
            // visible. The status line has already been updated by this point.
            MainCanvas.Refresh();
        }

        private void morphologicalToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void MenuMorph_Click(object sender, EventArgs e)
        {
            if(MainCanvas.Image == null)
            {
                return;
            }
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "Morph");
            frm.ShowDialog();
        }

        private void MenuMajority_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            GuidedFilterDialog frm = new GuidedFilterDialog(MainCanvas, TimeUse, "主成分");
            frm.ShowDialog();
        }

        private void MenuNCC_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // NCC and the image arithmetic entries below all go through MultImageDialog, where the
            // mode string decides which operation runs.
            MultImageDialog frm = new MultImageDialog(MainCanvas,TimeUse, "NormalizedCrossCorrelation(NCC)");
            frm.ShowDialog();
            
        }

        private void MenuLayerStyle_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // FrmLayerStyle takes no mode string, only the canvas and the status label.
            FrmLayerStyle frm = new FrmLayerStyle(MainCanvas,TimeUse);

            frm.ShowDialog();
        }

        /// <summary>
        /// Enables the layer-style entry only when the canvas has 4 channels. A 3-channel or
        /// 1-channel image turns it off each time this menu opens.
        /// </summary>
        private void MenuStylize_DropDownOpening(object sender, EventArgs e)
        {
            // With no image the Enabled state is left as it was from the last opening rather than
            // reset. The click handler's own null check still guards the entry.
            if (MainCanvas.Image == null)
            {
                return;
            }
            MenuLayerStyle.Enabled = MainCanvas.Channel == 4;
        }

        /// <summary>
        /// Multiply, max, min, add and subtract all use MultImageDialog and differ only in the mode
        /// string.
        /// </summary>
        private void MenuMltiImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            MultImageDialog frm = new MultImageDialog(MainCanvas, TimeUse, "图像相乘");
            frm.ShowDialog();
        }

        private void MenuMaxImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            MultImageDialog frm = new MultImageDialog(MainCanvas, TimeUse, "图像取大");
            frm.ShowDialog();
        }

        private void MenuMinImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            MultImageDialog frm = new MultImageDialog(MainCanvas, TimeUse, "图像取小");
            frm.ShowDialog();
        }

        private void MenuAddImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            MultImageDialog frm = new MultImageDialog(MainCanvas, TimeUse, "图像相加"); 
            frm.ShowDialog();
        }

        private void MenuSubImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            MultImageDialog frm = new MultImageDialog(MainCanvas, TimeUse, "图像相减");
            frm.ShowDialog();
        }

        /// <summary>
        /// Same copy, filter, measure, free and redraw sequence as MenuUltimateErodedSet_Click,
        /// with IM_Arithmetic_Sqrt_Image as the filter.
        /// </summary>
        unsafe private void MenuSqrtImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            Byte* data = (Byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(data, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Unlike IM_UltimateErodeSet and IM_Wavelet, this routine takes no argument beyond the
            // two buffers and the geometry.
            IM_Arithmetic_Sqrt_Image(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            sw.Stop();
            float PSNR = 0;
            float error = 0;
            float Mutual = 0;
            IM_GetPSNR(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out error);
            IM_GetMutualInfo(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out Mutual);
            TimeUse.Text = "计算用时: " + sw.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + error.ToString() + "/  Mutual:" + Mutual.ToString();
            Marshal.FreeHGlobal((IntPtr)data);
            MainCanvas.Refresh();
        }

        private void MenuPowImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // The power transform goes through BlurBasedDialog, while its arithmetic neighbours
            // use MultImageDialog.
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "图像指数变化");
            frm.ShowDialog();
        }

        private void MenuDivImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // Division and the two entries after it are again MultImageDialog modes, separated
            // only by their strings.
            MultImageDialog frm = new MultImageDialog(MainCanvas, TimeUse, "图像相除");
            frm.ShowDialog();
        }

        private void MenuScaleImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            MultImageDialog frm = new MultImageDialog(MainCanvas, TimeUse, "图像值缩放");
            frm.ShowDialog();
        }

        private void MenuAbsDiffImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            MultImageDialog frm = new MultImageDialog(MainCanvas, TimeUse, "图像绝对值差");
            frm.ShowDialog();
        }

        /// <summary>
        /// Same copy, filter, measure, free and redraw sequence as MenuUltimateErodedSet_Click,
        /// with IM_Arithmetic_Log_Image as the filter.
        /// </summary>
        unsafe private void MenuLogImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            Byte* data = (Byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(data, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Like the square-root entry, the log transform runs directly with no dialog, so the
            // user has no parameters to set.
            IM_Arithmetic_Log_Image(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            sw.Stop();
            float PSNR = 0;
            float error = 0;
            float Mutual = 0;
            IM_GetPSNR(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out error);
            IM_GetMutualInfo(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out Mutual);
            TimeUse.Text = "计算用时: " + sw.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + error.ToString() + "/  Mutual:" + Mutual.ToString();
            Marshal.FreeHGlobal((IntPtr)data);
            MainCanvas.Refresh();
        }

        private void MenuEntropy_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // Entropy, illumination, majority and several later entries share GuidedFilterDialog,
            // so GuidedFilterDialog serves many different operations picked by string.
            GuidedFilterDialog frm = new GuidedFilterDialog(MainCanvas, TimeUse, "图像熵");
            frm.ShowDialog();
        }

        private void MenuIlluminateImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            GuidedFilterDialog frm = new GuidedFilterDialog(MainCanvas, TimeUse, "照亮图像");
            frm.ShowDialog();

        }

        /// <summary>
        /// Same copy, filter, measure, free and redraw sequence as MenuUltimateErodedSet_Click,
        /// with IM_Bandpass as the filter.
        /// </summary>
        unsafe
            private void MenuEdgeBandPass_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            Byte* data = (Byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(data, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Band-pass takes only the buffers and the geometry. Its time and metrics are reported
            // in the same status format as the other direct filters.
            IM_Bandpass(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            sw.Stop();
            float PSNR = 0;
            float error = 0;
            float Mutual = 0;
            IM_GetPSNR(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out error);
            IM_GetMutualInfo(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out Mutual);
            TimeUse.Text = "计算用时: " + sw.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + error.ToString() + "/  Mutual:" + Mutual.ToString();
            Marshal.FreeHGlobal((IntPtr)data);
            MainCanvas.Refresh();
        }

        private void MenuHCM_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // HCM segmentation is also a BlurBasedDialog mode, alongside the blur, morphology and
            // edge entries that use this class.
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "HCM分割");
            frm.ShowDialog();
        }

        private void MenuEdgeDeriche_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // BlurBasedDialog's "Deriche边缘" branch runs the Deriche edge detector.
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "Deriche边缘");
            frm.ShowDialog();
        }

        private void MenuSobel_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // Sobel, Roberts, Laplace, high-pass and Laplacian of Gaussian go through
            // BlurBasedDialog, whereas Robinson, Kirsch, Frei-Chen and Prewitt run directly in
            // this file.
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "Edge_Sobel");
            frm.ShowDialog();
        }

        /// <summary>
        /// Same copy, filter, measure, free and redraw sequence as MenuUltimateErodedSet_Click,
        /// with IM_Edge_Robinson as the filter.
        /// </summary>
        unsafe private void edgeRobinsonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            Byte* data = (Byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(data, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            // This handler runs the Robinson filter directly. MenuEdge_Robinson_Click further down
            // has an empty body, so only this handler changes the image.
            IM_Edge_Robinson(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            sw.Stop();
            float PSNR = 0;
            float error = 0;
            float Mutual = 0;
            IM_GetPSNR(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out error);
            IM_GetMutualInfo(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out Mutual);
            TimeUse.Text = "计算用时: " + sw.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + error.ToString() + "/  Mutual:" + Mutual.ToString();
            Marshal.FreeHGlobal((IntPtr)data);
            MainCanvas.Refresh();

        }

        /// <summary>
        /// Same copy, filter, measure, free and redraw sequence as MenuUltimateErodedSet_Click,
        /// with IM_Edge_Kirsch as the filter.
        /// </summary>
        unsafe private void MenuEdge_Kirsch_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            Byte* data = (Byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(data, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Kirsch, Frei-Chen and Prewitt take the same five arguments, which is why their three
            // handlers are identical apart from the native call.
            IM_Edge_Kirsch(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            sw.Stop();
            float PSNR = 0;
            float error = 0;
            float Mutual = 0;
            IM_GetPSNR(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out error);
            IM_GetMutualInfo(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out Mutual);
            TimeUse.Text = "计算用时: " + sw.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + error.ToString() + "/  Mutual:" + Mutual.ToString();
            Marshal.FreeHGlobal((IntPtr)data);
            MainCanvas.Refresh();
        }

        /// <summary>
        /// Same copy, filter, measure, free and redraw sequence as MenuUltimateErodedSet_Click,
        /// with IM_Edge_Frei_Chen as the filter.
        /// </summary>
        unsafe private void MenuEdge_Frei_Chen_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            Byte* data = (Byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(data, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            IM_Edge_Frei_Chen(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            sw.Stop();
            float PSNR = 0;
            float error = 0;
            float Mutual = 0;
            IM_GetPSNR(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out error);
            IM_GetMutualInfo(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out Mutual);
            TimeUse.Text = "计算用时: " + sw.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + error.ToString() + "/  Mutual:" + Mutual.ToString();
            Marshal.FreeHGlobal((IntPtr)data);
            MainCanvas.Refresh();
        }

        /// <summary>
        /// Same copy, filter, measure, free and redraw sequence as MenuUltimateErodedSet_Click,
        /// with IM_Edge_Prewitt as the filter.
        /// </summary>
        unsafe private void MenuEdge_Prewitt_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            Byte* data = (Byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            CopyMemory(data, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            IM_Edge_Prewitt(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
            sw.Stop();
            float PSNR = 0;
            float error = 0;
            float Mutual = 0;
            IM_GetPSNR(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out error);
            IM_GetMutualInfo(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out Mutual);
            TimeUse.Text = "计算用时: " + sw.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + error.ToString() + "/  Mutual:" + Mutual.ToString();
            Marshal.FreeHGlobal((IntPtr)data);
            MainCanvas.Refresh();
        }

        private void MenuEdge_Roberts_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // Roberts is chosen by an ASCII mode string, as are the other BlurBasedDialog edge
            // entries near it.
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "Edge_Roberts");
            frm.ShowDialog();
        }

        private void MenuEdge_Robinson_Click(object sender, EventArgs e)
        {

        }

        private void MenuEdgeLaplace_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "Edge_Laplace");
            frm.ShowDialog();
        }

        /// <summary>
        /// Same copy, filter, measure, free and redraw sequence as MenuUltimateErodedSet_Click,
        /// with IM_Wavelet as the filter. The trailing 5 is passed through as given.
        /// </summary>
        unsafe private void testToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            Byte* data = (Byte*)Marshal.AllocHGlobal(MainCanvas.Image.Height * MainCanvas.Stride);
            // This entry runs IM_Wavelet directly with a fixed argument. The wavelet denoise and
            // sharpen entries near the end instead go through dialogs.
            CopyMemory(data, MainCanvas.ImageData, MainCanvas.Image.Height * MainCanvas.Stride);

            Stopwatch sw = new Stopwatch();
            sw.Start();
            IM_Wavelet(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride,5);
            sw.Stop();
            float PSNR = 0;
            float error = 0;
            float Mutual = 0;
            IM_GetPSNR(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out PSNR);
            IM_GetSumSquareError(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out error);
            IM_GetMutualInfo(data, MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out Mutual);
            TimeUse.Text = "计算用时: " + sw.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + error.ToString() + "/  Mutual:" + Mutual.ToString();
            Marshal.FreeHGlobal((IntPtr)data);
            MainCanvas.Refresh();
        }

        private void edgeHighPassImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // High-pass edge uses the same dialog class as Laplace and Roberts, picked by its mode
            // string.
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "Edge_HighPass");
            frm.ShowDialog();
        }

        private void mouseToolStripStatusLabel_Click(object sender, EventArgs e)
        {

        }

        private void MenuEdge_Laplace_of_Gauss_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "Edge_Laplace_of_Gauss");
            frm.ShowDialog();
        }

        private void MenuSymmetry_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // The symmetry entry is another BlurBasedDialog mode, so it shares that dialog's
            // constructor arguments with the blur and edge commands.
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "对称性");
            frm.ShowDialog();
        }

        private void MenuEmphasize_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // Edge emphasis uses GuidedFilterDialog, unlike most edge entries, which use
            // BlurBasedDialog.
            GuidedFilterDialog frm = new GuidedFilterDialog(MainCanvas, TimeUse, "边缘强调");
            frm.ShowDialog();
        }

        private void MenuNonlinearEnhancement_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // NoParaDialog gets the same three constructor arguments as the other dialogs.
            // Nonlinear enhancement and find-edges both use it.
            NoParaDialog frm = new NoParaDialog(MainCanvas, TimeUse, "非线性增强");
            frm.ShowDialog();
        }

        private void MenuDehazeBasedonBoxFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            GuidedFilterDialog frm = new GuidedFilterDialog(MainCanvas, TimeUse, "基于均值的去雾");
            frm.ShowDialog();


        }

        private void MenuDualThreshold_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // This mode string differs from the one in MenuDoubleThresholding_Click, although both
            // open GuidedFilterDialog.
            GuidedFilterDialog frm = new GuidedFilterDialog(MainCanvas, TimeUse, "高低阈值二值化");
            frm.ShowDialog();
        }

        private void MenuFindEdges_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            NoParaDialog frm = new NoParaDialog(MainCanvas, TimeUse, "查找边缘");
            frm.ShowDialog();
        }

        private void MenuRemoveOutliers_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // Outlier removal is again a GuidedFilterDialog mode, chosen by its string.
            GuidedFilterDialog frm = new GuidedFilterDialog(MainCanvas, TimeUse, "移除异常值");
            frm.ShowDialog();
        }

        private void MenuDerivateGauss_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // This entry is only enabled for single-channel images, because
            // MenuEdgeDetection_Click sets its Enabled state from the channel count.
            BlurBasedDialog frm = new BlurBasedDialog(MainCanvas, TimeUse, "derivate_gauss");
            frm.ShowDialog();
        }

        /// <summary>
        /// Enables the derivative-of-Gaussian entry only when Channel is 1. With a 3-channel image
        /// it is turned off, and with no image the previous state stays.
        /// </summary>
        private void MenuEdgeDetection_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image != null)
            {
                MenuDerivateGauss.Enabled = (MainCanvas.Channel == 1);
            }
        }
        /// <summary>
        /// Passes the live canvas buffer with no copy and does not redraw afterwards. The result
        /// arrives through the out parameter and is shown in a message box instead of the status
        /// label.
        /// </summary>
        unsafe
            private void MenuEstimateNoise_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            float NoiseVarian = 0;
            // This handler has no channel check of its own. MenuImageInfo_Click enables the entry
            // only for single-channel images, and the native call receives whatever buffer the
            // canvas holds.
            IM_EstimateNoise(MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out NoiseVarian);
            MessageBox.Show("估计的图像噪音方差为:" + NoiseVarian.ToString());
        }

        /// <summary>
        /// Enables the noise estimate only when Channel is 1. A 4-channel image turns it off, and
        /// with no image the previous state is kept.
        /// </summary>
        private void MenuImageInfo_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image != null)
            {
                MenuEstimateNoise.Enabled = (MainCanvas.Channel == 1);
            }
        }

        /// <summary>
        /// Like the noise estimate, this passes the live buffer and reports through out parameters.
        /// Unlike it, no code in this file restricts it by channel count.
        /// </summary>
        unsafe
            private void MenuEstimateTiltAndSlant_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            float Angle1 = 0;
            float Angle2 = 0;
            // Both angles come from one native call and are shown afterwards.
            IM_EstimateTiltAndSlant(MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride, out Angle1, out Angle2);
            // The two message boxes appear one after the other, so the second, the angle to the XY
            // plane, shows only after the first, the angle to the X axis, is closed.
            MessageBox.Show("估计的入射光倾角（X轴夹角）:" + Angle1.ToString());
            MessageBox.Show("估计的入射光倾角（XY平面夹角）:" + Angle2.ToString());
        }

        private void MenuSelectiveBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // Selective blur and surface blur share USMSharpenFilterDialog and differ only in the
            // mode string.
            USMSharpenFilterDialog frm = new USMSharpenFilterDialog(MainCanvas, TimeUse, "选择性模糊");
            frm.ShowDialog();
        }

        private void MenuSurfaceBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            USMSharpenFilterDialog frm = new USMSharpenFilterDialog(MainCanvas, TimeUse, "表面模糊");
            frm.ShowDialog();
        }

        private void MenuShadowAndHighlight_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // ShadowAndHighlightDialog is used only by this entry in this file.
            ShadowAndHighlightDialog frm = new ShadowAndHighlightDialog(MainCanvas, TimeUse, "暗调高光");
            frm.ShowDialog();

        }

        private void MenuWaveletDenoise_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // Wavelet denoise uses GuidedFilterDialog, while wavelet sharpen below uses
            // MakeUpDialog, so the two wavelet entries do not share a dialog.
            GuidedFilterDialog frm = new GuidedFilterDialog(MainCanvas, TimeUse, "小波去噪");
            frm.ShowDialog();
        }

        private void MenuWaveletSharpen_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            MakeUpDialog frm = new MakeUpDialog(MainCanvas, TimeUse, "小波锐化");
            frm.ShowDialog();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on the explicit disposing path and only when it exists,
            // not when the finalizer calls Dispose(false).
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose runs whether or not disposing is true, so the Form's own resources are
            // released in both cases.
            base.Dispose(disposing);
        }

    }


}
