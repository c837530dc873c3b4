// Part of the stand-in for ImageMaster.dll, the native image library that can't be had: the
// exports of NoParaDialog (去色, 反色, 快速去噪, 锐化, 局部Gamma校正, 非线性增强, 查找边缘,
// 图像置乱, 曝光过度, 轮廓), HazeRemovalBasedOnDarkChannelPriorDialog, HomomorphicFilteringDialog
// (同态滤波, 基于极值的增强), BandPassFilterDialog, BinaryInfoDialog and GlobalBinaryDialog.
#include "ImageMaster.h"
#include <cstdint>
#include <vector>

namespace
{
// The source as a Mat; a private copy when Src and Dest are one buffer (in-place calls).
cv::Mat Source(const unsigned char *Src, const unsigned char *Dest, int Width, int Height, int Stride, int Channel)
{
    cv::Mat S = IM_Wrap(Src, Width, Height, Stride, Channel);
    return Src == Dest ? S.clone() : S;
}

// The colour part of an image: gray stays gray, BGR stays BGR, BGRA loses its alpha.
cv::Mat ColourPart(const cv::Mat &S)
{
    if (S.channels() != 4) return S;
    cv::Mat BGR;
    cv::cvtColor(S, BGR, cv::COLOR_BGRA2BGR);
    return BGR;
}

// Writes a 1- or 3-channel 8-bit result into Dest; a 4-channel Dest takes its alpha from S.
void StoreColour(const cv::Mat &Result, const cv::Mat &S, unsigned char *Dest, int Stride)
{
    if (S.channels() != 4)
    {
        IM_Store(Result, Dest, Stride);
        return;
    }
    cv::Mat D(S.rows, S.cols, CV_8UC4, Dest, Stride), Alpha;
    cv::extractChannel(S, Alpha, 3);
    cv::Mat Parts[] = {Result, Alpha};
    int FromTo[] = {0, 0, 1, 1, 2, 2, 3, 3};
    cv::mixChannels(Parts, 2, &D, 1, FromTo, 4);
}

// Luminance (0.299 R + 0.587 G + 0.114 B) of a 1, 3 or 4-channel image, 8-bit.
cv::Mat Luminance(const cv::Mat &S)
{
    if (S.channels() == 1) return S;
    cv::Mat Gray;
    cv::cvtColor(S, Gray, S.channels() == 4 ? cv::COLOR_BGRA2GRAY : cv::COLOR_BGR2GRAY);
    return Gray;
}

// Mean over the (2R+1)^2 window clipped to the image, from an integral image: any radius, O(1).
cv::Mat BoxMean(const cv::Mat &F, int Radius)
{
    cv::Mat Sum, Out(F.size(), CV_32F);
    cv::integral(F, Sum, CV_64F);
    for (int Y = 0; Y < F.rows; Y++)
    {
        int Y0 = std::max(Y - Radius, 0), Y1 = std::min(Y + Radius + 1, F.rows);
        const double *Top = Sum.ptr<double>(Y0), *Bottom = Sum.ptr<double>(Y1);
        float *O = Out.ptr<float>(Y);
        for (int X = 0; X < F.cols; X++)
        {
            int X0 = std::max(X - Radius, 0), X1 = std::min(X + Radius + 1, F.cols);
            double Total = Bottom[X1] - Bottom[X0] - Top[X1] + Top[X0];
            O[X] = (float)(Total / ((double)(Y1 - Y0) * (X1 - X0)));
        }
    }
    return Out;
}

// Gaussian blur of a one-channel float image by three box passes (any sigma, O(1) a pixel).
cv::Mat FastGauss(const cv::Mat &F, double Sigma)
{
    int Radius = (int)std::lround((std::sqrt(12.0 * Sigma * Sigma / 3 + 1) - 1) / 2);
    if (Radius < 1) return F.clone();
    return BoxMean(BoxMean(BoxMean(F, Radius), Radius), Radius);
}

// Local minimum (Erode) or maximum over a (2R+1) square window clipped to the image, by van
// Herk / Gil-Werman running extrema: three comparisons a pixel whatever the radius.
void RunningExtreme(const float *In, float *Out, int N, int Radius, bool Erode)
{
    auto Pick = [Erode](float A, float B) { return Erode ? std::min(A, B) : std::max(A, B); };
    int K = 2 * Radius + 1, Padded = N + 2 * Radius;
    Padded = (Padded + K - 1) / K * K;
    float Fill = Erode ? 1e30f : -1e30f;
    std::vector<float> Line(Padded, Fill), Left(Padded), Right(Padded);
    std::copy(In, In + N, Line.begin() + Radius);
    for (int Start = 0; Start < Padded; Start += K)
    {
        Left[Start] = Line[Start];
        for (int I = 1; I < K; I++) Left[Start + I] = Pick(Left[Start + I - 1], Line[Start + I]);
        Right[Start + K - 1] = Line[Start + K - 1];
        for (int I = K - 2; I >= 0; I--) Right[Start + I] = Pick(Right[Start + I + 1], Line[Start + I]);
    }
    for (int X = 0; X < N; X++) Out[X] = Pick(Right[X], Left[X + K - 1]);
}

cv::Mat Extreme(const cv::Mat &F, int Radius, bool Erode)
{
    if (Radius < 1) return F.clone();
    cv::Mat Rows(F.size(), CV_32F), Out(F.size(), CV_32F);
    for (int Y = 0; Y < F.rows; Y++) RunningExtreme(F.ptr<float>(Y), Rows.ptr<float>(Y), F.cols, Radius, Erode);
    cv::Mat T = Rows.t(), TOut(T.size(), CV_32F);
    for (int Y = 0; Y < T.rows; Y++) RunningExtreme(T.ptr<float>(Y), TOut.ptr<float>(Y), T.cols, Radius, Erode);
    return TOut.t();
}

// He's guided filter (one-channel guide), radius in pixels, Eps on the guide's [0,1] scale.
cv::Mat GuidedFilter(const cv::Mat &I, const cv::Mat &P, int Radius, double Eps)
{
    cv::Mat MeanI = BoxMean(I, Radius), MeanP = BoxMean(P, Radius);
    cv::Mat CorrI = BoxMean(I.mul(I), Radius), CorrIP = BoxMean(I.mul(P), Radius);
    cv::Mat VarI = CorrI - MeanI.mul(MeanI), CovIP = CorrIP - MeanI.mul(MeanP);
    cv::Mat A = CovIP / (VarI + Eps), B = MeanP - A.mul(MeanI);
    return BoxMean(A, Radius).mul(I) + BoxMean(B, Radius);
}

// Filter of the frequency plane: Factor(Fx, Fy) with Fx, Fy in cycles a pixel (-0.5 .. 0.5). The
// image is mirrored to twice its size first, so its edges do not wrap round onto each other.
template <typename FactorOf>
cv::Mat FrequencyFilter(const cv::Mat &F, FactorOf Factor)
{
    int PadW = cv::getOptimalDFTSize(2 * F.cols), PadH = cv::getOptimalDFTSize(2 * F.rows);
    cv::Mat Padded, Spectrum;
    cv::copyMakeBorder(F, Padded, 0, PadH - F.rows, 0, PadW - F.cols, cv::BORDER_REFLECT);
    cv::dft(Padded, Spectrum, cv::DFT_COMPLEX_OUTPUT);
    for (int V = 0; V < PadH; V++)
    {
        cv::Vec2f *Row = Spectrum.ptr<cv::Vec2f>(V);
        double Fy = (V <= PadH / 2 ? V : V - PadH) / (double)PadH;
        for (int U = 0; U < PadW; U++)
        {
            double Fx = (U <= PadW / 2 ? U : U - PadW) / (double)PadW;
            Row[U] *= (float)Factor(Fx, Fy);
        }
    }
    cv::Mat Back;
    cv::idft(Spectrum, Back, cv::DFT_SCALE | cv::DFT_REAL_OUTPUT);
    return Back(cv::Rect(0, 0, F.cols, F.rows)).clone();
}

// Runs Enhance (8-bit luminance in, float luminance 0..255 out) on the Y of YCrCb for colour
// images, on the pixels themselves for gray; alpha stays.
template <typename EnhanceOf>
void EnhanceLuminance(const cv::Mat &S, unsigned char *Dest, int Stride, EnhanceOf Enhance)
{
    cv::Mat Colour = ColourPart(S), Result;
    if (Colour.channels() == 1)
    {
        Enhance(Colour).convertTo(Result, CV_8U);
    }
    else
    {
        cv::Mat YCrCb, Planes[3];
        cv::cvtColor(Colour, YCrCb, cv::COLOR_BGR2YCrCb);
        cv::split(YCrCb, Planes);
        Enhance(Planes[0]).convertTo(Planes[0], CV_8U);
        cv::merge(Planes, 3, YCrCb);
        cv::cvtColor(YCrCb, Result, cv::COLOR_YCrCb2BGR);
    }
    StoreColour(Result, S, Dest, Stride);
}

// A 256-bin histogram of an 8-bit gray image.
std::vector<double> Histogram(const cv::Mat &Gray)
{
    std::vector<double> Hist(256, 0);
    for (int Y = 0; Y < Gray.rows; Y++)
    {
        const unsigned char *P = Gray.ptr<unsigned char>(Y);
        for (int X = 0; X < Gray.cols; X++) Hist[P[X]]++;
    }
    return Hist;
}

// Foreground (white, >= 128) of a binary image as a 0/1 mask.
cv::Mat Foreground(const unsigned char *Src, int Width, int Height, int Stride)
{
    cv::Mat Mask;
    cv::threshold(Luminance(IM_Wrap(Src, Width, Height, Stride)), Mask, 127, 1, cv::THRESH_BINARY);
    return Mask;
}
} // namespace

