// Part of the stand-in for ImageMaster.dll, the native image library that can't be had: the
// commands that FrmMain's own menu handlers (FrmMain.EnhanceAndBinaryCommands.cs,
// FrmMain.FilterAndMorphologyCommands.cs, FrmMain.ArithmeticAndEdgeCommands.cs) run
// without a dialog: flips, white balance, gamma, noise, underwater enhancement, texture removal,
// devignetting, decolorization, point arithmetic, measures (colour count, noise, light
// direction), binary morphology (thinning, distance map, regional extrema, hole filling, border
// clearing, ultimate erosion), FT saliency, edge detectors, deinterlacing, the wavelet view,
// histogram matching, the 2D colour table and the blind watermark.
//
// IM_ClearBorder and IM_Arithmetic_Log_Image live here: BlurBasedDialog.cs and
// ImageReconstructionDialog.cs call them too, with the same signatures (Log takes a float Base,
// which FrmMain.cs's declaration gives the default 255).
#include "ImageMaster.h"
#include <vector>
#include <deque>
#include <random>

namespace
{
const double PI = 3.14159265358979323846;

// A private copy of the caller's pixels, so Src == Dest (in-place calls) is safe.
cv::Mat CopyOf(const unsigned char *Src, int Width, int Height, int Stride, int Channel)
{
    return IM_Wrap(Src, Width, Height, Stride, Channel).clone();
}

// Runs Fn (8-bit plane -> 8-bit plane) on each colour plane of In and stores the result in Out;
// a fourth (alpha) plane is carried over from In unchanged.
template <class F>
void PerPlane(const cv::Mat &In, cv::Mat Out, F Fn)
{
    if (In.channels() == 1)
    {
        cv::Mat R = Fn(In);
        R.copyTo(Out);
        return;
    }
    std::vector<cv::Mat> Planes;
    cv::split(In, Planes);
    for (int C = 0; C < 3; C++) Planes[C] = Fn(Planes[C]);
    cv::Mat R;
    cv::merge(Planes, R);
    R.copyTo(Out);
}

// The luminance of a 1, 3 or 4 channel image as an 8-bit plane.
cv::Mat GrayOf(const cv::Mat &In)
{
    if (In.channels() == 1) return In.clone();
    cv::Mat G;
    cv::cvtColor(In, G, In.channels() == 3 ? cv::COLOR_BGR2GRAY : cv::COLOR_BGRA2GRAY);
    return G;
}

// Writes a single 8-bit plane to every colour plane of Out (alpha kept from In).
void StorePlane(const cv::Mat &Plane, const cv::Mat &In, cv::Mat Out)
{
    PerPlane(In, Out, [&](const cv::Mat &) { return Plane; });
}

// Foreground of a binary (or gray) image: 1 where the luminance is at least 128, else 0.
cv::Mat ForegroundOf(const cv::Mat &In)
{
    cv::Mat F;
    cv::threshold(GrayOf(In), F, 127, 1, cv::THRESH_BINARY);
    return F;
}

// The stride of an 8-bit result: padded to 4 bytes (BmpFormat) or packed.
int GrayStride(int Width, int BmpFormat) { return BmpFormat ? IM_WidthBytes(Width) : Width; }

// Neighbour offsets: the first 4 are the 4-neighbours, all 8 the 8-neighbours.
const int DX[8] = {1, -1, 0, 0, 1, 1, -1, -1};
const int DY[8] = {0, 0, 1, -1, 1, -1, 1, -1};

// Morphological reconstruction by dilation of Marker under Mask (both 8-bit, Marker <= Mask),
// in place on Marker: Vincent's raster / anti-raster scans, then a FIFO for what is left.
void ReconstructByDilation(cv::Mat &Marker, const cv::Mat &Mask, int Connectivity)
{
    int W = Marker.cols, H = Marker.rows, N = Connectivity == 4 ? 4 : 8;
    cv::min(Marker, Mask, Marker);
    auto J = [&](int X, int Y) -> unsigned char & { return Marker.at<unsigned char>(Y, X); };
    auto I = [&](int X, int Y) { return Mask.at<unsigned char>(Y, X); };
    // Neighbours already visited by a raster scan: left, up (and up-left, up-right for 8).
    const int PX[4] = {-1, 0, -1, 1}, PY[4] = {0, -1, -1, -1};
    int Half = N == 4 ? 2 : 4;
    for (int Y = 0; Y < H; Y++)
        for (int X = 0; X < W; X++)
        {
            int V = J(X, Y);
            for (int K = 0; K < Half; K++)
            {
                int NX = X + PX[K], NY = Y + PY[K];
                if (NX >= 0 && NX < W && NY >= 0) V = std::max(V, (int)J(NX, NY));
            }
            J(X, Y) = (unsigned char)std::min(V, (int)I(X, Y));
        }
    std::deque<int> Queue;
    for (int Y = H - 1; Y >= 0; Y--)
        for (int X = W - 1; X >= 0; X--)
        {
            int V = J(X, Y);
            for (int K = 0; K < Half; K++)
            {
                int NX = X - PX[K], NY = Y - PY[K];
                if (NX >= 0 && NX < W && NY < H) V = std::max(V, (int)J(NX, NY));
            }
            J(X, Y) = (unsigned char)std::min(V, (int)I(X, Y));
            for (int K = 0; K < Half; K++)
            {
                int NX = X - PX[K], NY = Y - PY[K];
                if (NX >= 0 && NX < W && NY < H && J(NX, NY) < J(X, Y) && J(NX, NY) < I(NX, NY))
                {
                    Queue.push_back(Y * W + X);
                    break;
                }
            }
        }
    while (!Queue.empty())
    {
        int P = Queue.front();
        Queue.pop_front();
        int X = P % W, Y = P / W;
        for (int K = 0; K < N; K++)
        {
            int NX = X + DX[K], NY = Y + DY[K];
            if (NX < 0 || NX >= W || NY < 0 || NY >= H) continue;
            if (J(NX, NY) < J(X, Y) && I(NX, NY) != J(NX, NY))
            {
                J(NX, NY) = (unsigned char)std::min(J(X, Y), I(NX, NY));
                Queue.push_back(NY * W + NX);
            }
        }
    }
}

// A marker that equals Plane on the image border and 0 inside.
cv::Mat BorderMarker(const cv::Mat &Plane)
{
    cv::Mat M = cv::Mat::zeros(Plane.size(), CV_8U);
    Plane.row(0).copyTo(M.row(0));
    Plane.row(Plane.rows - 1).copyTo(M.row(Plane.rows - 1));
    Plane.col(0).copyTo(M.col(0));
    Plane.col(Plane.cols - 1).copyTo(M.col(Plane.cols - 1));
    return M;
}

// 255 where a pixel belongs to a regional maximum (Max) or minimum of Plane: a connected plateau
// of one value whose neighbours are all lower (higher). T is unsigned char or float.
template <class T>
cv::Mat RegionalExtrema(const cv::Mat &Plane, int Connectivity, bool Max)
{
    int W = Plane.cols, H = Plane.rows, N = Connectivity == 4 ? 4 : 8;
    cv::Mat Out = cv::Mat::zeros(Plane.size(), CV_8U);
    std::vector<unsigned char> Seen((size_t)W * H, 0);
    std::vector<int> Plateau, Queue;
    for (int Start = 0; Start < W * H; Start++)
    {
        if (Seen[Start]) continue;
        T V = Plane.at<T>(Start / W, Start % W);
        bool Extreme = true;
        Plateau.clear();
        Queue.assign(1, Start);
        Seen[Start] = 1;
        while (!Queue.empty())
        {
            int P = Queue.back();
            Queue.pop_back();
            Plateau.push_back(P);
            int X = P % W, Y = P / W;
            for (int K = 0; K < N; K++)
            {
                int NX = X + DX[K], NY = Y + DY[K];
                if (NX < 0 || NX >= W || NY < 0 || NY >= H) continue;
                T Q = Plane.at<T>(NY, NX);
                if (Q == V)
                {
                    if (!Seen[NY * W + NX])
                    {
                        Seen[NY * W + NX] = 1;
                        Queue.push_back(NY * W + NX);
                    }
                }
                else if (Max ? Q > V : Q < V)
                    Extreme = false;
            }
        }
        if (Extreme)
            for (int P : Plateau) Out.at<unsigned char>(P / W, P % W) = 255;
    }
    return Out;
}

// Zhang-Suen (GuoHall = false) or Guo-Hall thinning of a 0/1 plane, in place.
void Thin(cv::Mat &B, bool GuoHall)
{
    cv::Mat P;
    cv::copyMakeBorder(B, P, 1, 1, 1, 1, cv::BORDER_CONSTANT, 0);
    bool Changed = true;
    std::vector<cv::Point> Remove;
    while (Changed)
    {
        Changed = false;
        for (int Pass = 0; Pass < 2; Pass++)
        {
            Remove.clear();
            for (int Y = 1; Y < P.rows - 1; Y++)
                for (int X = 1; X < P.cols - 1; X++)
                {
                    if (!P.at<unsigned char>(Y, X)) continue;
                    int p2 = P.at<unsigned char>(Y - 1, X), p3 = P.at<unsigned char>(Y - 1, X + 1);
                    int p4 = P.at<unsigned char>(Y, X + 1), p5 = P.at<unsigned char>(Y + 1, X + 1);
                    int p6 = P.at<unsigned char>(Y + 1, X), p7 = P.at<unsigned char>(Y + 1, X - 1);
                    int p8 = P.at<unsigned char>(Y, X - 1), p9 = P.at<unsigned char>(Y - 1, X - 1);
                    bool Delete;
                    if (!GuoHall)
                    {
                        int A = (!p2 && p3) + (!p3 && p4) + (!p4 && p5) + (!p5 && p6) + (!p6 && p7) + (!p7 && p8) + (!p8 && p9) + (!p9 && p2);
                        int Count = p2 + p3 + p4 + p5 + p6 + p7 + p8 + p9;
                        int M1 = Pass == 0 ? p2 * p4 * p6 : p2 * p4 * p8;
                        int M2 = Pass == 0 ? p4 * p6 * p8 : p2 * p6 * p8;
                        Delete = A == 1 && Count >= 2 && Count <= 6 && M1 == 0 && M2 == 0;
                    }
                    else
                    {
                        int C = ((!p2) & (p3 | p4)) + ((!p4) & (p5 | p6)) + ((!p6) & (p7 | p8)) + ((!p8) & (p9 | p2));
                        int N1 = (p9 | p2) + (p3 | p4) + (p5 | p6) + (p7 | p8);
                        int N2 = (p2 | p3) + (p4 | p5) + (p6 | p7) + (p8 | p9);
                        int Nn = std::min(N1, N2);
                        int M = Pass == 0 ? ((p6 | p7 | !p9) & p8) : ((p2 | p3 | !p5) & p4);
                        Delete = C == 1 && Nn >= 2 && Nn <= 3 && M == 0;
                    }
                    if (Delete) Remove.emplace_back(X, Y);
                }
            for (const cv::Point &Q : Remove) P.at<unsigned char>(Q) = 0;
            if (!Remove.empty()) Changed = true;
        }
    }
    P(cv::Rect(1, 1, B.cols, B.rows)).copyTo(B);
}

// Joint bilateral filter of float image In (Ch = 1 or 3 channels, values in [0, 1]) guided by
// Guide (same shape): Gaussian spatial weights (SigmaS, window radius 2 SigmaS) times Gaussian
// range weights of the guide's colour distance (SigmaR); rows run in parallel.
template <int Ch>
cv::Mat JointBilateral(const cv::Mat &Guide, const cv::Mat &In, double SigmaS, double SigmaR)
{
    const int R = (int)std::ceil(2 * SigmaS), W = In.cols, H = In.rows, Side = 2 * R + 1;
    std::vector<float> Spatial(Side * Side), Range(4097, 0.0f);
    for (int Y = -R; Y <= R; Y++)
        for (int X = -R; X <= R; X++) Spatial[(Y + R) * Side + X + R] = (float)std::exp(-(X * X + Y * Y) / (2 * SigmaS * SigmaS));
    // Range[i] = exp(-i / 256): indexed by 256 * distance^2 / (2 SigmaR^2), cut off at 16.
    for (int I = 0; I < 4096; I++) Range[I] = (float)std::exp(-I / 256.0);
    const float ToIndex = (float)(256 / (2 * SigmaR * SigmaR));
    cv::Mat G, P, Out(H, W, In.type());
    cv::copyMakeBorder(Guide, G, R, R, R, R, cv::BORDER_REFLECT);
    cv::copyMakeBorder(In, P, R, R, R, R, cv::BORDER_REFLECT);
    cv::parallel_for_(cv::Range(0, H), [&](const cv::Range &Rows) {
        for (int Y = Rows.start; Y < Rows.end; Y++)
            for (int X = 0; X < W; X++)
            {
                const float *Centre = G.ptr<float>(Y + R) + (X + R) * Ch;
                float Sum[Ch] = {}, Weights = 0;
                for (int DY = 0; DY < Side; DY++)
                {
                    const float *GR = G.ptr<float>(Y + DY) + X * Ch, *PR = P.ptr<float>(Y + DY) + X * Ch;
                    const float *SR = &Spatial[DY * Side];
                    for (int DX = 0; DX < Side; DX++, GR += Ch, PR += Ch)
                    {
                        float D2 = 0;
                        for (int C = 0; C < Ch; C++) D2 += (GR[C] - Centre[C]) * (GR[C] - Centre[C]);
                        float Wt = SR[DX] * Range[std::min((int)(D2 * ToIndex), 4096)];
                        for (int C = 0; C < Ch; C++) Sum[C] += Wt * PR[C];
                        Weights += Wt;
                    }
                }
                float *O = Out.ptr<float>(Y) + X * Ch;
                for (int C = 0; C < Ch; C++) O[C] = Sum[C] / Weights;
            }
    });
    return Out;
}

// Contrast preserving decolorization after Lu, Xu and Jia's real-time version (2012): of the 66
// weightings wR + wG + wB = 1 in steps of 0.1, the one whose gray differences best follow the
// Lab colour differences (their bimodal Gaussian energy, sigma 0.05) over neighbouring and
// random pixel pairs of a 64x64 copy; the full image is then mixed with it. Returns the 8-bit gray.
cv::Mat Decolorize(const cv::Mat &Bgr)
{
    cv::Mat Small, F, Lab;
    cv::resize(Bgr, Small, cv::Size(std::min(64, Bgr.cols), std::min(64, Bgr.rows)), 0, 0, cv::INTER_NEAREST);
    Small.convertTo(F, CV_32F, 1 / 255.0);
    cv::cvtColor(F, Lab, cv::COLOR_BGR2Lab);
    int N = F.rows * F.cols;
    std::vector<std::pair<int, int>> Pairs;
    for (int I = 0; I < N; I++)
    {
        if ((I % F.cols) + 1 < F.cols) Pairs.emplace_back(I, I + 1);
        if (I + F.cols < N) Pairs.emplace_back(I, I + F.cols);
    }
    std::mt19937 Random(12345);
    for (int I = 0; I < N; I++) Pairs.emplace_back(I, (int)(Random() % N));
    const cv::Vec3f *C = F.ptr<cv::Vec3f>(0), *L = Lab.ptr<cv::Vec3f>(0);
    std::vector<float> Delta(Pairs.size());
    for (size_t K = 0; K < Pairs.size(); K++)
    {
        cv::Vec3f D = L[Pairs[K].first] - L[Pairs[K].second];
        Delta[K] = std::sqrt(D.dot(D)) / 100;
    }
    const double Sigma2 = 2 * 0.05 * 0.05;
    double BestE = 1e300, Best[3] = {0.114, 0.587, 0.299};
    for (int R = 0; R <= 10; R++)
        for (int G = 0; G + R <= 10; G++)
        {
            double W[3] = {(10 - R - G) / 10.0, G / 10.0, R / 10.0}, E = 0;
            for (size_t K = 0; K < Pairs.size(); K++)
            {
                cv::Vec3f A = C[Pairs[K].first], B = C[Pairs[K].second];
                double DG = W[0] * (A[0] - B[0]) + W[1] * (A[1] - B[1]) + W[2] * (A[2] - B[2]);
                double P = std::exp(-(DG - Delta[K]) * (DG - Delta[K]) / Sigma2) + std::exp(-(DG + Delta[K]) * (DG + Delta[K]) / Sigma2);
                E -= std::log(P + 1e-300);
            }
            if (E < BestE - 1e-9)
            {
                BestE = E;
                std::copy(W, W + 3, Best);
            }
        }
    cv::Mat Gray;
    cv::transform(Bgr, Gray, cv::Matx13f((float)Best[0], (float)Best[1], (float)Best[2]));
    return Gray;
}

// Frequency-tuned saliency (Achanta et al. 2009) of a float BGR [0, 1] or gray image: the
// distance of each slightly blurred Lab pixel from the image's mean Lab colour.
cv::Mat SaliencyFT(const cv::Mat &F)
{
    cv::Mat Lab, Blur;
    if (F.channels() == 3)
        cv::cvtColor(F, Lab, cv::COLOR_BGR2Lab);
    else
        Lab = F * 100;
    cv::GaussianBlur(Lab, Blur, cv::Size(5, 5), 0);
    cv::Scalar Mean = cv::mean(Lab);
    cv::Mat S(F.size(), CV_32F);
    for (int Y = 0; Y < F.rows; Y++)
        for (int X = 0; X < F.cols; X++)
        {
            double D = 0;
            if (F.channels() == 3)
            {
                cv::Vec3f P = Blur.at<cv::Vec3f>(Y, X);
                for (int C = 0; C < 3; C++) D += (P[C] - Mean[C]) * (P[C] - Mean[C]);
            }
            else
                D = (Blur.at<float>(Y, X) - Mean[0]) * (Blur.at<float>(Y, X) - Mean[0]);
            S.at<float>(Y, X) = (float)std::sqrt(D);
        }
    return S;
}

// Gaussian and Laplacian pyramids for the fusion.
std::vector<cv::Mat> GaussPyramid(const cv::Mat &M, int Levels)
{
    std::vector<cv::Mat> P(1, M);
    for (int L = 1; L < Levels; L++)
    {
        cv::Mat D;
        cv::pyrDown(P.back(), D);
        P.push_back(D);
    }
    return P;
}

std::vector<cv::Mat> LaplacePyramid(const cv::Mat &M, int Levels)
{
    std::vector<cv::Mat> G = GaussPyramid(M, Levels), P(Levels);
    for (int L = 0; L < Levels - 1; L++)
    {
        cv::Mat U;
        cv::pyrUp(G[L + 1], U, G[L].size());
        P[L] = G[L] - U;
    }
    P[Levels - 1] = G[Levels - 1];
    return P;
}

// Ancuti et al.'s fusion-based underwater enhancement of a float image in [0, 1] (BGR or gray):
// red-channel compensation and gray-world white balance, then a gamma-corrected and a sharpened
// version blended by Laplacian-contrast, saliency and saturation weights in a multi-scale fusion.
cv::Mat UnderwaterFusion(const cv::Mat &F)
{
    cv::Mat WB = F.clone();
    if (F.channels() == 3)
    {
        std::vector<cv::Mat> P;
        cv::split(WB, P);
        double MeanR = cv::mean(P[2])[0], MeanG = cv::mean(P[1])[0];
        // Red attenuates most under water: lend it some green where red is weak.
        cv::Mat OneMinusR = 1 - P[2];
        P[2] = P[2] + (MeanG - MeanR) * OneMinusR.mul(P[1]);
        double Means[3], Avg = 0;
        for (int C = 0; C < 3; C++) Avg += (Means[C] = std::max(cv::mean(P[C])[0], 1e-4)) / 3;
        for (int C = 0; C < 3; C++) P[C] *= Avg / Means[C];
        cv::merge(P, WB);
    }
    WB = cv::min(cv::max(WB, 0.0), 1.0);
    // Input 1: gamma corrected; input 2: normalized unsharp masking.
    cv::Mat In1, In2, Blur;
    cv::pow(WB, 1.5, In1);
    cv::GaussianBlur(WB, Blur, cv::Size(0, 0), 3);
    cv::Mat Diff = WB - Blur, DiffN;
    cv::normalize(Diff.reshape(1), DiffN, 0, 1, cv::NORM_MINMAX);
    In2 = (WB + DiffN.reshape(F.channels())) * 0.5;
    const cv::Mat *Inputs[2] = {&In1, &In2};
    cv::Mat Weights[2];
    for (int K = 0; K < 2; K++)
    {
        const cv::Mat &In = *Inputs[K];
        cv::Mat L, Lap;
        if (In.channels() == 3)
            cv::cvtColor(In, L, cv::COLOR_BGR2GRAY);
        else
            L = In;
        cv::Laplacian(L, Lap, CV_32F);
        cv::Mat W = cv::abs(Lap) + SaliencyFT(In) / 100;
        if (In.channels() == 3)
        {
            std::vector<cv::Mat> P;
            cv::split(In, P);
            cv::Mat Sat = cv::Mat::zeros(L.size(), CV_32F);
            for (int C = 0; C < 3; C++) Sat += (P[C] - L).mul(P[C] - L);
            cv::sqrt(Sat / 3, Sat);
            W += Sat;
        }
        Weights[K] = W;
    }
    cv::Mat Sum = Weights[0] + Weights[1] + 0.2;
    int Levels = 1;
    while (Levels < 6 && std::min(F.cols, F.rows) >> Levels >= 8) Levels++;
    std::vector<cv::Mat> Result;
    for (int K = 0; K < 2; K++)
    {
        cv::Mat Wn = (Weights[K] + 0.1) / Sum;
        std::vector<cv::Mat> GW = GaussPyramid(Wn, Levels), LI = LaplacePyramid(*Inputs[K], Levels);
        for (int L = 0; L < Levels; L++)
        {
            cv::Mat WL = GW[L];
            if (F.channels() == 3) cv::merge(std::vector<cv::Mat>(3, GW[L]), WL);
            cv::Mat Part = LI[L].mul(WL);
            if (K == 0)
                Result.push_back(Part);
            else
                Result[L] += Part;
        }
    }
    cv::Mat Out = Result[Levels - 1];
    for (int L = Levels - 2; L >= 0; L--)
    {
        cv::Mat U;
        cv::pyrUp(Out, U, Result[L].size());
        Out = U + Result[L];
    }
    return Out;
}

// A float copy in [0, 1] of the colour planes (BGR or gray, alpha dropped).
cv::Mat UnitColour(const cv::Mat &In)
{
    cv::Mat C = In, F;
    if (In.channels() == 4) cv::cvtColor(In, C, cv::COLOR_BGRA2BGR);
    C.convertTo(F, CV_32F, 1 / 255.0);
    return F;
}

// Stores a float [0, 1] BGR or gray image into Out (alpha kept from In).
void StoreUnit(const cv::Mat &F, const cv::Mat &In, cv::Mat Out)
{
    cv::Mat B;
    F.convertTo(B, CV_8U, 255);
    if (In.channels() == 4)
    {
        std::vector<cv::Mat> P, A;
        cv::split(B, P);
        cv::split(In, A);
        P.push_back(A[3]);
        cv::merge(P, B);
    }
    B.copyTo(Out);
}

// Entropy of the log-intensity histogram of Lum * Gain (Parzen-smoothed, 256 bins spanning the
// values up to 4 times the 8-bit range so that brightening is not clipped into one bin).
double LogEntropy(const cv::Mat &Lum, const cv::Mat &R2, double A, double B, double C)
{
    double Hist[256] = {0};
    const double Scale = 255 / std::log(1 + 1020.0);
    for (int Y = 0; Y < Lum.rows; Y++)
        for (int X = 0; X < Lum.cols; X++)
        {
            double R = R2.at<float>(Y, X);
            double V = Lum.at<float>(Y, X) * (1 + A * R + B * R * R + C * R * R * R);
            double Bin = Scale * std::log(1 + std::min(V, 1020.0));
            int B0 = std::min((int)Bin, 254);
            double T = std::min(Bin - B0, 1.0);
            Hist[B0] += 1 - T;
            Hist[B0 + 1] += T;
        }
    double Sum = 0, H = 0;
    for (int I = 0; I < 256; I++) Sum += Hist[I];
    for (int I = 0; I < 256; I++)
        if (Hist[I] > 0) H -= Hist[I] / Sum * std::log(Hist[I] / Sum);
    return H;
}

// The radial gain 1 + a r^2 + b r^4 + c r^6 must not fall below 1 and must grow with r.
bool GainValid(double A, double B, double C)
{
    for (int I = 0; I <= 20; I++)
    {
        double R = I / 20.0;
        if (1 + A * R * R + B * std::pow(R, 4) + C * std::pow(R, 6) < 1) return false;
        if (2 * A * R + 4 * B * std::pow(R, 3) + 6 * C * std::pow(R, 5) < 0) return false;
    }
    return true;
}

// Squared distance from the image centre, divided by the squared half-diagonal.
cv::Mat RadiusSquared(int W, int H)
{
    cv::Mat R2(H, W, CV_32F);
    double CX = (W - 1) / 2.0, CY = (H - 1) / 2.0, D2 = CX * CX + CY * CY;
    if (D2 <= 0) D2 = 1;
    for (int Y = 0; Y < H; Y++)
        for (int X = 0; X < W; X++) R2.at<float>(Y, X) = (float)(((X - CX) * (X - CX) + (Y - CY) * (Y - CY)) / D2);
    return R2;
}

// One 3x3 kernel's response at every pixel of a float plane (replicated borders).
cv::Mat Respond(const cv::Mat &F, const float K[9])
{
    cv::Mat R;
    cv::filter2D(F, R, CV_32F, cv::Mat(3, 3, CV_32F, const_cast<float *>(K)), cv::Point(-1, -1), 0, cv::BORDER_REPLICATE);
    return R;
}

// The eight 45-degree rotations of a 3x3 compass kernel (outer ring rotated one step each).
std::vector<std::vector<float>> CompassKernels(const float Base[9])
{
    static const int Ring[8] = {0, 1, 2, 5, 8, 7, 6, 3};
    std::vector<std::vector<float>> All;
    for (int R = 0; R < 8; R++)
    {
        std::vector<float> K(9);
        K[4] = Base[4];
        for (int I = 0; I < 8; I++) K[Ring[(I + R) % 8]] = Base[Ring[I]];
        All.push_back(K);
    }
    return All;
}

// Compass edge detector: the largest of the eight rotated kernels' responses, clamped to 0..255.
int CompassEdge(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, const float Base[9])
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    std::vector<std::vector<float>> Kernels = CompassKernels(Base);
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        cv::Mat F, Max, Out;
        P.convertTo(F, CV_32F);
        for (size_t K = 0; K < Kernels.size(); K++)
        {
            cv::Mat R = Respond(F, Kernels[K].data());
            Max = K == 0 ? R : cv::max(Max, R);
        }
        Max.convertTo(Out, CV_8U);
        return Out;
    });
    return IM_STATUS_OK;
}

