// Stand-in for ImageMaster.dll (which can't be had): BlurBasedDialog's exports from
// IM_ALTM_Retinex to IM_FrankleMccannRetinex (blurs, morphology, edges, tone and colour
// corrections), on OpenCV where it does the work and plain loops where it does not.
#include "ImageMaster.h"
#include <vector>
#include <functional>

namespace
{
typedef std::function<cv::Mat(const cv::Mat &)> PlaneFilter;

// Runs Filter on every colour plane (8-bit in, 8-bit out, same size) of a 1, 3 or 4 channel
// image; a 32-bit image keeps Src's alpha. Src is copied first, so Src == Dest is fine.
int ForEachPlane(const unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, const PlaneFilter &Filter)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride)) return IM_STATUS_InvalidParameter;
    try
    {
        int Channel = IM_Channel(Width, Stride);
        cv::Mat In = IM_Wrap(Src, Width, Height, Stride, Channel).clone();
        std::vector<cv::Mat> Planes;
        cv::split(In, Planes);
        for (int C = 0; C < std::min(Channel, 3); C++) Planes[C] = Filter(Planes[C]);
        cv::Mat Out;
        cv::merge(Planes, Out);
        IM_Store(Out, Dest, Stride);
    }
    catch (const cv::Exception &)
    {
        return IM_STATUS_InvalidParameter;
    }
    return IM_STATUS_OK;
}

cv::Mat ToFloat(const cv::Mat &Plane)
{
    cv::Mat F;
    Plane.convertTo(F, CV_32F);
    return F;
}

cv::Mat ToByte(const cv::Mat &F, double Scale = 1, double Shift = 0)
{
    cv::Mat B;
    F.convertTo(B, CV_8U, Scale, Shift);
    return B;
}

cv::Mat Square(int Radius)
{
    return cv::getStructuringElement(cv::MORPH_RECT, cv::Size(2 * Radius + 1, 2 * Radius + 1));
}

cv::Mat Disk(int Radius)
{
    return cv::getStructuringElement(cv::MORPH_ELLIPSE, cv::Size(2 * Radius + 1, 2 * Radius + 1));
}

// Gaussian of standard deviation Sigma approximated by Passes box (moving-average) passes of
// odd widths (Kovesi's choice of widths), in float.
cv::Mat BoxesForGauss(const cv::Mat &Plane, double Sigma, int Passes)
{
    cv::Mat F = ToFloat(Plane);
    double Ideal = std::sqrt(12 * Sigma * Sigma / Passes + 1);
    int Lower = std::max(1, (int)std::floor(Ideal));
    if (Lower % 2 == 0) Lower--;
    int Upper = Lower + 2;
    int Many = (int)std::lround((12 * Sigma * Sigma - Passes * Lower * Lower - 4.0 * Passes * Lower - 3.0 * Passes) / (-4.0 * Lower - 4));
    for (int I = 0; I < Passes; I++)
    {
        int W = I < Many ? Lower : Upper;
        if (W > 1) cv::blur(F, F, cv::Size(W, W), cv::Point(-1, -1), cv::BORDER_REPLICATE);
    }
    return ToByte(F);
}

// First-order recursive (exponential) smoothing forward and backward along each row.
void ExpRows(cv::Mat &F, float A)
{
    for (int Y = 0; Y < F.rows; Y++)
    {
        float *P = F.ptr<float>(Y);
        float S = P[0];
        for (int X = 0; X < F.cols; X++) P[X] = S = A * S + (1 - A) * P[X];
        S = P[F.cols - 1];
        for (int X = F.cols - 1; X >= 0; X--) P[X] = S = A * S + (1 - A) * P[X];
    }
}

// Guided filter of I by itself (He et al.), window radius R, regularisation Eps (float in/out).
cv::Mat SelfGuided(const cv::Mat &I, int R, double Eps)
{
    cv::Size K(2 * R + 1, 2 * R + 1);
    cv::Mat Mean, Sq, MeanSq;
    cv::blur(I, Mean, K, cv::Point(-1, -1), cv::BORDER_REPLICATE);
    cv::blur(I.mul(I), MeanSq, K, cv::Point(-1, -1), cv::BORDER_REPLICATE);
    cv::Mat Var = MeanSq - Mean.mul(Mean);
    cv::Mat A = Var / (Var + Eps);
    cv::Mat B = Mean - A.mul(Mean);
    cv::blur(A, A, K, cv::Point(-1, -1), cv::BORDER_REPLICATE);
    cv::blur(B, B, K, cv::Point(-1, -1), cv::BORDER_REPLICATE);
    return A.mul(I) + B;
}

// Value below which Fraction of the histogram lies (from the bottom), and above which it lies
// (from the top).
void ClipLimits(const double *Hist, double Total, double Fraction, int &Low, int &High)
{
    double Limit = Total * Fraction, Sum = 0;
    for (Low = 0; Low < 255; Low++)
        if ((Sum += Hist[Low]) > Limit) break;
    Sum = 0;
    for (High = 255; High > 0; High--)
        if ((Sum += Hist[High]) > Limit) break;
}

// Lut mapping Low..High linearly onto 0..255; with Balance, a gamma then puts Mean (the mean
// byte value the stretch gives) at mid gray.
void StretchLut(int Low, int High, bool Balance, double Mean, unsigned char *Lut)
{
    double Gamma = 1;
    if (Balance && Mean > 0 && Mean < 255) Gamma = std::min(3.0, std::max(1 / 3.0, std::log(0.5) / std::log(Mean / 255)));
    for (int V = 0; V < 256; V++)
    {
        double T = High > Low ? (V - Low) / (double)(High - Low) : V / 255.0;
        T = std::min(1.0, std::max(0.0, T));
        Lut[V] = IM_ClampToByte(255 * std::pow(T, Gamma));
    }
}

// Colour channels of Src (at most 3) as float planes 0..255, plus alpha when present.
std::vector<cv::Mat> ColourPlanes(const cv::Mat &In)
{
    std::vector<cv::Mat> Planes;
    cv::split(In, Planes);
    for (auto &P : Planes) P = ToFloat(P);
    return Planes;
}

// Merges float colour planes (rounded and clamped) and the untouched alpha of In into Dest.
void StorePlanes(std::vector<cv::Mat> Planes, const cv::Mat &In, unsigned char *Dest, int Stride)
{
    std::vector<cv::Mat> Bytes;
    cv::split(In, Bytes);
    for (size_t C = 0; C < Planes.size() && C < 3; C++) Bytes[C] = ToByte(Planes[C]);
    cv::Mat Out;
    cv::merge(Bytes, Out);
    IM_Store(Out, Dest, Stride);
}

// Brightness used by the tone corrections: the channel mean of the colour planes.
cv::Mat Luminance(const std::vector<cv::Mat> &Planes)
{
    int Colour = std::min((int)Planes.size(), 3);
    if (Colour == 1) return Planes[0].clone();
    return (Planes[0] * 0.114 + Planes[1] * 0.587 + Planes[2] * 0.299);
}

