// Stand-in for ImageMaster.dll (which can't be had): the exports behind RotateDialog,
// WeightedMedianBlurDialog ("分离的双边滤波", "Domain Transform Filter"), LocalBinaryDialog,
// LaplacePyramidFusionDialog and EdgeCannyDialog, on OpenCV where it does the work.
#include "ImageMaster.h"
#include <vector>

// Gray levels of a 1, 3 or 4 channel image (BGR weights 0.114, 0.587, 0.299; alpha ignored).
static cv::Mat GrayOf(const cv::Mat &Src)
{
    if (Src.channels() == 1) return Src.clone();
    cv::Mat Gray;
    cv::cvtColor(Src, Gray, Src.channels() == 4 ? cv::COLOR_BGRA2GRAY : cv::COLOR_BGR2GRAY);
    return Gray;
}

// Writes a one-channel 0/255 map into every colour channel of Dest; a 4th channel keeps Src's alpha.
static void StoreGray(const cv::Mat &Map, const unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Channel)
{
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *M = Map.ptr<unsigned char>(Y);
        const unsigned char *S = Src + Y * Stride;
        unsigned char *D = Dest + Y * Stride;
        for (int X = 0; X < Width; X++)
        {
            unsigned char Alpha = Channel == 4 ? S[X * 4 + 3] : 255;
            for (int C = 0; C < std::min(Channel, 3); C++) D[X * Channel + C] = M[X];
            if (Channel == 4) D[X * 4 + 3] = Alpha;
        }
    }
}

// Colour channels (at most 3) of an image as one float Mat, and its alpha plane when it has one.
static cv::Mat ColourFloat(const cv::Mat &Src, cv::Mat *Alpha)
{
    cv::Mat Colour = Src;
    if (Src.channels() == 4)
    {
        std::vector<cv::Mat> Planes;
        cv::split(Src, Planes);
        if (Alpha) *Alpha = Planes[3].clone();
        Planes.pop_back();
        cv::merge(Planes, Colour);
    }
    cv::Mat F;
    Colour.convertTo(F, CV_32F);
    return F;
}

// Rounds a float colour Mat back to bytes into Dest, putting Alpha back as the 4th channel.
static void StoreColour(const cv::Mat &F, const cv::Mat &Alpha, unsigned char *Dest, int Width, int Height, int Stride, int Channel)
{
    cv::Mat Bytes;
    F.convertTo(Bytes, CV_8U);
    if (Channel == 4)
    {
        std::vector<cv::Mat> Planes;
        cv::split(Bytes, Planes);
        Planes.push_back(Alpha);
        cv::merge(Planes, Bytes);
    }
    IM_Store(Bytes, Dest, Stride);
}

