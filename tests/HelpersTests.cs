using ObteVex;
using ObteVex.Driver;
using Xunit;

namespace ObteVex.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void HexStringHelperRoundTrips()
        {
            Assert.Equal("0AFF", HexStringHelper.Bytes2HexString(new byte[] { 0x0A, 0xFF }));
        }
    }
}
