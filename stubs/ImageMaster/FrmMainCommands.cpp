// Part of the stand-in for ImageMaster.dll, the native image library that can't be had: the
// functions FrmMain's Edit / Adjust / Blur / Other menu handlers call directly (flips, rotations,
// transpose, resample, BitBlt, auto colour enhance, curve, average, FFT spectrum, curvature
// filter, rough skin region).
#include "ImageMaster.h"
#include <vector>

// IM_Bitmap as FrmMain.cs declares it (LayoutKind.Sequential): field for field the same order.
struct IM_Bitmap
{
    int Width;
    int Height;
    int Stride;
    int Channel;
    unsigned char *Data;
};

namespace
{
// True when Stride is a row of Width pixels of Channel bytes (padded to 4 or packed).
bool StrideFits(int Width, int Stride, int Channel)
{
    return IM_WidthBytes(Width * Channel) == Stride || Width * Channel == Stride;
}

// The channel count that both images' strides stand for (a 1-pixel-wide 24-bit image has the
// same stride as an 8-bit one, so the other image settles it); 0 when none fits both.
int SharedChannel(int SrcW, int StrideS, int DstW, int StrideD)
{
    static const int Candidates[] = {1, 3, 4};
    int Guess = IM_Channel(SrcW, StrideS);
    if (StrideFits(SrcW, StrideS, Guess) && StrideFits(DstW, StrideD, Guess)) return Guess;
    for (int Channel : Candidates)
        if (StrideFits(SrcW, StrideS, Channel) && StrideFits(DstW, StrideD, Channel)) return Channel;
    return 0;
}

// Src as a Mat; a private copy when it shares memory with Dest (in-place calls).
cv::Mat SourceOf(const unsigned char *Src, const unsigned char *Dest, int Width, int Height, int Stride, int Channel)
{
    cv::Mat Wrapped = IM_Wrap(Src, Width, Height, Stride, Channel);
    return Src == Dest ? Wrapped.clone() : Wrapped;
}

// Shared body of the geometric copies (flips, quarter turns, transpose): Dest gets Src turned by
// Op; DstW / DstH must be what Op makes of SrcW / SrcH.
int Geometric(const unsigned char *Src, unsigned char *Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD, bool Swaps, int Op)
{
    if (IM_BadArgs(Src, Dest, SrcW, SrcH, StrideS) || DstW <= 0 || DstH <= 0) return IM_STATUS_InvalidParameter;
    if (Swaps ? (DstW != SrcH || DstH != SrcW) : (DstW != SrcW || DstH != SrcH)) return IM_STATUS_InvalidParameter;
    int Channel = SharedChannel(SrcW, StrideS, DstW, StrideD);
    if (Channel == 0) return IM_STATUS_InvalidParameter;
    cv::Mat From = SourceOf(Src, Dest, SrcW, SrcH, StrideS, Channel);
    cv::Mat To = IM_Wrap(Dest, DstW, DstH, StrideD, Channel);
    cv::Mat Result;
    if (Op == -2) cv::transpose(From, Result);
    else if (Op == -3) cv::flip(From, Result, 1);
    else cv::rotate(From, Result, Op);
    Result.copyTo(To);
    return IM_STATUS_OK;
}
} // namespace

// 左右翻转: mirror each row.
IM_EXPORT int IM_FlipLeftRight(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    return Geometric(Src, Dest, Width, Height, Stride, Width, Height, Stride, false, -3);
}

// 转置: Dest(x, y) = Src(y, x); Dest is SrcH wide and SrcW high.
IM_EXPORT int IM_Transpose(unsigned char *Src, unsigned char *Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD)
{
    return Geometric(Src, Dest, SrcW, SrcH, StrideS, DstW, DstH, StrideD, true, -2);
}

// 旋转90度: a quarter turn clockwise (the top-left corner goes to the top-right).
IM_EXPORT int IM_Rotate90(unsigned char *Src, unsigned char *Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD)
{
    return Geometric(Src, Dest, SrcW, SrcH, StrideS, DstW, DstH, StrideD, true, cv::ROTATE_90_CLOCKWISE);
}

// 旋转270度: three quarter turns clockwise, i.e. one anticlockwise (top-left goes to bottom-left).
IM_EXPORT int IM_Rotate270(unsigned char *Src, unsigned char *Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD)
{
    return Geometric(Src, Dest, SrcW, SrcH, StrideS, DstW, DstH, StrideD, true, cv::ROTATE_90_COUNTERCLOCKWISE);
}

// 旋转180度: a half turn; the size stays, Src and Dest may be one buffer.
IM_EXPORT int IM_Rotate180(unsigned char *Src, unsigned char *Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD)
{
    return Geometric(Src, Dest, SrcW, SrcH, StrideS, DstW, DstH, StrideD, false, cv::ROTATE_180);
}