// ---------------------------------------------------------------------------------------------
// NoParaDialog

// 去色: every pixel takes gray (max + min) / 2 of its B, G, R; gray images are copied.
static int IM_Desaturate_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + Y * Stride;
        unsigned char *Q = Dest + Y * Stride;
        if (Channel == 1)
        {
            std::memmove(Q, P, Width);
            continue;
        }
        for (int X = 0; X < Width; X++, P += Channel, Q += Channel)
        {
            int Max = std::max(P[0], std::max(P[1], P[2])), Min = std::min(P[0], std::min(P[1], P[2]));
            unsigned char Alpha = Channel == 4 ? P[3] : 0;
            Q[0] = Q[1] = Q[2] = (unsigned char)((Max + Min + 1) / 2);
            if (Channel == 4) Q[3] = Alpha;
        }
    }
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_Desaturate, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride), (Src, Dest, Width, Height, Stride))

// 反色: 255 - value on every colour byte; alpha stays.
static int IM_Invert_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + Y * Stride;
        unsigned char *Q = Dest + Y * Stride;
        for (int X = 0; X < Width * Channel; X++)
            Q[X] = (Channel == 4 && X % 4 == 3) ? P[X] : (unsigned char)(255 - P[X]);
    }
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_Invert, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride), (Src, Dest, Width, Height, Stride))