// Geodesic reconstruction: by dilation (Marker <= Mask, grows under Mask) or by erosion
// (Marker >= Mask, shrinks over Mask), with 8-connectivity, until nothing changes.
cv::Mat ReconstructMorph(cv::Mat Marker, const cv::Mat &Mask, bool ByDilation)
{
    cv::Mat Kernel = Square(1), Next, Diff;
    for (;;)
    {
        if (ByDilation)
        {
            cv::dilate(Marker, Next, Kernel);
            cv::min(Next, Mask, Next);
        }
        else
        {
            cv::erode(Marker, Next, Kernel);
            cv::max(Next, Mask, Next);
        }
        cv::compare(Next, Marker, Diff, cv::CMP_NE);
        Marker = Next.clone();
        if (cv::countNonZero(Diff) == 0) return Marker;
    }
}

// Sliding-window DCT denoising (Yu and Sapiro): every Block x Block window (stepping Step pixels)
// is transformed (orthonormal DCT-II), coefficients below 3 Sigma are zeroed (DC kept), and the
// inverse transforms of the overlapping windows are averaged.
template <int N>
cv::Mat DctDenoise(const cv::Mat &Plane, float Sigma, int Step)
{
    if (Sigma <= 0) return Plane.clone();
    cv::Mat F;
    cv::copyMakeBorder(ToFloat(Plane), F, N - 1, N - 1, N - 1, N - 1, cv::BORDER_REPLICATE);
    cv::Mat Sum = cv::Mat::zeros(F.size(), CV_32F), Count = cv::Mat::zeros(F.size(), CV_32F);
    float D[N][N], In[N][N], T[N][N], C[N][N];
    for (int K = 0; K < N; K++)
        for (int I = 0; I < N; I++)
            D[K][I] = (float)((K == 0 ? std::sqrt(1.0 / N) : std::sqrt(2.0 / N)) * std::cos(CV_PI * (2 * I + 1) * K / (2.0 * N)));
    float Limit = 3 * Sigma;
    std::vector<int> Xs, Ys;
    for (int X = 0; X + N <= F.cols; X += Step) Xs.push_back(X);
    if (Xs.back() != F.cols - N) Xs.push_back(F.cols - N);
    for (int Y = 0; Y + N <= F.rows; Y += Step) Ys.push_back(Y);
    if (Ys.back() != F.rows - N) Ys.push_back(F.rows - N);
    for (int Y0 : Ys)
        for (int X0 : Xs)
        {
            for (int I = 0; I < N; I++)
            {
                const float *P = F.ptr<float>(Y0 + I) + X0;
                for (int J = 0; J < N; J++) In[I][J] = P[J];
            }
            // C = D * In * D^T, zeroing small coefficients.
            for (int I = 0; I < N; I++)
                for (int K = 0; K < N; K++)
                {
                    float S = 0;
                    for (int J = 0; J < N; J++) S += In[I][J] * D[K][J];
                    T[I][K] = S;
                }
            for (int K = 0; K < N; K++)
                for (int L = 0; L < N; L++)
                {
                    float S = 0;
                    for (int I = 0; I < N; I++) S += D[K][I] * T[I][L];
                    C[K][L] = ((K || L) && std::fabs(S) < Limit) ? 0 : S;
                }
            // In = D^T * C * D.
            for (int K = 0; K < N; K++)
                for (int J = 0; J < N; J++)
                {
                    float S = 0;
                    for (int L = 0; L < N; L++) S += C[K][L] * D[L][J];
                    T[K][J] = S;
                }
            for (int I = 0; I < N; I++)
            {
                float *S = Sum.ptr<float>(Y0 + I) + X0, *W = Count.ptr<float>(Y0 + I) + X0;
                for (int J = 0; J < N; J++)
                {
                    float V = 0;
                    for (int K = 0; K < N; K++) V += D[K][I] * T[K][J];
                    S[J] += V;
                    W[J] += 1;
                }
            }
        }
    cv::Mat Out = Sum / Count;
    return ToByte(Out(cv::Rect(N - 1, N - 1, Plane.cols, Plane.rows)));
}

// Deriche's recursive filter along rows: the smoothing one, or the first derivative scaled so a
// ramp of slope 1 gives 1. Alpha is Deriche's scale (larger = sharper).
void DericheRows(cv::Mat &F, double Alpha, bool Derivative)
{
    double E = std::exp(-Alpha), E2 = std::exp(-2 * Alpha);
    double K = (1 - E) * (1 - E) / (1 + 2 * Alpha * E - E2);
    // The derivative is Deriche's up to its gain, which is set below from a ramp's response.
    double A1 = Derivative ? 0 : K, A2 = Derivative ? 1 : K * E * (Alpha - 1);
    double A3 = Derivative ? -1 : K * E * (Alpha + 1), A4 = Derivative ? 0 : -K * E2;
    double B1 = 2 * E, B2 = -E2;
    int N = F.cols;
    std::vector<double> Y1(N), Y2(N), X(N);
    auto Run = [&](std::vector<double> &Out) {
        for (int I = 0; I < N; I++)
        {
            double Xm1 = X[std::max(I - 1, 0)], Ym1 = I > 0 ? Y1[I - 1] : 0, Ym2 = I > 1 ? Y1[I - 2] : 0;
            if (I == 0) Ym1 = Ym2 = (A1 + A2) * X[0] / (1 - B1 - B2);
            if (I == 1) Ym2 = (A1 + A2) * X[0] / (1 - B1 - B2);
            Y1[I] = A1 * X[I] + A2 * Xm1 + B1 * Ym1 + B2 * Ym2;
        }
        for (int I = N - 1; I >= 0; I--)
        {
            double Xp1 = X[std::min(I + 1, N - 1)], Xp2 = X[std::min(I + 2, N - 1)];
            double Yp1 = I < N - 1 ? Y2[I + 1] : (A3 + A4) * X[N - 1] / (1 - B1 - B2);
            double Yp2 = I < N - 2 ? Y2[I + 2] : (A3 + A4) * X[N - 1] / (1 - B1 - B2);
            Y2[I] = A3 * Xp1 + A4 * Xp2 + B1 * Yp1 + B2 * Yp2;
        }
        for (int I = 0; I < N; I++) Out[I] = Y1[I] + Y2[I];
    };
    double Gain = 1;
    if (Derivative)
    {
        // Response to a ramp of slope 1, measured in the middle of a long row.
        int Saved = N;
        N = 256;
        Y1.assign(N, 0), Y2.assign(N, 0), X.assign(N, 0);
        std::vector<double> R(N);
        for (int I = 0; I < N; I++) X[I] = I;
        Run(R);
        Gain = std::fabs(R[N / 2]) > 1e-12 ? 1 / R[N / 2] : 1;
        N = Saved;
        Y1.assign(N, 0), Y2.assign(N, 0), X.assign(N, 0);
    }
    std::vector<double> Out(N);
    for (int Y = 0; Y < F.rows; Y++)
    {
        float *P = F.ptr<float>(Y);
        for (int I = 0; I < N; I++) X[I] = P[I];
        Run(Out);
        for (int I = 0; I < N; I++) P[I] = (float)(Out[I] * Gain);
    }
}

