// Stand-in for ImageMaster.dll (which can't be had): the exports behind MultImageDialog (two-image
// arithmetic, blending and local normalized cross correlation), ImageReconstructionDialog
// (grey-level morphological reconstruction: reconstruction, imposed minima, H-maxima/minima and
// extended maxima/minima) and FrmLayerStyle (layer effects on a 32-bit image: drop shadow, inner
// shadow, bevel and emboss, gloss, stroke, colour, gradient and pattern fills).
#include "ImageMaster.h"
#include <vector>
#include <climits>

namespace
{
// ---------------------------------------------------------------------------------------------
// Two-image arithmetic (MultImageDialog)
// ---------------------------------------------------------------------------------------------

// Dest = Op(Src1, Src2) byte by byte on the colour channels; a 4th (alpha) channel is Src1's.
template <class F>
int TwoImages(const unsigned char *Src1, const unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride, F Op)
{
    if (IM_BadArgs(Src1, Dest, Width, Height, Stride) || Src2 == nullptr) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src1 + (size_t)Y * Stride, *Q = Src2 + (size_t)Y * Stride;
        unsigned char *D = Dest + (size_t)Y * Stride;
        for (int X = 0; X < Width * Channel; X++)
            D[X] = (Channel == 4 && X % 4 == 3) ? P[X] : Op(P[X], Q[X]);
    }
    return IM_STATUS_OK;
}

// The dialog's "乘积系数" (Mult, -1000..1000, default 10) is a factor in tenths: 10 means 1.0.
inline double Factor(int Mult) { return Mult / 10.0; }

// Local normalized cross correlation of the two images in a (2 Radius + 1)^2 window, per colour
// channel, mapped from -1..1 to 0..255 (255 = the windows match up to gain and offset). A window
// that is flat in both images counts as a match, one flat in only one of them as no correlation.
int NormalizedCrossCorrelation(const unsigned char *Src1, const unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    if (IM_BadArgs(Src1, Dest, Width, Height, Stride) || Src2 == nullptr || Radius < 0) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat A = IM_Wrap(Src1, Width, Height, Stride, Channel), B = IM_Wrap(Src2, Width, Height, Stride, Channel);
    std::vector<cv::Mat> PlanesA, PlanesB;
    cv::split(A, PlanesA);
    cv::split(B, PlanesB);
    cv::Size Window(2 * Radius + 1, 2 * Radius + 1);
    std::vector<cv::Mat> Result(Channel);
    for (int C = 0; C < Channel; C++)
    {
        if (C == 3)
        {
            Result[C] = PlanesA[C].clone();
            continue;
        }
        cv::Mat Fa, Fb, Ma, Mb, Maa, Mbb, Mab;
        PlanesA[C].convertTo(Fa, CV_64F);
        PlanesB[C].convertTo(Fb, CV_64F);
        cv::boxFilter(Fa, Ma, CV_64F, Window, cv::Point(-1, -1), true, cv::BORDER_REFLECT_101);
        cv::boxFilter(Fb, Mb, CV_64F, Window, cv::Point(-1, -1), true, cv::BORDER_REFLECT_101);
        cv::boxFilter(Fa.mul(Fa), Maa, CV_64F, Window, cv::Point(-1, -1), true, cv::BORDER_REFLECT_101);
        cv::boxFilter(Fb.mul(Fb), Mbb, CV_64F, Window, cv::Point(-1, -1), true, cv::BORDER_REFLECT_101);
        cv::boxFilter(Fa.mul(Fb), Mab, CV_64F, Window, cv::Point(-1, -1), true, cv::BORDER_REFLECT_101);
        Result[C].create(Height, Width, CV_8U);
        for (int Y = 0; Y < Height; Y++)
            for (int X = 0; X < Width; X++)
            {
                double Va = Maa.at<double>(Y, X) - Ma.at<double>(Y, X) * Ma.at<double>(Y, X);
                double Vb = Mbb.at<double>(Y, X) - Mb.at<double>(Y, X) * Mb.at<double>(Y, X);
                double Cov = Mab.at<double>(Y, X) - Ma.at<double>(Y, X) * Mb.at<double>(Y, X);
                const double Flat = 1e-3;
                double Ncc = (Va < Flat && Vb < Flat) ? 1 : (Va < Flat || Vb < Flat) ? 0 : Cov / std::sqrt(Va * Vb);
                Result[C].at<unsigned char>(Y, X) = IM_ClampToByte((Ncc + 1) * 127.5);
            }
    }
    cv::Mat Merged;
    cv::merge(Result, Merged);
    IM_Store(Merged, Dest, Stride);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Grey-level morphological reconstruction (ImageReconstructionDialog)
// ---------------------------------------------------------------------------------------------

typedef std::vector<int> Plane;

// Reconstruction by dilation of Marker under Mask (Vincent's hybrid algorithm: a raster and an
// anti-raster sweep, then a FIFO propagation). Marker is first clipped to Mask and is replaced
// by the result. Connectivity 4 or 8. The work is done on copies with a one-pixel frame that
// holds the lowest value in both, so that no neighbour needs a bounds check.
void ReconstructByDilation(Plane &Marker, const Plane &Mask, int Width, int Height, int Connectivity)
{
    const int Low = INT_MIN, Pw = Width + 2;
    Plane J((size_t)Pw * (Height + 2), Low), I(J.size(), Low);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            size_t P = (size_t)(Y + 1) * Pw + X + 1, Q = (size_t)Y * Width + X;
            I[P] = Mask[Q];
            J[P] = std::min(Marker[Q], Mask[Q]);
        }
    // Neighbour offsets; the first half come before a pixel in raster order, the rest after it.
    const int Off8[8] = {-1, -Pw - 1, -Pw, -Pw + 1, 1, Pw + 1, Pw, Pw - 1}, Off4[4] = {-1, -Pw, 1, Pw};
    const bool Eight = Connectivity != 4;
    const int *Off = Eight ? Off8 : Off4, All = Eight ? 8 : 4, Half = All / 2;
    for (int Y = 1; Y <= Height; Y++)
        for (int P = Y * Pw + 1, End = P + Width; P < End; P++)
        {
            int V = J[P];
            for (int k = 0; k < Half; k++) V = std::max(V, J[P + Off[k]]);
            J[P] = std::min(V, I[P]);
        }
    std::vector<int> Fifo;
    for (int Y = Height; Y >= 1; Y--)
        for (int P = Y * Pw + Width, End = Y * Pw; P > End; P--)
        {
            int V = J[P];
            for (int k = Half; k < All; k++) V = std::max(V, J[P + Off[k]]);
            J[P] = V = std::min(V, I[P]);
            for (int k = Half; k < All; k++)
            {
                int Q = P + Off[k];
                if (J[Q] < V && J[Q] < I[Q])
                {
                    Fifo.push_back(P);
                    break;
                }
            }
        }
    for (size_t Head = 0; Head < Fifo.size(); Head++)
    {
        int P = Fifo[Head];
        for (int k = 0; k < All; k++)
        {
            int Q = P + Off[k];
            if (J[Q] < J[P] && I[Q] != J[Q])
            {
                J[Q] = std::min(J[P], I[Q]);
                Fifo.push_back(Q);
            }
        }
    }
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++) Marker[(size_t)Y * Width + X] = J[(size_t)(Y + 1) * Pw + X + 1];
}