// 快速去噪: 5x5 median of each colour channel.
static int IM_FastDenoise_5X5_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, IM_Channel(Width, Stride)), Result;
    cv::medianBlur(ColourPart(S), Result, 5);
    StoreColour(Result, S, Dest, Stride);
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_FastDenoise_5X5, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride), (Src, Dest, Width, Height, Stride))

// 锐化: the pixel plus its 4-neighbour Laplacian (kernel 0 -1 0 / -1 5 -1 / 0 -1 0).
static int IM_Sharpen_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, IM_Channel(Width, Stride)), Result;
    cv::Mat Kernel = (cv::Mat_<float>(3, 3) << 0, -1, 0, -1, 5, -1, 0, -1, 0);
    cv::filter2D(ColourPart(S), Result, -1, Kernel, cv::Point(-1, -1), 0, cv::BORDER_REPLICATE);
    StoreColour(Result, S, Dest, Stride);
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_Sharpen, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride), (Src, Dest, Width, Height, Stride))

// 局部Gamma校正 (Moroney's local colour correction): a wide blur of the inverted luminance is the
// mask; each value v becomes 255 * (v / 255) ^ (2 ^ ((128 - Mask) / 128)), so dark surroundings
// brighten and bright ones darken, mid-gray surroundings leave the pixel as it is.
static int IM_LocalExponentialCorrection_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, Channel), Inverted;
    Luminance(S).convertTo(Inverted, CV_32F, -1, 255);
    cv::Mat Mask = FastGauss(Inverted, std::max(2.0, (Width + Height) / 40.0));
    static const std::vector<float> Table = [] {
        std::vector<float> T(256 * 256);
        for (int M = 0; M < 256; M++)
            for (int V = 0; V < 256; V++)
                T[M * 256 + V] = (float)(255 * std::pow(V / 255.0, std::pow(2.0, (128 - M) / 128.0)));
        return T;
    }();
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = S.ptr<unsigned char>(Y);
        unsigned char *Q = Dest + Y * Stride;
        const float *M = Mask.ptr<float>(Y);
        for (int X = 0; X < Width; X++)
        {
            const float *Curve = &Table[IM_ClampToByte(M[X]) * 256];
            for (int C = 0; C < Channel; C++)
                Q[X * Channel + C] = (Channel == 4 && C == 3) ? P[X * Channel + C] : IM_ClampToByte(Curve[P[X * Channel + C]]);
        }
    }
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_LocalExponentialCorrection, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride), (Src, Dest, Width, Height, Stride))

// 非线性增强 (AINDANE, Tao and Asari): a luminance curve set by the gray level below which 10% of
// the pixels lie, then a contrast exponent from the ratio of the pixel to its surroundings at three
// scales (strength from the global standard deviation), then colour restored by the ratio of each
// channel to the luminance.
static int IM_NonlinearEnhancement_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, Channel), I;
    Luminance(S).convertTo(I, CV_32F);

    std::vector<double> Hist = Histogram(Luminance(S));
    double Count = 0, Level = 255;
    for (int V = 0; V < 256; V++)
        if ((Count += Hist[V]) >= 0.1 * Width * Height) { Level = V; break; }
    double Z = Level <= 50 ? 0 : Level > 150 ? 1 : (Level - 50) / 100;

    cv::Scalar Mean, Std;
    cv::meanStdDev(I, Mean, Std);
    double Sigma = Std[0], P = Sigma <= 3 ? 3 : Sigma >= 10 ? 1 : (27 - 2 * Sigma) / 7;

    // The paper's scales 5, 20 and 240 are for large pictures; the widest is held to the image.
    double Scales[3] = {5, 20, std::min(240.0, std::max(Width, Height) / 2.0)};
    cv::Mat Surround[3];
    for (int K = 0; K < 3; K++) Surround[K] = FastGauss(I, Scales[K]);

    cv::Mat Out = S.clone();
    for (int Y = 0; Y < Height; Y++)
    {
        const float *L = I.ptr<float>(Y);
        const unsigned char *In = S.ptr<unsigned char>(Y);
        unsigned char *O = Out.ptr<unsigned char>(Y);
        for (int X = 0; X < Width; X++)
        {
            double N = L[X] / 255.0;
            double Curve = (std::pow(N, 0.75 * Z + 0.25) + 0.4 * (1 - Z) * (1 - N) + std::pow(N, 2 - Z)) / 2;
            double Enhanced = 0;
            for (int K = 0; K < 3; K++)
            {
                double E = std::pow((Surround[K].at<float>(Y, X) + 1.0) / (L[X] + 1.0), P);
                Enhanced += 255 * std::pow(Curve, E) / 3;
            }
            for (int C = 0; C < std::min(Channel, 3); C++)
                O[X * Channel + C] = IM_ClampToByte(Channel == 1 ? Enhanced : Enhanced * (In[X * Channel + C] + 1.0) / (L[X] + 1.0));
        }
    }
    IM_Store(Out, Dest, Stride);
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_NonlinearEnhancement, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride), (Src, Dest, Width, Height, Stride))

