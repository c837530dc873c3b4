// Stand-in for ImageMaster.dll (which can't be had): the filters behind USMSharpenFilterDialog
// (USM and its Photoshop-style variant, selective and surface blur, deblocking, Retinex, glowing
// edges, enhanced CLAHE, local standard deviation enhancement) and MakeUpDialog (hue/saturation,
// exposure, local Laplacian filter, high-frequency emphasis, soft glow, mosaic, Sauvola and
// hysteresis thresholds, background cleaning, wavelet and pyramid sharpening, shading correction,
// skin smoothing and whitening).
#include "ImageMaster.h"
#include <vector>
#include <deque>
#include <unordered_map>
#include <array>

namespace
{
// Copies the caller's pixels (Src may be Dest) into Whole and returns its colour part: 1 or 3
// channels (a 32-bit image's alpha is left out).
cv::Mat ColourOf(const unsigned char *Src, int Width, int Height, int Stride, cv::Mat &Whole)
{
    Whole = IM_Wrap(Src, Width, Height, Stride).clone();
    if (Whole.channels() != 4) return Whole;
    cv::Mat Colour;
    cv::cvtColor(Whole, Colour, cv::COLOR_BGRA2BGR);
    return Colour;
}

// Writes Result (colour part, 8-bit or float to be rounded) to Dest; a 32-bit image keeps the
// alpha it had in Whole.
void StoreColour(const cv::Mat &Result, const cv::Mat &Whole, unsigned char *Dest, int Stride)
{
    cv::Mat Out;
    Result.convertTo(Out, CV_8U);
    if (Whole.channels() == 4)
    {
        cv::Mat Bgra;
        cv::cvtColor(Out, Bgra, cv::COLOR_BGR2BGRA);
        int FromTo[] = {3, 3};
        cv::mixChannels(&Whole, 1, &Bgra, 1, FromTo, 1);
        Out = Bgra;
    }
    IM_Store(Out, Dest, Stride);
}

// Luminance (float, 0..255) of a 1 or 3 channel image.
cv::Mat LumaOf(const cv::Mat &Colour)
{
    cv::Mat Float, Luma;
    Colour.convertTo(Float, CV_32F);
    if (Float.channels() == 1) return Float;
    cv::cvtColor(Float, Luma, cv::COLOR_BGR2GRAY);
    return Luma;
}

// Gaussian blur (reflected borders) that stays affordable for wide sigmas: beyond 8 pixels the
// blur runs on a copy shrunk so that sigma is 8 there, and is scaled back up.
cv::Mat WideGauss(const cv::Mat &Image, double Sigma)
{
    cv::Mat Out;
    if (Sigma <= 0) return Image.clone();
    if (Sigma <= 8)
    {
        cv::GaussianBlur(Image, Out, cv::Size(), Sigma, Sigma, cv::BORDER_REFLECT);
        return Out;
    }
    double Scale = Sigma / 8;
    cv::Size Small(std::max(1, (int)std::lround(Image.cols / Scale)), std::max(1, (int)std::lround(Image.rows / Scale)));
    cv::Mat Shrunk;
    cv::resize(Image, Shrunk, Small, 0, 0, cv::INTER_AREA);
    cv::GaussianBlur(Shrunk, Shrunk, cv::Size(), Sigma * Small.width / Image.cols, Sigma * Small.height / Image.rows, cv::BORDER_REFLECT);
    cv::resize(Shrunk, Out, Image.size(), 0, 0, cv::INTER_LINEAR);
    return Out;
}

// Mirrors an index into 0..Count-1 for any offset (the a trous steps can exceed the image).
inline int Mirror(int Index, int Count)
{
    if (Count == 1) return 0;
    int Period = 2 * Count;
    Index %= Period;
    if (Index < 0) Index += Period;
    return Index < Count ? Index : Period - 1 - Index;
}

// Writes 0/255 (Mask) to every colour channel of the result.
void StoreMask(const cv::Mat &Mask, const cv::Mat &Colour, const cv::Mat &Whole, unsigned char *Dest, int Stride)
{
    cv::Mat Out = Mask;
    if (Colour.channels() == 3) cv::cvtColor(Mask, Out, cv::COLOR_GRAY2BGR);
    StoreColour(Out, Whole, Dest, Stride);
}

// Puts a new luminance into a colour image by shifting every channel by the change (colours keep
// their differences); a gray image just takes it.
cv::Mat WithLuma(const cv::Mat &Colour, const cv::Mat &Luma, const cv::Mat &NewLuma)
{
    cv::Mat Float;
    Colour.convertTo(Float, CV_32F);
    if (Colour.channels() == 1) return NewLuma;
    cv::Mat Shift = NewLuma - Luma, Shift3;
    cv::cvtColor(Shift, Shift3, cv::COLOR_GRAY2BGR);
    return Float + Shift3;
}
} // namespace

// ---------------------------------------------------------------------------------------------
// Unsharp mask
// ---------------------------------------------------------------------------------------------

// Unsharp mask: Diff = Src - Gauss(Src, sigma = Radius); where |Diff| exceeds Threshold the pixel
// becomes Src + Diff * Amount / 100, elsewhere it stays. The plain form decides each channel on its
// own; the Photoshop-style form (LumaDecision) decides a colour pixel once, on the luminance
// difference, and then sharpens all its channels, so a pixel's colour never shifts because only
// one of its channels crossed the threshold.
static int UnsharpMaskCore(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold, bool LumaDecision)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Radius < 1 || Amount < 0 || Threshold < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    cv::Mat Float;
    Colour.convertTo(Float, CV_32F);
    cv::Mat Diff = Float - WideGauss(Float, Radius);
    int Channel = Colour.channels();
    cv::Mat DiffLuma = LumaDecision && Channel == 3 ? LumaOf(Float) - LumaOf(Float - Diff) : cv::Mat();
    float Gain = Amount / 100.0f;
    for (int Y = 0; Y < Height; Y++)
    {
        float *Value = Float.ptr<float>(Y);
        const float *D = Diff.ptr<float>(Y);
        for (int X = 0; X < Width; X++)
        {
            bool Whole3 = !DiffLuma.empty() && std::fabs(DiffLuma.at<float>(Y, X)) > Threshold;
            for (int C = 0; C < Channel; C++)
            {
                int I = X * Channel + C;
                bool Apply = DiffLuma.empty() ? std::fabs(D[I]) > Threshold : Whole3;
                if (Apply) Value[I] += D[I] * Gain;
            }
        }
    }
    StoreColour(Float, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

static int IM_UnsharpMask_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold)
{
    return UnsharpMaskCore(Src, Dest, Width, Height, Stride, Radius, Amount, Threshold, false);
}
static int IM_UnsharpMask_PS_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold)
{
    return UnsharpMaskCore(Src, Dest, Width, Height, Stride, Radius, Amount, Threshold, true);
}
IM_VARIANTS3(int, IM_UnsharpMask, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold), (Src, Dest, Width, Height, Stride, Radius, Amount, Threshold))
IM_VARIANTS3(int, IM_UnsharpMask_PS, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount, int Threshold), (Src, Dest, Width, Height, Stride, Radius, Amount, Threshold))

// ---------------------------------------------------------------------------------------------
// Selective and surface blur
// ---------------------------------------------------------------------------------------------