// Reconstruction by erosion of Marker over Mask (Marker >= Mask), through the complement.
void ReconstructByErosion(Plane &J, const Plane &I, int Width, int Height, int Connectivity)
{
    Plane NegI(I.size());
    for (size_t i = 0; i < I.size(); i++)
    {
        J[i] = -J[i];
        NegI[i] = -I[i];
    }
    ReconstructByDilation(J, NegI, Width, Height, Connectivity);
    for (int &V : J) V = -V;
}

// 255 on the regional maxima of G (connected plateaus with no higher neighbour), 0 elsewhere.
Plane RegionalMax(const Plane &G, int Width, int Height, int Connectivity)
{
    Plane R(G.size()), Result(G.size());
    for (size_t i = 0; i < G.size(); i++) R[i] = G[i] - 1;
    ReconstructByDilation(R, G, Width, Height, Connectivity);
    for (size_t i = 0; i < G.size(); i++) Result[i] = G[i] > R[i] ? 255 : 0;
    return Result;
}

Plane HMax(const Plane &F, int H, int Width, int Height, int Connectivity)
{
    Plane J(F.size());
    for (size_t i = 0; i < F.size(); i++) J[i] = F[i] - H;
    ReconstructByDilation(J, F, Width, Height, Connectivity);
    return J;
}

Plane HMin(const Plane &F, int H, int Width, int Height, int Connectivity)
{
    Plane J(F.size());
    for (size_t i = 0; i < F.size(); i++) J[i] = F[i] + H;
    ReconstructByErosion(J, F, Width, Height, Connectivity);
    return J;
}

Plane Negate(Plane P)
{
    for (int &V : P) V = 255 - V;
    return P;
}

// Runs Op on each colour plane of Src (and of the optional Second image, e.g. a marker), storing
// the clamped result in Dest; a 4th (alpha) channel is copied from Src.
template <class F>
int ForEachPlane(const unsigned char *Src, const unsigned char *Second, unsigned char *Dest, int Width, int Height, int Stride, F Op)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    size_t N = (size_t)Width * Height;
    std::vector<Plane> Out(Channel);
    for (int C = 0; C < Channel; C++)
    {
        Plane A(N), B(Second ? N : 0);
        for (int Y = 0; Y < Height; Y++)
            for (int X = 0; X < Width; X++)
            {
                size_t At = (size_t)Y * Stride + (size_t)X * Channel + C;
                A[(size_t)Y * Width + X] = Src[At];
                if (Second) B[(size_t)Y * Width + X] = Second[At];
            }
        Out[C] = (C == 3) ? A : Op(A, B);
    }
    for (int C = 0; C < Channel; C++)
        for (int Y = 0; Y < Height; Y++)
            for (int X = 0; X < Width; X++)
                Dest[(size_t)Y * Stride + (size_t)X * Channel + C] = IM_ClampToByte(Out[C][(size_t)Y * Width + X]);
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Layer styles (FrmLayerStyle)
// ---------------------------------------------------------------------------------------------

// A repeatable pseudo-random number in [0, 1) for pixel (X, Y): noise and dissolve stay the same
// from one preview to the next.
inline float Hash01(int X, int Y, unsigned Salt)
{
    unsigned H = (unsigned)X * 73856093u ^ (unsigned)Y * 19349663u ^ Salt * 83492791u;
    H ^= H >> 13;
    H *= 0x5bd1e995u;
    H ^= H >> 15;
    return (H & 0xFFFFFF) / 16777216.0f;
}

inline float Lum(const float *C) { return 0.11f * C[0] + 0.59f * C[1] + 0.3f * C[2]; } // B, G, R

void ClipColor(float *C)
{
    float L = Lum(C), N = std::min(C[0], std::min(C[1], C[2])), X = std::max(C[0], std::max(C[1], C[2]));
    for (int i = 0; i < 3; i++)
    {
        if (N < 0) C[i] = L + (C[i] - L) * L / (L - N + 1e-12f);
        if (X > 1) C[i] = L + (C[i] - L) * (1 - L) / (X - L + 1e-12f);
    }
}

void SetLum(const float *C, float L, float *Out)
{
    float D = L - Lum(C);
    for (int i = 0; i < 3; i++) Out[i] = C[i] + D;
    ClipColor(Out);
}

inline float Sat(const float *C) { return std::max(C[0], std::max(C[1], C[2])) - std::min(C[0], std::min(C[1], C[2])); }

void SetSat(const float *C, float S, float *Out)
{
    int Max = 0, Min = 0;
    for (int i = 1; i < 3; i++)
    {
        if (C[i] > C[Max]) Max = i;
        if (C[i] < C[Min]) Min = i;
    }
    if (Max == Min)
    {
        Out[0] = Out[1] = Out[2] = 0;
        return;
    }
    int Mid = 3 - Max - Min;
    float Range = C[Max] - C[Min];
    Out[Mid] = (C[Mid] - C[Min]) * S / Range;
    Out[Max] = S;
    Out[Min] = 0;
}

inline float Burn(float B, float S) { return B >= 1 ? 1 : S <= 0 ? 0 : 1 - std::min(1.0f, (1 - B) / S); }
inline float Dodge(float B, float S) { return B <= 0 ? 0 : S >= 1 ? 1 : std::min(1.0f, B / (1 - S)); }