/// <summary>
/// Rotates and scales Src (SrcW x SrcH) into Dest (DstW x DstH, its own stride), both of the
/// channel count SrcScan gives. The source point (CenterX, CenterY) lands on (OffsetX, OffsetY) of
/// Dest; coordinates count pixel edges, so the centre of pixel (i, j) is (i + 0.5, j + 0.5) and
/// (W / 2, H / 2) is the middle of an even-sized image. Around that point the image is scaled by
/// ZoomX, ZoomY and turned by Angle degrees, clockwise on screen for a positive angle (90 takes
/// pixel (x, y) of a W x H image to (H - 1 - y, x) when the centres are the two images' middles).
/// InterpolationMode: 0 nearest, 1 bilinear, 2 bicubic. EdgeBehavior 0 fills what falls outside the
/// source with (Blue, Green, Red, Alpha) (a gray image with its luminance); any other value
/// repeats the edge pixels.
/// </summary>
IM_EXPORT int IM_RotateAndResample(unsigned char *Src, unsigned char *Dest, int SrcW, int SrcH, int SrcScan, int DstW, int DstH, int DstScan,
                                   float Angle, float ZoomX, float ZoomY, int CenterX, int CenterY, int OffsetX, int OffsetY,
                                   int Blue, int Green, int Red, int Alpha, int InterpolationMode, int EdgeBehavior)
{
    if (IM_BadArgs(Src, Dest, SrcW, SrcH, SrcScan) || DstW <= 0 || DstH <= 0) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(SrcW, SrcScan);
    if (SrcScan < SrcW * Channel || DstScan < DstW * Channel) return IM_STATUS_InvalidParameter;
    if (!(ZoomX > 0) || !(ZoomY > 0) || InterpolationMode < 0 || InterpolationMode > 2) return IM_STATUS_InvalidParameter;

    cv::Mat S = IM_Wrap(Src, SrcW, SrcH, SrcScan, Channel);
    // Src and Dest may be the same buffer (or overlap): read from a copy then.
    const unsigned char *SrcEnd = Src + (size_t)SrcScan * SrcH, *DestEnd = Dest + (size_t)DstScan * DstH;
    if (Src < DestEnd && Dest < SrcEnd) S = S.clone();
    cv::Mat D = IM_Wrap(Dest, DstW, DstH, DstScan, Channel);

    // Forward map in pixel-edge coordinates: q = R * Z * (p - Center) + Offset, with R turning
    // clockwise on screen (y points down). OpenCV counts pixel centres, which sit 0.5 further on.
    double Theta = Angle * CV_PI / 180.0, Cos = std::cos(Theta), Sin = std::sin(Theta);
    double A11 = Cos * ZoomX, A12 = -Sin * ZoomY, A21 = Sin * ZoomX, A22 = Cos * ZoomY;
    double Px = 0.5 - CenterX, Py = 0.5 - CenterY;
    cv::Mat M = (cv::Mat_<double>(2, 3) << A11, A12, A11 * Px + A12 * Py + OffsetX - 0.5,
                 A21, A22, A21 * Px + A22 * Py + OffsetY - 0.5);

    static const int Modes[] = {cv::INTER_NEAREST, cv::INTER_LINEAR, cv::INTER_CUBIC};
    cv::Scalar Fill = Channel == 1 ? cv::Scalar(IM_ClampToByte(0.114 * Blue + 0.587 * Green + 0.299 * Red))
                                   : cv::Scalar(Blue, Green, Red, Alpha);
    cv::Mat Result;
    cv::warpAffine(S, Result, M, cv::Size(DstW, DstH), Modes[InterpolationMode],
                   EdgeBehavior == 0 ? cv::BORDER_CONSTANT : cv::BORDER_REPLICATE, Fill);
    Result.copyTo(D);
    return IM_STATUS_OK;
}

/// <summary>
/// Separable bilateral filter: a one-dimensional bilateral pass along the rows, then one down the
/// columns of that result. Spatial weight exp(-d^2 / (2 Ss^2)) with Ss = Radius / 2 over the
/// 2 * Radius + 1 neighbours; range weight exp(-|dI|^2 / (2 SigmaRange^2)), dI the colour
/// difference (all colour channels together, so colours are not split). Alpha is kept.
/// </summary>
IM_EXPORT int IM_SeparableBilateralFilter(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, float SigmaRange)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Radius < 0 || !(SigmaRange > 0)) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat Alpha, F = ColourFloat(IM_Wrap(Src, Width, Height, Stride, Channel), &Alpha);
    if (Radius == 0)
    {
        StoreColour(F, Alpha, Dest, Width, Height, Stride, Channel);
        return IM_STATUS_OK;
    }
    int CC = F.channels();
    double SigmaS = std::max(0.5, Radius / 2.0);
    std::vector<float> Spatial(Radius + 1);
    for (int I = 0; I <= Radius; I++) Spatial[I] = (float)std::exp(-I * I / (2 * SigmaS * SigmaS));
    // Range weights looked up by the rounded squared colour distance.
    std::vector<float> Range(3 * 255 * 255 + 1);
    for (size_t I = 0; I < Range.size(); I++) Range[I] = (float)std::exp(-(double)I / (2.0 * SigmaRange * SigmaRange));

    // One pass along a line of Count pixels, Step floats apart, from In to Out.
    auto Pass = [&](const float *In, float *Out, int Count, int Step) {
        for (int I = 0; I < Count; I++)
        {
            const float *P = In + (size_t)I * Step;
            float Sum[3] = {0, 0, 0}, Weight = 0;
            for (int K = std::max(0, I - Radius); K <= std::min(Count - 1, I + Radius); K++)
            {
                const float *Q = In + (size_t)K * Step;
                float Dist = 0;
                for (int C = 0; C < CC; C++) Dist += (Q[C] - P[C]) * (Q[C] - P[C]);
                float W = Spatial[std::abs(K - I)] * Range[std::min((size_t)(Dist + 0.5f), Range.size() - 1)];
                for (int C = 0; C < CC; C++) Sum[C] += W * Q[C];
                Weight += W;
            }
            for (int C = 0; C < CC; C++) Out[(size_t)I * Step + C] = Sum[C] / Weight;
        }
    };
    cv::Mat T(F.size(), F.type()), R(F.size(), F.type());
    for (int Y = 0; Y < Height; Y++) Pass(F.ptr<float>(Y), T.ptr<float>(Y), Width, CC);
    int RowStep = (int)(T.step / sizeof(float));
    for (int X = 0; X < Width; X++) Pass(T.ptr<float>(0) + X * CC, R.ptr<float>(0) + X * CC, Height, RowStep);
    StoreColour(R, Alpha, Dest, Width, Height, Stride, Channel);
    return IM_STATUS_OK;
}