// Each pixel becomes the weighted mean of the (2 * Radius + 1) square around it (cut at the
// image's edges), each neighbour weighted by Weight[|neighbour - centre|]. Runs on sliding
// histograms (column histograms added to and taken from a window histogram), with values grouped
// in bins of 2^Shift levels: the weight is read at a bin's middle value, while the sums use the
// exact values. Only bins within Reach of the centre are read.
static void HistogramBlur(const cv::Mat &Plane, cv::Mat &Out, int Radius, int Shift, const float *Weight, int Reach)
{
    int Width = Plane.cols, Height = Plane.rows, Bins = 256 >> Shift;
    std::vector<int> ColCount((size_t)Width * Bins, 0), ColSum((size_t)Width * Bins, 0);
    auto AddRow = [&](int Y, int Sign) {
        const unsigned char *Row = Plane.ptr<unsigned char>(Y);
        for (int X = 0; X < Width; X++)
        {
            int B = Row[X] >> Shift;
            ColCount[(size_t)X * Bins + B] += Sign;
            ColSum[(size_t)X * Bins + B] += Sign * Row[X];
        }
    };
    for (int Y = 0; Y <= std::min(Radius, Height - 1); Y++) AddRow(Y, 1);
    std::vector<int> Count(Bins), Sum(Bins);
    Out.create(Plane.size(), CV_8U);
    for (int Y = 0; Y < Height; Y++)
    {
        if (Y > 0)
        {
            if (Y + Radius < Height) AddRow(Y + Radius, 1);
            if (Y - Radius - 1 >= 0) AddRow(Y - Radius - 1, -1);
        }
        std::fill(Count.begin(), Count.end(), 0);
        std::fill(Sum.begin(), Sum.end(), 0);
        auto AddColumn = [&](int X, int Sign) {
            const int *CC = &ColCount[(size_t)X * Bins], *CS = &ColSum[(size_t)X * Bins];
            for (int B = 0; B < Bins; B++)
            {
                Count[B] += Sign * CC[B];
                Sum[B] += Sign * CS[B];
            }
        };
        for (int X = 0; X <= std::min(Radius, Width - 1); X++) AddColumn(X, 1);
        const unsigned char *Row = Plane.ptr<unsigned char>(Y);
        unsigned char *OutRow = Out.ptr<unsigned char>(Y);
        for (int X = 0; X < Width; X++)
        {
            if (X > 0)
            {
                if (X + Radius < Width) AddColumn(X + Radius, 1);
                if (X - Radius - 1 >= 0) AddColumn(X - Radius - 1, -1);
            }
            int Centre = Row[X];
            int First = std::max(0, Centre - Reach) >> Shift, Last = std::min(255, Centre + Reach) >> Shift;
            double Num = 0, Den = 0;
            for (int B = First; B <= Last; B++)
            {
                if (Count[B] == 0) continue;
                int Middle = Shift == 0 ? B : (B << Shift) + (1 << (Shift - 1));
                float W = Weight[std::abs(Middle - Centre)];
                Num += W * Sum[B];
                Den += W * Count[B];
            }
            OutRow[X] = Den > 0 ? IM_ClampToByte(Num / Den) : Centre;
        }
    }
}

static int WeightedBlur(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Shift, const float *Weight, int Reach)
{
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    std::vector<cv::Mat> Planes;
    cv::split(Colour, Planes);
    for (cv::Mat &Plane : Planes)
    {
        cv::Mat Out;
        HistogramBlur(Plane, Out, Radius, Shift, Weight, Reach);
        Plane = Out;
    }
    cv::Mat Result;
    cv::merge(Planes, Result);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

// Selective blur (as Photoshop's): the mean of the neighbours within Radius whose value differs
// from the centre by at most Threshold, so edges stronger than Threshold stay sharp. Shift (0..4,
// "precision level") groups values in bins of 2^Shift levels for speed.
static int IM_SelectiveBlur_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Threshold, int Shift)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Radius < 1 || Threshold < 0 || Threshold > 255 || Shift < 0 || Shift > 7) return IM_STATUS_InvalidParameter;
    float Weight[256];
    for (int D = 0; D < 256; D++) Weight[D] = D <= Threshold ? 1.0f : 0.0f;
    return WeightedBlur(Src, Dest, Width, Height, Stride, Radius, Shift, Weight, Threshold);
}
IM_VARIANTS3(int, IM_SelectiveBlur, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Threshold, int Shift), (Src, Dest, Width, Height, Stride, Radius, Threshold, Shift))

// Surface blur (as Photoshop's): neighbours within Radius weighted by
// max(0, 1 - |neighbour - centre| / (2.5 * Threshold)), so noise smaller than the threshold is
// smoothed while steps well above it are kept. Shift as in the selective blur.
static int IM_SurfaceBlur_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Threshold, int Shift)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Radius < 1 || Threshold < 1 || Threshold > 255 || Shift < 0 || Shift > 7) return IM_STATUS_InvalidParameter;
    float Weight[256];
    for (int D = 0; D < 256; D++) Weight[D] = std::max(0.0f, 1.0f - D / (2.5f * Threshold));
    return WeightedBlur(Src, Dest, Width, Height, Stride, Radius, Shift, Weight, (int)std::ceil(2.5 * Threshold));
}
IM_VARIANTS3(int, IM_SurfaceBlur, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Threshold, int Shift), (Src, Dest, Width, Height, Stride, Radius, Threshold, Shift))

// ---------------------------------------------------------------------------------------------
// Deblocking
// ---------------------------------------------------------------------------------------------