// 查找边缘: white paper with dark lines, each channel 255 - |Sobel gradient| / 2.
static int IM_FindEdges_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, IM_Channel(Width, Stride));
    cv::Mat Colour = ColourPart(S), Gx, Gy, Magnitude, Result;
    cv::Sobel(Colour, Gx, CV_32F, 1, 0, 3, 1, 0, cv::BORDER_REPLICATE);
    cv::Sobel(Colour, Gy, CV_32F, 0, 1, 3, 1, 0, cv::BORDER_REPLICATE);
    cv::magnitude(Gx.reshape(1), Gy.reshape(1), Magnitude);
    Magnitude.reshape(Colour.channels()).convertTo(Result, CV_8U, -0.5, 255);
    StoreColour(Result, S, Dest, Stride);
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_FindEdges, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride), (Src, Dest, Width, Height, Stride))

// 图像置乱: Length 32-bit words, each with its bit order reversed (bit 0 <-> bit 31). Doing it
// twice gives the original back.
static int IM_Int_ReverseBits_Impl(unsigned char *Src, unsigned char *Dest, int Length)
{
    if (Src == nullptr || Dest == nullptr || Length < 0) return IM_STATUS_InvalidParameter;
    for (int I = 0; I < Length; I++)
    {
        uint32_t V;
        std::memcpy(&V, Src + 4 * I, 4);
        V = ((V >> 1) & 0x55555555u) | ((V & 0x55555555u) << 1);
        V = ((V >> 2) & 0x33333333u) | ((V & 0x33333333u) << 2);
        V = ((V >> 4) & 0x0F0F0F0Fu) | ((V & 0x0F0F0F0Fu) << 4);
        V = ((V >> 8) & 0x00FF00FFu) | ((V & 0x00FF00FFu) << 8);
        V = (V >> 16) | (V << 16);
        std::memcpy(Dest + 4 * I, &V, 4);
    }
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_Int_ReverseBits, (unsigned char *Src, unsigned char *Dest, int Length), (Src, Dest, Length))

// 曝光过度 (solarize): values above 127 are inverted, so every colour byte ends at 127 or below.
static int IM_Exposal_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + Y * Stride;
        unsigned char *Q = Dest + Y * Stride;
        for (int X = 0; X < Width * Channel; X++)
            Q[X] = (Channel == 4 && X % 4 == 3) ? P[X] : P[X] > 127 ? (unsigned char)(255 - P[X]) : P[X];
    }
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_Exposal, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride), (Src, Dest, Width, Height, Stride))

// 轮廓: the inner boundary, the image less its 3x3 erosion; on a binary image the white pixels
// that touch black (8-neighbourhood) stay white, the rest turns black.
static int IM_GetOutline_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, IM_Channel(Width, Stride));
    cv::Mat Colour = ColourPart(S), Eroded, Result;
    cv::erode(Colour, Eroded, cv::getStructuringElement(cv::MORPH_RECT, cv::Size(3, 3)), cv::Point(-1, -1), 1, cv::BORDER_REPLICATE);
    cv::subtract(Colour, Eroded, Result);
    StoreColour(Result, S, Dest, Stride);
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_GetOutline, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride), (Src, Dest, Width, Height, Stride))

