// Part of the stand-in for ImageMaster.dll, which can't be had: the filters BlurBasedDialog calls
// from IM_GaussBlur to IM_WeightedMedianBlur (blurs, rank and morphology filters, sharpening,
// histogram work, dodging, segmentation, stylising), on OpenCV where it does the work and plain
// loops where it does not. Every export reads a copy of Src, so Src and Dest may be one buffer;
// a 4th channel is alpha and is kept from Src.
#include "ImageMaster.h"
#include <vector>
#include <cstdint>

namespace
{
// The caller's pixels as an owned copy (so in-place calls are safe), its channel count, and the
// colour part (1 or 3 channels) that the filters work on.
struct Picture
{
    cv::Mat All;   // 1, 3 or 4 channels, a copy of Src
    cv::Mat Color; // 1 or 3 channels: All without alpha
    int Channel = 0;
};

bool Load(const unsigned char *Src, const unsigned char *Dest, int Width, int Height, int Stride, Picture &P)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return false;
    P.Channel = IM_Channel(Width, Stride);
    P.All = IM_Wrap(Src, Width, Height, Stride, P.Channel).clone();
    if (P.Channel == 4) cv::cvtColor(P.All, P.Color, cv::COLOR_BGRA2BGR);
    else P.Color = P.All;
    return true;
}

// Writes a result with the colour part's channel count (1 or 3, any depth: saturated to bytes)
// to Dest, putting Src's alpha back for 4-channel images.
int Store(const cv::Mat &Result, const Picture &P, unsigned char *Dest, int Stride)
{
    cv::Mat Bytes;
    if (Result.depth() == CV_8U) Bytes = Result;
    else Result.convertTo(Bytes, CV_8U);
    if (P.Channel == 4)
    {
        std::vector<cv::Mat> Planes, Alpha;
        cv::split(Bytes, Planes);
        cv::split(P.All, Alpha);
        Planes.push_back(Alpha[3]);
        cv::Mat Merged;
        cv::merge(Planes, Merged);
        IM_Store(Merged, Dest, Stride);
    }
    else IM_Store(Bytes, Dest, Stride);
    return IM_STATUS_OK;
}

// Luminance of a 1- or 3-channel byte image, as bytes.
cv::Mat Luma(const cv::Mat &Color)
{
    if (Color.channels() == 1) return Color;
    cv::Mat Gray;
    cv::cvtColor(Color, Gray, cv::COLOR_BGR2GRAY);
    return Gray;
}

// Recursive Gaussian (Young & van Vliet, third order, forward and backward in each direction):
// the cost a pixel does not grow with Sigma. Works in place on a float or double Mat of any
// channel count; the edges continue as their own value.
template <typename T>
void RecursiveGauss(cv::Mat &M, double Sigma)
{
    if (Sigma < 0.5) Sigma = 0.5;
    double Q = Sigma >= 2.5 ? 0.98711 * Sigma - 0.96330 : 3.97156 - 4.14554 * std::sqrt(1 - 0.26891 * Sigma);
    double B0 = 1.57825 + 2.44413 * Q + 1.4281 * Q * Q + 0.422205 * Q * Q * Q;
    T B1 = (T)((2.44413 * Q + 2.85619 * Q * Q + 1.26661 * Q * Q * Q) / B0);
    T B2 = (T)(-(1.4281 * Q * Q + 1.26661 * Q * Q * Q) / B0);
    T B3 = (T)(0.422205 * Q * Q * Q / B0);
    T B = 1 - (B1 + B2 + B3);
    int W = M.cols, H = M.rows, C = M.channels(), Row = W * C;
    for (int Y = 0; Y < H; Y++)
    {
        T *P = M.ptr<T>(Y);
        for (int Ch = 0; Ch < C; Ch++)
        {
            T W1 = P[Ch], W2 = W1, W3 = W1;
            for (int X = Ch; X < Row; X += C)
            {
                T V = B * P[X] + B1 * W1 + B2 * W2 + B3 * W3;
                W3 = W2, W2 = W1, W1 = V, P[X] = V;
            }
            W1 = W2 = W3 = P[Row - C + Ch];
            for (int X = Row - C + Ch; X >= 0; X -= C)
            {
                T V = B * P[X] + B1 * W1 + B2 * W2 + B3 * W3;
                W3 = W2, W2 = W1, W1 = V, P[X] = V;
            }
        }
    }
    std::vector<T> S1(M.ptr<T>(0), M.ptr<T>(0) + Row), S2 = S1, S3 = S1;
    for (int Y = 0; Y < H; Y++)
    {
        T *P = M.ptr<T>(Y);
        for (int X = 0; X < Row; X++)
        {
            T V = B * P[X] + B1 * S1[X] + B2 * S2[X] + B3 * S3[X];
            S3[X] = S2[X], S2[X] = S1[X], S1[X] = V, P[X] = V;
        }
    }
    S1.assign(M.ptr<T>(H - 1), M.ptr<T>(H - 1) + Row), S2 = S1, S3 = S1;
    for (int Y = H - 1; Y >= 0; Y--)
    {
        T *P = M.ptr<T>(Y);
        for (int X = 0; X < Row; X++)
        {
            T V = B * P[X] + B1 * S1[X] + B2 * S2[X] + B3 * S3[X];
            S3[X] = S2[X], S2[X] = S1[X], S1[X] = V, P[X] = V;
        }
    }
}

// Gaussian blur in place of a float or double Mat: the exact kernel while it is short, the
// recursive filter (within a few grey levels of it) for large Sigma.
void Smooth(cv::Mat &M, double Sigma)
{
    if (Sigma <= 10) cv::GaussianBlur(M, M, cv::Size(), Sigma, Sigma, cv::BORDER_REPLICATE);
    else if (M.depth() == CV_64F) RecursiveGauss<double>(M, Sigma);
    else RecursiveGauss<float>(M, Sigma);
}

cv::Mat GaussFloat(const cv::Mat &Image, double Sigma)
{
    cv::Mat F;
    Image.convertTo(F, CV_32F);
    Smooth(F, Sigma);
    return F;
}

cv::Mat Rect(int Radius) { return cv::getStructuringElement(cv::MORPH_RECT, cv::Size(2 * Radius + 1, 2 * Radius + 1)); }

// Grey-scale reconstruction by dilation of Marker under Mask (one channel each, bytes, 8-connected;
// Vincent's hybrid algorithm: a raster and an anti-raster scan, then a queue).
void ReconstructByDilation(cv::Mat &Marker, const cv::Mat &Mask)
{
    int W = Marker.cols, H = Marker.rows;
    auto At = [&](cv::Mat &M, int X, int Y) -> unsigned char & { return M.at<unsigned char>(Y, X); };
    auto MaskAt = [&](int X, int Y) { return Mask.at<unsigned char>(Y, X); };
    for (int Y = 0; Y < H; Y++)
        for (int X = 0; X < W; X++)
        {
            int V = At(Marker, X, Y);
            if (X > 0) V = std::max<int>(V, At(Marker, X - 1, Y));
            if (Y > 0)
                for (int DX = -1; DX <= 1; DX++)
                    if (X + DX >= 0 && X + DX < W) V = std::max<int>(V, At(Marker, X + DX, Y - 1));
            At(Marker, X, Y) = (unsigned char)std::min<int>(V, MaskAt(X, Y));
        }
    std::vector<int> Queue;
    for (int Y = H - 1; Y >= 0; Y--)
        for (int X = W - 1; X >= 0; X--)
        {
            int V = At(Marker, X, Y);
            if (X < W - 1) V = std::max<int>(V, At(Marker, X + 1, Y));
            if (Y < H - 1)
                for (int DX = -1; DX <= 1; DX++)
                    if (X + DX >= 0 && X + DX < W) V = std::max<int>(V, At(Marker, X + DX, Y + 1));
            V = std::min<int>(V, MaskAt(X, Y));
            At(Marker, X, Y) = (unsigned char)V;
            // A later neighbour that can still rise from here goes on the queue.
            static const int N[4][2] = {{1, 0}, {-1, 1}, {0, 1}, {1, 1}};
            for (auto &D : N)
            {
                int NX = X + D[0], NY = Y + D[1];
                if (NX < 0 || NX >= W || NY >= H) continue;
                if (At(Marker, NX, NY) < V && At(Marker, NX, NY) < MaskAt(NX, NY))
                {
                    Queue.push_back(Y * W + X);
                    break;
                }
            }
        }
    for (size_t I = 0; I < Queue.size(); I++)
    {
        int X = Queue[I] % W, Y = Queue[I] / W, V = At(Marker, X, Y);
        for (int DY = -1; DY <= 1; DY++)
            for (int DX = -1; DX <= 1; DX++)
            {
                int NX = X + DX, NY = Y + DY;
                if ((DX == 0 && DY == 0) || NX < 0 || NX >= W || NY < 0 || NY >= H) continue;
                int Old = At(Marker, NX, NY), Lim = MaskAt(NX, NY);
                if (Old < V && Old < Lim)
                {
                    At(Marker, NX, NY) = (unsigned char)std::min(V, Lim);
                    Queue.push_back(NY * W + NX);
                }
            }
    }
}