// Deblocking of 8 x 8 block (JPEG) edges with the H.264 loop filter at its strongest boundary
// strength. Quantity is the quantiser (0: nothing is filtered, 51 and above: the most);
// OffsetA ("edge keeping", 30 neutral) lowers the alpha index as it rises, so stronger steps are
// taken as real edges and kept; OffsetB ("block detection", 30 neutral) raises the beta index, so
// rougher block sides still count as flat. A block edge is smoothed where |p0 - q0| < alpha and
// both sides vary by less than beta. Vertical edges first, then horizontal ones.
IM_EXPORT int IM_DeBlocking(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Quantity, int OffsetA, int OffsetB)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Quantity < 0 || OffsetA < 0 || OffsetB < 0) return IM_STATUS_InvalidParameter;
    static const int AlphaTable[52] = {0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4, 4, 5, 6, 7, 8, 9, 10, 12, 13,
                                       15, 17, 20, 22, 25, 28, 32, 36, 40, 45, 50, 56, 63, 71, 80, 90, 101, 113, 127, 144, 162, 182, 203, 226, 255, 255};
    static const int BetaTable[52] = {0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4,
                                      6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13, 14, 14, 15, 15, 16, 16, 17, 17, 18, 18};
    int Alpha = AlphaTable[std::min(51, std::max(0, Quantity + 30 - OffsetA))];
    int Beta = BetaTable[std::min(51, std::max(0, Quantity + OffsetB - 30))];
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    int Channel = Colour.channels();

    // Filters the 8 samples P[-4..3] (p3..p0 before the edge, q0..q3 after), Step bytes apart.
    auto Edge = [&](unsigned char *P, int Step) {
        int p0 = P[-Step], p1 = P[-2 * Step], p2 = P[-3 * Step], p3 = P[-4 * Step];
        int q0 = P[0], q1 = P[Step], q2 = P[2 * Step], q3 = P[3 * Step];
        if (std::abs(p0 - q0) >= Alpha || std::abs(p1 - p0) >= Beta || std::abs(q1 - q0) >= Beta) return;
        bool Small = std::abs(p0 - q0) < (Alpha >> 2) + 2;
        if (Small && std::abs(p2 - p0) < Beta)
        {
            P[-Step] = (unsigned char)((p2 + 2 * p1 + 2 * p0 + 2 * q0 + q1 + 4) >> 3);
            P[-2 * Step] = (unsigned char)((p2 + p1 + p0 + q0 + 2) >> 2);
            P[-3 * Step] = (unsigned char)((2 * p3 + 3 * p2 + p1 + p0 + q0 + 4) >> 3);
        }
        else
            P[-Step] = (unsigned char)((2 * p1 + p0 + q1 + 2) >> 2);
        if (Small && std::abs(q2 - q0) < Beta)
        {
            P[0] = (unsigned char)((p1 + 2 * p0 + 2 * q0 + 2 * q1 + q2 + 4) >> 3);
            P[Step] = (unsigned char)((p0 + q0 + q1 + q2 + 2) >> 2);
            P[2 * Step] = (unsigned char)((2 * q3 + 3 * q2 + q1 + q0 + p0 + 4) >> 3);
        }
        else
            P[0] = (unsigned char)((2 * q1 + q0 + p1 + 2) >> 2);
    };
    for (int Y = 0; Y < Height; Y++)
        for (int X = 8; X + 3 < Width; X += 8)
            for (int C = 0; C < Channel; C++)
                Edge(Colour.ptr<unsigned char>(Y) + X * Channel + C, Channel);
    for (int Y = 8; Y + 3 < Height; Y += 8)
        for (int X = 0; X < Width * Channel; X++)
            Edge(Colour.ptr<unsigned char>(Y) + X, (int)Colour.step);
    StoreColour(Colour, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Retinex
// ---------------------------------------------------------------------------------------------

// Multi-scale Retinex: the mean over ScaleAmount scales of log(I) - log(Gauss(I, sigma)), sigmas
// spread evenly in log scale up to MaxScale (one scale: MaxScale itself), each channel on its own.
// The result is stretched to 0..255 per channel, cutting CutLimit (a fraction, e.g. 0.01) of the
// values at each end.
static int IM_Retinex_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int MaxScale, int ScaleAmount, float CutLimit)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (MaxScale < 1 || ScaleAmount < 1 || CutLimit < 0 || CutLimit >= 0.5f) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    std::vector<cv::Mat> Planes;
    cv::split(Colour, Planes);
    for (cv::Mat &Plane : Planes)
    {
        cv::Mat Float, LogI, Sum = cv::Mat::zeros(Plane.size(), CV_32F);
        Plane.convertTo(Float, CV_32F, 1, 1);
        cv::log(Float, LogI);
        for (int S = 0; S < ScaleAmount; S++)
        {
            double Sigma = std::pow((double)MaxScale, (S + 1.0) / ScaleAmount);
            cv::Mat LogBlur;
            cv::log(WideGauss(Float, Sigma), LogBlur);
            Sum += LogI - LogBlur;
        }
        Sum /= ScaleAmount;
        std::vector<float> Sorted(Sum.begin<float>(), Sum.end<float>());
        size_t Cut = std::min(Sorted.size() - 1, (size_t)(CutLimit * Sorted.size()));
        std::nth_element(Sorted.begin(), Sorted.begin() + Cut, Sorted.end());
        float Low = Sorted[Cut];
        std::nth_element(Sorted.begin(), Sorted.end() - 1 - Cut, Sorted.end());
        float High = Sorted[Sorted.size() - 1 - Cut];
        if (High - Low < 1e-6f)
            Plane.setTo(128);
        else
            Sum.convertTo(Plane, CV_8U, 255.0 / (High - Low), -Low * 255.0 / (High - Low));
    }
    cv::Mat Result;
    cv::merge(Planes, Result);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_Retinex, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int MaxScale, int ScaleAmount, float CutLimit), (Src, Dest, Width, Height, Stride, MaxScale, ScaleAmount, CutLimit))

// ---------------------------------------------------------------------------------------------
// Glowing edges
// ---------------------------------------------------------------------------------------------

// Glowing edges: the image is smoothed (Gaussian, sigma = SmoothRadius / 2), each channel's
// morphological gradient (dilation - erosion over a square of about EdgeWidth + 2 pixels) gives
// coloured edges on black, and their brightness is scaled by EdgeBrightness / 4.
static int IM_GlowingEdges_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int EdgeWidth, int EdgeBrightness, int SmoothRadius)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (EdgeWidth < 1 || EdgeBrightness < 0 || SmoothRadius < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    cv::Mat Smooth, Dilated, Eroded;
    Colour.convertTo(Smooth, CV_32F);
    if (SmoothRadius > 0) cv::GaussianBlur(Smooth, Smooth, cv::Size(), SmoothRadius * 0.5, SmoothRadius * 0.5, cv::BORDER_REFLECT);
    int Size = 2 * ((EdgeWidth + 1) / 2) + 1;
    cv::Mat Kernel = cv::getStructuringElement(cv::MORPH_RECT, cv::Size(Size, Size));
    cv::dilate(Smooth, Dilated, Kernel, cv::Point(-1, -1), 1, cv::BORDER_REFLECT);
    cv::erode(Smooth, Eroded, Kernel, cv::Point(-1, -1), 1, cv::BORDER_REFLECT);
    cv::Mat Result = (Dilated - Eroded) * (EdgeBrightness / 4.0);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_GlowingEdges, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int EdgeWidth, int EdgeBrightness, int SmoothRadius), (Src, Dest, Width, Height, Stride, EdgeWidth, EdgeBrightness, SmoothRadius))

// ---------------------------------------------------------------------------------------------
// Enhanced CLAHE
// ---------------------------------------------------------------------------------------------

// A 0..255 mapping from a histogram of Total values: bins above CutLimit per mille of Total are
// clipped and the excess spread over all bins (CutLimit 0: no clipping); the classic form maps
// by the cumulative histogram, the other by that of the compressed (square-rooted) histogram,
// which equalizes more gently.
static void MapOfHistogram(const int *Hist, int Total, int CutLimit, bool Classic, float *Map)
{
    double H[256], Excess = 0;
    for (int I = 0; I < 256; I++) H[I] = Hist[I];
    if (CutLimit > 0)
    {
        double Limit = std::max(1.0, CutLimit / 1000.0 * Total);
        for (int I = 0; I < 256; I++)
            if (H[I] > Limit) Excess += H[I] - Limit, H[I] = Limit;
        for (int I = 0; I < 256; I++) H[I] += Excess / 256;
    }
    double Sum = 0;
    for (int I = 0; I < 256; I++) Sum += Classic ? H[I] : std::sqrt(H[I]);
    double Cdf = 0;
    for (int I = 0; I < 256; I++)
    {
        Cdf += Classic ? H[I] : std::sqrt(H[I]);
        Map[I] = Sum > 0 ? (float)(255 * Cdf / Sum) : (float)I;
    }
}

// The equalized plane (float): (1 - Adaptation) of the global mapping plus Adaptation of the
// local one (8 x 8 tiles, each pixel's mapping interpolated between the four nearest tile
// centres).
static cv::Mat EqualizePlane(const cv::Mat &Plane, double Adaptation, int CutLimit, bool Classic)
{
    int Width = Plane.cols, Height = Plane.rows;
    const int Tiles = 8;
    int TileW = (Width + Tiles - 1) / Tiles, TileH = (Height + Tiles - 1) / Tiles;
    int TX = (Width + TileW - 1) / TileW, TY = (Height + TileH - 1) / TileH;
    std::vector<int> Hist((size_t)TX * TY * 256, 0), Global(256, 0);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            int V = Plane.at<unsigned char>(Y, X);
            Hist[((size_t)(Y / TileH) * TX + X / TileW) * 256 + V]++;
            Global[V]++;
        }
    std::vector<float> Maps((size_t)TX * TY * 256), GlobalMap(256);
    MapOfHistogram(Global.data(), Width * Height, CutLimit, Classic, GlobalMap.data());
    for (int T = 0; T < TX * TY; T++)
    {
        int X0 = (T % TX) * TileW, Y0 = (T / TX) * TileH;
        int Count = (std::min(Width, X0 + TileW) - X0) * (std::min(Height, Y0 + TileH) - Y0);
        MapOfHistogram(&Hist[(size_t)T * 256], Count, CutLimit, Classic, &Maps[(size_t)T * 256]);
    }
    cv::Mat Out(Plane.size(), CV_32F);
    for (int Y = 0; Y < Height; Y++)
    {
        float FY = (Y + 0.5f) / TileH - 0.5f;
        int Y1 = std::max(0, std::min(TY - 1, (int)std::floor(FY))), Y2 = std::min(TY - 1, Y1 + 1);
        float WY = std::max(0.0f, std::min(1.0f, FY - Y1));
        for (int X = 0; X < Width; X++)
        {
            float FX = (X + 0.5f) / TileW - 0.5f;
            int X1 = std::max(0, std::min(TX - 1, (int)std::floor(FX))), X2 = std::min(TX - 1, X1 + 1);
            float WX = std::max(0.0f, std::min(1.0f, FX - X1));
            int V = Plane.at<unsigned char>(Y, X);
            auto M = [&](int TXi, int TYi) { return Maps[((size_t)TYi * TX + TXi) * 256 + V]; };
            float Local = (1 - WY) * ((1 - WX) * M(X1, Y1) + WX * M(X2, Y1)) + WY * ((1 - WX) * M(X1, Y2) + WX * M(X2, Y2));
            Out.at<float>(Y, X) = (float)((1 - Adaptation) * GlobalMap[V] + Adaptation * Local);
        }
    }
    return Out;
}

