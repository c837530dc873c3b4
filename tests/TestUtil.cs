using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Demo.Tests
{
    /// <summary>
    /// Shared helpers: every test body runs through UI(...) on one WinForms thread; images are made
    /// from a pixel function; FrmMain's private handlers and a dialog's private members are reached
    /// by name; Modal drives a dialog that a handler opens with ShowDialog.
    /// </summary>
    public static class TestUtil
    {
        private static readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        static TestUtil()
        {
            Thread Worker = new Thread(() => { foreach (Action Work in Queue.GetConsumingEnumerable()) Work(); });
            Worker.IsBackground = true;
            Worker.SetApartmentState(ApartmentState.STA);
            Worker.Start();
        }

        /// <summary>Runs Body on the WinForms thread and rethrows what it throws.</summary>
        public static void UI(Action Body)
        {
            Exception Error = null;
            using (ManualResetEventSlim Done = new ManualResetEventSlim())
            {
                Queue.Add(() =>
                {
                    try { Body(); }
                    catch (Exception E) { Error = E; }
                    finally { Done.Set(); }
                });
                Done.Wait();
            }
            if (Error is TargetInvocationException && Error.InnerException != null) Error = Error.InnerException;
            if (Error != null) throw new Exception(Error.Message, Error);
        }

        /// <summary>
        /// A Width x Height image with 1 (8-bit gray), 3 (24-bit) or 4 (32-bit) channels; Pixel(x, y, c)
        /// gives byte c of pixel (x, y) in memory order (B, G, R, A).
        /// </summary>
        public static unsafe Bitmap MakeImage(int Width, int Height, int Channel, Func<int, int, int, int> Pixel)
        {
            PixelFormat Format = Channel == 1 ? PixelFormat.Format8bppIndexed : Channel == 3 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppArgb;
            Bitmap Bmp = new Bitmap(Width, Height, Format);
            if (Channel == 1)
            {
                ColorPalette Pal = Bmp.Palette;
                for (int i = 0; i < Pal.Entries.Length; i++) Pal.Entries[i] = Color.FromArgb(255, i, i, i);
                Bmp.Palette = Pal;
            }
            BitmapData Data = Bmp.LockBits(new Rectangle(0, 0, Width, Height), ImageLockMode.WriteOnly, Format);
            for (int Y = 0; Y < Height; Y++)
                for (int X = 0; X < Width; X++)
                    for (int C = 0; C < Channel; C++)
                        ((byte*)Data.Scan0)[Y * Data.Stride + X * Channel + C] = (byte)Math.Max(0, Math.Min(255, Pixel(X, Y, C)));
            Bmp.UnlockBits(Data);
            return Bmp;
        }

        public static Canvas MakeCanvas(int Width, int Height, int Channel, Func<int, int, int, int> Pixel)
        {
            Canvas Result = new Canvas();
            Result.Image = MakeImage(Width, Height, Channel, Pixel);
            return Result;
        }

        /// <summary>Byte C of pixel (X, Y) on the canvas.</summary>
        public static unsafe byte Pixel(Canvas Target, int X, int Y, int C = 0)
        {
            return Target.ImageData[Y * Target.Stride + X * Target.Channel + C];
        }

        /// <summary>All pixel bytes of the canvas, row padding left out.</summary>
        public static byte[] Pixels(Canvas Target)
        {
            int Width = Target.Image.Width, Height = Target.Image.Height, Channel = Target.Channel;
            byte[] Result = new byte[Width * Height * Channel];
            for (int Y = 0; Y < Height; Y++)
                for (int X = 0; X < Width * Channel; X++)
                    Result[Y * Width * Channel + X] = Pixel(Target, X / Channel, Y, X % Channel);
            return Result;
        }

        /// <summary>The main window (not shown), with Image on its canvas when given.</summary>
        public static FrmMain MakeMain(Bitmap Image = null)
        {
            FrmMain Main = new FrmMain();
            if (Image != null) CanvasOf(Main).Image = Image;
            return Main;
        }

        public static Canvas CanvasOf(FrmMain Main)
        {
            return Get<Canvas>(Main, "MainCanvas");
        }

        /// <summary>Calls a (private) instance method by name.</summary>
        public static object Call(object Target, string Method, params object[] Args)
        {
            MethodInfo Info = Target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(M => M.Name == Method && M.GetParameters().Length == Args.Length);
            return Info.Invoke(Target, Args);
        }

        /// <summary>Clicks a menu handler of FrmMain (or any form) by its method name.</summary>
        public static void Click(Form Target, string Handler)
        {
            Call(Target, Handler, null, EventArgs.Empty);
        }

        /// <summary>Reads a (private) field by name.</summary>
        public static T Get<T>(object Target, string Field)
        {
            for (Type Type = Target.GetType(); Type != null; Type = Type.BaseType)
            {
                FieldInfo Info = Type.GetField(Field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (Info != null) return (T)Info.GetValue(Target);
            }
            throw new MissingFieldException(Target.GetType().Name, Field);
        }

        /// <summary>
        /// Runs Open (which shows a modal dialog, e.g. a menu handler), waits for the dialog, runs
        /// WhileOpen on it (its Load has run: the first preview is on the canvas), then closes it
        /// with Result (None: WhileOpen closes it). Returns the dialog, or null when Open returned
        /// without showing one.
        /// </summary>
        public static Form Modal(Action Open, Action<Form> WhileOpen, DialogResult Result = DialogResult.OK)
        {
            Form[] Before = Application.OpenForms.Cast<Form>().ToArray();
            Form Seen = null;
            Exception Error = null;
            System.Windows.Forms.Timer Poll = new System.Windows.Forms.Timer { Interval = 20 };
            Poll.Tick += (s, e) =>
            {
                Form Dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(F => !Before.Contains(F) && F.Visible);
                if (Dialog == null) return;
                // A Load that pumps messages (Application.DoEvents) runs this tick inside it: wait until it has finished.
                if (new System.Diagnostics.StackTrace().GetFrames().Any(F => F.GetMethod()?.Name == "OnLoadInternal")) return;
                Poll.Stop();
                Seen = Dialog;
                try { WhileOpen?.Invoke(Dialog); }
                catch (Exception E) { Error = E; }
                if (Result == DialogResult.None) return; // WhileOpen has closed it
                Dialog.DialogResult = Result;
                Dialog.Close();
            };
            Poll.Start();
            try { Open(); }
            finally { Poll.Stop(); Poll.Dispose(); }
            if (Error != null) throw new Exception(Error.Message, Error);
            return Seen;
        }

        /// <summary>Shows a dialog made by the test as its menu handler would, via Modal.</summary>
        public static Form Show(Form Dialog, Action<Form> WhileOpen, DialogResult Result = DialogResult.OK)
        {
            return Modal(() => Dialog.ShowDialog(), WhileOpen, Result);
        }
    }
}