// 1D Gaussian of Sigma (Order 0), its first (Order 1) or second (Order 2) derivative.
cv::Mat GaussKernel(double Sigma, int Order)
{
    int R = std::max(1, (int)std::ceil(4 * Sigma));
    cv::Mat K(2 * R + 1, 1, CV_32F);
    double Sum = 0;
    for (int I = -R; I <= R; I++) Sum += std::exp(-I * I / (2 * Sigma * Sigma));
    for (int I = -R; I <= R; I++)
    {
        double G = std::exp(-I * I / (2 * Sigma * Sigma)) / Sum, S2 = Sigma * Sigma;
        // filter2D correlates, so the odd kernel is mirrored to act as a convolution.
        K.at<float>(R - I) = (float)(Order == 0 ? G : Order == 1 ? -I / S2 * G : (I * I - S2) / (S2 * S2) * G);
    }
    if (Order == 2) K -= cv::mean(K)[0];
    return K;
}

// Binary helpers for the binary-image tools: plane > 127 is foreground.
cv::Mat Binary(const cv::Mat &Plane)
{
    cv::Mat B;
    cv::threshold(Plane, B, 127, 255, cv::THRESH_BINARY);
    return B;
}

// One bwmorph-style pass on a 0/255 image; returns whether anything changed.
bool MorphPass(cv::Mat &B, int Operation)
{
    cv::Mat P;
    cv::copyMakeBorder(B, P, 1, 1, 1, 1, cv::BORDER_CONSTANT, 0);
    cv::Mat Out = B.clone();
    bool Changed = false;
    for (int Y = 0; Y < B.rows; Y++)
    {
        const unsigned char *U = P.ptr<unsigned char>(Y), *M = P.ptr<unsigned char>(Y + 1), *D = P.ptr<unsigned char>(Y + 2);
        unsigned char *O = Out.ptr<unsigned char>(Y);
        for (int X = 0; X < B.cols; X++)
        {
            // n[0..8]: row by row the 3x3 neighbourhood, n[4] the centre; 1 = foreground.
            int N[9] = {U[X] > 0, U[X + 1] > 0, U[X + 2] > 0, M[X] > 0, M[X + 1] > 0, M[X + 2] > 0, D[X] > 0, D[X + 1] > 0, D[X + 2] > 0};
            int Eight = N[0] + N[1] + N[2] + N[3] + N[5] + N[6] + N[7] + N[8];
            int V = N[4];
            switch (Operation)
            {
            case 0: // Remove: interior pixels (all 4 neighbours set) become background.
                if (V && N[1] && N[3] && N[5] && N[7]) V = 0;
                break;
            case 1: // Fill: isolated background pixels surrounded by foreground become set.
                if (!V && Eight == 8) V = 1;
                break;
            case 2: // Clean: isolated foreground pixels become background.
                if (V && Eight == 0) V = 0;
                break;
            case 3: // Hbreak: the centre of an H-shaped connection is removed.
                if (V && ((N[0] && N[1] && N[2] && !N[3] && !N[5] && N[6] && N[7] && N[8]) ||
                          (N[0] && !N[1] && N[2] && N[3] && N[5] && N[6] && !N[7] && N[8])))
                    V = 0;
                break;
            default: // Majority: set when 5 or more pixels of the 3x3 neighbourhood are set.
                V = Eight + N[4] >= 5;
                break;
            }
            unsigned char Value = V ? 255 : 0;
            if (Value != O[X]) Changed = true;
            O[X] = Value;
        }
    }
    B = Out;
    return Changed;
}

// Sobel responses (3x3, unscaled) of an 8-bit plane as float images.
void SobelXY(const cv::Mat &Plane, cv::Mat &Gx, cv::Mat &Gy)
{
    cv::Sobel(Plane, Gx, CV_32F, 1, 0, 3, 1, 0, cv::BORDER_REPLICATE);
    cv::Sobel(Plane, Gy, CV_32F, 0, 1, 3, 1, 0, cv::BORDER_REPLICATE);
}

// Keeps A only where it is a maximum of A along the row (Horizontal) or the column.
cv::Mat Thin(const cv::Mat &A, bool Horizontal)
{
    cv::Mat Out = cv::Mat::zeros(A.size(), CV_32F);
    for (int Y = 0; Y < A.rows; Y++)
        for (int X = 0; X < A.cols; X++)
        {
            float V = A.at<float>(Y, X);
            float P = Horizontal ? A.at<float>(Y, std::max(X - 1, 0)) : A.at<float>(std::max(Y - 1, 0), X);
            float N = Horizontal ? A.at<float>(Y, std::min(X + 1, A.cols - 1)) : A.at<float>(std::min(Y + 1, A.rows - 1), X);
            if (V >= P && V >= N) Out.at<float>(Y, X) = V;
        }
    return Out;
}
} // namespace

// ---------------------------------------------------------------------------------------------
// Blurs

// Mean over the (2 Radius + 1) square around each pixel.
static int IM_BoxBlur_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    if (Radius < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat F = ToFloat(P);
        cv::blur(F, F, cv::Size(2 * Radius + 1, 2 * Radius + 1), cv::Point(-1, -1), cv::BORDER_REPLICATE);
        return ToByte(F);
    });
}
IM_VARIANTS3(int, IM_BoxBlur, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

// Gaussian blur of standard deviation Radius by a 2nd (tent) or 4th order binomial-style cascade
// of moving averages, and by three of them ("三次均值模拟").
static int IM_BinomialFilter2_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    if (Radius < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) { return BoxesForGauss(P, Radius, 2); });
}
IM_VARIANTS3(int, IM_BinomialFilter2, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

static int IM_BinomialFilter4_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    if (Radius < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) { return BoxesForGauss(P, Radius, 4); });
}
IM_VARIANTS3(int, IM_BinomialFilter4, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

static int IM_FastGaussBlur_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    if (Radius < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) { return BoxesForGauss(P, Radius, 3); });
}
IM_VARIANTS3(int, IM_FastGaussBlur, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Base), (Src, Dest, Width, Height, Stride, Base))

// Exponential blur: a first-order recursive filter forward and backward along rows, then
// columns; a pixel Radius away weighs about a tenth of the centre.
static int IM_ExpBlur_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    if (Radius < 0) return IM_STATUS_InvalidParameter;
    float A = Radius == 0 ? 0 : (float)std::exp(-2.3 / Radius);
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat F = ToFloat(P);
        ExpRows(F, A);
        cv::Mat T = F.t();
        ExpRows(T, A);
        return ToByte(T.t());
    });
}
IM_VARIANTS3(int, IM_ExpBlur, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

// Convolution with a KerWidth x KerHeight float kernel (row-major) through the DFT; the image is
// extended by replicating its edges.
IM_EXPORT int IM_FFTConv2(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float *Kernel, int KerWidth, int KerHeight)
{
    if (Kernel == nullptr || KerWidth <= 0 || KerHeight <= 0) return IM_STATUS_InvalidParameter;
    cv::Mat K = cv::Mat(KerHeight, KerWidth, CV_32F, Kernel).clone();
    return ForEachPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        int Left = KerWidth / 2, Top = KerHeight / 2;
        cv::Mat F;
        cv::copyMakeBorder(ToFloat(P), F, Top, KerHeight - 1 - Top, Left, KerWidth - 1 - Left, cv::BORDER_REPLICATE);
        cv::Size Size(cv::getOptimalDFTSize(F.cols), cv::getOptimalDFTSize(F.rows));
        cv::Mat FA = cv::Mat::zeros(Size, CV_32F), FK = cv::Mat::zeros(Size, CV_32F);
        F.copyTo(FA(cv::Rect(0, 0, F.cols, F.rows)));
        K.copyTo(FK(cv::Rect(0, 0, K.cols, K.rows)));
        cv::dft(FA, FA, 0, F.rows);
        cv::dft(FK, FK, 0, K.rows);
        cv::mulSpectrums(FA, FK, FA, 0);
        cv::dft(FA, FA, cv::DFT_INVERSE | cv::DFT_SCALE, F.rows);
        // Full convolution: output (y, x) sits at (y + KerHeight - 1, x + KerWidth - 1).
        return ToByte(FA(cv::Rect(KerWidth - 1, KerHeight - 1, P.cols, P.rows)));
    });
}

