/*
 * Checks that the WPF resources compiled into the MasonryWall assembly hold the design page at the
 * resource root and the main window under src/. It reads the entry names from the
 * MasonryWall.g.resources stream.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using MasonryWall.MWall;
using Xunit;

namespace MWallTests
{
    public class DesignPageTests
    {
        [Fact]
        public void DesignPageLiesWhereTheMainWindowLoadsIt()
        {
            // frmMain loads "MWallUserControl.xaml" from the resource root; App's StartupUri
            // "frmMain.xaml" resolves beside App.xaml in src/.
            using (Stream stream = typeof(Unitinfo).Assembly.GetManifestResourceStream("MasonryWall.g.resources"))
            using (ResourceReader reader = new ResourceReader(stream))
            {
                // WPF stores each compiled page as a BAML entry whose key is its lower-cased path,
                // so the expected names are written in lower case.
                string[] names = reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key).ToArray();
                Assert.Contains("mwallusercontrol.baml", names);
                Assert.Contains("src/frmmain.baml", names);
            }
        }
    }
}