// Shared shape of the filters that map each colour byte through a 256-entry table.
int ApplyTable(const unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, const unsigned char Table[256])
{
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    cv::Mat Lut(1, 256, CV_8U, const_cast<unsigned char *>(Table));
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        cv::Mat Out;
        cv::LUT(P, Lut, Out);
        return Out;
    });
    return IM_STATUS_OK;
}
} // namespace

// ---------------------------------------------------------------------------------------------
// Image transforms and colour

// Upside down: row Y of Dest is row Height-1-Y of Src.
IM_EXPORT int IM_FlipTopBottom(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel), Out;
    cv::flip(In, Out, 0);
    IM_Store(Out, Dest, Stride);
    return IM_STATUS_OK;
}

// White balance by the Divide blend mode: the image is divided by the colour of its white (the
// mean colour of its brightest 5% of pixels), so that colour becomes pure white and the casts it
// carries go with it. A gray image has its white stretched to 255 the same way.
IM_EXPORT int IM_AWB_DivideMode(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    cv::Mat Gray = GrayOf(In);
    int Hist[256] = {0};
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++) Hist[Gray.at<unsigned char>(Y, X)]++;
    int Need = std::max(1, (int)((double)Width * Height * 0.05)), Level = 255;
    for (int Count = 0; Level > 0 && (Count += Hist[Level]) < Need;) Level--;
    double Sum[3] = {0, 0, 0};
    int Taken = 0;
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
            if (Gray.at<unsigned char>(Y, X) >= Level)
            {
                const unsigned char *P = In.ptr<unsigned char>(Y) + X * Channel;
                for (int C = 0; C < std::min(Channel, 3); C++) Sum[C] += P[C];
                Taken++;
            }
    int Plane = 0;
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        double White = Sum[Plane++] / std::max(Taken, 1);
        cv::Mat Out;
        if (White < 1)
            Out = P.clone();
        else
            P.convertTo(Out, CV_8U, 255.0 / White);
        return Out;
    });
    return IM_STATUS_OK;
}