// One channel of the separable modes, backdrop B and source S in 0..1, in the order of the form's
// blend-mode lists (正常 溶解 变暗 正片叠底 颜色加深 线性加深 深色 变亮 滤色 颜色减淡 线性减淡 浅色
// 叠加 柔光 强光 亮光 线性光 点光 实色混合 差值 排除 减去 划分 色相 饱和度 颜色 明度).
float BlendChannel(int Mode, float B, float S)
{
    switch (Mode)
    {
    case 2: return std::min(B, S);                                   // darken
    case 3: return B * S;                                            // multiply
    case 4: return Burn(B, S);                                       // colour burn
    case 5: return std::max(0.0f, B + S - 1);                        // linear burn
    case 7: return std::max(B, S);                                   // lighten
    case 8: return B + S - B * S;                                    // screen
    case 9: return Dodge(B, S);                                      // colour dodge
    case 10: return std::min(1.0f, B + S);                           // linear dodge
    case 12: return B <= 0.5f ? 2 * B * S : 1 - 2 * (1 - B) * (1 - S); // overlay
    case 13:                                                         // soft light
        if (S <= 0.5f) return B - (1 - 2 * S) * B * (1 - B);
        return B + (2 * S - 1) * ((B <= 0.25f ? ((16 * B - 12) * B + 4) * B : std::sqrt(B)) - B);
    case 14: return S <= 0.5f ? 2 * B * S : 1 - 2 * (1 - B) * (1 - S); // hard light
    case 15: return S <= 0.5f ? Burn(B, 2 * S) : Dodge(B, 2 * S - 1);  // vivid light
    case 16: return std::min(1.0f, std::max(0.0f, B + 2 * S - 1));     // linear light
    case 17: return S <= 0.5f ? std::min(B, 2 * S) : std::max(B, 2 * S - 1); // pin light
    case 18: return B + S >= 1 ? 1.0f : 0.0f;                        // hard mix
    case 19: return std::fabs(B - S);                                // difference
    case 20: return B + S - 2 * B * S;                               // exclusion
    case 21: return std::max(0.0f, B - S);                           // subtract
    case 22: return S <= 0 ? (B > 0 ? 1.0f : 0.0f) : std::min(1.0f, B / S); // divide
    default: return S;                                               // normal, dissolve
    }
}

// Blend of source colour Cs onto backdrop Cb (B, G, R in 0..1) in the given mode.
void Blend(int Mode, const float *Cb, const float *Cs, float *Out)
{
    float T[3];
    switch (Mode)
    {
    case 6: // darker colour
    case 11: // lighter colour
    {
        bool Source = Mode == 6 ? Lum(Cs) < Lum(Cb) : Lum(Cs) > Lum(Cb);
        for (int i = 0; i < 3; i++) Out[i] = Source ? Cs[i] : Cb[i];
        return;
    }
    case 23: SetSat(Cs, Sat(Cb), T); SetLum(T, Lum(Cb), Out); return; // hue
    case 24: SetSat(Cb, Sat(Cs), T); SetLum(T, Lum(Cb), Out); return; // saturation
    case 25: SetLum(Cs, Lum(Cb), Out); return;                       // colour
    case 26: SetLum(Cb, Lum(Cs), Out); return;                       // luminosity
    default:
        for (int i = 0; i < 3; i++) Out[i] = BlendChannel(Mode, Cb[i], Cs[i]);
    }
}

// How an effect joins the layer: painted on the layer's own pixels (alpha kept), laid over it
// (a stroke: alpha grows), or put under it (a drop shadow, which the layer covers).
enum Placement { Inside, Over, Under };

// Composites an effect into Dest: Weight (CV_32F, 0..1, opacity included) says how much of it
// each pixel gets, Colour (CV_32FC3, B G R in 0..1) or the fixed colour Fixed gives its colour.
// The blend mode acts on the layer's colour as backdrop (W3C compositing: over a transparent
// backdrop the effect keeps its own colour); Dissolve (1) turns the weight into a random
// all-or-nothing choice per pixel. An Inside effect covers only the layer's own shape (Alpha, the
// layer's alpha, Width bytes a row), in its share of what the pixel now shows, so that what an
// earlier effect put under the layer (a drop shadow) stays as it was.
void Composite(const unsigned char *Src, unsigned char *Dest, const unsigned char *Alpha, int Width, int Height, int Stride, int Mode,
               const cv::Mat &Weight, const cv::Mat &Colour, const float *Fixed, Placement Where, unsigned Salt)
{
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *S = Src + (size_t)Y * Stride;
        unsigned char *D = Dest + (size_t)Y * Stride;
        const float *W = Weight.ptr<float>(Y);
        const float *Cl = Colour.empty() ? nullptr : Colour.ptr<float>(Y);
        for (int X = 0; X < Width; X++, S += 4, D += 4)
        {
            float K = std::min(1.0f, std::max(0.0f, W[X]));
            if (Mode == 1) K = Hash01(X, Y, Salt) < K ? 1.0f : 0.0f;
            float Ab = S[3] / 255.0f;
            if (Where == Inside) K = S[3] == 0 ? 0 : std::min(1.0f, K * Alpha[(size_t)Y * Width + X] / S[3]);
            if (K <= 0)
            {
                if (D != S) memcpy(D, S, 4);
                continue;
            }
            float Cb[3] = {S[0] / 255.0f, S[1] / 255.0f, S[2] / 255.0f}, Cs[3], Bl[3];
            for (int i = 0; i < 3; i++) Cs[i] = Cl ? Cl[X * 3 + i] : Fixed[i];
            Blend(Mode, Cb, Cs, Bl);
            if (Where == Inside)
            {
                for (int i = 0; i < 3; i++) D[i] = IM_ClampToByte(255 * (Cb[i] + K * (Bl[i] - Cb[i])));
                D[3] = S[3];
                continue;
            }
            float Mixed[3], Ao, Out[3];
            for (int i = 0; i < 3; i++) Mixed[i] = (1 - Ab) * Cs[i] + Ab * Bl[i];
            if (Where == Over)
            {
                Ao = K + Ab * (1 - K);
                for (int i = 0; i < 3; i++) Out[i] = (K * Mixed[i] + Ab * (1 - K) * Cb[i]) / Ao;
            }
            else
            {
                Ao = Ab + K * (1 - Ab);
                for (int i = 0; i < 3; i++) Out[i] = (Ab * Cb[i] + K * (1 - Ab) * Mixed[i]) / Ao;
            }
            for (int i = 0; i < 3; i++) D[i] = IM_ClampToByte(255 * Out[i]);
            D[3] = IM_ClampToByte(255 * Ao);
        }
    }
}

// The layer's alpha as 0..1 floats (Alpha is Width bytes a row, as IM_GetAlphaChannel gives it).
cv::Mat AlphaMat(const unsigned char *Alpha, int Width, int Height)
{
    cv::Mat A;
    cv::Mat(Height, Width, CV_8U, const_cast<unsigned char *>(Alpha), Width).convertTo(A, CV_32F, 1 / 255.0);
    return A;
}