// Enhanced CLAHE. Adaptation (0..100) blends the global equalization (0) with the local one
// (100); CutLimit is the clip limit in per mille of a tile's pixels; ClassicEqualization maps by
// the plain cumulative histogram, otherwise by a compressed one. A colour image is equalized on
// its luminance (every channel scaled by the luminance's gain, keeping hue) and also channel by
// channel (which balances the colours); ColorCorrection (0..100) is the share of the latter.
static int IM_AdaptHistgramEqualize_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int ColorCorrection, int Adaptation, int CutLimit, int ClassicEqualization)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (ColorCorrection < 0 || ColorCorrection > 100 || Adaptation < 0 || Adaptation > 100 || CutLimit < 0 || CutLimit > 1000) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    double A = Adaptation / 100.0;
    bool Classic = ClassicEqualization != 0;
    if (Colour.channels() == 1)
    {
        StoreColour(EqualizePlane(Colour, A, CutLimit, Classic), Whole, Dest, Stride);
        return IM_STATUS_OK;
    }
    cv::Mat Luma8, Float, ByLuma, Result;
    cv::cvtColor(Colour, Luma8, cv::COLOR_BGR2GRAY);
    cv::Mat NewLuma = EqualizePlane(Luma8, A, CutLimit, Classic), Luma, Gain, Gain3;
    Luma8.convertTo(Luma, CV_32F);
    cv::divide(NewLuma + 0.5f, Luma + 0.5f, Gain);
    cv::cvtColor(Gain, Gain3, cv::COLOR_GRAY2BGR);
    Colour.convertTo(Float, CV_32F);
    cv::multiply(Float, Gain3, ByLuma);
    std::vector<cv::Mat> Planes;
    cv::split(Colour, Planes);
    for (cv::Mat &Plane : Planes) Plane = EqualizePlane(Plane, A, CutLimit, Classic);
    cv::merge(Planes, Result);
    double C = ColorCorrection / 100.0;
    cv::addWeighted(ByLuma, 1 - C, Result, C, 0, Result);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_AdaptHistgramEqualize, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int ColorCorrection, int Adaptation, int CutLimit, int ClassicEqualization), (Src, Dest, Width, Height, Stride, ColorCorrection, Adaptation, CutLimit, ClassicEqualization))

// ---------------------------------------------------------------------------------------------
// Local standard deviation enhancement
// ---------------------------------------------------------------------------------------------

// Local mean and standard deviation over the (2 * Radius + 1) square (reflected borders).
static void LocalMeanStd(const cv::Mat &Float, int Radius, cv::Mat &Mean, cv::Mat &Std)
{
    cv::Size Box(2 * Radius + 1, 2 * Radius + 1);
    cv::Mat Square;
    cv::blur(Float, Mean, Box, cv::Point(-1, -1), cv::BORDER_REFLECT);
    cv::blur(Float.mul(Float), Square, Box, cv::Point(-1, -1), cv::BORDER_REFLECT);
    cv::Mat Var = Square - Mean.mul(Mean);
    Var = cv::max(Var, 0);
    cv::sqrt(Var, Std);
}

// Local standard deviation (adaptive contrast) enhancement:
// Dest = Mean + G * (Src - Mean) over the (2 * Radius + 1) window, with the gain
// G = Amount / 100 * D / LocalStd (D the image's global standard deviation) capped at MaxCG, so
// flat, low-contrast parts are lifted most. The plain form works channel by channel; the improved
// form takes G from the luminance, keeps it between 1 and MaxCG (never lowering contrast) and
// applies the same gain to every channel, so colours don't shift.
static int LSDCore(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG, bool Improved)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Radius < 0 || Amount < 0 || MaxCG < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    cv::Mat Float, Mean, Std;
    Colour.convertTo(Float, CV_32F);
    LocalMeanStd(Float, Radius, Mean, Std);
    int Channel = Colour.channels();
    cv::Mat Gain;
    if (!Improved)
    {
        cv::Scalar M, D;
        cv::meanStdDev(Float, M, D);
        std::vector<cv::Mat> StdPlanes;
        cv::split(Std, StdPlanes);
        for (int C = 0; C < Channel; C++)
        {
            cv::divide(Amount / 100.0 * D[C], StdPlanes[C] + 1e-3f, StdPlanes[C]);
            StdPlanes[C] = cv::min(StdPlanes[C], MaxCG);
        }
        cv::merge(StdPlanes, Gain);
    }
    else
    {
        cv::Mat Luma = LumaOf(Colour), LumaMean, LumaStd, One;
        LocalMeanStd(Luma, Radius, LumaMean, LumaStd);
        cv::Scalar M, D;
        cv::meanStdDev(Luma, M, D);
        cv::divide(Amount / 100.0 * D[0], LumaStd + 1e-3f, One);
        One = cv::min(cv::max(One, 1.0f), std::max(1.0f, MaxCG));
        if (Channel == 3)
            cv::cvtColor(One, Gain, cv::COLOR_GRAY2BGR);
        else
            Gain = One;
    }
    cv::Mat Result = Mean + Gain.mul(Float - Mean);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}
static int IM_LSD_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG)
{
    return LSDCore(Src, Dest, Width, Height, Stride, Radius, Amount, MaxCG, false);
}
static int IM_Improved_LSD_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG)
{
    return LSDCore(Src, Dest, Width, Height, Stride, Radius, Amount, MaxCG, true);
}
IM_VARIANTS3(int, IM_LSD, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG), (Src, Dest, Width, Height, Stride, Radius, Amount, MaxCG))
IM_VARIANTS3(int, IM_Improved_LSD, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount, float MaxCG), (Src, Dest, Width, Height, Stride, Radius, Amount, MaxCG))

// ---------------------------------------------------------------------------------------------
// Hue / saturation / lightness
// ---------------------------------------------------------------------------------------------