// Guided filter (He, Sun, Tang) of P guided by I, both one float channel, box radius R.
cv::Mat GuidedFilter(const cv::Mat &I, const cv::Mat &P, int R, double Eps)
{
    cv::Size K(2 * R + 1, 2 * R + 1);
    auto Box = [&](const cv::Mat &M) { cv::Mat O; cv::boxFilter(M, O, CV_32F, K, cv::Point(-1, -1), true, cv::BORDER_REPLICATE); return O; };
    cv::Mat MeanI = Box(I), MeanP = Box(P), CorrIP = Box(I.mul(P)), CorrII = Box(I.mul(I));
    cv::Mat VarI = CorrII - MeanI.mul(MeanI), CovIP = CorrIP - MeanI.mul(MeanP);
    cv::Mat A = CovIP / (VarI + Eps), B = MeanP - A.mul(MeanI);
    return Box(A).mul(I) + Box(B);
}

// Kuwahara family: every (R+1)x(R+1) window that holds the pixel is a candidate (only the four
// corner windows for Kuwahara); the pixel takes the mean colour of the candidate whose Score
// (from the windows' summed channel variance and mean) is lowest.
template <typename ScoreFn>
cv::Mat LeastWindowFilter(const cv::Mat &Color, int R, bool CornersOnly, ScoreFn Score)
{
    int W = Color.cols, H = Color.rows, C = Color.channels(), K = R + 1;
    cv::Mat Pad;
    cv::copyMakeBorder(Color, Pad, R, R, R, R, cv::BORDER_REPLICATE);
    cv::Mat Sum, SqSum;
    cv::integral(Pad, Sum, SqSum, CV_64F, CV_64F);
    int CW = W + R, CH = H + R; // window top-left corners that fit in Pad
    std::vector<float> Mean((size_t)CW * CH * C);
    std::vector<double> Crit((size_t)CW * CH);
    double Area = (double)K * K;
    for (int V = 0; V < CH; V++)
    {
        const double *S0 = Sum.ptr<double>(V), *S1 = Sum.ptr<double>(V + K);
        const double *Q0 = SqSum.ptr<double>(V), *Q1 = SqSum.ptr<double>(V + K);
        for (int U = 0; U < CW; U++)
        {
            double Var = 0, M = 0;
            for (int Ch = 0; Ch < C; Ch++)
            {
                int A = U * C + Ch, B = (U + K) * C + Ch;
                double S = (S1[B] - S1[A] - S0[B] + S0[A]) / Area;
                double Q = (Q1[B] - Q1[A] - Q0[B] + Q0[A]) / Area;
                Mean[((size_t)V * CW + U) * C + Ch] = (float)S;
                Var += std::max(0.0, Q - S * S);
                M += S;
            }
            Crit[(size_t)V * CW + U] = Score(Var / C, M / C);
        }
    }
    cv::Mat Out(H, W, CV_8UC(C));
    if (CornersOnly)
    {
        for (int Y = 0; Y < H; Y++)
            for (int X = 0; X < W; X++)
            {
                size_t Best = (size_t)Y * CW + X;
                for (size_t Cand : {(size_t)Y * CW + X + R, (size_t)(Y + R) * CW + X, (size_t)(Y + R) * CW + X + R})
                    if (Crit[Cand] < Crit[Best]) Best = Cand;
                for (int Ch = 0; Ch < C; Ch++) Out.ptr<unsigned char>(Y)[X * C + Ch] = IM_ClampToByte(Mean[Best * C + Ch]);
            }
        return Out;
    }
    // All (R+1)^2 candidates: the lowest score over a square, searched along rows then columns.
    std::vector<int> RowBest((size_t)CH * W);
    for (int V = 0; V < CH; V++)
        for (int X = 0; X < W; X++)
        {
            size_t Base = (size_t)V * CW;
            int Best = X;
            for (int U = X + 1; U <= X + R; U++)
                if (Crit[Base + U] < Crit[Base + Best]) Best = U;
            RowBest[(size_t)V * W + X] = Best;
        }
    for (int Y = 0; Y < H; Y++)
        for (int X = 0; X < W; X++)
        {
            size_t Best = (size_t)Y * CW + RowBest[(size_t)Y * W + X];
            for (int V = Y + 1; V <= Y + R; V++)
            {
                size_t Cand = (size_t)V * CW + RowBest[(size_t)V * W + X];
                if (Crit[Cand] < Crit[Best]) Best = Cand;
            }
            for (int Ch = 0; Ch < C; Ch++) Out.ptr<unsigned char>(Y)[X * C + Ch] = IM_ClampToByte(Mean[Best * C + Ch]);
        }
    return Out;
}

// Local standard deviation a channel, times Brightness: box window, or a Gaussian window with
// the box's variance when Gaussian.
int StdFilter(const unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, float Brightness, bool Gaussian)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 0) return IM_STATUS_InvalidParameter;
    cv::Mat X, X2, M, M2;
    P.Color.convertTo(X, CV_64F, 1, -128);
    X2 = X.mul(X);
    if (Gaussian)
    {
        double Sigma = std::sqrt(Radius * (Radius + 1) / 3.0);
        M = X.clone(), M2 = X2.clone();
        Smooth(M, Sigma);
        Smooth(M2, Sigma);
    }
    else
    {
        cv::Size K(2 * Radius + 1, 2 * Radius + 1);
        cv::boxFilter(X, M, CV_64F, K, cv::Point(-1, -1), true, cv::BORDER_REFLECT);
        cv::boxFilter(X2, M2, CV_64F, K, cv::Point(-1, -1), true, cv::BORDER_REFLECT);
    }
    cv::Mat Var = cv::max(M2 - M.mul(M), cv::Scalar::all(0)), Std;
    cv::sqrt(Var, Std);
    return Store(Std * Brightness, P, Dest, Stride);
}

int Morph(const unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Op, const cv::Mat &Element)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P)) return IM_STATUS_InvalidParameter;
    cv::Mat Out;
    cv::morphologyEx(P.Color, Out, Op, Element);
    return Store(Out, P, Dest, Stride);
}