// Gamma chosen from the image: the exponent that takes the mean luminance to middle gray,
// gamma = ln(0.5) / ln(mean / 255), applied to every colour channel through one table.
IM_EXPORT int IM_AutoGammaCorrection(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    double Mean = cv::mean(GrayOf(IM_Wrap(Src, Width, Height, Stride, Channel)))[0];
    Mean = std::min(std::max(Mean, 1.0), 254.0);
    double Gamma = std::min(std::max(std::log(0.5) / std::log(Mean / 255.0), 0.1), 10.0);
    unsigned char Table[256];
    for (int I = 0; I < 256; I++) Table[I] = IM_ClampToByte(255.0 * std::pow(I / 255.0, Gamma));
    return ApplyTable(Src, Dest, Width, Height, Stride, Table);
}

// Adds zero-mean white Gaussian noise (sigma 20 gray levels) to every colour byte, in place;
// each call draws new noise. Alpha is left alone.
IM_EXPORT int IM_WhiteNoise(unsigned char *Image, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Image, Image, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    std::mt19937 Random(std::random_device{}());
    std::normal_distribution<double> Noise(0.0, 20.0);
    for (int Y = 0; Y < Height; Y++)
    {
        unsigned char *P = Image + (size_t)Y * Stride;
        for (int X = 0; X < Width; X++)
            for (int C = 0; C < std::min(Channel, 3); C++)
                P[X * Channel + C] = IM_ClampToByte(P[X * Channel + C] + Noise(Random));
    }
    return IM_STATUS_OK;
}