// Signed distance from each pixel centre to the shape's edge (alpha >= 128): positive inside,
// negative outside; beyond the image border counts as outside.
cv::Mat SignedDistance(const unsigned char *Alpha, int Width, int Height)
{
    cv::Mat Shape = cv::Mat(Height, Width, CV_8U, const_cast<unsigned char *>(Alpha), Width) >= 128, Padded, In, Out;
    cv::copyMakeBorder(Shape, Padded, 1, 1, 1, 1, cv::BORDER_CONSTANT, 0);
    cv::distanceTransform(Padded, In, cv::DIST_L2, cv::DIST_MASK_PRECISE);
    In = In(cv::Rect(1, 1, Width, Height));
    cv::distanceTransform(255 - Shape, Out, cv::DIST_L2, cv::DIST_MASK_PRECISE);
    cv::Mat Result(Height, Width, CV_32F);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
            Result.at<float>(Y, X) = Shape.at<unsigned char>(Y, X) ? In.at<float>(Y, X) - 0.5f : 0.5f - Out.at<float>(Y, X);
    return Result;
}

// Moves M by (Dx, Dy) pixels (sub-pixel, bilinear), filling with Border.
cv::Mat Shift(const cv::Mat &M, double Dx, double Dy, float Border)
{
    cv::Mat Result, T = (cv::Mat_<double>(2, 3) << 1, 0, Dx, 0, 1, Dy);
    cv::warpAffine(M, Result, T, M.size(), cv::INTER_LINEAR, cv::BORDER_CONSTANT, cv::Scalar(Border));
    return Result;
}

// Grows M by Radius pixels (round structuring element).
void Grow(cv::Mat &M, int Radius)
{
    if (Radius > 0) cv::dilate(M, M, cv::getStructuringElement(cv::MORPH_ELLIPSE, cv::Size(2 * Radius + 1, 2 * Radius + 1)));
}

// Softens M so that an edge fades over about Size pixels.
void Soften(cv::Mat &M, double Size)
{
    if (Size > 0) cv::GaussianBlur(M, M, cv::Size(0, 0), Size / 2.0, Size / 2.0, cv::BORDER_REPLICATE);
}

// A blurred, choked (or spread) mask: Choke percent of Size grows the mask, the rest blurs it.
void ChokeAndBlur(cv::Mat &M, int Choke, int Size)
{
    Choke = std::min(100, std::max(0, Choke));
    Size = std::max(0, Size);
    int Grown = (int)std::lround(Size * Choke / 100.0);
    Grow(M, Grown);
    Soften(M, Size - Grown);
}

// The contour table maps coverage (0..255) to coverage; Noise (0..100 %) takes a random part
// away from each pixel; Opacity (0..100 %) scales the whole.
void Finish(cv::Mat &M, const unsigned char *Contour, int Noise, int Opacity, unsigned Salt)
{
    float Scale = std::min(100, std::max(0, Opacity)) / 100.0f, Amount = std::min(100, std::max(0, Noise)) / 100.0f;
    for (int Y = 0; Y < M.rows; Y++)
    {
        float *P = M.ptr<float>(Y);
        for (int X = 0; X < M.cols; X++)
        {
            float V = std::min(1.0f, std::max(0.0f, P[X]));
            if (Contour) V = Contour[(int)(V * 255 + 0.5f)] / 255.0f;
            if (Amount > 0) V *= 1 - Amount * Hash01(X, Y, Salt + 7);
            P[X] = V * Scale;
        }
    }
}

// Offset of a shadow cast by light from Angle degrees (0 = from the right, 90 = from above).
void ShadowOffset(float Angle, int Distance, double &Dx, double &Dy)
{
    double Rad = Angle * CV_PI / 180;
    Dx = -Distance * std::cos(Rad);
    Dy = Distance * std::sin(Rad);
}

bool BadStyleArgs(const unsigned char *Src, const unsigned char *Dest, const unsigned char *Alpha, int Width, int Height, int Stride)
{
    // The form always passes 32-bit pixels (Stride = Width * 4), whatever IM_Channel would guess
    // for very narrow images.
    return IM_BadArgs(Src, Dest, Width, Height, Stride) || Alpha == nullptr || Stride < Width * 4;
}

// Pads M by Margin on every side with Value, so that shifts and blurs see beyond the border.
cv::Mat Pad(const cv::Mat &M, int Margin, float Value)
{
    cv::Mat Result;
    cv::copyMakeBorder(M, Result, Margin, Margin, Margin, Margin, cv::BORDER_CONSTANT, cv::Scalar(Value));
    return Result;
}

// Colour stops of the form's gradient presets: position, B, G, R, alpha.
struct Stop { float At, B, G, R, A; };

void GradientColour(int Preset, float T, bool Smooth, float *Out, float &Alpha)
{
    static const Stop BlackWhite[] = {{0, 0, 0, 0, 1}, {1, 255, 255, 255, 1}};
    static const Stop BlackClear[] = {{0, 0, 0, 0, 1}, {1, 0, 0, 0, 0}};
    static const Stop RedGreen[] = {{0, 0, 0, 255, 1}, {1, 0, 255, 0, 1}};
    static const Stop VioletOrange[] = {{0, 89, 10, 41, 1}, {1, 0, 124, 255, 1}};
    static const Stop BlueRedYellow[] = {{0, 178, 0, 10, 1}, {0.5f, 0, 0, 255, 1}, {1, 0, 252, 255, 1}};
    static const Stop BlueYellowBlue[] = {{0, 178, 0, 10, 1}, {0.5f, 0, 252, 255, 1}, {1, 178, 0, 10, 1}};
    static const Stop Rainbow[] = {{0, 0, 0, 255, 0}, {0.1f, 0, 0, 255, 1}, {0.26f, 0, 255, 255, 1}, {0.42f, 0, 255, 0, 1},
                                   {0.58f, 255, 255, 0, 1}, {0.74f, 255, 0, 0, 1}, {0.9f, 255, 0, 255, 1}, {1, 255, 0, 255, 0}};
    static const struct { const Stop *Stops; int Count; } Presets[] = {
        {BlackWhite, 2}, {BlackClear, 2}, {RedGreen, 2}, {VioletOrange, 2}, {BlueRedYellow, 3}, {BlueYellowBlue, 3}, {Rainbow, 8}};
    if (Preset < 0 || Preset > 6) Preset = 0;
    const Stop *S = Presets[Preset].Stops;
    int N = Presets[Preset].Count, k = 0;
    T = std::min(1.0f, std::max(0.0f, T));
    while (k < N - 2 && T > S[k + 1].At) k++;
    float F = (T - S[k].At) / std::max(1e-6f, S[k + 1].At - S[k].At);
    F = std::min(1.0f, std::max(0.0f, F));
    if (Smooth) F = F * F * (3 - 2 * F);
    Out[0] = (S[k].B + F * (S[k + 1].B - S[k].B)) / 255;
    Out[1] = (S[k].G + F * (S[k + 1].G - S[k].G)) / 255;
    Out[2] = (S[k].R + F * (S[k + 1].R - S[k].R)) / 255;
    Alpha = S[k].A + F * (S[k + 1].A - S[k].A);
}

