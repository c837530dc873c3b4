// Part of the stand-in for ImageMaster.dll, the native image library that can't be had: the
// filters and measures GuidedFilterDialog runs, one per caption (导向滤波, 中间值, 运动模糊, 缩放模糊,
// 智能模糊, TV去噪, 蒙尘和划痕, 小波去噪, 中值锐化, 边缘强调, MUSICA增强, 照亮图像, 去雾, 移除异常值,
// 影印, Range, 图像熵, 二值化, 主成分, Lee均方差滤波, Drago色调映射, 高光去除, 美颜, ACE).
// Every export reads a copy of Src, so Src and Dest may be the same buffer; the 4th channel
// (alpha) is kept from Src.
#include "ImageMaster.h"
#include <vector>
#include <new>

// Name_SSE and Name_AVX as one implementation (Name##_Impl), for names without a _PureC caller.
#define IM_VARIANTS2(Ret, Name, Params, Args)                      \
    IM_EXPORT Ret Name##_SSE Params { return Name##_Impl Args; } \
    IM_EXPORT Ret Name##_AVX Params { return Name##_Impl Args; }

namespace
{
// Runs Fn, turning OpenCV's and the allocator's exceptions into a status.
template <class F> int Guard(F Fn)
{
    try
    {
        return Fn();
    }
    catch (const std::bad_alloc &)
    {
        return IM_STATUS_OutOfMemory;
    }
    catch (...)
    {
        return IM_STATUS_NotSupported;
    }
}

// A copy of the caller's pixels (1, 3 or 4 channels).
cv::Mat Load(const unsigned char *Src, int Width, int Height, int Stride)
{
    return IM_Wrap(Src, Width, Height, Stride).clone();
}

// Stores Out (same type as In) into Dest, alpha taken from In.
void StoreKeepAlpha(cv::Mat Out, const cv::Mat &In, unsigned char *Dest, int Stride)
{
    if (In.channels() == 4)
    {
        int FromTo[] = {3, 3};
        cv::mixChannels(&In, 1, &Out, 1, FromTo, 1);
    }
    IM_Store(Out, Dest, Stride);
}

// Applies Fn (8-bit plane -> 8-bit plane of the same size) to each colour plane.
template <class F> int PerPlane(const unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, F Fn)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride);
        std::vector<cv::Mat> Planes;
        cv::split(In, Planes);
        int Colour = In.channels() == 4 ? 3 : In.channels();
        for (int C = 0; C < Colour; C++) Planes[C] = Fn(Planes[C]);
        cv::Mat Out;
        cv::merge(Planes, Out);
        IM_Store(Out, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}

// Luminance of a 1, 3 or 4 channel 8-bit image.
cv::Mat Luma(const cv::Mat &In)
{
    cv::Mat Gray;
    if (In.channels() == 1) Gray = In.clone();
    else cv::cvtColor(In, Gray, In.channels() == 3 ? cv::COLOR_BGR2GRAY : cv::COLOR_BGRA2GRAY);
    return Gray;
}

// Writes an 8-bit gray plane into every colour channel of Dest, alpha kept from In.
void StoreGray(const cv::Mat &Gray, const cv::Mat &In, unsigned char *Dest, int Stride)
{
    std::vector<cv::Mat> Planes(In.channels(), Gray);
    cv::Mat Out;
    cv::merge(Planes, Out);
    StoreKeepAlpha(Out, In, Dest, Stride);
}

cv::Mat ToFloat(const cv::Mat &M, double Scale = 1.0)
{
    cv::Mat F;
    M.convertTo(F, CV_32F, Scale);
    return F;
}

cv::Mat ToByte(const cv::Mat &F, double Scale = 1.0)
{
    cv::Mat B;
    F.convertTo(B, CV_8U, Scale); // rounds and saturates
    return B;
}

// Mean over the (2R+1) x (2R+1) square around each pixel, edges replicated.
cv::Mat BoxMean(const cv::Mat &M, int R)
{
    cv::Mat Out;
    cv::blur(M, Out, cv::Size(2 * R + 1, 2 * R + 1), cv::Point(-1, -1), cv::BORDER_REPLICATE);
    return Out;
}

// Gaussian blur of standard deviation Sigma as three box blurs (cost independent of Sigma).
cv::Mat FastGauss(const cv::Mat &M, double Sigma)
{
    int R = std::max(0, (int)std::lround((std::sqrt(4.0 * Sigma * Sigma + 1.0) - 1.0) / 2.0));
    cv::Mat Out = M;
    for (int I = 0; I < 3 && R > 0; I++) Out = BoxMean(Out, R);
    return Out.data == M.data ? M.clone() : Out;
}

// Guided filter (He et al.) of P guided by I, both CV_32F; with Scale < 1 the coefficients are
// computed on images shrunk by Scale and enlarged back (fast guided filter).
cv::Mat GuidedFilter(const cv::Mat &I, const cv::Mat &P, int R, double Eps, double Scale = 1.0)
{
    cv::Mat Is = I, Ps = P;
    int Rs = R;
    if (Scale < 1.0)
    {
        cv::Size Small(std::max(1, (int)std::lround(I.cols * Scale)), std::max(1, (int)std::lround(I.rows * Scale)));
        cv::resize(I, Is, Small, 0, 0, cv::INTER_AREA);
        cv::resize(P, Ps, Small, 0, 0, cv::INTER_AREA);
        Rs = std::max(1, (int)std::lround(R * Scale));
    }
    cv::Mat MeanI = BoxMean(Is, Rs), MeanP = BoxMean(Ps, Rs);
    cv::Mat CovIP = BoxMean(Is.mul(Ps), Rs) - MeanI.mul(MeanP);
    cv::Mat VarI = BoxMean(Is.mul(Is), Rs) - MeanI.mul(MeanI);
    cv::Mat A = CovIP / (VarI + Eps);
    cv::Mat B = MeanP - A.mul(MeanI);
    cv::Mat MeanA = BoxMean(A, Rs), MeanB = BoxMean(B, Rs);
    if (Scale < 1.0)
    {
        cv::resize(MeanA, MeanA, I.size(), 0, 0, cv::INTER_LINEAR);
        cv::resize(MeanB, MeanB, I.size(), 0, 0, cv::INTER_LINEAR);
    }
    return MeanA.mul(I) + MeanB;
}

// ---- sliding-window histograms (Huang): the window moves one pixel right per step ----

// Half widths of the window's rows, from -R to R: a square, or a disc of radius R.
std::vector<int> SquareRows(int R) { return std::vector<int>(2 * R + 1, R); }

std::vector<int> DiscRows(int R)
{
    std::vector<int> Half(2 * R + 1);
    for (int D = -R; D <= R; D++) Half[D + R] = (int)std::sqrt((double)R * R + 1 - (double)D * D);
    return Half;
}