// Hue/saturation (as Photoshop's dialog): HueI (-180..180) turns the hue by that many degrees,
// SatI (-100..100) scales the HSL saturation by 1 + SatI / 100 (-100 gives gray), and LightI
// (-100..100) moves each channel toward white (above 0) or black (below 0) by |LightI| percent.
// A gray image only takes the lightness.
IM_EXPORT int IM_AdjustHSL(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int HueI, int SatI, int LightI)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (HueI < -180 || HueI > 180 || SatI < -100 || SatI > 100 || LightI < -100 || LightI > 100) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    int Channel = Colour.channels();
    auto Light = [&](float V) { return LightI >= 0 ? V + (255 - V) * LightI / 100.0f : V * (1 + LightI / 100.0f); };
    auto HueToRgb = [](float P, float Q, float T) {
        if (T < 0) T += 1;
        if (T > 1) T -= 1;
        if (T < 1.0f / 6) return P + (Q - P) * 6 * T;
        if (T < 0.5f) return Q;
        if (T < 2.0f / 3) return P + (Q - P) * (2.0f / 3 - T) * 6;
        return P;
    };
    cv::Mat Result(Colour.size(), CV_32FC(Channel));
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *In = Colour.ptr<unsigned char>(Y);
        float *Out = Result.ptr<float>(Y);
        for (int X = 0; X < Width; X++, In += Channel, Out += Channel)
        {
            if (Channel == 1)
            {
                Out[0] = Light(In[0]);
                continue;
            }
            float B = In[0] / 255.0f, G = In[1] / 255.0f, R = In[2] / 255.0f;
            float Max = std::max(R, std::max(G, B)), Min = std::min(R, std::min(G, B));
            float L = (Max + Min) / 2, S = 0, H = 0, D = Max - Min;
            if (D > 0)
            {
                S = L > 0.5f ? D / (2 - Max - Min) : D / (Max + Min);
                if (Max == R) H = (G - B) / D + (G < B ? 6 : 0);
                else if (Max == G) H = (B - R) / D + 2;
                else H = (R - G) / D + 4;
                H /= 6;
            }
            H += HueI / 360.0f;
            H -= std::floor(H);
            S = std::min(1.0f, S * (1 + SatI / 100.0f));
            float NR = L, NG = L, NB = L;
            if (S > 0)
            {
                float Q = L < 0.5f ? L * (1 + S) : L + S - L * S, P = 2 * L - Q;
                NR = HueToRgb(P, Q, H + 1.0f / 3);
                NG = HueToRgb(P, Q, H);
                NB = HueToRgb(P, Q, H - 1.0f / 3);
            }
            Out[0] = Light(NB * 255);
            Out[1] = Light(NG * 255);
            Out[2] = Light(NR * 255);
        }
    }
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Exposure
// ---------------------------------------------------------------------------------------------

// Exposure (as Photoshop's): on values scaled to 0..1, V * 2^Exposure (stops) + Offset, then the
// gamma correction V^(1 / Gamma); alpha is kept.
static int Exposure_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Exposure, float Offset, float Gamma)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (!(Gamma > 0)) return IM_STATUS_InvalidParameter;
    unsigned char Table[256];
    for (int I = 0; I < 256; I++)
    {
        double V = I / 255.0 * std::pow(2.0, (double)Exposure) + Offset;
        Table[I] = IM_ClampToByte(255 * std::pow(std::max(0.0, V), 1.0 / Gamma));
    }
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole), Result;
    cv::LUT(Colour, cv::Mat(1, 256, CV_8U, Table), Result);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}
IM_EXPORT int IM_Exposure_PureC(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Exposure, float Offset, float Gamma)
{
    return Exposure_Impl(Src, Dest, Width, Height, Stride, Exposure, Offset, Gamma);
}
IM_EXPORT int IM_Exposure_AVX(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Exposure, float Offset, float Gamma)
{
    return Exposure_Impl(Src, Dest, Width, Height, Stride, Exposure, Offset, Gamma);
}

// ---------------------------------------------------------------------------------------------
// Pyramids
// ---------------------------------------------------------------------------------------------

static std::vector<cv::Mat> GaussPyramid(const cv::Mat &Image, int Levels)
{
    std::vector<cv::Mat> Pyramid{Image};
    for (int L = 1; L < Levels; L++)
    {
        cv::Mat Down;
        cv::pyrDown(Pyramid.back(), Down, cv::Size((Pyramid.back().cols + 1) / 2, (Pyramid.back().rows + 1) / 2), cv::BORDER_REFLECT101);
        Pyramid.push_back(Down);
    }
    return Pyramid;
}

// Laplacian pyramid: every level minus the next one expanded; the last level is the Gaussian top.
static std::vector<cv::Mat> LaplacePyramid(const cv::Mat &Image, int Levels)
{
    std::vector<cv::Mat> Pyramid = GaussPyramid(Image, Levels);
    for (int L = 0; L + 1 < (int)Pyramid.size(); L++)
    {
        cv::Mat Up;
        cv::pyrUp(Pyramid[L + 1], Up, Pyramid[L].size(), cv::BORDER_REFLECT101);
        Pyramid[L] -= Up;
    }
    return Pyramid;
}

static cv::Mat Collapse(std::vector<cv::Mat> Pyramid)
{
    for (int L = (int)Pyramid.size() - 2; L >= 0; L--)
    {
        cv::Mat Up;
        cv::pyrUp(Pyramid[L + 1], Up, Pyramid[L].size(), cv::BORDER_REFLECT101);
        Pyramid[L] += Up;
    }
    return Pyramid[0];
}

// Levels a pyramid can have with its top no smaller than 2 pixels, at most Wanted.
static int PyramidLevels(int Width, int Height, int Wanted)
{
    int Levels = 1;
    for (int Size = std::min(Width, Height); Size >= 4 && Levels < Wanted; Size = (Size + 1) / 2) Levels++;
    return Levels;
}

// ---------------------------------------------------------------------------------------------
// Local Laplacian filter
// ---------------------------------------------------------------------------------------------

// Fast local Laplacian filter (Aubry, Paris, Hasinoff, Kautz and Durand) on the luminance scaled
// to 0..1. SampleLevel intensities g are sampled; around each the image is remapped by
// r(I) = I + Alpha * (I - g) * exp(-(I - g)^2 / (2 * Sigma^2)), Alpha = DetailAmount / 100
// (above 0 details within about Sigma of g are enhanced, -100 removes them, edges far beyond Sigma
// stay), and each output Laplacian coefficient is interpolated from the remapped pyramids of the
// two samples nearest the input's Gaussian pyramid value there. ReduceNoise leaves differences
// under 1% (noise) alone, blending in up to 2%, so noise is not amplified. A colour image gets the
// luminance change added to each channel.
IM_EXPORT int IM_LocalLaplacianFilter(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int SampleLevel, int DetailAmount, float Sigma, int ReduceNosie)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (SampleLevel < 2 || SampleLevel > 256 || !(Sigma > 0)) return IM_STATUS_InvalidParameter;
    double Alpha = DetailAmount / 100.0;
    const double Noise = 0.01;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    cv::Mat Luma = LumaOf(Colour), Input = Luma / 255.0f;
    int Levels = PyramidLevels(Width, Height, 12);
    std::vector<cv::Mat> Gauss = GaussPyramid(Input, Levels);
    std::vector<cv::Mat> Output(Levels);
    for (int L = 0; L < Levels; L++) Output[L] = cv::Mat::zeros(Gauss[L].size(), CV_32F);
    // Detail curve: the added detail Alpha * d * F(|d|) tabulated for |d| up to 4 Sigma (beyond,
    // F is nil).
    const int Steps = 4096;
    std::vector<float> Curve(Steps + 1);
    for (int I = 0; I <= Steps; I++)
    {
        double D = 4.0 * Sigma * I / Steps, F = Alpha * std::exp(-D * D / (2.0 * Sigma * Sigma));
        if (ReduceNosie)
        {
            double Tau = std::min(1.0, std::max(0.0, (D - Noise) / Noise));
            F *= Tau * Tau * (3 - 2 * Tau);
        }
        Curve[I] = (float)F;
    }
    cv::Mat Remapped(Input.size(), CV_32F);
    for (int J = 0; J < SampleLevel; J++)
    {
        float G = (float)J / (SampleLevel - 1);
        for (int Y = 0; Y < Height; Y++)
        {
            const float *In = Input.ptr<float>(Y);
            float *Out = Remapped.ptr<float>(Y);
            for (int X = 0; X < Width; X++)
            {
                float D = In[X] - G, A = std::fabs(D);
                Out[X] = A < 4 * Sigma ? In[X] + D * Curve[(int)(A / (4 * Sigma) * Steps + 0.5f)] : In[X];
            }
        }
        std::vector<cv::Mat> Laplace = LaplacePyramid(Remapped, Levels);
        for (int L = 0; L + 1 < Levels; L++)
            for (int Y = 0; Y < Gauss[L].rows; Y++)
            {
                const float *GV = Gauss[L].ptr<float>(Y), *LV = Laplace[L].ptr<float>(Y);
                float *OV = Output[L].ptr<float>(Y);
                for (int X = 0; X < Gauss[L].cols; X++)
                {
                    float Weight = 1 - std::fabs(std::min(1.0f, std::max(0.0f, GV[X])) * (SampleLevel - 1) - J);
                    if (Weight > 0) OV[X] += Weight * LV[X];
                }
            }
    }
    Output[Levels - 1] = Gauss[Levels - 1];
    cv::Mat NewLuma = Collapse(Output) * 255.0f;
    StoreColour(WithLuma(Colour, Luma, NewLuma), Whole, Dest, Stride);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// High-frequency emphasis
