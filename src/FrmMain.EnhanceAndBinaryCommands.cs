/*
 * Menu handlers for the main form's enhancement, filtering, morphology, binarisation and fusion
 * commands. All of them work on the shared canvas (its Image, its raw pixel buffer ImageData, its
 * Stride and its Channel count) and on the TimeUse label. Most click handlers return when no image
 * is loaded and otherwise open a modal parameter dialog, passing the canvas, the label and a
 * caption. The others call a native routine directly on the canvas buffer, time it, write the
 * elapsed time to TimeUse and repaint; two of them build a new 8-bit grayscale bitmap and make it
 * the canvas image. The DropDownOpened handlers re-check the current image each time a submenu
 * opens and enable only the items whose input requirements it meets.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Demo
{
    public partial class FrmMain : Form
    {

        #region 图像变换菜单

        /// <summary>
        /// 上下翻转
        /// </summary>
        unsafe private void MenuFlipTopBottom_Click(object sender, EventArgs e)
        {
            // Every handler starts with this guard: the code below reads Image.Width, Image.Height
            // or PixelFormat, which would throw with no image loaded, so the click is silently
            // ignored instead.
            if (MainCanvas.Image == null)
            {
                return;
            }

            int width = MainCanvas.Image.Width;
            int height = MainCanvas.Image.Height;
            // Stride is read from the canvas rather than from the Image; it is the byte length of
            // one row including padding, so rows are addressed as row * stride and not as row *
            // width * channels.
            int stride = MainCanvas.Stride;
            // Source and destination are the same pointer, so the flipped rows overwrite the
            // canvas pixels and no second buffer is allocated.
            byte* inData = MainCanvas.ImageData;
            byte* outData = MainCanvas.ImageData;

            // Only the native call is timed; ElapsedMilliseconds truncates, so a 0.8 ms run is
            // shown as 0ms.
            Stopwatch sw = new Stopwatch();
            sw.Start();

            IM_FlipTopBottom(new IntPtr(inData), new IntPtr(outData), width, height, stride);

            sw.Stop();
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";

            // The pixels were changed through the raw buffer without assigning a new Image, so the
            // control must be told to repaint or the old picture stays on screen.
            MainCanvas.Refresh();
        }

        /// <summary>
        /// 基于导向滤波的色调映射
        /// </summary>
        private void tonemapGuidedFilterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The caption is the only argument that tells this item apart from the other items
            // opening the same dialog class; BlurBasedDialog is also opened for auto levels,
            // gray-world balance and others with a different caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "基于导向滤波的色调映射");
            // ShowDialog is modal, so this handler does not return until the dialog closes; any
            // change to the canvas is made while it is open.
            dlg.ShowDialog();
        }

        /// <summary>
        /// 亮度对比度  
        /// </summary>
        private void MenuAdjustBrightnessAndContrast_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The same GuidedFilterDialog class is opened for brightness/contrast, motion blur,
            // haze removal, zoom blur, photocopy, range, dust and scratches, median and smart
            // blur, told apart only by the caption.
            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse,"亮度对比度");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 反色
        /// </summary>
        private void MenuInvert_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // NoParaDialog is opened for inversion, local gamma correction and outline extraction.
            NoParaDialog dlg = new NoParaDialog(MainCanvas, TimeUse,"反色");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 图像增强菜单
        /// </summary>
        private void MenuAdjust_Click(object sender, EventArgs e)
        {

        }

        private void MenuSoftglow_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // MakeUpDialog is opened here for soft glow and, with a different caption, for
            // high-frequency emphasis filtering.
            MakeUpDialog dlg = new MakeUpDialog(MainCanvas, TimeUse, "柔光");
            dlg.ShowDialog();
        }
        

        /// <summary>
        /// 旋转和缩放
        /// </summary>
        private void MenuRotate_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The dialog receives the canvas itself, so a rotation or scale that changes the image
            // size is applied through the canvas rather than by this handler.
            RotateDialog dlg = new RotateDialog(MainCanvas, TimeUse, "旋转和缩放");
            dlg.ShowDialog();
        }

        #endregion

        #region 模糊选项菜单

        /// <summary>
        /// 运动模糊
        /// </summary>
        private void MenuMotionBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse, "运动模糊");
            dlg.ShowDialog();

        }

      

        #endregion

        #region 增强菜单

        private void MenuHazeRemovalBasedonContrastEnhancement_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse, "对比度增强去雾");
            dlg.ShowDialog();
        }

        
        /// <summary>
        /// 增强
        /// </summary>
        private void MenuEnhance_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 自动色阶
        /// </summary>
        private void MenuAutoLevel_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse,"自动色阶");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 局部Gamma校正
        /// </summary>
        private void MenuIM_LocalExponentialCorrection_SSE_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            NoParaDialog dlg = new NoParaDialog(MainCanvas, TimeUse,"局部Gamma校正");
            dlg.ShowDialog();
        }
        
        /// <summary>
        /// 灰度世界白平衡
        /// </summary>
        private void MenuAWB_GrayWorld_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse,"灰度世界白平衡");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 水下图像增强(论文复现)
        /// </summary>
        unsafe private void MenuUnderWaterImageEnhancement_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // pc holds the counter frequency in ticks per second; pc_a and pc_b hold the counter
            // before and after the call.
            long pc = 0, pc_a = 0, pc_b = 0;//定義程序計算時間計數器 

            QueryPerformanceFrequency(ref pc);//開始記時
            QueryPerformanceCounter(ref pc_a);

            // The canvas buffer is passed as both input and output, so the enhancement is written
            // back in place; the width and height come from the Image and the row pitch from the
            // canvas.
            IM_UnderWaterImageEnhancement(
                MainCanvas.ImageData,
                MainCanvas.ImageData,
                MainCanvas.Image.Width,
                MainCanvas.Image.Height, 
                MainCanvas.Stride);

            QueryPerformanceCounter(ref pc_b);//停止記時
            // Ticks are converted to milliseconds and rounded to two places: with pc = 10,000,000
            // and pc_b - pc_a = 123,456, the label shows 12.35ms.
            TimeUse.Text = "计算用时" + Math.Round(((pc_b - pc_a) * 1000.0 / pc), 2).ToString() + "ms.";

            MainCanvas.Refresh();
        }

       
        #endregion

        #region 模糊菜单

        /// <summary>
        /// 缩放模糊
        /// </summary>
        private void MenuZoomBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse,"缩放模糊");
            dlg.ShowDialog();
        }
       
        private void MenuIM_ALTM_Retinex_SSE_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Shares BlurBasedDialog with many other items; the caption passed is the low-light
            // enhancement title.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "低照度增强");
            dlg.ShowDialog();
        }

        /// <summary>
        /// Butterworth低通滤波回调
        /// </summary>
        private void MenuButterworthLowPass_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The caption string must stay as written, since it is the only value distinguishing
            // this call from the other BlurBasedDialog items.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "Butterworth低通滤波");
            dlg.ShowDialog();
        }

        private void MenuHighFrequencyEmphasizeFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            MakeUpDialog dlg = new MakeUpDialog(MainCanvas, TimeUse, "高频强调滤波");
            dlg.ShowDialog();
        }
        #endregion

        #region 显著区域菜单


        /// <summary>
        /// Kuwahara降噪滤波
        /// </summary>
        private void MenuKuwaharaFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Kuwahara filtering is reached through the same BlurBasedDialog class, selected by
            // its caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "Kuwahara滤波");
            dlg.ShowDialog();
        }

        /// <summary>
        /// FT检测，返回8位灰度图表示的显著图
        /// </summary>
         unsafe private void MenuFT_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The saliency map is written to a new bitmap of the canvas size in 8bpp indexed
            // format, one byte per pixel, instead of overwriting the colour canvas.
            Bitmap bitmap2 = new Bitmap(MainCanvas.Image.Width, MainCanvas.Image.Height, PixelFormat.Format8bppIndexed);//8位灰度图 
            // The new bitmap is locked read/write so that its Scan0 can be handed to the native
            // routine as the output buffer.
            BitmapData bmpData2 = bitmap2.LockBits(new Rectangle(0, 0, bitmap2.Width, bitmap2.Height), ImageLockMode.ReadWrite, bitmap2.PixelFormat);
            // Bitmap.Palette returns a copy, so the entries are edited on this copy and assigned
            // back below; without a ramp palette the 8-bit values would not display as grays.
            ColorPalette palette2 = bitmap2.Palette;

            for (int i = 0; i < palette2.Entries.Length; i++)//这一段建立调色板，很重要，如果没有调色板显示会不正常
            {
                // Entry i maps index i to gray (i, i, i) at full opacity, so a map value of 128
                // shows as mid-gray; an 8bpp palette has 256 entries, which keeps i inside the
                // 0–255 range FromArgb accepts.
                palette2.Entries[i] = Color.FromArgb(255, i, i, i);
            }
            bitmap2.Palette = palette2;//这一段很重要，没有会颜色显示不正常
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // The source is the current canvas buffer with the canvas stride; the destination is
            // the locked scan of the new 8-bit bitmap.
            IM_SalientRegionDetection_FT(new IntPtr(MainCanvas.ImageData),
                bmpData2.Scan0,
                MainCanvas.Image.Width,
                MainCanvas.Image.Height,
                MainCanvas.Stride,
                true);

            sw.Stop();
            TimeUse.Text = "计算用时" + sw.ElapsedMilliseconds.ToString() + "ms.";
            
            // The bitmap must be unlocked before it is assigned to the canvas, since a locked
            // bitmap cannot be drawn.
            bitmap2.UnlockBits(bmpData2);

            // Assigning a new Image makes the 8-bit map the current image, so later commands and
            // menu checks see an 8bpp indexed picture.
            MainCanvas.Image = bitmap2;
        }

  

        private void MenuSalientRegionDetection_Click(object sender, EventArgs e)
        {

        }
        #endregion

        private void MenuSalientRegionDetection_DropDownOpened(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // FT is offered only when the image is not 8bpp indexed; after FT has replaced the
            // canvas with its 8-bit map, the item turns disabled the next time this menu opens.
            if (MainCanvas.Image.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                // The return skips the line that re-enables the item. With no image loaded the
                // method returns earlier, so the item keeps whatever state the last opening left.
                MenuFT.Enabled = false;
                return;
            }

            MenuFT.Enabled = true;

        }

        private void MenuOther_Click(object sender, EventArgs e)
        {

        }

        private void MenuWeightedMedianBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Unlike most handlers, this dialog is shown with the form as its owner, so it stays
            // above the main window and is centred relative to it.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "加权中值模糊");
            dlg.ShowDialog(this);
            
        }

        /// <summary>
        /// 双边滤波
        /// </summary>
        private void MenuSeparableBilateralFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // WeightedMedianBlurDialog is opened for separable bilateral filtering here and for
            // the domain transform filter further down, distinguished by caption.
            WeightedMedianBlurDialog dlg = new WeightedMedianBlurDialog(MainCanvas, TimeUse, "分离的双边滤波");
            dlg.ShowDialog(this);            
        }

        /// <summary>
        /// 添加图像盲水印
        /// </summary>
        unsafe private void MenuAddBlindWaterMark_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The first filter entry accepts any file; ReadBitmapFile decides whether it can be
            // loaded.
            OpenFileDialog dlg = new OpenFileDialog()
            {
                 Filter = "All files(*.*) |*.*|Bitmap files (*.Bitmap)|*.Bmp|Jpeg files (*.jpg)|*.jpg|Png files (*.png)|*.png"
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                
                Bitmap bitmap = ReadBitmapFile(dlg.FileName);
                // A file that could not be read returns null here, and the command stops without
                // touching the canvas.
                if (bitmap == null) return;

                // The watermark bitmap is locked in whatever pixel format it was loaded with; its
                // own width, height and stride are passed separately below because they need not
                // match the canvas.
                BitmapData bmpData2 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);


                long pc = 0, pc_a = 0, pc_b = 0;//定義程序計算時間計數器 

                QueryPerformanceFrequency(ref pc);//開始記時
                QueryPerformanceCounter(ref pc_a);
                // Arguments are canvas buffer as host, watermark pixels, canvas buffer as output,
                // then canvas geometry followed by watermark geometry, so the host image is
                // modified in place.
                int ret = IM_AddImageBlindWaterMark(
                   MainCanvas.ImageData,
                   (byte*)(bmpData2.Scan0),
                   MainCanvas.ImageData,
                   MainCanvas.Image.Width,
                   MainCanvas.Image.Height,
                   MainCanvas.Stride,
                   bmpData2.Width,
                    bmpData2.Height,
                   bmpData2.Stride);

                // A return of 0 is reported as done, any other value as a failure; the canvas is
                // refreshed either way.
                if (ret == 0)
                {
                    MessageBox.Show("水印添加完成，请点击频谱图显示隐藏的水印.");
                }
                else
                {
                    MessageBox.Show("水印添加失败，错误码: " + ret);
                }

                QueryPerformanceCounter(ref pc_b);//停止記時
                TimeUse.Text = "计算用时" + Math.Round(((pc_b - pc_a) * 1000.0 / pc), 2).ToString() + "ms.";


                

                // Unlock comes before Dispose, and both come after the native call, because the
                // call reads the watermark through the locked scan pointer.
                bitmap.UnlockBits(bmpData2);

                MainCanvas.Refresh();

                // The watermark bitmap is only needed for the duration of the call, so it is
                // released here rather than kept.
                bitmap.Dispose();

            }
        }

        unsafe private void MenuDevignetting_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            long pc = 0, pc_a = 0, pc_b = 0;//定義程序計算時間計數器 

            QueryPerformanceFrequency(ref pc);//開始記時
            QueryPerformanceCounter(ref pc_a);

            // Same in-place pattern as the flip: one buffer wrapped in IntPtr for both input and
            // output.
            IM_Devignetting(
                new IntPtr(MainCanvas.ImageData),
                new IntPtr(MainCanvas.ImageData),
                MainCanvas.Image.Width,
                MainCanvas.Image.Height,
                MainCanvas.Stride);

            QueryPerformanceCounter(ref pc_b);//停止記時
            TimeUse.Text = "计算用时" + Math.Round(((pc_b - pc_a) * 1000.0 / pc), 2).ToString() + "ms.";

            MainCanvas.Refresh();
        }

        #region 二值化菜单
        private void MenuOilPainting_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "油画");
            dlg.ShowDialog();

        }

        private void MenuNiblackAdaptiveThreshold_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // LocalBinaryDialog serves both the Niblack and Wellner thresholding items, selected
            // by caption.
            LocalBinaryDialog dlg = new LocalBinaryDialog(MainCanvas, TimeUse, "Niblack局部二值");
            dlg.ShowDialog();
        }

        private void MenuWellnerAdaptiveThreshold_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            LocalBinaryDialog dlg = new LocalBinaryDialog(MainCanvas, TimeUse, "Wellner局部二值");
            dlg.ShowDialog();

        }

        private void MenuBernsenAdaptiveThreshold_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Bernsen thresholding goes through BlurBasedDialog, not LocalBinaryDialog, with this
            // English caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "BernsenVar Threshold");
            dlg.ShowDialog();
        }

        private void MenuLocalBinary_Click(object sender, EventArgs e)
        {

        }
        private void MenuGlobalBinary_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            GlobalBinaryDialog dlg = new GlobalBinaryDialog(MainCanvas, TimeUse, "全局二值化");
            dlg.ShowDialog();
        }
        #endregion

        unsafe private void MenuBinary_DropDownOpened(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Binarisation, morphology, feature and binary-info items all need a single-channel
            // image; for colour images all five are disabled and stay so until the menu is opened
            // again with a one-channel image.
            if (MainCanvas.Channel != 1)
            {
                MenuLocalBinary.Enabled = false;
                MenuGlobalBinary.Enabled = false;

                MenuProcessing.Enabled = false;
                MenuFeature.Enabled = false;

                MenuBinaryInfo.Enabled = false;
                
                return;

            }

            // These four are enabled for any single-channel image; whether their own sub-items are
            // usable is decided again when each submenu opens.
            MenuLocalBinary.Enabled = true;
            MenuGlobalBinary.Enabled = true;

            MenuProcessing.Enabled = true;
            MenuFeature.Enabled = true;



            // MenuBinaryInfo additionally requires IM_IsBinaryImage_SSE to report the buffer as
            // binary; the check scans the canvas each time the menu opens.
            MenuBinaryInfo.Enabled = IM_IsBinaryImage_SSE(MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);
        }

        private void MenuMisc_DropDownOpening(object sender, EventArgs e)
        {

        }

        unsafe private void MenuDifferentColorCount_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            int count = 0;
            // The native routine fills count through an out parameter; the result is only shown in
            // a message box and not stored.
            IM_GetDifferenetColorAmount(
                new IntPtr(MainCanvas.ImageData),
                MainCanvas.Image.Width,
                MainCanvas.Image.Height,
                MainCanvas.Stride,
                out count);

            MessageBox.Show("图像中不同的像素个数有:" + count.ToString() + "个.");
        }

        private void MenuGetOutline_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            NoParaDialog dlg = new NoParaDialog(MainCanvas, TimeUse, "轮廓");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 计算欧氏距离
        /// 单通道
        /// 二进制
        /// </summary>

        unsafe private void MenuShowEuclideanDistanceMap_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Same output setup as the FT command: a new 8bpp indexed bitmap of canvas size with a
            // gray ramp palette receives the distance map.
            Bitmap newBitmap = new Bitmap(MainCanvas.Image.Width, MainCanvas.Image.Height, PixelFormat.Format8bppIndexed);//8位灰度图 
            BitmapData newBmpData = newBitmap.LockBits(new Rectangle(0, 0, newBitmap.Width, newBitmap.Height), ImageLockMode.ReadWrite, newBitmap.PixelFormat);
            ColorPalette palette2 = newBitmap.Palette;
            for (int i = 0; i < palette2.Entries.Length; i++)//这一段建立调色板，很重要，如果没有调色板显示会不正常
            {
                palette2.Entries[i] = Color.FromArgb(255, i, i, i);
            }
            newBitmap.Palette = palette2;//这一段很重要，没有会颜色显示不正常

            long pc = 0, pc_a = 0, pc_b = 0;//定義程序計算時間計數器 
            QueryPerformanceFrequency(ref pc);//開始記時
            QueryPerformanceCounter(ref pc_a);


            // The source is the canvas buffer with the canvas stride, the destination is the new
            // bitmap's locked scan as a byte pointer.
            IM_ShowEuclideanDistanceMap(MainCanvas.ImageData,
                (byte*)(newBmpData.Scan0),
                MainCanvas.Image.Width,
                MainCanvas.Image.Height,
                MainCanvas.Stride);

          

            QueryPerformanceCounter(ref pc_b);//停止記時
            TimeUse.Text = "计算用时" + Math.Round(((pc_b - pc_a) * 1000.0 / pc), 2).ToString() + "ms.";

             // Unlocked before becoming the canvas image, as with the saliency map.
             newBitmap.UnlockBits(newBmpData);

            // The distance map replaces the binary image as the current canvas image.
            MainCanvas.Image = newBitmap;
        }

        private void MenuBinary_Click(object sender, EventArgs e)
        {

        }

        private void MenuErode_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "腐蚀");
            dlg.ShowDialog();
        }

        private void MenuDilate_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "膨胀");
            dlg.ShowDialog();
        }

        unsafe private void MenuFeature_DropDownOpened(object sender, EventArgs e)
        {
           
            if (MainCanvas.Image == null)
            {
                return;
            }

           // The chained assignment gives both items the same result of a single binary test on
           // the canvas buffer.
           MenuGetOutline.Enabled = MenuShowEuclideanDistanceMap.Enabled = IM_IsBinaryImage_SSE(MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);

        }

        unsafe private void MenuProcessing_DropDownOpened(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }


            // All eight morphology items are enabled or disabled together from one binary check of
            // the current buffer.
            MenuClearIsolatePoint.Enabled
                = MenuErode.Enabled
                = MenuDilate.Enabled
                = MenuFillHole.Enabled
                = MenuThinGuo.Enabled
                = MenuThinZhang.Enabled = MenuMorph.Enabled = MenuMajority.Enabled = IM_IsBinaryImage_SSE(MainCanvas.ImageData, MainCanvas.Image.Width, MainCanvas.Image.Height, MainCanvas.Stride);

        }



       
        private void MenuClearIsolatePoint_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Reached only when the processing submenu found the image binary, because that check
            // governs this item's Enabled state.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "清除孤点");
            dlg.ShowDialog();
        }

        private void MenuFrankleMccannRetinex_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "FrankleMccann Retinex");
            dlg.ShowDialog();

        }

        /// <summary>
        /// 域变换滤波
        /// </summary>
        private void MenuDomainTransformFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Shown with the form as owner, like the other WeightedMedianBlurDialog item.
            WeightedMedianBlurDialog dlg = new WeightedMedianBlurDialog(MainCanvas, TimeUse, "Domain Transform Filter");
            dlg.ShowDialog(this);
        }

        private void MenuMisc_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 使用Floodfill填补孔洞
        /// </summary>
        private void CmdFillHole_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse,"填充孔洞");
            // Fill-hole is one of the items the processing submenu enables only for binary images.
            dlg.ShowDialog(this);
        }

        private void MenuRemoveBackGround_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "移除背景");
            dlg.ShowDialog();
        }

        private void MenuProcessing_Click(object sender, EventArgs e)
        {

        }

        private void MenuLocalLaplacianFilter_Click(object sender, EventArgs e)
        {

        }

        private void MenuPyramid_Click(object sender, EventArgs e)
        {

        }

        private void MenuEnhanceBasedOnErodeAndDilate_Click(object sender, EventArgs e)
        {

            if (MainCanvas.Image == null)
            {
                return;
            }

            // HomomorphicFilteringDialog is opened here for the extremum-based enhancement item.
            HomomorphicFilteringDialog dlg = new HomomorphicFilteringDialog(MainCanvas, TimeUse, "基于极值的增强");
            dlg.ShowDialog();
        }

        private void MenuBlend_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }


            // MultImageDialog handles the blend command; the canvas and timing label are passed as
            // for the single-image dialogs.
            MultImageDialog dlg = new MultImageDialog(MainCanvas, TimeUse, "BlendImage");
            dlg.ShowDialog();

        }

      

        private void MenuMultImage_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // NCC is enabled only for 8bpp indexed images and mask-based pyramid fusion only for
            // 24bpp RGB; other formats, such as 32bpp, disable both.
            MenuNCC.Enabled = MainCanvas.Image.PixelFormat == PixelFormat.Format8bppIndexed;
            MenuLaplacePyramidFusionWithMask.Enabled = MainCanvas.Image.PixelFormat == PixelFormat.Format24bppRgb;
        }

        private void MenuIM_LaplacePyramidFusion_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The same LaplacePyramidFusionDialog class serves plain fusion and fusion with a
            // mask; the caption selects which.
            LaplacePyramidFusionDialog dlg = new LaplacePyramidFusionDialog(MainCanvas, TimeUse, "LaplacePyramidFusion");
            dlg.ShowDialog();
        }

        private void MenuEdgeCanny_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            EdgeCannyDialog dlg = new EdgeCannyDialog(MainCanvas, TimeUse, "EdgeCanny");
            dlg.ShowDialog();

        }

        private void edgeDetectionToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }


            // Canny and Deriche edge items both require a single-channel image and are toggled
            // together.
            if (MainCanvas.Channel != 1)
            {
                MenuEdgeCanny.Enabled = MenuEdgeDeriche.Enabled = false;
                return;
            }

            MenuEdgeCanny.Enabled = MenuEdgeDeriche.Enabled = true;
        }

        private void MenuHistgram_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The histogram form takes only the canvas; it is not given the timing label.
            FrmHistgram dlg = new FrmHistgram(MainCanvas);
            dlg.ShowDialog();
        }

        /// <summary>
        /// 局部2D调色板(HaldCLUT)
        /// 将当前图像进行。例如：轻松通过"乳白色夜光 "调色板素材制作出"乳白色夜光 "风格效果
        /// </summary>
        unsafe private void MenuLut2D_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            OpenFileDialog dlg = new OpenFileDialog()
            {
                Filter = "All files(*.*) |*.*|Bitmap files (*.Bitmap)|*.Bmp|Jpeg files (*.jpg)|*.jpg|Png files (*.png)|*.png"
            };
            if (dlg.ShowDialog() == DialogResult.OK)
            {

                Bitmap bitmap = ReadBitmapFile(dlg.FileName);
                if (bitmap == null) return;
                // The LUT image is accepted only when it is exactly 512 by 512 pixels in 24bpp
                // RGB; anything else produces a message and leaves the canvas unchanged.
                if (bitmap.Width == 512 && bitmap.Height == 512 && bitmap.PixelFormat == PixelFormat.Format24bppRgb)
                {

                    BitmapData bmpData2 = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat);


                    long pc = 0, pc_a = 0, pc_b = 0;//定義程序計算時間計數器 

                    QueryPerformanceFrequency(ref pc);//開始記時
                    QueryPerformanceCounter(ref pc_a);
                    // Canvas buffer as input, LUT pixels, canvas buffer as output: the colour
                    // lookup is applied in place. Only the canvas geometry is passed, since the
                    // LUT size is fixed by the check above.
                    IM_Lut2D(
                       MainCanvas.ImageData,
                       (byte*)(bmpData2.Scan0),
                       MainCanvas.ImageData,
                       MainCanvas.Image.Width,
                       MainCanvas.Image.Height,
                       MainCanvas.Stride);



                    QueryPerformanceCounter(ref pc_b);//停止記時
                    TimeUse.Text = "计算用时" + Math.Round(((pc_b - pc_a) * 1000.0 / pc), 2).ToString() + "ms.";




                    bitmap.UnlockBits(bmpData2);

                    MainCanvas.Refresh();
                }
                else
                {
                    MessageBox.Show("Lut图必须是宽度和高度都为512像素的24位图像");
                }

                // Runs on both branches, so a LUT file that was loaded but rejected is released
                // too.
                bitmap.Dispose();
               

            }
        }

        private void MenuLaplacePyramidFusionWithMask_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            LaplacePyramidFusionDialog dlg = new LaplacePyramidFusionDialog(MainCanvas, TimeUse, "LaplacePyramidFusionWithMask");
            dlg.ShowDialog();
        }

        private void MenuRender_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// 已知梯度场的方向，线性迭代绘制满足此梯度场的图像
        /// </summary>
        private void MenuVectorField_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }


            // The vector-field rendering item is another BlurBasedDialog caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse,"矢量场");
            dlg.ShowDialog();
        }

       


        private void MenuOpen_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }


            // Opening and closing are separate items that share BlurBasedDialog and differ only in
            // caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse,"开操作");
            dlg.ShowDialog();
        }

       


        private void MenuClose_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }


            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse,"闭操作");
            dlg.ShowDialog();
        }

       

       /// <summary>
        /// 基于顶帽变换和退化底帽变换的灰度图像增强
       /// </summary>
        private void MenuIM_EnhanceContrastBasedonTopBotHat_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }


            // Top-hat and bottom-hat contrast enhancement is selected by this caption within
            // BlurBasedDialog.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "形态学增强");
            dlg.ShowDialog();
        }



        private void MenuRetinex_Click(object sender, EventArgs e)
        {
           
            if (MainCanvas.Image == null)
            {
                return;
            }


            // USMSharpenFilterDialog is opened for Retinex here and for glowing edges below.
            USMSharpenFilterDialog dlg = new USMSharpenFilterDialog(MainCanvas, TimeUse, "Retinex");
            dlg.ShowDialog();
        }

       
        private void MenuPhotoCopy_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse,"影印");
            dlg.ShowDialog();
        }


        private void MenuRangeFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }


            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse,"Range");
            dlg.ShowDialog();
        }


        private void MenuGlowingEdges_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }


            USMSharpenFilterDialog dlg = new USMSharpenFilterDialog(MainCanvas, TimeUse, "GlowingEdges");
            dlg.ShowDialog();
        }


        private void MenuTraceContour_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }


            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse,"等高线");
            dlg.ShowDialog();
        }

       
        private void MenuDustAndScratches_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse,"蒙尘和划痕");
            dlg.ShowDialog();
        }

        private void Median_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse,"中间值");
            dlg.ShowDialog();
        }

        private void MenuContinuousBlockAmount_Click(object sender, EventArgs e)
        {

        }

        private void MenuBinaryInfo_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }
            // The binary-info dialog is given an empty caption; this item is enabled only when the
            // binary menu found a binary single-channel image.
            BinaryInfoDialog dlg = new BinaryInfoDialog(MainCanvas, TimeUse, "");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 带通滤波
        /// </summary>
        private void MenuBandPassFilter_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // The band-pass dialog also receives an empty caption.
            BandPassFilterDialog dlg = new BandPassFilterDialog(MainCanvas, TimeUse, "");
            dlg.ShowDialog();
        }
        /// <summary>
        /// 光照补偿
        /// </summary>
        private void MenuLightCompensation_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Light compensation is another BlurBasedDialog item.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "光照补偿");
            dlg.ShowDialog();
        }

        private void MenuRadiusSharpen_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Radius sharpening is selected by this caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "RadiusSharpen");
            dlg.ShowDialog();
        }

        private void HistogramEqualization_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Histogram equalisation is selected by this caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "直方图均衡");
            dlg.ShowDialog();
        }

        private void MenuMaskDodging_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Mask dodging is selected by this caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "MASK匀光");
            dlg.ShowDialog();
        }

        /// <summary>
        /// 智能模糊
        /// </summary>
        private void MenuSmartBlur_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Smart blur shares GuidedFilterDialog with the other items listed above.
            GuidedFilterDialog dlg = new GuidedFilterDialog(MainCanvas, TimeUse, "智能模糊");
            dlg.ShowDialog();
        }
        /// <summary>
        /// 自动对比度
        /// </summary>
        private void MenuAutoContrast_Click(object sender, EventArgs e)
        {
            if (MainCanvas.Image == null)
            {
                return;
            }

            // Auto contrast, like auto levels earlier, goes through BlurBasedDialog with its own
            // caption.
            BlurBasedDialog dlg = new BlurBasedDialog(MainCanvas, TimeUse, "自动对比度");
            dlg.ShowDialog();
        }
    }
}
