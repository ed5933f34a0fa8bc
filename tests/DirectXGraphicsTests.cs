/*
 * Exercises DirectXGraphics in two ways. One test builds the device for a Windows Forms form and
 * draws a filled triangle. The other runs one ARC call under a time limit.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using EvnoDor;
using Xunit;

namespace MWallTests
{
    public class DirectXGraphicsTests
    {
        [Fact]
        public void FormOverloadCreatesTheDeviceForTheForm()
        {
            using (Form form = new Form())
            {
                DirectXGraphics graphics = new DirectXGraphics();
                Assert.True(graphics.InitGraphics(form, "Arial", 15, true));
                Assert.NotNull(graphics.g_Device);
                Assert.True(graphics.triangle(100, 100, 200, 100, 150, 200, 255, 0, 0, 0, 0, 1, 1));
                graphics.ReleaseGraphics();
            }
        }

        [Fact]
        public void ArcWithZeroSweepFromAngleZeroEnds()
        {
            DirectXGraphics graphics = new DirectXGraphics();
            // The call runs on a worker task with a five-second wait, so a call that never returns
            // fails the test instead of hanging the run.
            Assert.True(Task.Run(() => graphics.ARC(100, 100, 0, 0, 15, 255, 0, 0, 0)).Wait(5000));
        }
    }
}