// Maximum (or minimum) of each channel over 2*Half+1 pixels along the rows, past the edges left
// out (van Herk / Gil-Werman: block-wise running extremes from both sides, so any Half costs the
// same).
template <bool Max>
void LineRank(const cv::Mat &Src, cv::Mat &Dst, int Half)
{
    int W = Src.cols, C = Src.channels(), K = 2 * Half + 1, N = (W + 2 * Half + K - 1) / K * K;
    auto Pick = [](unsigned char A, unsigned char B) { return Max ? std::max(A, B) : std::min(A, B); };
    std::vector<unsigned char> Row((size_t)N * C, Max ? 0 : 255), G(Row.size()), H(Row.size());
    Dst.create(Src.size(), Src.type());
    for (int Y = 0; Y < Src.rows; Y++)
    {
        std::memcpy(&Row[(size_t)Half * C], Src.ptr<unsigned char>(Y), (size_t)W * C);
        for (int B = 0; B < N; B += K)
        {
            size_t Lo = (size_t)B * C, Hi = (size_t)(B + K) * C;
            for (size_t I = Lo; I < Lo + C; I++) G[I] = Row[I], H[Hi - C + I - Lo] = Row[Hi - C + I - Lo];
            for (size_t I = Lo + C; I < Hi; I++) G[I] = Pick(G[I - C], Row[I]);
            for (size_t I = Hi - C; I-- > Lo;) H[I] = Pick(H[I + C], Row[I]);
        }
        // Window [X - Half, X + Half] is Row[X .. X + 2 Half].
        unsigned char *D = Dst.ptr<unsigned char>(Y);
        for (size_t I = 0; I < (size_t)W * C; I++) D[I] = Pick(H[I], G[I + (size_t)(K - 1) * C]);
    }
}

// Maximum (or minimum) over a disk of radius R: each row of the disk is a line of its half-width
// along the rows, taken from the row that far above and below (for a large disk; a small one
// goes to OpenCV directly).
int RoundRank(const unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, bool Max)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Disk = cv::getStructuringElement(cv::MORPH_ELLIPSE, cv::Size(2 * Radius + 1, 2 * Radius + 1));
    cv::Mat Out(P.Color.size(), P.Color.type(), cv::Scalar::all(Max ? 0 : 255)), Line;
    if (Radius <= 40) // OpenCV's own pass is quicker while the disk is small
    {
        cv::morphologyEx(P.Color, Out, Max ? cv::MORPH_DILATE : cv::MORPH_ERODE, Disk);
        return Store(Out, P, Dest, Stride);
    }
    for (int DY = 0; DY <= Radius; DY++)
    {
        int Half = cv::countNonZero(Disk.row(Radius + DY)) / 2;
        if (Max) LineRank<true>(P.Color, Line, Half);
        else LineRank<false>(P.Color, Line, Half);
        for (int Sign : {1, -1})
        {
            int Off = Sign * DY, From = std::max(0, -Off), To = std::min(Height, Height - Off);
            if (From < To)
            {
                cv::Mat Dst = Out.rowRange(From, To), Shifted = Line.rowRange(From + Off, To + Off);
                if (Max) cv::max(Dst, Shifted, Dst);
                else cv::min(Dst, Shifted, Dst);
            }
            if (DY == 0) break;
        }
    }
    return Store(Out, P, Dest, Stride);
}
} // namespace

// ---------------------------------------------------------------- blurs

// Gaussian blur, Sigma = Radius (the recursive filter past Sigma 10, so any radius is quick).
static int IM_GaussBlur_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || !(Radius > 0)) return IM_STATUS_InvalidParameter;
    return Store(GaussFloat(P.Color, Radius), P, Dest, Stride);
}
IM_VARIANTS3(int, IM_GaussBlur, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Radius), (Src, Dest, Width, Height, Stride, Radius))

// Gaussian with a fixed Size x Size kernel; sizes 3..11 use the Sigmas the dialog lists.
static int IM_Gauss_Filter_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Size)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Size < 1 || Size % 2 == 0) return IM_STATUS_InvalidParameter;
    static const double Sigmas[] = {0.600, 1.075, 1.550, 2.025, 2.550};
    double Sigma = Size >= 3 && Size <= 11 ? Sigmas[(Size - 3) / 2] : 0.3 * ((Size - 1) * 0.5 - 1) + 0.8;
    cv::Mat Out;
    cv::GaussianBlur(P.Color, Out, cv::Size(Size, Size), Sigma, Sigma, cv::BORDER_REPLICATE);
    return Store(Out, P, Dest, Stride);
}
IM_VARIANTS3(int, IM_Gauss_Filter, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Size), (Src, Dest, Width, Height, Stride, Size))

// Blur with a tent (linearly falling) kernel of the given radius: weights R+1-|i| over -R..R,
// made as two boxes of R+1 a direction (whose anchors add up to R, so it stays centred).
IM_EXPORT int IM_LinearBlur(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Out;
    P.Color.convertTo(Out, CV_32F);
    int K = Radius + 1, A1 = Radius / 2, A2 = Radius - A1;
    for (int A : {A1, A2})
    {
        cv::boxFilter(Out, Out, CV_32F, cv::Size(K, 1), cv::Point(A, 0), true, cv::BORDER_REPLICATE);
        cv::boxFilter(Out, Out, CV_32F, cv::Size(1, K), cv::Point(0, A), true, cv::BORDER_REPLICATE);
    }
    return Store(Out, P, Dest, Stride);
}

// Weighted median: each pixel takes the median of its (2R+1)^2 window's Input values, each
// neighbour q weighted by Weight[F(p) * 256 + F(q)] (F = FeatureMap), a channel at a time.
IM_EXPORT int IM_WeightedMedianBlur(unsigned char *Input, unsigned char *FeatureMap, float *Weight, unsigned char *Output, int Width, int Height, int Stride, int Radius)
{
    Picture P, F;
    if (!Load(Input, Output, Width, Height, Stride, P) || FeatureMap == nullptr || Weight == nullptr || Radius < 0)
        return IM_STATUS_InvalidParameter;
    bool Same = FeatureMap == Input;
    if (!Same) Load(FeatureMap, Output, Width, Height, Stride, F);
    int C = P.Color.channels();
    std::vector<cv::Mat> In, Feat;
    cv::split(P.Color, In);
    if (Same) Feat = In;
    else cv::split(F.Color, Feat);
    std::vector<cv::Mat> Out(C);
    std::vector<double> Hist(256);
    for (int Ch = 0; Ch < C; Ch++)
    {
        cv::Mat I, Fe;
        cv::copyMakeBorder(In[Ch], I, Radius, Radius, Radius, Radius, cv::BORDER_REPLICATE);
        cv::copyMakeBorder(Feat[Ch], Fe, Radius, Radius, Radius, Radius, cv::BORDER_REPLICATE);
        Out[Ch].create(Height, Width, CV_8U);
        std::vector<int> Count(256);
        for (int Y = 0; Y < Height; Y++)
        {
            if (Same) // feature = value: one sliding count of values serves every weight row
            {
                std::fill(Count.begin(), Count.end(), 0);
                for (int DY = 0; DY <= 2 * Radius; DY++)
                    for (int DX = 0; DX < 2 * Radius; DX++) Count[I.at<unsigned char>(Y + DY, DX)]++;
            }
            for (int X = 0; X < Width; X++)
            {
                const float *Row = Weight + 256 * Fe.at<unsigned char>(Y + Radius, X + Radius);
                double Total = 0;
                if (Same)
                {
                    for (int DY = 0; DY <= 2 * Radius; DY++)
                    {
                        Count[I.at<unsigned char>(Y + DY, X + 2 * Radius)]++;
                        if (X > 0) Count[I.at<unsigned char>(Y + DY, X - 1)]--;
                    }
                    for (int V = 0; V < 256; V++) Total += (Hist[V] = Count[V] * (double)Row[V]);
                }
                else
                {
                    std::fill(Hist.begin(), Hist.end(), 0.0);
                    for (int DY = 0; DY <= 2 * Radius; DY++)
                    {
                        const unsigned char *IR = I.ptr<unsigned char>(Y + DY) + X, *FR = Fe.ptr<unsigned char>(Y + DY) + X;
                        for (int DX = 0; DX <= 2 * Radius; DX++) Hist[IR[DX]] += Row[FR[DX]];
                    }
                    for (int V = 0; V < 256; V++) Total += Hist[V];
                }
                int V = 0;
                double Acc = 0;
                while (V < 255 && (Acc += Hist[V]) < Total * 0.5) V++;
                Out[Ch].at<unsigned char>(Y, X) = Total > 0 ? (unsigned char)V : I.at<unsigned char>(Y + Radius, X + Radius);
            }
        }
    }
    cv::Mat Merged;
    cv::merge(Out, Merged);
    return Store(Merged, P, Output, Stride);
}

