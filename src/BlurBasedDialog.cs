/*
 * Runs one native image filter on a canvas's pixels and previews the result live; the filter is
 * chosen by the caption string passed in as Text. The constructor copies the canvas pixels into an
 * unmanaged backup, Clone. Every preview reads from that backup and writes into canvas.ImageData,
 * so repeated runs never build on each other, and Cancel or any close other than OK copies the
 * backup back. GuidedFilterDialog_Load reshapes the shared controls for the caption: value ranges,
 * labels, option buttons, combo entries and the Optimization group. While it does this, Busy
 * blocks filtering, and the first preview runs when it finishes. Most control events lead into
 * UpdateCanvas, which picks the PureC, AVX or SSE entry point from the Optimization radio buttons.
 * It times Iter runs and reports the average time, PSNR, squared error and mutual information in
 * the status label.
 */
using System;
using System.Drawing ;
using System.Windows.Forms;

namespace Demo
{
    public partial class BlurBasedDialog : Form
    {
        /// <summary>
        /// Win32 RtlMoveMemory bound under the name CopyMemory; it copies Length bytes from Src to
        /// Dest. The constructor uses it to snapshot the canvas into Clone. UpdateCanvas,
        /// btnCancel_Click and BlurBasedDialog_FormClosing use it to put Clone back. Every call
        /// copies canvas.Image.Height * Stride bytes, using the Stride computed by WIDTHBYTES in
        /// the constructor.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        public static unsafe extern void CopyMemory(
        void* Dest,
        void* Src,
        Int32 Length
        );

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_GaussPyramidSharpen(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Amount
        );