// Fusion-based underwater image enhancement (see UnderwaterFusion).
IM_EXPORT int IM_UnderWaterImageEnhancement(unsigned char *Src, unsigned char *Dest, int SrcW, int SrcH, int StrideS)
{
    if (IM_BadArgs(Src, Dest, SrcW, SrcH, StrideS)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(SrcW, StrideS);
    cv::Mat In = CopyOf(Src, SrcW, SrcH, StrideS, Channel);
    cv::Mat Out = UnderwaterFusion(UnitColour(In));
    StoreUnit(Out, In, IM_Wrap(Dest, SrcW, SrcH, StrideS, Channel));
    return IM_STATUS_OK;
}

// Texture removal by rolling guidance (Zhang et al. 2014), with fixed automatic settings: a
// Gaussian (sigma 3) wipes out structures smaller than its scale, then four joint bilateral
// passes (sigma 3, range 0.1) of the original, each guided by the previous result, bring the
// large edges back sharp while the fine texture stays gone.
IM_EXPORT int IM_AutoTextureRemoval(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel), F = UnitColour(In), J;
    cv::GaussianBlur(F, J, cv::Size(0, 0), 3.0, 3.0, cv::BORDER_REFLECT);
    for (int It = 0; It < 4; It++) J = F.channels() == 3 ? JointBilateral<3>(J, F, 3.0, 0.1) : JointBilateral<1>(J, F, 3.0, 0.1);
    StoreUnit(J, In, IM_Wrap(Dest, Width, Height, Stride, Channel));
    return IM_STATUS_OK;
}

