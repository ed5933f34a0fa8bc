using System.Threading.Tasks;
using MasonryWall.Results;
using Xunit;

namespace MWallTests
{
    public class WallGraphicsTests
    {
        [Fact]
        public void RebarWithDotsEndsInBothDirections()
        {
            csWallGraphics plot = new csWallGraphics();
            // A vertical bar drawn upward with its dots, then a horizontal bar drawn to the right.
            Assert.True(Task.Run(() => plot.DrawRebar(100, 100, 0, 1000, 5, true, 1, true)).Wait(5000));
            Assert.True(Task.Run(() => plot.DrawRebar(0, 1000, 100, 100, 5, false, 0, true)).Wait(5000));
        }
    }
}