// Counts with a 16-bin coarse level for fast rank queries, and the running sum.
struct RankHist
{
    int N[256], Coarse[16], Count;
    long long Sum;
    void Clear()
    {
        std::memset(N, 0, sizeof N);
        std::memset(Coarse, 0, sizeof Coarse);
        Count = 0;
        Sum = 0;
    }
    void Add(int V)
    {
        N[V]++;
        Coarse[V >> 4]++;
        Count++;
        Sum += V;
    }
    void Remove(int V)
    {
        N[V]--;
        Coarse[V >> 4]--;
        Count--;
        Sum -= V;
    }
    // The K-th smallest value (K from 0).
    int Rank(int K) const
    {
        int C = 0, B = 0;
        while (C + Coarse[B] <= K) C += Coarse[B++];
        int V = B << 4;
        while (C + N[V] <= K) C += N[V++];
        return V;
    }
    // Percent 50 is the median, 0 the minimum, 100 the maximum.
    int Percentile(int Percent) const { return Rank((int)((Count - 1) * Percent / 100.0 + 0.5)); }
    double Mean() const { return (double)Sum / Count; }
};

// Counts with the running sum of n*log2(n), so the entropy costs O(1) per pixel.
struct EntropyHist
{
    int N[256], Count;
    double S;
    const std::vector<double> *NLogN;
    void Clear()
    {
        std::memset(N, 0, sizeof N);
        Count = 0;
        S = 0;
    }
    void Add(int V)
    {
        S += (*NLogN)[N[V] + 1] - (*NLogN)[N[V]];
        N[V]++;
        Count++;
    }
    void Remove(int V)
    {
        S += (*NLogN)[N[V] - 1] - (*NLogN)[N[V]];
        N[V]--;
        Count--;
    }
    double Entropy() const { return std::max(0.0, std::log2((double)Count) - S / Count); }
};

// Calls Fn(X, Y, Hist) for every pixel of the 8-bit plane with the histogram of the window whose
// row half widths Half gives; pixels outside the plane repeat the nearest edge pixel.
template <class Hist, class Visit> void SlideWindow(const cv::Mat &Plane, const std::vector<int> &Half, Hist &H, Visit Fn)
{
    int W = Plane.cols, Ht = Plane.rows, R = (int)Half.size() / 2;
    std::vector<const unsigned char *> Rows(Half.size());
    auto Cx = [W](int X) { return X < 0 ? 0 : X >= W ? W - 1 : X; };
    for (int Y = 0; Y < Ht; Y++)
    {
        for (int D = -R; D <= R; D++) Rows[D + R] = Plane.ptr<unsigned char>(std::clamp(Y + D, 0, Ht - 1));
        H.Clear();
        for (size_t I = 0; I < Half.size(); I++)
            for (int X = -Half[I]; X <= Half[I]; X++) H.Add(Rows[I][Cx(X)]);
        for (int X = 0; X < W; X++)
        {
            Fn(X, Y, H);
            if (X + 1 == W) break;
            for (size_t I = 0; I < Half.size(); I++)
            {
                H.Remove(Rows[I][Cx(X - Half[I])]);
                H.Add(Rows[I][Cx(X + Half[I] + 1)]);
            }
        }
    }
}

// Percentile of the window whose row half widths Half gives: Percent 50 is the median.
cv::Mat PercentilePlane(const cv::Mat &Plane, const std::vector<int> &Half, int Percent)
{
    cv::Mat Out(Plane.size(), CV_8UC1);
    int R = (int)Half.size() / 2;
    if (Percent == 50 && R > 0 && Half == SquareRows(R)) // OpenCV's constant-time median, edges replicated too
    {
        cv::medianBlur(Plane, Out, 2 * R + 1);
        return Out;
    }
    RankHist H;
    SlideWindow(Plane, Half, H, [&](int X, int Y, const RankHist &Hs) { Out.at<unsigned char>(Y, X) = (unsigned char)Hs.Percentile(Percent); });
    return Out;
}

// ---- multiscale decompositions ----

// One à trous level: the B3-spline [1 4 6 4 1]/16 with holes of Step pixels, edges replicated.
cv::Mat ATrousSmooth(const cv::Mat &F, int Step)
{
    static const float K[5] = {1 / 16.f, 4 / 16.f, 6 / 16.f, 4 / 16.f, 1 / 16.f};
    int W = F.cols, H = F.rows;
    cv::Mat Tmp(F.size(), CV_32F), Out(F.size(), CV_32F);
    for (int Y = 0; Y < H; Y++)
    {
        const float *S = F.ptr<float>(Y);
        float *D = Tmp.ptr<float>(Y);
        for (int X = 0; X < W; X++)
        {
            float Sum = 0;
            for (int I = -2; I <= 2; I++) Sum += K[I + 2] * S[std::clamp(X + I * Step, 0, W - 1)];
            D[X] = Sum;
        }
    }
    for (int Y = 0; Y < H; Y++)
    {
        float *D = Out.ptr<float>(Y);
        const float *Rows[5];
        for (int I = -2; I <= 2; I++) Rows[I + 2] = Tmp.ptr<float>(std::clamp(Y + I * Step, 0, H - 1));
        for (int X = 0; X < W; X++)
        {
            float Sum = 0;
            for (int I = 0; I < 5; I++) Sum += K[I] * Rows[I][X];
            D[X] = Sum;
        }
    }
    return Out;
}

// Median of |M| (M CV_32F).
double MedianAbs(const cv::Mat &M)
{
    std::vector<float> V;
    V.reserve(M.total());
    for (int Y = 0; Y < M.rows; Y++)
    {
        const float *P = M.ptr<float>(Y);
        for (int X = 0; X < M.cols; X++) V.push_back(std::fabs(P[X]));
    }
    if (V.empty()) return 0;
    std::nth_element(V.begin(), V.begin() + V.size() / 2, V.end());
    return V[V.size() / 2];
}

// Soft (shrink towards 0 by T) or hard (zero below T) thresholding, in place.
void Shrink(cv::Mat &M, float T, bool Soft)
{
    for (int Y = 0; Y < M.rows; Y++)
    {
        float *P = M.ptr<float>(Y);
        for (int X = 0; X < M.cols; X++)
        {
            float A = std::fabs(P[X]);
            if (A <= T) P[X] = 0;
            else if (Soft) P[X] = P[X] > 0 ? A - T : T - A;
        }
    }
}

// Laplacian pyramid of F (CV_32F) with at most Levels detail levels; Bands holds the details
// then the coarse residual last.
std::vector<cv::Mat> LaplacianPyramid(const cv::Mat &F, int Levels)
{
    std::vector<cv::Mat> Bands;
    cv::Mat G = F;
    for (int L = 0; L < Levels && std::min(G.cols, G.rows) >= 4; L++)
    {
        cv::Mat Down, Up;
        cv::pyrDown(G, Down, cv::Size((G.cols + 1) / 2, (G.rows + 1) / 2), cv::BORDER_REPLICATE);
        cv::pyrUp(Down, Up, G.size());
        Bands.push_back(G - Up);
        G = Down;
    }
    Bands.push_back(G);
    return Bands;
}