// Single-image vignetting correction: the radial gain 1 + a r^2 + b r^4 + c r^6 (never below 1,
// growing outward) that minimizes the entropy of the log-intensity histogram (after Zheng /
// Rohlfing), searched on a reduced luminance copy, then applied to every colour channel.
IM_EXPORT int IM_Devignetting(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    cv::Mat Lum, Small;
    GrayOf(In).convertTo(Lum, CV_32F);
    double Factor = std::min(1.0, 128.0 / std::max(Width, Height));
    cv::resize(Lum, Small, cv::Size(std::max(1, (int)(Width * Factor)), std::max(1, (int)(Height * Factor))), 0, 0, cv::INTER_AREA);
    cv::Mat R2 = RadiusSquared(Small.cols, Small.rows);
    double P[3] = {0, 0, 0}, Best = LogEntropy(Small, R2, 0, 0, 0);
    for (double Step = 0.5; Step >= 0.005; Step /= 2)
    {
        bool Moved = true;
        while (Moved)
        {
            Moved = false;
            for (int K = 0; K < 3; K++)
                for (int Sign = -1; Sign <= 1; Sign += 2)
                {
                    double Q[3] = {P[0], P[1], P[2]};
                    Q[K] += Sign * Step;
                    if (!GainValid(Q[0], Q[1], Q[2])) continue;
                    double H = LogEntropy(Small, R2, Q[0], Q[1], Q[2]);
                    if (H < Best - 1e-9)
                    {
                        Best = H;
                        std::copy(Q, Q + 3, P);
                        Moved = true;
                    }
                }
        }
    }
    cv::Mat Full = RadiusSquared(Width, Height), Gain(Height, Width, CV_32F);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            double R = Full.at<float>(Y, X);
            Gain.at<float>(Y, X) = (float)(1 + P[0] * R + P[1] * R * R + P[2] * R * R * R);
        }
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &Pl) {
        cv::Mat F, Out;
        Pl.convertTo(F, CV_32F);
        F = F.mul(Gain);
        F.convertTo(Out, CV_8U);
        return Out;
    });
    return IM_STATUS_OK;
}

// Contrast preserving decolorization (see Decolorize) of a colour image into an 8-bit gray Dest
// whose rows are padded to 4 bytes when BmpFormat is set (packed otherwise). A gray Src is
// copied over.
IM_EXPORT int IM_ContrastPreservingDecolorization(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int BmpFormat)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel), Gray;
    if (Channel == 1)
        Gray = In;
    else
    {
        cv::Mat Bgr = In;
        if (Channel == 4) cv::cvtColor(In, Bgr, cv::COLOR_BGRA2BGR);
        Gray = Decolorize(Bgr);
    }
    IM_Store(Gray, Dest, GrayStride(Width, BmpFormat));
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Point arithmetic

// Square root, scaled to keep the range: Dest = sqrt(Src / 255) * 255.
IM_EXPORT int IM_Arithmetic_Sqrt_Image(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    unsigned char Table[256];
    for (int I = 0; I < 256; I++) Table[I] = IM_ClampToByte(255.0 * std::sqrt(I / 255.0));
    return ApplyTable(Src, Dest, Width, Height, Stride, Table);
}

// Log transform s = log_(v+1)(1 + v r) on r = Src / 255, scaled back to 0..255: Dest =
// 255 * ln(1 + v Src / 255) / ln(1 + v), v = Base. The larger v, the more the shadows are
// lifted: v = 255 is the classic 255 * ln(1 + Src) / ln(256) (FrmMain's default), v = 1 a mild
// log2 curve (BlurBasedDialog's default), v = 0 leaves the image as it is, -1 < v < 0 darkens.
IM_EXPORT int IM_Arithmetic_Log_Image(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Base)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || !(Base > -1)) return IM_STATUS_InvalidParameter;
    double V = Base;
    unsigned char Table[256];
    for (int I = 0; I < 256; I++)
        Table[I] = std::fabs(V) < 1e-6 ? (unsigned char)I : IM_ClampToByte(255.0 * std::log1p(V * I / 255.0) / std::log1p(V));
    return ApplyTable(Src, Dest, Width, Height, Stride, Table);
}

// ---------------------------------------------------------------------------------------------
// Measures

// How many different pixel values (whole pixels: gray, BGR or BGRA) the image holds.
IM_EXPORT int IM_GetDifferenetColorAmount(unsigned char *Src, int Width, int Height, int Stride, int *Amount)
{
    if (IM_BadArgs(Src, Src, Width, Height, Stride) || Amount == nullptr) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    std::vector<unsigned int> Values;
    Values.reserve((size_t)Width * Height);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + (size_t)Y * Stride;
        for (int X = 0; X < Width; X++, P += Channel)
        {
            unsigned int V = 0;
            for (int C = 0; C < Channel; C++) V = V << 8 | P[C];
            Values.push_back(V);
        }
    }
    std::sort(Values.begin(), Values.end());
    *Amount = (int)(std::unique(Values.begin(), Values.end()) - Values.begin());
    return IM_STATUS_OK;
}

