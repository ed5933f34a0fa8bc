using System.Collections.Generic;
using System.Linq;
using MasonryWall.Results;
using Xunit;

namespace MWallTests
{
    public class MWPrintTests
    {
        [Fact]
        public void PagesStartWithTheHeaderAndBreakAtPageLengthAndPageBreaks()
        {
            MWPrint print = MWPrint.Instance;
            print.InsertPageBreak();
            print.PrintLine("DESIGN LOADS:");
            print.sDash();
            print.PrintLine("Moment");
            print.NewLine();
            print.lDash();
            print.InsertPageBreak();
            print.InsertPageBreak();
            print.PrintLine("DETAILED RESULTS");
            print.InsertPageBreak();

            string[] header = { "Job", "===" };
            List<List<string>> pages = print.BuildPages(header, 5);

            // A break on an empty page starts no page; a full page of 5 lines, header included,
            // carries on to the next; a break starts a new page once, and a last break none.
            Assert.Equal(3, pages.Count);
            Assert.Equal(new[] { "Job", "===", "DESIGN LOADS:", new string('-', 35), "Moment" }, pages[0]);
            Assert.Equal(new[] { "Job", "===", "", new string('-', 78) }, pages[1]);
            Assert.Equal(new[] { "Job", "===", "DETAILED RESULTS" }, pages[2]);
            Assert.True(pages.All(page => page.Count <= 5));
        }
    }
}