/// <summary>
/// Domain transform edge-preserving filter, recursive version (Gastal and Oliveira 2011): the
/// distance between neighbours grows with 1 + SigmaS / SigmaR * sum |dI| (bytes), and Iterations
/// horizontal-then-vertical recursive passes smooth along that distance with shrinking sigma.
/// SigmaS is in pixels, SigmaR in gray levels. Alpha is kept.
/// </summary>
IM_EXPORT int IM_DomainTransformFilter(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float SigmaS, float SigmaR, int Iterations)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || !(SigmaS > 0) || !(SigmaR > 0) || Iterations < 1) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat Alpha, F = ColourFloat(IM_Wrap(Src, Width, Height, Stride, Channel), &Alpha);
    int CC = F.channels();
    // Domain transform derivatives: DX(y, x) between x - 1 and x, DY(y, x) between y - 1 and y.
    cv::Mat DX(Height, Width, CV_32F, cv::Scalar(1)), DY(Height, Width, CV_32F, cv::Scalar(1));
    float Ratio = SigmaS / SigmaR;
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            const float *P = F.ptr<float>(Y) + X * CC;
            float SumX = 0, SumY = 0;
            for (int C = 0; C < CC; C++)
            {
                if (X > 0) SumX += std::fabs(P[C] - P[C - CC]);
                if (Y > 0) SumY += std::fabs(P[C] - F.ptr<float>(Y - 1)[X * CC + C]);
            }
            DX.at<float>(Y, X) = 1 + Ratio * SumX;
            DY.at<float>(Y, X) = 1 + Ratio * SumY;
        }
    // Recursive filter over a line of Count pixels Step floats apart; D holds the distances.
    auto Line = [&](float *J, const float *D, int DStep, int Count, int Step, double A) {
        for (int I = 1; I < Count; I++)
        {
            float V = (float)std::pow(A, D[(size_t)I * DStep]);
            for (int C = 0; C < CC; C++) J[(size_t)I * Step + C] += V * (J[(size_t)(I - 1) * Step + C] - J[(size_t)I * Step + C]);
        }
        for (int I = Count - 2; I >= 0; I--)
        {
            float V = (float)std::pow(A, D[(size_t)(I + 1) * DStep]);
            for (int C = 0; C < CC; C++) J[(size_t)I * Step + C] += V * (J[(size_t)(I + 1) * Step + C] - J[(size_t)I * Step + C]);
        }
    };
    int RowStep = (int)(F.step / sizeof(float)), DRowStep = (int)(DX.step / sizeof(float));
    for (int I = 0; I < Iterations; I++)
    {
        double SigmaH = SigmaS * std::sqrt(3.0) * std::pow(2.0, Iterations - I - 1) / std::sqrt(std::pow(4.0, Iterations) - 1);
        double A = std::exp(-std::sqrt(2.0) / SigmaH);
        for (int Y = 0; Y < Height; Y++) Line(F.ptr<float>(Y), DX.ptr<float>(Y), 1, Width, CC, A);
        for (int X = 0; X < Width; X++) Line(F.ptr<float>(0) + X * CC, DY.ptr<float>(0) + X, DRowStep, Height, RowStep, A);
    }
    StoreColour(F, Alpha, Dest, Width, Height, Stride, Channel);
    return IM_STATUS_OK;
}

