// Stand-in for ImageMaster.dll, the native image library that can't be had: a working
// replacement on OpenCV, built as libImageMaster.so beside the exe. Every export takes the
// layout the C# DllImports give it: 8-bit pixels, Stride bytes a row, 1, 3 or 4 channels
// (told apart by Stride and Width); bool is a 4-byte int, out/ref are pointers.
#pragma once
#include <opencv2/core.hpp>
#include <opencv2/imgproc.hpp>
#include <cstring>
#include <cmath>
#include <algorithm>

#define IM_EXPORT extern "C" __attribute__((visibility("default")))

enum IM_STATUS
{
    IM_STATUS_OK = 0,
    IM_STATUS_NullReference = -1,
    IM_STATUS_InvalidParameter = -2,
    IM_STATUS_NotSupported = -3,
    IM_STATUS_OutOfMemory = -4
};

// Bytes a row for Width * Channel bytes, rounded up to 4, as the canvas pads its rows.
inline int IM_WidthBytes(int Bytes) { return (Bytes * 8 + 31) / 32 * 4; }

// The channel count the caller's Stride stands for: 1, 3 or 4 (the smallest that fits).
inline int IM_Channel(int Width, int Stride)
{
    static const int Candidates[] = {1, 3, 4};
    for (int Channel : Candidates)
        if (IM_WidthBytes(Width * Channel) == Stride || Width * Channel == Stride) return Channel;
    int Channel = Width > 0 ? Stride / Width : 0;
    return Channel >= 4 ? 4 : Channel >= 3 ? 3 : 1;
}

// A Mat over the caller's pixels, no copy: writes go straight to the caller's buffer.
inline cv::Mat IM_Wrap(const void *Data, int Width, int Height, int Stride, int Channel)
{
    return cv::Mat(Height, Width, CV_8UC(Channel), const_cast<void *>(Data), Stride);
}

inline cv::Mat IM_Wrap(const void *Data, int Width, int Height, int Stride)
{
    return IM_Wrap(Data, Width, Height, Stride, IM_Channel(Width, Stride));
}

inline bool IM_BadArgs(const void *Src, const void *Dest, int Width, int Height, int Stride)
{
    return Src == nullptr || Dest == nullptr || Width <= 0 || Height <= 0 || Stride < Width;
}

// Copies Mat into the caller's buffer (same size and channels), row by row.
inline void IM_Store(const cv::Mat &From, void *Dest, int Stride)
{
    cv::Mat To(From.rows, From.cols, From.type(), Dest, Stride);
    From.copyTo(To);
}

inline unsigned char IM_ClampToByte(double Value)
{
    return (unsigned char)(Value < 0 ? 0 : Value > 255 ? 255 : (int)(Value + 0.5));
}

// Declares Name_PureC, Name_SSE and Name_AVX as one implementation: Name##_Impl.
#define IM_VARIANTS3(Ret, Name, Params, Args)                    \
    IM_EXPORT Ret Name##_PureC Params { return Name##_Impl Args; } \
    IM_EXPORT Ret Name##_SSE Params { return Name##_Impl Args; }   \
    IM_EXPORT Ret Name##_AVX Params { return Name##_Impl Args; }