// ---------------------------------------------------------------------------------------------
// 暗通道去雾 (He, Sun and Tang): dark channel over BlockSize-radius squares, atmospheric light from
// the brightest 0.1% of it (no channel above MaxAtom), transmission 1 - Omega * dark(I / A)
// refined by a guided filter of GuideRadius on the luminance, at least T0; J = (I - A) / t + A,
// then 255 * (J / 255) ^ Gamma. Gray images have one channel; alpha stays.
IM_EXPORT int IM_HazeRemovalBasedOnDarkChannelPrior(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int BlockSize, int GuideRadius, int MaxAtom, float Omega, float T0, float Gamma)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || BlockSize < 0 || GuideRadius < 0 || MaxAtom < 1 || MaxAtom > 255 ||
        Omega < 0 || Omega > 1 || T0 <= 0 || T0 > 1 || Gamma <= 0)
        return IM_STATUS_InvalidParameter;
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, IM_Channel(Width, Stride));
    cv::Mat Colour = ColourPart(S), I;
    Colour.convertTo(I, CV_32F);
    int N = I.channels();
    std::vector<cv::Mat> Planes;
    cv::split(I, Planes);

    cv::Mat MinOf = Planes[0].clone();
    for (int C = 1; C < N; C++) MinOf = cv::min(MinOf, Planes[C]);
    cv::Mat Dark = Extreme(MinOf, BlockSize, true);

    // Atmospheric light: among the 0.1% brightest dark-channel pixels, the brightest pixel.
    std::vector<float> Values(Dark.begin<float>(), Dark.end<float>());
    size_t Top = std::max<size_t>(1, Values.size() / 1000);
    std::nth_element(Values.begin(), Values.begin() + (Top - 1), Values.end(), std::greater<float>());
    float Cut = Values[Top - 1];
    double Best = -1, A[3] = {0, 0, 0};
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            if (Dark.at<float>(Y, X) < Cut) continue;
            double Sum = 0;
            for (int C = 0; C < N; C++) Sum += Planes[C].at<float>(Y, X);
            if (Sum > Best)
            {
                Best = Sum;
                for (int C = 0; C < N; C++) A[C] = Planes[C].at<float>(Y, X);
            }
        }
    for (int C = 0; C < N; C++) A[C] = std::max(1.0, std::min(A[C], (double)MaxAtom));

    cv::Mat Normalized = Planes[0] / A[0];
    for (int C = 1; C < N; C++) Normalized = cv::min(Normalized, Planes[C] / A[C]);
    cv::Mat Transmission = 1 - Omega * Extreme(Normalized, BlockSize, true), Guide;
    Luminance(Colour).convertTo(Guide, CV_32F, 1 / 255.0);
    Transmission = cv::max(GuidedFilter(Guide, Transmission, GuideRadius, 1e-3), (double)T0);

    for (int C = 0; C < N; C++)
    {
        cv::Mat J = (Planes[C] - A[C]) / Transmission + A[C];
        J = cv::min(cv::max(J, 0.0), 255.0) / 255;
        cv::pow(J, Gamma, J);
        Planes[C] = J * 255;
    }
    cv::Mat Merged, Result;
    cv::merge(Planes, Merged);
    Merged.convertTo(Result, CV_8U);
    StoreColour(Result, S, Dest, Stride);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// 同态滤波: log(1 + Y), then in the frequency plane H = (High - Low)(1 - exp(-C D^2 / Sigma)) + Low
// (D the distance from the centre in cycles over the image's width and height, so Sigma is D0^2
// and the image width a middle value), back and exp, stretched over 0..255. Colour images work on
// the Y of YCrCb.
IM_EXPORT int IM_HomomorphicFiltering(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Sigma, float High, float Low, float C)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Sigma <= 0 || C < 0 || High < 0 || Low < 0) return IM_STATUS_InvalidParameter;
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, IM_Channel(Width, Stride));
    EnhanceLuminance(S, Dest, Stride, [&](const cv::Mat &Y) {
        cv::Mat F;
        Y.convertTo(F, CV_32F);
        cv::log(F + 1, F);
        cv::Mat Filtered = FrequencyFilter(F, [&](double Fx, double Fy) {
            double U = Fx * Width, V = Fy * Height;
            return (High - Low) * (1 - std::exp(-C * (U * U + V * V) / Sigma)) + Low;
        });
        cv::exp(Filtered, Filtered);
        cv::normalize(Filtered, Filtered, 0, 255, cv::NORM_MINMAX);
        return Filtered;
    });
    return IM_STATUS_OK;
}