// Butterworth low pass of order 2 in the frequency domain; Threshold is the cut-off distance
// D0 from the centre of the spectrum, in frequency samples.
IM_EXPORT int IM_ButterworthLowPass(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Threshold)
{
    if (Threshold <= 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat F;
        cv::Size Size(cv::getOptimalDFTSize(P.cols), cv::getOptimalDFTSize(P.rows));
        cv::copyMakeBorder(ToFloat(P), F, 0, Size.height - P.rows, 0, Size.width - P.cols, cv::BORDER_REFLECT);
        cv::Mat Spectrum;
        cv::dft(F, Spectrum, cv::DFT_COMPLEX_OUTPUT);
        for (int V = 0; V < Spectrum.rows; V++)
        {
            cv::Vec2f *S = Spectrum.ptr<cv::Vec2f>(V);
            double Dv = std::min(V, Spectrum.rows - V);
            for (int U = 0; U < Spectrum.cols; U++)
            {
                double Du = std::min(U, Spectrum.cols - U);
                double D2 = (Du * Du + Dv * Dv) / ((double)Threshold * Threshold);
                S[U] *= (float)(1 / (1 + D2 * D2));
            }
        }
        cv::dft(Spectrum, F, cv::DFT_INVERSE | cv::DFT_SCALE | cv::DFT_REAL_OUTPUT);
        return ToByte(F(cv::Rect(0, 0, P.cols, P.rows)));
    });
}

// ---------------------------------------------------------------------------------------------
// Denoising and sharpening

// Perona-Malik anisotropic diffusion on the 8-neighbourhood (diagonals at half weight):
// Length iterations with conductance exp(-(d / 20)^2), so edges stronger than ~20 stay.
static int IM_AnisotropicDiffusion3X3_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Length)
{
    if (Length < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat F = ToFloat(P), Pad;
        const float K2 = 20.0f * 20.0f, Lambda = 1.0f / 6;
        static const int Dx[8] = {-1, 0, 1, -1, 1, -1, 0, 1}, Dy[8] = {-1, -1, -1, 0, 0, 1, 1, 1};
        for (int It = 0; It < Length; It++)
        {
            cv::copyMakeBorder(F, Pad, 1, 1, 1, 1, cv::BORDER_REPLICATE);
            for (int Y = 0; Y < F.rows; Y++)
                for (int X = 0; X < F.cols; X++)
                {
                    float C = Pad.at<float>(Y + 1, X + 1), Flow = 0;
                    for (int N = 0; N < 8; N++)
                    {
                        float D = Pad.at<float>(Y + 1 + Dy[N], X + 1 + Dx[N]) - C;
                        float W = (Dx[N] && Dy[N]) ? 0.5f : 1.0f;
                        Flow += W * D * std::exp(-D * D / K2);
                    }
                    F.at<float>(Y, X) = C + Lambda * Flow;
                }
        }
        return ToByte(F);
    });
}
IM_VARIANTS3(int, IM_AnisotropicDiffusion3X3, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Length), (Src, Dest, Width, Height, Stride, Length))

// Sliding 8x8 DCT denoising (Sigma: noise standard deviation); FastMode steps windows by 2.
static int IM_DCT_Denoising_8x8_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Sigma, int FastMode)
{
    if (Sigma < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) { return DctDenoise<8>(P, Sigma, FastMode ? 2 : 1); });
}
IM_VARIANTS3(int, IM_DCT_Denoising_8x8, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Sigma, int FastMode), (Src, Dest, Width, Height, Stride, Sigma, FastMode))

static int IM_DCT_Denoising_4x4_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Sigma)
{
    if (Sigma < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) { return DctDenoise<4>(P, Sigma, 1); });
}
IM_EXPORT int IM_DCT_Denoising_4x4_PureC(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Sigma)
{
    return IM_DCT_Denoising_4x4_Impl(Src, Dest, Width, Height, Stride, Sigma);
}
IM_EXPORT int IM_DCT_Denoising_4x4_SSE(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Sigma)
{
    return IM_DCT_Denoising_4x4_Impl(Src, Dest, Width, Height, Stride, Sigma);
}

// Sharpening without halos: the detail left by an edge-preserving (bilateral) smoothing is
// added back Amount / 100 times.
static int IM_EdgePreservedSharpen_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Amount)
{
    if (Amount < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat Base;
        cv::bilateralFilter(P, Base, 7, 40, 3, cv::BORDER_REPLICATE);
        cv::Mat F = ToFloat(P);
        return ToByte(F + (F - ToFloat(Base)) * (Amount / 100.0f));
    });
}
IM_VARIANTS3(int, IM_EdgePreservedSharpen, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Amount), (Src, Dest, Width, Height, Stride, Amount))

// Vertical stripes: each column's mean minus the mean of the columns within WindowsWidth / 2
// around it is the column's stripe offset, taken off every pixel of the column.
IM_EXPORT int IM_Destripe(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int WindowsWidth)
{
    if (WindowsWidth < 1) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat F = ToFloat(P), Column, Smooth;
        cv::reduce(F, Column, 0, cv::REDUCE_AVG);
        int W = WindowsWidth | 1;
        cv::blur(Column, Smooth, cv::Size(W, 1), cv::Point(-1, -1), cv::BORDER_REFLECT);
        cv::Mat Offset = Column - Smooth;
        for (int Y = 0; Y < F.rows; Y++) F.row(Y) -= Offset;
        return ToByte(F);
    });
}

// ---------------------------------------------------------------------------------------------
// Morphology

// Closing (dilation then erosion) with a (2 Radius + 1) square.
static int IM_Close_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    if (Radius < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat Out;
        cv::morphologyEx(P, Out, cv::MORPH_CLOSE, Square(Radius));
        return Out;
    });
}
IM_VARIANTS3(int, IM_Close, (unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius), (Src, Dest, Width, Height, Stride, Radius))

// Black-hat: closing (square of 2 Radius + 1) minus the image, i.e. the dark details smaller
// than the square; with Reconstruct the closing is a closing by reconstruction, which keeps
// the shape of whatever the square does not fill.
IM_EXPORT int IM_BlackHat(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Reconstruct)
{
    if (Radius < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat Closed;
        if (Reconstruct)
        {
            cv::dilate(P, Closed, Square(Radius));
            Closed = ReconstructMorph(Closed, P, false);
        }
        else
            cv::morphologyEx(P, Closed, cv::MORPH_CLOSE, Square(Radius));
        return cv::Mat(Closed - P);
    });
}

