/*
 * Draws 2D plots into a Windows Forms panel or form through Managed DirectX, and formats each
 * drawn line and text item as a DXF record that it passes to writeDXF. InitGraphics creates the
 * device and vertex buffers, opnwk and show or calc_sc set the pixel drawing area and the
 * world-to-pixel scale in static fields, and each frame runs between BeginDraw and EndDraw. There
 * are two coordinate paths. pline(x1, y1, x2, y2) and axes map world units through xmid, ymid,
 * xscale and yscale from calc_sc and then clip. The overloads that take ImageShiftedBy and ratios
 * (pline, triangle, gtext, RectangleFunc), and ARC, scale fixed units against the panel size. Each
 * drawn primitive ends with y subtracted from the control height, because the plot counts y upward
 * and Direct3D screen space counts it downward.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

using System.Threading;
using System.Drawing.Text;

namespace EvnoDor
{
    /// <summary>
    /// Direct3D plotting device; g_Device, which every draw call uses, must be created by one of
    /// the InitGraphics overloads before BeginDraw, opnwk or any draw call.
    /// </summary>
    public class DirectXGraphics : AllBase
    {
        /// <summary>
        /// Drops the work arrays; because they are static, this clears them for every instance, not
        /// just this one.
        /// </summary>
        public override void Destructor()
        {
            work_in = null;
            work_out = null;
            metrics = null;
        }
        //	Vertex dataType
        Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[] vertexes3;
        /// <summary>
        /// Reusable vertex arrays of length three: ARCcall fills vertexes3 with one pie slice and
        /// triangle fills vertexes2; both are allocated when the device is created.
        /// </summary>
        Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[] vertexes2;

        /// <summary>
        /// Text alignment codes accepted by alin_txt.
        /// </summary>
        const int CENTER = 0;
        const int CENTER_LEFT = 1;
        const int BOTTOM_CENTER = 2;
        const int BOTTOM_RIGHT = 3;
        const int BOTTOM_LEFT = 4;
        const int TOP_CENTER = 5;
        const int TOP_RIGHT = 6;
        const int TOP_LEFT = 7;

        private IntPtr g_Handle;
        private Control mainPanel;
        private bool g_ERROR;
        /// <summary>
        /// Two-vertex buffer used by the four-argument _line for a single LineList segment.
        /// </summary>
        private VertexBuffer g_VertexBuffer;
        /// <summary>
        /// Three-vertex buffer written by triangle.
        /// </summary>
        private VertexBuffer g_VertexBuffer1;
        /// <summary>
        /// Set by alin_txt from the alignment code.
        /// </summary>
        private DrawTextFormat g_textalign;
        private Color g_fntcolor;
        private Color g_linecolor;
        private Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[] verts;
        public PresentParameters g_PresentParam;
        /// <summary>
        /// The scale and clip state from here on is static, so every instance shares one world
        /// window, one pixel area and one pen.
        /// </summary>
        private static double xmid;
        private static double ymid;
        private static double aspect;
        private static double xscale;
        private static double yscale;
        private static double plmode;
        /// <summary>
        /// Clip rectangle in pixel units, bottom-up y, applied by both pline overloads; textsize is
        /// only used in the TEXT record that gtext writes.
        /// </summary>
        private static double clipxmax, clipymax, clipxmin, clipymin, angle, textsize = 300.0;
        /// <summary>
        /// horiz/vert are the usable panel size from opnwk; hrange/vrange and hoff/voff are the
        /// pixel extent and origin of the plot area set by show or opnwk.
        /// </summary>
        private static int horiz, vert, hoff, voff, pen, color, line_type, vthold, hrange, vrange;
        /// <summary>
        /// Alignment as 0/1/2 steps: horizontal left, center, right; vertical bottom, center, top.
        /// </summary>
        private static int hor_in, vert_in, hor_out, vert_out;
        private static int[] work_in, work_out, metrics;

        private string FontFaceName = "Arial";
        private int Fontwidth = 15;
        private bool IsBold = true;

        /// <summary>
        /// Panel size captured at InitGraphics; the fixed-unit mappings scale against these values,
        /// not the live control size.
        /// </summary>
        public double PanelHeight;
        public double PanelWidth;
        /// <summary>
        /// Rewritten by each fixed-unit mapping call (gtext, pline with ratios, triangle, ARC), so
        /// after such a call they hold the last point's factor rather than the panel ratio set in
        /// InitGraphics.
        /// </summary>
        public double hfactor=1;
        public double wfactor=1;
        /// <summary>
        /// Pixel offsets added to x and subtracted from y in the fixed-unit mappings; SetXYFactor
        /// sets them.
        /// </summary>
        public double xfactor = 0;
        public double yfactor = 0;

        /// <summary>
        /// Allocates the static work arrays and resets the per-instance factors; no device exists
        /// until InitGraphics runs.
        /// </summary>
        public DirectXGraphics()
        {
            work_in = new int[19];
            work_out = new int[66];
            metrics = new int[11];
            g_VertexBuffer = null;
            g_VertexBuffer1 = null;

            hfactor = 1;
            wfactor = 1;
            xfactor = 0;
            yfactor = 0;
        }

        /// <summary>
        /// Replaces only mainPanel; PanelWidth and PanelHeight keep their old values, while the y
        /// flips that read mainPanel.Height use the new control. The cast throws if the handle
        /// belongs to a control that is not a Panel.
        /// </summary>
        public override void changePanelSize(IntPtr Handle)
        {
            this.mainPanel = null;
            this.mainPanel = (Panel)System.Windows.Forms.Control.FromHandle(Handle);
        }

        /// <summary>
        /// Binds to the panel behind the handle and creates the device, trying Hardware first, then
        /// NullReference, then Reference. Returns true and sets g_ERROR when no DirectXException
        /// escapes.
        /// </summary>
        public override bool InitGraphics(IntPtr Handle, string argFontFaceName, int argFontWidth, bool argIsBold)
        {
            try
            {
                this.FontFaceName = argFontFaceName;
                this.Fontwidth = argFontWidth;
                this.IsBold = argIsBold;

                this.mainPanel = (Panel)Control.FromHandle(Handle);
                this.PanelHeight = this.mainPanel.Height;
                this.PanelWidth = this.mainPanel.Width;
                // Ratios of panel pixels to a 74.1 by 53.4 unit area; the mapping calls later
                // overwrite these fields.
                wfactor = PanelWidth/74.1;
                hfactor = PanelHeight / 53.4;
                


                g_Handle = Handle;
                g_PresentParam = new PresentParameters();
                g_PresentParam.Windowed = true;
                g_PresentParam.SwapEffect = SwapEffect.Discard;
                g_PresentParam.EnableAutoDepthStencil = true;
                g_PresentParam.AutoDepthStencilFormat = DepthFormat.D16;
                g_PresentParam.PresentationInterval = Microsoft.DirectX.Direct3D.PresentInterval.Immediate;
                g_PresentParam.BackBufferCount = 1;
                // Both offsets become one pixel here, unlike the Form overload, which leaves the
                // constructor's zeros.
                xfactor = 1;
                yfactor = 1;

                try
                {
                    // A device that already exists is kept, so calling again only updates font
                    // settings, panel size and the present parameters.
                    if (g_Device == null)
                    {
                        g_Device = new Device(0, DeviceType.Hardware, g_Handle,
                                CreateFlags.SoftwareVertexProcessing |
                                CreateFlags.FpuPreserve, new PresentParameters[] { this.g_PresentParam });
                        vertexes3 = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[3];
                        vertexes2 = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[3];
                        g_VertexBuffer = new VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored)
                                , 2, this.g_Device, Usage.None, Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format,
                                Pool.Managed);

                        g_VertexBuffer1 = new VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored)
                                , 3, this.g_Device, Usage.None, Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format,
                                Pool.Managed);
                    }
                }
                catch (System.Exception)
                {
                    // Hardware creation failed with any exception, so fall back to a NullReference
                    // device, which accepts calls but draws nothing visible.
                    try
                    {
                        if (g_Device == null)
                        {
                            g_Device = new Device(0, Microsoft.DirectX.Direct3D.DeviceType.NullReference, g_Handle,
                                    CreateFlags.SoftwareVertexProcessing |
                                    CreateFlags.FpuPreserve, new PresentParameters[] { this.g_PresentParam });
                            vertexes3 = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[3];
                            vertexes2 = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[3];
                            g_VertexBuffer = new VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored)
                                    , 2, this.g_Device, Usage.None, Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format,
                                    Pool.Managed);

                            g_VertexBuffer1 = new VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored)
                                    , 3, this.g_Device, Usage.None, Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format,
                                    Pool.Managed);
                        }
                    }
                    catch
                    {
                        // Last fallback is the software Reference rasterizer; an exception here is
                        // not caught locally.
                        if (g_Device == null)
                        {
                            g_Device = new Device(0, Microsoft.DirectX.Direct3D.DeviceType.Reference, g_Handle,
                                    CreateFlags.SoftwareVertexProcessing |
                                    CreateFlags.FpuPreserve, new PresentParameters[] { this.g_PresentParam });
                            vertexes3 = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[3];
                            vertexes2 = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[3];
                            g_VertexBuffer = new VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored)
                                    , 2, this.g_Device, Usage.None, Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format,
                                    Pool.Managed);

                            g_VertexBuffer1 = new VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored)
                                    , 3, this.g_Device, Usage.None, Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format,
                                    Pool.Managed);
                        }
                    }
                }
            }
            catch (Microsoft.DirectX.DirectXException)
            {
                // Any DirectXException from the chain reports failure; g_ERROR keeps the same
                // value as the result.
                return this.g_ERROR = false;
            }

            return this.g_ERROR = true;
        }

        /// <summary>
        /// Disposes the vertex buffers before the device they were created on, then clears the
        /// device so InitGraphics can create it again.
        /// </summary>
        public override bool ReleaseGraphics()
        {
            //	Release any COM objects we've created
            try
            {
                if (g_VertexBuffer != null)
                {
                    g_VertexBuffer.Dispose();
                    g_VertexBuffer = null;
                }
                if (g_VertexBuffer1 != null)
                {
                    g_VertexBuffer1.Dispose();
                    g_VertexBuffer1 = null;
                }
                g_PresentParam = null;
                verts = null;
                if (g_Device != null)
                {
                    g_Device.Dispose();
                    g_Device = null;
                }
            }
            catch (Microsoft.DirectX.DirectXException)
            {
                return this.g_ERROR = false;
            }

            return this.g_ERROR = true;
        }

        /// <summary>
        /// Creates a hardware device for a form with no fallback. Like the handle overload, it
        /// asks for a depth buffer and keeps its buffers in the Managed pool, so that BeginDraw's
        /// Reset and depth clear succeed.
        /// </summary>
        public override bool InitGraphics(Form wnd, string argFontFaceName, int argFontWidth, bool argIsBold)
        {
            try
            {
                this.FontFaceName = argFontFaceName;
                this.Fontwidth = argFontWidth;
                this.IsBold = argIsBold;

                // A Form is stored as the drawing control, so the y flips use the form's full
                // height, which includes its border and title bar.
                this.mainPanel = wnd;
                this.PanelHeight = wnd.Height;
                this.PanelWidth = wnd.Width;
                g_PresentParam = new PresentParameters();
                g_Handle = wnd.Handle;
                g_PresentParam.Windowed = true;
                // Unknown lets a windowed device take the current display format for its back
                // buffer.
                g_PresentParam.BackBufferFormat = Format.Unknown;
                g_PresentParam.SwapEffect = SwapEffect.Discard;
                g_PresentParam.EnableAutoDepthStencil = true;
                g_PresentParam.AutoDepthStencilFormat = DepthFormat.D16;
                g_PresentParam.BackBufferCount = 1;
                g_PresentParam.PresentationInterval = Microsoft.DirectX.Direct3D.PresentInterval.Immediate;
                // Device creation failure here throws a DirectXException, which returns false;
                // there is no fallback chain.
                this.g_Device = new Device(0, DeviceType.Hardware, wnd, CreateFlags.SoftwareVertexProcessing | CreateFlags.FpuPreserve, new PresentParameters[] { this.g_PresentParam });
                g_VertexBuffer = new VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored)
                        , 2, this.g_Device, Usage.None, Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format,
                        Pool.Managed);

                g_VertexBuffer1 = new VertexBuffer(typeof(Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored)
                        , 3, this.g_Device, Usage.None, Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format,
                        Pool.Managed);
                // Only this overload allocates verts; ReleaseGraphics sets it back to null.
                verts = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[2];
                vertexes3 = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[3];
                vertexes2 = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[3];
            }
            catch (Microsoft.DirectX.DirectXException)
            {
                return this.g_ERROR = false;
            }

            return this.g_ERROR = true;
        }
        /// <summary>
        /// Starts a frame: resets the device with the stored parameters, clears color to white and
        /// depth to 1, sets alpha blending, and opens the scene. Returns false with no device or on
        /// a DirectXException; a true result must be followed by EndDraw.
        /// </summary>
        public override bool BeginDraw()
        {
            try
            {
                if (this.g_Device != null)
                {
                    // Reset takes the stored present parameters, so a device in Default-pool
                    // resources would fail here; buffers in this class live in the Managed pool.
                    this.g_Device.Reset(new PresentParameters[] { this.g_PresentParam });
                    this.g_Device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, System.Drawing.Color.White, 1.0f, 0);
                    // Standard over-blending: result = src * srcAlpha + dst * (1 - srcAlpha),
                    // which the alpha values of ARC and triangle depend on. gtext turns blending
                    // off, so it is set again each frame.
                    this.g_Device.SetRenderState(RenderStates.AlphaBlendEnable, true);
                    this.g_Device.RenderState.BlendOperation = BlendOperation.Add;
                    this.g_Device.RenderState.SourceBlend = Blend.SourceAlpha;
                    this.g_Device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
                    // With culling off, triangles draw whatever their vertex winding, so the
                    // reversed vertex order in triangle and ARCcall does not matter.
                    this.g_Device.RenderState.CullMode = Cull.None;
                    this.g_Device.BeginScene();
                }
                else
                {
                    return this.g_ERROR = false;
                }
            }
            catch (Microsoft.DirectX.DirectXException)
            {
                return this.g_ERROR = false;
            }
            return this.g_ERROR = true;
        }
        /// <summary>
        /// Closes the scene opened by BeginDraw and presents the back buffer to the window.
        /// </summary>
        public override bool EndDraw()
        {

            try
            {
                g_Device.EndScene();
                g_Device.Present();
            }
            catch (Microsoft.DirectX.DirectXException)
            {
                return this.g_ERROR = false;
            }

            return this.g_ERROR = true;
        }


        /// <summary>
        /// 0 keeps x and y at one scale in calc_sc; any other value scales each axis to fill its
        /// range.
        /// </summary>
        public override void _setmode(int mode)
        {
            plmode = mode;
        }
        /// <summary>
        /// Derives the world-to-pixel scale and clip rectangle for the world window (xmin..xmax,
        /// ymin..ymax) within hrange by vrange pixels at offset hoff, voff. The drawing scale is
        /// 85% of the full-fit scale, leaving a margin inside the clip rectangle.
        /// </summary>
        public override void calc_sc(double xmin, double ymin, double xmax, double ymax)
        {
            double xsc, ysc;
            double Wpix = xmax - xmin;
            double Hpix = ymax - ymin;

            // Extents under 1E-4 count as zero; a zero extent leaves that axis scale at 0, so
            // every point maps to the centre of the range.
            if (Math.Abs(Wpix) < 1E-4)
            {
                Wpix = 0;
            }
            if (Math.Abs(Hpix) < 1E-4)
            {
                Hpix = 0;
            }

            double x = 0;
            ysc = x;
            xsc = x;
            yscale = x;
            xscale = x;

            // Width is compared in aspect-adjusted units; opnwk sets aspect to 1.
            Wpix *= aspect;

            if (plmode == 0)
            {
                if (Hpix > 0)
                {
                    // Example: hrange 800, vrange 600, window 0..100 by 0..50: 100 > 50*800/600 =
                    // 66.7, so width limits, xsc = 8 and xscale = yscale = 6.8.
                    if (Wpix > Hpix * hrange / vrange)
                    {
                        xscale = yscale = (hrange / Wpix) * 0.85F;
                        xsc = ysc = hrange / Wpix;
                    }
                    else
                    {
                        xscale = yscale = (vrange / Hpix) * 0.85F;
                        xsc = ysc = (vrange / Hpix);
                    }
                }
                else if (Wpix > 0)
                {
                    xscale = yscale = (hrange / Wpix) * 0.85F;
                    xsc = ysc = (hrange / Wpix);
                }
            }
            else
            {
                // Non-uniform mode: each axis fills its own range, so circles can become ellipses.
                if (Wpix > 0)
                {
                    xscale = (hrange / Wpix) * 0.85F;
                    xsc = (hrange / Wpix);
                }
                if (Hpix > 0)
                {
                    yscale = (vrange / Hpix) * 0.85F;
                    ysc = (vrange / Hpix);
                }
            }

            // Window centre, which pline maps to the middle of the pixel range.
            xmid = (xmax + xmin) / 2;
            ymid = (ymax + ymin) / 2;

            // Clip edges use the full-fit scale. Continuing the example with hoff and voff 0:
            // clipx spans 0..800 and clipy spans 100..500, while pline maps x 0..100 to 60..740.
            clipxmin = (((xmin - xmid) * xsc) * aspect) + (hrange / 2F) + hoff;
            clipymin = ((ymin - ymid) * ysc) + (vrange / 2F) + voff;
            clipxmax = (((xmax - xmid) * xsc) * aspect) + (hrange / 2F) + hoff;
            clipymax = ((ymax - ymid) * ysc) + (vrange / 2F) + voff;

            // Clamp to the screen: no negative edge, at least two pixels wide and tall, and the
            // max edges not past horiz and vert.
            if (clipxmin < 0)
                clipxmin = 0;
            if (clipxmin + 2 > clipxmax)
                clipxmax = clipxmin + 2;
            if (horiz < clipxmax)
                clipxmax = horiz;
            if (clipymin < 0)
                clipymin = 0;
            if (clipymin + 2 > clipymax)
                clipymax = clipymin + 2;
            if (vert < clipymax)
                clipymax = vert;
        }
        /// <summary>
        /// Clips the segment in place to the rectangle and returns false when nothing is left to
        /// draw. Segments whose endpoints both lie beyond the same edge are rejected first; the
        /// rest are trimmed one edge at a time along their slope.
        /// </summary>
        public override bool clip(ref double x1, ref double y1, ref double x2, ref double y2, double xmin, double ymin, double xmax, double ymax)
        {
            // A zero-length segment has no direction and is rejected.
            if (x1 == x2 && y1 == y2)
                return this.g_ERROR = false;
            double slope, dx, dy;

            // Endpoints within 0.1 outside an edge are not rejected, so lines lying on the border
            // survive rounding.
            dx = dy = 0.1F;
            if (((x2 < xmin - dx) && (x1 < xmin - dx)) ||
                ((x2 > xmax + dx) && (x1 > xmax + dx)))
                return this.g_ERROR = false;
            if (((y2 < ymin - dy) && (y1 < ymin - dy)) ||
                ((y2 > ymax + dy) && (y1 > ymax + dy)))
                return this.g_ERROR = false;

            // Example: (-2,1)-(8,6) in box 0..5: slope 0.5, x1 moves to 0 with y1 2, x2 moves to 5
            // with y2 4.5, both y already inside, giving (0,2)-(5,4.5).
            if (Math.Abs(x2 - x1) > 1e-8)
            {
                slope = (y2 - y1) / (x2 - x1);
                if (x1 < xmin)
                {
                    y1 = y1 + ((xmin - x1) * slope);
                    x1 = xmin;
                }
                if (x1 > xmax)
                {
                    y1 = y1 - ((x1 - xmax) * slope);
                    x1 = xmax;
                }
                if (x2 < xmin)
                {
                    y2 = y2 + ((xmin - x2) * slope);
                    x2 = xmin;
                }
                if (x2 > xmax)
                {
                    y2 = y2 - ((x2 - xmax) * slope);
                    x2 = xmax;
                }
                // For near-horizontal lines dividing by the slope would blow up, so y trimming is
                // skipped and the x trimming above stands alone.
                if (Math.Abs(slope) > 1e-4)
                {
                    if (y1 < ymin)
                    {
                        x1 = x1 + ((ymin - y1) / slope);
                        y1 = ymin;
                    }
                    if (y1 > ymax)
                    {
                        x1 = x1 - ((y1 - ymax) / slope);
                        y1 = ymax;
                    }
                    if (y2 < ymin)
                    {
                        x2 = x2 + ((ymin - y2) / slope);
                        y2 = ymin;
                    }
                    if (y2 > ymax)
                    {
                        x2 = x2 - ((y2 - ymax) / slope);
                        y2 = ymax;
                    }
                }
            }
            else
            {
                // Near-vertical segment: x is left alone and only y is clamped into range.
                y2 = Math.Max(y2, ymin);
                y1 = Math.Max(y1, ymin);
                y2 = Math.Min(y2, ymax);
                y1 = Math.Min(y1, ymax);
            }
            // Trimming can collapse the segment to one point, which is reported as nothing to
            // draw.
            if (x1 == x2 && y1 == y2)
                return this.g_ERROR = false;
            return this.g_ERROR = true;
        }
        /// <summary>
        /// Translates an alignment code into a DirectX text format and the step values hor_in and
        /// vert_in; unknown codes leave all steps at 0, the bottom-left setting.
        /// </summary>
        public override void alin_txt(int alignment)
        {
            // Clears the previous alignment so unlisted codes do not inherit it.
            hor_in = vert_in = hor_out = vert_out = 0;
            switch (alignment)
            {
                case CENTER:
                    g_textalign = DrawTextFormat.Center;
                    hor_in = 1;
                    vert_in = 1;
                    break;
                case CENTER_LEFT:
                    g_textalign = DrawTextFormat.Center;
                    hor_in = 0;
                    vert_in = 1;
                    break;
                case BOTTOM_CENTER:
                    g_textalign = DrawTextFormat.Bottom | DrawTextFormat.Center;
                    hor_in = 1;
                    vert_in = 0;
                    break;
                case BOTTOM_RIGHT:
                    g_textalign = DrawTextFormat.Bottom | DrawTextFormat.Right;
                    hor_in = 2;
                    vert_in = 0;
                    break;
                case BOTTOM_LEFT:
                    g_textalign = DrawTextFormat.Bottom;
                    hor_in = 0;
                    vert_in = 0;
                    break;
                case TOP_CENTER:
                    g_textalign = DrawTextFormat.Center;
                    hor_in = 1;
                    vert_in = 2;
                    break;
                case TOP_RIGHT:
                    g_textalign = DrawTextFormat.Right;
                    hor_in = 2;
                    vert_in = 2;
                    break;
                case TOP_LEFT:
                    g_textalign = DrawTextFormat.Left;
                    hor_in = 0;
                    vert_in = 2;
                    break;
            }
        }
        /// <summary>
        /// Selects pen index for text and lines, but only once opnwk has set color to 1 and the
        /// index differs from the current pen.
        /// </summary>
        public override void set_ctext(int index)
        {
            // Compared before wrapping, so an index of 9 still proceeds when pen is 2.
            if (pen == index || !Convert.ToBoolean(color)) return;

            int ltype = line_type;
            // Indices above 7 wrap: 9 becomes 2, 14 becomes 0 and then 1; 7 itself stays 7.
            int maxColors = 7;
            if (index > maxColors)
                index %= maxColors;
            if (index >= 1)
                g_linecolor = Color.SlateBlue;

            // Index 0 is stored as pen 1.
            if (!Convert.ToBoolean(index))
                index = 1;

            pen = index;
            // settype recomputes g_linecolor from the current line type, so that type decides the
            // final color.
            this.settype(ltype);
        }

        /// <summary>
        /// Draws one string with a Direct3D font at a point in fixed plot units and writes a DXF
        /// TEXT record. A new sprite and font are created and disposed on every call, and alpha
        /// blending is off afterwards until the next BeginDraw.
        /// </summary>
        public override void gtext(double x1, double y1, string str, int mode, double ImageShiftedBy, double XRatio, double YRatio)
        {
            // x becomes PanelWidth * (x/11) / 741 + xfactor. Example: x 4075.5 gives 370.5,
            // wfactor 2, so PanelWidth / 2 + xfactor. x = 0 gives an infinite factor and just
            // xfactor.
            x1 /= 11.0;
            this.wfactor = 741.0 / x1;
            x1 = this.PanelWidth / this.wfactor + this.xfactor;
            // Keeps the text start at least 3 pixels from the left and 50 from the right edge.
            if (x1 < 3)
                x1 = 3;
            else if (x1 > this.PanelWidth - 50)
                x1 = this.PanelWidth - 50;

            // y becomes PanelHeight - PanelHeight * ((y + shift)/11) / 534 - yfactor; y + shift of
            // 2937 gives 267, hfactor 2, so PanelHeight/2 - yfactor.
            y1 = (y1 + ImageShiftedBy) / 11.0;
            this.hfactor = 534.0 / y1;
            y1 = this.PanelHeight / this.hfactor;
            y1 = this.PanelHeight - y1 - this.yfactor;
            if (y1 < 3)
                y1 = 3;
          
            // Sprite translated to the computed point, with no scaling or rotation.
            Sprite sprite = new Sprite(g_Device);
            Vector2 spriteCenter = new Vector2(0, 0);
            Vector2 spritePosition = new Vector2(System.Convert.ToSingle(x1), System.Convert.ToSingle(y1));
            Matrix matrix = Matrix.Transformation2D(new Vector2(),
                                                     0, new Vector2(), spriteCenter,
                                                     0, spritePosition);
            sprite.Transform = matrix;

            FontDescription fd = new FontDescription();
            fd.CharSet = new CharacterSet();
            fd.FaceName = this.FontFaceName;
            fd.Height = this.Fontwidth;
            fd.IsItalic = false;
            fd.MipLevels = 0;
            fd.OutputPrecision = new Precision();
            fd.PitchAndFamily = new PitchAndFamily();
            fd.Quality = new FontQuality();

            // Four axis labels are drawn heavy regardless of IsBold, matched case-insensitively.
            if (this.IsBold
                || str.ToLower().Equals("axial load - moment interaction diagram")
                || str.ToLower().Equals("moment (ft-lbs)")
                || str.ToLower().Equals("(lbs)")
                || str.ToLower().Equals("axial load"))
                fd.Weight = FontWeight.Heavy;
            else
                fd.Weight = FontWeight.Regular;

            fd.Width = 0;

            // The font height comes from Fontwidth; width 0 lets the font choose proportional
            // widths.
            Microsoft.DirectX.Direct3D.Font font = new Microsoft.DirectX.Direct3D.Font(g_Device, fd);
            if (g_Device != null)
            {
                if (font == null)
                    return;

                // Cycling lost/reset lets the new font build its device resources for the current
                // device state.
                font.OnLostDevice();
                font.OnResetDevice();
            }

            // Start rendering the sprites with alpha blending
            sprite.Begin(Microsoft.DirectX.Direct3D.SpriteFlags.AlphaBlend);
            // Font's color and the string that going to be rendered

            g_fntcolor = Color.Black;
            Point drawPoint = new Point();
            // Maps back to screen space: divides by the ratios and flips y against the live
            // control height; x1 and y1 keep these screen values for the DXF record below.
            y1 = mainPanel.Height - (y1/YRatio);
            drawPoint.X = System.Convert.ToInt32(x1/XRatio);
            drawPoint.Y = System.Convert.ToInt32(y1);
            // Draw the text to the specified position
            font.DrawText(null, str, drawPoint, g_fntcolor);
            // End rendering the sprites
            sprite.End();
            if (sprite != null)
                sprite.Dispose();

            if (font != null)
                font.Dispose();
            
            // Restore the alpha blending to off
            g_Device.SetRenderState(RenderStates.AlphaBlendEnable, false);
           
            // DXF TEXT entity: layer 1, insertion point 10/20, height 40, text 1, rotation 50.
            this.writeDXF(string.Format(
                    "0\nTEXT\n8\n1\n10\n{0:f}\n20\n{1:f}\n40\n{2:f}\n1\n{3}\n50\n{4:f}\n"
                    , x1, y1, textsize, str, angle));
            // The rotation applies to one text only.
            angle = 0;
        }
        /// <summary>
        /// Sets the pixel plot area: its extent, its origin offset, and a clip rectangle equal to
        /// it. calc_sc must run after this to use the new extent.
        /// </summary>
        public override void show(int xmin, int ymin, int xmax, int ymax)
        {
            hrange = xmax - xmin;
            vrange = ymax - ymin;
            hoff = xmin;
            voff = ymin;
            clipxmin = xmin;
            clipxmax = xmax;
            clipymin = ymin;
            clipymax = ymax;
        }
        /// <summary>
        /// Outlines the panel with four pixel-space lines; the right edge is drawn one pixel in so
        /// it stays visible.
        /// </summary>
        public override void frame()
        {
            _line(0, 0, 0, PanelHeight);
            _line(0, PanelHeight, PanelWidth, PanelHeight);
            _line(PanelWidth-1, PanelHeight, PanelWidth-1, 0);
            _line(PanelWidth, 1, 0, 1);
        }

        /// <summary>
        /// Sets the pixel offsets for the fixed-unit mappings; whole pixels only.
        /// </summary>
        public override void SetXYFactor(int xf, int yf)
        {
            xfactor = xf;
            yfactor = yf;
        }

        /// <summary>
        /// Draws axes in world units through the four-argument pline: the X axis along y = 0 with
        /// ten ticks, the Y axis at x_max with ticks both ways from 0. Labels are not drawn here;
        /// the alignment set is for later gtext calls.
        /// </summary>
        public override void axes(double x_min, double y_min, double x_max, double y_max)
        {
            double ydelta;
            double y;
            int num_y;
            double tick_x;
            double tick_y;

            this.alin_txt(BOTTOM_LEFT);
            //-------------------------------------------------------------------------
            // draw the X axis and ticks
            //-------------------------------------------------------------------------
            pline(x_min, 0, x_max, 0);
            // Ticks sit at offsets of tenths of the x span from 0 (not from x_min), with
            // half-height 2% of y_max.
            for (int x = 0; x < 10; x++)
            {
                tick_y = 0.02F * y_max;
                pline(x * (x_max - x_min) / 10, -tick_y, x * (x_max - x_min) / 10, +tick_y);
            }
            //-------------------------------------------------------------------------
            // draw Y axis on the right (because x axis is at the bottom of the screen)
            //-------------------------------------------------------------------------
            pline(x_max, y_min, x_max, y_max);
            //-------------------------------------------------------------------------
            // draw the ticks  on the Y axis
            //-------------------------------------------------------------------------
            num_y = 4;
            // Example: y_max 100, y_min -50: step 25, ticks at 0, 25, 50, 75, 100 upward and -25,
            // -50 downward.
            y = Math.Max(Math.Abs(y_max), Math.Abs(y_min));
            ydelta = y / num_y;
            // All-zero data give no step, so there are no ticks to place.
            if (ydelta == 0)
                return;
            y = 0;
            // The extra tenth of a step keeps the last tick despite floating-point drift in the
            // repeated additions.
            for (; y <= y_max + ydelta / 10; y += ydelta)
            {
                tick_x = 0.01 * x_max;
                pline(x_max - tick_x, y, x_max + tick_x, y);
            }
            y = -ydelta;
            for (; y >= y_min - ydelta / 10; y -= ydelta)
            {
                tick_x = 0.01 * x_max;
                pline(x_max - tick_x, y, x_max + tick_x, y);
            }
        }

        /// <summary>
        /// Line type 10 draws red, other non-zero types slate blue, 0 black; line_type also picks
        /// the DXF layer in _line.
        /// </summary>
        public override void settype(int ltype)
        {
            line_type = ltype;
            if (ltype == 10)
                g_linecolor = Color.Red;
            else if (Convert.ToBoolean(ltype))
                g_linecolor = Color.SlateBlue;
            else
                g_linecolor = Color.Black;
        }

        /// <summary>
        /// Draws a colored, width-controlled line from fixed plot units, using the same mapping as
        /// gtext without its clamping. Returns false if the segment lies outside the clip rectangle
        /// or there is no device.
        /// </summary>
        public override bool pline(double x1, double y1, double x2, double y2, System.Drawing.Color cr, float lwidth, double ImageShiftedBy, double XRatio, double YRatio)
        {
            x1 /= 11.0;
            this.wfactor = 741.0 / x1;
            x1 = this.PanelWidth / this.wfactor + this.xfactor;
            y1 = (y1 + ImageShiftedBy) / 11.0;
            this.hfactor = 534.0 / y1;
            y1 = this.PanelHeight / this.hfactor;
            y1 = this.PanelHeight - y1 - this.yfactor;
            x2 /= 11.0;
            this.wfactor = 741.0 / x2;
            x2 = this.PanelWidth / this.wfactor + this.xfactor;
            y2 = (y2 + ImageShiftedBy) / 11.0;
            this.hfactor = 534.0 / y2;
            y2 = this.PanelHeight / this.hfactor;
            y2 = this.PanelHeight - y2 - this.yfactor;

            // Segments under 1E-4 pixels long count as drawn, so callers see success.
            if (Math.Abs(x1 - x2) < 1e-4 && Math.Abs(y1 - y2) < 1e-4)
                return this.g_ERROR = true;

            if (g_Device != null)
            {
                this._line(x1 / XRatio, y1/YRatio, x2 / XRatio, y2/YRatio, cr, lwidth);
            }
            
            // Clipping uses the pixel rectangle from show, opnwk or calc_sc, so that rectangle
            // must be set for this overload too.
            if (!this.clip(ref x1, ref y1, ref x2, ref y2, clipxmin, clipymin, clipxmax, clipymax))
                return this.g_ERROR = false;

            if (g_Device != null)
            {
                this._line(x1 / XRatio, y1/YRatio, x2 / XRatio, y2/YRatio, cr, lwidth);
            }
            else
                return this.g_ERROR = false;
            
            return this.g_ERROR = true;
        }
        /// <summary>
        /// Draws a world-unit line: maps through calc_sc's scale, clips, then draws with the
        /// current line color. Returns true without drawing for a zero-length segment.
        /// </summary>
        public override bool pline(double x1, double y1, double x2, double y2)
        {
            if (Math.Abs(x1 - x2) < 1e-4 && Math.Abs(y1 - y2) < 1e-4)
                return this.g_ERROR = true;
            // Continuing the calc_sc example, world x 0 maps to (0-50)*6.8 + 400 = 60 pixels.
            x1 = (((x1 - xmid) * xscale) * aspect) + (hrange / 2F) + hoff;
            y1 = ((y1 - ymid) * yscale) + (vrange / 2F) + voff;
            x2 = (((x2 - xmid) * xscale) * aspect) + (hrange / 2F) + hoff;
            y2 = ((y2 - ymid) * yscale) + (vrange / 2F) + voff;
            if (!clip(ref x1, ref y1, ref x2, ref y2, clipxmin, clipymin, clipxmax, clipymax))
                return this.g_ERROR = false;

            if (g_Device != null)
                this._line(x1, y1, x2, y2);
            else
                return this.g_ERROR = false;

            return this.g_ERROR = true;
        }
        public override bool PSet(int x, int y)
        {
            return true;
        }
        /// <summary>
        /// Draws with a D3DX Line object, which supports width, then writes the DXF LINE. Any
        /// drawing exception is swallowed, so the result is true even if nothing was drawn.
        /// </summary>
        public override bool _line(double x1, double y1, double x2, double y2, System.Drawing.Color cr, float lwidth)
        {
           

            try
            {
                Line ln = new Line(g_Device);
                Vector2[] verts = new Vector2[2];

                verts[0].X = Convert.ToSingle(x1);
                // Screen y grows downward, so bottom-up plot y is subtracted from the control
                // height.
                verts[0].Y = mainPanel.Height - Convert.ToSingle(y1);
                verts[1].X = Convert.ToSingle(x2);
                verts[1].Y = mainPanel.Height - Convert.ToSingle(y2);
                ln.Width = lwidth;
                
                ln.Begin();
                ln.Draw(verts, cr);
                ln.End();
                if (ln != null)
                    ln.Dispose();
                verts = null;
               
            }
            catch (System.Exception )
            {
               
            }

            // DXF LINE: layer 2 for non-zero line types, 0 otherwise, with start 10/20 and end
            // 11/21.
            if (line_type != 0)
            {
                this.writeDXF(string.Format(
                    "0\nLINE\n8\n2\n5\n0\n10\n{0:f}\n20\n{1:f}\n11\n{2:f}\n21\n{3:f}\n", x1, y1, x2, y2));
            }
            else
            {
                this.writeDXF(string.Format(
                    "0\nLINE\n8\n0\n5\n0\n10\n{0:f}\n20\n{1:f}\n11\n{2:f}\n21\n{3:f}\n", x1, y1, x2, y2));
            }
            return this.g_ERROR = true;
        }
        /// <summary>
        /// Draws one segment in pixel coordinates with g_linecolor through the shared two-vertex
        /// buffer, then writes the DXF LINE. A DirectXException returns false and skips the DXF
        /// record.
        /// </summary>
        public override bool _line(double x1, double y1, double x2, double y2)
        {
            
            try
            {
                // Offset 0 and size 0 lock the whole buffer; it must be unlocked before the device
                // reads it.
                GraphicsStream data = g_VertexBuffer.Lock(0, 0, LockFlags.None);
                CustomVertex.TransformedColored[] verts = new Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored[2];
                verts[0].X = Convert.ToSingle(x1);
                verts[0].Y = mainPanel.Height - Convert.ToSingle(y1);
                verts[0].Z = 0.0f;
                verts[0].Color = g_linecolor.ToArgb();
                verts[1].X = Convert.ToSingle(x2);
                verts[1].Y = mainPanel.Height - Convert.ToSingle(y2);
                verts[1].Z = 0.0f;
                verts[1].Color = g_linecolor.ToArgb();
                data.Write(verts);
                g_VertexBuffer.Unlock();
                g_Device.SetStreamSource(0, g_VertexBuffer, 0);
                g_Device.VertexFormat = Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format;
                // One primitive from a LineList means exactly the two vertices just written.
                g_Device.DrawPrimitives(PrimitiveType.LineList, 0, 1);
            }
            catch (Microsoft.DirectX.DirectXException)
            {
                return this.g_ERROR = false;
            }

            if (line_type != 0)
            {
                this.writeDXF(string.Format(
                    "0\nLINE\n8\n2\n5\n0\n10\n{0:f}\n20\n{1:f}\n11\n{2:f}\n21\n{3:f}\n", x1, y1, x2, y2));
            }
            else
            {
                this.writeDXF(string.Format(
                    "0\nLINE\n8\n0\n5\n0\n10\n{0:f}\n20\n{1:f}\n11\n{2:f}\n21\n{3:f}\n", x1, y1, x2, y2));
            }
            return this.g_ERROR = true;
        }

        /// <summary>
        /// Writes the DXF records that close the section and the file.
        /// </summary>
        public override void clswk()
        {
            this.writeDXF("0\nENDSEC\n0\nEOF\n");
        }

        public override void writeDXF(string buf)
        {
        }
        /// <summary>
        /// Prepares the drawing area: usable size is the control size minus 5, the screen is
        /// cleared, and pen, line type, scale mode, offsets and clip rectangle reset to the full
        /// area. Returns 1, with h and v set to that size minus 10.
        /// </summary>
        public override int opnwk(ref int h, ref int v)
        {
            color = 0;

            Size s = SystemInformation.PrimaryMonitorSize;
            horiz = s.Width;
            vert = SystemInformation.PrimaryMonitorSize.Height;
            aspect = 1.0;
            
            // The control size replaces the monitor size read above; these bound the clip
            // rectangle in calc_sc.
            horiz = mainPanel.Width - 5;
            vert = mainPanel.Height - 5;
            double temp1 = horiz;
            double temp2 = vert;

            if (aspect == 0.0)
                aspect = (temp1 / temp2);

            System.Drawing.Font font = new System.Drawing.Font("w8h14bt'modern'", 11.0f);
            font.Dispose();

            // Needs a device: InitGraphics must succeed before this call.
            this.g_Device.Clear(ClearFlags.Target, System.Drawing.Color.White, 1.0f, 0);

            // Setting color to 1 enables set_ctext.
            pen = 1;
            color = 1;
            this.settype(0);
            plmode = 0;
            hoff = voff = 0;
            clipxmax = horiz;
            clipymax = vert;
            clipxmin = clipymin = 0;
            hrange = horiz;
            vrange = vert;
            // Example: a 600 by 400 panel gives horiz 595, vert 395, and h, v of 585, 385.
            h = horiz - 10;
            v = vert - 10;

            return 1;

        }

        /// <summary>
        /// Returns the device's first back buffer, which holds the frame drawn since BeginDraw
        /// until Present.
        /// </summary>
        public Surface getSurface()
        {
            Surface offscreenSurface = g_Device.CreateOffscreenPlainSurface(mainPanel.Width - 5, mainPanel.Height - 5, Format.A8R8G8B8, Pool.Scratch);
            offscreenSurface.Dispose();
            return g_Device.GetBackBuffer(0, 0, BackBufferType.Mono);
        }
        //-----------------------------------------------------------------------
        public override void ARC(double x1, double y1, double begang, double incang, double rad, int alpha, int col1, int col2, int col3)
        {
            // Any exception, including from Color.FromArgb in ARCcall, ends the arc silently.
            try
            {
                // Same fixed-unit mapping as pline but dividing by 10 instead of 11.
                x1 /= 10.0;
                this.wfactor = 741.0 / x1;
                x1 = this.PanelWidth / this.wfactor + this.xfactor;
                y1 /= 10.0;
                this.hfactor = 534.0 / y1;
                y1 = this.PanelHeight / this.hfactor;
                y1 = this.PanelHeight - y1 - this.yfactor;
                // The radius scales with panel width only, so the arc stays circular however the
                // panel is proportioned.
                rad /= 10.0;
                this.wfactor = 741.0 / rad;
                rad = this.PanelWidth / this.wfactor;

                // The sweep is taken as positive, so arcs always run counterclockwise in plot
                // space.
                incang = Math.Abs(incang);
                if (Math.Abs(begang) > 2.0 * Math.PI + 1E-4)
                    begang = begang % (2.0 * Math.PI);
                // Step is sweep * 4π / 100: a quarter sweep of π/2 gives about 0.197 rad, so eight
                // segments.
                double dtheta = incang * 2 * Math.PI / 100 * 2;
                incang = incang + begang;
                double xx;
                double yy;
                double xarc1 = x1 + rad * Math.Cos(begang);
                double yarc1 = y1 + rad * Math.Sin(begang);
                // A zero sweep that also ends at angle 0 becomes a full circle, stepped as one.
                if (Math.Abs(incang) < 1E-4)
                {
                    incang = 2.0 * Math.PI;
                    dtheta = incang * 2 * Math.PI / 100 * 2;
                }
                // incang now holds the end angle; each pass draws one chord plus its pie slice
                // from the previous point.
                while (begang < incang)
                {
                    double angle;
                    angle = begang + dtheta;
                    // The last step is clamped so the arc ends exactly at the end angle.
                    angle = Math.Min(angle, incang);
                    double incangle2;
                    if (Math.Abs(angle) > 2.0 * Math.PI + 1E-4)
                        incangle2 = angle % (2.0 * Math.PI);
                    else
                        incangle2 = angle;

                    xx = x1 + rad * Math.Cos(incangle2);
                    yy = y1 + rad * Math.Sin(incangle2);
                    // Chord endpoints and the centre go to ARCcall, which fills the wedge.
                    ARCcall(xarc1, yarc1, xx, yy, x1, y1, alpha, col1, col2, col3);
                    begang = angle;

                    xarc1 = xx;
                    yarc1 = yy;
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Draws one arc chord with the current line color and fills the triangle from the chord to
        /// the centre with the given ARGB color; exceptions are swallowed.
        /// </summary>
        public override void ARCcall(double x1, double y1, double x2, double y2, double xx1, double yy1, int alpha, int col1, int col2, int col3)
        {
            try
            {
                float x3 = Convert.ToSingle(x1);
                float y3 = Convert.ToSingle(y1);
                float x4 = Convert.ToSingle(x2);
                float y4 = Convert.ToSingle(y2);

                float x23 = Convert.ToSingle(xx1);
                float y23 = Convert.ToSingle(yy1);
                // Chord uses the pixel-space _line, so it also produces a DXF LINE.
                this._line(x1, y1, x2, y2);
                // Position w = 1 is the reciprocal homogeneous value for pre-transformed vertices;
                // y is flipped like every other primitive.
                vertexes3[2].Position = new Vector4(x3, mainPanel.Height - y3, 0.0f, 1.0f);
                // FromArgb throws for any component outside 0..255, ending the whole arc through
                // the catch.
                vertexes3[2].Color = System.Drawing.Color.FromArgb(alpha, col1, col2, col3).ToArgb();
                vertexes3[1].Position = new Vector4(x4, mainPanel.Height - y4, 0.0f, 1.0f);
                vertexes3[1].Color = System.Drawing.Color.FromArgb(alpha, col1, col2, col3).ToArgb();
                vertexes3[0].Position = new Vector4(x23, mainPanel.Height - y23, 0.0f, 1.0f);
                vertexes3[0].Color = System.Drawing.Color.FromArgb(alpha, col1, col2, col3).ToArgb();
                g_Device.VertexFormat = Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format;
                // Draws straight from the array, not from a vertex buffer.
                g_Device.DrawUserPrimitives(PrimitiveType.TriangleList, 1, vertexes3);
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Fills the rectangle with two triangles split along the (x1,y1)-(x2,y2) diagonal, then
        /// draws a black border if linewidth is non-zero. Coordinates are in the same fixed units
        /// as triangle and pline.
        /// </summary>
        public override void RectangleFunc(double x1, double y1, double x2, double y2, int alpha, System.Drawing.Color clr, float linewidth, double ImageShiftedBy, double XRatio, double YRatio)
        {
            try
            {
                // The fill always uses alpha 255, so it is opaque.
                triangle(x1, y1, x1, y2, x2, y2, 255, clr.R, clr.G, clr.B, ImageShiftedBy, XRatio, YRatio);
                triangle(x1, y1, x2, y1, x2, y2, 255, clr.R, clr.G, clr.B, ImageShiftedBy, XRatio, YRatio);
                // Borders go through the clipped pline, so edges outside the clip rectangle are
                // trimmed or dropped.
                if (linewidth != 0)
                {
                    pline(x1, y1, x2, y1, Color.Black, linewidth, ImageShiftedBy, XRatio, YRatio);
                    pline(x1, y1, x1, y2, Color.Black, linewidth, ImageShiftedBy, XRatio, YRatio);
                    pline(x1, y2, x2, y2, Color.Black, linewidth, ImageShiftedBy, XRatio, YRatio);
                    pline(x2, y1, x2, y2, Color.Black, linewidth, ImageShiftedBy, XRatio, YRatio);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Fills one triangle given in fixed plot units with an ARGB color: maps each point like
        /// pline, divides by the ratios, flips y, and draws. Returns false on any exception.
        /// </summary>
        public override bool triangle(double x1, double y1, double x2, double y2, double x3, double y3, int alpha, int clr1, int clr2, int clr3, double ImageShiftedBy, double XRatio, double YRatio)
        {
            try
            {
                // Each coordinate goes through its own factor, so wfactor and hfactor end up
                // holding the third point's values.
                x1 /= 11.0;
                this.wfactor = 741.0 / x1;
                x1 = this.PanelWidth / this.wfactor + this.xfactor;
                x2 /= 11.0;
                this.wfactor = 741.0 / x2;
                x2 = this.PanelWidth / this.wfactor + this.xfactor;
                x3 /= 11.0;
                this.wfactor = 741.0 / x3;
                x3 = this.PanelWidth / this.wfactor + this.xfactor;
                y1 = (y1 + ImageShiftedBy) / 11.0;
                this.hfactor = 534.0 / y1;
                y1 = this.PanelHeight / this.hfactor;
                y1 = this.PanelHeight - y1 - this.yfactor;
                y2 = (y2 + ImageShiftedBy) / 11.0;
                this.hfactor = 534.0 / y2;
                y2 = this.PanelHeight / this.hfactor;
                y2 = this.PanelHeight - y2 - this.yfactor;
                y3 = (y3 + ImageShiftedBy) / 11.0;
                this.hfactor = 534.0 / y3;
                y3 = this.PanelHeight / this.hfactor;
                y3 = this.PanelHeight - y3 - this.yfactor;

                // Ratios rescale from panel pixels to the device area; a ratio of 0 gives an
                // infinite position.
                float x11 = Convert.ToSingle(x1 / XRatio);
                float y11 = Convert.ToSingle(y1 / YRatio);
                float x12 = Convert.ToSingle(x2 / XRatio);
                float y12 = Convert.ToSingle(y2 / YRatio);
                float x13 = Convert.ToSingle(x3 / XRatio);
                float y13 = Convert.ToSingle(y3 / YRatio);

                // The vertices are also copied into the three-vertex buffer, which is set as
                // stream source.
                GraphicsStream data = g_VertexBuffer1.Lock(0, 0, LockFlags.None);
                // Vertices are stored in reverse order; culling is off, so winding has no effect.
                vertexes2[2].X = Convert.ToSingle(x11);
                vertexes2[2].Y = mainPanel.Height - Convert.ToSingle(y11);
                vertexes2[2].Z = 0.0f;
                vertexes2[2].Color = System.Drawing.Color.FromArgb(alpha, clr1, clr2, clr3).ToArgb();
                vertexes2[2].Rhw = 1.0F;
                vertexes2[1].X = Convert.ToSingle(x12);
                vertexes2[1].Y = mainPanel.Height - Convert.ToSingle(y12);
                vertexes2[1].Z = 0.0f;
                vertexes2[1].Color = System.Drawing.Color.FromArgb(alpha, clr1, clr2, clr3).ToArgb();
                vertexes2[1].Rhw = 1.0F;
                vertexes2[0].X = Convert.ToSingle(x13);
                vertexes2[0].Y = mainPanel.Height - Convert.ToSingle(y13);
                vertexes2[0].Z = 0.0f;
                vertexes2[0].Color = System.Drawing.Color.FromArgb(alpha, clr1, clr2, clr3).ToArgb();
                vertexes2[0].Rhw = 1.0F;
                data.Write(vertexes2);
                g_VertexBuffer1.Unlock();
                g_Device.SetStreamSource(0, g_VertexBuffer1, 0);
                g_Device.VertexFormat = Microsoft.DirectX.Direct3D.CustomVertex.TransformedColored.Format;
                // Draws from the vertexes2 array itself.
                g_Device.DrawUserPrimitives(PrimitiveType.TriangleList, 1, vertexes2);
            }

            catch (System.Exception)
            {
                // Covers FromArgb range errors and device failures alike.
                return this.g_ERROR = false;
            }


            return this.g_ERROR = true;
        }
    }
}