// ---------------------------------------------------------------- high pass and sharpening

// High pass (as in the high-pass layer): Src - Gauss(Src, Radius) + 128.
static int IM_HighPass_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 1) return IM_STATUS_InvalidParameter;
    cv::Mat F;
    P.Color.convertTo(F, CV_32F);
    return Store(F - GaussFloat(P.Color, Radius) + cv::Scalar::all(128.0), P, Dest, Stride);
}
IM_VARIANTS3(int, IM_HighPass, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

// The high-pass layer of that radius laid over the image in overlay mode: flat areas stay,
// edges gain contrast.
static int IM_HighPassSharpen_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 1) return IM_STATUS_InvalidParameter;
    cv::Mat A, Blur = GaussFloat(P.Color, Radius);
    P.Color.convertTo(A, CV_32F, 1 / 255.0);
    cv::Mat B = A - Blur / 255.0 + cv::Scalar::all(0.5), Out(A.size(), A.type());
    const float *PA = A.ptr<float>(), *PB = B.ptr<float>();
    float *PO = Out.ptr<float>();
    for (size_t I = 0; I < A.total() * A.channels(); I++)
    {
        float a = PA[I], b = std::min(1.0f, std::max(0.0f, PB[I]));
        PO[I] = 255 * (a < 0.5f ? 2 * a * b : 1 - 2 * (1 - a) * (1 - b));
    }
    return Store(Out, P, Dest, Stride);
}
IM_VARIANTS3(int, IM_HighPassSharpen, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

// Multi-scale detail boosting: details at Gaussian scales Radius/4, Radius/2 and Radius, added
// back with weights 0.5 (damped where it would overshoot), 0.5 and 0.25.
static int IM_MultiScaleSharpen_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 1) return IM_STATUS_InvalidParameter;
    cv::Mat I;
    P.Color.convertTo(I, CV_32F);
    cv::Mat B1 = GaussFloat(P.Color, Radius / 4.0), B2 = GaussFloat(P.Color, Radius / 2.0), B3 = GaussFloat(P.Color, Radius);
    cv::Mat D1 = I - B1, D2 = B1 - B2, D3 = B2 - B3, Out = I.clone();
    float *O = Out.ptr<float>();
    const float *d1 = D1.ptr<float>(), *d2 = D2.ptr<float>(), *d3 = D3.ptr<float>();
    for (size_t K = 0; K < I.total() * I.channels(); K++)
        O[K] += (1 - 0.5f * (d1[K] > 0 ? 1 : d1[K] < 0 ? -1 : 0)) * d1[K] + 0.5f * d2[K] + 0.25f * d3[K];
    return Store(Out, P, Dest, Stride);
}
IM_VARIANTS3(int, IM_MultiScaleSharpen, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

// 3x3 rank sharpening: each value moves toward the nearer of its 3x3 minimum and maximum by
// Amount percent (100 = all the way, 0 = unchanged).
static int IM_RadiusSharpen3X3_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Amount)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P)) return IM_STATUS_InvalidParameter;
    cv::Mat Min, Max, Out = P.Color.clone();
    cv::erode(P.Color, Min, Rect(1), cv::Point(-1, -1), 1, cv::BORDER_REPLICATE);
    cv::dilate(P.Color, Max, Rect(1), cv::Point(-1, -1), 1, cv::BORDER_REPLICATE);
    float Mix = std::min(100, std::max(0, Amount)) / 100.0f;
    for (int Y = 0; Y < Out.rows; Y++)
    {
        unsigned char *O = Out.ptr<unsigned char>(Y);
        const unsigned char *Lo = Min.ptr<unsigned char>(Y), *Hi = Max.ptr<unsigned char>(Y);
        for (int X = 0; X < Out.cols * Out.channels(); X++)
        {
            int V = O[X], Target = V - Lo[X] < Hi[X] - V ? Lo[X] : V - Lo[X] > Hi[X] - V ? Hi[X] : V;
            O[X] = IM_ClampToByte(V + Mix * (Target - V));
        }
    }
    return Store(Out, P, Dest, Stride);
}
IM_VARIANTS3(int, IM_RadiusSharpen3X3, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Amount), (Src, Dest, Width, Height, Stride, Amount))

// ---------------------------------------------------------------- local statistics

static int IM_StdFilter_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, float Brightness)
{
    return StdFilter(Src, Dest, Width, Height, Stride, Radius, Brightness, false);
}
IM_VARIANTS3(int, IM_StdFilter, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, float Brightness), (Src, Dest, Width, Height, Stride, Radius, Brightness))

static int IM_ImprovedStdFilter_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, float Brightness)
{
    return StdFilter(Src, Dest, Width, Height, Stride, Radius, Brightness, true);
}
IM_VARIANTS3(int, IM_ImprovedStdFilter, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, float Brightness), (Src, Dest, Width, Height, Stride, Radius, Brightness))

// Kuwahara: the mean of whichever of the four (R+1)x(R+1) quadrants around the pixel varies least.
IM_EXPORT int IM_KuwaharaFilter(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 1) return IM_STATUS_InvalidParameter;
    return Store(LeastWindowFilter(P.Color, Radius, true, [](double Var, double) { return Var; }), P, Dest, Stride);
}

// Mean of least variance: like Kuwahara over every (R+1)x(R+1) window that holds the pixel.
IM_EXPORT int IM_MeanofLeastVarianceFilter(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 1) return IM_STATUS_InvalidParameter;
    return Store(LeastWindowFilter(P.Color, Radius, false, [](double Var, double) { return Var; }), P, Dest, Stride);
}

// The same windows, choosing the least coefficient of variation (deviation / mean).
IM_EXPORT int IM_MinCoefficientofVariationFilter(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 1) return IM_STATUS_InvalidParameter;
    return Store(LeastWindowFilter(P.Color, Radius, false, [](double Var, double Mean) { return std::sqrt(Var) / (Mean + 1.0); }), P, Dest, Stride);
}

// ---------------------------------------------------------------- rank and morphology