// Bounding box of the pixels the layer covers (the whole image when it covers none).
cv::Rect ShapeBox(const unsigned char *Alpha, int Width, int Height)
{
    cv::Mat Shape = cv::Mat(Height, Width, CV_8U, const_cast<unsigned char *>(Alpha), Width) > 0;
    cv::Rect Box = cv::boundingRect(Shape);
    return Box.area() > 0 ? Box : cv::Rect(0, 0, Width, Height);
}
} // namespace

// ================================= MultImageDialog ===========================================

// Blend modes of "BlendImage": Src1 is the canvas, Src2 the second image.
IM_EXPORT int IM_AddImage(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride)
{
    return TwoImages(Src1, Src2, Dest, Width, Height, Stride, [](int A, int B) { return (unsigned char)std::min(255, A + B); });
}

IM_EXPORT int IM_SubtractImage(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride)
{
    return TwoImages(Src1, Src2, Dest, Width, Height, Stride, [](int A, int B) { return (unsigned char)std::max(0, A - B); });
}

IM_EXPORT int IM_AbsDiffImage(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride)
{
    return TwoImages(Src1, Src2, Dest, Width, Height, Stride, [](int A, int B) { return (unsigned char)std::abs(A - B); });
}

// Linear light: base + 2 * blend - 255.
IM_EXPORT int IM_BlendTwoImage_LinearLight(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride)
{
    return TwoImages(Src1, Src2, Dest, Width, Height, Stride, [](int A, int B) { return (unsigned char)std::min(255, std::max(0, A + 2 * B - 255)); });
}

IM_EXPORT int IM_NormalizedCrossCorrelation(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    return NormalizedCrossCorrelation(Src1, Src2, Dest, Width, Height, Stride, Radius);
}

// Arithmetic with a factor (Mult in tenths) and an offset Add (grey levels), results saturated:
// add (A + B) * f + Add, subtract (A - B) * f + Add, multiply A * B / 255 * f + Add,
// divide A * 255 / B * f + Add (B = 0 counts as 1), scale A * f + Add.
static int AddImage_Impl(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride, int Mult, int Add)
{
    double F = Factor(Mult);
    return TwoImages(Src1, Src2, Dest, Width, Height, Stride, [=](int A, int B) { return IM_ClampToByte((A + B) * F + Add); });
}

static int SubImage_Impl(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride, int Mult, int Add)
{
    double F = Factor(Mult);
    return TwoImages(Src1, Src2, Dest, Width, Height, Stride, [=](int A, int B) { return IM_ClampToByte((A - B) * F + Add); });
}

static int MultImage_Impl(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride, int Mult, int Add)
{
    double F = Factor(Mult);
    return TwoImages(Src1, Src2, Dest, Width, Height, Stride, [=](int A, int B) { return IM_ClampToByte(A * B / 255.0 * F + Add); });
}

static int DivImage_Impl(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride, int Mult, int Add)
{
    double F = Factor(Mult);
    return TwoImages(Src1, Src2, Dest, Width, Height, Stride, [=](int A, int B) { return IM_ClampToByte(A * 255.0 / std::max(B, 1) * F + Add); });
}

static int ScaleImage_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Mult, int Add)
{
    double F = Factor(Mult);
    return TwoImages(Src, Src, Dest, Width, Height, Stride, [=](int A, int) { return IM_ClampToByte(A * F + Add); });
}

static int MaxImage_Impl(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride)
{
    return TwoImages(Src1, Src2, Dest, Width, Height, Stride, [](int A, int B) { return (unsigned char)std::max(A, B); });
}

static int MinImage_Impl(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride)
{
    return TwoImages(Src1, Src2, Dest, Width, Height, Stride, [](int A, int B) { return (unsigned char)std::min(A, B); });
}

#define IM_TWO_PARAMS (unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride, int Mult, int Add)
#define IM_TWO_ARGS (Src1, Src2, Dest, Width, Height, Stride, Mult, Add)
#define IM_ArithVariants(Export, Impl)                                     \
    IM_EXPORT int Export##_PureC IM_TWO_PARAMS { return Impl IM_TWO_ARGS; } \
    IM_EXPORT int Export##_SSE IM_TWO_PARAMS { return Impl IM_TWO_ARGS; }   \
    IM_EXPORT int Export##_AVX IM_TWO_PARAMS { return Impl IM_TWO_ARGS; }

IM_ArithVariants(IM_Arithmetic_Add_Image, AddImage_Impl)
IM_ArithVariants(IM_Arithmetic_Sub_Image, SubImage_Impl)
IM_ArithVariants(IM_Arithmetic_Mult_Image, MultImage_Impl)
IM_ArithVariants(IM_Arithmetic_Div_Image, DivImage_Impl)

#define IM_Arithmetic_Scale_Image_Impl ScaleImage_Impl
IM_VARIANTS3(int, IM_Arithmetic_Scale_Image, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Mult, int Add),
             (Src, Dest, Width, Height, Stride, Mult, Add))
#define IM_Arithmetic_Max_Image_Impl MaxImage_Impl
IM_VARIANTS3(int, IM_Arithmetic_Max_Image, (unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride),
             (Src1, Src2, Dest, Width, Height, Stride))
#define IM_Arithmetic_Min_Image_Impl MinImage_Impl
IM_VARIANTS3(int, IM_Arithmetic_Min_Image, (unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride),
             (Src1, Src2, Dest, Width, Height, Stride))
#define IM_Arithmetic_AbsDiff_Image_Impl IM_AbsDiffImage
IM_VARIANTS3(int, IM_Arithmetic_AbsDiff_Image, (unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride),
             (Src1, Src2, Dest, Width, Height, Stride))