// 基于极值的增强: the highlights are pulled down by the local minimum (3x3 smoothed erosion of
// radius ErodeRadius), Y -> 255 (Y - h Min) / (255 - h Min) with h = ErodeAmount / 200; the shadows
// are lifted by the local maximum (dilation of radius DilateRadius), Y -> Y (255 / Max) ^ s with
// s = DilateAmount / 100. Amounts 0 leave the image as it is. Colour images work on the Y of YCrCb.
IM_EXPORT int IM_EnhanceBasedOnErodeAndDilate(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int ErodeRadius, int ErodeAmount, int DilateRadius, int DilateAmount)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || ErodeRadius < 0 || DilateRadius < 0 || ErodeAmount < 0 || DilateAmount < 0)
        return IM_STATUS_InvalidParameter;
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, IM_Channel(Width, Stride));
    double H = std::min(ErodeAmount / 200.0, 1.0), Shadow = DilateAmount / 100.0;
    EnhanceLuminance(S, Dest, Stride, [&](const cv::Mat &Y) {
        cv::Mat F;
        Y.convertTo(F, CV_32F);
        cv::Mat Min = BoxMean(Extreme(F, ErodeRadius, true), std::max(1, ErodeRadius / 2));
        cv::Mat Max = BoxMean(Extreme(F, DilateRadius, false), std::max(1, DilateRadius / 2));
        cv::Mat Out(F.size(), CV_32F);
        for (int Row = 0; Row < F.rows; Row++)
            for (int X = 0; X < F.cols; X++)
            {
                double V = F.at<float>(Row, X), Low = H * Min.at<float>(Row, X);
                V = 255 * std::max(V - Low, 0.0) / std::max(255 - Low, 1.0);
                V *= std::min(std::pow(255 / std::max((double)Max.at<float>(Row, X), 1.0), Shadow), 16.0);
                Out.at<float>(Row, X) = (float)std::min(V + 0.5, 255.0);
            }
        return Out;
    });
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// BandPass Filter: Gaussian band pass in the frequency plane. Structures larger than LargeDelta
// pixels and smaller than SmallDelta pixels are filtered out (factor (1 - exp(-(2 L f)^2)) *
// exp(-(2 S f)^2), f in cycles a pixel; 0 turns that side off); the mean brightness stays.
// Stripes 1 (horizontal) or 2 (vertical) also takes out the frequencies within ToleranceDia
// percent of that direction. Each colour channel alone; alpha stays.
IM_EXPORT int IM_BandPassFilter(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int LargeDelta, int SmallDelta, int Stripes, int ToleranceDia)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || LargeDelta < 0 || SmallDelta < 0 || Stripes < 0 || Stripes > 2 || ToleranceDia < 0 || ToleranceDia > 100)
        return IM_STATUS_InvalidParameter;
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, IM_Channel(Width, Stride));
    cv::Mat Colour = ColourPart(S), F;
    Colour.convertTo(F, CV_32F);
    std::vector<cv::Mat> Planes;
    cv::split(F, Planes);
    double Tolerance = std::max(ToleranceDia / 100.0, 1e-3);
    auto Factor = [&](double Fx, double Fy) {
        if (Fx == 0 && Fy == 0) return 1.0;
        double F2 = Fx * Fx + Fy * Fy, Gain = 1;
        if (LargeDelta > 0) Gain *= 1 - std::exp(-4.0 * LargeDelta * LargeDelta * F2);
        if (SmallDelta > 0) Gain *= std::exp(-4.0 * SmallDelta * SmallDelta * F2);
        // Horizontal stripes put their energy on the vertical frequency axis (Fx = 0), and the
        // other way round.
        double Along = Stripes == 1 ? Fx : Fy, Across = Stripes == 1 ? Fy : Fx;
        if (Stripes != 0)
        {
            double Ratio = std::fabs(Along) / (std::fabs(Across) + 1e-12) / Tolerance;
            Gain *= 1 - std::exp(-Ratio * Ratio);
        }
        return Gain;
    };
    for (cv::Mat &Plane : Planes) Plane = FrequencyFilter(Plane, Factor);
    cv::Mat Merged, Result;
    cv::merge(Planes, Merged);
    Merged.convertTo(Result, CV_8U);
    StoreColour(Result, S, Dest, Stride);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Binary Info: white means 128 or more (a binary image holds 0 and 255).

IM_EXPORT int IM_GetWhitePixelAmount(unsigned char *Src, int Width, int Height, int Stride, int *Amount)
{
    if (IM_BadArgs(Src, Src, Width, Height, Stride) || Amount == nullptr) return IM_STATUS_InvalidParameter;
    *Amount = cv::countNonZero(Foreground(Src, Width, Height, Stride));
    return IM_STATUS_OK;
}

// Connected white blocks (4 or 8-neighbourhood) of at least SmallestArea pixels.
IM_EXPORT int IM_GetContinuousBlockAmount(unsigned char *Src, int Width, int Height, int Stride, int SmallestArea, int *Amount, int ConnectedArea)
{
    if (IM_BadArgs(Src, Src, Width, Height, Stride) || Amount == nullptr || (ConnectedArea != 4 && ConnectedArea != 8))
        return IM_STATUS_InvalidParameter;
    cv::Mat Labels, Stats, Centroids;
    int Count = cv::connectedComponentsWithStats(Foreground(Src, Width, Height, Stride), Labels, Stats, Centroids, ConnectedArea, CV_32S);
    int Found = 0;
    for (int L = 1; L < Count; L++)
        if (Stats.at<int>(L, cv::CC_STAT_AREA) >= SmallestArea) Found++;
    *Amount = Found;
    return IM_STATUS_OK;
}

// Euler number: white objects (ConnectedArea-neighbourhood) less the holes in them (black regions
// not reaching the border, in the other neighbourhood).
IM_EXPORT int IM_GetEulerNumber(unsigned char *Src, int Width, int Height, int Stride, int *Amount, int ConnectedArea)
{
    if (IM_BadArgs(Src, Src, Width, Height, Stride) || Amount == nullptr || (ConnectedArea != 4 && ConnectedArea != 8))
        return IM_STATUS_InvalidParameter;
    cv::Mat Mask = Foreground(Src, Width, Height, Stride), Labels, Background;
    int Objects = cv::connectedComponents(Mask, Labels, ConnectedArea, CV_32S) - 1;
    cv::copyMakeBorder(1 - Mask, Background, 1, 1, 1, 1, cv::BORDER_CONSTANT, cv::Scalar(1));
    int Holes = cv::connectedComponents(Background, Labels, ConnectedArea == 4 ? 8 : 4, CV_32S) - 2;
    *Amount = Objects - Holes;
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Global Binary: each threshold T is on the luminance; IM_Threshold makes values above T white.

static int IM_Threshold_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Threshold)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Threshold < 0 || Threshold > 255) return IM_STATUS_InvalidParameter;
    cv::Mat S = Source(Src, Dest, Width, Height, Stride, IM_Channel(Width, Stride)), Binary;
    cv::threshold(Luminance(S), Binary, Threshold, 255, cv::THRESH_BINARY);
    if (S.channels() != 1) cv::cvtColor(Binary, Binary, cv::COLOR_GRAY2BGR);
    StoreColour(Binary, S, Dest, Stride);
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_Threshold, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Threshold), (Src, Dest, Width, Height, Stride, Threshold))