static int IM_MaxFilter_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    return Radius < 0 ? IM_STATUS_InvalidParameter : Morph(Src, Dest, Width, Height, Stride, cv::MORPH_DILATE, Rect(Radius));
}
IM_VARIANTS3(int, IM_MaxFilter, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

static int IM_MaxFilter_Round_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    return RoundRank(Src, Dest, Width, Height, Stride, Radius, true);
}
IM_VARIANTS3(int, IM_MaxFilter_Round, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

static int IM_MinFilter_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    return Radius < 0 ? IM_STATUS_InvalidParameter : Morph(Src, Dest, Width, Height, Stride, cv::MORPH_ERODE, Rect(Radius));
}
IM_VARIANTS3(int, IM_MinFilter, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

static int IM_MinFilter_Round_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    return RoundRank(Src, Dest, Width, Height, Stride, Radius, false);
}
IM_VARIANTS3(int, IM_MinFilter_Round, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

// Opening (minimum then maximum) with a (2R+1) square.
static int IM_Open_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    return Radius < 0 ? IM_STATUS_InvalidParameter : Morph(Src, Dest, Width, Height, Stride, cv::MORPH_OPEN, Rect(Radius));
}
IM_VARIANTS3(int, IM_Open, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

// White top-hat: Src minus its opening with a (2R+1) square, or minus its opening by
// reconstruction (erosion grown back under Src) when Reconstruct is set.
IM_EXPORT int IM_TopHat(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Reconstruct)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Opened;
    if (Reconstruct)
    {
        std::vector<cv::Mat> Planes;
        cv::erode(P.Color, Opened, Rect(Radius));
        cv::split(Opened, Planes);
        std::vector<cv::Mat> Masks;
        cv::split(P.Color, Masks);
        for (size_t I = 0; I < Planes.size(); I++) ReconstructByDilation(Planes[I], Masks[I]);
        cv::merge(Planes, Opened);
    }
    else cv::morphologyEx(P.Color, Opened, cv::MORPH_OPEN, Rect(Radius));
    return Store(P.Color - Opened, P, Dest, Stride);
}

// Pulls out the dark (ExtractColor 0: closing - Src) or bright (1: Src - opening) details no
// wider than 2*ExtractSize+1 along X (Direction 0), Y (1) or both (2).
IM_EXPORT int IM_ImageExtraction(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int ExtractColor, int ExtractSize, int Direction)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || ExtractSize < 0 || Direction < 0 || Direction > 2) return IM_STATUS_InvalidParameter;
    int N = 2 * ExtractSize + 1;
    cv::Mat Element = cv::getStructuringElement(cv::MORPH_RECT, Direction == 0 ? cv::Size(N, 1) : Direction == 1 ? cv::Size(1, N) : cv::Size(N, N));
    cv::Mat Out;
    if (ExtractColor == 0)
    {
        cv::morphologyEx(P.Color, Out, cv::MORPH_CLOSE, Element);
        Out -= P.Color;
    }
    else
    {
        cv::morphologyEx(P.Color, Out, cv::MORPH_OPEN, Element);
        Out = P.Color - Out;
    }
    return Store(Out, P, Dest, Stride);
}

// ---------------------------------------------------------------- histogram and lighting

// Histogram equalisation over the colour channels' joint histogram (one table for every channel,
// so hues keep). Classic uses the plain histogram; otherwise the square roots of its counts,
// which keeps one large flat area from taking most of the range. Balance (0..100) mixes the
// equalised table with the identity.
IM_EXPORT int IM_HistEqualize(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int ClassicEqualization, int Balance)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P)) return IM_STATUS_InvalidParameter;
    double Hist[256] = {0};
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *Row = P.Color.ptr<unsigned char>(Y);
        for (int X = 0; X < Width * P.Color.channels(); X++) Hist[Row[X]]++;
    }
    if (!ClassicEqualization)
        for (double &H : Hist) H = std::sqrt(H);
    double Total = 0, First = 0;
    for (double H : Hist) Total += H;
    for (double H : Hist)
        if (H > 0) { First = H; break; }
    double Mix = std::min(100, std::max(0, Balance)) / 100.0, Cdf = 0;
    cv::Mat Lut(1, 256, CV_8U);
    for (int V = 0; V < 256; V++)
    {
        Cdf += Hist[V];
        double Eq = Total > First ? (Cdf - First) / (Total - First) * 255 : V;
        Lut.at<unsigned char>(V) = IM_ClampToByte(Mix * std::max(0.0, Eq) + (1 - Mix) * V);
    }
    cv::Mat Out;
    cv::LUT(P.Color, Lut, Out);
    return Store(Out, P, Dest, Stride);
}

// Histogram dodging: contrast-limited adaptive equalisation (8x8 tiles, clip limit Clip / 4) of
// the lightness, which evens out light that varies across the image.
IM_EXPORT int IM_HistgramDoding(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Clip)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Clip < 1) return IM_STATUS_InvalidParameter;
    auto Clahe = cv::createCLAHE(Clip / 4.0, cv::Size(8, 8));
    cv::Mat Out;
    if (P.Color.channels() == 1) Clahe->apply(P.Color, Out);
    else
    {
        cv::Mat Lab;
        std::vector<cv::Mat> Planes;
        cv::cvtColor(P.Color, Lab, cv::COLOR_BGR2Lab);
        cv::split(Lab, Planes);
        Clahe->apply(Planes[0], Planes[0]);
        cv::merge(Planes, Lab);
        cv::cvtColor(Lab, Out, cv::COLOR_Lab2BGR);
    }
    return Store(Out, P, Dest, Stride);
}

// Light compensation by reference white: the brightest Threshold percent of pixels (by
// luminance) are taken to be white, and each channel is scaled so their mean becomes 255.
IM_EXPORT int IM_LightCompensation(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Threshold)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Threshold < 1 || Threshold > 100) return IM_STATUS_InvalidParameter;
    cv::Mat L = Luma(P.Color);
    int Hist[256] = {0};
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++) Hist[L.at<unsigned char>(Y, X)]++;
    double Need = (double)Width * Height * Threshold / 100.0, Count = 0;
    int Level = 255;
    while (Level > 0 && (Count += Hist[Level]) < Need) Level--;
    cv::Scalar Mean = cv::mean(P.Color, L >= Level);
    cv::Mat Out;
    std::vector<cv::Mat> Planes;
    cv::split(P.Color, Planes);
    for (size_t C = 0; C < Planes.size(); C++)
        Planes[C].convertTo(Planes[C], CV_8U, Mean[C] > 0 ? 255.0 / Mean[C] : 1.0);
    cv::merge(Planes, Out);
    return Store(Out, P, Dest, Stride);
}

// Mask dodging: the background is a Gaussian blur (Sigma = Radius) of the image; the image minus
// its background plus the background's mean, a channel at a time, flattens uneven light.
IM_EXPORT int IM_MaskDodging(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 1) return IM_STATUS_InvalidParameter;
    cv::Mat I, Mask = GaussFloat(P.Color, Radius);
    P.Color.convertTo(I, CV_32F);
    cv::Mat Out = I - Mask;
    cv::add(Out, cv::mean(Mask), Out);
    return Store(Out, P, Dest, Stride);
}

// Flat-field background removal: divides by the local mean over a (2R+1) square and rescales
// to the image's mean, so uneven background becomes even.
IM_EXPORT int IM_RemoveBackground(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 1) return IM_STATUS_InvalidParameter;
    cv::Mat I, Bg;
    P.Color.convertTo(I, CV_32F);
    cv::boxFilter(I, Bg, CV_32F, cv::Size(2 * Radius + 1, 2 * Radius + 1), cv::Point(-1, -1), true, cv::BORDER_REPLICATE);
    cv::Mat Out;
    cv::divide(I, Bg + cv::Scalar::all(1.0), Out);
    cv::Scalar Mean = cv::mean(Bg);
    cv::multiply(Out, Mean + cv::Scalar::all(1.0), Out);
    return Store(Out, P, Dest, Stride);
}

// Background from the local extremes: the closing (maximum, then minimum over a (2R+1) square),
// smoothed by a box of the same size, is the light background; the image minus it plus 255 turns
// that background white and keeps the darker content.
IM_EXPORT int IM_RemoveBackground_MinMax(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 1) return IM_STATUS_InvalidParameter;
    cv::Mat Bg, I;
    cv::morphologyEx(P.Color, Bg, cv::MORPH_CLOSE, Rect(Radius), cv::Point(-1, -1), 1, cv::BORDER_REPLICATE);
    cv::boxFilter(Bg, Bg, CV_32F, cv::Size(2 * Radius + 1, 2 * Radius + 1), cv::Point(-1, -1), true, cv::BORDER_REPLICATE);
    P.Color.convertTo(I, CV_32F);
    cv::Mat Floor = cv::max(Bg, I); // the smoothing must not lift content above its background
    return Store(I - Floor + cv::Scalar::all(255.0), P, Dest, Stride);
}

