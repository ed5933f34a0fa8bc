/*
 * Exports a 2D plot as a DXF text file. The constructor creates the output file, and opnwk resets
 * the drawing area to the primary monitor size and opens the ENTITIES section. show and calc_sc
 * then fix the device viewport and the world-to-device scale. pline and gtext map world points
 * through that scale: pline trims each segment with clip and passes it to _line, which writes a
 * LINE entity, and gtext writes a TEXT entity. clswk ends the section, writes EOF and closes the
 * writer, so it must come last. Scale, clip box and pen state sit in static fields that every
 * instance shares.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Globalization;

namespace EvnoDor
{
    /// <summary>
    /// Implements the AllBase drawing calls by writing DXF group-code and value pairs instead of
    /// drawing on screen.
    /// </summary>
    public class DXF : AllBase
    {

        const int CENTER = 0;
        const int CENTER_LEFT = 1;
        const int BOTTOM_CENTER = 2;
        const int BOTTOM_RIGHT = 3;
        const int BOTTOM_LEFT = 4;
        const int TOP_CENTER = 5;
        const int TOP_RIGHT = 6;
        const int TOP_LEFT = 7;

        /// <summary>
        /// The file stream and the writer that wraps it; every entity reaches the file through
        /// dxf_w in writeDXF.
        /// </summary>
        FileStream F;
        StreamWriter dxf_w;

        IntPtr g_Handle;

        System.Windows.Forms.Form mainForm;
        Panel mainPanel;

        /// <summary>
        /// Holds the result of the last clip, pline, _line or ReleaseGraphics call, since each of
        /// those assigns it as it returns.
        /// </summary>
        bool g_ERROR;

        Color g_fntcolor;
        Color g_linecolor;

        /// <summary>
        /// These fields are static, so every DXF instance shares one scale, clip box and pen state.
        /// </summary>
        static double xmid;
        /// <summary>
        /// xmid and ymid are the world midpoint from calc_sc, which is subtracted before scaling so
        /// the data centre lands in the viewport centre.
        /// </summary>
        static double ymid;
        /// <summary>
        /// Multiplies every world x in calc_sc, pline and gtext; opnwk sets it to 1.
        /// </summary>
        static double aspect;
        static double xscale;
        static double yscale;
        /// <summary>
        /// Zero makes calc_sc use one common scale for both axes, and any other value gives each
        /// axis its own scale.
        /// </summary>
        static double plmode;
        /// <summary>
        /// The clip box in device units, used by pline through clip and drawn by frame.
        /// </summary>
        static double clipxmax;
        static double clipymax;
        static double clipxmin;
        static double clipymin;
        /// <summary>
        /// Written as the TEXT height (group 40) for every gtext call.
        /// </summary>
        static double textsize = 10;
        /// <summary>
        /// Rotation written as group 50 with the next text; gtext resets it to 0, so it applies to
        /// one string only.
        /// </summary>
        static double angle;
        /// <summary>
        /// Device extent set by opnwk from the primary monitor size; it caps the clip box and
        /// bounds the positions that gtext accepts.
        /// </summary>
        static int horiz;
        static int vert;
        /// <summary>
        /// Device offset of the drawing area, set by show.
        /// </summary>
        static int hoff;
        static int voff;
        /// <summary>
        /// Last colour index accepted by set_ctext; a repeated index returns early.
        /// </summary>
        static int pen;
        static int color;
        static int line_type;
        static int vthold;
        /// <summary>
        /// Device width and height of the area that calc_sc fits the data into.
        /// </summary>
        static int hrange;
        static int vrange;
        static short vmode;
        static int[] work_in;
        static int[] work_out;
        static int[] metrics;


        /// <summary>
        /// FileMode.Create makes a new file or truncates an existing one. The static work arrays
        /// are reallocated here, so a new instance replaces them for every instance.
        /// </summary>
        public DXF(string dxfFile)
        {
            F = new FileStream(dxfFile, FileMode.Create);
            dxf_w = new StreamWriter(F);
            work_in = new int[19];
            work_out = new int[66];
            metrics = new int[11];
        }
        /// <summary>
        /// Disposes the writer before its stream and nulls both, so any writeDXF call after this
        /// throws NullReferenceException.
        /// </summary>
        public override void Destructor()
        {
            dxf_w.Dispose(); dxf_w = null;
            F.Dispose(); F = null;
            work_in = null;
            work_out = null;
            metrics = null;
        }

        public override void changePanelSize(IntPtr Handle)
        {

        }

        public override bool InitGraphics(IntPtr Handle, string argFontFaceName, int argFontWidth, bool isBold)
        {
            return true;
        }

        public override bool InitGraphics(System.Windows.Forms.Form Handle, string argFontFaceName, int argFontWidth, bool isBold)
        {
            return true;
        }


        public override bool BeginDraw()
        {
            return true;
        }


        public override bool EndDraw()
        {
            return true;
        }

        public override void SetXYFactor(int xf, int yf)
        {

        }


        /// <summary>
        /// Disposes the base class device if there is one; returns true on success and false if
        /// disposal throws DirectXException.
        /// </summary>
        public override bool ReleaseGraphics()
        {

            try
            {
                // Clean up
                if (g_Device != null)
                {
                    g_Device.Dispose();
                    g_Device = null;
                }
            }
            catch (DirectXException)
            {
                return g_ERROR = false;
            }

            return g_ERROR = true;
        }


        /// <summary>
        /// The stored mode takes effect at the next calc_sc, so set it before that call.
        /// </summary>
        public override void _setmode(int mode)
        {
            plmode = mode;
        }


        public override bool PSet(int x, int y)
        {
            return false;
        }


        /// <summary>
        /// Fits the world box into hrange by vrange with a 0.85 margin and sets the clip box.
        /// Example with hrange 1000, vrange 800, aspect 1, plmode 0 and the box (0,0)-(10,5): x is
        /// 10 and y is 5. Because 10 &gt; 5*1000/800 = 6.25, the width sets the scale: sx = sy =
        /// 100 and xscale = yscale = 85. The midpoint is (5, 2.5), which gives a clip box of x
        /// 0..1000 and y 150..650.
        /// </summary>
        public override void calc_sc(double xmin, double ymin, double xmax, double ymax)
        {

            double sx, sy, temp1, temp;

            double x, y;
            if (xmax == xmin)
                x = 0;
            else
                x = xmax - xmin;
            if (ymax == ymin)
                y = 0;
            else
                y = ymax - ymin;

            // Spans under 0.0001 count as zero, so that axis gets no scale.
            if (Math.Abs(x) < .0001)
                x = 0;
            if (Math.Abs(y) < .0001)
                y = 0;
            // Scales start at zero, so a degenerate axis keeps scale 0 and maps every point to the
            // centre of that axis.
            temp = temp1 = sy = sx = xscale = yscale = 0;
            x = x * aspect;

            // With one shared scale, comparing x with y*hrange/vrange compares the data's aspect
            // ratio with the viewport's, and the tighter axis sets the scale.
            if (plmode == 0)
            {
                if (y > 0)
                {
                    if (x > (y * hrange / vrange))
                    {
                        yscale = xscale = ((hrange / x) * 0.85f);
                        sy = sx = (hrange / x);
                    }
                    else
                    {
                        yscale = xscale = ((vrange / y) * 0.85f);
                        sy = sx = (vrange / y);
                    }
                }
                else
                {
                    // With zero height the scale comes from the width alone; if both spans are
                    // zero, all scales stay zero.
                    if (x > 0)
                    {
                        yscale = xscale = ((hrange / x) * 0.85f);
                        sy = sx = (hrange / x);
                    }
                }
            }
            else
            {
                if (x > 0)
                {
                    xscale = ((hrange / x) * 0.85f);
                    sx = (hrange / x);
                }
                if (y > 0)
                {
                    yscale = ((vrange / y) * 0.85f);
                    sy = (vrange / y);
                }
            }
            xmid = (xmax + xmin) / 2;
            ymid = (ymax + ymin) / 2;
            // The clip edges use the full scale sx, sy while plotting uses the 0.85 scale, so the
            // clip box is about 15 percent larger than the plotted data and centred on it.
            clipxmin = ((xmin - xmid) * sx * aspect) + hrange / 2f + hoff;
            clipymin = ((ymin - ymid) * sy) + vrange / 2f + voff;
            clipxmax = ((xmax - xmid) * sx * aspect) + hrange / 2f + hoff;
            clipymax = ((ymax - ymid) * sy) + vrange / 2f + voff;

            // Clamps the box: its minimum is at least 0, it is at least 2 units wide and tall, and
            // its maximum is at most horiz or vert. A zero x span maps both x edges to
            // hrange/2+hoff, and the box then widens to that value plus 2.
            if (clipxmin < 0)
            {
                clipxmin = 0;
            }
            if ((clipxmin + 2) > clipxmax)
                clipxmax = clipxmin + 2;
            if (horiz < clipxmax)
                clipxmax = horiz;
            if (clipymin < 0)
                clipymin = 0;
            if ((clipymin + 2) > clipymax)
                clipymax = clipymin + 2;
            if (vert < clipymax)
                clipymax = vert;

        }



        /// <summary>
        /// Trims the segment to the box in place and returns false if it lies wholly past one edge
        /// or shrinks to a point. Example with the box 0..10 by 0..10 and the segment
        /// (-5,0)-(5,10): the slope is 1, and moving x1 to 0 raises y1 by 5, which gives
        /// (0,5)-(5,10).
        /// </summary>
        public override bool clip(ref double x1, ref double y1, ref double x2, ref double y2, double xmin, double ymin, double xmax, double ymax)
        {

            double slope;
            double tempmin;
            // Margin that keeps segments lying just outside an edge from being rejected outright.
            tempmin = .100000001490116119384765625;
            if (x1 == x2 && y1 == y2)
                return (g_ERROR = false);
            if (x2 < xmin - tempmin && x1 < xmin - tempmin)
                return (g_ERROR = false);
            if (x2 > xmax + tempmin && x1 > xmax + tempmin)
                return (g_ERROR = false);
            if (y2 < ymin - tempmin && y1 < ymin - tempmin)
                return (g_ERROR = false);
            if (y2 > ymax + tempmin && y1 > ymax + tempmin)
                return (g_ERROR = false);


            // Non-vertical segments slide each endpoint along the slope, first onto the vertical
            // edges and then onto the horizontal ones.
            if (Math.Abs(x2 - x1) > 1.0e-8)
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
                // Near-horizontal segments skip the y step, because dividing by so small a slope
                // would throw x far off.
                if (Math.Abs(slope) > .0001)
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
                // A vertical segment has no slope, so only its y values are clamped into range.
                y2 = Math.Max(y2, ymin);
                y1 = Math.Max(y1, ymin);
                y2 = Math.Min(y2, ymax);
                y1 = Math.Min(y1, ymax);

            }
            // Trimming can collapse the segment onto a single point, which counts as nothing to
            // draw.
            if (x1 == x2 && y1 == y2)
                return (g_ERROR = false);
            return (g_ERROR = true);
        }


        public override void alin_txt(int alignment)
        {
        }


        /// <summary>
        /// Does nothing when the index equals the current pen or when color is zero, which opnwk
        /// sets. Indexes above 7 wrap modulo 7 and zero becomes 1, so 9 gives 2 and 14 gives 1. The
        /// closing settype call reapplies the current line type, and that resets g_linecolor by
        /// line type.
        /// </summary>
        public override void set_ctext(int index)
        {
            int type;

            if (pen == index || !(Convert.ToBoolean(color)))
                return;
            type = line_type;
            const int max_color_index = 7;

            if (index > max_color_index)
            {
                index = index % max_color_index;
            }
            if (index >= 1)
            {
                g_linecolor = System.Drawing.Color.SlateBlue;
            }

            if (!(Convert.ToBoolean(index)))
                index = 1;
            pen = index;
            settype(type);
        }

        /// <summary>
        /// When mode is zero, maps the point from world coordinates and drops text whose anchor
        /// falls outside 0..horiz or 0..vert; any other mode takes device coordinates as given. The
        /// shift and ratio arguments are unused.
        /// </summary>
        public override void gtext(double x1, double y1, string str, int mode, double ImageShiftedBy, double XRatio, double YRatio)
        {
            if (!Convert.ToBoolean(mode))
            {
                x1 = ((x1 - xmid) * xscale * aspect) + hrange / 2f + hoff;
                y1 = ((y1 - ymid) * yscale) + vrange / 2f + voff;
                if (x1 < 0 || y1 < 0 || x1 > horiz || y1 > vert)
                    return;
            }

            // Writes a TEXT entity on layer 1 with its position (groups 10 and 20), height, string
            // and rotation. {0:f} with InvariantCulture gives two decimals with a dot.
            writeDXF(string.Format(CultureInfo.InvariantCulture, "0\nTEXT\n8\n1\n10\n{0:f}\n20\n{1:f}\n40\n{2:f}\n1\n{3}\n50\n{4:f}\n",
                x1, y1, textsize, str, angle));
            angle = 0;

        }

        /// <summary>
        /// Call before calc_sc, which reads hrange, vrange, hoff and voff. This also resets the
        /// clip box to the whole viewport.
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
        /// Uses device coordinates directly through _line, so the frame is neither scaled nor
        /// clipped.
        /// </summary>
        public override void frame()
        {
            _line(clipxmin, clipymin, clipxmax, clipymin);
            _line(clipxmax, clipymin, clipxmax, clipymax);
            _line(clipxmax, clipymax, clipxmin, clipymax);
            _line(clipxmin, clipymax, clipxmin, clipymin);
        }


        /// <summary>
        /// Draws a horizontal axis at y=0 with ten ticks at i*(x_max-x_min)/10, each reaching 2
        /// percent of y_max above and below. It then draws a vertical axis at x_max with labelled
        /// ticks spaced a quarter of the larger |y| bound apart.
        /// </summary>
        public override void axes(double x_min, double y_min, double x_max, double y_max)
        {
            int line, i;
            double height, hsep;
            double y;
            string buf = null;

            pline(x_min, 0, x_max, 0);

            for (i = 0; i < 10; ++i)
                pline(i * (x_max - x_min) / 10, -.02f * y_max, i * (x_max - x_min) / 10, .02f * y_max);

            pline(x_max, y_min, x_max, y_max);

            line = ((y_max - y_min) * yscale / 4) < (work_out[61] * .85) ? 2 : 4;
            line = 4;
            // Example with y_min -3 and y_max 8: the step is 2, the upward loop labels 0, 2, 4, 6
            // and 8 (it runs while y <= 8.2), and the downward loop labels only -2, because -4 is
            // below -3.2.
            y = Math.Max(Math.Abs(y_max), Math.Abs(y_min));
            height = (y) / line;
            // All-zero data give no step, so there are no ticks to place.
            if (height == 0)
                return;

            y = 0.0;


            for (; y <= y_max + (height / 10); y = y + (height))
            {
                pline(x_max - .01 * x_max, y, x_max + .01 * x_max, y);
                // Nonzero values under 1 get four decimals and everything else gets one, so 0
                // shows as 0.0 and 0.5 as 0.5000, left-aligned in six characters.
                if (Math.Abs(y) < 1 && (Convert.ToBoolean(y)))
                    buf = String.Format("{0,-6:f4}", y);
                else
                    buf = String.Format("{0,-6:f1}", y);
                // Mode 0 sends each label through the same world mapping and bounds check as other
                // text.
                gtext(x_max + .01 * x_max, y, buf, 0, 0, 1, 1);
            }


            y = -height;
            for (; y >= y_min - (height / 10); y = y - (height))
            {

                pline(x_max - .01 * x_max, y, x_max + .01 * x_max, y);
                if (Math.Abs(y) < 1)
                    buf = String.Format("{0,-6:f4}", y);
                else
                    buf = string.Format("{0,-6:f1}", y);
                gtext(x_max + .01 * x_max, y, buf, 0, 0, 1, 1);
            }
        }


        /// <summary>
        /// _line uses line_type to choose the DXF layer; here it also sets the pen colour,
        /// SlateBlue when nonzero and Black when zero.
        /// </summary>
        public override void settype(int ltype)
        {
            line_type = ltype;
            if (Convert.ToBoolean(ltype))
                g_linecolor = System.Drawing.Color.SlateBlue;
            else
                g_linecolor = System.Drawing.Color.Black;
        }

        /// <summary>
        /// Ignores the colour, width, shift and ratio arguments and behaves like the four-argument
        /// pline.
        /// </summary>
        public override bool pline(double x1, double y1, double x2, double y2, Color cr, float lwidth,
            double ImageShiftedBy, double XRatio, double YRatio)
        {
            if (Math.Abs(x1 - x2) < .0001 && Math.Abs(y1 - y2) < .0001)
                return (g_ERROR = true);
            // World to device: subtract the midpoint, scale, then centre in the range and add the
            // offset. With the calc_sc example, (10,5) maps to (925, 612.5), which is inside the
            // clip box.
            x1 = ((x1 - xmid) * xscale * aspect) + hrange / 2f + hoff;
            y1 = ((y1 - ymid) * yscale) + vrange / 2f + voff;
            x2 = ((x2 - xmid) * xscale * aspect) + hrange / 2f + hoff;
            y2 = ((y2 - ymid) * yscale) + vrange / 2f + voff;

            if (clip(ref x1, ref y1, ref x2, ref y2, clipxmin, clipymin, clipxmax, clipymax))
                _line(x1, y1, x2, y2);
            else
                return (g_ERROR = false);
            return (g_ERROR = true);
        }

        public override bool _line(double x1, double y1, double x2, double y2, Color cr, float lwidth)
        {


            // Line types 0 and 100 go to layer 0 and all other types to layer 2, each with entity
            // handle 0 (group 5).
            if (line_type != 0 && line_type != 100)
            {
                writeDXF(string.Format(CultureInfo.InvariantCulture, "0\nLINE\n8\n2\n5\n0\n10\n{0:f}\n20\n{1:f}\n11\n{2:f}\n21\n{3:f}\n",
                   x1, y1, x2, y2));

            }
            else
            {
                writeDXF(string.Format(CultureInfo.InvariantCulture, "0\nLINE\n8\n0\n5\n0\n10\n{0:f}\n20\n{1:f}\n11\n{2:f}\n21\n{3:f}\n",
                      x1, y1, x2, y2));
            }
            return (g_ERROR = true);
        }

        /// <summary>
        /// Points within 0.0001 on both axes count as success and write nothing.
        /// </summary>
        public override bool pline(double x1, double y1, double x2, double y2)
        {
            if (Math.Abs(x1 - x2) < .0001 && Math.Abs(y1 - y2) < .0001)
                return (g_ERROR = true);
            x1 = ((x1 - xmid) * xscale * aspect) + hrange / 2f + hoff;
            y1 = ((y1 - ymid) * yscale) + vrange / 2f + voff;
            x2 = ((x2 - xmid) * xscale * aspect) + hrange / 2f + hoff;
            y2 = ((y2 - ymid) * yscale) + vrange / 2f + voff;

            if (clip(ref x1, ref y1, ref x2, ref y2, clipxmin, clipymin, clipxmax, clipymax))
                _line(x1, y1, x2, y2);
            else
                return (g_ERROR = false);
            return (g_ERROR = true);
        }


        public override bool _line(double x1, double y1, double x2, double y2)
        {
            if (line_type != 0 && line_type != 100)
            {
                writeDXF(string.Format(CultureInfo.InvariantCulture, "0\nLINE\n8\n2\n5\n0\n10\n{0:f}\n20\n{1:f}\n11\n{2:f}\n21\n{3:f}\n",
                x1, y1, x2, y2));
            }
            else
            {

                writeDXF(string.Format(CultureInfo.InvariantCulture, "0\nLINE\n8\n0\n5\n0\n10\n{0:f}\n20\n{1:f}\n11\n{2:f}\n21\n{3:f}\n",
                    x1, y1, x2, y2));
            }
            return (g_ERROR = true);
        }


        /// <summary>
        /// Must run before any drawing call so that every entity falls inside the ENTITIES section.
        /// It also resets aspect, mode, offsets, ranges and clip box to the full monitor, and it
        /// returns the extent minus 10 through h and v.
        /// </summary>
        public override int opnwk(ref int h, ref int v)
        {
            color = 0;
            System.Drawing.Size size = System.Windows.Forms.SystemInformation.PrimaryMonitorSize;
            horiz = size.Width;

            vert = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height; 

            aspect = 1;
            settype(0);
            plmode = 0;
            hoff = voff = 0;
            clipxmax = horiz;
            clipymax = vert;
            clipxmin = clipymin = 0;
            hrange = horiz;
            vrange = vert;
            h = horiz - 10;
            v = vert - 10;
            writeDXF("0\nSECTION\n2\nENTITIES\n");
            return (1);
        }


        /// <summary>
        /// Closing the writer flushes it and closes F as well, so any later writeDXF call fails.
        /// </summary>
        public override void clswk()
        {
            writeDXF("0\nENDSEC\n0\nEOF\n");
            dxf_w.Close();
        }

        /// <summary>
        /// Writes each newline-terminated piece as its own line. Text after the last newline is
        /// dropped, so every buffer must end in a newline: "0\nLINE\n" splits into "0", "LINE" and
        /// "", and only the first two are written.
        /// </summary>
        public override void writeDXF(string buf)
        {
            string[] temp = buf.Split(new char[] { '\n' });
            for (int i = 0; i < temp.Length - 1; i++)
                dxf_w.WriteLine(temp[i]);
        }


        public override void ARC(double x1, double y1, double begang, double incang, double rad, int alpha, int col1, int col2, int col3)
        {


        }



        public override void ARCcall(double x1, double y1, double x2, double y2, double xx1, double yy1, int alpha, int col1, int col2, int col3)
        {


        }


        public override bool triangle(double x1, double y1, double x2, double y2, double x3, double y3, int alpha, int clr1, int clr2, int clr3, double ImageShiftedBy, double XRatio, double YRatio)
        {
            return false;
        }


        public override void RectangleFunc(double x1, double y1, double x2, double y2, int alpha, Color clr, float drawLine, double ImageShiftedBy, double XRatio, double YRatio)
        {

        }

    }
}