cv::Mat CollapsePyramid(const std::vector<cv::Mat> &Bands)
{
    cv::Mat G = Bands.back();
    for (int L = (int)Bands.size() - 2; L >= 0; L--)
    {
        cv::Mat Up;
        cv::pyrUp(G, Up, Bands[L].size());
        G = Up + Bands[L];
    }
    return G;
}

// Standard deviation of each Laplacian level for white noise of deviation 1 (measured once).
const std::vector<double> &PyramidNoiseGains()
{
    static const std::vector<double> Gains = [] {
        cv::Mat Noise(512, 512, CV_32F);
        cv::RNG Rng(12345);
        Rng.fill(Noise, cv::RNG::NORMAL, 0, 1);
        std::vector<cv::Mat> Bands = LaplacianPyramid(Noise, 12);
        std::vector<double> G;
        for (size_t L = 0; L + 1 < Bands.size(); L++)
        {
            cv::Scalar Mean, Dev;
            cv::meanStdDev(Bands[L], Mean, Dev);
            G.push_back(Dev[0]);
        }
        return G;
    }();
    return Gains;
}

unsigned char ColourChannel(int Colour, int Index) // Index 0 = B, 1 = G, 2 = R of 0x00RRGGBB
{
    return (unsigned char)((Colour >> (8 * Index)) & 255);
}
} // namespace

// ======================= 导向滤波 =======================
// Self-guided filter (the image is its own guide), per channel, on [0,1] intensities with
// regularisation eps. Ratio (the dialog's 下取样 10..100) is the percentage of the image size the
// coefficients are computed at (fast guided filter); 100 is the exact filter.
IM_EXPORT int IM_SelfGuidedFilter_SSE(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Ratio, float eps)
{
    if (Radius < 1 || Ratio < 1 || eps <= 0) return IM_STATUS_InvalidParameter;
    double Scale = std::min(100, Ratio) / 100.0;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat F = ToFloat(P, 1 / 255.0);
        return ToByte(GuidedFilter(F, F, Radius, eps, Scale), 255.0);
    });
}

// ======================= 中间值 =======================
// Percentile filter over the (2 Radius + 1)^2 square: Percent 50 is the median, lower values
// lean to the minimum, higher to the maximum.
static int IM_MedianBlur_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Percent)
{
    if (Radius < 0 || Percent < 0 || Percent > 100) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) { return PercentilePlane(P, SquareRows(Radius), Percent); });
}
IM_VARIANTS3(int, IM_MedianBlur, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Percent), (Src, Dest, Width, Height, Stride, Radius, Percent))

// Separable approximation: the same percentile along each row, then along each column.
IM_EXPORT int IM_MedianBlur_Separate(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Percent)
{
    if (Radius < 0 || Percent < 0 || Percent > 100) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        std::vector<int> Row(1, Radius);
        cv::Mat H = PercentilePlane(P, Row, Percent), T;
        cv::transpose(H, T);
        cv::Mat V = PercentilePlane(T, Row, Percent), Out;
        cv::transpose(V, Out);
        return Out;
    });
}

// ======================= 运动模糊 =======================
// Average along a line of Length pixels centred on each pixel, at Angle degrees counter-clockwise
// from the horizontal.
IM_EXPORT int IM_MotionBlur(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Length, int Angle)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Length < 1) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride);
        int Half = (Length + 1) / 2, Size = 2 * Half + 1;
        cv::Mat Kernel = cv::Mat::zeros(Size, Size, CV_32F);
        double Rad = Angle * CV_PI / 180, Cx = std::cos(Rad), Cy = -std::sin(Rad);
        for (double T = -Length / 2.0; T <= Length / 2.0 + 1e-9; T += 0.25)
        {
            double X = Half + T * Cx, Y = Half + T * Cy;
            int X0 = std::clamp((int)std::floor(X), 0, Size - 2), Y0 = std::clamp((int)std::floor(Y), 0, Size - 2);
            double Fx = std::clamp(X - X0, 0.0, 1.0), Fy = std::clamp(Y - Y0, 0.0, 1.0);
            Kernel.at<float>(Y0, X0) += (float)((1 - Fx) * (1 - Fy));
            Kernel.at<float>(Y0, X0 + 1) += (float)(Fx * (1 - Fy));
            Kernel.at<float>(Y0 + 1, X0) += (float)((1 - Fx) * Fy);
            Kernel.at<float>(Y0 + 1, X0 + 1) += (float)(Fx * Fy);
        }
        Kernel /= cv::sum(Kernel)[0];
        cv::Mat Out;
        cv::filter2D(In, Out, -1, Kernel, cv::Point(-1, -1), 0, cv::BORDER_REPLICATE);
        StoreKeepAlpha(Out, In, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}

// ======================= 缩放模糊 =======================
// Radial (zoom) blur towards (CenterX, CenterY): each pixel averages the image along the segment
// from itself towards the centre, Amount / 200 of the way (1..200); Quality 1..5 sets the number
// of samples (8 * Quality + 1).
static int IM_ZoomBlur_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Amount, int Quality, int CenterX, int CenterY)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Amount < 0 || Quality < 1) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride);
        double Span = std::min(Amount, 200) / 200.0;
        int Samples = 8 * std::min(Quality, 10) + 1;
        cv::Mat Acc = cv::Mat::zeros(In.size(), CV_32FC(In.channels()));
        cv::Mat MapX(In.size(), CV_32F), MapY(In.size(), CV_32F), Warped;
        for (int I = 0; I < Samples; I++)
        {
            double S = 1 - Span * I / (Samples - 1);
            for (int Y = 0; Y < Height; Y++)
            {
                float *Mx = MapX.ptr<float>(Y), *My = MapY.ptr<float>(Y);
                for (int X = 0; X < Width; X++)
                {
                    Mx[X] = (float)(CenterX + (X - CenterX) * S);
                    My[X] = (float)(CenterY + (Y - CenterY) * S);
                }
            }
            cv::remap(In, Warped, MapX, MapY, cv::INTER_LINEAR, cv::BORDER_REPLICATE);
            cv::accumulate(Warped, Acc);
        }
        StoreKeepAlpha(ToByte(Acc, 1.0 / Samples), In, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}
IM_VARIANTS3(int, IM_ZoomBlur, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Amount, int Quality, int CenterX, int CenterY), (Src, Dest, Width, Height, Stride, Amount, Quality, CenterX, CenterY))