/// <summary>
/// Niblack local binarisation: a pixel's gray level against mean + K * standard deviation over
/// the (2 * Radius + 1)^2 window around it; at or above gives 255, below 0 (every colour channel;
/// alpha kept). K is usually about -0.2.
/// </summary>
IM_EXPORT int IM_NiblackAdaptiveThresholding(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, float K)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Radius < 1) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat Gray = GrayOf(IM_Wrap(Src, Width, Height, Stride, Channel)), G, Mean, SqMean;
    Gray.convertTo(G, CV_32F);
    cv::Size Box(2 * Radius + 1, 2 * Radius + 1);
    cv::boxFilter(G, Mean, CV_32F, Box, cv::Point(-1, -1), true, cv::BORDER_REFLECT);
    cv::boxFilter(G.mul(G), SqMean, CV_32F, Box, cv::Point(-1, -1), true, cv::BORDER_REFLECT);
    cv::Mat Map(Height, Width, CV_8U);
    for (int Y = 0; Y < Height; Y++)
        for (int X = 0; X < Width; X++)
        {
            float M = Mean.at<float>(Y, X), Var = std::max(0.0f, SqMean.at<float>(Y, X) - M * M);
            // The box means carry float rounding: a flat window must give exactly its own level.
            float T = M + K * std::sqrt(Var) - 1e-3f;
            Map.at<unsigned char>(Y, X) = G.at<float>(Y, X) >= T ? 255 : 0;
        }
    StoreGray(Map, Src, Dest, Width, Height, Stride, Channel);
    return IM_STATUS_OK;
}

/// <summary>
/// Wellner adaptive binarisation: a moving average of the last S = 2 * Radius + 1 gray levels
/// along a serpentine scan (left to right, then right to left), averaged with the row above's;
/// a pixel more than Threshold percent darker than it gives 0, otherwise 255 (every colour
/// channel; alpha kept). Wellner's choice is S about Width / 8 and Threshold 15.
/// </summary>
IM_EXPORT int IM_WellnerAdaptiveThresholding(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, int Radius, int Threshold)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Radius < 0 || Threshold < 0 || Threshold > 100) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat Gray = GrayOf(IM_Wrap(Src, Width, Height, Stride, Channel));
    cv::Mat Map(Height, Width, CV_8U);
    double S = 2 * Radius + 1;
    // The running sum starts as if S pixels of mid gray came before the first.
    double Sum = 127.5 * S;
    std::vector<double> Above(Width, 127.5 * S);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *G = Gray.ptr<unsigned char>(Y);
        bool Forward = (Y % 2) == 0;
        for (int I = 0; I < Width; I++)
        {
            int X = Forward ? I : Width - 1 - I;
            Sum += G[X] - Sum / S;
            double Average = (Sum + Above[X]) / (2 * S);
            Above[X] = Sum;
            Map.at<unsigned char>(Y, X) = G[X] * 100.0 < Average * (100 - Threshold) ? 0 : 255;
        }
    }
    StoreGray(Map, Src, Dest, Width, Height, Stride, Channel);
    return IM_STATUS_OK;
}

/// <summary>
/// Canny edge map: the gray image smoothed by a Gaussian of Sigma (none for Sigma <= 0), then
/// cv::Canny with the L2 gradient and hysteresis thresholds LowThreshold and HighThreshold.
/// Edges 255, the rest 0, in every colour channel; alpha kept.
/// </summary>
IM_EXPORT int IM_EdgeCanny(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float Sigma, int LowThreshold, int HighThreshold)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || LowThreshold < 0 || HighThreshold < LowThreshold) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat Gray = GrayOf(IM_Wrap(Src, Width, Height, Stride, Channel)), Edges;
    if (Sigma > 0) cv::GaussianBlur(Gray, Gray, cv::Size(0, 0), Sigma, Sigma, cv::BORDER_REFLECT);
    cv::Canny(Gray, Edges, LowThreshold, HighThreshold, 3, true);
    StoreGray(Edges, Src, Dest, Width, Height, Stride, Channel);
    return IM_STATUS_OK;
}

// Laplacian pyramid of F with Levels levels: Levels - 1 band-pass layers and the Gaussian top.
static std::vector<cv::Mat> LaplacePyramid(const cv::Mat &F, int Levels)
{
    std::vector<cv::Mat> Pyramid;
    cv::Mat Current = F;
    for (int I = 0; I < Levels - 1; I++)
    {
        cv::Mat Down, Up;
        cv::pyrDown(Current, Down);
        cv::pyrUp(Down, Up, Current.size());
        Pyramid.push_back(Current - Up);
        Current = Down;
    }
    Pyramid.push_back(Current);
    return Pyramid;
}

static cv::Mat Collapse(const std::vector<cv::Mat> &Pyramid)
{
    cv::Mat Current = Pyramid.back();
    for (int I = (int)Pyramid.size() - 2; I >= 0; I--)
    {
        cv::Mat Up;
        cv::pyrUp(Current, Up, Pyramid[I].size());
        Current = Up + Pyramid[I];
    }
    return Current;
}