// 缩放: Src resized to DstW x DstH. InterpolationMode 0 = nearest neighbour, 1 = bilinear,
// 2 = bicubic.
IM_EXPORT int IM_Resample(unsigned char *Src, unsigned char *Dest, int SrcW, int SrcH, int StrideS, int DstW, int DstH, int StrideD, int InterpolationMode)
{
    if (IM_BadArgs(Src, Dest, SrcW, SrcH, StrideS) || DstW <= 0 || DstH <= 0) return IM_STATUS_InvalidParameter;
    static const int Modes[] = {cv::INTER_NEAREST, cv::INTER_LINEAR, cv::INTER_CUBIC};
    if (InterpolationMode < 0 || InterpolationMode > 2) return IM_STATUS_InvalidParameter;
    int Channel = SharedChannel(SrcW, StrideS, DstW, StrideD);
    if (Channel == 0) return IM_STATUS_InvalidParameter;
    cv::Mat From = SourceOf(Src, Dest, SrcW, SrcH, StrideS, Channel);
    cv::Mat To = IM_Wrap(Dest, DstW, DstH, StrideD, Channel);
    cv::Mat Result;
    cv::resize(From, Result, cv::Size(DstW, DstH), 0, 0, Modes[InterpolationMode]);
    Result.copyTo(To);
    return IM_STATUS_OK;
}

// The block DstW x DstH at (SrcX, SrcY) of Src is copied to (DstX, DstY) of Dst, clipped to both
// images as GDI's BitBlt clips. Both images must have the same channel count; Src and Dst may be
// the same image, with overlapping blocks.
IM_EXPORT int IM_BitBlt(IM_Bitmap *Dst, int DstX, int DstY, int DstW, int DstH, IM_Bitmap *Src, int SrcX, int SrcY)
{
    if (Dst == nullptr || Src == nullptr || Dst->Data == nullptr || Src->Data == nullptr) return IM_STATUS_NullReference;
    if (Dst->Width <= 0 || Dst->Height <= 0 || Src->Width <= 0 || Src->Height <= 0) return IM_STATUS_InvalidParameter;
    if (Dst->Channel != Src->Channel) return IM_STATUS_NotSupported;
    int Channel = Dst->Channel;
    if (Channel != 1 && Channel != 3 && Channel != 4) return IM_STATUS_InvalidParameter;
    if (Dst->Stride < Dst->Width * Channel || Src->Stride < Src->Width * Channel) return IM_STATUS_InvalidParameter;
    // Clip the block against the left/top edges of both images, then the right/bottom edges.
    int Left = std::max({0, -DstX, -SrcX}), Top = std::max({0, -DstY, -SrcY});
    DstX += Left; SrcX += Left; DstW -= Left;
    DstY += Top; SrcY += Top; DstH -= Top;
    DstW = std::min({DstW, Dst->Width - DstX, Src->Width - SrcX});
    DstH = std::min({DstH, Dst->Height - DstY, Src->Height - SrcY});
    if (DstW <= 0 || DstH <= 0) return IM_STATUS_OK; // nothing of the block lies inside
    cv::Mat From = IM_Wrap(Src->Data, Src->Width, Src->Height, Src->Stride, Channel)(cv::Rect(SrcX, SrcY, DstW, DstH));
    cv::Mat To = IM_Wrap(Dst->Data, Dst->Width, Dst->Height, Dst->Stride, Channel)(cv::Rect(DstX, DstY, DstW, DstH));
    From.clone().copyTo(To); // the clone keeps overlapping blocks of one image intact
    return IM_STATUS_OK;
}

// 自动颜色增强: stretches the saturation (HSV sense) of the colour pixels so that the image's low
// end of saturations gets 0 and its high end full saturation, keeping every pixel's hue and value
// (its largest channel). The ends leave out 0.5% of the pixels at each side, so that a few black,
// white or pure pixels don't make the stretch the identity. A gray image is copied as is.
IM_EXPORT int IM_AutoEnhanceColors(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    if (Channel == 1)
    {
        if (Src != Dest)
            for (int Y = 0; Y < Height; Y++) memcpy(Dest + Y * Stride, Src + Y * Stride, Width);
        return IM_STATUS_OK;
    }
    std::vector<double> Sats;
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + Y * Stride;
        for (int X = 0; X < Width; X++, P += Channel)
        {
            int Max = std::max({P[0], P[1], P[2]}), Min = std::min({P[0], P[1], P[2]});
            Sats.push_back(Max == 0 ? 0 : double(Max - Min) / Max);
        }
    }
    size_t Clip = Sats.size() / 200;
    std::nth_element(Sats.begin(), Sats.begin() + Clip, Sats.end());
    double MinS = Sats[Clip];
    std::nth_element(Sats.begin(), Sats.end() - 1 - Clip, Sats.end());
    double MaxS = Sats[Sats.size() - 1 - Clip];
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + Y * Stride;
        unsigned char *Q = Dest + Y * Stride;
        for (int X = 0; X < Width; X++, P += Channel, Q += Channel)
        {
            int Max = std::max({P[0], P[1], P[2]}), Min = std::min({P[0], P[1], P[2]});
            double Factor = 1; // new saturation / old saturation: scales each channel's distance below Max
            if (Max > Min && MaxS > MinS)
            {
                double S = double(Max - Min) / Max;
                Factor = std::min(1.0, std::max(0.0, (S - MinS) / (MaxS - MinS))) / S;
            }
            for (int C = 0; C < 3; C++) Q[C] = IM_ClampToByte(Max - (Max - P[C]) * Factor);
            if (Channel == 4) Q[3] = P[3];
        }
    }
    return IM_STATUS_OK;
}

