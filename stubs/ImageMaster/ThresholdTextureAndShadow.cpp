// Stand-in for ImageMaster.dll (which can't be had): the filters behind FrmMiscDialog (Laws
// texture energy), DynamicThresholdDialog, VarLocalThresholdDialog and ShadowAndHighlightDialog.
#include "ImageMaster.h"

// Puts Src's alpha channel back into Dest for 32-bit images (the filters leave it alone).
static void KeepAlpha(const cv::Mat &Src, cv::Mat &Dest)
{
    if (Src.channels() != 4) return;
    int FromTo[] = {3, 3};
    cv::mixChannels(&Src, 1, &Dest, 1, FromTo, 1);
}

// Copies the caller's pixels (Src may be Dest) into Mats of their own: all colour channels as
// they are, and the same without alpha.
static cv::Mat ColourOf(const unsigned char *Src, int Width, int Height, int Stride, cv::Mat &Whole)
{
    Whole = IM_Wrap(Src, Width, Height, Stride).clone();
    if (Whole.channels() != 4) return Whole;
    cv::Mat Colour;
    cv::cvtColor(Whole, Colour, cv::COLOR_BGRA2BGR);
    return Colour;
}

// Writes Result (colour channels only) to Dest, with Src's alpha kept for 32-bit images.
static void StoreColour(const cv::Mat &Result, const cv::Mat &Whole, unsigned char *Dest, int Stride)
{
    cv::Mat Out = Result;
    if (Whole.channels() == 4)
    {
        cv::cvtColor(Result, Out, cv::COLOR_BGR2BGRA);
        KeepAlpha(Whole, Out);
    }
    IM_Store(Out, Dest, Stride);
}

/// Laws texture energy. The local mean (15 x 15) is first taken away, so only texture remains;
/// the image is then convolved with the 5 x 5 mask VectorV^T * VectorH (0..4 = L5, E5, S5, R5, W5;
/// VectorV runs down the columns, VectorH along the rows), and the energy is the mean absolute
/// response over a (2 * Radius + 1) square window. The energy is scaled so the image's largest
/// becomes 255; a flat image has no texture and gives 0 everywhere. Each colour channel is
/// filtered on its own, and all share one scale.
IM_EXPORT int IM_LawsTextureFilter(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int VectorV, int VectorH, int Radius)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (VectorV < 0 || VectorV > 4 || VectorH < 0 || VectorH > 4 || Radius < 0) return IM_STATUS_InvalidParameter;
    static const float Vectors[5][5] = {
        {1, 4, 6, 4, 1},      // L5 level
        {-1, -2, 0, 2, 1},    // E5 edge
        {-1, 0, 2, 0, -1},    // S5 spot
        {1, -4, 6, -4, 1},    // R5 ripple
        {-1, 2, 0, -2, 1}};   // W5 wave
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);

    cv::Mat Image, Mean;
    Colour.convertTo(Image, CV_32F);
    cv::blur(Image, Mean, cv::Size(15, 15), cv::Point(-1, -1), cv::BORDER_REFLECT);
    Image -= Mean;

    cv::Mat KernelV(5, 1, CV_32F, const_cast<float *>(Vectors[VectorV]));
    cv::Mat KernelH(1, 5, CV_32F, const_cast<float *>(Vectors[VectorH]));
    cv::Mat Response, Energy;
    cv::sepFilter2D(Image, Response, CV_32F, KernelH, KernelV, cv::Point(-1, -1), 0, cv::BORDER_REFLECT);
    Response = cv::abs(Response);
    cv::blur(Response, Energy, cv::Size(2 * Radius + 1, 2 * Radius + 1), cv::Point(-1, -1), cv::BORDER_REFLECT);

    double Max = 0;
    cv::minMaxLoc(Energy.reshape(1), nullptr, &Max);
    // Float sums of a flat image leave crumbs near 1e-4; anything under 1/1000 of a grey level is
    // no texture at all.
    cv::Mat Result;
    if (Max < 1e-3)
        Result = cv::Mat::zeros(Energy.size(), Colour.type());
    else
        Energy.convertTo(Result, CV_8U, 255.0 / Max);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

/// Dynamic threshold: each pixel against the mean of its (2 * Radius + 1) square neighbourhood.
/// Mode 0 (light): 255 where Pixel > Mean + Offset; 1 (dark): Pixel < Mean - Offset; 2 (light or
/// dark): |Pixel - Mean| > Offset; 0 elsewhere. Colour channels are judged each on its own.
IM_EXPORT int IM_DynamicThreshold(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Offset, int Mode)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Radius < 0 || Offset < 0 || Mode < 0 || Mode > 2) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);

    cv::Mat Image, Mean, Diff;
    Colour.convertTo(Image, CV_32F);
    cv::blur(Image, Mean, cv::Size(2 * Radius + 1, 2 * Radius + 1), cv::Point(-1, -1), cv::BORDER_REFLECT);
    Diff = Image - Mean;
    if (Mode == 1) Diff = -Diff;
    else if (Mode == 2) Diff = cv::abs(Diff);

    cv::Mat Result;
    cv::compare(Diff, cv::Scalar::all(Offset), Result, cv::CMP_GT);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