// ======================= 智能模糊 =======================
// Mean of the window's pixels that differ from the centre by at most Threshold.
IM_EXPORT int IM_SmartBlur(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Threshold)
{
    if (Radius < 0 || Threshold < 0) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat Out(P.size(), CV_8UC1);
        RankHist H;
        SlideWindow(P, SquareRows(Radius), H, [&](int X, int Y, const RankHist &Hs) {
            int C = P.at<unsigned char>(Y, X), Lo = std::max(0, C - Threshold), Hi = std::min(255, C + Threshold);
            long long Sum = 0, Count = 0;
            for (int V = Lo; V <= Hi; V++)
            {
                Sum += (long long)Hs.N[V] * V;
                Count += Hs.N[V];
            }
            Out.at<unsigned char>(Y, X) = (unsigned char)((Sum + Count / 2) / Count);
        });
        return Out;
    });
}

// ======================= TV去噪 =======================
// Total-variation (ROF) denoising by Chambolle's dual projection: minimises TV(u) + |u - f|^2 /
// (2 Lamda) with f in grey levels, Iteration steps. Condition 0 runs every step; a positive value
// stops once the mean change of u in a step is below Condition / 100 grey levels.
static int IM_DualTVDenoising_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Lamda, int Iteration, int Condition)
{
    if (Lamda <= 0 || Iteration < 0) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        const float Tau = 0.25f;
        int W = P.cols, H = P.rows;
        cv::Mat F = ToFloat(P), Px = cv::Mat::zeros(P.size(), CV_32F), Py = Px.clone();
        cv::Mat Div(P.size(), CV_32F), G(P.size(), CV_32F), U = F.clone(), Last;
        auto Divergence = [&] {
            for (int Y = 0; Y < H; Y++)
            {
                const float *X0 = Px.ptr<float>(Y), *Y0 = Py.ptr<float>(Y), *Y1 = Y > 0 ? Py.ptr<float>(Y - 1) : nullptr;
                float *D = Div.ptr<float>(Y);
                for (int X = 0; X < W; X++)
                {
                    float Dx = (X < W - 1 ? X0[X] : 0) - (X > 0 ? X0[X - 1] : 0);
                    float Dy = (Y < H - 1 ? Y0[X] : 0) - (Y1 ? Y1[X] : 0);
                    D[X] = Dx + Dy;
                }
            }
        };
        for (int It = 0; It < Iteration; It++)
        {
            Divergence();
            G = Div - F / Lamda;
            for (int Y = 0; Y < H; Y++)
            {
                const float *G0 = G.ptr<float>(Y), *G1 = Y < H - 1 ? G.ptr<float>(Y + 1) : nullptr;
                float *X0 = Px.ptr<float>(Y), *Y0 = Py.ptr<float>(Y);
                for (int X = 0; X < W; X++)
                {
                    float Gx = X < W - 1 ? G0[X + 1] - G0[X] : 0, Gy = G1 ? G1[X] - G0[X] : 0;
                    float Norm = 1 + Tau * std::sqrt(Gx * Gx + Gy * Gy);
                    X0[X] = (X0[X] + Tau * Gx) / Norm;
                    Y0[X] = (Y0[X] + Tau * Gy) / Norm;
                }
            }
            if (Condition > 0)
            {
                Divergence();
                Last = U;
                U = F - Lamda * Div;
                if (cv::norm(U, Last, cv::NORM_L1) / U.total() < Condition / 100.0) break;
            }
        }
        Divergence();
        U = F - Lamda * Div;
        return ToByte(U);
    });
}
IM_VARIANTS3(int, IM_DualTVDenoising, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Lamda, int Iteration, int Condition), (Src, Dest, Width, Height, Stride, Lamda, Iteration, Condition))

// ======================= 蒙尘和划痕 =======================
// Median of the (2 Radius + 1)^2 square, used only where the pixel differs from it by more than
// Level (0..255); other pixels are kept.
static int IM_DustAndScratches_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Level)
{
    if (Radius < 0 || Level < 0) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat Out = PercentilePlane(P, SquareRows(Radius), 50);
        for (int Y = 0; Y < P.rows; Y++)
        {
            const unsigned char *S = P.ptr<unsigned char>(Y);
            unsigned char *D = Out.ptr<unsigned char>(Y);
            for (int X = 0; X < P.cols; X++)
                if (std::abs(S[X] - D[X]) <= Level) D[X] = S[X];
        }
        return Out;
    });
}
IM_VARIANTS3(int, IM_DustAndScratches, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Level), (Src, Dest, Width, Height, Stride, Radius, Level))

// ======================= 小波去噪 =======================
// Stationary (à trous, B3-spline) wavelet shrinkage over Level scales. The noise deviation is
// estimated from the finest scale (median absolute deviation); each scale's coefficients below
// 3 * Noise deviations of that scale's noise are shrunk (Soft) or cut (hard).
static int IM_WaveletDenoise_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, float Noise, int Soft)
{
    if (Level < 1 || Noise < 0) return IM_STATUS_InvalidParameter;
    static const double Gain[] = {0.8908, 0.2007, 0.0856, 0.0413, 0.0205, 0.0103, 0.0052, 0.0026, 0.0013, 0.0007, 0.0004, 0.0002};
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat C = ToFloat(P), Out = cv::Mat::zeros(P.size(), CV_32F);
        double Sigma = 0;
        int Levels = std::min(Level, 12);
        for (int L = 0; L < Levels; L++)
        {
            cv::Mat Smooth = ATrousSmooth(C, 1 << L), Detail = C - Smooth;
            if (L == 0) Sigma = MedianAbs(Detail) / 0.6745 / Gain[0];
            Shrink(Detail, (float)(3 * Noise * Sigma * Gain[L]), Soft != 0);
            Out += Detail;
            C = Smooth;
        }
        return ToByte(Out + C);
    });
}
IM_VARIANTS2(int, IM_WaveletDenoise, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, float Noise, int Soft), (Src, Dest, Width, Height, Stride, Level, Noise, Soft))

// The same shrinkage on a Gauss-Laplacian pyramid's detail levels.
static int IM_GaussLaplacianPyramid_Denoise_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, float Noise, int Soft)
{
    if (Level < 1 || Noise < 0) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        const std::vector<double> &Gain = PyramidNoiseGains();
        std::vector<cv::Mat> Bands = LaplacianPyramid(ToFloat(P), std::min<int>(Level, (int)Gain.size()));
        double Sigma = MedianAbs(Bands[0]) / 0.6745 / Gain[0];
        for (size_t L = 0; L + 1 < Bands.size(); L++) Shrink(Bands[L], (float)(3 * Noise * Sigma * Gain[L]), Soft != 0);
        return ToByte(CollapsePyramid(Bands));
    });
}
IM_VARIANTS2(int, IM_GaussLaplacianPyramid_Denoise, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, float Noise, int Soft), (Src, Dest, Width, Height, Stride, Level, Noise, Soft))

