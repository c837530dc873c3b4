/*
 * Previews a global threshold on a canvas image by calling native routines from ImageMaster.dll,
 * and lets the user keep or discard the result. The constructor copies the canvas pixels into
 * unmanaged memory. Every preview reads that copy and writes into the canvas buffer, so each
 * threshold is applied to the original pixels. The threshold is set by the slider, the numeric box
 * or an automatic method picked in the combo box, and each path ends in UpdateCanvas. Closing
 * without OK copies the original back, and the copy is freed on every close.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Demo
{
    public class GlobalBinaryDialog : Form
    {


        /// <summary>
        /// Guard flag: while true, UpdateCanvas runs no preview and copies the original back
        /// instead. It is set during construction and Load, and while a preview runs.
        /// </summary>
        private bool Busy = false;
        /// <summary>
        /// Target canvas whose ImageData buffer is overwritten by each preview and restored on
        /// cancel.
        /// </summary>
        private Canvas canvas;
        /// <summary>
        /// Status label owned by the caller; UpdateCanvas writes timing and quality figures into
        /// it.
        /// </summary>
        private ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Row size in bytes computed by WIDTHBYTES; it sizes Clone and every copy between Clone
        /// and the canvas.
        /// </summary>
        private int Stride;

        private IContainer components = null;
        private Button btnCancel;
        private Button btnOk;
        private GroupBox groupBox;
        private NumericUpDown ThresholdUpDown;
        private TrackBar Threshold;
        private Label label1;
        private CheckBox ChkPreview;
        private ComboBox CmbMethod;
        private Label label2;
        private CheckBox ChkSpeed;
        private GroupBox Optimization;
        private RadioButton OptAvx;
        private RadioButton OptSSE;
        private RadioButton OptPureC;

        /// <summary>
        /// Rounds a row of bytes up to a multiple of 4. Width 101 with 3 channels gives 303 bytes,
        /// so (2424 + 31) / 32 = 76 and 76 * 4 = 304.
        /// </summary>
        private int WIDTHBYTES(int bytes)
        {
            return (((bytes * 8 + 31) / 32) * 4);
        }

        /// <summary>
        /// Raw byte copy through RtlMoveMemory; Length must not exceed either buffer.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// Binarizes Src into Dest at the given threshold, with Src and Dest sharing width, height
        /// and stride. The SSE and AVX variants take the same arguments.
        /// </summary>
        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_Threshold_PureC(byte* Src, byte* Dest, int Width, int Height, int Stride, int Threshold);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_Threshold_SSE(byte* Src, byte* Dest, int Width, int Height, int Stride, int Threshold);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_Threshold_AVX(byte* Src, byte* Dest, int Width, int Height, int Stride, int Threshold);

        /// <summary>
        /// These finders compute an automatic threshold from Src and write it through the ref
        /// argument.
        /// </summary>
        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_GetOSTUThreshold(byte* Src, int Width, int Height, int Stride, ref int Threshold);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_GetMaxEntropyThreshold(byte* Src, int Width, int Height, int Stride, ref int Threshold);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_GetIterativeBestThreshold(byte* Src, int Width, int Height, int Stride, ref int Threshold);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_GetMinimumThreshold(byte* Src, int Width, int Height, int Stride, ref int Threshold);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_GetHuangFuzzyThreshold(byte* Src, int Width, int Height, int Stride, ref int Threshold);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_GetTriangleThreshold(byte* Src, int Width, int Height, int Stride, ref int Threshold);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_GetSimpleStatisticsThreshold(byte* Src, int Width, int Height, int Stride, ref int Threshold);


        /// <summary>
        /// Compares two same-sized images; UpdateCanvas uses these three calls to report how far
        /// the preview is from the original.
        /// </summary>
        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);

        [DllImport("ImageMaster.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern unsafe int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);

        /// <summary>
        /// High-resolution tick counter; ticks divided by QueryPerformanceFrequency give seconds.
        /// </summary>
        [DllImport("kernel32.dll ")]
        private static extern bool QueryPerformanceCounter(ref long lpPerformanceCount);

        [DllImport("kernel32")]
        private static extern bool QueryPerformanceFrequency(ref long PerformanceFrequency);



        /// <summary>
        /// Unmanaged copy of the original pixels, Height * Stride bytes. It is allocated in the
        /// constructor and freed in FormClosing, then set to null.
        /// </summary>
        private unsafe byte* Clone = null;
        /// <summary>
        /// Snapshots the canvas pixels before any preview can change them. Busy is left true so
        /// nothing redraws until Load has filled the combo box.
        /// </summary>
        public unsafe GlobalBinaryDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            this.InitializeComponent();
            this.canvas = Parent;
            this.Text = Caption;
            TimeUse = Label;
            this.Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);
            this.Clone = (byte*)Marshal.AllocHGlobal(canvas.Image.Height * this.Stride);
            CopyMemory(this.Clone, Parent.ImageData, canvas.Image.Height * this.Stride);
            this.Busy = true;
        }

        /// <summary>
        /// Fills the method list with a manual first entry and seven automatic methods. Selecting
        /// index 0 runs CmbMethod_SelectedIndexChanged while Busy is still true. Clearing Busy
        /// afterwards lets the first preview run.
        /// </summary>
        private void GlobalBinaryDialog_Load(object sender, EventArgs e)
        {
            this.Busy = true;
            this.CmbMethod.Items.Add("自定义");
            this.CmbMethod.Items.Add("OSTU");
            this.CmbMethod.Items.Add("MaxEntropy");
            this.CmbMethod.Items.Add("IterativeBest");
            this.CmbMethod.Items.Add("Minimum");
            this.CmbMethod.Items.Add("HuangFuzzy");
            this.CmbMethod.Items.Add("Triangle");
            this.CmbMethod.Items.Add("SimpleStatistics");
            this.CmbMethod.SelectedIndex = 0;
            this.Busy = false;
            UpdateCanvas();
        }

        /// <summary>
        /// Closing with any result other than OK restores the original pixels into the canvas.
        /// Clone is freed on every close and nulled, so btnCancel_Click can detect that it is gone.
        /// </summary>
        private unsafe void GlobalBinaryDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != System.Windows.Forms.DialogResult.OK)
            {
                CopyMemory(this.canvas.ImageData, this.Clone, canvas.Image.Height * this.Stride);
                this.canvas.Refresh();
            }
            if(this.Clone != null)
            {
                Marshal.FreeHGlobal((IntPtr)this.Clone);
            }
            Clone = null;
        }

        /// <summary>
        /// Keeps the slider in step with the box. Setting TrackBar.Value does not raise Scroll, so
        /// the two handlers do not loop.
        /// </summary>
        private void ThresholdUpDown_ValueChanged(object sender, EventArgs e)
        {
            Threshold.Value = (int)ThresholdUpDown.Value;
            UpdateCanvas();
        }

        /// <summary>
        /// Writing the box raises ValueChanged, which redraws, but only when the value actually
        /// changes. Dragging the slider switches the method back to manual entry.
        /// </summary>
        private void Threshold_Scroll(object sender, EventArgs e)
        {
 
            ThresholdUpDown.Value = Threshold.Value;
            this.CmbMethod.SelectedIndex = 0;
        }

        /// <summary>
        /// With preview on and no run in progress, thresholds Clone into the canvas once, or 100
        /// times in speed mode. It then reports the average time per run and the quality figures.
        /// Otherwise it copies the original pixels back, so turning preview off shows the
        /// unmodified image.
        /// </summary>
        private unsafe void UpdateCanvas()
        {
            if (ChkPreview.Checked && !this.Busy)
            {
                Busy = true;
                long Frequency = 0;
                long Start = 0;
                long End = 0;
                QueryPerformanceFrequency(ref Frequency);
                QueryPerformanceCounter(ref Start);
                int Repeat = 1;
                if (ChkSpeed.Checked)
                {
                    Repeat = 100;
                }
                TimeUse.Text = "正在进行" +Repeat + "次重复计算,请耐心等待......";
                // Repaints the status strip now, because the message would not otherwise appear
                // before the blocking loop.
                TimeUse.GetCurrentParent().Refresh();
                for (int i = 0; i < Repeat; i++)
                {
                    if (this.OptPureC.Checked)
                    {
                        IM_Threshold_PureC(this.Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Threshold.Value);
                    }
                    else if(this.OptSSE.Checked)
                    {
                        IM_Threshold_SSE(this.Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Threshold.Value);
                    }
                    else  if (this.OptAvx.Checked)
                    {
                        IM_Threshold_AVX(this.Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, Threshold.Value);
                    }
                }
                // Only the threshold loop is timed; the metric calls below are excluded.
                QueryPerformanceCounter(ref End);
                float PSNR = 0;
                float MSE = 0;
                float Mutual = 0;
                IM_GetPSNR(this.Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out PSNR);
                IM_GetSumSquareError(this.Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out MSE);
                IM_GetMutualInfo(this.Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height, canvas.Stride, out Mutual);
                // Milliseconds per run: 50,000 ticks at 10,000,000 ticks per second with 100
                // repeats gives 50,000,000 / 10,000,000 / 100 = 0.05 ms.
                TimeUse.Text = "平均计算用时: " + Math.Round((double)((End - Start) * 1000) / Frequency / Repeat, 2) + "ms/" + "  PSNR: " + PSNR+ "/" + "  MSE:" + MSE +"/" +"  Mutual:" +Mutual ;
                Busy = false;
            }
            else
            {
                CopyMemory(this.canvas.ImageData, this.Clone, canvas.Image.Height * this.Stride);
 
            }
            this.canvas.Refresh();



        }
      
        /// <summary>
        /// Restores the original pixels if Clone still exists. The button's DialogResult is Cancel,
        /// so FormClosing then restores them again and frees Clone.
        /// </summary>
        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            if (Clone == null) return;
            CopyMemory(this.canvas.ImageData, this.Clone, canvas.Image.Height * this.Stride);
            this.canvas.Refresh();
        }

 

        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        private void ChkImproved_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        /// <summary>
        /// Automatic thresholds are computed from Clone, so they never depend on the current
        /// preview. Index 0 keeps the current slider value. Each returned value must lie within 0
        /// to 255, or setting TrackBar.Value throws. Writing the box redraws when the value
        /// changes.
        /// </summary>
        private unsafe void CmbMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            int Threshold = this.Threshold.Value;
            if (this.CmbMethod.SelectedIndex== 1)
            {
                IM_GetOSTUThreshold(this.Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref Threshold);
            }
            else if(this.CmbMethod.SelectedIndex == 2)
            {
                IM_GetMaxEntropyThreshold(this.Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref Threshold);
            }
            else if (this.CmbMethod.SelectedIndex == 3)
            {
                IM_GetIterativeBestThreshold(this.Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref Threshold);

            }
            else if (this.CmbMethod.SelectedIndex == 4)
            {
                IM_GetMinimumThreshold(this.Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref Threshold);

            }
            else if (this.CmbMethod.SelectedIndex == 5)
            {
                IM_GetHuangFuzzyThreshold(this.Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref Threshold);

            }
            else if (this.CmbMethod.SelectedIndex == 6)
            {
                IM_GetTriangleThreshold(this.Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref Threshold);

            }
            else if (this.CmbMethod.SelectedIndex == 7)
            {
                IM_GetSimpleStatisticsThreshold(this.Clone, canvas.Image.Width, canvas.Image.Height, canvas.Stride, ref Threshold);
            }
            this.Threshold.Value = Threshold;
            this.ThresholdUpDown.Value = Threshold;
        }

        /// <summary>
        /// A radio switch raises CheckedChanged on both buttons; the Checked test makes only the
        /// newly selected one redraw.
        /// </summary>
        private void OptSSE_CheckedChanged(object sender, EventArgs e)
        {
            if (this.OptSSE.Checked)
            {
                UpdateCanvas();
            }

        }

        private void OptPureC_CheckedChanged(object sender, EventArgs e)
        {
            if (this.OptPureC.Checked)
            {
                UpdateCanvas();
            }
        }

        private void OptAvx_CheckedChanged(object sender, EventArgs e)
        {
            if (this.OptAvx.Checked)
            {
                UpdateCanvas();
            }
        }

        /// <summary>
        /// Disposes the designer components only; Clone is freed in FormClosing instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Both threshold controls default to 127 with range 0 to 255, preview
        /// starts on, SSE is selected and speed mode is off. The OK and Cancel buttons carry
        /// DialogResult values that FormClosing checks.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.CmbMethod = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ThresholdUpDown = new System.Windows.Forms.NumericUpDown();
            this.Threshold = new System.Windows.Forms.TrackBar();
            this.label1 = new System.Windows.Forms.Label();
            this.ChkPreview = new System.Windows.Forms.CheckBox();
            this.ChkSpeed = new System.Windows.Forms.CheckBox();
            this.Optimization = new System.Windows.Forms.GroupBox();
            this.OptAvx = new System.Windows.Forms.RadioButton();
            this.OptSSE = new System.Windows.Forms.RadioButton();
            this.OptPureC = new System.Windows.Forms.RadioButton();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Threshold)).BeginInit();
            this.Optimization.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(453, 50);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(454, 17);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(55, 27);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.CmbMethod);
            this.groupBox.Controls.Add(this.label2);
            this.groupBox.Controls.Add(this.ThresholdUpDown);
            this.groupBox.Controls.Add(this.Threshold);
            this.groupBox.Controls.Add(this.label1);
            this.groupBox.Location = new System.Drawing.Point(9, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(425, 114);
            this.groupBox.TabIndex = 16;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // CmbMethod
            // 
            this.CmbMethod.FormattingEnabled = true;
            this.CmbMethod.Location = new System.Drawing.Point(99, 19);
            this.CmbMethod.Margin = new System.Windows.Forms.Padding(2);
            this.CmbMethod.Name = "CmbMethod";
            this.CmbMethod.Size = new System.Drawing.Size(309, 20);
            this.CmbMethod.TabIndex = 7;
            this.CmbMethod.SelectedIndexChanged += new System.EventHandler(this.CmbMethod_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 6;
            this.label2.Text = "使用方法：";
            // 
            // ThresholdUpDown
            // 
            this.ThresholdUpDown.Location = new System.Drawing.Point(322, 48);
            this.ThresholdUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.ThresholdUpDown.Name = "ThresholdUpDown";
            this.ThresholdUpDown.Size = new System.Drawing.Size(85, 21);
            this.ThresholdUpDown.TabIndex = 4;
            this.ThresholdUpDown.Value = new decimal(new int[] { 127, 0, 0, 0 });
            this.ThresholdUpDown.ValueChanged += new System.EventHandler(this.ThresholdUpDown_ValueChanged);
            // 
            // Threshold
            // 
            this.Threshold.AutoSize = false;
            this.Threshold.LargeChange = 2;
            this.Threshold.Location = new System.Drawing.Point(5, 80);
            this.Threshold.Maximum = 255;
            this.Threshold.Name = "Threshold";
            this.Threshold.Size = new System.Drawing.Size(402, 26);
            this.Threshold.TabIndex = 3;
            this.Threshold.TickFrequency = 0;
            this.Threshold.Value = 127;
            this.Threshold.Scroll += new System.EventHandler(this.Threshold_Scroll);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "阈值：";
            // 
            // ChkPreview
            // 
            this.ChkPreview.AutoSize = true;
            this.ChkPreview.Checked = true;
            this.ChkPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkPreview.Location = new System.Drawing.Point(453, 93);
            this.ChkPreview.Name = "ChkPreview";
            this.ChkPreview.Size = new System.Drawing.Size(48, 16);
            this.ChkPreview.TabIndex = 17;
            this.ChkPreview.Text = "预览";
            this.ChkPreview.UseVisualStyleBackColor = true;
            this.ChkPreview.CheckedChanged += new System.EventHandler(this.ChkPreview_CheckedChanged);
            // 
            // ChkSpeed
            // 
            this.ChkSpeed.AutoSize = true;
            this.ChkSpeed.Location = new System.Drawing.Point(454, 122);
            this.ChkSpeed.Name = "ChkSpeed";
            this.ChkSpeed.Size = new System.Drawing.Size(72, 16);
            this.ChkSpeed.TabIndex = 24;
            this.ChkSpeed.Text = "测速模式";
            this.ChkSpeed.UseVisualStyleBackColor = true;
            // 
            // Optimization
            // 
            this.Optimization.Controls.Add(this.OptAvx);
            this.Optimization.Controls.Add(this.OptSSE);
            this.Optimization.Controls.Add(this.OptPureC);
            this.Optimization.Location = new System.Drawing.Point(9, 132);
            this.Optimization.Name = "Optimization";
            this.Optimization.Size = new System.Drawing.Size(425, 74);
            this.Optimization.TabIndex = 23;
            this.Optimization.TabStop = false;
            this.Optimization.Text = "优化选项";
            // 
            // OptAvx
            // 
            this.OptAvx.AutoSize = true;
            this.OptAvx.Location = new System.Drawing.Point(322, 34);
            this.OptAvx.Name = "OptAvx";
            this.OptAvx.Size = new System.Drawing.Size(89, 16);
            this.OptAvx.TabIndex = 2;
            this.OptAvx.Text = "AVX优化版本";
            this.OptAvx.UseVisualStyleBackColor = true;
            this.OptAvx.CheckedChanged += new System.EventHandler(this.OptAvx_CheckedChanged);
            // 
            // OptSSE
            // 
            this.OptSSE.AutoSize = true;
            this.OptSSE.Checked = true;
            this.OptSSE.Location = new System.Drawing.Point(205, 34);
            this.OptSSE.Name = "OptSSE";
            this.OptSSE.Size = new System.Drawing.Size(89, 16);
            this.OptSSE.TabIndex = 1;
            this.OptSSE.TabStop = true;
            this.OptSSE.Text = "SSE优化版本";
            this.OptSSE.UseVisualStyleBackColor = true;
            this.OptSSE.CheckedChanged += new System.EventHandler(this.OptSSE_CheckedChanged);
            // 
            // OptPureC
            // 
            this.OptPureC.AutoSize = true;
            this.OptPureC.Location = new System.Drawing.Point(22, 34);
            this.OptPureC.Name = "OptPureC";
            this.OptPureC.Size = new System.Drawing.Size(161, 16);
            this.OptPureC.TabIndex = 0;
            this.OptPureC.Text = "编译器自动向量化的C语言";
            this.OptPureC.UseVisualStyleBackColor = true;
            this.OptPureC.CheckedChanged += new System.EventHandler(this.OptPureC_CheckedChanged);
            // 
            // GlobalBinaryDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(535, 217);
            this.Controls.Add(this.ChkSpeed);
            this.Controls.Add(this.Optimization);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GlobalBinaryDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GlobalBinaryDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GlobalBinaryDialog_FormClosing);
            this.Load += new System.EventHandler(this.GlobalBinaryDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ThresholdUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Threshold)).EndInit();
            this.Optimization.ResumeLayout(false);
            this.Optimization.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