/// Local variance threshold: 255 where Pixel > Mean + StdDevScale * max(StdDev, MinStdDev), 0
/// elsewhere; Mean and StdDev over the (2 * Radius + 1) square neighbourhood. MinStdDev keeps
/// noise in flat regions from being marked. Colour channels are judged each on its own.
IM_EXPORT int IM_VarLocalThreshold(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, float StdDevScale, int MinStdDev)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (Radius < 0 || MinStdDev < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);

    cv::Mat Image, Mean, MeanSq, StdDev;
    Colour.convertTo(Image, CV_64F);
    cv::Size Window(2 * Radius + 1, 2 * Radius + 1);
    cv::blur(Image, Mean, Window, cv::Point(-1, -1), cv::BORDER_REFLECT);
    cv::blur(Image.mul(Image), MeanSq, Window, cv::Point(-1, -1), cv::BORDER_REFLECT);
    cv::Mat Variance = cv::max(MeanSq - Mean.mul(Mean), 0.0);
    cv::sqrt(Variance, StdDev);
    StdDev = cv::max(StdDev, (double)MinStdDev);

    cv::Mat Result;
    cv::compare(Image, Mean + StdDev * StdDevScale, Result, cv::CMP_GT);
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}

/// Shadow and highlight correction. A luminance mask, blurred with a Gaussian of sigma Radius,
/// tells how much each pixel belongs to the shadows (mask under ShadowTone %) or the highlights
/// (mask over 100 - HighlightTone %), with a weight that grows quadratically towards black or
/// white. The pixel's own luminance is then blended by weight * Amount % towards a gamma 0.5 curve
/// (shadows lifted) or a gamma 2 curve (highlights pulled down), and every colour channel moves by
/// the same luminance change, so hues hold. Amounts and tones are 0..100; alpha is kept.
IM_EXPORT int IM_ShadowAndHighlight(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int ShadowAmount, int ShadowTone, int HighlightAmount, int HighlightTone, int Radius)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (ShadowAmount < 0 || ShadowAmount > 100 || HighlightAmount < 0 || HighlightAmount > 100 ||
        ShadowTone < 0 || ShadowTone > 100 || HighlightTone < 0 || HighlightTone > 100 || Radius < 0)
        return IM_STATUS_InvalidParameter;
    cv::Mat Whole;
    cv::Mat Colour = ColourOf(Src, Width, Height, Stride, Whole);
    int Channel = Colour.channels();

    cv::Mat Luma;
    if (Channel == 1) Colour.convertTo(Luma, CV_32F, 1.0 / 255);
    else
    {
        cv::Mat Gray;
        cv::cvtColor(Colour, Gray, cv::COLOR_BGR2GRAY);
        Gray.convertTo(Luma, CV_32F, 1.0 / 255);
    }
    cv::Mat Mask = Luma.clone();
    if (Radius > 0) cv::GaussianBlur(Luma, Mask, cv::Size(0, 0), Radius, Radius, cv::BORDER_REFLECT);

    float SA = ShadowAmount * 0.01f, HA = HighlightAmount * 0.01f;
    float ST = ShadowTone * 0.01f, HT = HighlightTone * 0.01f;
    cv::Mat Result(Colour.size(), Colour.type());
    for (int Y = 0; Y < Height; Y++)
    {
        const float *L = Luma.ptr<float>(Y), *M = Mask.ptr<float>(Y);
        const unsigned char *P = Colour.ptr<unsigned char>(Y);
        unsigned char *Q = Result.ptr<unsigned char>(Y);
        for (int X = 0; X < Width; X++)
        {
            float V = L[X], New = V;
            if (ST > 0 && M[X] < ST)
            {
                float W = (ST - M[X]) / ST;
                W = SA * W * W;
                New = New + W * (std::sqrt(New) - New);
            }
            if (HT > 0 && M[X] > 1 - HT)
            {
                float W = (M[X] - (1 - HT)) / HT;
                W = HA * W * W;
                New = New + W * (New * New - New);
            }
            float Delta = (New - V) * 255;
            for (int C = 0; C < Channel; C++)
                Q[X * Channel + C] = IM_ClampToByte(P[X * Channel + C] + Delta);
        }
    }
    StoreColour(Result, Whole, Dest, Stride);
    return IM_STATUS_OK;
}