// Levels clamped so the top of the pyramid is still at least 2 pixels on its short side.
static int PyramidLevels(int Width, int Height, int Levels)
{
    int Most = 1;
    for (int Side = std::min(Width, Height); Side >= 4; Side = (Side + 1) / 2) Most++;
    return std::max(1, std::min(Levels, Most));
}

/// <summary>
/// Laplacian pyramid fusion of two images of one size and format: at every band-pass level each
/// pixel takes the coefficients of the image with the stronger detail there (sum of |L| over the
/// colour channels), the Gaussian tops are averaged, and the pyramid is collapsed. An image fused
/// with itself comes back unchanged. Alpha comes from Src1.
/// </summary>
IM_EXPORT int IM_LaplacePyramidFusion(unsigned char *Src1, unsigned char *Src2, unsigned char *Dest, int Width, int Height, int Stride, int Levels)
{
    if (IM_BadArgs(Src1, Dest, Width, Height, Stride) || Src2 == nullptr || Levels < 1) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat Alpha, A = ColourFloat(IM_Wrap(Src1, Width, Height, Stride, Channel), &Alpha);
    cv::Mat B = ColourFloat(IM_Wrap(Src2, Width, Height, Stride, Channel), nullptr);
    int N = PyramidLevels(Width, Height, Levels), CC = A.channels();
    std::vector<cv::Mat> LA = LaplacePyramid(A, N), LB = LaplacePyramid(B, N), LF(N);
    for (int I = 0; I < N - 1; I++)
    {
        LF[I] = LA[I].clone();
        for (int Y = 0; Y < LF[I].rows; Y++)
        {
            float *P = LF[I].ptr<float>(Y);
            const float *Q = LB[I].ptr<float>(Y);
            for (int X = 0; X < LF[I].cols; X++)
            {
                float EA = 0, EB = 0;
                for (int C = 0; C < CC; C++) EA += std::fabs(P[X * CC + C]), EB += std::fabs(Q[X * CC + C]);
                if (EB > EA)
                    for (int C = 0; C < CC; C++) P[X * CC + C] = Q[X * CC + C];
            }
        }
    }
    LF[N - 1] = (LA[N - 1] + LB[N - 1]) * 0.5;
    StoreColour(Collapse(LF), Alpha, Dest, Width, Height, Stride, Channel);
    return IM_STATUS_OK;
}

/// <summary>
/// Laplacian pyramid blend of two images through a mask of the same size and format: each level
/// is M * L1 + (1 - M) * L2 with M the mask's Gaussian pyramid over 255 (channel by channel), so
/// white mask areas show Src1, black ones Src2, with seams blended over every scale. Alpha comes
/// from Src1.
/// </summary>
IM_EXPORT int IM_LaplacePyramidFusionWithMask(unsigned char *Src1, unsigned char *Src2, unsigned char *Mask, unsigned char *Dest, int Width, int Height, int Stride, int Levels)
{
    if (IM_BadArgs(Src1, Dest, Width, Height, Stride) || Src2 == nullptr || Mask == nullptr || Levels < 1) return IM_STATUS_InvalidParameter;
    int Channel = IM_Channel(Width, Stride);
    cv::Mat Alpha, A = ColourFloat(IM_Wrap(Src1, Width, Height, Stride, Channel), &Alpha);
    cv::Mat B = ColourFloat(IM_Wrap(Src2, Width, Height, Stride, Channel), nullptr);
    cv::Mat M = ColourFloat(IM_Wrap(Mask, Width, Height, Stride, Channel), nullptr) / 255.0;
    int N = PyramidLevels(Width, Height, Levels);
    std::vector<cv::Mat> LA = LaplacePyramid(A, N), LB = LaplacePyramid(B, N), LF(N);
    cv::Mat GM = M;
    for (int I = 0; I < N; I++)
    {
        if (I > 0)
        {
            cv::Mat Down;
            cv::pyrDown(GM, Down, LA[I].size());
            GM = Down;
        }
        cv::Mat Inverse = cv::Scalar::all(1.0) - GM;
        LF[I] = GM.mul(LA[I]) + Inverse.mul(LB[I]);
    }
    StoreColour(Collapse(LF), Alpha, Dest, Width, Height, Stride, Channel);
    return IM_STATUS_OK;
}