// Noise estimate after Immerkaer (1996): the image convolved with the difference of two
// Laplacians, [1 -2 1; -2 4 -2; 1 -2 1], whose mean absolute value over the inner pixels gives
// sigma = sqrt(pi / 2) * mean / 6. The out value is the variance, sigma squared, as the caller's
// message reports it; colour images give the mean over their colour channels.
IM_EXPORT int IM_EstimateNoise(unsigned char *Src, int Width, int Height, int Stride, float *Sigma)
{
    if (IM_BadArgs(Src, Src, Width, Height, Stride) || Sigma == nullptr) return IM_STATUS_InvalidParameter;
    if (Width < 3 || Height < 3)
    {
        *Sigma = 0;
        return IM_STATUS_OK;
    }
    int Channel = IM_Channel(Width, Stride);
    int Colours = std::min(Channel, 3);
    double Variance = 0;
    for (int C = 0; C < Colours; C++)
    {
        double Sum = 0;
        for (int Y = 1; Y < Height - 1; Y++)
        {
            const unsigned char *U = Src + (size_t)(Y - 1) * Stride, *M = U + Stride, *D = M + Stride;
            for (int X = 1; X < Width - 1; X++)
            {
                int L = (X - 1) * Channel + C, Z = X * Channel + C, R = (X + 1) * Channel + C;
                int V = U[L] - 2 * U[Z] + U[R] - 2 * M[L] + 4 * M[Z] - 2 * M[R] + D[L] - 2 * D[Z] + D[R];
                Sum += std::abs(V);
            }
        }
        double S = std::sqrt(PI / 2) * Sum / (6.0 * (Width - 2) * (Height - 2));
        Variance += S * S / Colours;
    }
    *Sigma = (float)Variance;
    return IM_STATUS_OK;
}

// Light source direction from shading (Zheng and Chellappa 1991) for a Lambertian scene, in
// degrees. Tilt: the direction of the light in the image plane, measured from the X axis
// (counter-clockwise, Y pointing up), taken from the mean of the unit intensity gradients.
// Slant: the angle between the light and the viewing (Z) axis, acos(4 E1 / gamma) with
// gamma = sqrt(6 pi^2 E2 - 48 E1^2) from the first two moments of the luminance.
IM_EXPORT int IM_EstimateTiltAndSlant(unsigned char *Src, int Width, int Height, int Stride, float *Tilt, float *Slant)
{
    if (IM_BadArgs(Src, Src, Width, Height, Stride) || Tilt == nullptr || Slant == nullptr) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat L;
    GrayOf(IM_Wrap(Src, Width, Height, Stride, Channel)).convertTo(L, CV_64F, 1 / 255.0);
    double E1 = cv::mean(L)[0], E2 = cv::mean(L.mul(L))[0];
    double Gamma = std::sqrt(std::max(6 * PI * PI * E2 - 48 * E1 * E1, 0.0));
    double Cos = Gamma > 0 ? std::min(std::max(4 * E1 / Gamma, -1.0), 1.0) : 1.0;
    double SX = 0, SY = 0;
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            double GX = L.at<double>(Y, std::min(X + 1, Width - 1)) - L.at<double>(Y, std::max(X - 1, 0));
            double GY = L.at<double>(std::max(Y - 1, 0), X) - L.at<double>(std::min(Y + 1, Height - 1), X);
            double N = std::sqrt(GX * GX + GY * GY);
            if (N > 0)
            {
                SX += GX / N;
                SY += GY / N;
            }
        }
    *Tilt = (float)(SX == 0 && SY == 0 ? 0 : std::atan2(SY, SX) * 180 / PI);
    *Slant = (float)(std::acos(Cos) * 180 / PI);
    return IM_STATUS_OK;
}

// 1 when every pixel byte is 0 or 255, else 0.
IM_EXPORT int IM_IsBinaryImage_SSE(unsigned char *Src, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Src, Width, Height, Stride)) return 0;
    int Bytes = Width * IM_Channel(Width, Stride);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + (size_t)Y * Stride;
        for (int X = 0; X < Bytes; X++)
            if (P[X] != 0 && P[X] != 255) return 0;
    }
    return 1;
}

// ---------------------------------------------------------------------------------------------
// Binary and gray morphology (foreground: luminance 128 and up; results 0 / 255)

// Zhang-Suen thinning to a one-pixel-wide skeleton.
IM_EXPORT int IM_Thinning_Zhangsuen(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel), B = ForegroundOf(In);
    Thin(B, false);
    StorePlane(B * 255, In, IM_Wrap(Dest, Width, Height, Stride, Channel));
    return IM_STATUS_OK;
}

// Guo-Hall thinning to a one-pixel-wide skeleton.
IM_EXPORT int IM_Thinning_GuoHall(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel), B = ForegroundOf(In);
    Thin(B, true);
    StorePlane(B * 255, In, IM_Wrap(Dest, Width, Height, Stride, Channel));
    return IM_STATUS_OK;
}

// Euclidean distance of each foreground pixel to the nearest background pixel, scaled so the
// largest distance shows as 255, into an 8-bit Dest (rows padded to 4 bytes).
IM_EXPORT int IM_ShowEuclideanDistanceMap(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel), Dist, Out;
    cv::distanceTransform(ForegroundOf(In), Dist, cv::DIST_L2, cv::DIST_MASK_PRECISE);
    double Max = 0;
    cv::minMaxLoc(Dist, nullptr, &Max);
    Dist.convertTo(Out, CV_8U, Max > 0 ? 255.0 / Max : 0);
    IM_Store(Out, Dest, Channel == 1 ? Stride : IM_WidthBytes(Width));
    return IM_STATUS_OK;
}

// Regional maxima (imregionalmax): 255 on every plateau whose neighbours (4 or 8) are all lower.
IM_EXPORT int IM_RegionalMax(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Connectivity)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || (Connectivity != 4 && Connectivity != 8)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) { return RegionalExtrema<unsigned char>(P, Connectivity, true); });
    return IM_STATUS_OK;
}

// Regional minima (imregionalmin): 255 on every plateau whose neighbours (4 or 8) are all higher.
IM_EXPORT int IM_RegionalMin(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Connectivity)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || (Connectivity != 4 && Connectivity != 8)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) { return RegionalExtrema<unsigned char>(P, Connectivity, false); });
    return IM_STATUS_OK;
}

// Hole filling (imfill 'holes', gray or binary): every dark region that the border cannot reach
// through Connectivity-connected paths is raised to the level of its surroundings. Done as the
// complement of the reconstruction of the complement from its border.
IM_EXPORT int IM_ExtendFillHole(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Connectivity)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || (Connectivity != 4 && Connectivity != 8)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        cv::Mat Inverse = 255 - P, Marker = BorderMarker(Inverse);
        ReconstructByDilation(Marker, Inverse, Connectivity);
        cv::Mat Out = 255 - Marker;
        return Out;
    });
    return IM_STATUS_OK;
}

// Border clearing (imclearborder, gray or binary): removes the bright structures that touch the
// image border through Connectivity-connected paths: Src minus its reconstruction from the border.
// Also called by BlurBasedDialog ("清除边界") and ImageReconstructionDialog with Connectivity 4 / 8.
IM_EXPORT int IM_ClearBorder(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Connectivity)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || (Connectivity != 4 && Connectivity != 8)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        cv::Mat Marker = BorderMarker(P);
        ReconstructByDilation(Marker, P, Connectivity);
        cv::Mat Out = P - Marker;
        return Out;
    });
    return IM_STATUS_OK;
}

// Ultimate erosion (bwulterode): 255 at the regional maxima (Connectivity 4 or 8) of the
// Euclidean distance map of the foreground, the centres every object shrinks to last.
IM_EXPORT int IM_UltimateErodeSet(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Connectivity)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || (Connectivity != 4 && Connectivity != 8)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel), Fore = ForegroundOf(In), Dist;
    cv::distanceTransform(Fore, Dist, cv::DIST_L2, cv::DIST_MASK_PRECISE);
    cv::Mat Peaks = RegionalExtrema<float>(Dist, Connectivity, true);
    Peaks.setTo(0, Fore == 0);
    StorePlane(Peaks, In, IM_Wrap(Dest, Width, Height, Stride, Channel));
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Saliency and edges

