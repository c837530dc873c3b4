/*
 * Runs one of many native image routines on a canvas image as a live preview, driven by two
 * numeric sliders, an implementation choice and a few caption-specific switches. The constructor
 * copies the canvas pixels into an unmanaged buffer, Clone. UpdateCanvas always passes that copy
 * as the source and the canvas buffer as the destination, so every preview starts from the
 * untouched image rather than from the previous result. The form caption selects both the control
 * setup in Load and the routine called in UpdateCanvas, so the caption strings in the two places
 * must match exactly. Control change handlers all lead to UpdateCanvas, the trackbars through
 * their up-down partners. Closing without OK copies Clone back into the canvas, and closing in any
 * case frees Clone.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace Demo
{
    /// <summary>
    /// Form that owns the Clone buffer for its whole life. The buffer is allocated in the
    /// constructor, read by every preview and released in FormClosing, so nothing may use Clone
    /// after the form has started closing.
    /// </summary>
    public class GuidedFilterDialog : Form
    {
        /// <summary>
        /// Target canvas whose ImageData buffer is overwritten by each preview pass and refilled
        /// from Clone when the dialog is cancelled or preview is turned off.
        /// </summary>
        private Canvas canvas;
        /// <summary>
        /// Status label lent by the caller. UpdateCanvas first writes a wait message into it, then
        /// the mean time per pass and the PSNR, MSE and mutual-information figures.
        /// </summary>
        private ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Row size in bytes from WIDTHBYTES. It is used only for the length of the Clone copies;
        /// the native routines receive canvas.Stride instead.
        /// </summary>
        private int Stride;
        /// <summary>
        /// True while Load reconfigures the controls. Each range or value change in Load raises
        /// ValueChanged, and this flag makes UpdateCanvas skip the filter until every parameter has
        /// its final value.
        /// </summary>
        private bool Locked;
        private System.ComponentModel.IContainer components;
        private Button btnCancel;
        private Button btnOk;
        private GroupBox groupBox;
        /// <summary>
        /// First generic parameter. Its label, range and meaning depend on the caption: radius,
        /// threshold, brightness, length, pyramid level and so on. UpdateCanvas sometimes scales
        /// it, for example Radius.Value * 0.01f for the Drago bias.
        /// </summary>
        private TrackBar Radius;
        /// <summary>
        /// Kept in step with Radius in both directions. Its ValueChanged handler is the only route
        /// by which either Radius control starts a preview.
        /// </summary>
        private NumericUpDown RadiusUpDown;
        private Label label1;
        /// <summary>
        /// Numeric twin of SubSample. As with RadiusUpDown, its ValueChanged handler is what turns
        /// a change of either control into a preview.
        /// </summary>
        private NumericUpDown SubSampleUpDown;
        /// <summary>
        /// Second generic parameter. UpdateCanvas passes it as is or scaled: ×2 for Lee SpaceError,
        /// ×0.01 for Drago saturation, ×0.05 for wavelet noise, ×0.33 for ACE sigma, and ×0.01 + 1
        /// for the box-blur dehaze Omega.
        /// </summary>
        private TrackBar SubSample;
        private Label label2;
        /// <summary>
        /// When unchecked, UpdateCanvas skips all filtering and copies the original pixels from
        /// Clone back to the canvas, so the user sees the unfiltered image.
        /// </summary>
        private CheckBox ChkPreview;
        /// <summary>
        /// Caption-dependent switch. It selects the improved Lee routine, the separated median on
        /// the SSE path, soft thresholding for wavelet denoising, or FastMode for outlier removal.
        /// Load relabels it for each caption.
        /// </summary>
        private CheckBox ChkImproved;
        /// <summary>
        /// Holds the PureC, SSE and AVX radios. It starts disabled and only some captions in Load
        /// enable it. Otherwise the SSE radio, checked by default, stays selected and the SSE
        /// branch of UpdateCanvas is used.
        /// </summary>
        private GroupBox Optimization;
        private RadioButton OptAvx;
        private RadioButton OptSSE;
        private RadioButton OptPureC;
        /// <summary>
        /// Speed-test switch. When checked, UpdateCanvas runs the routine 100 times instead of once
        /// and divides the elapsed time by 100.
        /// </summary>
        private CheckBox ChkSpeed;
        /// <summary>
        /// Interference-type list for outlier removal. Load fills it with three entries, and its
        /// SelectedIndex goes straight to the native RemovePart argument.
        /// </summary>
        private ComboBox Cmb1;
        private Label Lbcmb;
        /// <summary>
        /// Two-way choice reused per caption. For outlier removal it picks the median or the mean
        /// basis. For wavelet denoising it picks wavelet or Gauss-Laplacian pyramid decomposition.
        /// </summary>
        private RadioButton Opt1;
        private RadioButton Opt2;

        /// <summary>
        /// Maps CopyMemory to RtlMoveMemory. Length is a byte count, and every call in this dialog
        /// passes canvas.Image.Height * Stride.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        #region "导向滤波"
        /// <summary>
        /// Called only from the SSE branch for the 导向滤波 caption, with every argument supplied, so
        /// the default Ratio and eps here are not used. Load has no block for that caption, so the
        /// designer defaults stay in effect: Radius 12 and SubSample 20 within 10..100.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_SelfGuidedFilter_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Ratio = 20, float eps = 0.01f);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_GuidedFilter_SSE(byte* Src, byte* Guide, byte* Dest, int Width, int Height, int Stride, int Radius, int Ratio = 20, float eps = 0.01f);
        #endregion

        #region "Lee高斯均方差滤波"
        /// <summary>
        /// Plain Lee routine. Every Lee call in UpdateCanvas passes SubSample.Value * 2 as
        /// SpaceError, so the Load default of 100 becomes 200. Radius is capped at 63 for this
        /// caption.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_LeeAdditvieNoiseFilter_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int SpaceError);

        /// <summary>
        /// SSE counterpart of the plain Lee routine, used when OptSSE is checked and ChkImproved is
        /// not. Its arguments are the same as in the PureC and AVX calls.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_LeeAdditvieNoiseFilter_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int SpaceError);

        /// <summary>
        /// AVX counterpart, chosen by the AVX branch under the same ChkImproved test as the other
        /// two variants.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_LeeAdditvieNoiseFilter_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int SpaceError);
        #endregion

        #region "图像熵"
        /// <summary>
        /// Shift receives SubSample.Value, which Load limits to 0..4 with a default of 3 for this
        /// caption. Radius defaults to 12 and may reach 100.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_GetImageEntropy_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Shift);
        /// <summary>
        /// SSE variant, used when the Optimization group is left at its SSE default.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_GetImageEntropy_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Shift);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_GetImageEntropy_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Shift);
        #endregion

        #region "移除异常值"
        /// <summary>
        /// The last three ints are built from controls: RemovePart from Cmb1.SelectedIndex (0..2),
        /// MedianBased from Opt1 (1 or 0), and FastMode from ChkImproved (1 or 0). Threshold is
        /// SubSample in 0..255, with a default of 50.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_RemoveOutliers_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold, int RemovePart, int MedianBased, int FastMode);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_RemoveOutliers_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold, int RemovePart, int MedianBased, int FastMode);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_RemoveOutliers_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold, int RemovePart, int MedianBased, int FastMode);
        #endregion

        #region "Lee高斯均方差滤波改进版"
        /// <summary>
        /// Replaces the plain Lee routine when ChkImproved is checked. It takes identical
        /// arguments, so switching between the two needs no other change.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_ImprovedLeeAdditvieNoiseFilter_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int SpaceError);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_ImprovedLeeAdditvieNoiseFilter_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int SpaceError);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_ImprovedLeeAdditvieNoiseFilter_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int SpaceError);
        #endregion

        #region "基于Box-blur实现的快速双边保边平滑滤波"
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_LeeAdditvieNoiseFilter_WithEdgePreserved(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int SpaceError);
        #endregion

        #region "Drago色调映射"
        /// <summary>
        /// Bias and Saturation arrive as percentage slider values times 0.01f. The defaults 85 and
        /// 100 give 0.85 and 1.0. Load's ranges allow 0.50..1.00 for bias and 0.50..1.50 for
        /// saturation.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_TonemapDrago_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, float Bias, float Saturation);
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_TonemapDrago_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, float Bias, float Saturation);
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_TonemapDrago_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, float Bias, float Saturation);
        #endregion

        #region "高低阈值二值化"
        /// <summary>
        /// Used only from the SSE branch for the 高低阈值二值化 caption, with the low and high threshold
        /// sliders as B and C. Both range over 0..255, with defaults 100 and 200.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DualThreshold(byte* Src, byte* Dest, int Width, int Height, int Stride, int B, int C);
        #endregion

        #region "运动模糊"
        /// <summary>
        /// Length takes Radius (1..200, default 20) and Angle takes SubSample (0..360, default 30),
        /// both unscaled. Only the SSE branch calls it.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_MotionBlur(byte* Src, byte* Dest, int Width, int Height, int Stride, int Length, int Angle);
        #endregion

        #region "亮度对比度"
        /// <summary>
        /// Brightness and contrast arrive as B and C, each in -100..100 and each defaulting to 0.
        /// Load sets the minimum to -100 on both the trackbars and the up-downs so that negative
        /// values pass between them.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_AdjustBrightnessAndContrast(byte* Src, byte* Dest, int Width, int Height, int Stride, int B, int C);
        #endregion

        #region "MSE"
        /// <summary>
        /// Fills PSNR through its out parameter. UpdateCanvas calls it once after the timed loop,
        /// comparing Clone with the filtered canvas buffer.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);
        #endregion

        #region "缩放模糊"
        /// <summary>
        /// CenterX and CenterY are the integer midpoint of the image in every call; a 101×75 image
        /// gives 50 and 37. Amount (1..200, default 20) and Quality (1..5, default 2) come from the
        /// two sliders.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_ZoomBlur_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Amount, int Quality, int CenterX, int CenterY);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_ZoomBlur_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Amount, int Quality, int CenterX, int CenterY);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_ZoomBlur_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Amount, int Quality, int CenterX, int CenterY);

        #endregion

        #region "Lee均方差增强"
        /// <summary>
        /// Radius (1..100, default 2) and Factor (0..200, default 50) come unscaled from the
        /// sliders. Load shares this setup block with the 中值锐化 caption.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_IlluminateImage_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Factor);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_IlluminateImage_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Factor);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_IlluminateImage_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Factor);
        #endregion
        #region "边缘强调"
        /// <summary>
        /// Factor comes from SubSample, whose range for this caption is 0..2000 with a default of
        /// 500. Radius is 1..100, with a default of 2.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_Emphasize_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Factor);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_Emphasize_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Factor);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_Emphasize_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Factor);
        #endregion
        #region "中间值滤波"
        /// <summary>
        /// Percent is SubSample in 0..99 (default 50), and Radius is limited to 1..127 for the 中间值
        /// caption.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_MedianBlur_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Percent);
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_MedianBlurFast_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Percent);
        
        /// <summary>
        /// Called by the SSE branch for 中间值 only while ChkImproved, labelled 分离的 for that caption,
        /// is unchecked.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_MedianBlur_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Percent);

        /// <summary>
        /// AVX variant. The AVX branch calls it without testing ChkImproved.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_MedianBlur_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Percent);
        #endregion

        #region "分离式中间值滤波"
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_Hori_MedianBlur(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Percent);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_Vert_MedianBlur(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Percent);

        /// <summary>
        /// Chosen by the SSE branch when ChkImproved is checked for 中间值. It takes the same
        /// arguments as IM_MedianBlur_SSE.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_MedianBlur_Separate(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Percent);
        #endregion

        #region "对比度增强去雾"
        /// <summary>
        /// Lamda and Gamma receive Radius (1..200, default 20) and SubSample (50..100, default 70)
        /// unscaled, from the SSE branch only.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DeHazeBasedonContrastEnhancement(byte* Src, byte* Dest, int Width, int Height, int Stride, int Lamda, int Gamma);
        #endregion

        #region "灰度影印"
        /// <summary>
        /// BackColor and ForeColor are the same fixed constants in every call. Only Radius (1..24,
        /// default 5) and Brightness (1..50, default 10) vary with the sliders.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_PhotoCopy_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Brightness, int BackColor, int ForeColor);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_PhotoCopy_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Brightness, int BackColor, int ForeColor);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_PhotoCopy_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Brightness, int BackColor, int ForeColor);
        #endregion

        #region "Range滤波"
        /// <summary>
        /// EdgeBrightness takes SubSample, which ranges over 1..500 with a default of 100. Radius
        /// is 1..100, with a default of 10.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_RangeFilter_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int EdgeBrightness);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_RangeFilter_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int EdgeBrightness);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_RangeFilter_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int EdgeBrightness);
        #endregion

        #region "蒙尘与划痕"
        /// <summary>
        /// Level takes SubSample in 0..255, defaulting to 0. Radius is limited to 1..64 for this
        /// caption.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DustAndScratches_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Level);


        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DustAndScratches_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Level);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DustAndScratches_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Level);
        #endregion

        #region "智能(SmartBlur)模糊"
        /// <summary>
        /// Called only from the SSE branch. Load caps Radius at 63 and sets Threshold to 0..255
        /// with a default of 25. Radius keeps its designer minimum of 1 and its designer label.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_SmartBlur(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Threshold);
        #endregion

        #region "中值锐化"
        /// <summary>
        /// Radius (1..100, default 2) and Amount (0..200, default 50) are passed unscaled. The same
        /// setup block in Load also serves 照亮图像.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_MedianSharpen_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_MedianSharpen_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_MedianSharpen_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Amount);
        #endregion

        #region "高斯拉普拉斯金字塔增强算法(MuSICA)"
        /// <summary>
        /// Level is the pyramid layer count (1..12, default 8) and Strength is the detail strength
        /// (0..100, default 50). Only the SSE branch calls it.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_GaussLaplacianPyramidEnhancement(byte* Src, byte* Dest, int Width, int Height, int Stride, int Level, int Strength);
        #endregion

        #region "TV去噪"
        /// <summary>
        /// The int Radius value converts implicitly to the float Lamda, so the default 25 becomes
        /// 25.0f. Iteration is SubSample (1..100, default 16), and Condition is 0 in every call.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DualTVDenoising_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, float Lamda, int Iteration, int Condition);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DualTVDenoising_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, float Lamda, int Iteration, int Condition);

        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DualTVDenoising_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, float Lamda, int Iteration, int Condition);
        #endregion


        #region "双阈值化"
        /// <summary>
        /// Low and High come from the two sliders, both 0..255 with defaults 100 and 200. It is
        /// called from the SSE branch for the 双阈值二值化 caption.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DoubleThresholding(byte* Src, byte* Dest, int Width, int Height, int Stride, int Low, int High);
        #endregion
        #region "主成分"
        /// <summary>
        /// Radius ranges over 1..500 (default 10) and Percent over 0..100 (default 50), from the
        /// SSE branch only.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_BW_Majority(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, int Percent);
        #endregion

        #region "基于Boxblur的去雾"
        /// <summary>
        /// Omega is SubSample * 0.01f + 1.0f. The default 80 gives 1.8, and the 0..100 range maps
        /// to 1.0..2.0. Radius has a raised minimum of 5 for this caption.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DeHazeBasedOnBoxblur_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, float Omega);

        /// <summary>
        /// SSE variant of the box-blur dehaze, with the same Omega mapping.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DeHazeBasedOnBoxblur_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, float Omega);

        /// <summary>
        /// AVX variant of the box-blur dehaze, with the same Omega mapping.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_DeHazeBasedOnBoxblur_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Radius, float Omega);
        #endregion

        #region "小波去噪"
        /// <summary>
        /// Noise is SubSample * 0.05f, so the default 20 gives 1.0. Soft is ChkImproved.Checked. A
        /// C# bool in a P/Invoke signature is marshalled by default as a 4-byte Win32 BOOL.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_WaveletDenoise_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Level, float Noise, bool Soft);
        /// <summary>
        /// AVX variant, selected by the AVX branch when Opt1 is checked.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_WaveletDenoise_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Level, float Noise, bool Soft);
        /// <summary>
        /// Taken instead of the wavelet routine when Opt1 is not checked. It uses the same Level,
        /// Noise and Soft arguments.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_GaussLaplacianPyramid_Denoise_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Level, float Noise, bool Soft);
        /// <summary>
        /// AVX counterpart of the pyramid denoise, taken under the same Opt1 test.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_GaussLaplacianPyramid_Denoise_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Level, float Noise, bool Soft);
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_WaveletDenoise_SSEF(byte* Src, byte* Dest, int Width, int Height, int Stride, int Level, float Noise);
        #endregion

        #region "均方误差"
        /// <summary>
        /// Returns its error figure through the out MSE parameter, which the status line shows next
        /// to PSNR.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);
        #endregion

        #region "ACE"
        /// <summary>
        /// Sigma is SubSample * 0.33f, so the default 9 gives 2.97 and the range 1..20 gives
        /// 0.33..6.6. distance takes Radius (1..100, default 17).
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_ACE(byte* Src, byte* Dest, int Width, int Height, int Stride, int distance, float Sigma);
        #endregion

        #region "高光去除"
        /// <summary>
        /// nu is Radius * 0.01f, so the default 10 gives 0.1 and the range 0..100 gives 0..1.
        /// Threshold is SubSample in 1..50, unscaled.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_SpecularityRemoval(byte* Src, byte* Dest, int Width, int Height, int Stride, float nu, int Threshold);
        #endregion

        #region "皮肤平滑"
        /// <summary>
        /// Takes a third buffer, the mask, with its own row stride StrideM, because the mask
        /// bitmap's row padding need not match the canvas. RadiusH and RadiusG come from the two
        /// sliders.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_Monkey(byte* Src, byte* Dest, byte* Mask, int Width, int Height, int Stride, int StrideM, int RadiusH, int RadiusG);
        #endregion

        #region "图像互信息"
        /// <summary>
        /// Compares Clone with the filtered canvas buffer and returns the result through Mutual. It
        /// is computed once per UpdateCanvas, after the timing ends.
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode, ExactSpelling = true)]
        private static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);
        #endregion

        /// <summary>
        /// Reads the high-resolution tick counter. UpdateCanvas samples it before the repeat loop
        /// and again after it.
        /// </summary>
        [DllImport("kernel32.dll ", CallingConvention = CallingConvention.StdCall)]
        private static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

        /// <summary>
        /// Ticks per second, the divisor that turns the tick difference into seconds.
        /// </summary>
        [DllImport("kernel32", CallingConvention = CallingConvention.StdCall)]
        private static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);

        /// <summary>
        /// Rounds a byte count up to the next multiple of 4 via bits: 101 pixels × 3 channels = 303
        /// bytes, 303*8+31 = 2455, 2455/32 = 76, 76*4 = 304. An exact 300 stays 300.
        /// </summary>
        private int WIDTHBYTES(int bytes)
        {
            return ((bytes * 8 + 31) / 32 * 4);
        }

        /// <summary>
        /// Unmanaged snapshot of the original pixels, Height * Stride bytes. It is null before the
        /// constructor fills it and after FormClosing frees it, which btnCancel_Click checks.
        /// </summary>
        unsafe private byte* Clone = null;

        /// <summary>
        /// Parent supplies the image and its buffer, Label is the status output and Caption selects
        /// the filter. Load and UpdateCanvas both dispatch on Text, so Caption must match one of
        /// their strings.
        /// </summary>
        public unsafe GuidedFilterDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            // InitializeComponent sets Text to GuidedFilter, so the caption assignment must come
            // after it or it would be overwritten.
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;
            // Row bytes come from the image width times the canvas channel count, rounded up to a
            // multiple of 4.
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            // AllocHGlobal memory is neither moved nor collected, so the raw byte* stays valid
            // until FreeHGlobal in FormClosing.
            Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            // Taken here, before any preview has run, so Clone holds the untouched image.
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
        }

        /// <summary>
        /// Refreshes the preview from the current control values. It times 1 or 100 runs of the
        /// routine picked by the optimization radio and the caption, reading Clone and writing the
        /// canvas. It then reports mean time and quality figures, or restores the original when
        /// preview is off.
        /// </summary>
        unsafe private void UpdateCanvas()
        {
            // While Load is still setting ranges, all work is skipped, but canvas.Refresh at the
            // end still runs.
            if (!Locked)
            {
                if (ChkPreview.Checked)
                {
                    long Freq = 0;
                    long Start = 0;
                    long End = 0;

                    // The start count is taken before the status message is painted, so that
                    // repaint falls inside the measured span.
                    QueryPerformanceFrequency(ref Freq);
                    QueryPerformanceCounter(ref Start);
                    int Loop = 1;
                    // In speed mode, 100 passes are averaged to smooth out timer resolution and
                    // one-off costs.
                    if (ChkSpeed.Checked)
                        Loop = 100;
                    TimeUse.Text = "正在进行" + Loop.ToString() + "次重复计算,请耐心等待......";
                    // Repaints the status strip now. The loop below blocks the UI thread, so
                    // without this the message would not show until the work had finished.
                    TimeUse.GetCurrentParent().Refresh();
                    // Every pass reads from Clone and writes the canvas, so all passes in speed
                    // mode start from the same input.
                    for (int i = 0; i < Loop; i++)
                    {
                        // The checked optimization radio picks the branch, then the caption picks
                        // the routine. A caption with no case in the chosen branch leaves the
                        // canvas buffer as it was for that pass.
                        if (OptPureC.Checked)
                        {
                            if (Text.Equals("中间值"))
                            {
                                IM_MedianBlur_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("边缘强调"))
                            {
                                IM_Emphasize_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("TV去噪"))
                            {
                                IM_DualTVDenoising_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, 0);
                            }
                            else if (Text.Equals("Drago色调映射"))
                            {
                                // Both sliders are percentages; for example, 85 and 100 give a
                                // bias of 0.85 and a saturation of 1.0.
                                IM_TonemapDrago_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.01f, SubSample.Value * 0.01f);
                            }
                            else if (Text.Equals("照亮图像"))
                            {
                                IM_IlluminateImage_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("基于均值的去雾"))
                            {
                                // The dehaze amount is mapped into 1.0..2.0, so 80 gives 1.8.
                                IM_DeHazeBasedOnBoxblur_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, (SubSample.Value * 0.01f) + 1.00f);
                            }
                            else if (Text.Equals("中值锐化"))
                            {
                                IM_MedianSharpen_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("缩放模糊"))
                            {
                                // The zoom centre is the image midpoint by integer division; for
                                // example, 640×480 gives 320, 240.
                                IM_ZoomBlur_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, canvas.Image.Width / 2, canvas.Image.Height / 2);
                            }
                            else if (Text.Equals("蒙尘和划痕"))
                            {
                                IM_DustAndScratches_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("Range"))
                            {

                                IM_RangeFilter_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("影印"))
                            {
                                IM_PhotoCopy_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, 0x00FFFFFF, 0x00000000);
                            }
                            else if (this.Text.Equals("Lee均方差滤波"))
                            {
                                // ChkImproved swaps in the improved Lee routine. In both cases the
                                // variance slider is doubled, so 100 becomes SpaceError 200.
                                if (!ChkImproved.Checked)
                                {
                                    IM_LeeAdditvieNoiseFilter_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 2);
                                }
                                else
                                {
                                    IM_ImprovedLeeAdditvieNoiseFilter_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 2);
                                }
                            }
                            else if (Text.Equals("移除异常值"))
                            {
                                // The combo index 0..2 follows the order the items were added in
                                // Load. The Opt1 radio (中间值) sends 1 and Opt2 (平均值) sends 0 for MedianBased.
                                // The checkbox, labelled as the fast version for this caption,
                                // sends FastMode 1.
                                IM_RemoveOutliers_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, Cmb1.SelectedIndex, Opt1.Checked ? 1 : 0, ChkImproved.Checked ? 1 : 0);
                            }
                            else if (Text.Equals("图像熵"))
                            {
                                IM_GetImageEntropy_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                        }
                        else if (OptAvx.Checked)
                        {
                            // Reached only for captions whose Load block enabled the Optimization
                            // group and after the user chose AVX.
                            if (Text.Equals("中间值"))
                            {
                                IM_MedianBlur_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("边缘强调"))
                            {
                                IM_Emphasize_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("TV去噪"))
                            {
                                IM_DualTVDenoising_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, 0);
                            }
                            else if (Text.Equals("Drago色调映射"))
                            {
                                IM_TonemapDrago_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.01f, SubSample.Value * 0.01f);
                            }
                            else if (Text.Equals("照亮图像"))
                            {
                                IM_IlluminateImage_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("基于均值的去雾"))
                            {
                                IM_DeHazeBasedOnBoxblur_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, (SubSample.Value * 0.01f) + 1.00f);
                            }
                            else if (Text.Equals("中值锐化"))
                            {
                                IM_MedianSharpen_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("缩放模糊"))
                            {
                                IM_ZoomBlur_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, canvas.Image.Width / 2, canvas.Image.Height / 2);
                            }
                            else if (Text.Equals("蒙尘和划痕"))
                            {
                                IM_DustAndScratches_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("Range"))
                            {
                                IM_RangeFilter_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("影印"))
                            {
                                IM_PhotoCopy_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, 0x00FFFFFF, 0x00000000);
                            }
                            else if (Text.Equals("图像熵"))
                            {
                                IM_GetImageEntropy_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (this.Text.Equals("Lee均方差滤波"))
                            {
                                if (!ChkImproved.Checked)
                                {
                                    IM_LeeAdditvieNoiseFilter_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 2);
                                }
                                else
                                {
                                    IM_ImprovedLeeAdditvieNoiseFilter_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 2);
                                }
                            }
                            else if (Text.Equals("移除异常值"))
                            {
                                IM_RemoveOutliers_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, Cmb1.SelectedIndex, Opt1.Checked ? 1 : 0, ChkImproved.Checked ? 1 : 0);
                            }
                            else if (Text.Equals("小波去噪"))
                            {
                                // Opt1 selects wavelet decomposition and otherwise the
                                // Gauss-Laplacian pyramid. Load disables the PureC radio for this
                                // caption, because the PureC branch has no case for it.
                                if (Opt1.Checked)
                                {
                                    IM_WaveletDenoise_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 0.05f, ChkImproved.Checked);
                                }
                                else
                                {
                                    IM_GaussLaplacianPyramid_Denoise_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 0.05f, ChkImproved.Checked);
                                }
                            }
                        }
                        else if (OptSSE.Checked)
                        {
                            // The designer checks OptSSE, so captions that leave the Optimization
                            // group disabled always run in this branch.
                            if (Text.Equals("导向滤波"))
                            {
                                // SubSample goes in as Ratio, and eps is fixed at 0.01f.
                                IM_SelfGuidedFilter_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, 0.01f);
                            }
                            else if (this.Text.Equals("Lee均方差滤波"))
                            {
                                if (!ChkImproved.Checked)
                                {
                                    IM_LeeAdditvieNoiseFilter_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 2);
                                }
                                else
                                {
                                    IM_ImprovedLeeAdditvieNoiseFilter_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 2);
                                }
                            }
                            else if (Text.Equals("Drago色调映射"))
                            {
                                IM_TonemapDrago_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.01f, SubSample.Value * 0.01f);
                            }
                            else if (Text.Equals("小波去噪"))
                            {
                                if (Opt1.Checked)
                                {
                                    IM_WaveletDenoise_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 0.05f, ChkImproved.Checked);
                                }
                                else
                                {
                                    IM_GaussLaplacianPyramid_Denoise_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 0.05f, ChkImproved.Checked);
                                }
                            }
                            // A separate if chain starts here. It is evaluated after the chain
                            // above whether or not that chain matched.
                            if (this.Text.Equals("双阈值二值化"))
                            {
                                IM_DoubleThresholding(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            if (this.Text.Equals("高低阈值二值化"))
                            {
                                IM_DualThreshold(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("图像熵"))
                            {
                                IM_GetImageEntropy_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("智能模糊"))
                            {
                                IM_SmartBlur(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("移除异常值"))
                            {
                                IM_RemoveOutliers_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, Cmb1.SelectedIndex, Opt1.Checked ? 1 : 0, ChkImproved.Checked ? 1 : 0);
                            }
                            else if (Text.Equals("亮度对比度"))
                            {
                                IM_AdjustBrightnessAndContrast(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("中值锐化"))
                            {
                                IM_MedianSharpen_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("照亮图像"))
                            {
                                IM_IlluminateImage_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("边缘强调"))
                            {
                                IM_Emphasize_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("运动模糊"))
                            {
                                IM_MotionBlur(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("主成分"))
                            {
                                IM_BW_Majority(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("基于均值的去雾"))
                            {
                                IM_DeHazeBasedOnBoxblur_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, (SubSample.Value * 0.01f) + 1.00f);
                            }
                            else if (Text.Equals("美颜"))
                            {
                                #region "皮肤平滑"
                                // The mask is read from Skin.BMP in the current working directory
                                // on every pass, so speed-mode timings include 100 file loads.
                                // Image.FromFile throws when the path cannot be opened.
                                System.Drawing.Bitmap Mask = (System.Drawing.Bitmap)Image.FromFile(System.IO.Path.Combine(Environment.CurrentDirectory, "Skin.BMP"));
                                // Requests a one-byte-per-pixel view. bmData.Stride is that view's
                                // row size and is passed as the mask stride, separately from
                                // canvas.Stride.
                                BitmapData bmData = Mask.LockBits(new Rectangle(0, 0, Mask.Width, Mask.Height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
                                // Radius feeds the high-pass radius and SubSample the Gaussian
                                // radius, ranging over 1..200 with defaults 20 and 10.
                                IM_Monkey(Clone, canvas.ImageData, (byte*)bmData.Scan0, canvas.Image.Width, canvas.Image.Height, canvas.Stride, bmData.Stride, Radius.Value, SubSample.Value);
                                // Scan0 is valid only while the bits are locked, so the native
                                // call must finish before UnlockBits, and Dispose must follow
                                // UnlockBits.
                                Mask.UnlockBits(bmData);
                                Mask.Dispose();
                                #endregion

                            }
                            else if (Text.Equals("缩放模糊"))
                            {
                                IM_ZoomBlur_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, canvas.Image.Width / 2, canvas.Image.Height / 2);
                            }
                            else if (Text.Equals("对比度增强去雾"))
                            {
                                IM_DeHazeBasedonContrastEnhancement(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("高光去除"))
                            {
                                // The nu slider is a percentage, so 10 becomes 0.1.
                                IM_SpecularityRemoval(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.01f, SubSample.Value);
                            }
                            else if (Text.Equals("中间值"))
                            {
                                // ChkImproved, labelled 分离的 here, switches to the separated median
                                // with identical arguments.
                                if (!ChkImproved.Checked)
                                {
                                    IM_MedianBlur_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                                }
                                else
                                {
                                    IM_MedianBlur_Separate(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                                }
                            }
                            else if (Text.Equals("影印"))
                            {
                                IM_PhotoCopy_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, 0x00FFFFFF, 0x00000000);
                            }
                            else if (Text.Equals("Range"))
                            {
                                IM_RangeFilter_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("蒙尘和划痕"))
                            {
                                IM_DustAndScratches_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                            else if (Text.Equals("TV去噪"))
                            {
                                IM_DualTVDenoising_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value, 0);
                            }
                            else if (Text.Equals("ACE"))
                            {
                                // Sigma is a third of the slider value, so 9 gives 2.97.
                                IM_ACE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value * 0.33f);
                            }
                            else if (Text.Equals("MUSICA增强"))
                            {
                                IM_GaussLaplacianPyramidEnhancement(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, SubSample.Value);
                            }
                        }
                    }
                    // End is read before the metrics, so only the filter passes and the status
                    // repaint are timed, not PSNR, MSE or mutual information.
                    QueryPerformanceCounter(ref End);
                    float PSNR = 0.0f;
                    float MSE = 0.0f;
                    float Mutual = 0.0f;
                    // All three metrics compare the original in Clone with the output of the last
                    // pass in the canvas buffer.
                    IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR);
                    IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out MSE);
                    IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);
                    // Mean milliseconds per pass = ticks × 1000 / frequency / loops. With
                    // 25,000,000 ticks at 10,000,000 per second over 100 loops, that is 2500 ms /
                    // 100 = 25 ms.
                    TimeUse.Text = "平均计算用时: " + Math.Round((double)(End - Start) * 1000 / (double)Freq / (double)Loop, 2).ToString() + "ms/" + "  PSNR: " + PSNR.ToString() + "/"
                        + "  MSE:" + MSE.ToString() + "/"
                        + "  Mutual:" + Mutual.ToString(); ;

                }
                else
                {
                    // With preview off, the canvas gets the original pixels back, so pressing OK
                    // in this state keeps the unfiltered image.
                    CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                }
            }
            // Runs in every case, including while Locked, so the canvas repaints whatever its
            // buffer currently holds.
            canvas.Refresh();
        }

        /// <summary>
        /// Restores the original pixels at once. The button's DialogResult of Cancel then closes
        /// the form through FormClosing.
        /// </summary>
        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            // Clone is null once FormClosing has freed it, so this guard stops a copy from a
            // released buffer.
            if (Clone == null) return;
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        /// <summary>
        /// OK keeps the filtered pixels now in the canvas. Any other DialogResult restores the
        /// original from Clone. The buffer is freed here in every case.
        /// </summary>
        private unsafe void GuidedFilterDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }
            // Compares the pointer with zero before release. FreeHGlobal must receive the same
            // pointer that AllocHGlobal returned.
            if (Clone != (void*)0)
            {
                Marshal.FreeHGlobal((IntPtr)Clone);
            }
            // Marks the buffer as released, so the null check in btnCancel_Click sees it.
            Clone = null;
        }

        /// <summary>
        /// Runs once before the form is first shown. It sets the labels, ranges, defaults and
        /// visible options for the caption, then unlocks and draws the first preview. A caption
        /// with no block keeps the designer settings: radius 1..256 and sub-sample 10..100.
        /// </summary>
        private void GuidedFilterDialog_Load(object sender, EventArgs e)
        {
            // Each range and value assignment below raises ValueChanged. Locked keeps those events
            // from running a filter with half-set parameters.
            Locked = true;
            if (Text.Equals("中值锐化") || Text.Equals("照亮图像"))
            {
                label1.Text = "半径";
                label2.Text = "数量";
                // Each range and value is set on the trackbar and its up-down twin together. If
                // they differed, RadiusUpDown_ValueChanged could assign the trackbar a value
                // outside its range, and TrackBar rejects that with an exception.
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = (decimal)100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Value = 2;
                RadiusUpDown.Value = (decimal)2;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                SubSample.Maximum = 200;
                SubSampleUpDown.Maximum = 200;
                SubSample.Value = 50;
                SubSampleUpDown.Value = (decimal)50;
                // The same checkbox is relabelled for each caption. For this block it is shown,
                // but the calls for 中值锐化 and 照亮图像 do not read it.
                ChkImproved.Text = "快速近似版";
                ChkImproved.Visible = true;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("图像熵"))
            {
                label1.Text = "半径";
                label2.Text = "精度等级";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = (decimal)100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                // Radius defaults to 12, which is also the designer value, so only the range
                // changes take effect.
                Radius.Value = 12;
                RadiusUpDown.Value = (decimal)12;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                // The precision level is limited to 0..4 and is passed to the entropy routines as
                // Shift.
                SubSample.Maximum = 4;
                SubSampleUpDown.Maximum = 4;
                SubSample.Value = 3;
                SubSampleUpDown.Value = (decimal)3;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("小波去噪"))
            {
                label1.Text = "Scale";
                label2.Text = "噪音 ";
                // Decomposition scale is limited to 1..10; the noise slider below is multiplied by
                // 0.05 in UpdateCanvas.
                Radius.Maximum = 10;
                RadiusUpDown.Maximum = (decimal)10;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Value = 5;
                RadiusUpDown.Value = (decimal)5;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                SubSample.Maximum = 100;
                SubSampleUpDown.Maximum = 100;
                SubSample.Value = 20;
                SubSampleUpDown.Value = (decimal)20;
                ChkImproved.Visible = true;
                ChkImproved.Text = "软阈值";
                Opt1.Text = "基于小波分解";
                Opt2.Text = "基于高斯拉普拉斯金字塔分解";
                Opt1.Visible = true;
                Opt2.Visible = true;
                Optimization.Enabled = true;
                // The PureC branch of UpdateCanvas has no case for this caption, so that radio is
                // disabled rather than left selectable.
                OptPureC.Enabled = false;
            }
            else if (Text.Equals("移除异常值"))
            {
                label1.Text = "半径";
                label2.Text = "阈值";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = (decimal)100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Value = 10;
                RadiusUpDown.Value = (decimal)10;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                SubSample.Maximum = 255;
                SubSampleUpDown.Maximum = (decimal)255;
                SubSample.Value = 50;
                SubSampleUpDown.Value = (decimal)50;
                ChkImproved.Visible = true;
                ChkImproved.Text = "快速版本";
                // The order of these items fixes the SelectedIndex values 0, 1 and 2 that
                // UpdateCanvas passes as RemovePart.
                Cmb1.Items.Add("去除亮部干扰");
                Cmb1.Items.Add("去除暗部干扰");
                Cmb1.Items.Add("去除亮部及暗部干扰");
                // Setting the index raises SelectedIndexChanged, which only reaches UpdateCanvas's
                // Locked check at this point.
                Cmb1.SelectedIndex = 0;
                // Chained assignment shows the combo, its label and both radios together, since
                // all of them feed the outlier-removal call.
                Cmb1.Visible = Lbcmb.Visible = Opt1.Visible = Opt2.Visible = true;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("边缘强调"))
            {
                label1.Text = "半径";
                label2.Text = "数量";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = (decimal)100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Value = 2;
                RadiusUpDown.Value = (decimal)2;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                // The amount can reach 2000, far above the designer maximum of 100, so both maxima
                // must be raised before the value 500 is set.
                SubSample.Maximum = 2000;
                SubSampleUpDown.Maximum = 2000;
                SubSample.Value = 500;
                SubSampleUpDown.Value = (decimal)500;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("基于均值的去雾"))
            {
                label1.Text = "半径";
                label2.Text = "去雾程度";
                Radius.Maximum = 200;
                RadiusUpDown.Maximum = (decimal)200;
                // Radius has a minimum of 5 for the box-blur dehaze; assigning this clamps any
                // smaller designer value upward.
                Radius.Minimum = 5;
                RadiusUpDown.Minimum = (decimal)5;
                Radius.Value = 20;
                RadiusUpDown.Value = (decimal)20;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                SubSample.Maximum = 100;
                SubSampleUpDown.Maximum = 100;
                SubSample.Value = 80;
                SubSampleUpDown.Value = (decimal)80;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("主成分"))
            {
                label1.Text = "半径";
                label2.Text = "百分比";
                Radius.Maximum = 500;
                RadiusUpDown.Maximum = (decimal)500;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Value = 10;
                RadiusUpDown.Value = (decimal)10;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                SubSample.Maximum = 100;
                SubSampleUpDown.Maximum = 100;
                SubSample.Value = 50;
                SubSampleUpDown.Value = (decimal)50;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("美颜"))
            {
                label1.Text = "高反差半径";
                label2.Text = "高斯半径";
                Radius.Maximum = 200;
                RadiusUpDown.Maximum = (decimal)200;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Value = 20;
                RadiusUpDown.Value = (decimal)20;
                // Both radii start at 1 for this caption, so neither slider can send zero to the
                // skin-smoothing routine.
                SubSample.Minimum = 1;
                SubSampleUpDown.Minimum = (decimal)1;
                SubSample.Maximum = 200;
                SubSampleUpDown.Maximum = 200;
                SubSample.Value = 10;
                SubSampleUpDown.Value = (decimal)10;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("双阈值二值化") || Text.Equals("高低阈值二值化"))
            {
                // Both thresholds use the full 0..255 byte range and serve two captions, one per
                // threshold routine in the SSE branch.
                label1.Text = "低阈值";
                label2.Text = "高阈值";
                Radius.Maximum = 255;
                RadiusUpDown.Maximum = (decimal)255;
                Radius.Minimum = 0;
                RadiusUpDown.Minimum = (decimal)0;
                Radius.Value = 100;
                RadiusUpDown.Value = (decimal)100;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                SubSample.Maximum = 255;
                SubSampleUpDown.Maximum = 255;
                SubSample.Value = 200;
                SubSampleUpDown.Value = (decimal)200;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("TV去噪"))
            {
                // Lamda comes from this slider as an int and becomes a float only in the native
                // call.
                label1.Text = "Lamda";
                label2.Text = "迭代次数";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = (decimal)100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Value = 25;
                RadiusUpDown.Value = (decimal)25;
                SubSample.Minimum = 1;
                SubSampleUpDown.Minimum = (decimal)1;
                SubSample.Maximum = 100;
                SubSampleUpDown.Maximum = 100;
                SubSample.Value = 16;
                SubSampleUpDown.Value = (decimal)16;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("ACE"))
            {
                label1.Text = "Distance";
                label2.Text = "Sigma";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = (decimal)100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Value = 17;
                RadiusUpDown.Value = (decimal)17;
                SubSample.Minimum = 1;
                SubSampleUpDown.Minimum = (decimal)1;
                SubSample.Maximum = 20;
                SubSampleUpDown.Maximum = 20;
                SubSample.Value = 9;
                SubSampleUpDown.Value = (decimal)9;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("智能模糊"))
            {
                // Only the second label changes for smart blur; label1 and the Radius minimum keep
                // their designer settings.
                label2.Text = "阈值";
                Radius.Maximum = 63;
                RadiusUpDown.Maximum = (decimal)63;
                SubSample.Maximum = 255;
                SubSampleUpDown.Maximum = (decimal)255;
                SubSample.Value = 25;
                SubSampleUpDown.Value = (decimal)25;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("高光去除"))
            {
                label1.Text = "nu值";
                label2.Text = "Threshold";
                Radius.Minimum = 0;
                RadiusUpDown.Minimum = (decimal)0;
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = (decimal)100;
                Radius.Value = 10;
                RadiusUpDown.Value = (decimal)10;
                SubSample.Minimum = 1;
                SubSampleUpDown.Minimum = (decimal)1;
                SubSample.Maximum = 50;
                SubSampleUpDown.Maximum = 50;
                SubSample.Value = 25;
                SubSampleUpDown.Value = (decimal)25;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("Lee均方差滤波"))
            {
                // The Lee block changes only the variance label and maxima, and shows ChkImproved
                // with its designer text for the improved variant.
                label2.Text = "方差";
                Radius.Maximum = 63;
                RadiusUpDown.Maximum = (decimal)63;
                SubSample.Maximum = 255;
                SubSampleUpDown.Maximum = (decimal)255;
                SubSample.Value = 100;
                SubSampleUpDown.Value = (decimal)100;
                ChkImproved.Visible = true;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("亮度对比度"))
            {
                label1.Text = "亮度";
                label2.Text = "对比度";
                // Negative minima must be set before the value 0 can be meaningful on the
                // up-downs; the designer minima were 1 and 10.
                Radius.Minimum = -100;
                RadiusUpDown.Minimum = (decimal)-100;
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = (decimal)100;
                Radius.Value = 0;
                RadiusUpDown.Value = (decimal)0;
                SubSample.Minimum = -100;
                SubSampleUpDown.Minimum = (decimal)-100;
                SubSample.Maximum = 100;
                SubSampleUpDown.Maximum = (decimal)100;
                SubSample.Value = 0;
                SubSampleUpDown.Value = (decimal)0;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("Range"))
            {
                label1.Text = "半径";
                label2.Text = "亮度";
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = (decimal)100;
                Radius.Value = 10;
                RadiusUpDown.Value = (decimal)10;
                SubSample.Minimum = 1;
                SubSampleUpDown.Minimum = (decimal)1;
                SubSample.Maximum = 500;
                SubSampleUpDown.Maximum = 500;
                SubSample.Value = 100;
                SubSampleUpDown.Value = (decimal)100;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("蒙尘和划痕"))
            {
                label1.Text = "半径";
                label2.Text = "阈值";
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Maximum = 64;
                RadiusUpDown.Maximum = (decimal)64;
                Radius.Value = 10;
                RadiusUpDown.Value = (decimal)10;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                SubSample.Maximum = 255;
                SubSampleUpDown.Maximum = (decimal)255;
                SubSample.Value = 0;
                SubSampleUpDown.Value = (decimal)0;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("影印"))
            {
                label1.Text = "细节";
                label2.Text = "暗度";
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Maximum = 24;
                RadiusUpDown.Maximum = (decimal)24;
                Radius.Value = 5;
                RadiusUpDown.Value = (decimal)5;
                SubSample.Minimum = 1;
                SubSampleUpDown.Minimum = (decimal)1;
                SubSample.Maximum = 50;
                SubSampleUpDown.Maximum = 50;
                SubSample.Value = 10;
                SubSampleUpDown.Value = (decimal)10;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("Drago色调映射"))
            {
                label1.Text = "偏置值";
                label2.Text = "饱和度";
                // Raising the minimum to 50 while the designer value 12 is below it makes the
                // control clamp the value upward. That raises ValueChanged, which Locked absorbs.
                Radius.Minimum = 50;
                RadiusUpDown.Minimum = (decimal)50;
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = (decimal)100;
                Radius.Value = 85;
                RadiusUpDown.Value = (decimal)85;
                // The same clamping happens here: the designer sub-sample value 20 is pulled up to
                // the new minimum of 50 before 100 is assigned.
                SubSample.Minimum = 50;
                SubSampleUpDown.Minimum = (decimal)50;
                SubSample.Maximum = 150;
                SubSampleUpDown.Maximum = 150;
                SubSample.Value = 100;
                SubSampleUpDown.Value = (decimal)100;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("运动模糊"))
            {
                label1.Text = "长度";
                label2.Text = "角度";
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Maximum = 200;
                RadiusUpDown.Maximum = (decimal)200;
                Radius.Value = 20;
                RadiusUpDown.Value = (decimal)20;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                SubSample.Maximum = 360;
                SubSampleUpDown.Maximum = 360;
                SubSample.Value = 30;
                SubSampleUpDown.Value = (decimal)30;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("对比度增强去雾"))
            {
                label1.Text = "Lamda";
                label2.Text = "Gamma";
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Maximum = 200;
                RadiusUpDown.Maximum = (decimal)200;
                Radius.Value = 20;
                RadiusUpDown.Value = (decimal)20;
                SubSample.Minimum = 50;
                SubSampleUpDown.Minimum = (decimal)50;
                SubSample.Maximum = 100;
                SubSampleUpDown.Maximum = 100;
                SubSample.Value = 70;
                SubSampleUpDown.Value = (decimal)70;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("缩放模糊"))
            {
                label1.Text = "数量";
                label2.Text = "质量";
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                Radius.Maximum = 200;
                RadiusUpDown.Maximum = (decimal)200;
                Radius.Value = 20;
                RadiusUpDown.Value = (decimal)20;
                SubSample.Minimum = 1;
                SubSampleUpDown.Minimum = (decimal)1;
                // Quality is a small integer in 1..5 and is passed unscaled to every zoom-blur
                // variant.
                SubSample.Maximum = 5;
                SubSampleUpDown.Maximum = 5;
                SubSample.Value = 2;
                SubSampleUpDown.Value = (decimal)2;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("MUSICA增强"))
            {
                label1.Text = "金字塔层数";
                label2.Text = "细节强度";
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                // Pyramid layers are capped at 12 and start at 8 for the enhancement.
                Radius.Maximum = 12;
                RadiusUpDown.Maximum = (decimal)12;
                Radius.Value = 8;
                RadiusUpDown.Value = (decimal)8;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                SubSample.Maximum = 100;
                SubSampleUpDown.Maximum = 100;
                SubSample.Value = 50;
                SubSampleUpDown.Value = (decimal)50;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("中间值"))
            {
                label1.Text = "半径";
                label2.Text = "百分比";
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = (decimal)1;
                // Radius is capped at 127 for the median, and the percentile range is 0..99.
                Radius.Maximum = 127;
                RadiusUpDown.Maximum = (decimal)127;
                Radius.Value = 5;
                RadiusUpDown.Value = (decimal)5;
                SubSample.Minimum = 0;
                SubSampleUpDown.Minimum = (decimal)0;
                SubSample.Maximum = 99;
                SubSampleUpDown.Maximum = 99;
                SubSample.Value = 50;
                SubSampleUpDown.Value = (decimal)50;
                // For this caption the checkbox selects the separated median, which only the SSE
                // branch reads.
                ChkImproved.Text = "分离的";
                ChkImproved.Visible = true;
                Optimization.Enabled = true;
            }
            // Unlocks only after every control holds its final value; the explicit call then
            // renders the first preview exactly once.
            Locked = false;
            UpdateCanvas();
        }

        void GuidedFilterDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Sole route from either Radius control to a preview. The trackbar's Scroll sets this
        /// up-down, and ValueChanged fires only when the value actually changes, so the two
        /// handlers do not loop.
        /// </summary>
        private void RadiusUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The decimal is truncated to int. The up-down's range always matches the trackbar's,
            // so the assignment stays in bounds.
            Radius.Value = (int)RadiusUpDown.Value;
            UpdateCanvas();
        }

        /// <summary>
        /// A trackbar scroll only updates the up-down; the up-down's ValueChanged then runs the
        /// preview.
        /// </summary>
        private void Radius_Scroll(object sender, EventArgs e)
        {
            RadiusUpDown.Value = (decimal)Radius.Value;
        }

        /// <summary>
        /// Same pattern as RadiusUpDown_ValueChanged: syncs the trackbar and then starts the
        /// preview.
        /// </summary>
        private void SubSampleUpDown_ValueChanged(object sender, EventArgs e)
        {
            SubSample.Value = (int)SubSampleUpDown.Value;
            UpdateCanvas();
        }

        /// <summary>
        /// Forwards the scroll to the up-down, whose ValueChanged handler runs the preview.
        /// </summary>
        private void SubSample_Scroll(object sender, EventArgs e)
        {
            SubSampleUpDown.Value = (decimal)SubSample.Value;
        }

        /// <summary>
        /// Toggling preview either runs the filter again or restores the original from Clone.
        /// </summary>
        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        /// <summary>
        /// For the 中值模糊 caption, a checked box disables the optimization group and an unchecked one
        /// re-enables it. The preview runs again in every case.
        /// </summary>
        private void ChkImproved_CheckedChanged(object sender, EventArgs e)
        {
            if (this.Text == "中值模糊")
            {
                if (ChkImproved.Checked)
                {
                    Optimization.Enabled = false;
                }
                else
                {
                    Optimization.Enabled = true;
                }
            }
            UpdateCanvas();
        }

        /// <summary>
        /// Switching speed mode runs the preview again immediately with 1 or 100 passes.
        /// </summary>
        private void ChkSpeed_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        /// <summary>
        /// CheckedChanged fires both on the radio losing its check and on the one gaining it.
        /// Acting only when Checked is true gives one preview per switch.
        /// </summary>
        private void OptPureC_CheckedChanged(object sender, EventArgs e)
        {
            if (OptPureC.Checked)
            {
                UpdateCanvas();
            }
        }

        private void OptSSE_CheckedChanged(object sender, EventArgs e)
        {
            if (OptSSE.Checked)
            {
                UpdateCanvas();
            }
        }

        private void OptAvx_CheckedChanged(object sender, EventArgs e)
        {
            if (OptAvx.Checked)
            {
                UpdateCanvas();
            }
        }

        /// <summary>
        /// Opt1 and Opt2 share the same one-preview-per-switch guard as the optimization radios.
        /// </summary>
        private void Opt1_CheckedChanged(object sender, EventArgs e)
        {
            if (Opt1.Checked)
            {
                UpdateCanvas();
            }
        }

        private void Opt2_CheckedChanged(object sender, EventArgs e)
        {
            if (Opt2.Checked)
            {
                UpdateCanvas();
            }
        }

        /// <summary>
        /// A new interference type changes RemovePart, so the preview is recomputed.
        /// </summary>
        private void Cmb1_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.Opt1 = new System.Windows.Forms.RadioButton();
            this.Opt2 = new System.Windows.Forms.RadioButton();
            this.Cmb1 = new System.Windows.Forms.ComboBox();
            this.Lbcmb = new System.Windows.Forms.Label();
            this.SubSampleUpDown = new System.Windows.Forms.NumericUpDown();
            this.SubSample = new System.Windows.Forms.TrackBar();
            this.label2 = new System.Windows.Forms.Label();
            this.RadiusUpDown = new System.Windows.Forms.NumericUpDown();
            this.Radius = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.ChkImproved = new System.Windows.Forms.CheckBox();
            this.Optimization = new System.Windows.Forms.GroupBox();
            this.OptAvx = new System.Windows.Forms.RadioButton();
            this.OptSSE = new System.Windows.Forms.RadioButton();
            this.OptPureC = new System.Windows.Forms.RadioButton();
            this.ChkSpeed = new System.Windows.Forms.CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SubSampleUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubSample)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadiusUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).BeginInit();
            this.Optimization.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(448, 69);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(448, 26);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(94, 27);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.Opt1);
            this.groupBox.Controls.Add(this.Opt2);
            this.groupBox.Controls.Add(this.Cmb1);
            this.groupBox.Controls.Add(this.Lbcmb);
            this.groupBox.Controls.Add(this.SubSampleUpDown);
            this.groupBox.Controls.Add(this.SubSample);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.RadiusUpDown);
            this.groupBox.Controls.Add(this.Radius);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(12, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(425, 179);
            this.groupBox.TabIndex = 16;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // Opt1
            // 
            this.Opt1.AutoSize = true;
            this.Opt1.Checked = true;
            this.Opt1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Opt1.Location = new System.Drawing.Point(22, 149);
            this.Opt1.Margin = new System.Windows.Forms.Padding(2);
            this.Opt1.Name = "Opt1";
            this.Opt1.Size = new System.Drawing.Size(59, 16);
            this.Opt1.TabIndex = 42;
            this.Opt1.TabStop = true;
            this.Opt1.Text = "中间值";
            this.Opt1.UseVisualStyleBackColor = true;
            this.Opt1.Visible = false;
            this.Opt1.CheckedChanged += new System.EventHandler(this.Opt1_CheckedChanged);
            // 
            // Opt2
            // 
            this.Opt2.AutoSize = true;
            this.Opt2.Checked = true;
            this.Opt2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Opt2.Location = new System.Drawing.Point(124, 149);
            this.Opt2.Margin = new System.Windows.Forms.Padding(2);
            this.Opt2.Name = "Opt2";
            this.Opt2.Size = new System.Drawing.Size(59, 16);
            this.Opt2.TabIndex = 41;
            this.Opt2.TabStop = true;
            this.Opt2.Text = "平均值";
            this.Opt2.UseVisualStyleBackColor = true;
            this.Opt2.Visible = false;
            this.Opt2.CheckedChanged += new System.EventHandler(this.Opt2_CheckedChanged);
            // 
            // Cmb1
            // 
            this.Cmb1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Cmb1.FormattingEnabled = true;
            this.Cmb1.Location = new System.Drawing.Point(276, 147);
            this.Cmb1.Name = "Cmb1";
            this.Cmb1.Size = new System.Drawing.Size(129, 20);
            this.Cmb1.TabIndex = 40;
            this.Cmb1.Visible = false;
            this.Cmb1.SelectedIndexChanged += new System.EventHandler(this.Cmb1_SelectedIndexChanged);
            // 
            // Lbcmb
            // 
            this.Lbcmb.AutoSize = true;
            this.Lbcmb.Location = new System.Drawing.Point(207, 151);
            this.Lbcmb.Name = "Lbcmb";
            this.Lbcmb.Size = new System.Drawing.Size(65, 12);
            this.Lbcmb.TabIndex = 39;
            this.Lbcmb.Text = "干扰类型：";
            this.Lbcmb.Visible = false;
            // 
            // SubSampleUpDown
            // 
            this.SubSampleUpDown.Location = new System.Drawing.Point(353, 89);
            this.SubSampleUpDown.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.SubSampleUpDown.Name = "SubSampleUpDown";
            this.SubSampleUpDown.Size = new System.Drawing.Size(50, 21);
            this.SubSampleUpDown.TabIndex = 8;
            this.SubSampleUpDown.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.SubSampleUpDown.ValueChanged += new System.EventHandler(this.SubSampleUpDown_ValueChanged);
            // 
            // SubSample
            // 
            this.SubSample.AutoSize = false;
            this.SubSample.LargeChange = 2;
            this.SubSample.Location = new System.Drawing.Point(8, 116);
            this.SubSample.Maximum = 100;
            this.SubSample.Minimum = 10;
            this.SubSample.Name = "SubSample";
            this.SubSample.Size = new System.Drawing.Size(395, 26);
            this.SubSample.TabIndex = 7;
            this.SubSample.TickFrequency = 0;
            this.SubSample.Value = 20;
            this.SubSample.Scroll += new System.EventHandler(this.SubSample_Scroll);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 84);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "下取样：";
            // 
            // RadiusUpDown
            // 
            this.RadiusUpDown.Location = new System.Drawing.Point(353, 29);
            this.RadiusUpDown.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.RadiusUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.RadiusUpDown.Name = "RadiusUpDown";
            this.RadiusUpDown.Size = new System.Drawing.Size(50, 21);
            this.RadiusUpDown.TabIndex = 4;
            this.RadiusUpDown.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.RadiusUpDown.ValueChanged += new System.EventHandler(this.RadiusUpDown_ValueChanged);
            // 
            // Radius
            // 
            this.Radius.AutoSize = false;
            this.Radius.LargeChange = 2;
            this.Radius.Location = new System.Drawing.Point(8, 55);
            this.Radius.Maximum = 256;
            this.Radius.Minimum = 1;
            this.Radius.Name = "Radius";
            this.Radius.Size = new System.Drawing.Size(395, 26);
            this.Radius.TabIndex = 3;
            this.Radius.TickFrequency = 0;
            this.Radius.Value = 12;
            this.Radius.Scroll += new System.EventHandler(this.Radius_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "半径：";
            // 
            // ChkPreview
            // 
            this.ChkPreview.AutoSize = true;
            this.ChkPreview.Checked = true;
            this.ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkPreview.Location = new System.Drawing.Point(448, 116);
            this.ChkPreview.Name = "ChkPreview";
            this.ChkPreview.Size = new System.Drawing.Size(48, 16);
            this.ChkPreview.TabIndex = 17;
            this.ChkPreview.Text = "预览";
            this.ChkPreview.UseVisualStyleBackColor = true;
            this.ChkPreview.CheckedChanged += new System.EventHandler(this.ChkPreview_CheckedChanged);
            // 
            // ChkImproved
            // 
            this.ChkImproved.AutoSize = true;
            this.ChkImproved.Location = new System.Drawing.Point(448, 169);
            this.ChkImproved.Name = "ChkImproved";
            this.ChkImproved.Size = new System.Drawing.Size(60, 16);
            this.ChkImproved.TabIndex = 18;
            this.ChkImproved.Text = "改进版";
            this.ChkImproved.UseVisualStyleBackColor = true;
            this.ChkImproved.Visible = false;
            this.ChkImproved.CheckedChanged += new System.EventHandler(this.ChkImproved_CheckedChanged);
            // 
            // Optimization
            // 
            this.Optimization.Controls.Add(this.OptAvx);
            this.Optimization.Controls.Add(this.OptSSE);
            this.Optimization.Controls.Add(this.OptPureC);
            this.Optimization.Enabled = false;
            this.Optimization.Location = new System.Drawing.Point(12, 205);
            this.Optimization.Name = "Optimization";
            this.Optimization.Size = new System.Drawing.Size(425, 74);
            this.Optimization.TabIndex = 22;
            this.Optimization.TabStop = false;
            this.Optimization.Text = "优化选项";
            // 
            // OptAvx
            // 
            this.OptAvx.AutoSize = true;
            this.OptAvx.Location = new System.Drawing.Point(315, 34);
            this.OptAvx.Name = "OptAvx";
            this.OptAvx.Size = new System.Drawing.Size(89, 16);
            this.OptAvx.TabIndex = 2;
            this.OptAvx.Text = "AVX优化版本";
            this.OptAvx.UseVisualStyleBackColor = true;
            this.OptAvx.CheckedChanged += new System.EventHandler(this.OptAvx_CheckedChanged);
            // 
            // OptSSE
            // 
            this.OptSSE.AutoSize = true;
            this.OptSSE.Checked = true;
            this.OptSSE.Location = new System.Drawing.Point(208, 34);
            this.OptSSE.Name = "OptSSE";
            this.OptSSE.Size = new System.Drawing.Size(89, 16);
            this.OptSSE.TabIndex = 1;
            this.OptSSE.TabStop = true;
            this.OptSSE.Text = "SSE优化版本";
            this.OptSSE.UseVisualStyleBackColor = true;
            this.OptSSE.CheckedChanged += new System.EventHandler(this.OptSSE_CheckedChanged);
            // 
            // OptPureC
            // 
            this.OptPureC.AutoSize = true;
            this.OptPureC.Location = new System.Drawing.Point(22, 34);
            this.OptPureC.Name = "OptPureC";
            this.OptPureC.Size = new System.Drawing.Size(161, 16);
            this.OptPureC.TabIndex = 0;
            this.OptPureC.Text = "编译器自动向量化的C语言";
            this.OptPureC.UseVisualStyleBackColor = true;
            this.OptPureC.CheckedChanged += new System.EventHandler(this.OptPureC_CheckedChanged);
            // 
            // ChkSpeed
            // 
            this.ChkSpeed.AutoSize = true;
            this.ChkSpeed.Location = new System.Drawing.Point(448, 143);
            this.ChkSpeed.Name = "ChkSpeed";
            this.ChkSpeed.Size = new System.Drawing.Size(72, 16);
            this.ChkSpeed.TabIndex = 23;
            this.ChkSpeed.Text = "测速模式";
            this.ChkSpeed.UseVisualStyleBackColor = true;
            this.ChkSpeed.CheckedChanged += new System.EventHandler(this.ChkSpeed_CheckedChanged);
            // 
            // GuidedFilterDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(551, 287);
            this.Controls.Add(this.ChkSpeed);
            this.Controls.Add(this.Optimization);
            this.Controls.Add(this.ChkImproved);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GuidedFilterDialog";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GuidedFilter";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GuidedFilterDialog_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(GuidedFilterDialog_FormClosed);
            this.Load += new System.EventHandler(this.GuidedFilterDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SubSampleUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SubSample)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RadiusUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Radius)).EndInit();
            this.Optimization.ResumeLayout(false);
            this.Optimization.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