// Tone mapping: log luminance split into a base (guided filter, radius R) and detail; the base's
// range is squeezed to a contrast of at most 5:1 with its top at white, the detail kept, and colours follow the luminance.
static int IM_TonemapGuidedFilter_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Radius < 1) return IM_STATUS_InvalidParameter;
    cv::Mat L, LogL;
    Luma(P.Color).convertTo(L, CV_32F, 1 / 255.0, 1 / 256.0);
    cv::log(L, LogL);
    LogL /= std::log(10.0);
    cv::Mat Base = GuidedFilter(LogL, LogL, Radius, 0.01), Detail = LogL - Base;
    double Lo, Hi;
    cv::minMaxLoc(Base, &Lo, &Hi);
    double Squeeze = Hi - Lo > std::log10(5.0) ? std::log10(5.0) / (Hi - Lo) : 1.0;
    cv::Mat NewLog = (Base - Hi) * Squeeze + Detail, NewL;
    cv::exp(NewLog * std::log(10.0), NewL);
    cv::Mat Gain = NewL / L, Color;
    P.Color.convertTo(Color, CV_32F);
    if (Color.channels() == 3) cv::cvtColor(Gain, Gain, cv::COLOR_GRAY2BGR);
    return Store(Color.mul(Gain), P, Dest, Stride);
}
IM_VARIANTS3(int, IM_TonemapGuidedFilter, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

// Vibrance: saturation raised (Adjustment > 0) or lowered (< 0) by Adjustment percent, most for
// the least saturated colours; grey images have no colour to change.
IM_EXPORT int IM_Vibrance(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Adjustment)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P)) return IM_STATUS_InvalidParameter;
    cv::Mat Out = P.Color.clone();
    if (Out.channels() == 3)
        for (int Y = 0; Y < Height; Y++)
        {
            unsigned char *Px = Out.ptr<unsigned char>(Y);
            for (int X = 0; X < Width; X++, Px += 3)
            {
                int Max = std::max({Px[0], Px[1], Px[2]}), Min = std::min({Px[0], Px[1], Px[2]});
                double Gray = 0.114 * Px[0] + 0.587 * Px[1] + 0.299 * Px[2];
                double Gain = 1 + Adjustment / 100.0 * (1 - (Max - Min) / 255.0);
                if (Gain < 0) Gain = 0;
                for (int C = 0; C < 3; C++) Px[C] = IM_ClampToByte(Gray + (Px[C] - Gray) * Gain);
            }
        }
    return Store(Out, P, Dest, Stride);
}

// ---------------------------------------------------------------- stylise and segment

// Oil painting: each pixel takes the mean colour of the most common brightness level in its
// (2R+1)^2 window, R = Strength; 16 levels, or 64 when MoreExact.
static int IM_OilPainting_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Strength, int MoreExact)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || !(Strength >= 1)) return IM_STATUS_InvalidParameter;
    int R = (int)(Strength + 0.5f), Levels = MoreExact ? 64 : 16, C = P.Color.channels();
    cv::Mat Pad, LPad;
    cv::copyMakeBorder(P.Color, Pad, R, R, R, R, cv::BORDER_REPLICATE);
    cv::copyMakeBorder(Luma(P.Color), LPad, R, R, R, R, cv::BORDER_REPLICATE);
    cv::Mat Out(Height, Width, P.Color.type());
    std::vector<int> Count(Levels);
    std::vector<double> Sum(Levels * C);
    auto Column = [&](int X, int Y, int Sign) {
        for (int DY = 0; DY <= 2 * R; DY++)
        {
            int Bin = LPad.at<unsigned char>(Y + DY, X) * Levels / 256;
            const unsigned char *Px = Pad.ptr<unsigned char>(Y + DY) + X * C;
            Count[Bin] += Sign;
            for (int Ch = 0; Ch < C; Ch++) Sum[Bin * C + Ch] += Sign * Px[Ch];
        }
    };
    for (int Y = 0; Y < Height; Y++)
    {
        std::fill(Count.begin(), Count.end(), 0);
        std::fill(Sum.begin(), Sum.end(), 0.0);
        for (int X = 0; X < 2 * R; X++) Column(X, Y, 1);
        for (int X = 0; X < Width; X++)
        {
            Column(X + 2 * R, Y, 1);
            if (X > 0) Column(X - 1, Y, -1);
            int Best = 0;
            for (int B = 1; B < Levels; B++)
                if (Count[B] > Count[Best]) Best = B;
            for (int Ch = 0; Ch < C; Ch++) Out.ptr<unsigned char>(Y)[X * C + Ch] = IM_ClampToByte(Sum[Best * C + Ch] / Count[Best]);
        }
    }
    return Store(Out, P, Dest, Stride);
}
IM_VARIANTS3(int, IM_OilPainting, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Strength, int MoreExact), (Src, Dest, Width, Height, Stride, Strength, MoreExact))

// Trace contour: a channel's pixels on the Level boundary turn black and the rest white; the
// boundary is drawn on its upper side (value >= Level beside one below it) or, with Lower, on
// its lower side.
static int IM_TraceContour_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, int Lower)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Level < 0 || Level > 255) return IM_STATUS_InvalidParameter;
    int C = P.Color.channels();
    cv::Mat Out(Height, Width, P.Color.type(), cv::Scalar::all(255));
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
            for (int Ch = 0; Ch < C; Ch++)
            {
                bool Above = P.Color.ptr<unsigned char>(Y)[X * C + Ch] >= Level, Edge = false;
                static const int N[4][2] = {{1, 0}, {-1, 0}, {0, 1}, {0, -1}};
                for (auto &D : N)
                {
                    int NX = X + D[0], NY = Y + D[1];
                    if (NX < 0 || NX >= Width || NY < 0 || NY >= Height) continue;
                    bool NAbove = P.Color.ptr<unsigned char>(NY)[NX * C + Ch] >= Level;
                    if (NAbove != Above && Above != (bool)Lower) Edge = true;
                }
                if (Edge) Out.ptr<unsigned char>(Y)[X * C + Ch] = 0;
            }
    return Store(Out, P, Dest, Stride);
}
IM_VARIANTS3(int, IM_TraceContour, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level, int Lower), (Src, Dest, Width, Height, Stride, Level, Lower))