// ---------------------------------------------------------------------------------------------

// High-frequency emphasis in the frequency domain: each channel's spectrum is multiplied by
// Base / 100 + Amount / 100 * Hhp, Hhp = 1 - exp(-D^2 / (2 * Threshold^2)) the Gaussian high-pass
// with cut-off Threshold (D the distance from the zero frequency, in spectrum samples). The image
// is padded by reflection to a fast DFT size.
IM_EXPORT int IM_HighFrequencyEmphasizeFilter(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Threshold, int Base, int Amount)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Threshold < 1 || Base < 0 || Amount < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    int PW = cv::getOptimalDFTSize(Width), PH = cv::getOptimalDFTSize(Height);
    cv::Mat Filter(PH, PW, CV_32F);
    for (int V = 0; V < PH; V++)
        for (int U = 0; U < PW; U++)
        {
            double DU = std::min(U, PW - U), DV = std::min(V, PH - V);
            double Hhp = 1 - std::exp(-(DU * DU + DV * DV) / (2.0 * Threshold * Threshold));
            Filter.at<float>(V, U) = (float)(Base / 100.0 + Amount / 100.0 * Hhp);
        }
    cv::Mat Filter2;
    cv::merge(std::vector<cv::Mat>{Filter, Filter}, Filter2);
    std::vector<cv::Mat> Planes;
    cv::split(Colour, Planes);
    for (cv::Mat &Plane : Planes)
    {
        cv::Mat Float, Padded, Spectrum, Back;
        Plane.convertTo(Float, CV_32F);
        cv::copyMakeBorder(Float, Padded, 0, PH - Height, 0, PW - Width, cv::BORDER_REFLECT);
        cv::dft(Padded, Spectrum, cv::DFT_COMPLEX_OUTPUT);
        Spectrum = Spectrum.mul(Filter2);
        cv::dft(Spectrum, Back, cv::DFT_INVERSE | cv::DFT_SCALE | cv::DFT_REAL_OUTPUT);
        Back(cv::Rect(0, 0, Width, Height)).convertTo(Plane, CV_8U);
    }
    cv::Mat Result;
    cv::merge(Planes, Result);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Soft glow
// ---------------------------------------------------------------------------------------------

// Soft glow: a blurred copy (Gaussian, sigma = Radius / 2) gets Brightness (-50..50, times 2
// levels) and Contrast (-50..50 percent, around mid-gray) and is screened over the image
// (255 - (255 - A) * (255 - B) / 255), so the image only gets brighter, most near bright parts.
static int IM_SoftGlow_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Brightness, int Contrast)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Radius < 1 || Brightness < -100 || Brightness > 100 || Contrast < -100 || Contrast > 100) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    cv::Mat Float, Glow;
    Colour.convertTo(Float, CV_32F);
    cv::GaussianBlur(Float, Glow, cv::Size(), Radius * 0.5, Radius * 0.5, cv::BORDER_REFLECT);
    // Scalars are added to single-channel views (on a colour Mat they would reach channel 0 only).
    cv::Mat Flat = Float.reshape(1), Light = Glow.reshape(1);
    Light = (Light - 128) * ((100 + Contrast) / 100.0) + 128 + Brightness * 2.0;
    Light = cv::min(cv::max(Light, 0), 255);
    cv::Mat Result = 255 - (255 - Flat).mul(255 - Light) / 255;
    Result = Result.reshape(Colour.channels());
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_SoftGlow, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Brightness, int Contrast), (Src, Dest, Width, Height, Stride, Radius, Brightness, Contrast))

// ---------------------------------------------------------------------------------------------
// Mosaic
// ---------------------------------------------------------------------------------------------

// Mosaic: the image is cut into BlockX x BlockY cells of a grid turned by Angle degrees about the
// image centre, and every pixel takes the mean colour of its cell (alpha included).
IM_EXPORT int IM_Mosaic(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Angle, int BlockX, int BlockY)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (BlockX < 1 || BlockY < 1) return IM_STATUS_InvalidParameter;
    cv::Mat Image = IM_Wrap(Src, Width, Height, Stride).clone();
    int Channel = Image.channels();
    double Radian = Angle * CV_PI / 180, Cos = std::cos(Radian), Sin = std::sin(Radian);
    double CX = (Width - 1) / 2.0, CY = (Height - 1) / 2.0;
    std::vector<long long> Cell((size_t)Width * Height);
    std::unordered_map<long long, int> Index;
    std::vector<std::array<long long, 5>> Sums;
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *Row = Image.ptr<unsigned char>(Y);
        for (int X = 0; X < Width; X++)
        {
            double U = (X - CX) * Cos + (Y - CY) * Sin, V = -(X - CX) * Sin + (Y - CY) * Cos;
            long long Key = ((long long)std::floor(U / BlockX) << 32) ^ (long long)(unsigned int)(int)std::floor(V / BlockY);
            auto Found = Index.find(Key);
            int I;
            if (Found == Index.end())
            {
                I = (int)Sums.size();
                Index.emplace(Key, I);
                Sums.push_back({0, 0, 0, 0, 0});
            }
            else
                I = Found->second;
            Cell[(size_t)Y * Width + X] = I;
            for (int C = 0; C < Channel; C++) Sums[I][C] += Row[X * Channel + C];
            Sums[I][4]++;
        }
    }
    for (int Y = 0; Y < Height; Y++)
    {
        unsigned char *Row = Image.ptr<unsigned char>(Y);
        for (int X = 0; X < Width; X++)
        {
            const std::array<long long, 5> &S = Sums[Cell[(size_t)Y * Width + X]];
            for (int C = 0; C < Channel; C++) Row[X * Channel + C] = (unsigned char)((S[C] + S[4] / 2) / S[4]);
        }
    }
    IM_Store(Image, Dest, Stride);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Sauvola and hysteresis thresholds
// ---------------------------------------------------------------------------------------------

