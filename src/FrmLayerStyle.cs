/*
 * Runs a modal layer-style dialog that previews effects live on a canvas. The constructor copies
 * the canvas pixels into the unmanaged buffer Clone. Almost every control handler then calls
 * UpdateImage. UpdateImage restores the canvas from Clone, takes an alpha plane from Clone, and
 * passes each checked effect in a fixed order to native ImageMaster routines that write in place
 * into canvas.ImageData. The checkboxes in the left panel each show their own settings group in
 * the visible area, and each trackbar is paired with a NumericUpDown that mirrors it. Busy keeps
 * UpdateImage to a plain restore while Load sets the initial values, and closing without OK
 * restores the original pixels and frees Clone.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Drawing.Imaging;

namespace Demo
{
    public partial class FrmLayerStyle : Form
    {
        /// <summary>
        /// Unmanaged snapshot of the canvas pixels, Height * Stride bytes, taken once in the
        /// constructor. Every preview starts again from it, so changing one setting never stacks on
        /// an earlier result. FormClosing frees it and sets it to null.
        /// </summary>
        unsafe byte* Clone = null;
        /// <summary>
        /// Target canvas; its ImageData buffer is overwritten on every preview and on every
        /// restore.
        /// </summary>
        private Canvas canvas;
        private ToolStripStatusLabel TimeUse;
        /// <summary>
        /// Bytes per row, taken as Width * 4 with no padding: a 100-pixel-wide image gives 400, and
        /// the snapshot is then 400 * Height bytes.
        /// </summary>
        private  int Stride;
        /// <summary>
        /// Starts true, so the ValueChanged and SelectedIndexChanged events fired while the
        /// designer code and Load set values only restore the snapshot and skip the effects.
        /// FrmLayerStyle_Load clears it once all combo boxes have a selection.
        /// </summary>
        private bool Busy = true;

        /// <summary>
        /// Length is a byte count; all calls here pass Height * Width * 4, the whole 32-bit pixel
        /// buffer.
        /// </summary>
        [DllImport("Kernel32.dll", EntryPoint = "RtlMoveMemory", SetLastError = true)]
        public static extern unsafe void CopyMemory(void* Dest, void* Src, Int32 Length);

        /// <summary>
        /// Fills a 256-byte lookup table for the contour chosen by index; the caller allocates the
        /// 256 bytes and reuses them across effects.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private extern static unsafe void IM_GetCurveTable(int Contour, byte* Table);

        /// <summary>
        /// Writes one alpha byte per pixel into Dest, so Dest must hold Width * Height bytes.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private extern static unsafe int IM_GetAlphaChannel(byte* Src, byte* Dest, int Width, int Height, int Stride);

        /// <summary>
        /// Like the other effect imports below, Src and Dest receive the same canvas buffer, so the
        /// stroke is drawn in place. BlendOp is the index into the 27-entry blend list, Opacity is
        /// a percentage, and the colour is passed as B, G, R. Contour points to the 256-byte table.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private extern static unsafe int IM_Stroke(byte* Src, byte* Dest, byte* Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity, int Color_B, int Color_G, int Color_R, int Size, int Position, int Soften, int Edge, int Noise, byte* Contour);

        /// <summary>
        /// Angle is a float, but the caller passes an int taken from the NumericUpDown, so
        /// fractional angles never reach it.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private extern static unsafe int IM_InnerShadow(byte* Src, byte* Dest, byte* Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity, int Color_B, int Color_G, int Color_R, float Angle, int Distance, int Choke, int Size, int Noise, byte* Contour);

        /// <summary>
        /// Same parameter layout as IM_InnerShadow; only the native routine differs.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private extern static unsafe int IM_DropShadow(byte* Src, byte* Dest, byte* Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity, int Color_B, int Color_G, int Color_R, float Angle, int Distance, int Choke, int Size, int Noise, byte* Contour);

        /// <summary>
        /// Pattern, PatternW, PatternH and PatternS describe a locked 32bpp bitmap. Zoom is the
        /// percentage from Zoom_TA, 10 to 400.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private extern static unsafe int IM_FillWithPattern(byte* Src, byte* Dest, byte* Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity, byte* Pattern, int PatternW, int PatternH, int PatternS, int Zoom);

        /// <summary>
        /// Invert receives 1 or 0 from ChkInvert_GZ.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private extern static unsafe int IM_Gloss(byte* Src, byte* Dest, byte* Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity, int Color_B, int Color_G, int Color_R, float Angle, int Distance, int Size, int Invert, byte* Contour);

        /// <summary>
        /// The caller passes the gradient preset index (0 to 6) as Color and always passes false as
        /// Dither.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private extern static unsafe int IM_FillWithGradient(byte* Src, byte* Dest, byte* Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity, float Angle, int Zoom, bool Invert, bool Dither, bool Soften, int GradientStyle, int Color);

        /// <summary>
        /// Applies a flat colour over the canvas; it is the only effect here with no angle, size or
        /// contour.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private extern static unsafe int IM_FillWithColor(byte* Src, byte* Dest, byte* Alpha, int Width, int Height, int Stride, int BlendOp, int Opacity, int Color_B, int Color_G, int Color_R);

        /// <summary>
        /// Highlight and shadow each get their own blend index, opacity and B, G, R colour.
        /// LightAngle and LightElevation are floats converted from the decimal NumericUpDown
        /// values.
        /// </summary>
        [DllImport("ImageMaster.dll", ExactSpelling = true, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private extern static unsafe int IM_BevelAndEmboss(byte* Src, byte* Dest, byte* Alpha, int Width, int Height, int Stride, int BevelHeight, int SoftenSize, float LightAngle, float LightElevation, int Depth, int BM_HighLight, int Opacity_HighLight, int HightLightB, int HightLightG, int HightLightR, int BM_Shadow, int Opacity_Shadow, int ShadowB, int ShadowG, int ShadowR);



        /// <summary>
        /// Needs canvas.Image and canvas.ImageData to describe the same 32bpp image. The snapshot
        /// is Image.Height * Stride bytes, copied straight from ImageData.
        /// </summary>
        public unsafe FrmLayerStyle(Canvas Parent, ToolStripStatusLabel Label)
        {
            InitializeComponent();
            canvas = Parent;
            TimeUse = Label;
            Stride = canvas.Image.Width * 4;
            Clone = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(canvas.Image.Height * Stride);
            CopyMemory(Clone, Parent.ImageData, canvas.Image.Height * Stride);
            Busy = true;
            // Shrinks the form well below the designer's client size. Only the left panel, the
            // buttons and the top-left part of GP_Frame stay visible, which is why every selected
            // group box is moved to (6, 30).
            this.Size = new System.Drawing.Size(550, 440);
        }

        /// <summary>
        /// Leaves canvas, Clone and Stride unset; only the two-argument constructor prepares the
        /// snapshot the other handlers read.
        /// </summary>
        public FrmLayerStyle()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Restores the snapshot before the button's DialogResult.Cancel closes the form, and
        /// FormClosing then restores it again and frees it. The null check covers a form built
        /// without a snapshot.
        /// </summary>
        private unsafe void CmdCancel_Click(object sender, EventArgs e)
        {
            if (Clone == null) return;
            CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
            canvas.Refresh();
        }

        /// <summary>
        /// Sets the initial selections while Busy is true. Each assignment raises
        /// SelectedIndexChanged, which reaches UpdateImage and only restores the snapshot and
        /// refreshes.
        /// </summary>
        private void FrmLayerStyle_Load(object sender, EventArgs e)
        {
            Busy = true;
            this.CmbPos_MB.SelectedIndex = 0;
            this.CmbBlendMode_MB.SelectedIndex = 0;
            this.CmbContour_MB.SelectedIndex = 0;
            this.CmbFill_MB.SelectedIndex = 0;

            // Index 3 selects the fourth entry of the blend list for both inner shadow and gloss;
            // the other effects start on the first entry.
            this.CmbBlendMode_NYY.SelectedIndex = 3;
            this.CmbContour_NYY.SelectedIndex = 0;
            this.CmbBlendMode_GZ.SelectedIndex = 3;
            this.CmbContour_GZ.SelectedIndex = 0;
            this.CmbBlendMode_TY.SelectedIndex = 0;
            this.CmbContour_TY.SelectedIndex = 0;

            this.CmbBlendMode_YS.SelectedIndex = 0;

            this.CmbBlendMode_TA.SelectedIndex = 0;

            this.CmbBlendMode_JB.SelectedIndex = 0;
            // Index 6 is the last of the seven gradient presets.
            this.CmbGradient_JB.SelectedIndex = 6;
            this.CmbGradientStyle_JB.SelectedIndex = 0;

            CmbBlendMode_XMFD_H.SelectedIndex = 0;
            CmbBlendMode_XMFD_S.SelectedIndex = 0;

            // Chk_XMFD is the only effect checked in the designer, so its page is shown first. Its
            // UpdateImage call still runs while Busy is true.
            Chk_XMFD_CheckedChanged(sender, e);

            // Clears Busy only after every combo box has a valid SelectedIndex, because
            // UpdateImage passes those indices straight to native code. The first real render
            // follows.
            Busy = false;
            UpdateImage();
        }

        /// <summary>
        /// Any close other than OK, including the title-bar close button, puts the original pixels
        /// back. With OK the canvas keeps the last preview.
        /// </summary>
        unsafe private void FrmLayerStyle_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * Stride);
                canvas.Refresh();
            }
            if (Clone != null)
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)Clone);
            // Setting Clone to null makes the guard in CmdCancel_Click stop any later copy from
            // freed memory.
            Clone = null;
        }

        /// <summary>
        /// Each effect checkbox serves as both a page selector and an on/off switch. Toggling it
        /// hides every other group and resets the other checkboxes to the gray background. It also
        /// highlights this checkbox, moves its group into the visible corner of GP_Frame, enables
        /// the group only while the box is checked, renames the frame and re-renders.
        /// </summary>
        private void CHK_MB_CheckedChanged(object sender, EventArgs e)
        {
            this.GP_NYY_JG.Visible = false;
            this.GP_GZ.Visible = false;
            this.GP_TY_JG.Visible = false;
            this.GP_YS.Visible = false;
            this.GP_TA.Visible = false;
            this.GP_JB.Visible = false;
            this.GP_XMFD.Visible = false;

            this.Chk_NYY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_GZ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_YSDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TADJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_JBDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_XMFD.BackColor = Color.FromArgb(240, 240, 240);

            this.CHK_MB.BackColor = Color.FromArgb(51, 153, 255);
            this.GP_MB_JG.Location = new Point(6, 30);
            // The stroke page alone uses two groups; the fill-type group sits under the structure
            // group.
            this.GP_MB_TC.Location = new Point(6, 290);
            this.GP_MB_JG.Visible = true;
            this.GP_MB_TC.Visible = true;
            this.GP_MB_JG.Enabled = this.CHK_MB.Checked;
            this.GP_MB_TC.Enabled = this.CHK_MB.Checked;
            this.GP_Frame.Text = " 描边 ";
            UpdateImage();
        }

        /// <summary>
        /// Uses the same page-switch pattern as CHK_MB_CheckedChanged, for the inner shadow group.
        /// </summary>
        private void Chk_NYY_CheckedChanged(object sender, EventArgs e)
        {
            this.GP_MB_JG.Visible = false;
            this.GP_MB_TC.Visible = false;
            this.GP_GZ.Visible = false;
            this.GP_TY_JG.Visible = false;
            this.GP_YS.Visible = false;
            this.GP_TA.Visible = false;
            this.GP_JB.Visible = false;
            this.GP_XMFD.Visible = false;

            this.CHK_MB.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_GZ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_YSDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TADJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_JBDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_XMFD.BackColor = Color.FromArgb(240, 240, 240);

            this.Chk_NYY.BackColor = Color.FromArgb(51, 153, 255);
            this.GP_NYY_JG.Location = new Point(6, 30);
            this.GP_NYY_JG.Visible = true;
            this.GP_NYY_JG.Enabled = this.Chk_NYY.Checked;
            this.GP_Frame.Text = " 内阴影 ";
            UpdateImage();
        }

        /// <summary>
        /// Uses the same page-switch pattern, for the gloss group.
        /// </summary>
        private void Chk_GZ_CheckedChanged(object sender, EventArgs e)
        {
            this.GP_MB_JG.Visible = false;
            this.GP_MB_TC.Visible = false;
            this.GP_NYY_JG.Visible = false;
            this.GP_TY_JG.Visible = false;
            this.GP_YS.Visible = false;
            this.GP_TA.Visible = false;
            this.GP_JB.Visible = false;
            this.GP_XMFD.Visible = false;
            this.CHK_MB.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_NYY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_YSDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TADJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_JBDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_XMFD.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_GZ.BackColor = Color.FromArgb(51, 153, 255);
            this.GP_GZ.Location = new Point(6, 30);
            this.GP_GZ.Visible = true;
            this.GP_GZ.Enabled = this.Chk_GZ.Checked;
            this.GP_Frame.Text = " 光泽 ";
            UpdateImage();
        }

        /// <summary>
        /// Uses the same page-switch pattern, for the drop shadow group.
        /// </summary>
        private void Chk_TY_CheckedChanged(object sender, EventArgs e)
        {
            this.GP_MB_JG.Visible = false;
            this.GP_MB_TC.Visible = false;
            this.GP_NYY_JG.Visible = false;
            this.GP_GZ.Visible = false;
            this.GP_YS.Visible = false;
            this.GP_TA.Visible = false;
            this.GP_JB.Visible = false;
            this.GP_XMFD.Visible = false;

            this.CHK_MB.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_NYY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_GZ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_YSDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TADJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_JBDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_XMFD.BackColor = Color.FromArgb(240, 240, 240);

            this.Chk_TY.BackColor = Color.FromArgb(51, 153, 255);
            this.GP_TY_JG.Location = new Point(6, 30);
            this.GP_TY_JG.Visible = true;
            this.GP_TY_JG.Enabled = this.Chk_TY.Checked;
            this.GP_Frame.Text = " 投影 ";
            UpdateImage();
        }

        /// <summary>
        /// Uses the same page-switch pattern, for the colour overlay group.
        /// </summary>
        private void Chk_YSDJ_CheckedChanged(object sender, EventArgs e)
        {
            this.GP_MB_JG.Visible = false;
            this.GP_MB_TC.Visible = false;
            this.GP_NYY_JG.Visible = false;
            this.GP_GZ.Visible = false;
            this.GP_TY_JG.Visible = false;
            this.GP_TA.Visible = false;
            this.GP_JB.Visible = false;
            this.GP_XMFD.Visible = false;
            this.CHK_MB.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_NYY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_GZ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TADJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_JBDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_XMFD.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_YSDJ.BackColor = Color.FromArgb(51, 153, 255);
            this.GP_YS.Location = new Point(6, 30);
            this.GP_YS.Visible = true;
            this.GP_YS.Enabled = this.Chk_YSDJ.Checked;
            this.GP_Frame.Text = " 颜色填充 ";
            UpdateImage();
        }

        /// <summary>
        /// Uses the same page-switch pattern, for the pattern overlay group.
        /// </summary>
        private void Chk_TADJ_CheckedChanged(object sender, EventArgs e)
        {
            this.GP_MB_JG.Visible = false;
            this.GP_MB_TC.Visible = false;
            this.GP_NYY_JG.Visible = false;
            this.GP_GZ.Visible = false;
            this.GP_TY_JG.Visible = false;
            this.GP_JB.Visible = false;
            this.GP_YS.Visible = false;
            this.GP_XMFD.Visible = false;
            this.CHK_MB.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_NYY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_GZ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_YSDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TADJ.BackColor = Color.FromArgb(51, 153, 255);
            this.Chk_JBDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_XMFD.BackColor = Color.FromArgb(240, 240, 240);
            this.GP_TA.Location = new Point(6, 30);
            this.GP_TA.Visible = true;
            this.GP_TA.Enabled = this.Chk_TADJ.Checked;
            this.GP_Frame.Text = " 图案填充 ";
            UpdateImage();
        }

        /// <summary>
        /// Uses the same page-switch pattern, for the gradient overlay group.
        /// </summary>
        private void Chk_JBDJ_CheckedChanged(object sender, EventArgs e)
        {
            this.GP_MB_JG.Visible = false;
            this.GP_MB_TC.Visible = false;
            this.GP_NYY_JG.Visible = false;
            this.GP_GZ.Visible = false;
            this.GP_TY_JG.Visible = false;
            this.GP_TA.Visible = false;
            this.GP_YS.Visible = false;
            this.GP_XMFD.Visible = false;
            this.CHK_MB.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_NYY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_GZ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_YSDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TADJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_JBDJ.BackColor = Color.FromArgb(51, 153, 255);
            this.Chk_XMFD.BackColor = Color.FromArgb(240, 240, 240);
            this.GP_JB.Location = new Point(6, 30);
            this.GP_JB.Visible = true;
            this.GP_JB.Enabled = this.Chk_JBDJ.Checked;
            this.GP_Frame.Text = " 渐变填充 ";
            UpdateImage();
        }

        /// <summary>
        /// Uses the same page-switch pattern, for the bevel group. Load also calls it directly to
        /// show the starting page.
        /// </summary>
        private void Chk_XMFD_CheckedChanged(object sender, EventArgs e)
        {
            this.GP_MB_JG.Visible = false;
            this.GP_MB_TC.Visible = false;
            this.GP_NYY_JG.Visible = false;
            this.GP_GZ.Visible = false;
            this.GP_TY_JG.Visible = false;
            this.GP_TA.Visible = false;
            this.GP_YS.Visible = false;
            this.GP_JB.Visible = false;
            this.CHK_MB.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_NYY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_GZ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TY.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_YSDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_TADJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_JBDJ.BackColor = Color.FromArgb(240, 240, 240);
            this.Chk_XMFD.BackColor = Color.FromArgb(51, 153, 255);
            this.GP_XMFD.Visible = true;
            this.GP_XMFD.Location = new Point(6, 30);
            this.GP_XMFD.Enabled = this.Chk_XMFD.Checked;
            this.GP_Frame.Text = " 斜面和浮雕 ";
            UpdateImage();
        }

        /// <summary>
        /// Rebuilds the preview from scratch on each call. With preview on and Busy false, it takes
        /// alpha from the untouched snapshot, copies the snapshot back over the canvas and then
        /// applies the checked effects in order. That order is drop shadow, pattern, gradient,
        /// colour, gloss, inner shadow, stroke and bevel, and each one writes over the result of
        /// the ones before it. Otherwise it only restores the snapshot. Both paths end with
        /// canvas.Refresh.
        /// </summary>
        unsafe private void UpdateImage()
        {
            if (ChkPreview.Checked && !Busy)
            {
                // One byte per pixel; for example, 200 x 100 pixels needs 20000 bytes, and the
                // buffer is freed before the method returns.
                byte* Alpha = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(canvas.Image.Height * canvas.Image.Width);
                // Alpha is read from Clone rather than the canvas, so every effect sees the
                // original shape even after the drop shadow has changed pixels.
                IM_GetAlphaChannel(Clone, Alpha, canvas.Image.Width, canvas.Image.Height, canvas.Image.Width * 4);

                // The time covers restoring the pixels and running the effects, but not the alpha
                // extraction above.
                Stopwatch Watch = new Stopwatch();
                Watch.Start();

                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * canvas.Image.Width * 4);
                // A single 256-byte contour table is shared; each contour-based effect refills it
                // with its own contour just before its call.
                byte* Table = (byte*)System.Runtime.InteropServices.Marshal.AllocHGlobal(256);

                if (this.Chk_TY.Checked)
                {
                    IM_GetCurveTable(this.CmbContour_TY.SelectedIndex, Table);
                    // Angle decimal values are cast to int and then widen to the float parameter,
                    // so 30 arrives as 30.0. The colour channels come from the swatch's BackColor.
                    IM_DropShadow(canvas.ImageData, canvas.ImageData, Alpha, canvas.Image.Width, canvas.Image.Height, canvas.Image.Width * 4, this.CmbBlendMode_TY.SelectedIndex, (int)(this.Opacity_TY.Value), PicColor_TY.BackColor.B, PicColor_TY.BackColor.G, PicColor_TY.BackColor.R, (int)this.Angle_TY.Value, (int)this.Distance_TY.Value, (int)this.Choke_TY.Value, (int)this.Size_TY.Value, (int)this.Noise_TY.Value, Table);
                }

                if (this.Chk_TADJ.Checked)
                {
                    Bitmap Pattern = (Bitmap)this.PicPattern_TA.Image;
                    // Locking with Format32bppArgb gives a 32bpp view even when the PictureBox
                    // holds the 24bpp bitmap made by PicPattern_TA_Click; GDI+ converts the pixels
                    // for the lock. UnlockBits must follow the native call, because Scan0 is only
                    // valid while the lock is held.
                    BitmapData Data = Pattern.LockBits(new Rectangle(0, 0, Pattern.Width, Pattern.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                    IM_FillWithPattern(canvas.ImageData, canvas.ImageData, Alpha, canvas.Image.Width, canvas.Image.Height, canvas.Image.Width * 4, this.CmbBlendMode_TA.SelectedIndex, (int)this.Opacity_TA.Value, (byte*)Data.Scan0.ToPointer(), Data.Width, Data.Height, Data.Stride, (int)this.Zoom_TA.Value);
                    Pattern.UnlockBits(Data);
                }

                if (this.Chk_JBDJ.Checked)
                {
                    // Gradient angle and zoom go through int, the gradient preset index is passed
                    // in the Color slot, and ChkSoften supplies the Soften flag.
                    IM_FillWithGradient(canvas.ImageData, canvas.ImageData, Alpha, canvas.Image.Width, canvas.Image.Height, canvas.Image.Width * 4, this.CmbBlendMode_JB.SelectedIndex, (int)this.Opacity_JB.Value, (int)this.Angle_JB.Value, (int)this.Zoom_JB.Value, this.ChkInvert_JB.Checked, false, this.ChkSoften.Checked, this.CmbGradientStyle_JB.SelectedIndex, this.CmbGradient_JB.SelectedIndex);
                }

                if (this.Chk_YSDJ.Checked)
                {
                    IM_FillWithColor(canvas.ImageData, canvas.ImageData, Alpha, canvas.Image.Width, canvas.Image.Height, canvas.Image.Width * 4, this.CmbBlendMode_YS.SelectedIndex, (int)this.Opacity_YS.Value, PicColor_YS.BackColor.B, PicColor_YS.BackColor.G, PicColor_YS.BackColor.R);
                }

                if (this.Chk_GZ.Checked)
                {
                    IM_GetCurveTable(this.CmbContour_GZ.SelectedIndex, Table);
                    IM_Gloss(canvas.ImageData, canvas.ImageData, Alpha, canvas.Image.Width, canvas.Image.Height, canvas.Image.Width * 4, this.CmbBlendMode_GZ.SelectedIndex, (int)this.Opacity_GZ.Value, PicColor_GZ.BackColor.B, PicColor_GZ.BackColor.G, PicColor_GZ.BackColor.R, (int)this.Angle_GZ.Value, (int)this.Distance_GZ.Value, (int)this.Size_GZ.Value, this.ChkInvert_GZ.Checked ? 1 : 0, Table);
                }

                if (this.Chk_NYY.Checked)
                {
                    IM_GetCurveTable(this.CmbContour_NYY.SelectedIndex, Table);
                    IM_InnerShadow(canvas.ImageData, canvas.ImageData, Alpha, canvas.Image.Width, canvas.Image.Height, canvas.Image.Width * 4, this.CmbBlendMode_NYY.SelectedIndex, (int)this.Opacity_NYY.Value, PicColor_NYY.BackColor.B, PicColor_NYY.BackColor.G, PicColor_NYY.BackColor.R, (int)this.Angle_NYY.Value, (int)this.Distance_NYY.Value, (int)this.Choke_NYY.Value, (int)this.Size_NYY.Value, (int)this.Noise_NYY.Value, Table);
                }

                if (this.CHK_MB.Checked)
                {
                    IM_GetCurveTable(this.CmbContour_MB.SelectedIndex, Table);
                    // Softness and noise come from the trackbars, not the NumericUpDowns. Edge is
                    // 0 when Rad_Edge_MB is checked and 1 otherwise, and Position is the CmbPos_MB
                    // index from 0 to 2.
                    IM_Stroke(canvas.ImageData, canvas.ImageData, Alpha, canvas.Image.Width, canvas.Image.Height, canvas.Image.Width * 4, this.CmbBlendMode_MB.SelectedIndex, (int)this.Opacity_MB.Value, PicColor_MB.BackColor.B, PicColor_MB.BackColor.G, PicColor_MB.BackColor.R, (int)this.Size_MB.Value, this.CmbPos_MB.SelectedIndex, TB_Soft_MB.Value, Rad_Edge_MB.Checked ? 0 : 1, TB_Noise_MB.Value, Table);
                }

                if (this.Chk_XMFD.Checked)
                {
                    // Depth is a percentage from 0 to 500, and the elevation from Height_XMFD runs
                    // from 0 to 90.
                    IM_BevelAndEmboss(canvas.ImageData, canvas.ImageData, Alpha, canvas.Image.Width, canvas.Image.Height, canvas.Image.Width * 4, (int)Size_XMFD.Value, (int)SoftenSize_XMFD.Value, (float)Angle_XMFD.Value, (float)Height_XMFD.Value, (int)Depth_XMFD.Value, CmbBlendMode_XMFD_H.SelectedIndex, (int)Opacity_XMFD_H.Value, PicHighlight_XMFD.BackColor.B, PicHighlight_XMFD.BackColor.G, PicHighlight_XMFD.BackColor.R, CmbBlendMode_XMFD_S.SelectedIndex, (int)Opacity_XMFD_S.Value, PicShadow_XFMD.BackColor.B, PicShadow_XFMD.BackColor.G, PicShadow_XFMD.BackColor.R);
                }

                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)Table);
                System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)Alpha);
                Watch.Stop();
                // Replaces the window caption with the render time in milliseconds on every
                // rendered update.
                this.Text = "更新用时" + Watch.ElapsedMilliseconds.ToString() + "ms";
            }
            else
            {
                // With preview off or Busy true, the canvas shows the snapshot unchanged.
                CopyMemory(canvas.ImageData, Clone, canvas.Image.Height * canvas.Image.Width * 4);
            }
            canvas.Refresh();
        }

        /// <summary>
        /// Scroll fires only for user drags. Setting Size_MB.Value raises Size_MB_ValueChanged,
        /// which writes the same value back to the trackbar without raising Scroll, so no loop
        /// forms. One drag step therefore runs UpdateImage twice. Both controls share the 1 to 250
        /// range, so the assignment cannot go out of range.
        /// </summary>
        private void TB_Size_MB_Scroll(object sender, EventArgs e)
        {
            this.Size_MB.Value = this.TB_Size_MB.Value;
            UpdateImage();
        }

        /// <summary>
        /// The decimal is truncated to int; the control has no decimal places, so the value is
        /// already whole.
        /// </summary>
        private void Size_MB_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Size_MB.Value = (int)this.Size_MB.Value;
            UpdateImage();
        }

        /// <summary>
        /// The edge and centre radio buttons are enabled only when position index 1, the second
        /// entry, is selected. With the other positions the Edge argument is still passed but its
        /// buttons are greyed out.
        /// </summary>
        private void CmbPos_MB_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Rad_Edge_MB.Enabled = this.Rad_Center_MB.Enabled = this.CmbPos_MB.SelectedIndex == 1;
            UpdateImage();
        }

        private void CmbBlendMode_MB_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void CmbFill_MB_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Mirrors the trackbar into the box; a no-op drag that ends on the same value raises no
        /// ValueChanged.
        /// </summary>
        private void TB_Opaciyt_MB_Scroll(object sender, EventArgs e)
        {
            this.Opacity_MB.Value = this.TB_Opaciyt_MB.Value;
            UpdateImage();
        }

        /// <summary>
        /// Unlike the other pairs, this handler only re-renders. The trackbar moves only when it is
        /// dragged itself.
        /// </summary>
        private void Opacity_MB_ValueChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// The swatch's BackColor is the stored stroke colour; UpdateImage reads its B, G and R
        /// directly. Cancelling the dialog leaves the colour unchanged.
        /// </summary>
        private void PicColor_MB_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                PicColor_MB.BackColor = Dialog.Color;
                UpdateImage();
            }
            UpdateImage();
        }

        /// <summary>
        /// Unchecking preview restores the original pixels, and checking it again re-applies every
        /// checked effect.
        /// </summary>
        private void ChkPreview_CheckedChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void CmbBlendMode_GZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void CmbContour_GZ_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// The checkbox value becomes the 1 or 0 Invert argument of IM_Gloss.
        /// </summary>
        private void ChkInvert_GZ_CheckedChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// Changes the gloss colour only when the colour dialog returns OK.
        /// </summary>
        private void PicColor_GZ_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                this.PicColor_GZ.BackColor = Dialog.Color;
                UpdateImage();
            }
        }

        private void TB_Opacity_GZ_Scroll(object sender, EventArgs e)
        {
            this.Opacity_GZ.Value = this.TB_Opacity_GZ.Value;
            UpdateImage();
        }

        /// <summary>
        /// Gloss opacity shares the 0 to 100 range of its trackbar.
        /// </summary>
        private void Opacity_GZ_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Opacity_GZ.Value = (int)this.Opacity_GZ.Value;
            UpdateImage();
        }

        private void TB_Angle_GZ_Scroll(object sender, EventArgs e)
        {
            this.Angle_GZ.Value = this.TB_Angle_GZ.Value;
            UpdateImage();
        }

        /// <summary>
        /// Angles run from -180 to 180 on both controls, so the value passes back unchanged.
        /// </summary>
        private void Angle_GZ_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Angle_GZ.Value = (int)this.Angle_GZ.Value;
            UpdateImage();
        }

        /// <summary>
        /// Distance has a minimum of 1 on both controls, so a zero offset cannot be chosen.
        /// </summary>
        private void TB_Distance_GZ_Scroll(object sender, EventArgs e)
        {
            this.Distance_GZ.Value = this.TB_Distance_GZ.Value;
            UpdateImage();
        }

        private void Distance_GZ_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Distance_GZ.Value = (int)this.Distance_GZ.Value;
            UpdateImage();
        }

        private void TB_Size_GZ_Scroll(object sender, EventArgs e)
        {
            this.Size_GZ.Value = this.TB_Size_GZ.Value;
            UpdateImage();
        }

        private void Size_GZ_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Size_GZ.Value = (int)this.Size_GZ.Value;
            UpdateImage();
        }

        private void CmbBlendMode_NYY_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// Sets the inner shadow colour; the designer default is the system highlight colour.
        /// </summary>
        private void PicColor_NYY_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                this.PicColor_NYY.BackColor = Dialog.Color;
                UpdateImage();
            }
        }

        private void CmbContour_NYY_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void TB_Opaciyt_NYY_Scroll(object sender, EventArgs e)
        {
            this.Opacity_NYY.Value = this.TB_Opaciyt_NYY.Value;
            UpdateImage();
        }

        private void Opacity_NYY_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Opaciyt_NYY.Value = (int)this.Opacity_NYY.Value;
            UpdateImage();
        }

        private void TB_Angle_NYY_Scroll(object sender, EventArgs e)
        {
            this.Angle_NYY.Value = this.TB_Angle_NYY.Value;
            UpdateImage();
        }

        private void Angle_NYY_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Angle_NYY.Value = (int)this.Angle_NYY.Value;
            UpdateImage();
        }

        private void TB_Distance_NYY_Scroll(object sender, EventArgs e)
        {
            this.Distance_NYY.Value = this.TB_Distance_NYY.Value;
            UpdateImage();
        }

        /// <summary>
        /// Inner shadow distance is clamped to 1..100 by both controls.
        /// </summary>
        private void Distance_NYY_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Distance_NYY.Value = (int)this.Distance_NYY.Value;
            UpdateImage();
        }

        /// <summary>
        /// Choke is a percentage from 0 to 100, starting at 50.
        /// </summary>
        private void Choke_NYY_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Choke_NYY.Value = (int)this.Choke_NYY.Value;
            UpdateImage();
        }

        private void TB_Choke_NYY_Scroll(object sender, EventArgs e)
        {
            this.Choke_NYY.Value = this.TB_Choke_NYY.Value;
            UpdateImage();
        }

        private void Size_NYY_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Size_NYY.Value = (int)this.Size_NYY.Value;
            UpdateImage();
        }

        private void TB_Size_NYY_Scroll(object sender, EventArgs e)
        {
            this.Size_NYY.Value = this.TB_Size_NYY.Value;
            UpdateImage();
        }

        private void CmbBlendMode_TY_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// Sets the drop shadow colour, which starts as black.
        /// </summary>
        private void PicColor_TY_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                this.PicColor_TY.BackColor = Dialog.Color;
                UpdateImage();
            }
        }

        private void TB_Opacity_TY_Scroll(object sender, EventArgs e)
        {
            this.Opacity_TY.Value = this.TB_Opacity_TY.Value;
            UpdateImage();
        }

        private void Opacity_TY_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Opacity_TY.Value = (int)this.Opacity_TY.Value;
            UpdateImage();
        }

        private void TB_Angle_TY_Scroll(object sender, EventArgs e)
        {
            this.Angle_TY.Value = this.TB_Angle_TY.Value;
            UpdateImage();
        }

        private void Angle_TY_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Angle_TY.Value = (int)this.Angle_TY.Value;
            UpdateImage();
        }

        private void TB_Distance_TY_Scroll(object sender, EventArgs e)
        {
            this.Distance_TY.Value = this.TB_Distance_TY.Value;
            UpdateImage();
        }

        private void Distance_TY_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Distance_TY.Value = (int)this.Distance_TY.Value;
            UpdateImage();
        }

        private void TB_Choke_TY_Scroll(object sender, EventArgs e)
        {
            this.Choke_TY.Value = this.TB_Choke_TY.Value;
            UpdateImage();
        }

        /// <summary>
        /// The drop shadow choke pair mirrors the inner shadow pair but feeds IM_DropShadow.
        /// </summary>
        private void Choke_TY_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Choke_TY.Value = (int)this.Choke_TY.Value;
            UpdateImage();
        }

        private void TB_Size_TY_Scroll(object sender, EventArgs e)
        {
            this.Size_TY.Value = this.TB_Size_TY.Value;
            UpdateImage();
        }

        private void Size_TY_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Size_TY.Value = (int)this.Size_TY.Value;
            UpdateImage();
        }

        private void CmbContour_TY_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void CmbBlendMode_YS_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// Sets the colour overlay colour used by IM_FillWithColor.
        /// </summary>
        private void PicColor_YS_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                this.PicColor_YS.BackColor = Dialog.Color;
                UpdateImage();
            }
        }

        private void TB_Opacity_YS_Scroll(object sender, EventArgs e)
        {
            this.Opacity_YS.Value = this.TB_Opacity_YS.Value;
            UpdateImage();
        }

        private void Opacity_YS_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Opacity_YS.Value = (int)this.Opacity_YS.Value;
            UpdateImage();
        }

        private void CmbBlendMode_TA_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// The name says TZ but the handler is wired to TB_Opacity_TA in the designer.
        /// </summary>
        private void TB_Opacity_TZ_Scroll(object sender, EventArgs e)
        {
            this.Opacity_TA.Value = this.TB_Opacity_TA.Value;
            UpdateImage();
        }

        private void Opacity_TA_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Opacity_TA.Value = (int)this.Opacity_TA.Value;
            UpdateImage();
        }

        private void GP_TA_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pattern zoom runs from 10 to 400 percent on both controls, starting at 100.
        /// </summary>
        private void TB_Zoom_TA_Scroll(object sender, EventArgs e)
        {
            this.Zoom_TA.Value = TB_Zoom_TA.Value;
            UpdateImage();
        }

        private void Zoom_TA_ValueChanged(object sender, EventArgs e)
        {
            TB_Zoom_TA.Value = (int)Zoom_TA.Value;
            UpdateImage();
        }

        /// <summary>
        /// Replaces the pattern swatch with a picture from disk, always stored as 24bpp RGB. A
        /// 24bpp file is used as is; any other format is copied into a new 24bpp bitmap. Nothing is
        /// re-rendered here, so the new pattern shows at the next UpdateImage call. A file that
        /// cannot be opened shows a message and keeps the old pattern.
        /// </summary>
        private unsafe void PicPattern_TA_Click(object sender, EventArgs e)
        {
            OpenFileDialog Dialog = new OpenFileDialog();
            Dialog.Filter = "All files(*.*) |*.*|Bitmap files (*.Bitmap)|*.Bmp|Jpeg files (*.jpg)|*.jpg|Png files (*.png)|*.png";
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                // Image.FromFile keeps the file open for as long as the bitmap lives. A 24bpp
                // image is used as loaded and not disposed here, because the PictureBox now holds
                // it; the pattern it replaces is disposed at the end.
                Bitmap B;
                try
                {
                    B = (Bitmap)Image.FromFile(Dialog.FileName);
                }
                catch (Exception)
                {
                    MessageBox.Show("无法打开图像: " + Dialog.FileName);
                    return;
                }
                Image Old = PicPattern_TA.Image;
                if (B.PixelFormat == PixelFormat.Format24bppRgb)
                    PicPattern_TA.Image = B;
                else
                {
                    // Each row of Result may carry padding, so the source and destination row
                    // pointers are recomputed from each Stride rather than carried across rows.
                    Bitmap Result = new Bitmap(B.Width, B.Height, PixelFormat.Format24bppRgb);
                    BitmapData Data = Result.LockBits(new Rectangle(0, 0, Result.Width, Result.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
                    if (B.PixelFormat == PixelFormat.Format8bppIndexed)
                    {
                        BitmapData Src = B.LockBits(new Rectangle(0, 0, B.Width, B.Height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
                        for (int Y = 0; Y < B.Height; Y++)
                        {
                            byte* S = (byte*)(Src.Scan0.ToPointer()) + Y * Src.Stride;
                            byte* D = (byte*)(Data.Scan0.ToPointer()) + Y * Data.Stride;
                            for (int X = 0; X < B.Width; X++)
                            {
                                *D = D[1] = D[2] = *S++;
                                D += 3;
                            }
                        }
                        B.UnlockBits(Src);
                    }
                    else
                    {
                        // Any other format (32bpp RGB, 1bpp, ...) is converted to 32bpp ARGB as
                        // it is locked.
                        BitmapData Src = B.LockBits(new Rectangle(0, 0, B.Width, B.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                        for (int Y = 0; Y < B.Height; Y++)
                        {
                            byte* S = (byte*)(Src.Scan0.ToPointer()) + Y * Src.Stride;
                            byte* D = (byte*)(Data.Scan0.ToPointer()) + Y * Data.Stride;
                            for (int X = 0; X < B.Width; X++)
                            {
                                *D = (byte)(*S * S[3] / 255);
                                D[1] = (byte)(S[1] * S[3] / 255);
                                D[2] = (byte)(S[2] * S[3] / 255);
                                S += 4;
                                D += 3;
                            }
                        }
                        B.UnlockBits(Src);
                    }
                    Result.UnlockBits(Data);
                    PicPattern_TA.Image = Result;
                    // B is disposed only on this path; its pixels have been copied, and a Bitmap
                    // from Image.FromFile holds its file open until disposed.
                    B.Dispose();
                }
                // The old image is disposed only after the PictureBox points at its replacement,
                // so the control never holds a disposed image.
                if (Old != null) Old.Dispose();
            }
        }

        private void CmbBlendMode_JB_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void TB_Opacity_JB_Scroll(object sender, EventArgs e)
        {
            this.Opacity_JB.Value = this.TB_Opacity_JB.Value;
            UpdateImage();
        }

        private void Opacity_JB_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Opacity_JB.Value = (int)this.Opacity_JB.Value;
            UpdateImage();
        }

        /// <summary>
        /// The selected preset index is what IM_FillWithGradient receives as its Color argument.
        /// </summary>
        private void CmbGradient_JB_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void ChkInvert_JB_CheckedChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void TB_Angle_JB_Scroll(object sender, EventArgs e)
        {
            this.Angle_JB.Value = this.TB_Angle_JB.Value;
            UpdateImage();
        }

        /// <summary>
        /// Gradient angle starts at 0 and runs from -180 to 180.
        /// </summary>
        private void Angle_JB_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Angle_JB.Value = (int)this.Angle_JB.Value;
            UpdateImage();
        }

        private void TB_Zoom_JB_Scroll(object sender, EventArgs e)
        {
            this.Zoom_JB.Value = this.TB_Zoom_JB.Value;
            UpdateImage();
        }

        /// <summary>
        /// Gradient zoom shares the 10 to 400 percent range of its trackbar.
        /// </summary>
        private void Zoom_JB_ValueChanged(object sender, EventArgs e)
        {
            this.TB_Zoom_JB.Value = (int)this.Zoom_JB.Value;
            UpdateImage();
        }

        private void GP_Frame_Enter(object sender, EventArgs e)
        {
        }

        private void CmbGradientStyle_JB_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// Sets the bevel highlight colour; the designer default is white.
        /// </summary>
        private void PicHighlight_XMFD_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                PicHighlight_XMFD.BackColor = Dialog.Color;
                UpdateImage();
            }
        }

        /// <summary>
        /// Sets the bevel shadow colour; the designer default is black.
        /// </summary>
        private void PicShadow_XFMD_Click(object sender, EventArgs e)
        {
            ColorDialog Dialog = new ColorDialog();
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                PicShadow_XFMD.BackColor = Dialog.Color;
                UpdateImage();
            }
        }

        private void TB_Height_XMFD_Scroll(object sender, EventArgs e)
        {
            Height_XMFD.Value = TB_Height_XMFD.Value;
            UpdateImage();
        }

        /// <summary>
        /// Elevation runs from 0 to 90 on both controls and starts at 30.
        /// </summary>
        private void Height_XMFD_ValueChanged(object sender, EventArgs e)
        {
            TB_Height_XMFD.Value = (int)Height_XMFD.Value;
            UpdateImage();
        }

        private void Angle_XMFD_ValueChanged(object sender, EventArgs e)
        {
            TB_Angle_XMFD.Value = (int)Angle_XMFD.Value;
            UpdateImage();
        }

        private void TB_Angle_XMFD_Scroll(object sender, EventArgs e)
        {
            Angle_XMFD.Value = TB_Angle_XMFD.Value;
            UpdateImage();
        }

        /// <summary>
        /// Bevel size runs from 1 to 250, matching the stroke size range.
        /// </summary>
        private void Size_XMFD_ValueChanged(object sender, EventArgs e)
        {
            TB_Size_XFMD.Value = (int)Size_XMFD.Value;
            UpdateImage();
        }

        private void TB_Size_XFMD_Scroll(object sender, EventArgs e)
        {
            Size_XMFD.Value = TB_Size_XFMD.Value;
            UpdateImage();
        }


        private void TB_Depth_XMFD_Scroll(object sender, EventArgs e)
        {
            Depth_XMFD.Value = TB_Depth_XMFD.Value;
            UpdateImage();
        }

        /// <summary>
        /// Depth runs from 0 to 500 percent and starts at 100.
        /// </summary>
        private void Depth_XMFD_ValueChanged(object sender, EventArgs e)
        {
            TB_Depth_XMFD.Value = (int)Depth_XMFD.Value;
            UpdateImage();
        }

        private void CmbBlendMode_XMFD_H_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void CmbBlendMode_XMFD_S_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void TB_Opacity_XMFD_H_Scroll(object sender, EventArgs e)
        {
            Opacity_XMFD_H.Value = TB_Opacity_XMFD_H.Value;
            UpdateImage();
        }

        private void Opacity_XMFD_H_ValueChanged(object sender, EventArgs e)
        {
            TB_Opacity_XMFD_H.Value = (int)Opacity_XMFD_H.Value;
            UpdateImage();
        }

        private void TB_Opacity_XMFD_S_Scroll(object sender, EventArgs e)
        {
            Opacity_XMFD_S.Value = TB_Opacity_XMFD_S.Value;
            UpdateImage();
        }

        private void Opacity_XMFD_S_ValueChanged(object sender, EventArgs e)
        {
            TB_Opacity_XMFD_S.Value = (int)Opacity_XMFD_S.Value;
            UpdateImage();
        }

        private void TB_SoftenSize_XMFD_Scroll(object sender, EventArgs e)
        {
            SoftenSize_XMFD.Value = TB_SoftenSize_XMFD.Value;
            UpdateImage();
        }

        /// <summary>
        /// Soften size runs from 0 to 100 on both controls.
        /// </summary>
        private void SoftenSize_XMFD_ValueChanged(object sender, EventArgs e)
        {
            TB_SoftenSize_XMFD.Value = (int)SoftenSize_XMFD.Value;
            UpdateImage();
        }

        private void TB_Soft_MB_Scroll(object sender, EventArgs e)
        {
            Soft_MB.Value = TB_Soft_MB.Value;
            UpdateImage();
        }

        /// <summary>
        /// Stroke softness is limited to 0..20 by both controls; UpdateImage reads the trackbar
        /// side.
        /// </summary>
        private void Soft_MB_ValueChanged(object sender, EventArgs e)
        {
            TB_Soft_MB.Value = (int)Soft_MB.Value;
            UpdateImage();
        }

        private void CmbContour_MB_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void GP_MB_JG_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// UpdateImage passes TB_Noise_MB.Value, so this write-back is what carries a typed noise
        /// value into the stroke.
        /// </summary>
        private void Noise_MB_ValueChanged(object sender, EventArgs e)
        {
            TB_Noise_MB.Value = (int)Noise_MB.Value;
            UpdateImage();
        }

        private void TB_Noise_MB_Scroll(object sender, EventArgs e)
        {
            this.Noise_MB.Value = this.TB_Noise_MB.Value;
            UpdateImage();
        }

        /// <summary>
        /// Switching between the two radio buttons raises CheckedChanged on both, so one click
        /// renders twice.
        /// </summary>
        private void Rad_Edge_MB_CheckedChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void Rad_Center_MB_CheckedChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void TB_Noise_TY_Scroll(object sender, EventArgs e)
        {
            this.Noise_TY.Value = this.TB_Noise_TY.Value;
            UpdateImage();
        }

        private void Noise_TY_ValueChanged(object sender, EventArgs e)
        {
            TB_Noise_TY.Value = (int)Noise_TY.Value;
            UpdateImage();
        }

        /// <summary>
        /// Feeds the Soften flag of IM_FillWithGradient.
        /// </summary>
        private void ChkSoften_CheckedChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        /// <summary>
        /// Inner shadow noise runs from 0 to 100 on both controls.
        /// </summary>
        private void Noise_NYY_ValueChanged(object sender, EventArgs e)
        {
            TB_Noise_NYY.Value = (int)Noise_NYY.Value;
            UpdateImage();
        }

        private void TB_Noise_NYY_Scroll(object sender, EventArgs e)
        {
            this.Noise_NYY.Value = this.TB_Noise_NYY.Value;
            UpdateImage();
        }
    }
}