// Hard C-means (k-means) on colour: Cluster centres start at luminance quantiles, Lloyd
// iterations run on the 5-bit colour histogram, then every pixel takes its nearest centre.
IM_EXPORT int IM_Seg_HCM(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Cluster)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Cluster < 2 || Cluster > 256) return IM_STATUS_InvalidParameter;
    int C = P.Color.channels(), Shift = C == 1 ? 0 : 3, Bins = 1 << (8 - Shift);
    // Points: the occupied histogram cells, each with its pixel count and mean colour.
    std::vector<double> CellSum((size_t)std::pow(Bins, C) * C, 0.0), CellN((size_t)std::pow(Bins, C), 0.0);
    auto Cell = [&](const unsigned char *Px) {
        size_t K = 0;
        for (int Ch = 0; Ch < C; Ch++) K = K * Bins + (Px[Ch] >> Shift);
        return K;
    };
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            const unsigned char *Px = P.Color.ptr<unsigned char>(Y) + X * C;
            size_t K = Cell(Px);
            CellN[K]++;
            for (int Ch = 0; Ch < C; Ch++) CellSum[K * C + Ch] += Px[Ch];
        }
    std::vector<double> Pt, N;
    for (size_t K = 0; K < CellN.size(); K++)
        if (CellN[K] > 0)
        {
            for (int Ch = 0; Ch < C; Ch++) Pt.push_back(CellSum[K * C + Ch] / CellN[K]);
            N.push_back(CellN[K]);
        }
    size_t Count = N.size();
    int Kc = std::min<int>(Cluster, (int)Count);
    // Start: points sorted by brightness, centres at equal steps of the pixel count.
    std::vector<size_t> Order(Count);
    for (size_t I = 0; I < Count; I++) Order[I] = I;
    auto Bright = [&](size_t I) { double S = 0; for (int Ch = 0; Ch < C; Ch++) S += Pt[I * C + Ch]; return S; };
    std::sort(Order.begin(), Order.end(), [&](size_t A, size_t B) { return Bright(A) < Bright(B); });
    std::vector<double> Centre(Kc * C);
    double Total = (double)Width * Height, Acc = 0;
    for (size_t I = 0, J = 0; I < Count && J < (size_t)Kc; I++)
    {
        Acc += N[Order[I]];
        while (J < (size_t)Kc && Acc >= Total * (J + 0.5) / Kc)
        {
            for (int Ch = 0; Ch < C; Ch++) Centre[J * C + Ch] = Pt[Order[I] * C + Ch];
            J++;
        }
    }
    auto Nearest = [&](const double *X) {
        int Best = 0;
        double BestD = 1e300;
        for (int J = 0; J < Kc; J++)
        {
            double D = 0;
            for (int Ch = 0; Ch < C; Ch++) D += (X[Ch] - Centre[J * C + Ch]) * (X[Ch] - Centre[J * C + Ch]);
            if (D < BestD) BestD = D, Best = J;
        }
        return Best;
    };
    for (int Iter = 0; Iter < 50; Iter++)
    {
        std::vector<double> S(Kc * C, 0.0), W(Kc, 0.0);
        for (size_t I = 0; I < Count; I++)
        {
            int J = Nearest(&Pt[I * C]);
            W[J] += N[I];
            for (int Ch = 0; Ch < C; Ch++) S[J * C + Ch] += N[I] * Pt[I * C + Ch];
        }
        double Moved = 0;
        for (int J = 0; J < Kc; J++)
            if (W[J] > 0)
                for (int Ch = 0; Ch < C; Ch++)
                {
                    double V = S[J * C + Ch] / W[J];
                    Moved += std::fabs(V - Centre[J * C + Ch]);
                    Centre[J * C + Ch] = V;
                }
        if (Moved < 0.01) break;
    }
    cv::Mat Out(Height, Width, P.Color.type());
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            const unsigned char *Px = P.Color.ptr<unsigned char>(Y) + X * C;
            double V[3];
            for (int Ch = 0; Ch < C; Ch++) V[Ch] = Px[Ch];
            int J = Nearest(V);
            for (int Ch = 0; Ch < C; Ch++) Out.ptr<unsigned char>(Y)[X * C + Ch] = IM_ClampToByte(Centre[J * C + Ch]);
        }
    return Store(Out, P, Dest, Stride);
}

// Line integral convolution: a fixed white-noise texture is averaged along the streamlines of
// the image's edge-tangent field (the smoothed structure tensor's minor direction), Length
// pixels each way, so the drawing follows the image's structure. MoreExact steps half a pixel
// with bilinear sampling instead of whole pixels with the nearest sample.
static int IM_ShowVectorField_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Length, int MoreExact)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || !(Length >= 0)) return IM_STATUS_InvalidParameter;
    cv::Mat G;
    Luma(P.Color).convertTo(G, CV_32F);
    cv::Mat Gx, Gy;
    cv::Sobel(G, Gx, CV_32F, 1, 0, 3, 1, 0, cv::BORDER_REPLICATE);
    cv::Sobel(G, Gy, CV_32F, 0, 1, 3, 1, 0, cv::BORDER_REPLICATE);
    cv::Mat Jxx = Gx.mul(Gx), Jxy = Gx.mul(Gy), Jyy = Gy.mul(Gy);
    Smooth(Jxx, 2), Smooth(Jxy, 2), Smooth(Jyy, 2);
    cv::Mat Tx(G.size(), CV_32F), Ty(G.size(), CV_32F);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            float A = Jxx.at<float>(Y, X), B = Jxy.at<float>(Y, X), D = Jyy.at<float>(Y, X);
            // Gradient angle 0.5*atan2(2B, A-D); the tangent is at right angles to it.
            double Angle = 0.5 * std::atan2(2.0 * B, (double)A - D), Strength = std::hypot(2.0 * B, (double)A - D);
            Tx.at<float>(Y, X) = Strength > 1e-3 ? (float)-std::sin(Angle) : 0.f;
            Ty.at<float>(Y, X) = Strength > 1e-3 ? (float)std::cos(Angle) : 0.f;
        }
    cv::Mat Noise(G.size(), CV_32F);
    cv::RNG Rng(0x1234567);
    Rng.fill(Noise, cv::RNG::UNIFORM, 0, 255);
    double Step = MoreExact ? 0.5 : 1.0;
    int Steps = (int)std::ceil(Length / Step);
    // Noise, Tx and Ty side by side, so one lookup serves all three.
    std::vector<cv::Mat> Maps = {Noise, Tx, Ty};
    cv::Mat Field;
    cv::merge(Maps, Field);
    auto Sample = [&](double X, double Y, float *V) {
        if (!MoreExact)
        {
            const float *Q = Field.ptr<float>((int)(Y + 0.5)) + 3 * (int)(X + 0.5);
            V[0] = Q[0], V[1] = Q[1], V[2] = Q[2];
            return;
        }
        int X0 = std::min((int)X, Width - 2), Y0 = std::min((int)Y, Height - 2);
        if (X0 < 0) X0 = 0;
        if (Y0 < 0) Y0 = 0;
        float FX = (float)(X - X0), FY = (float)(Y - Y0);
        const float *A = Field.ptr<float>(Y0) + 3 * X0, *B = Field.ptr<float>(std::min(Y0 + 1, Height - 1)) + 3 * X0;
        int Right = X0 + 1 < Width ? 3 : 0;
        for (int K = 0; K < 3; K++)
            V[K] = (A[K] * (1 - FX) + A[K + Right] * FX) * (1 - FY) + (B[K] * (1 - FX) + B[K + Right] * FX) * FY;
    };
    cv::Mat Out(G.size(), CV_32F);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            double Sum = Noise.at<float>(Y, X);
            int N = 1;
            for (int Dir = -1; Dir <= 1; Dir += 2)
            {
                double PX = X, PY = Y, DX = Dir * Tx.at<float>(Y, X), DY = Dir * Ty.at<float>(Y, X);
                for (int S = 0; S < Steps && (DX != 0 || DY != 0); S++)
                {
                    PX += DX * Step, PY += DY * Step;
                    if (PX < 0 || PY < 0 || PX > Width - 1 || PY > Height - 1) break;
                    float V[3];
                    Sample(PX, PY, V);
                    Sum += V[0], N++;
                    double NX = V[1], NY = V[2], Len = std::sqrt(NX * NX + NY * NY);
                    if (Len < 1e-6) break;
                    if (NX * DX + NY * DY < 0) NX = -NX, NY = -NY; // the field has no sign: keep going the same way
                    DX = NX / Len, DY = NY / Len;
                }
            }
            Out.at<float>(Y, X) = (float)(Sum / N);
        }
    // Stretch the averaged noise back to the full range.
    cv::Scalar Mean, Dev;
    cv::meanStdDev(Out, Mean, Dev);
    Out = (Out - Mean[0]) * (Dev[0] > 1e-6 ? 64.0 / Dev[0] : 1.0) + 128.0;
    if (P.Color.channels() == 3) cv::cvtColor(Out, Out, cv::COLOR_GRAY2BGR);
    return Store(Out, P, Dest, Stride);
}
IM_VARIANTS3(int, IM_ShowVectorField, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Length, int MoreExact), (Src, Dest, Width, Height, Stride, Length, MoreExact))