// Frequency-tuned salient region detection (Achanta et al. 2009) into an 8-bit Dest (rows padded
// to 4 bytes when BmpFormat is set), stretched to 0..255.
IM_EXPORT int IM_SalientRegionDetection_FT(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int BmpFormat)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat S = SaliencyFT(UnitColour(CopyOf(Src, Width, Height, Stride, Channel))), Out;
    cv::normalize(S, S, 0, 255, cv::NORM_MINMAX);
    S.convertTo(Out, CV_8U);
    IM_Store(Out, Dest, GrayStride(Width, BmpFormat));
    return IM_STATUS_OK;
}

// Band-pass edges: the magnitude of the difference of two Gaussians (sigma 1 and 3), which
// keeps the structures between those scales, stretched so the strongest shows as 255.
IM_EXPORT int IM_Bandpass(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        cv::Mat F, Fine, Coarse, Out;
        P.convertTo(F, CV_32F);
        cv::GaussianBlur(F, Fine, cv::Size(0, 0), 1.0, 1.0, cv::BORDER_REPLICATE);
        cv::GaussianBlur(F, Coarse, cv::Size(0, 0), 3.0, 3.0, cv::BORDER_REPLICATE);
        cv::Mat Band = cv::abs(Fine - Coarse);
        double Max = 0;
        cv::minMaxLoc(Band, nullptr, &Max);
        Band.convertTo(Out, CV_8U, Max > 0.5 ? 255.0 / Max : 0);
        return Out;
    });
    return IM_STATUS_OK;
}

// Prewitt gradient magnitude sqrt(Gx^2 + Gy^2), clamped to 255.
IM_EXPORT int IM_Edge_Prewitt(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    static const float KX[9] = {-1, 0, 1, -1, 0, 1, -1, 0, 1}, KY[9] = {-1, -1, -1, 0, 0, 0, 1, 1, 1};
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        cv::Mat F, Mag, Out;
        P.convertTo(F, CV_32F);
        cv::magnitude(Respond(F, KX), Respond(F, KY), Mag);
        Mag.convertTo(Out, CV_8U);
        return Out;
    });
    return IM_STATUS_OK;
}

// Robinson compass edges: the largest response of the eight rotations of the Sobel-shaped kernel.
IM_EXPORT int IM_Edge_Robinson(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    static const float Base[9] = {-1, 0, 1, -2, 0, 2, -1, 0, 1};
    return CompassEdge(Src, Dest, Width, Height, Stride, Base);
}

// Kirsch compass edges: the largest response of the eight rotations of [5 5 5; -3 0 -3; -3 -3 -3].
IM_EXPORT int IM_Edge_Kirsch(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    static const float Base[9] = {5, 5, 5, -3, 0, -3, -3, -3, -3};
    return CompassEdge(Src, Dest, Width, Height, Stride, Base);
}

// Frei-Chen edges: the neighbourhood projected on the nine orthogonal Frei-Chen masks; the result
// is sqrt(M / S) * 255, M the energy in the four edge masks, S the energy in all nine (0 where the
// neighbourhood is flat).
IM_EXPORT int IM_Edge_Frei_Chen(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    const float R = (float)std::sqrt(2.0);
    const float Masks[9][9] = {
        {1, R, 1, 0, 0, 0, -1, -R, -1}, {1, 0, -1, R, 0, -R, 1, 0, -1},
        {0, -1, R, 1, 0, -1, -R, 1, 0}, {R, -1, 0, -1, 0, 1, 0, 1, -R},
        {0, 1, 0, -1, 0, -1, 0, 1, 0}, {-1, 0, 1, 0, 0, 0, 1, 0, -1},
        {1, -2, 1, -2, 4, -2, 1, -2, 1}, {-2, 1, -2, 1, 4, 1, -2, 1, -2},
        {1, 1, 1, 1, 1, 1, 1, 1, 1}};
    const float Norm[9] = {1 / (2 * R), 1 / (2 * R), 1 / (2 * R), 1 / (2 * R), 0.5f, 0.5f, 1 / 6.0f, 1 / 6.0f, 1 / 3.0f};
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        cv::Mat F, M = cv::Mat::zeros(P.size(), CV_32F), S = cv::Mat::zeros(P.size(), CV_32F), Out;
        P.convertTo(F, CV_32F);
        for (int K = 0; K < 9; K++)
        {
            cv::Mat Proj = Respond(F, Masks[K]) * Norm[K];
            cv::Mat E = Proj.mul(Proj);
            S += E;
            if (K < 4) M += E;
        }
        cv::Mat Ratio = M / cv::max(S, 1e-6f), Root;
        Ratio.setTo(0, S < 1e-3f);
        cv::sqrt(Ratio, Root);
        Root.convertTo(Out, CV_8U, 255);
        return Out;
    });
    return IM_STATUS_OK;
}

// ---------------------------------------------------------------------------------------------
// Misc

// Deinterlacing: the odd rows (1, 3, ...) are dropped and rebuilt by interpolating the even rows
// above and below (the last row, when odd, repeats the one above).
IM_EXPORT int IM_Deinterlace(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    int Bytes = Width * IM_Channel(Width, Stride);
    std::vector<unsigned char> In((size_t)Height * Stride);
    std::memcpy(In.data(), Src, In.size());
    for (int Y = 0; Y < Height; Y++)
    {
        unsigned char *D = Dest + (size_t)Y * Stride;
        const unsigned char *Up = In.data() + (size_t)(Y & ~1) * Stride;
        if (Y % 2 == 0 || Y + 1 >= Height)
            std::memcpy(D, Up, Bytes);
        else
        {
            const unsigned char *Down = Up + 2 * (size_t)Stride;
            for (int X = 0; X < Bytes; X++) D[X] = (unsigned char)((Up[X] + Down[X] + 1) / 2);
        }
    }
    return IM_STATUS_OK;
}

// Haar wavelet decomposition to Level levels (fewer if the image gets too small), shown in the
// usual layout: the approximation (averages of 2x2 blocks) in the top-left corner, and for each
// level its horizontal, vertical and diagonal details (half-differences, offset by 128) in the
// three quadrants around it. Odd sizes keep the last column / row in the low band.
IM_EXPORT int IM_Wavelet(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Level)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Level < 0) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        cv::Mat F, Out;
        P.convertTo(F, CV_32F);
        cv::Mat Shown(F.size(), CV_32F, cv::Scalar(128));
        int W = F.cols, H = F.rows;
        for (int L = 0; L < Level && W >= 2 && H >= 2; L++)
        {
            int LW = (W + 1) / 2, LH = (H + 1) / 2;
            cv::Mat T(H, W, CV_32F), N(H, W, CV_32F);
            for (int Y = 0; Y < H; Y++) // rows: averages left, half-differences right
                for (int X = 0; X < LW; X++)
                {
                    float A = F.at<float>(Y, 2 * X), B = 2 * X + 1 < W ? F.at<float>(Y, 2 * X + 1) : A;
                    T.at<float>(Y, X) = (A + B) / 2;
                    if (2 * X + 1 < W) T.at<float>(Y, LW + X) = (A - B) / 2;
                }
            for (int X = 0; X < W; X++) // columns: averages up, half-differences down
                for (int Y = 0; Y < LH; Y++)
                {
                    float A = T.at<float>(2 * Y, X), B = 2 * Y + 1 < H ? T.at<float>(2 * Y + 1, X) : A;
                    N.at<float>(Y, X) = (A + B) / 2;
                    if (2 * Y + 1 < H) N.at<float>(LH + Y, X) = (A - B) / 2;
                }
            // Details of this level go to the display with the 128 offset; the approximation
            // is decomposed again.
            for (int Y = 0; Y < H; Y++)
                for (int X = 0; X < W; X++)
                    if (X >= LW || Y >= LH) Shown.at<float>(Y, X) = 128 + N.at<float>(Y, X);
            F = cv::Mat(F.size(), CV_32F, cv::Scalar(0));
            N(cv::Rect(0, 0, LW, LH)).copyTo(F(cv::Rect(0, 0, LW, LH)));
            W = LW;
            H = LH;
        }
        F(cv::Rect(0, 0, W, H)).copyTo(Shown(cv::Rect(0, 0, W, H)));
        Shown.convertTo(Out, CV_8U);
        return Out;
    });
    return IM_STATUS_OK;
}