// ============================== ImageReconstructionDialog =====================================

// Reconstruction by dilation of Marker under the image Src (the marker is clipped to Src first).
IM_EXPORT int IM_ReConstruct(unsigned char *Src, unsigned char *Marker, unsigned char *Dest, int Width, int Height, int Stride, int Connectivity)
{
    if (Marker == nullptr) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Marker, Dest, Width, Height, Stride, [&](const Plane &Mask, const Plane &Mark) {
        Plane J = Mark;
        ReconstructByDilation(J, Mask, Width, Height, Connectivity);
        return J;
    });
}

// Imposed minima: the nonzero pixels of Marker become the only regional minima (value 0) and
// the rest of Src is filled up, by reconstruction by erosion, just enough to leave no other.
IM_EXPORT int IM_ImposeMin(unsigned char *Src, unsigned char *Marker, unsigned char *Dest, int Width, int Height, int Stride, int Connectivity)
{
    if (Marker == nullptr) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Marker, Dest, Width, Height, Stride, [&](const Plane &F, const Plane &Mark) {
        Plane Fm(F.size()), G(F.size());
        for (size_t i = 0; i < F.size(); i++)
        {
            Fm[i] = Mark[i] ? 0 : 255;
            G[i] = std::min(std::min(F[i] + 1, 255), Fm[i]);
        }
        ReconstructByErosion(Fm, G, Width, Height, Connectivity);
        return Fm;
    });
}

// H-maxima: every peak lowered by H (reconstruction of Src - H under Src).
IM_EXPORT int IM_HMax(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int H, int Connectivity)
{
    if (H < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, nullptr, Dest, Width, Height, Stride, [&](const Plane &F, const Plane &) { return HMax(F, H, Width, Height, Connectivity); });
}

// H-minima: every valley raised by H.
IM_EXPORT int IM_HMin(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int H, int Connectivity)
{
    if (H < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, nullptr, Dest, Width, Height, Stride, [&](const Plane &F, const Plane &) { return HMin(F, H, Width, Height, Connectivity); });
}

// Extended maxima: 255 on the regional maxima of the H-maxima transform (peaks higher than H).
IM_EXPORT int IM_ExtendedMax(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int H, int Connectivity)
{
    if (H < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, nullptr, Dest, Width, Height, Stride,
                        [&](const Plane &F, const Plane &) { return RegionalMax(HMax(F, H, Width, Height, Connectivity), Width, Height, Connectivity); });
}

// Extended minima: 255 on the regional minima of the H-minima transform (valleys deeper than H).
IM_EXPORT int IM_ExtendedMin(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int H, int Connectivity)
{
    if (H < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, nullptr, Dest, Width, Height, Stride,
                        [&](const Plane &F, const Plane &) { return RegionalMax(Negate(HMin(F, H, Width, Height, Connectivity)), Width, Height, Connectivity); });
}

// ==================================== FrmLayerStyle ===========================================

// Contour presets of the form's lists (线性 锥形 锥形-反转 内凹-深 内凹-浅 高斯 半圆 环形) as a
// 256-entry table from coverage in to coverage out.
IM_EXPORT void IM_GetCurveTable(int Contour, unsigned char *Table)
{
    if (Table == nullptr) return;
    for (int i = 0; i < 256; i++)
    {
        double T = i / 255.0, V;
        switch (Contour)
        {
        case 1: V = 1 - std::fabs(2 * T - 1); break;                          // cone
        case 2: V = std::fabs(2 * T - 1); break;                              // cone, inverted
        case 3: V = 1 - std::sqrt(std::max(0.0, 1 - T * T)); break;           // cove, deep
        case 4: V = T * T; break;                                             // cove, shallow
        case 5: V = 0.5 - 0.5 * std::cos(CV_PI * T); break;                   // gaussian
        case 6: V = std::sqrt(std::max(0.0, 1 - (2 * T - 1) * (2 * T - 1))); break; // half round
        case 7: V = 0.5 - 0.5 * std::cos(4 * CV_PI * T); break;               // ring
        default: V = T;                                                       // linear
        }
        Table[i] = IM_ClampToByte(V * 255);
    }
}

// The 4th channel of a 32-bit image into Dest (Width bytes a row); 255 for images without one.
IM_EXPORT int IM_GetAlphaChannel(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = Stride >= Width * 4 ? 4 : IM_Channel(Width, Stride);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
            Dest[(size_t)Y * Width + X] = Channel == 4 ? Src[(size_t)Y * Stride + X * 4 + 3] : 255;
    return IM_STATUS_OK;
}

// Stroke of Size pixels along the shape's edge: Position 0 outside, 1 inside, 2 centred on it;
// inside, Edge 1 paints the interior beyond Size instead of the ring at the edge. Soften blurs
// it, the contour maps its coverage, Noise thins it, in Opacity percent of the colour.
IM_EXPORT int IM_Stroke(unsigned char *Src, unsigned char *Dest, unsigned char *Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity,
                        int Color_B, int Color_G, int Color_R, int Size, int Position, int Soften_, int Edge, int Noise, unsigned char *Contour)
{
    if (BadStyleArgs(Src, Dest, Alpha, Width, Height, Stride) || Size < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Sd = SignedDistance(Alpha, Width, Height), M(Height, Width, CV_32F);
    float Lo, Hi;
    if (Position == 1 && Edge == 1) Lo = (float)Size, Hi = 1e9f;
    else if (Position == 1) Lo = 0, Hi = (float)Size;
    else if (Position == 2) Lo = -Size / 2.0f, Hi = Size / 2.0f;
    else Lo = -(float)Size, Hi = 0;
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            float D = Sd.at<float>(Y, X);
            M.at<float>(Y, X) = std::min(1.0f, std::max(0.0f, D - Lo + 0.5f)) * std::min(1.0f, std::max(0.0f, Hi - D + 0.5f));
        }
    Soften(M, Soften_);
    Finish(M, Contour, Noise, Opacity, 11);
    float Colour[3] = {Color_B / 255.0f, Color_G / 255.0f, Color_R / 255.0f};
    Composite(Src, Dest, Alpha, Width, Height, Stride, BlendOp, M, cv::Mat(), Colour, Over, 1);
    return IM_STATUS_OK;
}

