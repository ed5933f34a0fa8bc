/*
 * Drives the DXF back end through AllBase and checks the text file it writes. Draw opens a
 * temporary file, sets a 400 by 400 viewport over data 0..10, runs the given calls, closes the
 * file and returns its lines. Entities cuts away the fixed section header and trailer. The tests
 * check scaled coordinates, a decimal point under a comma culture, clipping at the viewport edge,
 * layer choice by line type, and that an axes call returns.
 */
using System;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EvnoDor;
using Xunit;

namespace MWallTests
{
    public class DxfTests
    {
        /// <summary>Opens a DXF drawing on a 400 x 400 viewport over the data range 0..10, runs the
        /// drawing calls and returns the lines of the closed file.</summary>
        private static string[] Draw(Action<AllBase> drawing)
        {
            // GetTempFileName creates an empty file for DXF to write into, and the finally block
            // deletes it even when a drawing call throws.
            string file = Path.GetTempFileName();
            try
            {
                AllBase dxf = new DXF(file);
                int h = 0, v = 0;
                dxf.opnwk(ref h, ref v);
                dxf.show(0, 0, 400, 400);
                dxf.calc_sc(0, 0, 10, 10);
                drawing(dxf);
                dxf.clswk();
                return File.ReadAllLines(file);
            }
            finally
            {
                File.Delete(file);
            }
        }

        private static string Entities(string[] lines)
        {
            // Drops the four SECTION/ENTITIES lines and the four ENDSEC/EOF lines and joins the
            // rest with '|'. A file with no entities therefore gives "".
            return string.Join("|", lines.Skip(4).Take(lines.Length - 8));
        }

        [Fact]
        public void DrawingWritesScaledLineAndTextBetweenHeaderAndEnd()
        {
            string[] lines = Draw(dxf =>
            {
                dxf.pline(2, 0, 2, 10);
                dxf.gtext(5, 5, "Wall", 0, 0, 1, 1);
            });

            // 85% of 400 / 10 gives 34 units per data unit about the centre (200, 200).
            Assert.Equal(new[] { "0", "SECTION", "2", "ENTITIES" }, lines.Take(4));
            // Traced: x = 2 maps to 200 + (2 − 5) × 34 = 98, and y = 0 and y = 10 map to 200 ∓
            // 170, giving 30 and 370.
            Assert.Equal("0|LINE|8|0|5|0|10|98.00|20|30.00|11|98.00|21|370.00"
                + "|0|TEXT|8|1|10|200.00|20|200.00|40|10.00|1|Wall|50|0.00", Entities(lines));
            Assert.Equal(new[] { "0", "ENDSEC", "0", "EOF" }, lines.Skip(lines.Length - 4));
        }

        [Fact]
        public void CoordinatesKeepAPointUnderACommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as the decimal separator, so the same expected
            // strings show the coordinates are written with a point whatever the current culture
            // is.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            string[] lines;
            try
            {
                lines = Draw(dxf =>
                {
                    dxf.pline(2, 0, 2, 10);
                    dxf.gtext(5, 5, "Wall", 0, 0, 1, 1);
                });
            }
            finally
            {
                // Restored in finally so that later tests on this thread do not run under the
                // German culture.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal("0|LINE|8|0|5|0|10|98.00|20|30.00|11|98.00|21|370.00"
                + "|0|TEXT|8|1|10|200.00|20|200.00|40|10.00|1|Wall|50|0.00", Entities(lines));
        }

        [Fact]
        public void AxesOverAllZeroDataEnd()
        {
            // A worker task with a five-second wait turns an endless loop into a test failure.
            Assert.True(Task.Run(() => Draw(dxf => dxf.axes(0, 0, 10, 0))).Wait(5000));
        }

        [Fact]
        public void ClippingDropsOutsideSegmentsAndCutsCrossingOnesAtTheEdge()
        {
            // Both ends lie at x −20..−15, which maps to −650..−480, wholly left of the 0..400
            // viewport, so pline returns false and writes no entity.
            string[] outside = Draw(dxf => Assert.False(dxf.pline(-20, 0, -15, 10)));
            Assert.Equal("", Entities(outside));

            string[] crossing = Draw(dxf => dxf.pline(0, 5, 20, 5));
            // x = 20 would map to 200 + 15 × 34 = 710, so the end is cut back to 400, the right
            // edge, while x = 0 stays at 30.
            Assert.Equal("0|LINE|8|0|5|0|10|30.00|20|200.00|11|400.00|21|200.00", Entities(crossing));
        }

        [Fact]
        public void LineTypePicksTheLayer()
        {
            string[] lines = Draw(dxf =>
            {
                dxf.settype(1);
                dxf.pline(2, 0, 2, 10);
                dxf.settype(100);
                dxf.pline(2, 0, 2, 10);
            });

            // Takes every value line that follows a group code 8, the layer name. Type 1 is
            // expected on layer 2 and type 100 on layer 0.
            string[] layers = lines.Where((line, i) => i > 0 && lines[i - 1] == "8").ToArray();
            Assert.Equal(new[] { "2", "0" }, layers);
        }
    }
}