#define IM_THRESHOLD_EXPORT(Name, Rule)                                                               \
    IM_EXPORT int Name(unsigned char *Src, int Width, int Height, int Stride, int *Threshold)           \
    {                                                                                                 \
        if (IM_BadArgs(Src, Src, Width, Height, Stride) || Threshold == nullptr) return IM_STATUS_InvalidParameter; \
        int T = Rule(Histogram(Luminance(IM_Wrap(Src, Width, Height, Stride))));                                           \
        if (T < 0) return IM_STATUS_NotSupported;                                                      \
        *Threshold = T;                                                                                \
        return IM_STATUS_OK;                                                                           \
    }

namespace
{
int FirstBin(const std::vector<double> &H)
{
    int I = 0;
    while (I < 255 && H[I] == 0) I++;
    return I;
}

int LastBin(const std::vector<double> &H)
{
    int I = 255;
    while (I > 0 && H[I] == 0) I--;
    return I;
}

// The best of the scores (NaN: no split there); when a run of levels ties with it (an empty gap
// between two classes), the middle of that run.
int BestOf(const std::vector<double> &Score, bool Largest)
{
    int First = -1;
    for (int I = 0; I < (int)Score.size(); I++)
        if (!std::isnan(Score[I]) && (First < 0 || (Largest ? Score[I] > Score[First] : Score[I] < Score[First]))) First = I;
    if (First < 0) return -1;
    double Tie = 1e-9 * std::max(1.0, std::fabs(Score[First]));
    int Last = First;
    while (Last + 1 < (int)Score.size() && std::fabs(Score[Last + 1] - Score[First]) <= Tie) Last++;
    return (First + Last) / 2;
}

// Otsu: the T that maximizes the between-class variance of [0, T] and (T, 255].
int Otsu(const std::vector<double> &H)
{
    double Total = 0, SumAll = 0;
    for (int I = 0; I < 256; I++) Total += H[I], SumAll += I * H[I];
    double W0 = 0, Sum0 = 0;
    std::vector<double> Score(255, NAN);
    for (int I = 0; I < 255; I++)
    {
        W0 += H[I];
        Sum0 += I * H[I];
        double W1 = Total - W0;
        if (W0 == 0 || W1 == 0) continue;
        double D = Sum0 / W0 - (SumAll - Sum0) / W1;
        Score[I] = W0 / Total * W1 / Total * D * D;
    }
    int T = BestOf(Score, true);
    return T < 0 ? FirstBin(H) : T;
}

// Iterative best (Ridler and Calvard): T = mean of the two class means, repeated until it stays.
int Iterative(const std::vector<double> &H)
{
    double Total = 0, SumAll = 0;
    for (int I = 0; I < 256; I++) Total += H[I], SumAll += I * H[I];
    int T = (int)(SumAll / Total);
    for (int Round = 0; Round < 1000; Round++)
    {
        double W0 = 0, Sum0 = 0;
        for (int I = 0; I <= T; I++) W0 += H[I], Sum0 += I * H[I];
        double M0 = W0 > 0 ? Sum0 / W0 : T, M1 = Total > W0 ? (SumAll - Sum0) / (Total - W0) : T;
        int Next = (int)((M0 + M1) / 2);
        if (Next == T) break;
        T = Next;
    }
    return T;
}

// Maximum entropy (Kapur, Sahoo and Wong): the T with the largest sum of the two classes' entropies.
int MaxEntropy(const std::vector<double> &H)
{
    double Total = 0;
    for (double V : H) Total += V;
    std::vector<double> P(256), Cum(256);
    for (int I = 0; I < 256; I++) P[I] = H[I] / Total, Cum[I] = P[I] + (I ? Cum[I - 1] : 0);
    std::vector<double> Score(255, NAN);
    for (int I = 0; I < 255; I++)
    {
        double P0 = Cum[I], P1 = 1 - P0;
        if (P0 <= 1e-12 || P1 <= 1e-12) continue;
        double E = 0;
        for (int J = 0; J <= I; J++)
            if (P[J] > 0) E -= P[J] / P0 * std::log(P[J] / P0);
        for (int J = I + 1; J < 256; J++)
            if (P[J] > 0) E -= P[J] / P1 * std::log(P[J] / P1);
        Score[I] = E;
    }
    int T = BestOf(Score, true);
    return T < 0 ? FirstBin(H) : T;
}

// Minimum (Prewitt and Mendelsohn): smooth the histogram by 3-point means until it has two
// peaks; T is the lowest bin between them (the middle of a flat bottom). No such shape after
// 10000 rounds: -1.
int Minimum(const std::vector<double> &H)
{
    std::vector<double> A = H, B(256);
    // Peaks are runs of equal counts with lower counts on both sides; Ends gets the last bin of
    // the first peak and the first bin of the second.
    auto Bimodal = [](const std::vector<double> &V, int *Ends) {
        int Peaks = 0;
        for (int I = 1; I < 255; I++)
        {
            if (V[I - 1] >= V[I]) continue;
            int End = I;
            while (End < 254 && V[End + 1] == V[I]) End++;
            if (V[End + 1] < V[I])
            {
                if (Peaks == 2) return false;
                Ends[Peaks] = Peaks == 0 ? End : I;
                Peaks++;
            }
            I = End;
        }
        return Peaks == 2;
    };
    int Ends[2];
    for (int Round = 0; !Bimodal(A, Ends); Round++)
    {
        if (Round >= 10000) return -1;
        B[0] = (A[0] + A[1]) / 3;
        for (int I = 1; I < 255; I++) B[I] = (A[I - 1] + A[I] + A[I + 1]) / 3;
        B[255] = (A[254] + A[255]) / 3;
        A.swap(B);
    }
    int Low = Ends[0] + 1;
    for (int I = Low; I < Ends[1]; I++)
        if (A[I] < A[Low]) Low = I;
    int Last = Low;
    while (Last + 1 < Ends[1] && A[Last + 1] == A[Low]) Last++;
    return (Low + Last) / 2;
}

// Huang's fuzzy thresholding: the T whose fuzzy membership (distance of each level to its class
// mean) has the least Shannon entropy.
int HuangFuzzy(const std::vector<double> &H)
{
    int First = FirstBin(H), Last = LastBin(H);
    if (First >= Last) return First;
    std::vector<double> S(256, 0), W(256, 0), Smu(Last - First + 1, 0);
    S[First] = H[First];
    W[First] = First * H[First];
    for (int I = First + 1; I <= Last; I++) S[I] = S[I - 1] + H[I], W[I] = W[I - 1] + I * H[I];
    double Span = Last - First;
    for (int I = 1; I < (int)Smu.size(); I++)
    {
        double Mu = 1 / (1 + I / Span);
        Smu[I] = -Mu * std::log(Mu) - (1 - Mu) * std::log(1 - Mu);
    }
    std::vector<double> Score(Last, NAN);
    for (int Cut = First; Cut < Last; Cut++)
    {
        double Entropy = 0;
        int Mu = (int)std::lround(W[Cut] / S[Cut]);
        for (int I = First; I <= Cut; I++) Entropy += Smu[std::abs(I - Mu)] * H[I];
        Mu = (int)std::lround((W[Last] - W[Cut]) / (S[Last] - S[Cut]));
        for (int I = Cut + 1; I <= Last; I++) Entropy += Smu[std::abs(I - Mu)] * H[I];
        Score[Cut] = Entropy;
    }
    return BestOf(Score, false);
}

// Triangle (Zack): a line from the histogram's peak to the far end of its longer tail; T is the
// level farthest below that line.
int Triangle(const std::vector<double> &H)
{
    int First = FirstBin(H), Last = LastBin(H), Peak = First;
    for (int I = First; I <= Last; I++)
        if (H[I] > H[Peak]) Peak = I;
    int End = (Peak - First > Last - Peak) ? std::max(First - 1, 0) : std::min(Last + 1, 255);
    if (End == Peak) return Peak;
    int Step = End < Peak ? -1 : 1, T = Peak;
    double Best = -1, Dx = End - Peak, Dy = H[End] - H[Peak];
    for (int I = Peak; I != End; I += Step)
    {
        double Distance = (Dy * (I - Peak) - Dx * (H[I] - H[Peak])) * Step;
        if (Distance > Best) Best = Distance, T = I;
    }
    return Step < 0 ? std::max(T - 1, 0) : T;
}
} // namespace

