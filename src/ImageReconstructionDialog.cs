/*
 * Previews morphological reconstruction calls from the native ImageMaster library on a canvas
 * image and lets the user keep or discard the result. The constructor snapshots the canvas pixels
 * into the unmanaged buffer Clone. Each option change calls UpdateCanvas, which passes Clone as
 * the source, writes the result into canvas.ImageData, and reports timing and three comparison
 * metrics against Clone. The caption given to the constructor chooses the operation and which
 * controls Load enables. Closing with any result other than OK copies Clone back over the canvas,
 * and FormClosing then frees Clone.
 */
using System;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Demo
{
    public class ImageReconstructionDialog : Form
    {
        #region DLLImport

        /// <summary>
        /// Length is a byte count; every call here passes image height times the locally computed
        /// Stride.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, int Length);

        /// <summary>
        /// Each ImageMaster entry point takes raw row-major pixel pointers plus width, height, row
        /// stride in bytes and a connectivity of 4 or 8; callers here never inspect the int result.
        /// </summary>
        [DllImport("ImageMaster.dll", EntryPoint = "IM_ClearBorder",
            ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        unsafe static extern int IM_ClearBorder(byte* Src, byte* Dest, int Width, int Height, int Stride, int Connectivity);

        [DllImport("ImageMaster.dll", EntryPoint = "IM_HMax",
            ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        unsafe static extern int IM_HMax(byte* Src, byte* Dest, int Width, int Height, int Stride, int H, int Connectivity);

        [DllImport("ImageMaster.dll", EntryPoint = "IM_HMin",
            ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        unsafe static extern int IM_HMin(byte* Src, byte* Dest, int Width, int Height, int Stride, int H, int Connectivity);

        [DllImport("ImageMaster.dll", EntryPoint = "IM_ExtendedMax",
            ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        unsafe static extern int IM_ExtendedMax(byte* Src, byte* Dest, int Width, int Height, int Stride, int H, int Connectivity);

        [DllImport("ImageMaster.dll", EntryPoint = "IM_ExtendedMin",
            ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        unsafe static extern int IM_ExtendedMin(byte* Src, byte* Dest, int Width, int Height, int Stride, int H, int Connectivity);

        [DllImport("ImageMaster.dll", EntryPoint = "IM_ReConstruct",
            ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        unsafe static extern int IM_ReConstruct(byte* Src, byte* Markder, byte* Dest, int Width, int Height, int Stride, int Connectivity);
         
        [DllImport("ImageMaster.dll", EntryPoint = "IM_ImposeMin",
             ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        unsafe static extern int IM_ImposeMin(byte* Src, byte* Markder, byte* Dest, int Width, int Height, int Stride, int Connectivity);

        /// <summary>
        /// The metric entry points return their value through the out parameter; they are always
        /// called with Clone first and the processed canvas data second.
        /// </summary>
        [DllImport("ImageMaster.dll", EntryPoint = "IM_GetMutualInfo",
             ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        unsafe static extern int IM_GetMutualInfo(byte* Src, byte* Dest, int Width, int Height, int Stride, out float Mutual);

        [DllImport("ImageMaster.dll", EntryPoint = "IM_GetPSNR",
             ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        unsafe static extern int IM_GetPSNR(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float PSNR);

        [DllImport("ImageMaster.dll", EntryPoint = "IM_GetSumSquareError",
             ExactSpelling = true, CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        unsafe static extern int IM_GetSumSquareError(byte* Src1, byte* Src2, int Width, int Height, int Stride, out float MSE);
        #endregion

        /// <summary>
        /// Re-entrancy flag for UpdateCanvas: while it is true, a call skips the native work and
        /// takes the restore branch instead.
        /// </summary>
        bool Busy;
        /// <summary>
        /// Row size in bytes padded to a multiple of four; used only to size Clone and the copies
        /// between Clone and the canvas.
        /// </summary>
        int Stride;
        /// <summary>
        /// Converts bytes to bits, pads to a 32-bit boundary and converts back to bytes. Example:
        /// width 101 with 3 channels gives 303 bytes; (303*8+31)&gt;&gt;5 is 76, and 76*4 is 304.
        /// </summary>
        private int WIDTHBYTES(int bytes)
        {
            return ((bytes * 8 + 31) >> 5) * 4;
        }

        Canvas canvas;
        ToolStripStatusLabel TimeUse;

        private System.ComponentModel.IContainer components = null;
        private Button btnCancel;
        private Button btnOk;
        private GroupBox groupBox;
        private Button CmdMarker;
        private TextBox TxtMarkder;
        private Label LblM;
        private NumericUpDown HUpDown;
        public TrackBar H;
        private Label labelH;
        private CheckBox ChkPreview;
        private RadioButton Rad8;
        private RadioButton Rad4;

        /// <summary>
        /// Snapshot of the canvas pixels taken in the constructor; the dialog owns it until
        /// FormClosing frees it and sets it to null.
        /// </summary>
        unsafe byte* Clone = null;

        /// <summary>
        /// Text is set from Caption after InitializeComponent, replacing the designer placeholder.
        /// An unmatched caption runs no operation in UpdateCanvas, though the metrics are still
        /// computed.
        /// </summary>
        public unsafe ImageReconstructionDialog(Canvas Parent, ToolStripStatusLabel Label, string Caption)
        {
            InitializeComponent();
            canvas = Parent;
            Text = Caption;
            TimeUse = Label;

            Stride = WIDTHBYTES(canvas.Image.Width * canvas.Channel);

            // The buffer holds height*Stride bytes, and the same byte count is copied back in
            // every restore path.
            Clone = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
        }

        /// <summary>
        /// Runs the selected operation from Clone into canvas.ImageData, times it, and writes the
        /// metrics to the status label. The canvas is refreshed whichever branch runs.
        /// </summary>
        private unsafe void UpdateCanvas()
        {
            if (ChkPreview.Checked && !Busy)
            {
                Busy = true;

                Stopwatch TimeWatch = new Stopwatch();

                float PSNR, MSE, Mutual;
                // The two marker-based captions need a marker image file; the other four captions
                // use the H value instead.
                if (Text.Equals("图像重构") || Text.Equals("强制最小"))
                {
                    try
                    {
                        // An empty or unreadable path throws here. The empty catch swallows it, so
                        // this branch leaves the canvas as it was, and the metrics are still
                        // computed.
                        Bitmap Marker = (Bitmap)Image.FromFile(TxtMarkder.Text);
                        // The marker must match the canvas pixel format, width and height, because
                        // the native call reads it with the canvas dimensions and stride.
                        if (Marker.PixelFormat == canvas.Image.PixelFormat &&
                            Marker.Width == canvas.Image.Width && Marker.Height == canvas.Image.Height)
                        {
                            BitmapData MarkerData = Marker.LockBits(new Rectangle(0, 0, Marker.Width, Marker.Height),
                                ImageLockMode.ReadWrite, Marker.PixelFormat);

                            TimeWatch.Start();
                            if (Text.Equals("图像重构"))
                            {
                                // The stopwatch surrounds all 100 calls, so the reported time is
                                // their total.
                                for (int i = 0; i < 100; i++)
                                {
                                    IM_ReConstruct(Clone, (byte*)MarkerData.Scan0, canvas.ImageData, canvas.Image.Width, canvas.Image.Height,
                                       canvas.Stride, Rad4.Checked ? 4 : 8);
                                }
                            }
                            else
                            {
                                IM_ImposeMin(Clone, (byte*)MarkerData.Scan0, canvas.ImageData, canvas.Image.Width, canvas.Image.Height,
                                    canvas.Stride, Rad4.Checked ? 4 : 8);
                            }

                            TimeWatch.Stop();
                            // The marker is unlocked only after the timed native work has finished
                            // with its pointer.
                            Marker.UnlockBits(MarkerData);
                        }
                        else
                        {
                            MessageBox.Show("特征图必须和原图同一格式和大小。");
                        }

                        Marker.Dispose();
                    }
                    catch { }
                }
                else
                {
                    // The caption picks one of four H-based calls; H.Value (0–255) and the
                    // connectivity are passed straight through.
                    TimeWatch.Start();
                    if (Text.Equals("HMax重构"))
                    {
                        IM_HMax(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height,
                            canvas.Stride, H.Value, Rad4.Checked ? 4 : 8);
                    }
                    else if (Text.Equals("HMin重构"))
                    {
                        IM_HMin(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height,
                             canvas.Stride, H.Value, Rad4.Checked ? 4 : 8);
                    }
                    else if (Text.Equals("扩展的Max重构"))
                    {
                        IM_ExtendedMax(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height,
                             canvas.Stride, H.Value, Rad4.Checked ? 4 : 8);
                    }
                    else if (Text.Equals("扩展的Min重构"))
                    {
                        IM_ExtendedMin(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height,
                             canvas.Stride, H.Value, Rad4.Checked ? 4 : 8);
                    }
                    TimeWatch.Stop();
                }

                // The out arguments overwrite these initial zeros; each metric compares the
                // snapshot with the new canvas data.
                PSNR = 0; MSE = 0; Mutual = 0.0f;
                IM_GetPSNR(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height,
                    canvas.Stride, out PSNR);

                IM_GetSumSquareError(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height,
                    canvas.Stride, out MSE);

                IM_GetMutualInfo(Clone, canvas.ImageData, canvas.Image.Width, canvas.Image.Height,
                    canvas.Stride, out Mutual);
                TimeUse.Text = "计算用时: " + TimeWatch.ElapsedMilliseconds.ToString() + "ms/  PSNR: " + PSNR.ToString() + "/  MSE:" + MSE.ToString() + "/  Mutual:" + Mutual.ToString();

                Busy = false;
            }
            else
            {
                 // With preview off, or when re-entered while Busy, the snapshot is copied back so
                 // the canvas shows the unmodified image.
                 CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            }

            canvas.Refresh();
        }

        /// <summary>
        /// Restores the snapshot. The button's DialogResult is Cancel, so FormClosing restores once
        /// more before freeing Clone.
        /// </summary>
        private unsafe void btnCancel_Click(object sender, EventArgs e)
        {
            if (Clone == null) return;
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        /// <summary>
        /// Any close other than OK, including the title-bar close, reverts the canvas. The restore
        /// must run before FreeHGlobal because it reads Clone.
        /// </summary>
        private unsafe void ImageReconstructionDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }

            if (Clone != null)
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)Clone);
            }
            Clone = null;
        }

        /// <summary>
        /// Enables only the controls the chosen operation uses, then runs the first preview. Busy
        /// stays true while the controls change, so any update triggered meanwhile only restores.
        /// </summary>
        private void GuidedFilterDialog_Load(object sender, EventArgs e)
        {
            Busy = true;

            if (Text.Equals("图像重构") || Text.Equals("强制最小"))
            {
                labelH.Enabled = H.Enabled = HUpDown.Enabled = false;
            }
            else
            {
                CmdMarker.Enabled = false;
                LblM.Enabled = false;
            }

            Busy = false;
            UpdateCanvas();
        }

        private void GuidedFilterDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void ChkImproved_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        /// <summary>
        /// The marker path changes only if the file dialog returns OK; UpdateCanvas runs either way
        /// and reuses the current path.
        /// </summary>
        private void CmdFeature_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenFile = new OpenFileDialog();

            OpenFile.Filter = "All files(*.*) |*.*|Bitmap files (*.Bitmap)|*.Bmp|Jpeg files (*.jpg)|*.jpg|Png files (*.png)|*.png";

            if (OpenFile.ShowDialog() == DialogResult.OK)
            {
                TxtMarkder.Text = OpenFile.FileName;
            }
            OpenFile.Dispose(); 
            
            UpdateCanvas();
        }


        private void ChkPreview_CheckedChanged_1(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        /// <summary>
        /// Trackbar moves are forwarded through HUpDown, whose ValueChanged handler performs the
        /// single update.
        /// </summary>
        private void H_Scroll(object sender, EventArgs e)
        {
            HUpDown.Value = H.Value;
        }

        private void HUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Both controls span 0–255, so the cast value always fits the trackbar range.
            H.Value = (int)HUpDown.Value;
            UpdateCanvas();
        }

        /// <summary>
        /// Switching connectivity fires CheckedChanged on both radio buttons, so UpdateCanvas runs
        /// twice; each run reads Rad4.Checked.
        /// </summary>
        private void Rad8_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        private void Rad4_CheckedChanged(object sender, EventArgs e)
        {
            UpdateCanvas();
        }

        /// <summary>
        /// Releases only the designer components; Clone is freed in FormClosing, not here.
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
        /// H and HUpDown both span 0–255 and start at 32. 8-connectivity and preview are on by
        /// default, so the first preview in Load uses those settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new Button();
            this.btnOk = new Button();
            this.groupBox = new GroupBox();
            this.Rad8 = new RadioButton();
            this.Rad4 = new RadioButton();
            this.HUpDown = new NumericUpDown();
            this.H = new TrackBar();
            this.labelH = new Label();
            this.CmdMarker = new Button();
            this.TxtMarkder = new TextBox();
            this.LblM = new Label();
            this.ChkPreview = new CheckBox();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.H)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(389, 59);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(55, 27);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Location = new Point(390, 26);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(55, 27);
            this.btnOk.TabIndex = 14;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.Rad8);
            this.groupBox.Controls.Add(this.Rad4);
            this.groupBox.Controls.Add(this.HUpDown);
            this.groupBox.Controls.Add(this.H);
            this.groupBox.Controls.Add(this.labelH);
            this.groupBox.Controls.Add(this.CmdMarker);
            this.groupBox.Controls.Add(this.TxtMarkder);
            this.groupBox.Controls.Add(this.LblM);
            this.groupBox.Location = new Point(9, 12);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new Size(372, 167);
            this.groupBox.TabIndex = 16;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "选项";
            // 
            // Rad8
            // 
            this.Rad8.AutoSize = true;
            this.Rad8.Checked = true;
            this.Rad8.Location = new Point(142, 62);
            this.Rad8.Name = "Rad8";
            this.Rad8.Size = new Size(65, 16);
            this.Rad8.TabIndex = 24;
            this.Rad8.TabStop = true;
            this.Rad8.Text = "8联通域";
            this.Rad8.UseVisualStyleBackColor = true;
            this.Rad8.CheckedChanged += new EventHandler(this.Rad8_CheckedChanged);
            // 
            // Rad4
            // 
            this.Rad4.AutoSize = true;
            this.Rad4.Location = new Point(15, 62);
            this.Rad4.Name = "Rad4";
            this.Rad4.Size = new Size(65, 16);
            this.Rad4.TabIndex = 23;
            this.Rad4.Text = "4联通域";
            this.Rad4.UseVisualStyleBackColor = true;
            this.Rad4.CheckedChanged += new EventHandler(this.Rad4_CheckedChanged);
            // 
            // HUpDown
            // 
            this.HUpDown.Location = new Point(306, 90);
            this.HUpDown.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.HUpDown.Name = "HUpDown";
            this.HUpDown.Size = new Size(50, 21);
            this.HUpDown.TabIndex = 21;
            this.HUpDown.Value = new decimal(new int[] { 32, 0, 0, 0 });
            this.HUpDown.ValueChanged += new EventHandler(this.HUpDown_ValueChanged);
            // 
            // H
            // 
            this.H.AutoSize = false;
            this.H.LargeChange = 2;
            this.H.Location = new Point(15, 118);
            this.H.Maximum = 255;
            this.H.Name = "H";
            this.H.Size = new Size(341, 26);
            this.H.TabIndex = 20;
            this.H.TickFrequency = 0;
            this.H.Value = 32;
            this.H.Scroll += new EventHandler(this.H_Scroll);
            // 
            // labelH
            // 
            this.labelH.AutoSize = true;
            this.labelH.Location = new Point(4, 88);
            this.labelH.Name = "labelH";
            this.labelH.Size = new Size(65, 12);
            this.labelH.TabIndex = 22;
            this.labelH.Text = "Altitude H";
            // 
            // CmdMarker
            // 
            this.CmdMarker.Location = new Point(303, 20);
            this.CmdMarker.Name = "CmdMarker";
            this.CmdMarker.Size = new Size(55, 27);
            this.CmdMarker.TabIndex = 15;
            this.CmdMarker.Text = "选择";
            this.CmdMarker.UseVisualStyleBackColor = true;
            this.CmdMarker.Click += new EventHandler(this.CmdFeature_Click);
            // 
            // TxtMarkder
            // 
            this.TxtMarkder.Enabled = false;
            this.TxtMarkder.Location = new Point(77, 24);
            this.TxtMarkder.Name = "TxtMarkder";
            this.TxtMarkder.ReadOnly = true;
            this.TxtMarkder.Size = new Size(220, 21);
            this.TxtMarkder.TabIndex = 9;
            // 
            // LblM
            // 
            this.LblM.AutoSize = true;
            this.LblM.Location = new Point(6, 29);
            this.LblM.Name = "LblM";
            this.LblM.Size = new Size(77, 12);
            this.LblM.TabIndex = 8;
            this.LblM.Text = "Marker图像：";
            // 
            // ChkPreview
            // 
            this.ChkPreview.AutoSize = true;
            this.ChkPreview.Checked = true;
            this.ChkPreview.CheckState = CheckState.Checked;
            this.ChkPreview.Location = new Point(396, 105);
            this.ChkPreview.Name = "ChkPreview";
            this.ChkPreview.Size = new Size(48, 16);
            this.ChkPreview.TabIndex = 18;
            this.ChkPreview.Text = "预览";
            this.ChkPreview.UseVisualStyleBackColor = true;
            this.ChkPreview.CheckedChanged += new EventHandler(this.ChkPreview_CheckedChanged_1);
            // 
            // ImageReconstructionDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(456, 190);
            this.Controls.Add(this.ChkPreview);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImageReconstructionDialog";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "滤波器";
            this.FormClosing += new FormClosingEventHandler(this.ImageReconstructionDialog_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.GuidedFilterDialog_FormClosed);
            this.Load += new EventHandler(this.GuidedFilterDialog_Load);
            this.groupBox.ResumeLayout(false);
            this.groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.H)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