// Histogram matching: each colour channel is remapped so its cumulative histogram follows the
// given 256-bin one (counts, any total): HistgramB for blue (and for a gray image), HistgramG
// and HistgramR for green and red. A histogram with no counts leaves its channel as it is.
IM_EXPORT int IM_HistgramMatching(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int *HistgramB, int *HistgramG, int *HistgramR)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || !HistgramB || !HistgramG || !HistgramR) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    int *Targets[3] = {HistgramB, HistgramG, HistgramR};
    int Plane = 0;
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        const int *Target = Targets[Plane++];
        double TargetSum = 0, SrcHist[256] = {0}, Cum[256], TCum[256];
        for (int I = 0; I < 256; I++) TargetSum += std::max(Target[I], 0);
        if (TargetSum <= 0) return P.clone();
        for (int Y = 0; Y < P.rows; Y++)
            for (int X = 0; X < P.cols; X++) SrcHist[P.at<unsigned char>(Y, X)]++;
        double A = 0, B = 0;
        for (int I = 0; I < 256; I++)
        {
            Cum[I] = (A += SrcHist[I]) / ((double)P.rows * P.cols);
            TCum[I] = (B += std::max(Target[I], 0)) / TargetSum;
        }
        unsigned char Table[256];
        for (int I = 0, T = 0; I < 256; I++)
        {
            while (T < 255 && TCum[T] < Cum[I] - 1e-12) T++;
            Table[I] = (unsigned char)T;
        }
        cv::Mat Out;
        cv::LUT(P, cv::Mat(1, 256, CV_8U, Table), Out);
        return Out;
    });
    return IM_STATUS_OK;
}

// 2D colour table: Lut is a 512x512 24-bit Hald CLUT (level 8: 64 levels a channel, cell
// r + 64 g + 4096 b in raster order, 1536-byte rows, BGR bytes); every pixel's colour is looked
// up with trilinear interpolation. A gray image takes the luminance of the colour its gray
// maps to; alpha is kept.
IM_EXPORT int IM_Lut2D(unsigned char *Src, unsigned char *Lut, unsigned char *Dest, int Width, int Height, int Stride)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Lut == nullptr) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    auto Cell = [&](int R, int G, int B) { return Lut + (size_t)(R + 64 * G + 4096 * B) * 3; };
    auto Look = [&](int B, int G, int R, double Out[3]) {
        double Pos[3] = {R * 63 / 255.0, G * 63 / 255.0, B * 63 / 255.0};
        int I0[3], I1[3];
        double T[3];
        for (int K = 0; K < 3; K++)
        {
            I0[K] = std::min((int)Pos[K], 62);
            I1[K] = I0[K] + 1;
            T[K] = Pos[K] - I0[K];
        }
        Out[0] = Out[1] = Out[2] = 0;
        for (int Corner = 0; Corner < 8; Corner++)
        {
            int Idx[3];
            double Wt = 1;
            for (int K = 0; K < 3; K++)
            {
                bool High = Corner >> K & 1;
                Idx[K] = High ? I1[K] : I0[K];
                Wt *= High ? T[K] : 1 - T[K];
            }
            const unsigned char *C = Cell(Idx[0], Idx[1], Idx[2]);
            for (int K = 0; K < 3; K++) Out[K] += Wt * C[K];
        }
    };
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = In.ptr<unsigned char>(Y);
        unsigned char *D = Dest + (size_t)Y * Stride;
        for (int X = 0; X < Width; X++)
        {
            double C[3];
            if (Channel == 1)
            {
                Look(P[X], P[X], P[X], C);
                D[X] = IM_ClampToByte(0.114 * C[0] + 0.587 * C[1] + 0.299 * C[2]);
            }
            else
            {
                const unsigned char *Q = P + X * Channel;
                Look(Q[0], Q[1], Q[2], C);
                for (int K = 0; K < 3; K++) D[X * Channel + K] = IM_ClampToByte(C[K]);
                if (Channel == 4) D[X * Channel + 3] = Q[3];
            }
        }
    }
    return IM_STATUS_OK;
}

// Blind watermark in the frequency domain: the mark (any 8, 24 or 32-bit image, its ink being
// whatever differs from its background) is scaled into the upper-left part of the centred
// spectrum and mirrored point-symmetrically (so the image stays real), then the matching spatial
// pattern, a faint texture of about 3 gray levels, is added to every colour channel. The mark
// shows in IM_ShowFFT's spectrum and not in the picture.
IM_EXPORT int IM_AddImageBlindWaterMark(unsigned char *Src, unsigned char *WaterMark, unsigned char *Dest, int Width, int Height, int Stride, int WidthW, int HeightW, int StrideW)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || IM_BadArgs(WaterMark, WaterMark, WidthW, HeightW, StrideW)) return IM_STATUS_InvalidParameter;
    if (Width < 16 || Height < 16) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat In = CopyOf(Src, Width, Height, Stride, Channel);
    cv::Mat Mark = GrayOf(IM_Wrap(WaterMark, WidthW, HeightW, StrideW, IM_Channel(WidthW, StrideW))), Ink;
    Mark.convertTo(Ink, CV_32F, 1 / 255.0);
    if (cv::mean(Ink)[0] > 0.5) Ink = 1 - Ink; // dark ink on a light ground
    // The mark's box in the centred spectrum: from (W/16, H/16), at most 3/8 of each side.
    int BoxW = Width * 3 / 8, BoxH = Height * 3 / 8;
    double Fit = std::min((double)BoxW / WidthW, (double)BoxH / HeightW);
    int MW = std::max(1, (int)(WidthW * Fit)), MH = std::max(1, (int)(HeightW * Fit));
    cv::resize(Ink, Ink, cv::Size(MW, MH), 0, 0, cv::INTER_AREA);
    int OX = Width / 16, OY = Height / 16;
    cv::Mat Spectrum = cv::Mat::zeros(Height, Width, CV_32FC2); // full complex, imaginary 0
    for (int Y = 0; Y < MH; Y++)
        for (int X = 0; X < MW; X++)
        {
            float V = Ink.at<float>(Y, X);
            // Centred (shifted) position to the unshifted DFT index, and its mirror.
            int U = ((OX + X) - Width / 2 + Width) % Width, W = ((OY + Y) - Height / 2 + Height) % Height;
            Spectrum.at<cv::Vec2f>(W, U)[0] += V;
            Spectrum.at<cv::Vec2f>((Height - W) % Height, (Width - U) % Width)[0] += V;
        }
    cv::Mat Pattern;
    cv::dft(Spectrum, Pattern, cv::DFT_INVERSE | cv::DFT_REAL_OUTPUT | cv::DFT_SCALE);
    cv::Scalar Mean, Dev;
    cv::meanStdDev(Pattern, Mean, Dev);
    if (Dev[0] <= 0) return IM_STATUS_InvalidParameter; // a blank mark
    Pattern *= 3.0 / Dev[0];
    PerPlane(In, IM_Wrap(Dest, Width, Height, Stride, Channel), [&](const cv::Mat &P) {
        cv::Mat F, Out;
        P.convertTo(F, CV_32F);
        F += Pattern;
        F.convertTo(Out, CV_8U);
        return Out;
    });
    return IM_STATUS_OK;
}
