/*
 * Declares the abstract drawing contract that concrete renderers fill in: plotter-style primitives
 * for mode, scaling, clipping, text, lines, arcs, triangles, rectangles, workstation open and
 * close, and DXF output, plus Direct3D setup and per-frame routines. Callers hold a derived
 * instance and call these members without knowing the backend behind them. The base class itself
 * implements only the disposal pattern and holds a shared Direct3D device field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace EvnoDor
{
    /// <summary>
    /// Cannot be instantiated; a derived renderer is concrete only once it overrides every abstract
    /// member below.
    /// </summary>
    public abstract class AllBase : IDisposable
    {
        /// <summary>
        /// Starts as null and nothing in this class assigns it, so it refers to a device only after
        /// a derived class or caller sets it.
        /// </summary>
        public Device g_Device = null;
        /// <summary>
        /// Makes the body of Dispose(bool) act once, even if Dispose is called repeatedly.
        /// </summary>
        private bool disposed;

        public abstract void Destructor();

        // 基本画像出力ルーチン
        public abstract void _setmode(int mode);
        public abstract void calc_sc(double xmin, double ymin, double xmax, double ymax);
        /// <summary>
        /// The coordinates are passed by ref so an implementation can write clipped endpoints back
        /// to the caller, and the bool result tells the caller whether to draw the segment.
        /// </summary>
        public abstract bool clip(ref double x1, ref double y1, ref double x2, ref double y2,
                 double xmin, double ymin, double xmax, double ymax);
        public abstract void alin_txt(int alignment);
        public abstract void set_ctext(int index);
        public abstract void gtext(double x1, double y1, string str, int mode,
                                  double ImageShiftedBy, double XRatio, double YRatio);
        public abstract void show(int xmin, int ymin, int xmax, int ymax);
        public abstract void frame();
        public abstract void axes(double x_min, double y_min, double x_max, double y_max);
        public abstract void settype(int ltype);
        /// <summary>
        /// This overload carries colour, width and the shift and X/Y ratio values; the
        /// four-argument overload below takes only the endpoints.
        /// </summary>
        public abstract bool pline(double x1, double y1, double x2, double y2, Color cr, float lwidthdouble,
                                   double ImageShiftedBy, double XRatio, double YRatio);
        public abstract bool pline(double x1, double y1, double x2, double y2);
        public abstract bool _line(double x1, double y1, double x2, double y2, Color cr, float lwidth);
        public abstract bool PSet(int x, int y);
        public abstract bool _line(double x1, double y1, double x2, double y2);
        public abstract int opnwk(ref int h, ref int v);
        public abstract void clswk();

        public abstract void writeDXF(string buf);
        // Direct3D関係ルーチン
        public abstract bool InitGraphics(IntPtr Handle, string argFontFaceName, int argFontWidth, bool isBold);
        public abstract void changePanelSize(IntPtr Handle);
        public abstract bool InitGraphics(Form wnd, string argFontFaceName, int argFontWidth, bool isBold);
        public abstract bool BeginDraw();
        public abstract bool EndDraw();
        public abstract bool ReleaseGraphics();

        // ARC,TRIANGLEを上書きするために追加．
        public abstract void ARC(double x1, double y1, double begang,
                                   double incang, double rad, int alpha, int col1, int col2, int col3);
        public abstract void ARCcall(double x1, double y1, double x2, double y2, double xx1, double yy1,
                                              int alpha, int col1, int col2, int col3);
        public abstract bool triangle(double x1, double y1, double x2, double y2, double x3, double y3,
                                             int alpha, int clr1, int clr2, int clr3,
                                             double ImageShiftedBy, double XRatio, double YRatio);
         // DrawRectForEraseのために追加
        public abstract void RectangleFunc(double x1, double y1, double x2, double y2,
                                int alpha, Color clr, float drawLine,
                                double ImageShiftedBy, double XRatio, double YRatio);
        // y1<-->y2のための追加
        public abstract void SetXYFactor(int xf, int yf);

        #region IDisposable メンバ

       
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls skip this block entirely.
            if (this.disposed == false)
            {
                // The base releases nothing itself; it only records that disposal has happened.
                disposed = true;
            }
        }


        public void Dispose()
        {
            // Always passes true, selecting the managed-and-unmanaged path of the overload above.
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object, since cleanup has already
            // gone through Dispose.
            GC.SuppressFinalize(this);
        }
       
        #endregion IDisposable メンバ

    }   // Class AllBase

}   // namespace EvnoDor
