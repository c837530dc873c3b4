// Stand-in for ImageMaster.dll (which can't be had): the quality figures every dialog shows
// after its filter, comparing the untouched copy with the filtered image.
#include "ImageMaster.h"
#include <vector>

// Mean of the squared byte differences over every channel of every pixel.
static double SumSquareError(const unsigned char *Src1, const unsigned char *Src2, int Width, int Height, int Stride)
{
    int Bytes = Width * IM_Channel(Width, Stride);
    double Sum = 0;
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src1 + Y * Stride, *Q = Src2 + Y * Stride;
        for (int X = 0; X < Bytes; X++)
        {
            int D = P[X] - Q[X];
            Sum += D * D;
        }
    }
    return Sum / ((double)Bytes * Height);
}

IM_EXPORT int IM_GetSumSquareError(unsigned char *Src1, unsigned char *Src2, int Width, int Height, int Stride, float *MSE)
{
    if (IM_BadArgs(Src1, Src2, Width, Height, Stride) || MSE == nullptr) return IM_STATUS_InvalidParameter;
    *MSE = (float)SumSquareError(Src1, Src2, Width, Height, Stride);
    return IM_STATUS_OK;
}

// 10 * log10(255^2 / MSE); identical images give +infinity.
IM_EXPORT int IM_GetPSNR(unsigned char *Src1, unsigned char *Src2, int Width, int Height, int Stride, float *PSNR)
{
    if (IM_BadArgs(Src1, Src2, Width, Height, Stride) || PSNR == nullptr) return IM_STATUS_InvalidParameter;
    double MSE = SumSquareError(Src1, Src2, Width, Height, Stride);
    *PSNR = MSE == 0 ? INFINITY : (float)(10 * std::log10(255.0 * 255.0 / MSE));
    return IM_STATUS_OK;
}

// Mutual information (bits) between the byte values of the two images, from their joint histogram.
IM_EXPORT int IM_GetMutualInfo(unsigned char *Src, unsigned char *Dest, int Width, int Height, int Stride, float *Mutual)
{
    if (IM_BadArgs(Src, Dest, Width, Height, Stride) || Mutual == nullptr) return IM_STATUS_InvalidParameter;
    int Bytes = Width * IM_Channel(Width, Stride);
    std::vector<double> Joint(256 * 256, 0), HistA(256, 0), HistB(256, 0);
    for (int Y = 0; Y < Height; Y++)
    {
        const unsigned char *P = Src + Y * Stride, *Q = Dest + Y * Stride;
        for (int X = 0; X < Bytes; X++)
        {
            Joint[P[X] * 256 + Q[X]]++;
            HistA[P[X]]++;
            HistB[Q[X]]++;
        }
    }
    double Total = (double)Bytes * Height, Sum = 0;
    for (int A = 0; A < 256; A++)
        for (int B = 0; B < 256; B++)
        {
            double Pab = Joint[A * 256 + B];
            if (Pab > 0) Sum += Pab / Total * std::log2(Pab * Total / (HistA[A] * HistB[B]));
        }
    *Mutual = (float)Sum;
    return IM_STATUS_OK;
}