// Contrast from morphology: image + top-hat - black-hat (square of 2 Radius + 1, or a disc
// when Smooth).
IM_EXPORT int IM_EnhanceContrastBasedonTopBotHat(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Smooth)
{
    if (Radius < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat Kernel = Smooth ? Disk(Radius) : Square(Radius), Opened, Closed;
        cv::morphologyEx(P, Opened, cv::MORPH_OPEN, Kernel);
        cv::morphologyEx(P, Closed, cv::MORPH_CLOSE, Kernel);
        cv::Mat F = ToFloat(P);
        return ToByte(F + (F - ToFloat(Opened)) - (ToFloat(Closed) - F));
    });
}

// Erosion / dilation by Radius: a (2 round(Radius) + 1) square (gray-level min / max), or with
// Iso a Euclidean disc, from the distance map of the binary (> 127) image.
static int ErodeOrDilate(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Radius, int Iso, bool Dilate)
{
    if (!(Radius >= 0)) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat Out;
        if (!Iso)
        {
            cv::Mat Kernel = Square((int)std::lround(Radius));
            if (Dilate) cv::dilate(P, Out, Kernel);
            else cv::erode(P, Out, Kernel);
            return Out;
        }
        // Distance of each pixel to the nearest pixel of the other class.
        cv::Mat B = Binary(P), Distance;
        cv::Mat Seeds = Dilate ? B == 0 : B != 0;
        cv::distanceTransform(Seeds, Distance, cv::DIST_L2, cv::DIST_MASK_PRECISE);
        // Dilation: background pixels within Radius of foreground become foreground;
        // erosion: foreground pixels within Radius of background become background.
        if (Dilate) Out = B | (Distance <= Radius);
        else Out = B & (Distance > Radius);
        return Out;
    });
}

IM_EXPORT int IM_Erode(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Radius, int Iso)
{
    return ErodeOrDilate(Src, Dest, Width, Height, Stride, Radius, Iso, false);
}

IM_EXPORT int IM_Dilate(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Radius, int Iso)
{
    return ErodeOrDilate(Src, Dest, Width, Height, Stride, Radius, Iso, true);
}

// Binary (> 127) morphology in the manner of bwmorph, repeated Loop times or until stable:
// 0 Remove, 1 Fill, 2 Clean, 3 Hbreak, 4 Majority.
IM_EXPORT int IM_BW_MorphologicalOperations(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Operation, int Loop)
{
    if (Operation < 0 || Operation > 4 || Loop < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat B = Binary(P);
        for (int I = 0; I < Loop; I++)
            if (!MorphPass(B, Operation)) break;
        return B;
    });
}

// Binary (> 127) image: 8-connected white regions (or black ones, with ClearBlackPoint) of
// fewer than Area pixels are set to the other colour.
IM_EXPORT int IM_ClearIsolatePoint(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Area, int ClearBlackPoint)
{
    if (Area < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat B = Binary(P);
        cv::Mat Target = ClearBlackPoint ? (B == 0) : B, Labels, Stats, Centroids;
        int Count = cv::connectedComponentsWithStats(Target, Labels, Stats, Centroids, 8, CV_32S);
        std::vector<unsigned char> Clear(Count, 0);
        for (int L = 1; L < Count; L++) Clear[L] = Stats.at<int>(L, cv::CC_STAT_AREA) < Area;
        for (int Y = 0; Y < B.rows; Y++)
            for (int X = 0; X < B.cols; X++)
                if (Clear[Labels.at<int>(Y, X)]) B.at<unsigned char>(Y, X) = ClearBlackPoint ? 255 : 0;
        return B;
    });
}

// Binary (> 127) image: holes (4-connected black regions that do not touch the border) of at
// most SmallestArea pixels are filled white; with FillBackColor, white islands inside black
// are filled black instead.
IM_EXPORT int IM_FillHole(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int FillBackColor, int SmallestArea)
{
    if (SmallestArea < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat B = Binary(P);
        cv::Mat Holes = FillBackColor ? B : (B == 0), Labels, Stats, Centroids;
        int Count = cv::connectedComponentsWithStats(Holes, Labels, Stats, Centroids, 4, CV_32S);
        std::vector<unsigned char> Fill(Count, 0);
        for (int L = 1; L < Count; L++)
        {
            int X = Stats.at<int>(L, cv::CC_STAT_LEFT), Y = Stats.at<int>(L, cv::CC_STAT_TOP);
            int W = Stats.at<int>(L, cv::CC_STAT_WIDTH), H = Stats.at<int>(L, cv::CC_STAT_HEIGHT);
            bool Border = X == 0 || Y == 0 || X + W == B.cols || Y + H == B.rows;
            Fill[L] = !Border && Stats.at<int>(L, cv::CC_STAT_AREA) <= SmallestArea;
        }
        for (int Y = 0; Y < B.rows; Y++)
            for (int X = 0; X < B.cols; X++)
                if (Fill[Labels.at<int>(Y, X)]) B.at<unsigned char>(Y, X) = FillBackColor ? 0 : 255;
        return B;
    });
}

// Bernsen local threshold: with the minimum and maximum of the (2 Radius + 1) square, a pixel
// is white when it is at least their mid-range; where the local contrast is under 15 the
// whole window is one class, white when the mid-range is at least 128.
IM_EXPORT int IM_BernsenLocalThresholding(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius)
{
    if (Radius < 0) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat Max, Min;
        cv::dilate(P, Max, Square(Radius), cv::Point(-1, -1), 1, cv::BORDER_REPLICATE);
        cv::erode(P, Min, Square(Radius), cv::Point(-1, -1), 1, cv::BORDER_REPLICATE);
        cv::Mat Out(P.size(), CV_8U);
        for (int Y = 0; Y < P.rows; Y++)
            for (int X = 0; X < P.cols; X++)
            {
                int Hi = Max.at<unsigned char>(Y, X), Lo = Min.at<unsigned char>(Y, X), Mid = (Hi + Lo + 1) / 2;
                bool White = Hi - Lo < 15 ? Mid >= 128 : P.at<unsigned char>(Y, X) >= Mid;
                Out.at<unsigned char>(Y, X) = White ? 255 : 0;
            }
        return Out;
    });
}

// ---------------------------------------------------------------------------------------------
// Edges and derivatives

// Sobel amplitude (divided by 4, so a full step gives 255): 0 sum_sqrt, 1 sum_abs,
// 2 thin_sum_abs, 3 thin_max_abs (non-maximum suppressed along x and y), 4 |x'|, 5 |y'|.
IM_EXPORT int IM_Edge_Sobel(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int FilterType)
{
    if (FilterType < 0 || FilterType > 5) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat Gx, Gy, Out;
        SobelXY(P, Gx, Gy);
        Gx = cv::abs(Gx), Gy = cv::abs(Gy);
        switch (FilterType)
        {
        case 0: cv::magnitude(Gx, Gy, Out); break;
        case 1: Out = Gx + Gy; break;
        case 2: Out = Thin(Gx, true) + Thin(Gy, false); break;
        case 3: Out = cv::max(Thin(Gx, true), Thin(Gy, false)); break;
        case 4: Out = Gx; break;
        default: Out = Gy; break;
        }
        return ToByte(Out, 0.25);
    });
}