// 曲线: a fixed S-shaped tone curve that raises contrast, half way between identity and
// 255 * (1 - cos(pi * x / 255)) / 2: 0, 128 and 255 stay, 64 -> 51, 192 -> 205. Alpha is kept.
IM_EXPORT int IM_Curve_PureC(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    unsigned char Table[256];
    for (int I = 0; I < 256; I++)
        Table[I] = IM_ClampToByte(0.5 * I + 0.5 * 255.0 * (1 - std::cos(CV_PI * I / 255.0)) / 2);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + Y * Stride;
        unsigned char *Q = Dest + Y * Stride;
        for (int X = 0; X < Width * Channel; X++)
            Q[X] = (Channel == 4 && X % 4 == 3) ? P[X] : Table[P[X]];
    }
    return IM_STATUS_OK;
}

// 平均值 (as the Blur > Average filter of photo editors): every pixel becomes the image's mean
// colour. Alpha is kept.
IM_EXPORT int IM_AverageBlur(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Scalar Mean = cv::mean(IM_Wrap(Src, Width, Height, Stride, Channel));
    unsigned char Value[4];
    for (int C = 0; C < Channel; C++) Value[C] = IM_ClampToByte(Mean[C]);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + Y * Stride;
        unsigned char *Q = Dest + Y * Stride;
        for (int X = 0; X < Width; X++, P += Channel, Q += Channel)
            for (int C = 0; C < Channel; C++) Q[C] = (C == 3) ? P[3] : Value[C];
    }
    return IM_STATUS_OK;
}

// 显示频谱图: each colour channel's amplitude spectrum, log(1 + |F|), with the zero frequency
// moved to the centre and stretched to 0..255. Same size and layout as Src; alpha is kept.
IM_EXPORT int IM_ShowFFT(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat From = SourceOf(Src, Dest, Width, Height, Stride, Channel);
    cv::Mat To = IM_Wrap(Dest, Width, Height, Stride, Channel);
    std::vector<cv::Mat> Planes, Out;
    cv::split(From, Planes);
    for (int C = 0; C < Channel; C++)
    {
        if (C == 3) { Out.push_back(Planes[3]); break; }
        cv::Mat Plane, Spectrum, Parts[2], Magnitude;
        Planes[C].convertTo(Plane, CV_32F);
        cv::dft(Plane, Spectrum, cv::DFT_COMPLEX_OUTPUT);
        cv::split(Spectrum, Parts);
        cv::magnitude(Parts[0], Parts[1], Magnitude);
        Magnitude += 1;
        cv::log(Magnitude, Magnitude);
        // fftshift: the pixel at (0, 0) goes to (Width / 2, Height / 2).
        cv::Mat Shifted(Height, Width, CV_32F);
        for (int Y = 0; Y < Height; Y++)
        {
            const float *P = Magnitude.ptr<float>(Y);
            float *Q = Shifted.ptr<float>((Y + Height / 2) % Height);
            for (int X = 0; X < Width; X++) Q[(X + Width / 2) % Width] = P[X];
        }
        cv::Mat Byte;
        cv::normalize(Shifted, Shifted, 0, 255, cv::NORM_MINMAX);
        Shifted.convertTo(Byte, CV_8U);
        Out.push_back(Byte);
    }
    cv::Mat Result;
    cv::merge(Out, Result);
    Result.copyTo(To);
    return IM_STATUS_OK;
}