// Fast radial symmetry transform (Loy and Zelinsky) at radius Amount: each strong gradient votes
// for the pixels Amount away along it and against it; the votes, weighted by magnitude and
// smoothed by a Gaussian of Sigma * Amount, mark centres of round light or dark shapes. The map
// of their strength is stretched to 0..255.
IM_EXPORT int IM_Symmetry(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Amount, float Sigma)
{
    Picture P;
    if (!Load(Src, Dest, Width, Height, Stride, P) || Amount < 1 || !(Sigma > 0)) return IM_STATUS_InvalidParameter;
    cv::Mat G, Gx, Gy;
    Luma(P.Color).convertTo(G, CV_32F);
    cv::Sobel(G, Gx, CV_32F, 1, 0, 3, 1, 0, cv::BORDER_REPLICATE);
    cv::Sobel(G, Gy, CV_32F, 0, 1, 3, 1, 0, cv::BORDER_REPLICATE);
    cv::Mat Mag;
    cv::magnitude(Gx, Gy, Mag);
    double MaxMag;
    cv::minMaxLoc(Mag, nullptr, &MaxMag);
    cv::Mat O = cv::Mat::zeros(G.size(), CV_32F), M = cv::Mat::zeros(G.size(), CV_32F);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            float Len = Mag.at<float>(Y, X);
            if (Len <= 0.05 * MaxMag || Len <= 0) continue;
            int DX = (int)std::lround(Gx.at<float>(Y, X) / Len * Amount), DY = (int)std::lround(Gy.at<float>(Y, X) / Len * Amount);
            for (int Sign = -1; Sign <= 1; Sign += 2)
            {
                int PX = X + Sign * DX, PY = Y + Sign * DY;
                if (PX < 0 || PX >= Width || PY < 0 || PY >= Height) continue;
                O.at<float>(PY, PX) += Sign;
                M.at<float>(PY, PX) += Sign * Len;
            }
        }
    float Kn = Amount == 1 ? 8.f : 9.9f;
    cv::Mat F(G.size(), CV_32F);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            float Ot = std::min(std::fabs(O.at<float>(Y, X)), Kn);
            F.at<float>(Y, X) = M.at<float>(Y, X) / Kn * (Ot / Kn) * (Ot / Kn);
        }
    Smooth(F, Sigma * Amount);
    F = cv::abs(F);
    double Top;
    cv::minMaxLoc(F, nullptr, &Top);
    if (Top > 0) F *= 255.0 / Top;
    if (P.Color.channels() == 3) cv::cvtColor(F, F, cv::COLOR_GRAY2BGR);
    return Store(F, P, Dest, Stride);
}

// Morphological antialiasing (MLAA): edges are where neighbouring luminances differ by more than
// Threshold; each run of edge along a row or column is read as a step (L), a Z or a U shape from
// the crossing edges at its ends, the line that shape stands for is rebuilt, and each pixel along
// the run is blended with its neighbour across the edge by the area that line cuts off.
IM_EXPORT int IM_MorphologicalAntialiasing(unsigned char *Src, unsigned char *Dest, int SrcW, int SrcH, int StrideS, int Threshold)
{
    Picture P;
    if (!Load(Src, Dest, SrcW, SrcH, StrideS, P) || Threshold < 0) return IM_STATUS_InvalidParameter;
    cv::Mat Color;
    P.Color.convertTo(Color, CV_32F);
    cv::Mat Acc = Color.clone();
    for (int Pass = 0; Pass < 2; Pass++)
    {
        // Pass 0 treats horizontal edges (between rows), pass 1 vertical ones on the transposed image.
        cv::Mat Img = Pass == 0 ? Color : Color.t(), L = Pass == 0 ? Luma(P.Color) : cv::Mat(Luma(P.Color).t());
        cv::Mat Delta = cv::Mat::zeros(Img.size(), Img.type());
        int W = Img.cols, H = Img.rows, C = Img.channels();
        auto Lum = [&](int X, int Y) { return (int)L.at<unsigned char>(Y, X); };
        // Edge between (X, Y-1) and (X, Y), and the crossing edge between (X-1, Y) and (X, Y).
        auto HEdge = [&](int X, int Y) { return Y > 0 && Y < H && X >= 0 && X < W && std::abs(Lum(X, Y) - Lum(X, Y - 1)) > Threshold; };
        auto VEdge = [&](int X, int Y) { return X > 0 && X < W && Y >= 0 && Y < H && std::abs(Lum(X, Y) - Lum(X - 1, Y)) > Threshold; };
        auto Blend = [&](int X, int Y, int FromY, double Area) {
            for (int Ch = 0; Ch < C; Ch++)
                Delta.ptr<float>(Y)[X * C + Ch] += (float)(Area * (Img.ptr<float>(FromY)[X * C + Ch] - Img.ptr<float>(Y)[X * C + Ch]));
        };
        for (int Y = 1; Y < H; Y++)
            for (int X0 = 0; X0 < W;)
            {
                if (!HEdge(X0, Y)) { X0++; continue; }
                int X1 = X0;
                while (X1 + 1 < W && HEdge(X1 + 1, Y)) X1++;
                // End heights: +0.5 where the crossing edge runs into row Y, -0.5 into row Y-1.
                auto EndHeight = [&](int X) { bool Down = VEdge(X, Y), Up = VEdge(X, Y - 1); return Down == Up ? 0.0 : Down ? 0.5 : -0.5; };
                double HL = EndHeight(X0), HR = EndHeight(X1 + 1), Len = X1 + 1 - X0, Mid = X0 + Len / 2;
                // The rebuilt line as height over x: Z runs end to end, L and U go to the middle.
                auto Height = [&](double X) {
                    if (HL != 0 && HR != 0 && HL != HR) return HL + (HR - HL) * (X - X0) / Len;
                    if (X <= Mid) return HL == 0 ? 0.0 : HL * (Mid - X) / (Mid - X0);
                    return HR == 0 ? 0.0 : HR * (X - Mid) / (X1 + 1 - Mid);
                };
                for (int X = X0; X <= X1; X++)
                {
                    // Area between the line and the edge over [X, X+1], split where the line crosses.
                    double Cuts[3] = {(double)X, X + 0.5, X + 1.0};
                    for (int K = 0; K < 2; K++)
                    {
                        double A = Height(Cuts[K]), B = Height(Cuts[K + 1]), Span = Cuts[K + 1] - Cuts[K], Up = 0, Down = 0;
                        if (A * B >= 0) (A + B > 0 ? Down : Up) = std::fabs(A + B) / 2 * Span;
                        else
                        {
                            double T = A / (A - B);
                            (A > 0 ? Down : Up) += std::fabs(A) * T * Span / 2;
                            (B > 0 ? Down : Up) += std::fabs(B) * (1 - T) * Span / 2;
                        }
                        if (Down > 0) Blend(X, Y, Y - 1, Down);  // line dips into row Y: it takes row Y-1's colour
                        if (Up > 0) Blend(X, Y - 1, Y, Up);      // line rises into row Y-1
                    }
                }
                X0 = X1 + 1;
            }
        Acc += Pass == 0 ? Delta : cv::Mat(Delta.t());
    }
    return Store(Acc, P, Dest, StrideS);
}