// Roberts cross on the 2x2 block A B / C D: 0 roberts_max max(|A-D|, |B-C|), 1 gradient_max
// max(|A+B-C-D|, |A+C-B-D|), 2 gradient_sum (their sum).
IM_EXPORT int IM_Edge_Roberts(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int FilterType)
{
    if (FilterType < 0 || FilterType > 2) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat Out(P.size(), CV_8U);
        for (int Y = 0; Y < P.rows; Y++)
            for (int X = 0; X < P.cols; X++)
            {
                int X1 = std::min(X + 1, P.cols - 1), Y1 = std::min(Y + 1, P.rows - 1);
                int A = P.at<unsigned char>(Y, X), B = P.at<unsigned char>(Y, X1);
                int C = P.at<unsigned char>(Y1, X), D = P.at<unsigned char>(Y1, X1);
                int V;
                if (FilterType == 0) V = std::max(std::abs(A - D), std::abs(B - C));
                else
                {
                    int G1 = std::abs(A + B - C - D), G2 = std::abs(A + C - B - D);
                    V = FilterType == 1 ? std::max(G1, G2) : G1 + G2;
                }
                Out.at<unsigned char>(Y, X) = (unsigned char)std::min(V, 255);
            }
        return Out;
    });
}

// Laplace: FilterMask 0 n_4, 1 n_8, 2 n_8_isotropic; ResultType 0 absolute value, 1 signed
// value clipped to 0..255.
IM_EXPORT int IM_Edge_Laplace(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int ResultType, int FilterMask)
{
    if (ResultType < 0 || ResultType > 1 || FilterMask < 0 || FilterMask > 2) return IM_STATUS_InvalidParameter;
    static const float Masks[3][9] = {{0, 1, 0, 1, -4, 1, 0, 1, 0},
                                      {1, 1, 1, 1, -8, 1, 1, 1, 1},
                                      {10 / 16.f, 22 / 16.f, 10 / 16.f, 22 / 16.f, -128 / 16.f, 22 / 16.f, 10 / 16.f, 22 / 16.f, 10 / 16.f}};
    cv::Mat Kernel(3, 3, CV_32F, (void *)Masks[FilterMask]);
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat L;
        cv::filter2D(ToFloat(P), L, CV_32F, Kernel, cv::Point(-1, -1), 0, cv::BORDER_REPLICATE);
        return ToByte(ResultType == 0 ? cv::Mat(cv::abs(L)) : L);
    });
}

// Absolute Laplacian of Gaussian with a Size x Size mask (Sigma as OpenCV picks it for that
// size: 0.8 for 3, 1.1 for 5, 1.4 for 7, 1.7 for 9), scaled by Sigma^2.
IM_EXPORT int IM_Edge_Laplace_of_Gauss(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Size)
{
    if (Size < 3 || Size % 2 == 0) return IM_STATUS_InvalidParameter;
    double Sigma = 0.3 * ((Size - 1) * 0.5 - 1) + 0.8;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat G, L;
        cv::GaussianBlur(ToFloat(P), G, cv::Size(Size, Size), Sigma, Sigma, cv::BORDER_REPLICATE);
        cv::Laplacian(G, L, CV_32F, 1, 1, 0, cv::BORDER_REPLICATE);
        return ToByte(cv::abs(L), Sigma * Sigma);
    });
}

// High pass: the image minus its Size x Size mean, around 128 (flat areas give 128).
IM_EXPORT int IM_Edge_Highpass_Image(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Size)
{
    if (Size < 1) return IM_STATUS_InvalidParameter;
    int K = Size | 1;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat F = ToFloat(P), Mean;
        cv::blur(F, Mean, cv::Size(K, K), cv::Point(-1, -1), cv::BORDER_REPLICATE);
        return ToByte(F - Mean, 1, 128);
    });
}

// Deriche edge amplitude with a recursive smoothing of scale Sigma (Deriche's alpha =
// 5 / (2 sqrt(pi) Sigma)): Type 0 |d/dx|, 1 |d/dy|, 2 gradient magnitude.
IM_EXPORT int IM_Edge_Deriche(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Sigma, int Type)
{
    if (!(Sigma > 0) || Type < 0 || Type > 2) return IM_STATUS_InvalidParameter;
    double Alpha = 5 / (2 * std::sqrt(CV_PI) * Sigma);
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat F = ToFloat(P);
        // x derivative: derivative along rows, smoothing along columns; y the other way.
        cv::Mat Gx = F.clone(), Gy = F.t();
        DericheRows(Gx, Alpha, true);
        cv::Mat T = Gx.t();
        DericheRows(T, Alpha, false);
        Gx = T.t();
        DericheRows(Gy, Alpha, true);
        T = Gy.t();
        DericheRows(T, Alpha, false);
        Gy = T;
        cv::Mat Out;
        if (Type == 0) Out = cv::abs(Gx);
        else if (Type == 1) Out = cv::abs(Gy);
        else cv::magnitude(Gx, Gy, Out);
        return ToByte(Out);
    });
}