// Sauvola's local threshold on the luminance: T = m * (1 + k * (s / R - 1)), m and s the mean and
// standard deviation over the (2 * MaskSize + 1) square, k = Scale / 100. *Range is R; -1 (or 0)
// asks for it to be found: the largest local standard deviation in the image. *Range returns the R
// used. Pixels above T become 255, the others 0 (on every colour channel; alpha kept).
IM_EXPORT int IM_SauvolaAdaptiveThresholding(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int MaskSize, int Scale, int *Range)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Range == nullptr) return IM_STATUS_InvalidParameter;
    if (MaskSize < 1 || Scale < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    cv::Mat Luma = LumaOf(Colour), Mean, Std;
    LocalMeanStd(Luma, MaskSize, Mean, Std);
    int R = *Range;
    if (R <= 0)
    {
        double Max = 0;
        cv::minMaxLoc(Std, nullptr, &Max);
        R = std::min(255, std::max(1, (int)std::lround(Max)));
    }
    R = std::min(R, 255);
    *Range = R;
    double K = Scale / 100.0;
    cv::Mat Limit = Mean.mul(1 + K * (Std / R - 1));
    cv::Mat Mask = Luma > Limit;
    StoreMask(Mask, Colour, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

// Hysteresis threshold (on the luminance): pixels of at least High are kept; pixels of at least
// Low are kept when an 8-connected path of such pixels, at most MaxLength steps long, joins them
// to a kept one. Kept pixels become 255, the rest 0.
IM_EXPORT int IM_HysteresisThresholding(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Low, int High, int MaxLength)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (MaxLength < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole), Luma8;
    if (Colour.channels() == 3)
        cv::cvtColor(Colour, Luma8, cv::COLOR_BGR2GRAY);
    else
        Luma8 = Colour;
    std::vector<int> Distance((size_t)Width * Height, -1);
    std::deque<int> Queue;
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
            if (Luma8.at<unsigned char>(Y, X) >= High) Distance[(size_t)Y * Width + X] = 0, Queue.push_back(Y * Width + X);
    while (!Queue.empty())
    {
        int P = Queue.front();
        Queue.pop_front();
        int X = P % Width, Y = P / Width, D = Distance[P];
        if (D >= MaxLength) continue;
        for (int DY = -1; DY <= 1; DY++)
            for (int DX = -1; DX <= 1; DX++)
            {
                int NX = X + DX, NY = Y + DY;
                if (NX < 0 || NY < 0 || NX >= Width || NY >= Height) continue;
                int N = NY * Width + NX;
                if (Distance[N] >= 0 || Luma8.at<unsigned char>(NY, NX) < Low) continue;
                Distance[N] = D + 1;
                Queue.push_back(N);
            }
    }
    cv::Mat Mask(Height, Width, CV_8U);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++) Mask.at<unsigned char>(Y, X) = Distance[(size_t)Y * Width + X] >= 0 ? 255 : 0;
    StoreMask(Mask, Colour, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Background cleaning and shading correction
// ---------------------------------------------------------------------------------------------

// Background cleaning for scanned pages. The background B (the paper's brightness) is the
// luminance closed (dilated, then eroded) by a BlockSize square, which fills in dark strokes
// thinner than the block but follows smooth lighting; the finer form (Fast = 0) closes with a disc
// and smooths the result with a Gaussian of BlockSize / 4. Pixels within Depth levels of B become
// pure white; the others become 255 * (V / B)^(1 + Contrast / 8), V the luminance (or, with
// Colorize, each channel, keeping colour). Standand stretches the result so its darkest pixel
// becomes 0.
IM_EXPORT int IM_PureBackGround(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int BlockSize, int Depth, int Contrast, int Colorize, int Standand, int Fast)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (BlockSize < 2 || Depth < 0 || Contrast < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    cv::Mat Luma = LumaOf(Colour), Back;
    int Size = BlockSize | 1;
    cv::Mat Kernel = cv::getStructuringElement(Fast ? cv::MORPH_RECT : cv::MORPH_ELLIPSE, cv::Size(Size, Size));
    cv::morphologyEx(Luma, Back, cv::MORPH_CLOSE, Kernel, cv::Point(-1, -1), 1, cv::BORDER_REPLICATE);
    if (!Fast) cv::GaussianBlur(Back, Back, cv::Size(), BlockSize / 4.0, BlockSize / 4.0, cv::BORDER_REFLECT);
    Back = cv::max(Back, Luma);
    Back = cv::max(Back, 1.0f);
    double Power = 1 + Contrast / 8.0;
    int Channel = Colour.channels();
    cv::Mat Float;
    Colour.convertTo(Float, CV_32F);
    cv::Mat Result(Colour.size(), CV_32FC(Colorize ? Channel : 1));
    int Out = Result.channels();
    float Darkest = 255;
    for (int Y = 0; Y < Height; Y++)
    {
        const float *V = Luma.ptr<float>(Y), *B = Back.ptr<float>(Y), *In = Float.ptr<float>(Y);
        float *R = Result.ptr<float>(Y);
        for (int X = 0; X < Width; X++)
            for (int C = 0; C < Out; C++)
            {
                float Value = Out == 1 ? V[X] : In[X * Channel + C];
                float New = B[X] - V[X] <= Depth ? 255.0f : (float)(255 * std::pow(std::min(1.0f, Value / B[X]), Power));
                R[X * Out + C] = New;
                Darkest = std::min(Darkest, New);
            }
    }
    if (Standand && Darkest < 255) Result.convertTo(Result, -1, 255.0 / (255 - Darkest), -Darkest * 255.0 / (255 - Darkest));
    if (Out != Channel) cv::cvtColor(Result, Result, cv::COLOR_GRAY2BGR);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

// Shading correction (flat-field without a reference): the background is sampled on a grid of
// SampleAmount cells along each side, each cell giving the median of its luminance; the grid is
// smoothed by a Gaussian of Sigma cells (0: not at all) and interpolated to full size. Every
// channel is multiplied by mean(B) / B, which evens out uneven lighting; DetailLevel (0..10)
// then raises the contrast around the mean by 1 + DetailLevel / 5, and ReduceNoise passes the
// result through a 3 x 3 median.
IM_EXPORT int IM_ShadingCorrection(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int SampleAmount, int DetailLevel, int Sigma, int ReduceNoise)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (SampleAmount < 1 || DetailLevel < 0 || Sigma < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    cv::Mat Luma = LumaOf(Colour);
    int GW = std::min(Width, SampleAmount), GH = std::min(Height, SampleAmount);
    cv::Mat Grid(GH, GW, CV_32F);
    std::vector<float> Values;
    for (int J = 0; J < GH; J++)
        for (int I = 0; I < GW; I++)
        {
            int X0 = I * Width / GW, X1 = (I + 1) * Width / GW, Y0 = J * Height / GH, Y1 = (J + 1) * Height / GH;
            Values.clear();
            for (int Y = Y0; Y < Y1; Y++)
                for (int X = X0; X < X1; X++) Values.push_back(Luma.at<float>(Y, X));
            std::nth_element(Values.begin(), Values.begin() + Values.size() / 2, Values.end());
            Grid.at<float>(J, I) = Values[Values.size() / 2];
        }
    if (Sigma > 0) cv::GaussianBlur(Grid, Grid, cv::Size(), Sigma, Sigma, cv::BORDER_REPLICATE);
    cv::Mat Back;
    cv::resize(Grid, Back, Luma.size(), 0, 0, cv::INTER_LINEAR);
    Back = cv::max(Back, 1.0f);
    double Mean = cv::mean(Back)[0];
    cv::Mat Gain = Mean / Back, Gain3 = Gain, Float;
    if (Colour.channels() == 3) cv::cvtColor(Gain, Gain3, cv::COLOR_GRAY2BGR);
    Colour.convertTo(Float, CV_32F);
    cv::Mat Result = Float.mul(Gain3);
    double Gain2 = 1 + DetailLevel / 5.0;
    Result.convertTo(Result, -1, Gain2, Mean * (1 - Gain2));
    cv::Mat Bytes;
    Result.convertTo(Bytes, CV_8U);
    if (ReduceNoise) cv::medianBlur(Bytes, Bytes, 3);
    StoreColour(Bytes, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Wavelet and pyramid sharpening
// ---------------------------------------------------------------------------------------------

// Detail boost shared by both sharpeners: W + Gain * sign(W) * max(|W| - Threshold, 0), so
// details smaller than Threshold (noise) are left as they are.
static void Boost(cv::Mat &Detail, float Gain, float Threshold)
{
    for (int Y = 0; Y < Detail.rows; Y++)
    {
        float *W = Detail.ptr<float>(Y);
        for (int X = 0; X < Detail.cols; X++)
        {
            float A = std::fabs(W[X]) - Threshold;
            if (A > 0) W[X] += (W[X] < 0 ? -Gain : Gain) * A;
        }
    }
}

// One a trous smoothing step: the B3 spline [1 4 6 4 1] / 16 with holes of Step pixels, rows and
// then columns, mirrored at the borders.
static cv::Mat ATrous(const cv::Mat &Image, int Step)
{
    static const float Kernel[5] = {1 / 16.0f, 4 / 16.0f, 6 / 16.0f, 4 / 16.0f, 1 / 16.0f};
    cv::Mat Rows(Image.size(), CV_32F), Out(Image.size(), CV_32F);
    for (int Y = 0; Y < Image.rows; Y++)
        for (int X = 0; X < Image.cols; X++)
        {
            float Sum = 0;
            for (int K = -2; K <= 2; K++) Sum += Kernel[K + 2] * Image.at<float>(Y, Mirror(X + K * Step, Image.cols));
            Rows.at<float>(Y, X) = Sum;
        }
    for (int Y = 0; Y < Image.rows; Y++)
        for (int X = 0; X < Image.cols; X++)
        {
            float Sum = 0;
            for (int K = -2; K <= 2; K++) Sum += Kernel[K + 2] * Rows.at<float>(Mirror(Y + K * Step, Image.rows), X);
            Out.at<float>(Y, X) = Sum;
        }
    return Out;
}

// Wavelet sharpening: each channel is split by the a trous (B3 spline) wavelet into Level detail
// scales and a residual; every detail is boosted by Amount / 100 beyond Threshold / 10 levels,
// and the scales are summed again.
static int WaveletSharpen_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, int Amount, int Threshold)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Level < 1 || Level > 16 || Amount < 0 || Threshold < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    std::vector<cv::Mat> Planes;
    cv::split(Colour, Planes);
    for (cv::Mat &Plane : Planes)
    {
        cv::Mat Current, Sum = cv::Mat::zeros(Plane.size(), CV_32F);
        Plane.convertTo(Current, CV_32F);
        for (int S = 0; S < Level; S++)
        {
            cv::Mat Smooth = ATrous(Current, 1 << S), Detail = Current - Smooth;
            Boost(Detail, Amount / 100.0f, Threshold / 10.0f);
            Sum += Detail;
            Current = Smooth;
        }
        cv::Mat Result = Current + Sum;
        Result.convertTo(Plane, CV_8U);
    }
    cv::Mat Result;
    cv::merge(Planes, Result);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}
IM_EXPORT int IM_WaveletSharpen_SSE(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, int Amount, int Threshold)
{
    return WaveletSharpen_Impl(Src, Dest, Width, Height, Stride, Level, Amount, Threshold);
}
IM_EXPORT int IM_WaveletSharpen_AVX(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, int Amount, int Threshold)
{
    return WaveletSharpen_Impl(Src, Dest, Width, Height, Stride, Level, Amount, Threshold);
}

// Sharpening on a Gauss-Laplacian pyramid of Level + 1 levels (fewer for small images): every
// Laplacian level is boosted by Amount / 100 beyond Threshold / 10 levels, then the pyramid is
// collapsed.
static int GaussLaplacianPyramidSharpen_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, int Amount, int Threshold)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Level < 1 || Amount < 0 || Threshold < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole), Float;
    Colour.convertTo(Float, CV_32F);
    std::vector<cv::Mat> Pyramid = LaplacePyramid(Float, PyramidLevels(Width, Height, Level + 1));
    for (int L = 0; L + 1 < (int)Pyramid.size(); L++)
    {
        cv::Mat Flat = Pyramid[L].reshape(1);
        Boost(Flat, Amount / 100.0f, Threshold / 10.0f);
    }
    StoreColour(Collapse(Pyramid), Whole, Dest, Stride);
    return IM_STATUS_OK;
}
IM_EXPORT int IM_GaussLaplacianPyramid_Sharpen_SSE(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, int Amount, int Threshold)
{
    return GaussLaplacianPyramidSharpen_Impl(Src, Dest, Width, Height, Stride, Level, Amount, Threshold);
}
IM_EXPORT int IM_GaussLaplacianPyramid_Sharpen_AVX(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, int Amount, int Threshold)
{
    return GaussLaplacianPyramidSharpen_Impl(Src, Dest, Width, Height, Stride, Level, Amount, Threshold);
}