// ======================= 中值锐化 =======================
// Unsharp masking with the median of the (2 Radius + 1)^2 square as the blur: x + (x - median) *
// Amount / 100.
static int IM_MedianSharpen_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount)
{
    if (Radius < 0 || Amount < 0) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat F = ToFloat(P), Median = ToFloat(PercentilePlane(P, SquareRows(Radius), 50));
        return ToByte(F + (F - Median) * (Amount / 100.0));
    });
}
IM_VARIANTS3(int, IM_MedianSharpen, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Amount), (Src, Dest, Width, Height, Stride, Radius, Amount))

// ======================= 边缘强调 =======================
// Emphasize: x + (x - mean) * Factor / 100, the mean over the (2 Radius + 1)^2 square.
static int IM_Emphasize_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Factor)
{
    if (Radius < 0) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat F = ToFloat(P);
        return ToByte(F + (F - BoxMean(F, Radius)) * (Factor / 100.0));
    });
}
IM_VARIANTS3(int, IM_Emphasize, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Factor), (Src, Dest, Width, Height, Stride, Radius, Factor))

// ======================= MUSICA增强 =======================
// Multiscale contrast amplification: Laplacian pyramid of Level levels whose details are mapped
// by M * sign(x) * (|x| / M)^p (M the level's largest detail, p = 1 - Strength / 200), lifting the
// weak details more than the strong ones.
IM_EXPORT int IM_GaussLaplacianPyramidEnhancement(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, int Strength)
{
    if (Level < 1 || Strength < 0 || Strength > 100) return IM_STATUS_InvalidParameter;
    double Power = 1 - Strength / 200.0;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        std::vector<cv::Mat> Bands = LaplacianPyramid(ToFloat(P), Level);
        for (size_t L = 0; L + 1 < Bands.size(); L++)
        {
            double Max;
            cv::minMaxLoc(cv::abs(Bands[L]), nullptr, &Max);
            if (Max <= 0) continue;
            for (int Y = 0; Y < Bands[L].rows; Y++)
            {
                float *B = Bands[L].ptr<float>(Y);
                for (int X = 0; X < Bands[L].cols; X++)
                {
                    float V = (float)(Max * std::pow(std::fabs(B[X]) / Max, Power));
                    B[X] = B[X] < 0 ? -V : V;
                }
            }
        }
        return ToByte(CollapsePyramid(Bands));
    });
}

// ======================= 照亮图像 =======================
// Lights up dark surroundings from local statistics: the local mean m of the luminance over the
// (2 Radius + 1)^2 square is raised to 255 * (m / 255)^(1 / (1 + Factor / 100)), and every channel
// is scaled by the same gain, keeping local contrast and hue.
static int IM_IlluminateImage_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Factor)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Radius < 0 || Factor < 0) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride);
        cv::Mat Mean = BoxMean(ToFloat(Luma(In)), Radius), Lifted;
        cv::pow(Mean / 255.0, 1 / (1 + Factor / 100.0), Lifted);
        cv::Mat Gain = (Lifted * 255.0 + 1) / (Mean + 1), Out;
        std::vector<cv::Mat> Planes;
        cv::split(In, Planes);
        for (int C = 0; C < std::min(3, In.channels()); C++) Planes[C] = ToByte(ToFloat(Planes[C]).mul(Gain));
        cv::merge(Planes, Out);
        IM_Store(Out, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}
IM_VARIANTS3(int, IM_IlluminateImage, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Factor), (Src, Dest, Width, Height, Stride, Radius, Factor))

// ======================= 对比度增强去雾 =======================
// Optimised contrast enhancement dehazing (Kim et al.): airlight by quadtree search, a
// transmission per 32 x 32 block that balances contrast against the loss of clipped values
// (weight Lamda / 4, 5 at the default 20), refined by a guided filter; the result is then
// gamma-corrected with Gamma / 100.
IM_EXPORT int IM_DeHazeBasedonContrastEnhancement(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Lamda, int Gamma)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Lamda < 0 || Gamma <= 0) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride), Gray = Luma(In);
        int Colour = In.channels() == 4 ? 3 : In.channels();
        // Airlight: keep the quadrant with the highest mean - deviation down to 32 x 32, then
        // take its pixel nearest to white.
        cv::Rect Region(0, 0, Width, Height);
        while (Region.width > 32 && Region.height > 32)
        {
            int Hw = Region.width / 2, Hh = Region.height / 2;
            cv::Rect Quads[4] = {{Region.x, Region.y, Hw, Hh}, {Region.x + Hw, Region.y, Region.width - Hw, Hh}, {Region.x, Region.y + Hh, Hw, Region.height - Hh}, {Region.x + Hw, Region.y + Hh, Region.width - Hw, Region.height - Hh}};
            double Best = -1e9;
            cv::Rect Pick = Quads[0];
            for (const cv::Rect &Q : Quads)
            {
                cv::Scalar M, D;
                cv::meanStdDev(Gray(Q), M, D);
                if (M[0] - D[0] > Best) Best = M[0] - D[0], Pick = Q;
            }
            Region = Pick;
        }
        double A[3] = {255, 255, 255}, Nearest = 1e18;
        for (int Y = Region.y; Y < Region.y + Region.height; Y++)
        {
            const unsigned char *P = In.ptr<unsigned char>(Y);
            for (int X = Region.x; X < Region.x + Region.width; X++)
            {
                double D = 0;
                for (int C = 0; C < Colour; C++) D += (255.0 - P[X * In.channels() + C]) * (255.0 - P[X * In.channels() + C]);
                if (D < Nearest)
                {
                    Nearest = D;
                    for (int C = 0; C < Colour; C++) A[C] = P[X * In.channels() + C];
                }
            }
        }
        // Block transmissions.
        const int Block = 32;
        double Weight = Lamda / 4.0;
        cv::Mat T(Height, Width, CV_32F);
        for (int By = 0; By < Height; By += Block)
            for (int Bx = 0; Bx < Width; Bx += Block)
            {
                cv::Rect R(Bx, By, std::min(Block, Width - Bx), std::min(Block, Height - By));
                double BestCost = 1e300, BestT = 1;
                for (int Step = 1; Step <= 10; Step++)
                {
                    double Tr = Step / 10.0, Contrast = 0, Loss = 0;
                    for (int C = 0; C < Colour; C++)
                    {
                        double Sum = 0, Sum2 = 0;
                        for (int Y = R.y; Y < R.y + R.height; Y++)
                        {
                            const unsigned char *P = In.ptr<unsigned char>(Y);
                            for (int X = R.x; X < R.x + R.width; X++)
                            {
                                double J = (P[X * In.channels() + C] - A[C]) / Tr + A[C];
                                Sum += J;
                                Sum2 += J * J;
                                if (J < 0) Loss += J * J;
                                else if (J > 255) Loss += (J - 255) * (J - 255);
                            }
                        }
                        double N = R.area();
                        Contrast += Sum2 / N - (Sum / N) * (Sum / N);
                    }
                    double Cost = -Contrast + Weight * Loss / R.area();
                    if (Cost < BestCost) BestCost = Cost, BestT = Tr;
                }
                T(R).setTo(BestT);
            }
        T = GuidedFilter(ToFloat(Gray, 1 / 255.0), T, Block / 2, 1e-3);
        cv::Mat Out = In.clone();
        double Power = Gamma / 100.0;
        for (int Y = 0; Y < Height; Y++)
        {
            const unsigned char *P = In.ptr<unsigned char>(Y);
            unsigned char *O = Out.ptr<unsigned char>(Y);
            const float *Tp = T.ptr<float>(Y);
            for (int X = 0; X < Width; X++)
            {
                double Tr = std::clamp((double)Tp[X], 0.1, 1.0);
                for (int C = 0; C < Colour; C++)
                {
                    double J = std::clamp((P[X * In.channels() + C] - A[C]) / Tr + A[C], 0.0, 255.0);
                    O[X * In.channels() + C] = IM_ClampToByte(255 * std::pow(J / 255, Power));
                }
            }
        }
        IM_Store(Out, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}