// Gaussian derivatives of scale Sigma (Component as in BlurBasedDialog's list: 0 x', 1 y',
// 2 |gradient|, 3 direction, 4 xx, 5 yy, 6 xy, 7 det Hessian, 8 Laplace, 9 mean curvature,
// 10 Gaussian curvature, 11 area (less 1), 12/13 eigenvalues, 14..17 second derivatives across/along
// the gradient). Signed results are shown around 128, scaled so the largest |value| reaches
// 0 or 255; non-negative ones from 0, the largest at 255; the direction -pi..pi over 0..255.
IM_EXPORT int IM_Derivate_Gauss_PureC(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Sigma, int Component)
{
    if (!(Sigma > 0) || Component < 0 || Component > 17) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat F = ToFloat(P), G0 = GaussKernel(Sigma, 0), G1 = GaussKernel(Sigma, 1), G2 = GaussKernel(Sigma, 2);
        cv::Mat Lx, Ly, Lxx, Lyy, Lxy;
        cv::sepFilter2D(F, Lx, CV_32F, G1, G0, cv::Point(-1, -1), 0, cv::BORDER_REPLICATE);
        cv::sepFilter2D(F, Ly, CV_32F, G0, G1, cv::Point(-1, -1), 0, cv::BORDER_REPLICATE);
        cv::sepFilter2D(F, Lxx, CV_32F, G2, G0, cv::Point(-1, -1), 0, cv::BORDER_REPLICATE);
        cv::sepFilter2D(F, Lyy, CV_32F, G0, G2, cv::Point(-1, -1), 0, cv::BORDER_REPLICATE);
        cv::sepFilter2D(F, Lxy, CV_32F, G1, G1, cv::Point(-1, -1), 0, cv::BORDER_REPLICATE);
        cv::Mat R(F.size(), CV_32F);
        bool Signed = true;
        for (int Y = 0; Y < F.rows; Y++)
            for (int X = 0; X < F.cols; X++)
            {
                double x = Lx.at<float>(Y, X), y = Ly.at<float>(Y, X), xx = Lxx.at<float>(Y, X);
                double yy = Lyy.at<float>(Y, X), xy = Lxy.at<float>(Y, X), G2n = x * x + y * y, V = 0;
                double Root = std::sqrt((xx - yy) * (xx - yy) / 4 + xy * xy);
                double Across = x * x * yy - 2 * x * y * xy + y * y * xx, Along = x * x * xx + 2 * x * y * xy + y * y * yy;
                switch (Component)
                {
                case 0: V = x; break;
                case 1: V = y; break;
                case 2: V = std::sqrt(G2n), Signed = false; break;
                case 3: V = G2n > 1e-6 ? std::atan2(y, x) : 0; break;
                case 4: V = xx; break;
                case 5: V = yy; break;
                case 6: V = xy; break;
                case 7: V = xx * yy - xy * xy; break;
                case 8: V = xx + yy; break;
                case 9: V = ((1 + x * x) * yy - 2 * x * y * xy + (1 + y * y) * xx) / (2 * std::pow(1 + G2n, 1.5)); break;
                case 10: V = (xx * yy - xy * xy) / ((1 + G2n) * (1 + G2n)); break;
                case 11: V = std::sqrt(1 + G2n) - 1, Signed = false; break;
                case 12: V = (xx + yy) / 2 + Root; break;
                case 13: V = (xx + yy) / 2 - Root; break;
                case 14: V = G2n > 1e-4 ? Across / G2n : 0; break;
                case 15: V = G2n > 1e-4 ? Across / std::pow(G2n, 1.5) : 0; break;
                case 16: V = G2n > 1e-4 ? Along / G2n : 0; break;
                default: V = G2n > 1e-4 ? (x * y * (yy - xx) + (x * x - y * y) * xy) / G2n : 0; break;
                }
                R.at<float>(Y, X) = (float)V;
            }
        if (Component == 3) return ToByte(R, 255 / (2 * CV_PI), 127.5);
        // Values under 1e-3 are rounding noise of a flat image, shown as zero.
        double Min, Max;
        cv::minMaxLoc(R, &Min, &Max);
        if (!Signed) return ToByte(R, Max > 1e-3 ? 255 / Max : 0);
        double Largest = std::max(std::fabs(Min), std::fabs(Max));
        return ToByte(R, Largest > 1e-3 ? 127 / Largest : 0, 128);
    });
}

// ---------------------------------------------------------------------------------------------
// Tone and colour

// Power law: 255 * (v / 255)^E.
IM_EXPORT int IM_Arithmetic_Pow_Image(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float E)
{
    if (!(E >= 0)) return IM_STATUS_InvalidParameter;
    unsigned char Lut[256];
    for (int V = 0; V < 256; V++) Lut[V] = IM_ClampToByte(255 * std::pow(V / 255.0, (double)E));
    return ForEachPlane(Src, Dest, Width, Height, Stride, [&](const cv::Mat &P) {
        cv::Mat Out;
        cv::LUT(P, cv::Mat(1, 256, CV_8U, Lut), Out);
        return Out;
    });
}

// Auto levels / auto contrast: CutLimit of the pixels is clipped at each end and the rest
// stretched to 0..255, channel by channel (levels) or with one range for all colour channels
// (contrast, which keeps the hues). Enhanced also sets a gamma that brings the mean to 128.
static int AutoStretch(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float CutLimit, int Enhanced, bool PerChannel)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || !(CutLimit >= 0) || CutLimit >= 0.5f) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride), Colour = std::min(Channel, 3);
    std::vector<double> Hist(Colour * 256, 0);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *S = Src + Y * Stride;
        for (int X = 0; X < Width; X++)
            for (int C = 0; C < Colour; C++) Hist[C * 256 + S[X * Channel + C]]++;
    }
    double All[256] = {0};
    for (int C = 0; C < Colour; C++)
        for (int V = 0; V < 256; V++) All[V] += Hist[C * 256 + V];
    unsigned char Lut[3][256];
    for (int C = 0; C < Colour; C++)
    {
        const double *H = PerChannel ? &Hist[C * 256] : All;
        double Total = (double)Width * Height * (PerChannel ? 1 : Colour);
        int Low, High;
        ClipLimits(H, Total, CutLimit, Low, High);
        if (High <= Low)
        {
            for (int V = 0; V < 256; V++) Lut[C][V] = (unsigned char)V;
            continue;
        }
        double Mean = 0;
        for (int V = 0; V < 256; V++) Mean += H[V] * std::min(255.0, std::max(0.0, 255.0 * (V - Low) / (High - Low)));
        StretchLut(Low, High, Enhanced != 0, Mean / Total, Lut[C]);
    }
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *S = Src + Y * Stride;
        unsigned char *D = Dest + Y * Stride;
        for (int X = 0; X < Width; X++)
        {
            for (int C = 0; C < Colour; C++) D[X * Channel + C] = Lut[C][S[X * Channel + C]];
            if (Channel == 4) D[X * 4 + 3] = S[X * 4 + 3];
        }
    }
    return IM_STATUS_OK;
}

IM_EXPORT int IM_AutoLevel(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float CutLimit, int Enhanced)
{
    return AutoStretch(Src, Dest, Width, Height, Stride, CutLimit, Enhanced, true);
}

IM_EXPORT int IM_AutoContrast(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float CutLimit, int Enhanced)
{
    return AutoStretch(Src, Dest, Width, Height, Stride, CutLimit, Enhanced, false);
}

// Gray-world white balance: each colour channel is scaled so its mean equals the mean of the
// three; pixels with any channel below Threshold or above 255 - Threshold (too dark or nearly
// saturated) are left out of the means. A gray image is returned unchanged.
IM_EXPORT int IM_AWB_GrayWorld(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Threshold)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Threshold < 0 || Threshold > 127) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    if (Channel == 1)
    {
        if (Src != Dest)
            for (int Y = 0; Y < Height; Y++) std::memmove(Dest + Y * Stride, Src + Y * Stride, Width);
        return IM_STATUS_OK;
    }
    double Sum[3] = {0}, AllSum[3] = {0}, Count = 0;
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *S = Src + Y * Stride;
        for (int X = 0; X < Width; X++, S += Channel)
        {
            for (int C = 0; C < 3; C++) AllSum[C] += S[C];
            int Lo = std::min(S[0], std::min(S[1], S[2])), Hi = std::max(S[0], std::max(S[1], S[2]));
            if (Lo < Threshold || Hi > 255 - Threshold) continue;
            for (int C = 0; C < 3; C++) Sum[C] += S[C];
            Count++;
        }
    }
    if (Count == 0) std::copy(AllSum, AllSum + 3, Sum);
    double Gray = (Sum[0] + Sum[1] + Sum[2]) / 3;
    unsigned char Lut[3][256];
    for (int C = 0; C < 3; C++)
        for (int V = 0; V < 256; V++) Lut[C][V] = IM_ClampToByte(Sum[C] > 0 ? V * Gray / Sum[C] : V);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *S = Src + Y * Stride;
        unsigned char *D = Dest + Y * Stride;
        for (int X = 0; X < Width; X++)
        {
            for (int C = 0; C < 3; C++) D[X * Channel + C] = Lut[C][S[X * Channel + C]];
            if (Channel == 4) D[X * 4 + 3] = S[X * 4 + 3];
        }
    }
    return IM_STATUS_OK;
}