IM_THRESHOLD_EXPORT(IM_GetOSTUThreshold, Otsu)
IM_THRESHOLD_EXPORT(IM_GetIterativeBestThreshold, Iterative)
IM_THRESHOLD_EXPORT(IM_GetMaxEntropyThreshold, MaxEntropy)
IM_THRESHOLD_EXPORT(IM_GetMinimumThreshold, Minimum)
IM_THRESHOLD_EXPORT(IM_GetHuangFuzzyThreshold, HuangFuzzy)
IM_THRESHOLD_EXPORT(IM_GetTriangleThreshold, Triangle)

// Simple image statistics (Kittler): the mean of the levels weighted by the larger of the two
// central differences at each pixel, so the edges between the classes decide.
IM_EXPORT int IM_GetSimpleStatisticsThreshold(unsigned char *Src, int Width, int Height, int Stride, int *Threshold)
{
    if (IM_BadArgs(Src, Src, Width, Height, Stride) || Threshold == nullptr) return IM_STATUS_InvalidParameter;
    cv::Mat Gray = Luminance(IM_Wrap(Src, Width, Height, Stride));
    double Weights = 0, Sum = 0, Plain = 0;
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            int V = Gray.at<unsigned char>(Y, X);
            Plain += V;
            if (X == 0 || Y == 0 || X == Width - 1 || Y == Height - 1) continue;
            int E = std::max(std::abs(Gray.at<unsigned char>(Y, X + 1) - Gray.at<unsigned char>(Y, X - 1)),
                             std::abs(Gray.at<unsigned char>(Y + 1, X) - Gray.at<unsigned char>(Y - 1, X)));
            Weights += E;
            Sum += (double)E * V;
        }
    *Threshold = (int)(Weights > 0 ? Sum / Weights : Plain / ((double)Width * Height));
    return IM_STATUS_OK;
}