// ======================= 基于均值的去雾 =======================
// Mean-filter dehazing: M = the darkest channel, M' its mean over the (2 Radius + 1)^2 square;
// the veil L = min(min(Omega * mean(M), 0.9) * M', M) and the airlight A = (max I + max M') / 2
// give J = (I - L) / (1 - L / A). Omega (1..2) sets the strength.
static int IM_DeHazeBasedOnBoxblur_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, float Omega)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Radius < 0 || Omega < 0) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride);
        std::vector<cv::Mat> Planes;
        cv::split(ToFloat(In, 1 / 255.0), Planes);
        int Colour = In.channels() == 4 ? 3 : In.channels();
        cv::Mat Dark = Planes[0].clone(), Bright = Planes[0].clone();
        for (int C = 1; C < Colour; C++)
        {
            Dark = cv::min(Dark, Planes[C]);
            Bright = cv::max(Bright, Planes[C]);
        }
        cv::Mat DarkMean = BoxMean(Dark, Radius);
        double MaxBright, MaxDarkMean;
        cv::minMaxLoc(Bright, nullptr, &MaxBright);
        cv::minMaxLoc(DarkMean, nullptr, &MaxDarkMean);
        double Rho = std::min(Omega * cv::mean(Dark)[0], 0.9);
        double Air = std::max((MaxBright + MaxDarkMean) / 2, 1e-3);
        cv::Mat Veil = cv::min(DarkMean * Rho, Dark);
        cv::Mat Scale = 1.0 / (1.0 - Veil / Air);
        for (int C = 0; C < Colour; C++) Planes[C] = (Planes[C] - Veil).mul(Scale);
        cv::Mat Out;
        cv::merge(Planes, Out);
        StoreKeepAlpha(ToByte(Out, 255.0), In, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}
IM_VARIANTS3(int, IM_DeHazeBasedOnBoxblur, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, float Omega), (Src, Dest, Width, Height, Stride, Radius, Omega))

// ======================= 移除异常值 =======================
// Replaces a pixel by the median (MedianBased != 0) or mean of its window when it lies more
// than Threshold above it (RemovePart 0, bright), below it (1, dark) or either way (2). The window
// is the disc of Radius, or the (2 Radius + 1)^2 square when FastMode is set.
static int IM_RemoveOutliers_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Threshold, int RemovePart, int MedianBased, int FastMode)
{
    if (Radius < 0 || Threshold < 0 || RemovePart < 0 || RemovePart > 2) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat Out(P.size(), CV_8UC1);
        RankHist H;
        SlideWindow(P, FastMode ? SquareRows(Radius) : DiscRows(Radius), H, [&](int X, int Y, const RankHist &Hs) {
            int V = P.at<unsigned char>(Y, X);
            int Ref = MedianBased ? Hs.Percentile(50) : (int)std::lround(Hs.Mean());
            bool Bright = V - Ref > Threshold, Dark = Ref - V > Threshold;
            bool Replace = RemovePart == 0 ? Bright : RemovePart == 1 ? Dark : (Bright || Dark);
            Out.at<unsigned char>(Y, X) = (unsigned char)(Replace ? Ref : V);
        });
        return Out;
    });
}
IM_VARIANTS3(int, IM_RemoveOutliers, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Threshold, int RemovePart, int MedianBased, int FastMode), (Src, Dest, Width, Height, Stride, Radius, Threshold, RemovePart, MedianBased, FastMode))

// ======================= 影印 =======================
// Photocopy: where the luminance is darker than its mean over the (2 Radius + 1)^2 square, the
// difference times Brightness / 100 (clipped to 1) blends BackColor towards ForeColor (both
// 0x00RRGGBB); elsewhere the result is BackColor. Gray images get the colours' luminance.
static int IM_PhotoCopy_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Brightness, int BackColor, int ForeColor)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Radius < 0 || Brightness < 0) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride), Out = In.clone();
        cv::Mat Y = ToFloat(Luma(In)), Diff = BoxMean(Y, Radius) - Y;
        int Ch = In.channels();
        double Back[3], Fore[3];
        for (int C = 0; C < 3; C++) Back[C] = ColourChannel(BackColor, C), Fore[C] = ColourChannel(ForeColor, C);
        if (Ch == 1)
        {
            Back[0] = 0.114 * Back[0] + 0.587 * Back[1] + 0.299 * Back[2];
            Fore[0] = 0.114 * Fore[0] + 0.587 * Fore[1] + 0.299 * Fore[2];
        }
        for (int R = 0; R < Height; R++)
        {
            const float *D = Diff.ptr<float>(R);
            unsigned char *O = Out.ptr<unsigned char>(R);
            for (int X = 0; X < Width; X++)
            {
                double T = std::clamp(D[X] * Brightness / 100.0, 0.0, 1.0);
                for (int C = 0; C < std::min(Ch, 3); C++) O[X * Ch + C] = IM_ClampToByte(Back[C] + (Fore[C] - Back[C]) * T);
            }
        }
        IM_Store(Out, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}
IM_VARIANTS3(int, IM_PhotoCopy, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Brightness, int BackColor, int ForeColor), (Src, Dest, Width, Height, Stride, Radius, Brightness, BackColor, ForeColor))

// ======================= Range =======================
// Local range (maximum - minimum over the (2 Radius + 1)^2 square) times EdgeBrightness / 100.
static int IM_RangeFilter_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int EdgeBrightness)
{
    if (Radius < 0 || EdgeBrightness < 0) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat Kernel = cv::getStructuringElement(cv::MORPH_RECT, cv::Size(2 * Radius + 1, 2 * Radius + 1)), Max, Min, Range;
        cv::dilate(P, Max, Kernel, cv::Point(-1, -1), 1, cv::BORDER_REPLICATE);
        cv::erode(P, Min, Kernel, cv::Point(-1, -1), 1, cv::BORDER_REPLICATE);
        cv::subtract(Max, Min, Range);
        return ToByte(ToFloat(Range), EdgeBrightness / 100.0);
    });
}
IM_VARIANTS3(int, IM_RangeFilter, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int EdgeBrightness), (Src, Dest, Width, Height, Stride, Radius, EdgeBrightness))