// Adaptive local tone mapping (Ahn et al.) for low-light images: global adaptation
// log(L / Lavg + 1) / log(Lmax / Lavg + 1), then local adaptation against a guided-filtered
// copy, then a stretch that clips Cutlimit of the pixels at each end; colours follow the
// luminance ratio.
static int IM_ALTM_Retinex_Impl(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Cutlimit)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || !(Cutlimit >= 0) || Cutlimit >= 0.5f) return IM_STATUS_InvalidParameter;
    try
    {
        cv::Mat In = IM_Wrap(Src, Width, Height, Stride).clone();
        std::vector<cv::Mat> Planes = ColourPlanes(In);
        cv::Mat Lw = Luminance(Planes) / 255.0, LogL;
        cv::log(Lw + 0.001, LogL);
        double Avg = std::exp(cv::mean(LogL)[0]), Max;
        cv::minMaxLoc(Lw, nullptr, &Max);
        cv::Mat Lg;
        cv::log(Lw / Avg + 1, Lg);
        Lg /= std::log(Max / Avg + 1);
        // Local adaptation.
        int R = std::max(2, std::min(Width, Height) / 40);
        cv::Mat Hg = SelfGuided(Lg, R, 0.01);
        double LgMax;
        cv::minMaxLoc(Lg, nullptr, &LgMax);
        cv::Mat LogLg;
        cv::log(Lg + 0.001, LogLg);
        double Beta = 10 * std::exp(cv::mean(LogLg)[0]);
        cv::Mat Alpha = 1 + Lg * (36 / std::max(LgMax, 1e-6)), Ratio, Lout;
        cv::log(Lg / (cv::max(Hg, 0.001)) + Beta, Ratio);
        Lout = Alpha.mul(Ratio);
        // Stretch with clipping from the histogram of Lout.
        double Lo, Hi;
        cv::minMaxLoc(Lout, &Lo, &Hi);
        if (Hi > Lo)
        {
            std::vector<float> Values(Lout.begin<float>(), Lout.end<float>());
            std::sort(Values.begin(), Values.end());
            size_t Cut = (size_t)(Cutlimit * (Values.size() - 1));
            Lo = Values[Cut], Hi = Values[Values.size() - 1 - Cut];
            if (Hi <= Lo) Hi = Lo + 1e-6;
        }
        else
            Lo = 0, Hi = std::max(Hi, 1e-6);
        cv::Mat Target = cv::min(cv::max((Lout - Lo) / (Hi - Lo), 0), 1) * 255;
        int Colour = std::min((int)Planes.size(), 3);
        cv::Mat Gain = Target / cv::max(Lw * 255, 0.5);
        for (int C = 0; C < Colour; C++) Planes[C] = Colour == 1 ? Target : Planes[C].mul(Gain);
        StorePlanes(Planes, In, Dest, Stride);
    }
    catch (const cv::Exception &)
    {
        return IM_STATUS_InvalidParameter;
    }
    return IM_STATUS_OK;
}
IM_VARIANTS3(int, IM_ALTM_Retinex, (unsigned char *Src, unsigned char *Mask, int Width, int Height, int Stride, float Cutlimit), (Src, Mask, Width, Height, Stride, Cutlimit))

// Backlight repair: the illumination (brightest channel, smoothed by a Gaussian, or by an
// edge-preserving guided filter with UseEpfFilter) sets a per-pixel gain sqrt(255 / light),
// at most MaxFactor, so dark areas are lifted and bright ones kept.
IM_EXPORT int IM_BacklightRepair(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int MaxFactor, int UseEpfFilter)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || MaxFactor < 1) return IM_STATUS_InvalidParameter;
    try
    {
        cv::Mat In = IM_Wrap(Src, Width, Height, Stride).clone();
        std::vector<cv::Mat> Planes = ColourPlanes(In);
        int Colour = std::min((int)Planes.size(), 3);
        cv::Mat Light = Planes[0].clone();
        for (int C = 1; C < Colour; C++) Light = cv::max(Light, Planes[C]);
        int R = std::max(2, std::min(Width, Height) / 30);
        if (UseEpfFilter) Light = SelfGuided(Light / 255, R, 0.02) * 255;
        else cv::GaussianBlur(Light, Light, cv::Size(2 * R + 1, 2 * R + 1), R / 2.0, R / 2.0, cv::BORDER_REPLICATE);
        cv::Mat Gain;
        cv::sqrt(255 / cv::max(Light, 1), Gain);
        Gain = cv::min(cv::max(Gain, 1), MaxFactor);
        for (int C = 0; C < Colour; C++) Planes[C] = Planes[C].mul(Gain);
        StorePlanes(Planes, In, Dest, Stride);
    }
    catch (const cv::Exception &)
    {
        return IM_STATUS_InvalidParameter;
    }
    return IM_STATUS_OK;
}

// Frankle-McCann Retinex (as in Funt, Ciurea and McCann's Matlab version): in the log domain,
// lightness estimates are compared with pixels at shrinking spiral distances (Iter times per
// distance), reset at the maximum and averaged; the result is shown white-patch normalised, so
// the lightest area of each channel becomes 255.
IM_EXPORT int IM_FrankleMccannRetinex(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Iter)
{
    if (Iter < 1) return IM_STATUS_InvalidParameter;
    return ForEachPlane(Src, Dest, Width, Height, Stride, [=](const cv::Mat &P) {
        cv::Mat L;
        cv::log(ToFloat(P) + 1, L);
        double Maximum;
        cv::minMaxLoc(L, nullptr, &Maximum);
        cv::Mat OP(L.size(), CV_32F, cv::Scalar(Maximum)), IP;
        int Rows = L.rows, Cols = L.cols;
        auto Compare = [&](int SRow, int SCol) {
            IP = OP.clone();
            if (std::abs(SRow) < Rows && std::abs(SCol) < Cols)
            {
                int R0 = std::max(SRow, 0), C0 = std::max(SCol, 0), R1 = std::max(-SRow, 0), C1 = std::max(-SCol, 0);
                int H = Rows - std::abs(SRow), W = Cols - std::abs(SCol);
                // IP(to) = OP(from) + L(to) - L(from), where to = from + shift.
                cv::Rect To(C0, R0, W, H), From(C1, R1, W, H);
                cv::Mat Value = OP(From) + L(To) - L(From);
                Value.copyTo(IP(To));
            }
            cv::min(IP, Maximum, IP);
            OP = (IP + OP) * 0.5;
        };
        int Shift = 1 << std::max(0, (int)std::floor(std::log2((double)std::min(Rows, Cols))) - 1);
        while (std::abs(Shift) >= 1)
        {
            for (int I = 0; I < Iter; I++)
            {
                Compare(0, Shift);
                Compare(Shift, 0);
            }
            Shift = -Shift / 2;
        }
        cv::Mat Out;
        cv::exp(OP - Maximum, Out);
        return ToByte(Out, 255);
    });
}