        /// <summary>
        /// Called only for the caption "直方图均衡", in the SSE branch. ClassicEqualization is the
        /// inverse of ChkImproved, and Balance receives the track bar value, 0 to 100 and 75 after
        /// load. The default of 50 applies only to C# callers that omit the argument, and the call
        /// here always passes it. Boolean parameters here and below use default P/Invoke
        /// marshaling, a 4-byte Win32 BOOL.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_HistEqualize(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        Boolean ClassicEqualization,
        int Balance=50
        );

        /// <summary>
        /// Caption "移除背景", SSE branch, used when ChkImproved (relabelled "基于局部最值" by load) is
        /// clear. Radius receives the track bar value in the designer range 1 to 512.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_RemoveBackground(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Same caption and arguments as IM_RemoveBackground, chosen instead when ChkImproved is
        /// checked.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_RemoveBackground_MinMax(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "背光修复", SSE only. MaxFactor is the track bar value, which load limits to 1 to 20
        /// with 8 as the start. UseEpfFilter is passed as an int: 1 when ChkImproved ("增强版") is
        /// checked, else 0.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BacklightRepair(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int MaxFactor,
        int UseEpfFilter
        );

        /// <summary>
        /// Quality metric computed once after the timing loop, not inside it. Src gets the
        /// untouched backup in Clone and Dest the filtered canvas. The value comes back through the
        /// out parameter and is shown in the status label as "Mutual".
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_GetMutualInfo(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        out float Mutual
        );

        /// <summary>
        /// PureC entry for caption "低照度增强". Cutlimit is the track bar value times 0.001, so the
        /// load range 0 to 100 maps to 0.0 to 0.1, and the designer start value 12 gives 0.012. The
        /// canvas buffer goes into the Mask slot, the position Dest takes in the other calls.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ALTM_Retinex_PureC(
        byte* Src,
        byte* Mask,
        int Width,
        int Height,
        int Stride,
        float Cutlimit
        );

        /// <summary>
        /// SSE entry for the same caption, with the same Cutlimit scaling.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ALTM_Retinex_SSE(
        byte* Src,
        byte* Mask,
        int Width,
        int Height,
        int Stride,
        float Cutlimit
        );

        /// <summary>
        /// AVX entry for the same caption, with the same Cutlimit scaling.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ALTM_Retinex_AVX(
        byte* Src,
        byte* Mask,
        int Width,
        int Height,
        int Stride,
        float Cutlimit
        );

        /// <summary>
        /// Caption "方框模糊", together with the SSE and AVX entries below; all three have this
        /// signature. Each receives the raw track bar value as Radius, in the designer range 1 to
        /// 512.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BoxBlur_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE box blur, picked when OptSSE is checked; OptSSE is the designer default.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BoxBlur_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX box blur, picked when OptAvx is checked. Load enables the Optimization group for
        /// this caption, so all three variants can be selected.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BoxBlur_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "形态学增强", SSE only. Radius is the track bar value, 1 to 100 with 2 after load.
        /// Smooth follows ChkImproved, which load relabels "更加平滑".
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_EnhanceContrastBasedonTopBotHat(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius,
        Boolean Smooth
        );

        /// <summary>
        /// Caption "RadiusSharpen". Amount is the track bar value, which load limits to 0 through
        /// 100 with 50 as the start. The SSE and AVX entries below take the same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_RadiusSharpen3X3_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Amount
        );

        /// <summary>
        /// SSE form of the 3x3 sharpen, same Amount.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_RadiusSharpen3X3_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Amount
        );

        /// <summary>
        /// AVX form of the 3x3 sharpen, same Amount.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_RadiusSharpen3X3_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Amount
        );

        /// <summary>
        /// Caption "对称性", SSE only. Amount is the track bar value with the designer range; Sigma is
        /// fixed at 0.5 by the caller.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Symmetry(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Amount,
        float Sigma
        );

        /// <summary>
        /// Caption "指数模糊". The PureC, SSE and AVX entries each take the raw track bar value as
        /// Radius. Load enables the Optimization group so any of them can run.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ExpBlur_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same arguments as the PureC one.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ExpBlur_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same arguments as the PureC one.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ExpBlur_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "derivate_gauss". It is reached only through the PureC branch, because load
        /// checks OptPureC and disables the Optimization group for this caption. Sigma is the track
        /// bar value times 0.1, so track bar 10 gives 1.0. Component is the CmbDirection index into
        /// the 18 entries load adds.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Derivate_Gauss_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Sigma,
        int Component
        );
        /// <summary>
        /// Caption "线性模糊", SSE only; Radius is the raw track bar value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_LinearBlur(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "直方图测试", SSE only. Load has no branch for this caption, so Clip gets the track
        /// bar value in the designer range 1 to 512, starting at 12.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_HistgramDoding(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Clip
        );

        /// <summary>
        /// Caption "顶帽变换", SSE only. Radius is 1 to 100, 16 after load. Reconstruct is an int: 1
        /// when ChkImproved, relabelled "重构", is checked.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_TopHat(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius,
        int Reconstruct
        );

        /// <summary>
        /// Caption "黑帽变换", with the same argument mapping as IM_TopHat.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BlackHat(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius,
        int Reconstruct
        );

        /// <summary>
        /// Caption "油画". Strength receives the integer track bar value (1 to 32) converted to
        /// float. MoreExact follows ChkImproved ("更精确"). The SSE and AVX entries below match.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_OilPainting_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Strength,
        Boolean MoreExact
        );

        /// <summary>
        /// SSE entry, same arguments as the PureC one.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_OilPainting_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Strength,
        Boolean MoreExact
        );

        /// <summary>
        /// AVX entry, same arguments as the PureC one.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_OilPainting_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Strength,
        Boolean MoreExact
        );

        /// <summary>
        /// Caption "填充孔洞", SSE only. FillBackColor is always false at the call site. SmallestArea
        /// is the track bar value, which load widens to 0 through 65535 with 1000 as the start.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_FillHole(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        Boolean FillBackColor,
        int SmallestArea
        );

        /// <summary>
        /// Caption "腐蚀", SSE only. Radius gets the track bar value as a float. Iso is true when
        /// opt8x8 ("基于EDM") is selected instead of Opt4x4 ("矩形半径").
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Erode(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Radius,
        Boolean Iso
        );

        /// <summary>
        /// Caption "膨胀", SSE only. The caller passes half the track bar value as Radius, so 10
        /// becomes 5.0, and takes Iso from opt8x8.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Dilate(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Radius,
        Boolean Iso
        );

        /// <summary>
        /// Caption "高斯模糊" with ChkImproved clear and CmbDirection index 0 ("Deriche"). Radius is
        /// the integer track bar value passed as float, 1 to 256 after load. The SSE and AVX
        /// entries follow.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_GaussBlur_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Radius
        );

        /// <summary>
        /// SSE entry for the index-0 Gaussian.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_GaussBlur_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Radius
        );

        /// <summary>
        /// AVX entry for the index-0 Gaussian.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_GaussBlur_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Radius
        );

        /// <summary>
        /// Caption "Deriche边缘", SSE only. Sigma is the track bar value times 0.01, so the start
        /// value 12 gives 0.12. Type is fixed at 2.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Edge_Deriche(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Sigma,
        int Type
        );

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Hori_GaussBlur(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Radius
        );

        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Vert_GaussBlur(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Radius
        );

        /// <summary>
        /// Caption "高反差保留". All three forms take the raw track bar value as Radius, and load
        /// enables the Optimization group for it.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_HighPass_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_HighPass_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_HighPass_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "局部方差" with ChkImproved clear. Load limits Radius to 1 to 63, and the caller
        /// fixes Brightness at 4.0.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_StdFilter_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius,
        float Brightness
        );

        /// <summary>
        /// SSE entry, same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_StdFilter_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius,
        float Brightness
        );

        /// <summary>
        /// AVX entry, same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_StdFilter_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius,
        float Brightness
        );

        /// <summary>
        /// Caption "局部方差" with ChkImproved checked. It takes the same Radius and the same fixed
        /// Brightness of 4.0 as IM_StdFilter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ImprovedStdFilter_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius,
        float Brightness
        );

        /// <summary>
        /// SSE entry, same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ImprovedStdFilter_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius,
        float Brightness
        );

        /// <summary>
        /// AVX entry, same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ImprovedStdFilter_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius,
        float Brightness
        );

        /// <summary>
        /// Caption "高反差保留锐化". Each form takes the raw track bar value as Radius, 1 to 512.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_HighPassSharpen_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_HighPassSharpen_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_HighPassSharpen_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "多尺度锐化"; load caps Radius at 32 and enables the Optimization group.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MultiScaleSharpen_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MultiScaleSharpen_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MultiScaleSharpen_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "基于导向滤波的色调映射". Radius is the raw track bar value, 1 to 512 from the designer,
        /// and load enables the Optimization group.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_TonemapGuidedFilter_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_TonemapGuidedFilter_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_TonemapGuidedFilter_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "保边锐化". Amount is the track bar value, which load starts at 100 within the
        /// designer range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_EdgePreservedSharpen_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Amount
        );

        /// <summary>
        /// SSE entry, same Amount.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_EdgePreservedSharpen_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Amount
        );

        /// <summary>
        /// AVX entry, same Amount.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_EdgePreservedSharpen_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Amount
        );

        /// <summary>
        /// Caption "最大值" with ChkImproved clear. Radius is 1 to 100, 16 after load.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MaxFilter_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MaxFilter_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MaxFilter_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "最大值" with ChkImproved, relabelled "圆形半径", checked; the Radius range is the
        /// same.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MaxFilter_Round_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry of the Round variant.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MaxFilter_Round_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry of the Round variant.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MaxFilter_Round_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "最小值" with ChkImproved ("圆形半径") checked.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MinFilter_Round_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry of the Round variant.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MinFilter_Round_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry of the Round variant.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MinFilter_Round_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "高斯模糊", with ChkImproved clear and CmbDirection index 1 ("2阶Binomial"). Radius
        /// is the track bar value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BinomialFilter2_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same selection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BinomialFilter2_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same selection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BinomialFilter2_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "高斯模糊", with ChkImproved clear and CmbDirection index 2 ("4阶Binomial").
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BinomialFilter4_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same selection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BinomialFilter4_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same selection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BinomialFilter4_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "最小值" with ChkImproved clear. Radius is 1 to 100, 16 after load.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MinFilter_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MinFilter_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MinFilter_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "开操作". All three forms take the raw track bar value, and load enables the
        /// Optimization group.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Open_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Open_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Open_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "闭操作", mapped the same way as the open operation.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Close_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// SSE entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Close_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// AVX entry, same Radius.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Close_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "BernsenVar Threshold", SSE only. Load has no branch for it, so Radius keeps the
        /// designer range 1 to 512 and the start value 12.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BernsenLocalThresholding(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "自然饱和度", SSE only. Adjustment is the track bar value in the designer range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Vibrance(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Adjustment
        );

        /// <summary>
        /// Caption "FFT卷积", SSE only. Kernel points to a (2R+1) by (2R+1) float array built by
        /// GetGaussKernel, and KerWidth and KerHeight both equal 2R+1. R = 24, the load maximum,
        /// therefore gives a 49 by 49 kernel.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_FFTConv2(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float* Kernel,
        int KerWidth,
        int KerHeight
        );

        /// <summary>
        /// Computes PSNR between the backup in Clone and the filtered canvas once the timing has
        /// stopped. The value is written through the out parameter.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_GetPSNR(
        byte* Src1,
        byte* Src2,
        int Width,
        int Height,
        int Stride,
        out float PSNR
        );

        /// <summary>
        /// Same comparison, returning the squared-error figure through the out parameter; the
        /// status label shows it after "MSE:".
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_GetSumSquareError(
        byte* Src1,
        byte* Src2,
        int Width,
        int Height,
        int Stride,
        out float MSE
        );

        /// <summary>
        /// Caption "矢量场". Length is the track bar value, capped at 32 with 16 after load. MoreExact
        /// follows ChkImproved ("更精确").
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ShowVectorField_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Length,
        Boolean MoreExact
        );

        /// <summary>
        /// SSE entry, same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ShowVectorField_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Length,
        Boolean MoreExact
        );

        /// <summary>
        /// AVX entry, same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ShowVectorField_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Length,
        Boolean MoreExact
        );

        /// <summary>
        /// Caption "各项异性扩散". Length receives the strength value, 1 to 20 with 4 after load.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_AnisotropicDiffusion3X3_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Length
        );

        /// <summary>
        /// SSE entry, same Length.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_AnisotropicDiffusion3X3_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Length
        );

        /// <summary>
        /// AVX entry, same Length.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_AnisotropicDiffusion3X3_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Length
        );

        /// <summary>
        /// Caption "清除孤点", SSE only. Area is the track bar value, 1 to 10000 with 256 after load.
        /// ClearBlackPoint is 1 when Opt4x4 ("清除黑点") is selected, else 0.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ClearIsolatePoint(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Area,
        int ClearBlackPoint
        );

        /// <summary>
        /// Caption "DCT去噪" with opt8x8 selected. Sigma is the track bar value times 0.1, so the
        /// load start value 200 gives 20.0. FastMode follows ChkImproved ("更快").
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_DCT_Denoising_8x8_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Sigma,
        Boolean FastMode
        );

        /// <summary>
        /// SSE entry, same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_DCT_Denoising_8x8_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Sigma,
        Boolean FastMode
        );

        /// <summary>
        /// AVX entry, same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_DCT_Denoising_8x8_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Sigma,
        Boolean FastMode
        );

        /// <summary>
        /// Caption "DCT去噪" with Opt4x4 selected. Sigma is scaled the same way, but there is no
        /// FastMode argument. This matches the option handlers, which enable ChkImproved only while
        /// opt8x8 is selected.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_DCT_Denoising_4x4_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Sigma
        );

        /// <summary>
        /// SSE entry of the 4x4 variant.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_DCT_Denoising_4x4_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Sigma
        );

        /// <summary>
        /// Caption "Butterworth低通滤波", SSE only. Threshold is 10 to 256, 100 after load.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ButterworthLowPass(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Threshold
        );

        /// <summary>
        /// Caption "Kuwahara滤波" with Opt4x4 selected. Radius is 1 to 100.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_KuwaharaFilter(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Same caption with opt8x8 ("Mean of Least Variance") selected.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MeanofLeastVarianceFilter(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Same caption when neither Opt4x4 nor opt8x8 is selected, which covers Opt16 ("Min Cof of
        /// Variation").
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MinCoefficientofVariationFilter(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "MLAA抗锯齿", SSE only. Threshold is 8 to 64, 24 after load.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MorphologicalAntialiasing(
        byte* Src,
        byte* Dest,
        int SrcW,
        int SrcH,
        int StrideS,
        int Threshold
        );

        /// <summary>
        /// Caption "加权中值模糊", SSE only. Input and FeatureMap both receive Clone, and Weight receives
        /// the 256 by 256 ExpTable built at the top of UpdateCanvas. Output is the canvas buffer,
        /// so here the destination is the fourth argument rather than the second.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_WeightedMedianBlur(
        byte* Input,
        byte* FeatureMap,
        float* Weight,
        byte* Output,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "灰度世界白平衡", SSE only. Threshold is 0 to 100, 50 after load.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_AWB_GrayWorld(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Threshold
        );

        /// <summary>
        /// Caption "FrankleMccann Retinex", SSE only. Iter is 1 to 12, 4 after load.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_FrankleMccannRetinex(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Iter
        );

        /// <summary>
        /// Caption "等高线". Level is the track bar value 0 to 255, 127 after load. Lower follows
        /// ChkImproved ("更低").
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_TraceContour_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Level,
        Boolean Lower
        );

        /// <summary>
        /// SSE entry, same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_TraceContour_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Level,
        Boolean Lower
        );

        /// <summary>
        /// AVX entry, same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_TraceContour_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Level,
        Boolean Lower
        );

        /// <summary>
        /// Caption "光照补偿", SSE only; load caps Threshold at 32.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_LightCompensation(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Threshold
        );

        /// <summary>
        /// Caption "MASK匀光", SSE only. Radius starts at 32 within the designer range.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_MaskDodging(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Radius
        );

        /// <summary>
        /// Caption "图像抽取", SSE only. ExtractColor is 0 when Opt4x4 is selected and 1 otherwise.
        /// ExtractSize is the track bar value, 1 to 100 with 2 after load. Direction is the
        /// CmbDirection index among the designer entries X, Y and XY, which load sets to 2.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ImageExtraction(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int ExtractColor,
        int ExtractSize,
        int Direction
        );


        /// <summary>
        /// Caption "清除边界", SSE only. Conn is 4 when Opt4x4 is selected, else 8. The radius controls
        /// are disabled for this caption because nothing reads them.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_ClearBorder(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Conn
        );

        /// <summary>
        /// Caption "Morph", SSE only. Operation is the CmbDirection index into Remove, Fill, Clean,
        /// Hbreak and Majority. Loop is the repeat count from the track bar, 1 to 200.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_BW_MorphologicalOperations(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Operation,
        int Loop
        );

        /// <summary>
        /// Caption "图像指数变化", SSE only. E is the track bar value times 0.01, so the load range 0 to
        /// 400 becomes 0.0 to 4.0 and the start value 100 becomes 1.0.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Arithmetic_Pow_Image(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float E
        );

        /// <summary>
        /// Caption "图像对数变化", SSE only. Base is scaled the same way as E in IM_Arithmetic_Pow_Image.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Arithmetic_Log_Image(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float Base
        );

        /// <summary>
        /// Caption "高斯模糊", with ChkImproved clear and CmbDirection index 3 ("三次均值模拟"). The int
        /// parameter named Base receives the track bar value.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_FastGaussBlur_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Base
        );

        /// <summary>
        /// SSE entry, same selection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_FastGaussBlur_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Base
        );

        /// <summary>
        /// AVX entry, same selection.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_FastGaussBlur_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Base
        );

        /// <summary>
        /// Caption "Edge_Roberts", SSE only. FilterType is the CmbDirection index among
        /// roberts_max, gradient_max and gradient_sum.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Edge_Roberts(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int FilterType
        );

        /// <summary>
        /// Caption "Edge_Laplace", SSE only. ResultType is 0 when Opt4x4 ("absolute") is selected,
        /// else 1. FilterMask is the index among n_4, n_8 and n_8_isotropic.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Edge_Laplace(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int ResultType,
        int FilterMask
        );

        /// <summary>
        /// Caption "Edge_Sobel", SSE only. FilterType is the index into the six combo entries, from
        /// sum_sqrt to y'.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Edge_Sobel(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int FilterType
        );

        /// <summary>
        /// Caption "自动色阶", SSE only. CutLimit is the track bar value times 0.0001, so 16 after load
        /// gives 0.0016. Enhanced follows ChkImproved. The call passes both arguments, so the
        /// declared defaults are never used.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_AutoLevel(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float CutLimit=0.001f,
        Boolean Enhanced=false
        );

        /// <summary>
        /// Caption "自动对比度", with the same CutLimit scaling and Enhanced mapping as IM_AutoLevel.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_AutoContrast(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        float CutLimit=0.001f,
        Boolean Enhanced=false
        );

        /// <summary>
        /// Caption "去除竖直条纹", SSE only. WindowsWidth is 1 to 256, 10 after load.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Destripe(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int WindowsWidth
        );


        /// <summary>
        /// Caption "HCM分割", SSE only. Cluster is 2 to 16, 5 after load.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Seg_HCM(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Cluster
        );

        /// <summary>
        /// Caption "高斯模糊" with ChkImproved ("特例优化") checked. Size is CmbDirection index * 2 + 3, so
        /// the five entries give 3, 5, 7, 9 and 11. The track bar is disabled and unused in this
        /// mode.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Gauss_Filter_PureC(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Size
        );

        /// <summary>
        /// SSE entry, same Size mapping.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Gauss_Filter_SSE(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Size
        );

        /// <summary>
        /// AVX entry, same Size mapping.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Gauss_Filter_AVX(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Size
        );

        /// <summary>
        /// Caption "Edge_HighPass", SSE only. Size is the raw track bar value, since load has no
        /// branch for this caption.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Edge_Highpass_Image(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Size
        );

        /// <summary>
        /// Caption "Edge_Laplace_of_Gauss", SSE only. Size is CmbDirection index * 2 + 3, giving 3,
        /// 5, 7 or 9 for the four entries load adds.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("ImageMaster.dll")]
        static extern unsafe int IM_Edge_Laplace_of_Gauss(
        byte* Src,
        byte* Dest,
        int Width,
        int Height,
        int Stride,
        int Size
        );

        /// <summary>
        /// Rounds a row length in bytes up to the next multiple of 4 by counting in bits. For
        /// example, 101 pixels of 3 channels is 303 bytes: (2424 + 31) / 32 = 76 whole 32-bit
        /// words, and 76 * 4 gives 304 bytes. A length that is already a multiple of 4 comes back
        /// unchanged, for example 300 stays 300.
        /// </summary>
        private int WIDTHBYTES(int bytes)
        {
            // Adding 31 before the truncating division by 32 turns it into a ceiling. The int
            // multiply by 8 overflows for lengths above about 268 million bytes.
            return (bytes * 8 + 31) / 32 * 4;
        }

        /// <summary>
        /// While true, UpdateCanvas only restores the backup. It is true from the constructor until
        /// the end of GuidedFilterDialog_Load and while a preview run is in progress.
        /// </summary>
        private Boolean Busy;
        /// <summary>
        /// Target whose ImageData is overwritten in place by each preview and restored from Clone.
        /// </summary>
        private Canvas canvas;
        /// <summary>
        /// Status label that shows the progress message before the loop and the timing and quality
        /// figures after it.
        /// </summary>
        private ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Row length from WIDTHBYTES for this image. It sizes Clone and every backup copy, while
        /// the native filters receive canvas.Stride.
        /// </summary>
        private int Stride;

        /// <summary>
        /// High-resolution tick counter, read before and after the filter loop.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll ")]
        private static extern Boolean QueryPerformanceCounter(ref Int64 lpPerformanceCount);

        /// <summary>
        /// Ticks per second, used to turn the tick difference into milliseconds.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern bool QueryPerformanceFrequency(ref Int64 PerformanceFrequency);

        /// <summary>
        /// Unmanaged copy of the original pixels, owned by this dialog. It is allocated and filled
        /// in the constructor, used as the source of every filter call and every restore, and freed
        /// and set to null in BlurBasedDialog_FormClosing.
        /// </summary>
        private unsafe byte* Clone = null;

        /// <summary>
        /// Parent supplies the pixels to edit, Label receives the results and Caption becomes Text,
        /// which selects the filter in Load and UpdateCanvas.
        /// </summary>
        public unsafe BlurBasedDialog(Canvas Parent,
                                      ToolStripStatusLabel Label,
                                      string Caption)
        {
            // Controls are created and wired before canvas, Stride or Clone exist.
            InitializeComponent();

            canvas = Parent;
            // Text is the key every Text.Equals branch compares against, so the caption must match
            // one of those strings for any filter to run.
            Text = Caption;
            TimeUse = Label;
            // Width times channel count, rounded up to a multiple of 4: width 101 with 3 channels
            // gives 304.
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            // Height * Stride bytes of unmanaged memory. Nothing frees it except
            // BlurBasedDialog_FormClosing.
            Clone = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            // Snapshot of the current canvas pixels. Each preview filters from this copy, so the
            // results never compound.
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
            // Keeps UpdateCanvas in restore-only mode until Load has finished setting up the
            // controls.
            Busy = true;
        }

        /// <summary>
        /// Fills Kernel with a normalised 2-D Gaussian of (2*Radius+1)^2 floats in row-major order,
        /// with Sigma = Radius / 3. The caller must allocate that many floats. Radius must be at
        /// least 1, because Radius 0 makes Delta zero. For Radius 3: Sigma is 1, Delta is 2, the
        /// grid is 7 by 7 (49 entries), and the corner term before normalising is e^-9 / (2π),
        /// about 0.0000196.
        /// </summary>
        private unsafe void GetGaussKernel(float* Kernel,int Radius)
        {
            int x, y, z;
            // Radius / 3 puts the edge of the grid at three standard deviations from the centre.
            float Sigma=(float)Radius / 3.0F;
            // Exponent denominator 2σ², so each term is exp(-(x² + y²) / 2σ²).
            float Delta= (2 * Sigma * Sigma);
            // The continuous normalising factor 2πσ². The second pass divides by the sum anyway,
            // so this constant cancels out of the final weights.
            float Abs=2*Sigma*Sigma*3.1415925f;
            // Accumulates in double across up to 2401 terms, the count when Radius is 24, the
            // largest value load allows for the FFT caller.
            double Sum = 0.0F;
            int Index = 0;
            for (y = -Radius; y <= Radius; y++)
            {
                // y squared is computed once per row, outside the inner loop.
                z = y * y;
                for (x = -Radius; x <= Radius; x++)
                {
                    // Index advances row by row, so offset (x, y) lands at (y + Radius) * (2 *
                    // Radius + 1) + (x + Radius).
                    Kernel[Index] = (float)(Math.Exp(-(double)(z + x * x) / Delta) / Abs);
                    Sum += Kernel[Index];
                    Index += 1;
                }
            }
            // Second pass divides every weight by Sum so the kernel adds up to 1, and convolving a
            // flat region leaves its value unchanged.
            Index = 0;
            for (y = -Radius; y <= Radius; y++)
            {
                for (x = -Radius; x <= Radius; x++)
                {
                    Kernel[Index] = (float)(Kernel[Index] / Sum);
                    Index += 1;
                }
            }

        }

        /// <summary>
        /// Either runs the selected filter or restores the original. When preview is on and Busy is
        /// clear, it builds a weight table and times Iter calls of the filter chosen by the
        /// Optimization buttons and Text. It then measures PSNR, squared error and mutual
        /// information against Clone and writes them to TimeUse. Otherwise it copies Clone back
        /// into the canvas. Both paths refresh the canvas at the end.
        /// </summary>
        private unsafe void UpdateCanvas()
        {
            // Busy blocks re-entry. Control changes made during Load, or while this run is in
            // progress, fall into the restore branch.
            if (ChkPreview.Checked && !Busy)
            {
                // Set before any work so nested calls take the restore branch; it is cleared only
                // after the metrics are reported.
                Busy = true;
                float* ExpTable;
                Int64 TicksPerSec = 0, StartTick = 0, StopTick = 0;
                float Psnr=0.0f,Mse=0.0f,Mutual=0.0f;
                int Iter = 1;

                // 256 by 256 floats of 4 bytes, 262144 bytes in all. The table is built and freed
                // on every filtering run, and only the "加权中值模糊" call reads it.
                ExpTable = (float*)System.Runtime.InteropServices.Marshal.AllocHGlobal(256* 256 * 4);
                // Sigma 30 gives Delta = 1 / 1800.
                float Sigma = 30.0F;
                float Delta =1 / (2.0F * Sigma * Sigma);
                // Entry [Level * 256 + offset] holds exp(-(Level - offset)² / 1800). Equal levels
                // give 1, a difference of 30 gives exp(-0.5) ≈ 0.607, and a difference of 90 gives
                // exp(-4.5) ≈ 0.011. The table is symmetric in its two indexes.
                for (int Level = 0; Level < 256; Level++)
                {
                    int TableOffset = Level * 256;
                    for (int offset = 0; offset < 256; offset++)
                    {
                        ExpTable[TableOffset + offset] = (float)Math.Exp(-(Level - offset) * (Level - offset) * Delta);
                    }
                } 

                // Ticks per second from the high-resolution counter, needed for the millisecond
                // conversion after the loop.
                QueryPerformanceFrequency(ref TicksPerSec);
                // The start tick is taken before the status message and strip refresh below, so
                // that refresh is inside the measured interval.
                QueryPerformanceCounter(ref StartTick);

                // Speed mode repeats the filter 100 times. The reported time is divided by Iter,
                // so it stays a per-run average.
                if (ChkSpeed.Checked)
                {
                    Iter = 100;
                }
                // The message is set and the strip refreshed now, because the loop below runs on
                // the UI thread and nothing repaints until this method returns.
                TimeUse.Text = "正在进行" + Iter + "次重复计算,请耐心等待......";
                TimeUse.GetCurrentParent().Refresh();

                // Each pass reads Clone and overwrites canvas.ImageData, so 100 passes give the
                // same image as one.
                for (int i = 0; i < Iter; i++)
                {
                    // OptPureC, OptAvx and OptSSE are radio buttons in one group, and OptSSE is
                    // checked by the designer. A caption whose load branch neither enables the
                    // group nor checks another button therefore always takes the SSE branch.
                    if (OptPureC.Checked)
                    {
                        // The caption picks the call within each branch. A caption with no case in
                        // the chosen branch makes no call, and the canvas keeps its current
                        // contents.
                        if (Text.Equals("方框模糊"))
                        {
                            // Clone is the source and canvas.ImageData the destination, the
                            // argument order almost every call below follows.
                            IM_BoxBlur_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("derivate_gauss"))
                        {
                            // The track bar holds Sigma times 10, so 10 passes Sigma 1.0.
                            // CmbDirection supplies one of the 18 derivative components.
                            IM_Derivate_Gauss_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.1f,CmbDirection.SelectedIndex);
                        }
                        else if (Text.Equals("各项异性扩散"))
                        {
                            IM_AnisotropicDiffusion3X3_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("RadiusSharpen"))
                        {
                            IM_RadiusSharpen3X3_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("基于导向滤波的色调映射"))
                        {
                            IM_TonemapGuidedFilter_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("低照度增强"))
                        {
                            // Track bar 0 to 100 becomes a cut limit of 0.0 to 0.1.
                            IM_ALTM_Retinex_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, (Radius.Value * 0.001f));
                        }
                        else if (Text.Equals("指数模糊"))
                        {
                            IM_ExpBlur_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("多尺度锐化"))
                        {
                            IM_MultiScaleSharpen_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("保边锐化"))
                        {
                            IM_EdgePreservedSharpen_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("开操作"))
                        {
                            IM_Open_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("闭操作"))
                        {
                            IM_Close_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("高反差保留"))
                        {
                            IM_HighPass_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("高反差保留锐化"))
                        {
                            IM_HighPassSharpen_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("矢量场"))
                        {
                            // Radius.Value converts implicitly to the float Length parameter.
                            // ChkImproved supplies MoreExact.
                            IM_ShowVectorField_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value,ChkImproved.Checked);
                        }
                        else if (Text.Equals("等高线"))
                        {
                            IM_TraceContour_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, ChkImproved.Checked);
                        }
                        else if (Text.Equals("油画"))
                        {
                            IM_OilPainting_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, ChkImproved.Checked);
                        }
                        else if (Text.Equals("局部方差"))
                        {
                            // Resets the label on every run for this caption; load sets nothing
                            // else on label1 for it.
                            label1.Text = "半径";

                            if (!ChkImproved.Checked)
                            {
                                // ChkImproved chooses between IM_StdFilter and
                                // IM_ImprovedStdFilter; Brightness is fixed at 4.0 in both cases.
                                IM_StdFilter_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, 4.0f);
                            }
                            else
                            {
                                IM_ImprovedStdFilter_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, 4.0f);
                            }
                        }
                        else if (Text.Equals("最大值"))
                        {
                            // ChkImproved ("圆形半径") switches to the Round variant.
                            if (ChkImproved.Checked)
                            {
                                IM_MaxFilter_Round_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                            else
                            {
                                IM_MaxFilter_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                        }
                        else if (Text.Equals("最小值"))
                        {
                            if (ChkImproved.Checked)
                            {
                                IM_MinFilter_Round_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                            else
                            {
                                IM_MinFilter_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                        }
                        else if (Text.Equals("DCT去噪"))
                        {
                            // opt8x8 picks the 8x8 call, which also takes FastMode from
                            // ChkImproved; otherwise the 4x4 call runs. Sigma is the track bar
                            // value / 10.
                            if (opt8x8.Checked)
                            {
                                IM_DCT_Denoising_8x8_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.1f, ChkImproved.Checked);
                            }
                            else
                            {
                                IM_DCT_Denoising_4x4_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.1f);
                            }
                        }
                        else if (Text.Equals("高斯模糊"))
                        {
                            // With ChkImproved clear, CmbDirection index 0 to 3 picks GaussBlur,
                            // BinomialFilter2, BinomialFilter4 or FastGaussBlur. Any other index
                            // runs nothing.
                            if (!ChkImproved.Checked)
                            {
                                if (CmbDirection.SelectedIndex == 0)
                                {
                                    IM_GaussBlur_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                                else if (CmbDirection.SelectedIndex == 1)
                                {
                                    IM_BinomialFilter2_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                                else if (CmbDirection.SelectedIndex == 2)
                                {
                                    IM_BinomialFilter4_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                                else if (CmbDirection.SelectedIndex == 3)
                                {
                                    IM_FastGaussBlur_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                            }
                            else
                            {
                                // Fixed-size kernel: index 0 to 4 gives Size 3, 5, 7, 9 or 11,
                                // matching the labels ChkImproved_CheckedChanged puts in the combo
                                // box.
                                IM_Gauss_Filter_PureC(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, (CmbDirection.SelectedIndex*2+3));
                            }
                        }
                    }
                    else if (OptAvx.Checked)
                    {
                        // AVX branch. It covers a subset of the captions; any caption without a
                        // case here runs nothing when OptAvx is checked.
                        if (Text.Equals("方框模糊"))
                        {
                            IM_BoxBlur_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("各项异性扩散"))
                        {
                            IM_AnisotropicDiffusion3X3_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("油画"))
                        {
                            IM_OilPainting_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, ChkImproved.Checked);
                        }
                        else if (Text.Equals("RadiusSharpen"))
                        {
                            IM_RadiusSharpen3X3_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("低照度增强"))
                        {
                            IM_ALTM_Retinex_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, (Radius.Value * 0.001f));
                        }
                        else if (Text.Equals("指数模糊"))
                        {
                            IM_ExpBlur_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("多尺度锐化"))
                        {
                            IM_MultiScaleSharpen_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("保边锐化"))
                        {
                            IM_EdgePreservedSharpen_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("开操作"))
                        {
                            IM_Open_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("闭操作"))
                        {
                            IM_Close_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("高反差保留"))
                        {
                            IM_HighPass_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("高反差保留锐化"))
                        {
                            IM_HighPassSharpen_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("矢量场"))
                        {
                            IM_ShowVectorField_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, ChkImproved.Checked);
                        }
                        else if (Text.Equals("等高线"))
                        {
                            IM_TraceContour_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, ChkImproved.Checked);
                        }
                        else if (Text.Equals("局部方差"))
                        {
                            label1.Text = "半径";

                            if (!ChkImproved.Checked)
                            {
                                IM_StdFilter_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, 4.0f);
                            }
                            else
                            {
                                IM_ImprovedStdFilter_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, 4.0f);
                            }
                        }
                        else if (Text.Equals("最大值"))
                        {
                            if (ChkImproved.Checked)
                            {
                                IM_MaxFilter_Round_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                            else
                            {
                                IM_MaxFilter_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                        }
                        else if (Text.Equals("最小值"))
                        {
                            if (ChkImproved.Checked)
                            {
                                IM_MinFilter_Round_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                            else
                            {
                                IM_MinFilter_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                        }
                        else if (Text.Equals("DCT去噪"))
                        {
                            // opt8x8 selects the 8x8 AVX call, with FastMode from ChkImproved and
                            // Sigma = track bar / 10.
                            if (opt8x8.Checked)
                            {
                                IM_DCT_Denoising_8x8_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.1f, ChkImproved.Checked);
                            }
                            else
                            {
                                IM_DCT_Denoising_4x4_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.1f);
                            }
                        }
                        else if (Text.Equals("基于导向滤波的色调映射"))
                        {
                            IM_TonemapGuidedFilter_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("高斯模糊"))
                        {
                            // Same four-way choice and fixed-size fallback as the PureC branch,
                            // using the AVX entries.
                            if (!ChkImproved.Checked)
                            {
                                if (CmbDirection.SelectedIndex == 0)
                                {
                                    IM_GaussBlur_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                                else if (CmbDirection.SelectedIndex == 1)
                                {
                                    IM_BinomialFilter2_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                                else if (CmbDirection.SelectedIndex == 2)
                                {
                                    IM_BinomialFilter4_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                                else if (CmbDirection.SelectedIndex == 3)
                                {
                                    IM_FastGaussBlur_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                            }
                            else
                            {
                                IM_Gauss_Filter_AVX(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, (CmbDirection.SelectedIndex*2+3));
                            }
                        }
                    }
                    else if (OptSSE.Checked)
                    {
                        // SSE branch, with the widest set of captions; it is the branch used
                        // whenever the Optimization group stays at its default.
                        if (Text.Equals("方框模糊"))
                        {
                            IM_BoxBlur_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("对称性"))
                        {
                            // Amount is the track bar value; Sigma is fixed at 0.5.
                            IM_Symmetry(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, 0.5f);
                        }
                        else if (Text.Equals("移除背景"))
                        {
                            // ChkImproved ("基于局部最值") switches to IM_RemoveBackground_MinMax.
                            if (!ChkImproved.Checked)
                            {
                                IM_RemoveBackground(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                            else
                            {
                                IM_RemoveBackground_MinMax(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                        }
                        else if (Text.Equals("Edge_Sobel"))
                        {
                            // The combo index picks one of the six Sobel output types; the radius
                            // controls are disabled for this caption.
                            IM_Edge_Sobel(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, CmbDirection.SelectedIndex);
                        }
                        else if (Text.Equals("自动色阶"))
                        {
                            // The track bar counts ten-thousandths: 16 becomes 0.0016.
                            IM_AutoLevel(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.0001f, ChkImproved.Checked);
                        }
                        else if (Text.Equals("自动对比度"))
                        {
                            IM_AutoContrast(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.0001f, ChkImproved.Checked);
                        }
                        else if (Text.Equals("Edge_HighPass"))
                        {
                            IM_Edge_Highpass_Image(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("Edge_Laplace_of_Gauss"))
                        {
                            // Index 0 to 3 gives a kernel size of 3, 5, 7 or 9.
                            IM_Edge_Laplace_of_Gauss(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, CmbDirection.SelectedIndex * 2+3);
                        }
                        else if (Text.Equals("指数模糊"))
                        {
                            IM_ExpBlur_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("高斯模糊"))
                        {
                            if (!ChkImproved.Checked)
                            {
                                if (CmbDirection.SelectedIndex == 0)
                                {
                                    IM_GaussBlur_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                                else if (CmbDirection.SelectedIndex == 1)
                                {
                                    IM_BinomialFilter2_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                                else if (CmbDirection.SelectedIndex == 2)
                                {
                                    IM_BinomialFilter4_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                                else if (CmbDirection.SelectedIndex == 3)
                                {
                                    IM_FastGaussBlur_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                                }
                            }
                            else
                            {
                                IM_Gauss_Filter_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, CmbDirection.SelectedIndex * 2 + 3);
                            }
                        }
                        else if (Text.Equals("直方图均衡"))
                        {
                            // Classic equalization runs when ChkImproved is clear; Balance gets
                            // the track bar value.
                            IM_HistEqualize(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, !ChkImproved.Checked, Radius.Value);
                        }
                        else if (Text.Equals("高反差保留"))
                        {
                            IM_HighPass_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("RadiusSharpen"))
                        {
                            IM_RadiusSharpen3X3_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("Deriche边缘"))
                        {
                            // Sigma is track bar / 100, so 12 gives 0.12; Type is fixed at 2.
                            IM_Edge_Deriche(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.01f, 2);
                        }
                        else if (Text.Equals("填充孔洞"))
                        {
                            // FillBackColor false; SmallestArea is the track bar value, 1000 after
                            // load.
                            IM_FillHole(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, false, Radius.Value);
                        }
                        else if (Text.Equals("直方图测试"))
                        {
                            IM_HistgramDoding(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("图像抽取"))
                        {
                            // ExtractColor is 0 for Opt4x4 and 1 otherwise; Direction comes from
                            // the X / Y / XY combo.
                            IM_ImageExtraction(Clone, 
                                               canvas.ImageData, 
                                               canvas.Image.Width, 
                                               canvas.Image.Height, 
                                               canvas.Stride, 
                                               Opt4x4.Checked?0:1,
                                               Radius.Value, 
                                               CmbDirection.SelectedIndex);
                        }
                        else if (Text.Equals("顶帽变换"))
                        {
                            // The Reconstruct flag is an int, 1 when ChkImproved ("重构") is
                            // checked.
                            IM_TopHat(Clone, 
                                      canvas.ImageData, 
                                      canvas.Image.Width, 
                                      canvas.Image.Height, 
                                      canvas.Stride,
                                      Radius.Value,
                                      ChkImproved.Checked?1:0);
                        }
                        else if (Text.Equals("黑帽变换"))
                        {
                            // Same Radius and Reconstruct mapping as the top-hat call above.
                            IM_BlackHat(Clone,
                                      canvas.ImageData,
                                      canvas.Image.Width,
                                      canvas.Image.Height,
                                      canvas.Stride,
                                      Radius.Value,
                                      ChkImproved.Checked?1:0);
                        }
                        else if (Text.Equals("高反差保留锐化"))
                        {
                            IM_HighPassSharpen_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("HCM分割"))
                        {
                            IM_Seg_HCM(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("最大值"))
                        {
                            if (ChkImproved.Checked)
                            {
                                IM_MaxFilter_Round_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                            else
                            {
                                IM_MaxFilter_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                        }
                        else if (Text.Equals("最小值"))
                        {
                            if (ChkImproved.Checked)
                            {
                                IM_MinFilter_Round_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                            else
                            {
                                IM_MinFilter_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                        }
                        else if (Text.Equals("开操作"))
                        {
                            IM_Open_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("闭操作"))
                        {
                            IM_Close_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("形态学增强"))
                        {
                            // Smooth is passed as a Boolean straight from ChkImproved ("更加平滑").
                            IM_EnhanceContrastBasedonTopBotHat(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value,ChkImproved.Checked);
                        }
                        else if (Text.Equals("图像指数变化"))
                        {
                            // Exponent = track bar / 100: 100 gives 1.0 and 250 gives 2.5.
                            IM_Arithmetic_Pow_Image(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.01f);
                        }
                        else if (Text.Equals("图像对数变化"))
                        {
                            // Base = track bar / 100, the same scaling as the exponent case.
                            IM_Arithmetic_Log_Image(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.01f);
                        }
                        else if (Text.Equals("等高线"))
                        {
                            IM_TraceContour_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, ChkImproved.Checked);
                        }
                        else if (Text.Equals("光照补偿"))
                        {
                            IM_LightCompensation(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("多尺度锐化"))
                        {
                            IM_MultiScaleSharpen_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("加权中值模糊"))
                        {
                            // Clone serves as both input and feature map, and ExpTable is the 256
                            // by 256 weight table built at the top of this method. The output goes
                            // to the canvas.
                            IM_WeightedMedianBlur(Clone, Clone, ExpTable, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("灰度世界白平衡"))
                        {
                            IM_AWB_GrayWorld(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("BernsenVar Threshold"))
                        {
                            IM_BernsenLocalThresholding(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("去除竖直条纹"))
                        {
                            IM_Destripe(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("低照度增强"))
                        {
                            IM_ALTM_Retinex_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, (Radius.Value * 0.001f));
                        }
                        else if (Text.Equals("Butterworth低通滤波"))
                        {
                            IM_ButterworthLowPass(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("自然饱和度"))
                        {
                            IM_Vibrance(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("MLAA抗锯齿"))
                        {
                            IM_MorphologicalAntialiasing(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("MASK匀光"))
                        {
                            IM_MaskDodging(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("Edge_Laplace"))
                        {
                            // ResultType 0 for Opt4x4 ("absolute") and 1 otherwise; the mask comes
                            // from the combo index.
                            IM_Edge_Laplace(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Opt4x4.Checked?0:1, CmbDirection.SelectedIndex);
                        }
                        else if (Text.Equals("清除孤点"))
                        {
                            // ClearBlackPoint is 1 when Opt4x4 ("清除黑点") is selected; Area is the
                            // track bar value.
                            IM_ClearIsolatePoint(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value,Opt4x4.Checked?1:0);
                        }
                        else if (Text.Equals("油画"))
                        {
                            IM_OilPainting_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, ChkImproved.Checked);
                        }
                        else if (Text.Equals("Kuwahara滤波"))
                        {
                            // Opt4x4, opt8x8 and the remaining case, Opt16, pick the three
                            // variants in that order.
                            if (Opt4x4.Checked)
                            {
                                IM_KuwaharaFilter(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                            else if (opt8x8.Checked)
                            {
                                IM_MeanofLeastVarianceFilter(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                            else
                            {
                                IM_MinCoefficientofVariationFilter(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                            }
                        }
                        else if (Text.Equals("保边锐化"))
                        {
                            IM_EdgePreservedSharpen_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("DCT去噪"))
                        {
                            if (opt8x8.Checked)
                            {
                                IM_DCT_Denoising_8x8_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.1f, ChkImproved.Checked);
                            }
                            else
                            {
                                IM_DCT_Denoising_4x4_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.1f);
                            }
                        }
                        else if (Text.Equals("腐蚀"))
                        {
                            // Iso is true when opt8x8 ("基于EDM") is selected; the integer track bar
                            // value is widened to float.
                            IM_Erode(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value,opt8x8.Checked);
                        }
                        else if (Text.Equals("各项异性扩散"))
                        {
                            IM_AnisotropicDiffusion3X3_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("FrankleMccann Retinex"))
                        {
                            IM_FrankleMccannRetinex(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("膨胀"))
                        {
                            // Radius is halved here: track bar 10 gives 5.0.
                            IM_Dilate(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value * 0.5f, opt8x8.Checked);
                        }
                        else if (Text.Equals("FFT卷积"))
                        {
                            float* Kernel;
                            // (2R+1)² floats of 4 bytes each: R = 12 gives 625 floats, 2500 bytes,
                            // and R = 24 gives 2401 floats.
                            Kernel = (float*)System.Runtime.InteropServices.Marshal.AllocHGlobal((Radius.Value * 2 + 1) * (Radius.Value * 2 + 1) * 4);
                            // Fills the buffer with a normalised Gaussian whose Sigma is R / 3.
                            GetGaussKernel(Kernel,Radius.Value);
                            // Kernel width and height are both 2R+1, matching the size
                            // GetGaussKernel filled.
                            IM_FFTConv2(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Kernel, Radius.Value * 2 + 1, Radius.Value * 2 + 1);
                            // Freed right after the call, inside the timed loop, so in speed mode
                            // each of the 100 passes allocates and frees its own kernel.
                            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)Kernel);
                        }
                        else if (Text.Equals("局部方差"))
                        {
                            label1.Text = "半径";

                            if (!ChkImproved.Checked)
                            {
                                IM_StdFilter_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, 4.0f);
                            }
                            else
                            {
                                IM_ImprovedStdFilter_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, 4.0f);
                            }
                        }
                        else if (Text.Equals("基于导向滤波的色调映射"))
                        {
                            IM_TonemapGuidedFilter_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("清除边界"))
                        {
                            // Conn is 4 for Opt4x4 ("4领域") and 8 otherwise.
                            IM_ClearBorder(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Opt4x4.Checked?4:8);
                        }

                        else if (Text.Equals("Edge_Roberts"))
                        {
                            IM_Edge_Roberts(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, CmbDirection.SelectedIndex);
                        }
                        else if (Text.Equals("背光修复"))
                        {
                            // UseEpfFilter is 1 when ChkImproved ("增强版") is checked; MaxFactor is
                            // the track bar value.
                            IM_BacklightRepair(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, ChkImproved.Checked ? 1 : 0);
                        }
                        else if (Text.Equals("矢量场"))
                        {
                            IM_ShowVectorField_SSE(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value, ChkImproved.Checked);
                        }
                        else if (Text.Equals("线性模糊"))
                        {
                            IM_LinearBlur(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Radius.Value);
                        }
                        else if (Text.Equals("Morph"))
                        {
                            // The combo index becomes the operation and the track bar value the
                            // repeat count.
                            IM_BW_MorphologicalOperations(Clone,
                                                          canvas.ImageData,
                                                          canvas.Image.Width,
                                                          canvas.Image.Height,
                                                          canvas.Stride,
                                                          CmbDirection.SelectedIndex,
                                                          Radius.Value);
                        }
                    }

                }
                // The stop tick is taken before the metrics below, so they are not part of the
                // reported time.
                QueryPerformanceCounter(ref StopTick);

                // The three figures are reset to 0 before the calls fill them through their out
                // parameters.
                Psnr = 0.0f;
                Mse = 0.0f;
                Mutual = 0.0f;
                // All three metrics compare the backup in Clone with the final filtered canvas,
                // not with an intermediate pass.
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Psnr);
                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mse);
                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);

                // Average time = elapsed ticks * 1000 / TicksPerSec / Iter, rounded to 2 decimals.
                // For example, 5,000,000 ticks at 10,000,000 per second over 100 runs shows 5 ms.
                TimeUse.Text = "平均计算用时: " + Math.Round((((double)((StopTick - StartTick) *1000L)) / TicksPerSec) / (double)Iter, 2) + "ms/  PSNR: " + Psnr + "/  MSE:" + Mse + "/  Mutual:" + Mutual;

                // Cleared so the next control event can filter again. The table is freed right
                // after, so every run allocates and releases its own table.
                Busy = false;
                // Releases the 262144-byte table allocated at the start of this run.
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)ExpTable);
            }
            else
            {
                // Restore path, taken when preview is off or Busy is set: the original pixels go
                // back onto the canvas.
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }

            // Runs on both paths, so the canvas always redraws from the buffer's latest contents.
            canvas.Refresh();
        }

        /// <summary>
        /// Copies the backup over the canvas and redraws it. The button's DialogResult is Cancel,
        /// so the form then closes, and BlurBasedDialog_FormClosing copies the backup once more
        /// before freeing it.
        /// </summary>
        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            // Clone is null once BlurBasedDialog_FormClosing has freed it, and this return skips
            // the copy in that state.
            if (Clone == null) return;
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        /// <summary>
        /// Any close other than OK, such as the Cancel button or the window's close box, puts the
        /// original pixels back. Every close frees Clone.
        /// </summary>
        private unsafe void BlurBasedDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // OK keeps the filtered canvas as the result; every other DialogResult restores.
            if (DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }

            // Frees the unmanaged backup allocated in the constructor, only if it has not already
            // been released.
            if ((IntPtr)Clone != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)Clone);
            }
            // Null marks the buffer as freed, so btnCancel_Click returns early afterwards.
            Clone = null;
        }

        /// <summary>
        /// Shapes the shared controls for the caption in Text. It sets the range and start value of
        /// the Radius and RadiusUpDown pair, label1, ChkImproved, the three option buttons, the
        /// CmbDirection items and whether the Optimization group is enabled. Busy stays true
        /// throughout, so each control change only restores Clone. The single UpdateCanvas at the
        /// end produces the first preview.
        /// </summary>
        private void GuidedFilterDialog_Load(object sender, EventArgs e)
        {
            // Value and selection changes below raise events that call UpdateCanvas; with Busy
            // set, those calls only restore the backup.
            Busy = true;

            // These captions only unlock the Optimization group. They keep the designer range 1 to
            // 512 and the start value 12.
            if (Text.Equals("方框模糊")|| Text.Equals("指数模糊") || Text.Equals("开操作") || Text.Equals("闭操作") || Text.Equals("Range") || Text.Equals("高反差保留") || Text.Equals("高反差保留锐化"))
            {
                Optimization.Enabled = true;
            }
            else if (Text.Equals("基于导向滤波的色调映射"))
            {
                Optimization.Enabled = true;
            }
            else if (Text.Equals("FFT卷积"))
            {
                // Caps R at 24, so the Gaussian kernel for the FFT call is at most 49 by 49.
                Radius.Maximum = 24;
                RadiusUpDown.Maximum = 24;
            }
            else if (Text.Equals("derivate_gauss"))
            {
                // The track bar holds Sigma times 10 (1 to 100), while the spin box shows Sigma
                // itself (0.1 to 10.0 with one decimal). RadiusUpDown_ValueChanged and
                // Radius_Scroll convert between the two.
                Radius.Minimum=1;
                Radius.Maximum = 100;
                RadiusUpDown.Minimum = 0.1M;
                RadiusUpDown.Maximum = 10;
                label1.Text = "Sigma";
                // The group is disabled and OptPureC is checked below, because this caption has a
                // case only in the PureC branch.
                Optimization.Enabled=false;
                
                RadiusUpDown.Increment = 0.1M;
                RadiusUpDown.DecimalPlaces = 1;
                // Both controls are set to Sigma 1.0: track bar 10, spin box 1.0.
                Radius.Value = 10;
                RadiusUpDown.Value = 1.0M;
                // The designer entries X, Y and XY are replaced by 18 component names. The
                // selected index goes to IM_Derivate_Gauss_PureC as Component.
                CmbDirection.Items.Clear();
                CmbDirection.Items.Add("First derivative along x");
                CmbDirection.Items.Add("First derivative along y");
                CmbDirection.Items.Add("Absolute value of the gradient");
                CmbDirection.Items.Add("Gradient direction in radians");
                CmbDirection.Items.Add("Second derivative along x");
                CmbDirection.Items.Add("Second derivative along y");
                CmbDirection.Items.Add("Second derivative along x and y");
                CmbDirection.Items.Add("Determinant of the Hessian matrix");
                CmbDirection.Items.Add("Laplace operator (trace of the Hessian matrix)");
                CmbDirection.Items.Add("Mean curvature H");
                CmbDirection.Items.Add("Gaussian curvature K");
                CmbDirection.Items.Add("Differential Area A");
                CmbDirection.Items.Add("First eigenvalue");
                CmbDirection.Items.Add("Second eigenvalue");
                CmbDirection.Items.Add("Second derivative perpendicular to the gradient");
                CmbDirection.Items.Add("Normalized second derivative perpendicular to the gradient");
                CmbDirection.Items.Add("Second derivative along the gradient");
                CmbDirection.Items.Add("Second derivative along and perpendicular to the gradient");

                // Moves the label left and widens the combo to 325 pixels so the long entries fit
                // on the row.
                LBLD.Left = 10;
                LBLD.Visible = true;
                CmbDirection.Left = 85;
                CmbDirection.Width = 325;
                // Index 0 is selected before the combo becomes visible, so the first preview has a
                // valid component.
                CmbDirection.SelectedIndex = 0;
                CmbDirection.Visible = true;
                // Forces the PureC branch, the only one with a case for this caption.
                OptPureC.Checked = true;
            }
            else if (Text.Equals("去除竖直条纹"))
            {
                // Maximum 256 is set before Value 10; 12, the designer start, already fits, so no
                // intermediate value is clamped.
                Radius.Maximum = 256;
                RadiusUpDown.Maximum = 256;
                Radius.Value = 10;
                RadiusUpDown.Value = 10;
            }
            else if (Text.Equals("移除背景"))
            {
                // ChkImproved becomes the switch to IM_RemoveBackground_MinMax.
                ChkImproved.Text = "基于局部最值";
                ChkImproved.Visible = true;
            }
            else if (Text.Equals("HCM分割")){
                // Maximum is lowered before the value is set and the minimum raised, so the value
                // stays inside both bounds at every step: 12 fits under 16, then 5 is set, then 2
                // becomes the floor.
                Radius.Maximum = 16;
                RadiusUpDown.Maximum = 16;
                Radius.Value = 5;
                RadiusUpDown.Value = 5;
                Radius.Minimum = 2;
                RadiusUpDown.Minimum = 2;
                label1.Text = "分类数";
            }
            else if (Text.Equals("最大值") || Text.Equals("最小值") || Text.Equals("顶帽变换") || Text.Equals("黑帽变换"))
            {
                // Shared settings for four captions: radius 1 to 100 with 16 as the start.
                label1.Text = "半径";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = 100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                Radius.Value = 16;
                RadiusUpDown.Value = 16;

                // Max and min use ChkImproved for the round variants; top hat and black hat use it
                // for reconstruction.
                if (Text.Equals("最大值") || Text.Equals("最小值"))
                {
                    ChkImproved.Text = "圆形半径";
                }
                else
                {
                    ChkImproved.Text = "重构";
                }

                ChkImproved.Visible = true;
                // Only max and min have PureC and AVX cases, so top hat and black hat stay on the
                // SSE branch.
                Optimization.Enabled = Text.Equals("最大值") || Text.Equals("最小值");
            }
            else if (Text.Equals("清除边界"))
            {
                // No numeric parameter here. The radius controls are disabled, and the two option
                // buttons choose 4- or 8-connectivity.
                label1.Enabled = false;
                Radius.Enabled = false;
                RadiusUpDown.Enabled = false;
                ChkImproved.Visible = false;
                Opt4x4.Text = "4领域";
                opt8x8.Text = "8领域";
                Opt4x4.Visible = true;
                opt8x8.Visible = true;
                Opt16.Visible = false;
            }
            else if (Text.Equals("Edge_Roberts"))
            {
                // The radius controls are unused; CmbDirection supplies FilterType with three
                // entries.
                label1.Enabled = false;
                Radius.Enabled = false;
                RadiusUpDown.Enabled = false;
                ChkImproved.Visible = false;
                LBLD.Text = "滤波器类型";
                CmbDirection.Items.Clear();
                CmbDirection.Items.Add("roberts_max");
                CmbDirection.Items.Add("gradient_max");
                CmbDirection.Items.Add("gradient_sum");
                CmbDirection.SelectedIndex = 0;
                LBLD.Visible = true;
                CmbDirection.Visible = true;
            }
            else if (Text.Equals("Edge_Sobel"))
            {
                // The radius controls are unused; CmbDirection supplies the six Sobel output
                // types.
                label1.Enabled = false;
                Radius.Enabled = false;
                RadiusUpDown.Enabled = false;
                ChkImproved.Visible = false;
                LBLD.Text = "滤波器类型";
                CmbDirection.Items.Clear();
                CmbDirection.Items.Add("sum_sqrt");
                CmbDirection.Items.Add("sum_abs");
                CmbDirection.Items.Add("thin_sum_abs");
                CmbDirection.Items.Add("thin_max_abs");
                CmbDirection.Items.Add("x'");
                CmbDirection.Items.Add("y'");
                CmbDirection.SelectedIndex = 0;
                LBLD.Visible = true;
                CmbDirection.Visible = true;
            }
            else if (Text.Equals("Edge_Laplace"))
            {
                // The radius controls are unused; the combo supplies FilterMask and the option
                // buttons supply ResultType.
                label1.Enabled = false;
                Radius.Enabled = false;
                RadiusUpDown.Enabled = false;
                ChkImproved.Visible = false;
                LBLD.Text = "滤波器类型";
                CmbDirection.Items.Clear();
                CmbDirection.Items.Add("n_4");
                CmbDirection.Items.Add("n_8");
                CmbDirection.Items.Add("n_8_isotropic");
                CmbDirection.SelectedIndex = 0;
                LBLD.Visible = true;
                CmbDirection.Visible = true;
                // Opt4x4 and opt8x8 map to ResultType 0 and 1 in UpdateCanvas.
                Opt4x4.Text = "absolute";
                opt8x8.Text = "signed_clipped";
                Opt4x4.Visible = true;
                opt8x8.Visible = true;
            }
            else if (Text.Equals("Edge_Laplace_of_Gauss"))
            {
                // Combo entries 3, 5, 7 and 9 match Size = index * 2 + 3 in UpdateCanvas.
                label1.Enabled = false;
                Radius.Enabled = false;
                RadiusUpDown.Enabled = false;
                ChkImproved.Visible = false;
                LBLD.Text = "滤波器大小";
                CmbDirection.Items.Clear();
                CmbDirection.Items.Add("3");
                CmbDirection.Items.Add("5");
                CmbDirection.Items.Add("7");
                CmbDirection.Items.Add("9");
                CmbDirection.SelectedIndex = 0;
                LBLD.Visible = true;
                CmbDirection.Visible = true;
            }
            else if (Text.Equals("图像抽取"))
            {
                // ExtractSize 1 to 100 with a start of 2; the two option buttons choose
                // ExtractColor 0 or 1.
                label1.Text = "抽取半径";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = 100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                Radius.Value = 2;
                RadiusUpDown.Value = 2;
                Opt4x4.Text = "抽取暗部";
                opt8x8.Text = "抽取明部";
                // Shows the designer's X / Y / XY combo and selects XY, index 2.
                LBLD.Visible = CmbDirection.Visible = true;
                CmbDirection.SelectedIndex = 2;
                opt8x8.Visible = true;
                Opt4x4.Visible = true;
                Opt16.Visible = false;
            }
            else if (Text.Equals("自动色阶")|| Text.Equals("自动对比度"))
            {
                // The track bar counts ten-thousandths, 0 to 100; UpdateCanvas multiplies by
                // 0.0001.
                label1.Text = "裁剪万分比";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = 100;
                Radius.Minimum = 0;
                RadiusUpDown.Minimum = 0;
                Radius.Value = 16;
                RadiusUpDown.Value = 16;
                ChkImproved.Visible = true;
            }
            else if (Text.Equals("高斯模糊"))
            {
                // Starts with the four variable-radius filters; ChkImproved_CheckedChanged swaps
                // the combo to five fixed sizes.
                label1.Text = "半径";
                Radius.Maximum = 256;
                RadiusUpDown.Maximum = 256;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                Radius.Value = 16;
                RadiusUpDown.Value = 16;
                ChkImproved.Visible = false;
                LBLD.Text = "滤波器";
                CmbDirection.Items.Clear();
                CmbDirection.Items.Add("Deriche");
                CmbDirection.Items.Add("2阶Binomial");
                CmbDirection.Items.Add("4阶Binomial");
                CmbDirection.Items.Add("三次均值模拟");
                CmbDirection.SelectedIndex = 0;
                ChkImproved.Text = "特例优化";
                // The designer checks ChkImproved, so clearing it raises
                // ChkImproved_CheckedChanged. That handler rebuilds the same four entries and,
                // with Busy set, only restores the canvas.
                ChkImproved.Checked = false;
                ChkImproved.Visible = true;
                LBLD.Visible = true;
                CmbDirection.Visible = true;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("形态学增强"))
            {
                // Radius 1 to 100 with 2 as the start; ChkImproved becomes the Smooth switch.
                label1.Text = "半径";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = 100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                Radius.Value = 2;
                RadiusUpDown.Value = 2;
                ChkImproved.Text = "更加平滑";
                ChkImproved.Visible = true;
            }
            else if (Text.Equals("各项异性扩散"))
            {
                // Strength 1 to 20, start 4, and the Optimization group is unlocked for all three
                // variants.
                label1.Text = "强度";
                Radius.Maximum = 20;
                RadiusUpDown.Maximum = 20;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                Radius.Value = 4;
                RadiusUpDown.Value = 4;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("填充孔洞"))
            {
                // The track bar is widened to 65535, and the minimum is lowered to 0 so any area
                // can be given.
                label1.Text = "孔洞的最小面积";
                Radius.Maximum = 65535;
                RadiusUpDown.Maximum = 65535;
                Radius.Minimum = 0;
                RadiusUpDown.Minimum = 0;
                Radius.Value = 1000;
                RadiusUpDown.Value = 1000;
            }
            else if (Text.Equals("背光修复"))
            {
                // MaxFactor 1 to 20 with 8 as the start; ChkImproved is shown as the UseEpfFilter
                // switch.
                label1.Text = "最大放大因子";
                Radius.Maximum = 20;
                RadiusUpDown.Maximum = 20;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                Radius.Value = 8;
                RadiusUpDown.Value = 8;
                ChkImproved.Text = "增强版";
                ChkImproved.Visible = true;
            }
            else if (Text.Equals("多尺度锐化"))
            {
                // Radius capped at 32; the designer start value 12 still fits.
                Radius.Maximum = 32;
                RadiusUpDown.Maximum = 32;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("光照补偿"))
            {
                // Threshold capped at 32; the start value stays 12.
                Radius.Maximum = 32;
                RadiusUpDown.Maximum = 32;
            }
            else if (Text.Equals("局部方差"))
            {
                // Radius capped at 63, and ChkImproved shown to pick the improved local filter.
                Radius.Maximum = 63;
                RadiusUpDown.Maximum = 63;
                ChkImproved.Visible = true;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("MASK匀光"))
            {
                // Only the start value changes; the range stays at the designer's 1 to 512.
                Radius.Value = 32;
                RadiusUpDown.Value = 32;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("保边锐化"))
            {
                // Amount starts at 100; the Optimization group is unlocked.
                Radius.Value = 100;
                RadiusUpDown.Value = 100;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("RadiusSharpen"))
            {
                // Amount 0 to 100 with 50 as the start.
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = 100;
                Radius.Minimum = 0;
                RadiusUpDown.Minimum = 0;
                Radius.Value = 50;
                RadiusUpDown.Value = 50;
                ChkImproved.Visible = false;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("直方图均衡"))
            {
                // Balance 0 to 100 with 75 as the start; ChkImproved is shown to switch off
                // classic equalization.
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = 100;
                Radius.Minimum = 0;
                RadiusUpDown.Minimum = 0;
                Radius.Value = 75;
                RadiusUpDown.Value = 75;
                ChkImproved.Visible = true;
            }
            else if (Text.Equals("清除孤点"))
            {
                // Area 1 to 10000 with 256 as the start; the option buttons pick black or white
                // points.
                Radius.Maximum = 10000;
                RadiusUpDown.Maximum = 10000;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                Radius.Value = 256;
                RadiusUpDown.Value = 256;
                ChkImproved.Visible = false;
                label1.Text = "孤点数";
                Opt4x4.Text = "清除黑点";
                opt8x8.Text = "清除白点";
                Opt4x4.Visible = true;
                opt8x8.Visible = true;
            }
            else if (Text.Equals("加权中值模糊"))
            {
                // Radius 1 to 64 with 10 as the start.
                Radius.Maximum = 64;
                RadiusUpDown.Maximum = 64;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                Radius.Value = 10;
                RadiusUpDown.Value = 10;
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("灰度世界白平衡"))
            {
                // Threshold 0 to 100 with 50 as the start.
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = 100;
                Radius.Minimum = 0;
                RadiusUpDown.Minimum = 0;
                Radius.Value = 50;
                RadiusUpDown.Value = 50;
                ChkImproved.Visible = false;
                label1.Text = "阈值";
            }
            else if (Text.Equals("等高线"))
            {
                // Level 0 to 255, starting mid-range at 127; the Optimization group is unlocked
                // for the three TraceContour entries.
                Radius.Maximum = 255;
                RadiusUpDown.Maximum = 255;
                Radius.Minimum = 0;
                RadiusUpDown.Minimum = 0;
                Radius.Value = 127;
                RadiusUpDown.Value = 127;
                ChkImproved.Visible = true;
                ChkImproved.Text = "更低";
                label1.Text = "色阶";
                Optimization.Enabled = true;
            }
            else if (Text.Equals("图像指数变化") || Text.Equals("图像对数变化"))
            {
                // 0 to 400 maps to 0.0 to 4.0 after the 0.01 scaling in UpdateCanvas.
                Radius.Maximum = 400;
                RadiusUpDown.Maximum = 400;
                Radius.Minimum = 0;
                RadiusUpDown.Minimum = 0;
                Radius.Value = 100;
                RadiusUpDown.Value = 100;
                label1.Text = "指数";
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("MLAA抗锯齿"))
            {
                // The minimum is raised to 8 after the maximum is lowered to 64. The designer's 12
                // fits both, and then 24 is set.
                Radius.Maximum = 64;
                RadiusUpDown.Maximum = 64;
                Radius.Minimum = 8;
                RadiusUpDown.Minimum = 8;
                Radius.Value = 24;
                RadiusUpDown.Value = 24;
                label1.Text = "阈值";
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("FrankleMccann Retinex"))
            {
                // Maximum 12 equals the designer start value, so the value stays valid until 4 is
                // set.
                Radius.Maximum = 12;
                RadiusUpDown.Maximum = 12;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                Radius.Value = 4;
                RadiusUpDown.Value = 4;
                label1.Text = "迭代次数";
                ChkImproved.Visible = false;
            }
            else if (Text.Equals("油画"))
            {
                label1.Text = "强度";
                Radius.Maximum = 32;
                RadiusUpDown.Maximum = 32;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                // Radius.Value is set to 32 and then RadiusUpDown.Value to 16. The spin box change
                // raises RadiusUpDown_ValueChanged, which copies 16 back to the track bar, so both
                // end at 16.
                Radius.Value = 32;
                RadiusUpDown.Value = 16;
                ChkImproved.Visible = true;
                ChkImproved.Checked = false;
                ChkImproved.Text = "更精确";
                Optimization.Enabled = true;
            }
            else if (Text.Equals("低照度增强"))
            {
                // Range 0 to 100; the start value stays at the designer's 12, a cut limit of
                // 0.012.
                label1.Text = "对比度";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = 100;
                Radius.Minimum = 0;
                RadiusUpDown.Minimum = 0;
                Optimization.Enabled = true;
            }
            else if (Text.Equals("图像熵"))
            {
                label1.Text = "半径";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = 100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                ChkImproved.Text = "快速版";
                Optimization.Enabled = true;
                ChkImproved.Visible = true;
            }
            else if (Text.Equals("Kuwahara滤波"))
            {
                // Opt4x4, opt8x8 and Opt16 pick the three variants, so all three buttons are
                // shown.
                label1.Text = "半径";
                Radius.Maximum = 100;
                RadiusUpDown.Maximum = 100;
                Radius.Minimum = 1;
                RadiusUpDown.Minimum = 1;
                Opt4x4.Text = "四领域";
                opt8x8.Text = "Mean of Least Variance";
                Opt16.Text = "Min Cof of Variation";
                opt8x8.Visible = true;
                Opt4x4.Visible = true;
                Opt16.Visible = true;
            }
            else if (Text.Equals("Butterworth低通滤波"))
            {
                    // Threshold 10 to 256 with 100 as the start.
                    label1.Text = "阈值";
                    Radius.Maximum = 256;
                    RadiusUpDown.Maximum = 256;
                    Radius.Minimum = 10;
                    RadiusUpDown.Minimum = 10;
                    Radius.Value = 100;
                    RadiusUpDown.Value = 100;
            }
            else if (Text.Equals("DCT去噪"))
            {
                // Sigma range 0.1 to 50.0 after the 0.1 scaling, starting at 20.0.
                label1.Text = "Sigma";
                Radius.Maximum = 500;
                RadiusUpDown.Maximum = 500;
                Radius.Value = 200;
                RadiusUpDown.Value = 200;
                opt8x8.Visible = true;
                Opt4x4.Visible = true;
                ChkImproved.Visible = true;
                ChkImproved.Text = "更快";
                Optimization.Enabled = true;
            }
            else if (Text.Equals("矢量场"))
            {
                // Length 1 to 32 with 16 as the start; the option buttons are hidden because
                // nothing reads them.
                label1.Text = "流线长度";
                Radius.Maximum = 32;
                RadiusUpDown.Maximum = 32;
                Radius.Value = 16;
                RadiusUpDown.Value = 16;
                opt8x8.Visible = false;
                Opt4x4.Visible = false;
                ChkImproved.Visible = true;
                ChkImproved.Checked = false;
                ChkImproved.Text = "更精确";
                Optimization.Enabled = true;
            }
            else if (Text.Equals("腐蚀")|| Text.Equals("膨胀"))
            {
                // Radius 1 to 200 with 10 as the start. Opt4x4 is checked, so Iso starts false.
                label1.Text = "半径";
                Radius.Maximum = 200;
                RadiusUpDown.Maximum = 200;
                Radius.Value = 10;
                RadiusUpDown.Value = 10;
                Opt4x4.Text = "矩形半径";
                opt8x8.Text = "基于EDM";
                opt8x8.Visible = true;
                Opt4x4.Visible = true;
                Opt4x4.Checked = true;
            }
            else if (Text.Equals("Morph"))
            {
                // Repeat count 1 to 200; the combo index is passed as Operation.
                label1.Text = "重复计算次数";
                Radius.Minimum = 1;
                Radius.Maximum = 200;
                RadiusUpDown.Maximum = 200;
                RadiusUpDown.Minimum = 1;
                Radius.Value = 10;
                RadiusUpDown.Value = 10;
                LBLD.Text = "操作符";
                CmbDirection.Items.Clear();
                CmbDirection.Items.Add("Remove");
                CmbDirection.Items.Add("Fill");
                CmbDirection.Items.Add("Clean");
                CmbDirection.Items.Add("Hbreak");
                CmbDirection.Items.Add("Majority");
                CmbDirection.SelectedIndex = 0;
                LBLD.Visible = true;
                CmbDirection.Visible = true;
            }
            // Setup is done, so filtering is allowed again and the first preview runs.
            Busy = false;
            UpdateCanvas();
        }

        /// <summary>
        /// Nothing runs on FormClosed; restoring and freeing happen in BlurBasedDialog_FormClosing.
        /// </summary>
        private void GuidedFilterDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Copies the spin box into the track bar and reruns the preview. For "derivate_gauss" the
        /// spin box holds Sigma and the track bar ten times it, so 1.5 becomes 15. Other captions
        /// copy the integer value.
        /// </summary>
        private void RadiusUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Text.Equals("derivate_gauss"))
            {
                // (int) truncates. With one decimal place, values such as 2.3 are exact decimals,
                // so times 10 gives exactly 23.
                Radius.Value =(int)(RadiusUpDown.Value*10);
            }
            else
            {
                Radius.Value = (int)RadiusUpDown.Value;
            }
            
            UpdateCanvas();
        }

        /// <summary>
        /// Mirrors the track bar into the spin box without calling UpdateCanvas. The spin box's
        /// ValueChanged handler does that, and only when the value actually changes.
        /// </summary>
        private void Radius_Scroll(object sender, EventArgs e)
        {
            if (Text.Equals("derivate_gauss"))
            {
                // Track bar 15 gives 1.5 for "derivate_gauss".
                RadiusUpDown.Value = (decimal)(Radius.Value *0.1 );
            }
            else RadiusUpDown.Value = Radius.Value;
        }

        /// <summary>
        /// Turning preview off sends UpdateCanvas to its restore branch; turning it on filters
        /// again.
        /// </summary>
        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        /// <summary>
        /// For "高斯模糊", switches CmbDirection between the four variable-radius filters and five
        /// fixed sizes (3 to 11). In fixed-size mode the radius controls are disabled, because Size
        /// comes only from the combo index. Every caption then reruns the preview.
        /// </summary>
        private void ChkImproved_CheckedChanged(object sender, EventArgs e)
        {
            if (Text.Equals("高斯模糊"))
            {
                if (!ChkImproved.Checked)
                {
                    
                    CmbDirection.Items.Clear();
                    CmbDirection.Items.Add("Deriche");
                    CmbDirection.Items.Add("2阶Binomial");
                    CmbDirection.Items.Add("4阶Binomial");
                    CmbDirection.Items.Add("三次均值模拟");
                    // Selecting index 0 after Clear restores a valid choice; the change raises
                    // CmbDirection_SelectedIndexChanged.
                    CmbDirection.SelectedIndex = 0;
                    Radius.Enabled = RadiusUpDown.Enabled = true;

                }
                else
                {
                    CmbDirection.Items.Clear();
                    CmbDirection.Items.Add("3/Sigma = 0.600");
                    CmbDirection.Items.Add("5/Sigma = 1.075");
                    CmbDirection.Items.Add("7/Sigma = 1.550");
                    CmbDirection.Items.Add("9/Sigma = 2.025");
                    CmbDirection.Items.Add("11/Sigma = 2.550");
                    CmbDirection.SelectedIndex = 0;
                    Radius.Enabled = RadiusUpDown.Enabled = false;
                }
            }
            UpdateCanvas();
        }

        private void opt8x8_CheckedChanged(object sender, EventArgs e)
        {
            // Only IM_DCT_Denoising_8x8 takes FastMode, so ChkImproved is enabled only while
            // opt8x8 is selected.
            ChkImproved.Enabled = opt8x8.Checked;

            if (opt8x8.Checked)
            {
                // The 8x8 DCT has an AVX entry, so OptAvx is enabled again.
                OptAvx.Enabled = true;
            }

            UpdateCanvas();
        }

        private void Opt4x4_CheckedChanged(object sender, EventArgs e)
        {
            // Reads opt8x8, so this handler and opt8x8_CheckedChanged agree on ChkImproved
            // whichever fires last.
            ChkImproved.Enabled = opt8x8.Checked;
            if (Opt4x4.Checked)
            {
                // OptAvx is disabled while Opt4x4 is selected; the 4x4 DCT is declared only in
                // PureC and SSE forms.
                OptAvx.Enabled = false;
            }

            UpdateCanvas();
        }

        private void ChkAVX_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        /// <summary>
        /// A combo change reruns the preview with the new filter type, size, component or
        /// operation.
        /// </summary>
        private void CmbDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        private void ChkAVX_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both the button losing the check and
        /// the one gaining it. Reacting only when checked runs the preview once per switch.
        /// </summary>
        private void OptSSE_CheckedChanged(object sender, EventArgs e)
        {
            if (OptSSE.Checked)
            {
                UpdateCanvas();
            }
        }

        /// <summary>
        /// Same guard as OptSSE_CheckedChanged, so a switch to PureC filters once.
        /// </summary>
        private void OptPureC_CheckedChanged(object sender, EventArgs e)
        {

            if (OptPureC.Checked)
            {
                UpdateCanvas();
            }

        }

        /// <summary>
        /// Same guard as OptSSE_CheckedChanged, so a switch to AVX filters once.
        /// </summary>
        private void OptAvx_CheckedChanged(object sender, EventArgs e)
        {
            if (OptAvx.Checked)
            {
                UpdateCanvas();
            }
        }

        /// <summary>
        /// Toggling speed mode reruns the preview with 100 or 1 iterations.
        /// </summary>
        private void ChkSpeed_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }
    }
}