// ======================= 图像熵 =======================
// Local entropy over the (2 Radius + 1)^2 square of the values shifted right by Shift (0..7,
// i.e. 256 >> Shift grey levels), scaled so that the largest possible entropy (8 - Shift bits)
// is 255. A flat image gives 0.
static int IM_GetImageEntropy_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Shift)
{
    if (Radius < 0 || Shift < 0 || Shift > 7) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        int Count = (2 * Radius + 1) * (2 * Radius + 1);
        std::vector<double> NLogN(Count + 2, 0.0);
        for (int N = 1; N < (int)NLogN.size(); N++) NLogN[N] = N * std::log2((double)N);
        cv::Mat Shifted(1, 256, CV_8U), Levels, Out(P.size(), CV_8UC1);
        for (int V = 0; V < 256; V++) Shifted.at<unsigned char>(V) = (unsigned char)(V >> Shift);
        cv::LUT(P, Shifted, Levels);
        EntropyHist H;
        H.NLogN = &NLogN;
        double Scale = 255.0 / (8 - Shift);
        SlideWindow(Levels, SquareRows(Radius), H, [&](int X, int Y, const EntropyHist &Hs) { Out.at<unsigned char>(Y, X) = IM_ClampToByte(Hs.Entropy() * Scale); });
        return Out;
    });
}
IM_VARIANTS3(int, IM_GetImageEntropy, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Shift), (Src, Dest, Width, Height, Stride, Radius, Shift))

// ======================= 双阈值二值化 / 高低阈值二值化 =======================
// Band threshold of the luminance: Low <= v <= High gives 255, the rest 0.
IM_EXPORT int IM_DoubleThresholding(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Low, int High)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride), Bin;
        cv::inRange(Luma(In), cv::Scalar(Low), cv::Scalar(High), Bin);
        StoreGray(Bin, In, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}

// High/low threshold of the luminance: v >= High gives 255, v < Low gives 0, and a value in
// between gives 255 only when one of its 8 neighbours reaches High.
IM_EXPORT int IM_DualThreshold(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int B, int C)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        int Low = std::min(B, C), High = std::max(B, C);
        cv::Mat In = Load(Src, Width, Height, Stride), Gray = Luma(In), NearMax, Out(Gray.size(), CV_8UC1);
        cv::dilate(Gray, NearMax, cv::Mat(), cv::Point(-1, -1), 1, cv::BORDER_REPLICATE);
        for (int Y = 0; Y < Height; Y++)
        {
            const unsigned char *G = Gray.ptr<unsigned char>(Y), *M = NearMax.ptr<unsigned char>(Y);
            unsigned char *O = Out.ptr<unsigned char>(Y);
            for (int X = 0; X < Width; X++) O[X] = G[X] >= High || (G[X] >= Low && M[X] >= High) ? 255 : 0;
        }
        StoreGray(Out, In, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}

// ======================= 主成分 =======================
// Binary majority: a pixel turns white when more than Percent % of the (2 Radius + 1)^2 square
// around it is white (luminance >= 128), black otherwise.
IM_EXPORT int IM_BW_Majority(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Percent)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Radius < 0) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride), White;
        cv::threshold(Luma(In), White, 127, 1.0, cv::THRESH_BINARY);
        cv::Mat Share = BoxMean(ToFloat(White), Radius), Out;
        cv::threshold(Share, Out, Percent / 100.0, 255, cv::THRESH_BINARY);
        StoreGray(ToByte(Out), In, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}

// ======================= Lee均方差滤波 =======================
// Lee's local statistics filter for additive noise of variance SpaceError: m + k (x - m) with k =
// var / (var + SpaceError), mean and variance over the (2 Radius + 1)^2 square.
static int IM_LeeAdditvieNoiseFilter_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int SpaceError)
{
    if (Radius < 0 || SpaceError < 0) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat F = ToFloat(P), Mean = BoxMean(F, Radius);
        cv::Mat Var = cv::max(BoxMean(F.mul(F), Radius) - Mean.mul(Mean), 0);
        cv::Mat K = Var / (Var + SpaceError + 1e-6);
        return ToByte(Mean + K.mul(F - Mean));
    });
}
IM_VARIANTS3(int, IM_LeeAdditvieNoiseFilter, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int SpaceError), (Src, Dest, Width, Height, Stride, Radius, SpaceError))

// Edge-preserving version: the statistics come from whichever of the four (Radius + 1)^2
// quadrants touching the pixel has the least variance, so windows do not straddle edges.
static int IM_ImprovedLeeAdditvieNoiseFilter_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int SpaceError)
{
    if (Radius < 0 || SpaceError < 0) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat F = ToFloat(P), F2 = F.mul(F);
        cv::Size Size(Radius + 1, Radius + 1);
        cv::Mat BestMean, BestVar;
        cv::Point Anchors[4] = {{0, 0}, {Radius, 0}, {0, Radius}, {Radius, Radius}};
        for (const cv::Point &A : Anchors)
        {
            cv::Mat Mean, Mean2;
            cv::blur(F, Mean, Size, A, cv::BORDER_REPLICATE);
            cv::blur(F2, Mean2, Size, A, cv::BORDER_REPLICATE);
            cv::Mat Var = cv::max(Mean2 - Mean.mul(Mean), 0);
            if (BestVar.empty())
            {
                BestMean = Mean;
                BestVar = Var;
                continue;
            }
            cv::Mat Less = Var < BestVar;
            Mean.copyTo(BestMean, Less);
            Var.copyTo(BestVar, Less);
        }
        cv::Mat K = BestVar / (BestVar + SpaceError + 1e-6);
        return ToByte(BestMean + K.mul(F - BestMean));
    });
}
IM_VARIANTS3(int, IM_ImprovedLeeAdditvieNoiseFilter, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int SpaceError), (Src, Dest, Width, Height, Stride, Radius, SpaceError))

// ======================= 亮度对比度 =======================
// Brightness and contrast, both -100..100: brightness moves values towards black or white by
// B %, then contrast turns the curve about mid-grey by tan((C / 100 + 1) * 45 degrees).
IM_EXPORT int IM_AdjustBrightnessAndContrast(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int B, int C)
{
    if (B < -100 || B > 100 || C < -100 || C > 100) return IM_STATUS_InvalidParameter;
    unsigned char Table[256];
    double Bright = B / 100.0, Slant = std::tan((C / 100.0 + 1) * CV_PI / 4);
    for (int V = 0; V < 256; V++)
    {
        double X = V / 255.0;
        X = Bright < 0 ? X * (1 + Bright) : X + (1 - X) * Bright;
        Table[V] = IM_ClampToByte(((X - 0.5) * Slant + 0.5) * 255);
    }
    cv::Mat Lut(1, 256, CV_8U, Table);
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat Out;
        cv::LUT(P, Lut, Out);
        return Out;
    });
}