// Drop shadow: the layer's alpha moved Distance pixels away from the light (Angle degrees),
// spread by Choke percent of Size and blurred over the rest, under the layer.
IM_EXPORT int IM_DropShadow(unsigned char *Src, unsigned char *Dest, unsigned char *Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity,
                            int Color_B, int Color_G, int Color_R, float Angle, int Distance, int Choke, int Size, int Noise, unsigned char *Contour)
{
    if (BadStyleArgs(Src, Dest, Alpha, Width, Height, Stride) || Size < 0 || Distance < 0) return IM_STATUS_InvalidParameter;
    int Margin = Distance + 2 * Size + 2;
    double Dx, Dy;
    ShadowOffset(Angle, Distance, Dx, Dy);
    cv::Mat M = Shift(Pad(AlphaMat(Alpha, Width, Height), Margin, 0), Dx, Dy, 0);
    ChokeAndBlur(M, Choke, Size);
    M = M(cv::Rect(Margin, Margin, Width, Height)).clone();
    Finish(M, Contour, Noise, Opacity, 21);
    float Colour[3] = {Color_B / 255.0f, Color_G / 255.0f, Color_R / 255.0f};
    Composite(Src, Dest, Alpha, Width, Height, Stride, BlendOp, M, cv::Mat(), Colour, Under, 2);
    return IM_STATUS_OK;
}

// Inner shadow: what lies outside the shape (and the image) moved Distance pixels away from the
// light, choked and blurred, painted inside the shape.
IM_EXPORT int IM_InnerShadow(unsigned char *Src, unsigned char *Dest, unsigned char *Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity,
                             int Color_B, int Color_G, int Color_R, float Angle, int Distance, int Choke, int Size, int Noise, unsigned char *Contour)
{
    if (BadStyleArgs(Src, Dest, Alpha, Width, Height, Stride) || Size < 0 || Distance < 0) return IM_STATUS_InvalidParameter;
    int Margin = Distance + 2 * Size + 2;
    double Dx, Dy;
    ShadowOffset(Angle, Distance, Dx, Dy);
    cv::Mat Outside = 1.0 - AlphaMat(Alpha, Width, Height);
    cv::Mat M = Shift(Pad(Outside, Margin, 1), Dx, Dy, 1);
    ChokeAndBlur(M, Choke, Size);
    M = M(cv::Rect(Margin, Margin, Width, Height)).clone();
    Finish(M, Contour, Noise, Opacity, 31);
    float Colour[3] = {Color_B / 255.0f, Color_G / 255.0f, Color_R / 255.0f};
    Composite(Src, Dest, Alpha, Width, Height, Stride, BlendOp, M, cv::Mat(), Colour, Inside, 3);
    return IM_STATUS_OK;
}

// Gloss (satin): the blurred shape against itself moved Distance pixels both ways along Angle;
// where the two differ the colour shows, through the contour, inverted on request.
IM_EXPORT int IM_Gloss(unsigned char *Src, unsigned char *Dest, unsigned char *Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity,
                       int Color_B, int Color_G, int Color_R, float Angle, int Distance, int Size, int Invert, unsigned char *Contour)
{
    if (BadStyleArgs(Src, Dest, Alpha, Width, Height, Stride) || Size < 0 || Distance < 0) return IM_STATUS_InvalidParameter;
    int Margin = Distance + 2 * Size + 2;
    double Rad = Angle * CV_PI / 180, Dx = Distance * std::cos(Rad), Dy = -Distance * std::sin(Rad);
    cv::Mat A = Pad(AlphaMat(Alpha, Width, Height), Margin, 0);
    Soften(A, Size);
    cv::Mat M;
    cv::absdiff(Shift(A, Dx, Dy, 0), Shift(A, -Dx, -Dy, 0), M);
    M = M(cv::Rect(Margin, Margin, Width, Height)).clone();
    Finish(M, Contour, 0, 100, 41);
    if (Invert) M = 1.0 - M;
    M *= std::min(100, std::max(0, Opacity)) / 100.0;
    float Colour[3] = {Color_B / 255.0f, Color_G / 255.0f, Color_R / 255.0f};
    Composite(Src, Dest, Alpha, Width, Height, Stride, BlendOp, M, cv::Mat(), Colour, Inside, 4);
    return IM_STATUS_OK;
}