namespace
{
// One curvature-filter projection at U(Y, X) of a float plane: the smallest (in magnitude) move
// that puts the pixel onto one of the local surfaces the filter type allows.
float CurvatureStep(const cv::Mat &U, int Y, int X, int FilterType)
{
    const float *Up = U.ptr<float>(Y - 1), *Row = U.ptr<float>(Y), *Down = U.ptr<float>(Y + 1);
    float C = Row[X];
    float N = Up[X], S = Down[X], W = Row[X - 1], E = Row[X + 1];
    float NW = Up[X - 1], NE = Up[X + 1], SW = Down[X - 1], SE = Down[X + 1];
    float D[8];
    int Count = 8;
    if (FilterType == 0) // TV: means of the four half windows and the four corner windows
    {
        D[0] = (N + S + W + NW + SW) / 5 - C;
        D[1] = (N + S + E + NE + SE) / 5 - C;
        D[2] = (W + E + N + NW + NE) / 5 - C;
        D[3] = (W + E + S + SW + SE) / 5 - C;
        D[4] = (N + W + NW) / 3 - C;
        D[5] = (N + E + NE) / 3 - C;
        D[6] = (S + W + SW) / 3 - C;
        D[7] = (S + E + SE) / 3 - C;
    }
    else if (FilterType == 1) // MC: the four half-window surfaces of zero mean curvature
    {
        D[0] = (2.5f * (N + S) + 5 * W - NW - SW) / 8 - C;
        D[1] = (2.5f * (N + S) + 5 * E - NE - SE) / 8 - C;
        D[2] = (2.5f * (W + E) + 5 * N - NW - NE) / 8 - C;
        D[3] = (2.5f * (W + E) + 5 * S - SW - SE) / 8 - C;
        Count = 4;
    }
    else // GC: the eight tangent planes of zero Gaussian curvature
    {
        D[0] = (N + S) / 2 - C;
        D[1] = (W + E) / 2 - C;
        D[2] = (NW + SE) / 2 - C;
        D[3] = (NE + SW) / 2 - C;
        D[4] = N + W - NW - C;
        D[5] = N + E - NE - C;
        D[6] = S + W - SW - C;
        D[7] = S + E - SE - C;
    }
    float Best = D[0];
    for (int I = 1; I < Count; I++)
        if (std::fabs(D[I]) < std::fabs(Best)) Best = D[I];
    return Best;
}
} // namespace

// 曲率滤波 (Gong's curvature filters): FilterType 0 = total variation, 1 = mean curvature,
// 2 = Gaussian curvature; Iteration passes, each updating the four interleaved pixel sets
// (row and column parity) in turn. The one-pixel border is kept; alpha is kept.
IM_EXPORT int IM_CurvatureFilter(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int FilterType, int Iteration)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    if (FilterType < 0 || FilterType > 2 || Iteration < 0) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat From = SourceOf(Src, Dest, Width, Height, Stride, Channel);
    cv::Mat To = IM_Wrap(Dest, Width, Height, Stride, Channel);
    std::vector<cv::Mat> Planes;
    cv::split(From, Planes);
    for (int C = 0; C < std::min(Channel, 3); C++)
    {
        cv::Mat U;
        Planes[C].convertTo(U, CV_32F);
        for (int It = 0; It < Iteration; It++)
            for (int Set = 0; Set < 4; Set++)
                for (int Y = 1 + Set / 2; Y < Height - 1; Y += 2)
                {
                    float *Row = U.ptr<float>(Y);
                    for (int X = 1 + Set % 2; X < Width - 1; X += 2) Row[X] += CurvatureStep(U, Y, X, FilterType);
                }
        U.convertTo(Planes[C], CV_8U); // rounds and saturates
    }
    cv::Mat Result;
    cv::merge(Planes, Result);
    Result.copyTo(To);
    return IM_STATUS_OK;
}

// 肤色范围: an 8-bit mask (StrideD a row) of the colour image Src (StrideS a row): 255 where the
// pixel passes the usual daylight RGB skin rule (R > 95, G > 40, B > 20, max - min > 15,
// |R - G| > 15, R > G, R > B), NonSkinLevel (0..255) elsewhere. Needs 3 or 4 channels.
IM_EXPORT int IM_GetRoughSkinRegion(unsigned char *Src, unsigned char *Dest, int Width, int Height, int StrideS, int StrideD, int NonSkinLevel)
{
    if (IM_BadArgs(Src, Dest, Width, Height, StrideS) || StrideD < Width) return IM_STATUS_InvalidParameter;
    if (NonSkinLevel < 0 || NonSkinLevel > 255) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, StrideS);
    if (Channel < 3) return IM_STATUS_NotSupported;
    if (Src == Dest) return IM_STATUS_InvalidParameter; // the mask has another layout than Src
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + Y * StrideS;
        unsigned char *Q = Dest + Y * StrideD;
        for (int X = 0; X < Width; X++, P += Channel)
        {
            int B = P[0], G = P[1], R = P[2];
            bool Skin = R > 95 && G > 40 && B > 20 && std::max({R, G, B}) - std::min({R, G, B}) > 15 &&
                        std::abs(R - G) > 15 && R > G && R > B;
            Q[X] = Skin ? 255 : (unsigned char)NonSkinLevel;
        }
    }
    return IM_STATUS_OK;
}