// ---------------------------------------------------------------------------------------------
// Skin smoothing and whitening
// ---------------------------------------------------------------------------------------------

// Skin smoothing and whitening. Skin (YCrCb: Cr 133..173, Cb 77..127; a gray image counts as all
// skin, softened at its borders) is replaced by an edge-preserving bilateral smoothing whose
// strength grows with DenoiseLevel (0..10, 0: none: a colour range of 5 * DenoiseLevel + 5 levels
// a channel); with TextureLevel >= 0 (the texture-keeping
// form) TextureLevel / 10 of the fine texture (the image minus its Gaussian of sigma 1) is put
// back. Whitening brightens everything by the curve 255 * log(V / 255 * (b - 1) + 1) / log(b),
// b = 1 + WhiteLevel (0: none).
static int MakeUp_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int DenoiseLevel, int WhiteLevel, int TextureLevel)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (DenoiseLevel < 0 || WhiteLevel < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    cv::Mat Float;
    Colour.convertTo(Float, CV_32F);
    cv::Mat Result = Float.clone();
    if (DenoiseLevel > 0)
    {
        cv::Mat Mask(Colour.size(), CV_32F, cv::Scalar(1));
        if (Colour.channels() == 3)
        {
            cv::Mat YCrCb, Skin;
            cv::cvtColor(Colour, YCrCb, cv::COLOR_BGR2YCrCb);
            cv::inRange(YCrCb, cv::Scalar(0, 133, 77), cv::Scalar(255, 173, 127), Skin);
            Skin.convertTo(Mask, CV_32F, 1 / 255.0);
            cv::GaussianBlur(Mask, Mask, cv::Size(), 2, 2, cv::BORDER_REFLECT);
        }
        double SigmaSpace = std::max(0.5 * DenoiseLevel + 1, DenoiseLevel * std::min(Width, Height) / 400.0);
        cv::Mat Smooth;
        // The colour distance of the bilateral filter sums the channels' differences.
        cv::bilateralFilter(Float, Smooth, -1, (5.0 * DenoiseLevel + 5) * Colour.channels(), SigmaSpace, cv::BORDER_REFLECT);
        if (TextureLevel > 0)
        {
            cv::Mat Blur;
            cv::GaussianBlur(Float, Blur, cv::Size(), 1, 1, cv::BORDER_REFLECT);
            Smooth += (Float - Blur) * (TextureLevel / 10.0);
        }
        cv::Mat Mask3 = Mask;
        if (Colour.channels() == 3) cv::cvtColor(Mask, Mask3, cv::COLOR_GRAY2BGR);
        Result = Float + Mask3.mul(Smooth - Float);
    }
    if (WhiteLevel > 0)
    {
        double Beta = 1 + WhiteLevel;
        Result = cv::min(cv::max(Result, 0), 255);
        cv::Mat Scaled, Log;
        Result.convertTo(Scaled, -1, (Beta - 1) / 255.0, 1);
        cv::log(Scaled, Log);
        Log.convertTo(Result, -1, 255.0 / std::log(Beta));
    }
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

IM_EXPORT int IM_MakeUp(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int DenoiseLevel, int WhiteLevel)
{
    return MakeUp_Impl(Src, Dest, Width, Height, Stride, DenoiseLevel, WhiteLevel, -1);
}

IM_EXPORT int IM_NewMakeUp(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int DenoiseLevel, int WhiteLevel, int TextureLevel)
{
    if (TextureLevel < 0) return IM_STATUS_InvalidParameter;
    return MakeUp_Impl(Src, Dest, Width, Height, Stride, DenoiseLevel, WhiteLevel, TextureLevel);
}
