using Math3D;
using Xunit;

namespace PelbeVex.Tests
{
    public class Math3DTests
    {
        [Fact]
        public void RotationToTurnsTheSourceIntoTheDestination()
        {
            Vector3 from = Vector3.UnitX;
            Vector3 to = new Vector3(0, 0, 2);
            Vector3 turned = from.GetRotationTo(to) * from;
            Assert.Equal(0, turned.x, 4);
            Assert.Equal(1, turned.z, 4);
            Vector3 back = new Vector3(-3, 0, 0);
            Assert.Equal(-1, (from.GetRotationTo(back) * from).x, 4);
        }
    }
}
