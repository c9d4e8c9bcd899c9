using System.Collections.Generic;
using System.IO;
using System.Linq;
using ObteVex;
using ObteVex.Driver;
using ObteVex.FreqRange;
using Xunit;

namespace ObteVex.Tests
{
    public class HelpersTests
    {
        [Fact]
        public void RegionChannelPlans()
        {
            FreqRangeLib fcc = new FreqRangeLib("FCC");
            double[] all = fcc.GetAllFreqList();
            // Fifty FCC channels 0.5 MHz apart, so the last is 902.75 + 49 × 0.5 = 927.25.
            Assert.Equal(50, all.Length);
            Assert.Equal(902.75, all[0], 3);
            Assert.Equal(927.25, all[49], 3);
            // Plan A lists channels 0-15 out of order; the result follows the channel index.
            Assert.Equal(Enumerable.Range(0, 16).Select(i => 902.75 + i * 0.5), fcc.GetPlanAFreqList(), new DoubleEq());
            // Plan B is channels 28 to 43, from 902.75 + 28 × 0.5 = 916.75 up to 924.25.
            Assert.Equal(Enumerable.Range(28, 16).Select(i => 902.75 + i * 0.5), fcc.GetPlanBFreqList(), new DoubleEq());

            FreqRangeLib ce = new FreqRangeLib("CE");
            Assert.Equal(new[] { 865.7, 866.3, 866.9, 867.5 }, ce.GetAllFreqList(), new DoubleEq());

            string[] oemaddr, oemdata;
            // Success yields 151 address and data entries as 0x-prefixed hex strings; a frequency
            // that does not parse makes the call return false.
            Assert.True(ce.GetFreqRangeOemData(new List<string> { "865.7", "866.3" }, out oemaddr, out oemdata));
            Assert.Equal(151, oemaddr.Length);
            Assert.Equal("0x000000BC", oemaddr[1]);
            Assert.Equal("0x00000003", oemdata[1]);
            // The expected word is 865.7 × 40 cut to an int by the cast, written as four hex
            // digits after 0x00F0.
            Assert.Equal("0x00F0" + ((int)(865.7 * 40)).ToString("X4"), oemdata[2]);
            Assert.Equal("0x00000001", oemdata[7]);
            Assert.False(ce.GetFreqRangeOemData(new List<string> { "not a number" }, out oemaddr, out oemdata));

            FreqRangeLib none = new FreqRangeLib("XX");
            Assert.Empty(none.GetAllFreqList());
            Assert.Empty(none.GetPlanAFreqList());
            Assert.Empty(none.GetPlanBFreqList());
        }

        [Fact]
        public void YModemCrcIsCrc16Xmodem()
        {
            YModem ymodem = new YModem();
            // 0x31C3 is the standard CRC-16/XMODEM check value for the ASCII digits 123456789.
            Assert.Equal(0x31C3, (ushort)ymodem.ComputeCRC(System.Text.Encoding.ASCII.GetBytes("123456789")));
            Assert.Equal(0, ymodem.ComputeCRC(new byte[0]));
        }

        [Fact]
        public void HexStringHelperConverts()
        {
            Assert.Equal("4100", HexStringHelper.String2HexString("A"));
            Assert.Equal("FF", HexStringHelper.Bytes2HexString(new byte[] { 0x0A, 0xFF }, 1));
            Assert.Equal(string.Empty, HexStringHelper.Bytes2HexString(null));
            // Case is ignored and an odd-length string is padded with a zero nibble, so aBC gives
            // AB C0; a non-hex digit gives null.
            Assert.Equal(new byte[] { 0xAB, 0xC0 }, HexStringHelper.HexString2Bytes("aBC"));
            Assert.Null(HexStringHelper.HexString2Bytes("0G"));
        }

        [Fact]
        public void LogWritesToTheFileItsConfigurationNames()
        {
            string marker = "log test " + System.Guid.NewGuid();
            new Reader().WriteLog(marker);
            Assert.True(File.Exists("BelroroLog4net.config"));
            // FileShare.ReadWrite lets this open succeed even while the logger holds Debug.log
            // open for writing.
            using (FileStream fs = new FileStream("Debug.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader sr = new StreamReader(fs))
                Assert.Contains(marker, sr.ReadToEnd());
        }

        [Fact]
        public void ReaderAreaListNamesTheTextFiles()
        {
            string dir = "areas_" + System.Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "FCC.txt"), "");
            File.WriteAllText(Path.Combine(dir, "CE.txt"), "");
            File.WriteAllText(Path.Combine(dir, "notes.dat"), "");
            try
            {
                string[] list = new Reader().GetReaderAreaList(dir);
                // One entry per file, three here, but only the two .txt files give names, without
                // extension; the remaining entry is null and is filtered out.
                Assert.Equal(3, list.Length);
                Assert.Equal(new[] { "CE", "FCC" }, list.Where(n => n != null).OrderBy(n => n));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        private class DoubleEq : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) { return System.Math.Abs(a - b) < 1e-6; }
            /// <summary>
            /// The constant hash leaves every comparison to Equals, which accepts doubles within
            /// 1e-6.
            /// </summary>
            public int GetHashCode(double d) { return 0; }
        }
    }
}