// ======================= Drago色调映射 =======================
// Drago's adaptive logarithmic mapping of the linearised image (gamma 2.2): the luminance L,
// scaled by its log average, becomes log(L + 1) / (log10(Lmax + 1) * log(2 + 8 (L / Lmax)^(log
// Bias / log 0.5))); colours follow as (C / L)^Saturation times it; the result is re-encoded
// with gamma 2.2.
static int IM_TonemapDrago_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Bias, float Saturation)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Bias <= 0 || Bias > 1 || Saturation < 0) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride), Out = In.clone();
        int Ch = In.channels(), Colour = std::min(Ch, 3);
        std::vector<float> Linear(256);
        for (int V = 0; V < 256; V++) Linear[V] = (float)std::pow(V / 255.0, 2.2);
        static const float Weights[3] = {0.0722f, 0.7152f, 0.2126f}; // B, G, R
        cv::Mat Lum(Height, Width, CV_32F);
        double LogSum = 0;
        for (int Y = 0; Y < Height; Y++)
        {
            const unsigned char *P = In.ptr<unsigned char>(Y);
            float *L = Lum.ptr<float>(Y);
            for (int X = 0; X < Width; X++)
            {
                float Sum = 0;
                for (int C = 0; C < Colour; C++) Sum += (Colour == 1 ? 1.0f : Weights[C]) * Linear[P[X * Ch + C]];
                L[X] = std::max(Sum, 1e-6f);
                LogSum += std::log(L[X]);
            }
        }
        Lum /= std::exp(LogSum / Lum.total());
        double Max;
        cv::minMaxLoc(Lum, nullptr, &Max);
        double Exponent = std::log(Bias) / std::log(0.5), Scale = 1 / std::log10(Max + 1);
        for (int Y = 0; Y < Height; Y++)
        {
            const unsigned char *P = In.ptr<unsigned char>(Y);
            unsigned char *O = Out.ptr<unsigned char>(Y);
            const float *L = Lum.ptr<float>(Y);
            for (int X = 0; X < Width; X++)
            {
                double Ld = Scale * std::log(L[X] + 1) / std::log(2 + 8 * std::pow(L[X] / Max, Exponent));
                double Lw = 0;
                for (int C = 0; C < Colour; C++) Lw += (Colour == 1 ? 1.0 : Weights[C]) * Linear[P[X * Ch + C]];
                for (int C = 0; C < Colour; C++)
                {
                    double Ratio = Lw > 1e-6 ? Linear[P[X * Ch + C]] / Lw : 1.0;
                    O[X * Ch + C] = IM_ClampToByte(255 * std::pow(std::max(0.0, std::pow(Ratio, Saturation) * Ld), 1 / 2.2));
                }
            }
        }
        IM_Store(Out, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}
IM_VARIANTS3(int, IM_TonemapDrago, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Bias, float Saturation), (Src, Dest, Width, Height, Stride, Bias, Saturation))

// ======================= 高光去除 =======================
// Specularity removal from the darkest channel (Shen and Zheng): pixels whose darkest channel
// exceeds mean + nu * deviation of it carry a specular part, the excess; it is taken off every
// channel, faded in over the first Threshold grey levels so no seam appears.
IM_EXPORT int IM_SpecularityRemoval(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float nu, int Threshold)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || nu < 0 || Threshold < 1) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride);
        std::vector<cv::Mat> Planes;
        cv::split(ToFloat(In), Planes);
        int Colour = In.channels() == 4 ? 3 : In.channels();
        cv::Mat Dark = Planes[0].clone();
        for (int C = 1; C < Colour; C++) Dark = cv::min(Dark, Planes[C]);
        cv::Scalar Mean, Dev;
        cv::meanStdDev(Dark, Mean, Dev);
        cv::Mat Excess = cv::max(Dark - (Mean[0] + nu * Dev[0]), 0);
        cv::Mat Specular = Excess.mul(cv::min(Excess / Threshold, 1));
        for (int C = 0; C < Colour; C++) Planes[C] -= Specular;
        cv::Mat Out;
        cv::merge(Planes, Out);
        StoreKeepAlpha(ToByte(Out), In, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}

// ======================= 美颜 (皮肤平滑) =======================
// Skin smoothing: the band between the Gaussian radii RadiusG and RadiusH (deviation radius / 3:
// the high-pass detail of RadiusH blurred by RadiusG, i.e. blemishes and pores) is taken off where the 8-bit Mask
// (StrideM bytes a row, same size as the image; 255 = skin) says so, in proportion to it.
IM_EXPORT int IM_Monkey(unsigned char *Src, unsigned char *Dest, unsigned char *Mask, int Width, int Height, int Stride, int StrideM, int RadiusH, int RadiusG)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Mask == nullptr || StrideM < Width || RadiusH < 1 || RadiusG < 1) return IM_STATUS_InvalidParameter;
    return Guard([&] {
        cv::Mat In = Load(Src, Width, Height, Stride);
        cv::Mat Weight = ToFloat(cv::Mat(Height, Width, CV_8UC1, Mask, StrideM), 1 / 255.0);
        std::vector<cv::Mat> Planes;
        cv::split(In, Planes);
        for (int C = 0; C < std::min(3, In.channels()); C++)
        {
            cv::Mat F = ToFloat(Planes[C]);
            cv::Mat Band = FastGauss(F - FastGauss(F, RadiusH / 3.0), RadiusG / 3.0);
            Planes[C] = ToByte(F - Band.mul(Weight));
        }
        cv::Mat Out;
        cv::merge(Planes, Out);
        IM_Store(Out, Dest, Stride);
        return (int)IM_STATUS_OK;
    });
}

// ======================= ACE =======================
// Adaptive contrast enhancement: m + G (x - m) with the local mean m and deviation s over the
// (2 distance + 1)^2 square and the gain G = global deviation / s, capped at Sigma.
IM_EXPORT int IM_ACE(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int distance, float Sigma)
{
    if (distance < 0 || Sigma <= 0) return IM_STATUS_InvalidParameter;
    return PerPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat F = ToFloat(P), Mean = BoxMean(F, distance), Dev;
        cv::sqrt(cv::max(BoxMean(F.mul(F), distance) - Mean.mul(Mean), 0), Dev);
        cv::Scalar GM, GD;
        cv::meanStdDev(F, GM, GD);
        cv::Mat Gain = cv::min(GD[0] / (Dev + 1e-3), Sigma);
        return ToByte(Mean + Gain.mul(F - Mean));
    });
}