// Colour overlay: the colour, in Opacity percent, over every pixel of the layer.
IM_EXPORT int IM_FillWithColor(unsigned char *Src, unsigned char *Dest, unsigned char *Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity,
                               int Color_B, int Color_G, int Color_R)
{
    if (BadStyleArgs(Src, Dest, Alpha, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    cv::Mat M(Height, Width, CV_32F, cv::Scalar(std::min(100, std::max(0, Opacity)) / 100.0));
    float Colour[3] = {Color_B / 255.0f, Color_G / 255.0f, Color_R / 255.0f};
    Composite(Src, Dest, Alpha, Width, Height, Stride, BlendOp, M, cv::Mat(), Colour, Inside, 5);
    return IM_STATUS_OK;
}

// Gradient overlay over the layer's bounding box: GradientStyle 0 linear, 1 radial, 2 angle,
// 3 reflected; Angle in degrees (90: the first colour at the bottom), Zoom percent of the box;
// Color picks the preset; Soften eases between colour stops, Dither adds sub-level noise.
IM_EXPORT int IM_FillWithGradient(unsigned char *Src, unsigned char *Dest, unsigned char *Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity,
                                  float Angle, int Zoom, int Invert, int Dither, int Soften_, int GradientStyle, int Color)
{
    if (BadStyleArgs(Src, Dest, Alpha, Width, Height, Stride) || Zoom <= 0) return IM_STATUS_InvalidParameter;
    cv::Rect Box = ShapeBox(Alpha, Width, Height);
    double Cx = Box.x + Box.width / 2.0 - 0.5, Cy = Box.y + Box.height / 2.0 - 0.5, Rad = Angle * CV_PI / 180;
    double Ux = std::cos(Rad), Uy = -std::sin(Rad), Scale = Zoom / 100.0;
    double HalfLength = std::max(0.5, (std::fabs(Box.width * Ux) + std::fabs(Box.height * Uy)) / 2 * Scale);
    double Radius = std::max(0.5, std::hypot(Box.width, Box.height) / 2 * Scale);
    float Fraction = std::min(100, std::max(0, Opacity)) / 100.0f;
    cv::Mat M(Height, Width, CV_32F), Colour(Height, Width, CV_32FC3);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            double Px = X - Cx, Py = Y - Cy, Along = Px * Ux + Py * Uy, T;
            switch (GradientStyle)
            {
            case 1: T = std::hypot(Px, Py) / Radius; break;
            case 2: T = std::fmod(std::atan2(-Py, Px) - Rad + 4 * CV_PI, 2 * CV_PI) / (2 * CV_PI); break;
            case 3: T = std::fabs(Along) / HalfLength; break;
            default: T = 0.5 + Along / (2 * HalfLength);
            }
            if (Invert) T = 1 - T;
            float *C = &Colour.at<cv::Vec3f>(Y, X)[0], A;
            GradientColour(Color, (float)T, Soften_ != 0, C, A);
            if (Dither)
                for (int i = 0; i < 3; i++) C[i] += (Hash01(X, Y, 51 + i) - 0.5f) / 255;
            M.at<float>(Y, X) = A * Fraction;
        }
    Composite(Src, Dest, Alpha, Width, Height, Stride, BlendOp, M, Colour, nullptr, Inside, 6);
    return IM_STATUS_OK;
}

// Pattern overlay: the pattern (PatternS bytes a row, 24 or 32 bits; its alpha counts) tiled from
// the image's top-left corner at Zoom percent, over the layer.
IM_EXPORT int IM_FillWithPattern(unsigned char *Src, unsigned char *Dest, unsigned char *Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity,
                                 unsigned char *Pattern, int PatternW, int PatternH, int PatternS, int Zoom)
{
    if (BadStyleArgs(Src, Dest, Alpha, Width, Height, Stride) || IM_BadArgs(Pattern, Pattern, PatternW, PatternH, PatternS) || Zoom <= 0)
        return IM_STATUS_InvalidParameter;
    int Pc = PatternS >= PatternW * 4 ? 4 : PatternS >= PatternW * 3 ? 3 : 1; // the form locks it as 32-bit
    float Fraction = std::min(100, std::max(0, Opacity)) / 100.0f;
    double Step = 100.0 / Zoom;
    cv::Mat M(Height, Width, CV_32F), Colour(Height, Width, CV_32FC3);
    auto Sample = [&](int U, int V, int C) {
        U = ((U % PatternW) + PatternW) % PatternW;
        V = ((V % PatternH) + PatternH) % PatternH;
        const unsigned char *P = Pattern + (size_t)V * PatternS + (size_t)U * Pc;
        return (Pc == 1 ? P[0] : C == 3 ? (Pc == 4 ? P[3] : 255) : P[C]) / 255.0f;
    };
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            double U = (X + 0.5) * Step - 0.5, V = (Y + 0.5) * Step - 0.5;
            int U0 = (int)std::floor(U), V0 = (int)std::floor(V);
            float Fu = (float)(U - U0), Fv = (float)(V - V0), Values[4];
            for (int C = 0; C < 4; C++)
                Values[C] = (1 - Fv) * ((1 - Fu) * Sample(U0, V0, C) + Fu * Sample(U0 + 1, V0, C)) +
                            Fv * ((1 - Fu) * Sample(U0, V0 + 1, C) + Fu * Sample(U0 + 1, V0 + 1, C));
            cv::Vec3f &Out = Colour.at<cv::Vec3f>(Y, X);
            Out = cv::Vec3f(Values[0], Values[1], Values[2]);
            M.at<float>(Y, X) = Values[3] * Fraction;
        }
    Composite(Src, Dest, Alpha, Width, Height, Stride, BlendOp, M, Colour, nullptr, Inside, 7);
    return IM_STATUS_OK;
}

// Inner bevel: a height map rising over BevelHeight pixels from the shape's edge (softened by
// SoftenSize), its slope scaled by Depth percent, lit from LightAngle at LightElevation degrees;
// faces turned to the light get the highlight colour, faces turned away the shadow colour, each
// with its own blend mode and opacity.
IM_EXPORT int IM_BevelAndEmboss(unsigned char *Src, unsigned char *Dest, unsigned char *Alpha, int Width, int Height, int Stride, int BevelHeight,
                                int SoftenSize, float LightAngle, float LightElevation, int Depth, int BM_HighLight, int Opacity_HighLight,
                                int HightLightB, int HightLightG, int HightLightR, int BM_Shadow, int Opacity_Shadow, int ShadowB, int ShadowG,
                                int ShadowR)
{
    if (BadStyleArgs(Src, Dest, Alpha, Width, Height, Stride) || BevelHeight < 1 || SoftenSize < 0 || Depth < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Sd = SignedDistance(Alpha, Width, Height), Relief, Gx, Gy;
    cv::min(cv::max(Sd, 0.0), (double)BevelHeight, Relief);
    Soften(Relief, SoftenSize);
    cv::Sobel(Relief, Gx, CV_32F, 1, 0, 3, 1 / 8.0, 0, cv::BORDER_REPLICATE);
    cv::Sobel(Relief, Gy, CV_32F, 0, 1, 3, 1 / 8.0, 0, cv::BORDER_REPLICATE);
    double Az = LightAngle * CV_PI / 180, El = std::min(90.0f, std::max(0.0f, LightElevation)) * CV_PI / 180;
    double Lx = std::cos(El) * std::cos(Az), Ly = -std::cos(El) * std::sin(Az), Lz = std::sin(El), Flat = Lz, K = Depth / 100.0;
    cv::Mat Light(Height, Width, CV_32F), Dark(Height, Width, CV_32F);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            double Nx = -K * Gx.at<float>(Y, X), Ny = -K * Gy.at<float>(Y, X), Len = std::sqrt(Nx * Nx + Ny * Ny + 1);
            double Shade = (Nx * Lx + Ny * Ly + Lz) / Len;
            double Up = Shade > Flat && Flat < 1 ? (Shade - Flat) / (1 - Flat) : 0;
            double Down = Shade < Flat ? (Flat > 1e-3 ? (Flat - Shade) / Flat : -Shade) : 0;
            Light.at<float>(Y, X) = (float)std::min(1.0, Up) * std::min(100, std::max(0, Opacity_HighLight)) / 100.0f;
            Dark.at<float>(Y, X) = (float)std::min(1.0, Down) * std::min(100, std::max(0, Opacity_Shadow)) / 100.0f;
        }
    float High[3] = {HightLightB / 255.0f, HightLightG / 255.0f, HightLightR / 255.0f}, Low[3] = {ShadowB / 255.0f, ShadowG / 255.0f, ShadowR / 255.0f};
    Composite(Src, Dest, Alpha, Width, Height, Stride, BM_HighLight, Light, cv::Mat(), High, Inside, 8);
    Composite(Dest, Dest, Alpha, Width, Height, Stride, BM_Shadow, Dark, cv::Mat(), Low, Inside, 9);
    return IM_STATUS_OK;
}
