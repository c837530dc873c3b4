/*
 * Previews one of two native image filters on a canvas's pixel buffer, choosing the filter by
 * exact match of the dialog caption. The constructor snapshots the canvas pixels into unmanaged
 * memory. Each slider move or preview toggle reruns the selected filter from that snapshot into
 * the canvas buffer, then times it and reports PSNR, MSE and mutual information against the
 * snapshot. Unchecking preview, Cancel, or closing without OK copies the snapshot back, and
 * closing frees it. Load and the scroll handlers branch on the caption, so it is set in the
 * constructor before Load runs.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Demo
{
    public partial class HomomorphicFilteringDialog : Form
    {
        /// <summary>
        /// Kernel32's RtlMoveMemory bound as a raw byte copy; Length is a byte count.
        /// </summary>
        [DllImport( "Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true )]
        public extern static unsafe void CopyMemory( void* Dest, void* Src, Int32 Length );

        [DllImport( "ImageMaster.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "IM_HomomorphicFiltering" )]
        static extern unsafe Int32 IM_HomomorphicFiltering( byte* Src, byte* Dest, Int32 Width, Int32 Height, Int32 Stride, float Sigma, float High, float Low, float C );

        [DllImport( "ImageMaster.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "IM_EnhanceBasedOnErodeAndDilate" )]
        static extern unsafe Int32 IM_EnhanceBasedOnErodeAndDilate( byte* Src, byte* Dest, Int32 Width, Int32 Height, Int32 Stride, Int32 ErodeRadius, Int32 ErodeAmount, Int32 DilateRadius, Int32 DialteAmount );

        [DllImport( "ImageMaster.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "IM_GetPSNR" )]
        static extern unsafe Int32 IM_GetPSNR( byte* Src1, byte* Src2, Int32 Width, Int32 Height, Int32 Stride, out float PSNR );

        [DllImport( "ImageMaster.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "IM_GetMutualInfo" )]
        static extern unsafe Int32 IM_GetMutualInfo( byte* Src, byte* Dest, Int32 Width, Int32 Height, Int32 Stride, out float Mutual );

        [DllImport( "ImageMaster.dll", CharSet = CharSet.Unicode, ExactSpelling = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "IM_GetSumSquareError" )]
        static extern unsafe Int32 IM_GetSumSquareError( byte* Src1, byte* Src2, Int32 Width, Int32 Height, Int32 Stride, out float MSE );

        /// <summary>
        /// Rounds a row's byte count up to a multiple of 4, e.g. 101 pixels × 3 channels = 303
        /// bytes: (2424 + 31) / 32 × 4 = 304.
        /// </summary>
        private Int32 WIDTHBYTES( Int32 bytes )
        {
            return ( ( bytes * 8 + 31 ) / 32 * 4 );
        }

        /// <summary>
        /// Unmanaged snapshot of the untouched pixels. It is allocated in the constructor and freed
        /// in FormClosing, and it is the source for every filter run and every restore.
        /// </summary>
        unsafe byte* Clone = null;
        Canvas canvas = null;
        ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Row width computed from image width × channel count; multiplied by height it sizes every
        /// full-buffer copy.
        /// </summary>
        Int32 Stride = 0;

        public unsafe HomomorphicFilteringDialog( Canvas Parent, ToolStripStatusLabel Label, String Caption )
        {
            InitializeComponent( );
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;
            Stride = WIDTHBYTES( canvas.Image.Width * canvas.Channel );
            // Copying Height × Stride bytes requires the canvas buffer to hold at least that many
            // bytes.
            Clone = (byte*)Marshal.AllocHGlobal( canvas.Image.Height * Stride );
            CopyMemory( Clone, Parent.ImageData, canvas.Image.Height * Stride );
        }

        private unsafe void UpdateCanvas( )
        {
            if ( ChkPreview.Checked )
            {
                System.Diagnostics.Stopwatch watch = new System.Diagnostics.Stopwatch( );
                watch.Start( );
                // Any caption other than the two known ones skips filtering, yet the metrics below
                // still run and the status text is still updated.
                if ( Text == "同态滤波" )
                {
                    // The three sliders hold hundredths, so the defaults High 200, Low 20 and C 10
                    // become 2.0, 0.2 and 0.1; Sigma is passed unscaled.
                    IM_HomomorphicFiltering( Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Sigma.Value, High.Value * 0.01f, Low.Value * 0.01f, C.Value * 0.01f );
                }
                else if ( Text == "基于极值的增强" )
                {
                    // This mode passes the four slider values as plain integers, in the order
                    // radius, amount, radius, amount.
                    IM_EnhanceBasedOnErodeAndDilate( Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Sigma.Value, High.Value, Low.Value, C.Value );
                }
                // The watch stops before the metric calls, so the reported time covers only the
                // filter.
                watch.Stop( );
                float PSNR = 0, MSE = 0, Mutual = 0;
                IM_GetPSNR( Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR );
                IM_GetSumSquareError( Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out MSE );
                IM_GetMutualInfo( Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual );
                TimeUse.Text = "计算用时: " + watch.ElapsedMilliseconds.ToString( ) + "ms/  PSNR: " + PSNR + "/  MSE:" + MSE + "/  Mutual:" + Mutual;
            }
            else
            {
                // With preview off, the canvas shows the original pixels.
                CopyMemory( canvas.ImageData, Clone, canvas.Image.Height * Stride );
            }
            // Pending window messages are processed before and after the repaint, so the canvas
            // updates while a slider is still being dragged.
            System.Windows.Forms.Application.DoEvents( );
            canvas.Refresh( );
            System.Windows.Forms.Application.DoEvents( );
        }

        private unsafe void btnCancel_Click( object sender, EventArgs e )
        {
            // Clone is null once FormClosing has freed it.
            if ( Clone == null ) return;
            CopyMemory( canvas.ImageData, Clone, canvas.Image.Height * Stride );
            canvas.Refresh( );
        }

        private unsafe void HazeRemovalBasedOnDarkChannelPriorDialog_FormClosing( object sender, FormClosingEventArgs e )
        {
            // Only btnOk sets DialogResult to OK; every other close restores the original pixels,
            // even after Cancel has already restored them.
            if ( DialogResult != System.Windows.Forms.DialogResult.OK )
            {
                CopyMemory( canvas.ImageData, Clone, canvas.Image.Height * Stride );
                canvas.Refresh( );
            }
            if ( Clone != null )
            {
                Marshal.FreeHGlobal( (IntPtr)Clone );
            }
            // Clearing the pointer lets the null guard in btnCancel_Click skip a freed buffer.
            Clone = null;
        }

        private void HazeRemovalBasedOnDarkChannelPriorDialog_Load( object sender, EventArgs e )
        {
            if ( Text == "同态滤波" )
            {
                // The range widens to fit the image, e.g. width 640 gives 100..1920 with a start
                // value of 640; a width under 100 lowers the minimum to that width.
                Sigma.Minimum = Math.Min( Sigma.Minimum, canvas.Image.Width );
                Sigma.Maximum = 3 * canvas.Image.Width;
                Sigma.Value = canvas.Image.Width;
                lblsigma.Text = canvas.Image.Width.ToString( );
            }
            else if ( Text == "基于极值的增强" )
            {
                // The four sliders and their captions are reused as highlight and shadow
                // radius/amount pairs, with integer labels.
                Sigma.Minimum = 1;
                Sigma.Maximum = 500;
                Sigma.Value = 200;
                lblsigma.Text = 200.ToString( );
                label1.Text = "高光半径";
                High.Minimum = 0;
                High.Maximum = 200;
                High.Value = 50;
                label2.Text = "高光数量";
                lblhigh.Text = 50.ToString( );
                Low.Minimum = 1;
                Low.Maximum = 500;
                Low.Value = 200;
                label3.Text = "暗调半径";
                lbllow.Text = 200.ToString( );
                C.Minimum = 0;
                C.Maximum = 200;
                C.Value = 10;
                label4.Text = "暗调数量";
                lblc.Text = 10.ToString( );
            }
            // Applies the filter once with the starting values, so the preview appears as soon as
            // the dialog opens.
            UpdateCanvas( );
        }

        private void Sigma_Scroll( object sender, EventArgs e )
        {
            lblsigma.Text = Sigma.Value.ToString( );
            UpdateCanvas( );
        }

        private void High_Scroll( object sender, EventArgs e )
        {
            if ( Text == "同态滤波" )
            {
                // The label shows the scaled value passed to the filter, e.g. 150 shows 1.5.
                lblhigh.Text = ( High.Value * 0.01f ).ToString( );
            }
            else if ( Text == "基于极值的增强" )
            {
                lblhigh.Text = High.Value.ToString( );
            }
            UpdateCanvas( );
        }

        private void Low_Scroll( object sender, EventArgs e )
        {
            if ( Text == "同态滤波" )
            {
                lbllow.Text = ( Low.Value * 0.01f ).ToString( );
            }
            else if ( Text == "基于极值的增强" )
            {
                lbllow.Text = Low.Value.ToString( );
            }
            UpdateCanvas( );
        }

        private void C_Scroll( object sender, EventArgs e )
        {
            if ( Text == "同态滤波" )
            {
                lblc.Text = ( C.Value * 0.01f ).ToString( );
            }
            else if ( Text == "基于极值的增强" )
            {
                lblc.Text = C.Value.ToString( );
            }
            UpdateCanvas( );
        }

        /// <summary>
        /// Checking reruns the filter; unchecking restores the snapshot.
        /// </summary>
        private void ChkPreview_CheckedChanged( object sender, EventArgs e )
        {
            UpdateCanvas( );
        }
    }
}
