/*
 * Shows figures for the canvas image: the total pixel count, plus white pixels, connected blocks
 * of at least a chosen area, and the Euler number, the last three computed by native
 * ImageMaster.dll routines. The constructor copies the canvas pixel buffer into unmanaged memory,
 * and every calculation reads that copy rather than the live canvas. Load, and each change of the
 * block size or of the 4/8 neighbourhood option, rerun all three native calls and rewrite the text
 * box. When the dialog closes with any result other than OK, the copy is written back onto the
 * canvas, and the copy is freed on every close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows.Forms.VisualStyles;

namespace Demo
{
    public partial class BinaryInfoDialog : Form
    {
        private bool Busy;
        private Canvas canvas;
        private ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Unmanaged copy of the canvas pixels, Height * Stride bytes; allocated in the
        /// constructor, then freed and set back to null in FormClosing, which is the state the null
        /// test in btnCancel_Click looks for.
        /// </summary>
        private unsafe byte* Clone = null;
        private int Stride;
        private int EulerNumber;
        private int ContinuousBlockAmount;
        private int WhitePixelAmount;
        /// <summary>
        /// Rounds a byte count up to a multiple of 4: for 101 pixels of 3 channels, 303 bytes gives
        /// (2424 + 31) / 32 * 4 = 304.
        /// </summary>
        private int WIDTHBYTES(int bytes)   //DWORD字节数向上取整
        {
            return (bytes * 8 + 31) / 32 * 4;
        }

        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]  //指针复制
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        [DllImport("kernel32.dll ", EntryPoint = "QueryPerformanceCounter")]
        private static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

        [DllImport("kernel32", EntryPoint = "QueryPerformanceFrequency")]
        private static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);

        #region ImageMasterDLL外挂
        /// <summary>
        /// 返回满足条件的连续块的数量
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetContinuousBlockAmount(
            byte* Src,		// 图像灰度数据
            int Width,		// 图像宽度
            int Height,		// 图像高度
            int Stride,		// 图像数据的行长度，未压缩图像为： WIDTHBYTES(Width * 8)
            int SmallestArea,// 连续块的允许最小面积，小于这个面积的块不会被考虑。为1时则直接返回总连续块数
            ref int Amount, // 满足条件的连续块数
            int ConnectedArea   // 4领域 or 8领域
        );
        /// <summary>
        /// 返回图像的欧拉数
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetEulerNumber(
            byte* Src,      // 图像灰度数据
            int Width,		// 图像宽度
            int Height,		// 图像高度
            int Stride,		// 图像数据的行长度，未压缩图像为： WIDTHBYTES(Width * 8)
            ref int Amount, // 欧拉数
            int ConnectedArea   // 4领域 or 8领域
        );
        /// <summary>
        /// 返回图像像素为白的数量
        /// </summary>
        [DllImport("ImageMaster.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true, CharSet = CharSet.Unicode)]
        private static extern unsafe int IM_GetWhitePixelAmount(
            byte* Src,		// 图像灰度数据
            int Width,		// 图像宽度
            int Height,		// 图像高度
            int Stride,		// 图像数据的行长度，未压缩图像为： WIDTHBYTES(Width * 8)
            ref int Amount // 白色像素的数量
        );
        #endregion

        /// <summary>
        /// The pixel copy is taken here, so every figure the dialog shows reflects the canvas as it
        /// was when the dialog was created, not later changes to it.
        /// </summary>
        public unsafe BinaryInfoDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;

            // Row length of the copy comes from width times channel count padded to 4 bytes, and
            // the copy covers Height such rows.
            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            Clone = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
            Busy = true;
        }

        #region Dialog Event
        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            if (Clone == null) return;
            // Writes the saved copy back onto the canvas and repaints it; Cancel also gives a
            // non-OK result, so FormClosing repeats this restore before freeing the copy.
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        private unsafe void BinaryInfoDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK, including the title-bar close button (which yields Cancel),
            // restores the saved pixels over whatever the canvas data holds now.
            if (DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }
            // Clearing the pointer after freeing means the null check in btnCancel_Click finds
            // null rather than a released address.
            if ((IntPtr)Clone != IntPtr.Zero)
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)Clone);
            Clone = null;
        }

        private unsafe void GuidedFilterDialog_Load(object sender, EventArgs e)
        {
            Busy = true;
            // The neighbourhood argument is 4 when Connected4 is checked and 8 otherwise; results
            // come back through the ref fields, and the return values are not read.
            IM_GetEulerNumber(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref EulerNumber, Connected4.Checked ? 4 : 8);
            // Blocks smaller than BlockSize.Value are left out of the count; the designer limits
            // that value to 1..65536 with a default of 12.
            IM_GetContinuousBlockAmount(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, (int)BlockSize.Value, ref ContinuousBlockAmount, Connected4.Checked ? 4 : 8);
            IM_GetWhitePixelAmount(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref WhitePixelAmount);
            // Total pixel count is Width * Height, e.g. 640 * 480 = 307200; each figure is
            // followed by a blank line.
            TxtInfo.Text = "总像素个数为：" + (canvas.Image.Width * canvas.Image.Height) + "\r\n\r\n";
            TxtInfo.Text += "白色的像素个数为：" + WhitePixelAmount + "\r\n\r\n";
            TxtInfo.Text += "找到符合条件的连续块：" + ContinuousBlockAmount + "个" + "\r\n\r\n";
            TxtInfo.Text += "图像的欧拉数为：" + EulerNumber + "\r\n\r\n";
            Busy = false;
        }

        private void GuidedFilterDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
        #endregion
        #region Tags Event
        /// <summary>
        /// Same steps as Load, rerun when the minimum block area changes, so the block count
        /// follows the new value.
        /// </summary>
        private unsafe void RadiusUpDown_ValueChanged(object sender, EventArgs e)
        {
            Busy = true;
            IM_GetEulerNumber(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref EulerNumber, Connected4.Checked ? 4 : 8);
            IM_GetContinuousBlockAmount(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, (int)BlockSize.Value, ref ContinuousBlockAmount, Connected4.Checked ? 4 : 8);
            IM_GetWhitePixelAmount(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref WhitePixelAmount);
            TxtInfo.Text = "总像素个数为：" + (canvas.Image.Width * canvas.Image.Height) + "\r\n\r\n";
            TxtInfo.Text += "白色的像素个数为：" + WhitePixelAmount + "\r\n\r\n";
            TxtInfo.Text += "找到符合条件的连续块：" + ContinuousBlockAmount + "个" + "\r\n\r\n";
            TxtInfo.Text += "图像的欧拉数为：" + EulerNumber + "\r\n\r\n";
            Busy = false;
        }

        /// <summary>
        /// Switching the option raises CheckedChanged on both radio buttons, so this handler and
        /// Connected8_CheckedChanged both rerun the measurements, each reading Connected4.Checked
        /// at the moment it runs.
        /// </summary>
        private unsafe void Connected4_CheckedChanged(object sender, EventArgs e)
        {
            Busy = true;
            IM_GetEulerNumber(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref EulerNumber, Connected4.Checked ? 4 : 8);
            IM_GetContinuousBlockAmount(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, (int)BlockSize.Value, ref ContinuousBlockAmount, Connected4.Checked ? 4 : 8);
            IM_GetWhitePixelAmount(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref WhitePixelAmount);
            TxtInfo.Text = "总像素个数为：" + (canvas.Image.Width * canvas.Image.Height) + "\r\n\r\n";
            TxtInfo.Text += "白色的像素个数为：" + WhitePixelAmount + "\r\n\r\n";
            TxtInfo.Text += "找到符合条件的连续块：" + ContinuousBlockAmount + "个" + "\r\n\r\n";
            TxtInfo.Text += "图像的欧拉数为：" + EulerNumber + "\r\n\r\n";
            Busy = false;
        }

        /// <summary>
        /// Same steps as Connected4_CheckedChanged; the neighbourhood still comes from
        /// Connected4.Checked, not from this button's own state.
        /// </summary>
        private unsafe void Connected8_CheckedChanged(object sender, EventArgs e)
        {
            Busy = true;
            IM_GetEulerNumber(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref EulerNumber, Connected4.Checked ? 4 : 8);
            IM_GetContinuousBlockAmount(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, (int)BlockSize.Value, ref ContinuousBlockAmount, Connected4.Checked ? 4 : 8);
            IM_GetWhitePixelAmount(Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref WhitePixelAmount);
            TxtInfo.Text = "总像素个数为：" + (canvas.Image.Width * canvas.Image.Height) + "\r\n\r\n";
            TxtInfo.Text += "白色的像素个数为：" + WhitePixelAmount + "\r\n\r\n";
            TxtInfo.Text += "找到符合条件的连续块：" + ContinuousBlockAmount + "个" + "\r\n\r\n";
            TxtInfo.Text += "图像的欧拉数为：" + EulerNumber + "\r\n\r\n";
            Busy = false;
        }
        #endregion
    }
}
