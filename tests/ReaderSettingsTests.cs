using System.Collections.Generic;
using Xunit;

namespace ObteVex.Tests
{
    /// <summary>
    /// Reader over TCP against the module's stand-in: link profile, inventory algorithm, RF test,
    /// calibration, OEM data and the converter board.
    /// </summary>
    public class ReaderSettingsTests : ReaderFixture
    {
        [Fact]
        public void LinkProfile()
        {
            int old, now;
            // old receives the profile in force before the change, which is 1 at power-on.
            Assert.True(Reader.SetCurrentLinkProfile(out old, 2));
            Assert.Equal(1, old);
            Assert.True(Reader.ReadMac_HST_RFTC_CURRENT_PROFILE(out now));
            Assert.Equal(2, now);
            // Profiles above 3 end up as 3.
            Assert.True(Reader.SetCurrentLinkProfile(out old, 5));
            Assert.Equal(2, old);
            Assert.True(Reader.ReadMac_HST_RFTC_CURRENT_PROFILE(out now));
            Assert.Equal(3, now);
        }

        [Fact]
        public void InventoryAlgorithm()
        {
            // This write also makes algorithm 1 the active one.
            Assert.True(Reader.AlgorithmWrite_Setting(1, 1, 2, 1, 5, 12, 2, 6, 3, true, false));
            int active;
            Assert.True(Reader.AlgorithmRead_ActiveAlgorith(out active));
            Assert.Equal(1, active);
            // Each algorithm keeps its own parameters (HST_INV_SEL); the query settings are shared.
            Assert.True(Reader.AlgorithmWrite_Setting(0, 2, 1, 0, 3, 9, 1, 12, 1, false, true));
            // The second write's first three values replace the shared fields, so both algorithms
            // read back 0, 1, 2 there, while algorithm 1 keeps its own values from start Q on: 5,
            // 12, 2, 6, 3.
            Assert.Equal(new object[] { 0, 1, 2, 5, 12, 2, 6, 3, true, false }, ReadSetting(1));
            Assert.Equal(new object[] { 0, 1, 2, 3, 9, 1, 12, 1, false, true }, ReadSetting(0));
            // The active algorithm follows the last write, now 0.
            Assert.True(Reader.AlgorithmRead_ActiveAlgorith(out active));
            Assert.Equal(0, active);
        }

        /// <summary>
        /// Packs the ten out values in read order so that one Assert.Equal compares them all.
        /// </summary>
        object[] ReadSetting(int algorithm)
        {
            int target, session, sel, startQ, maxQ, minQ, tmult, tryCount;
            bool toggle, tillZero;
            string err;
            Assert.True(Reader.AlgorithmRead_Setting(algorithm, out target, out session, out sel, out startQ, out maxQ,
                out minQ, out tmult, out tryCount, out toggle, out tillZero, out err), err);
            return new object[] { target, session, sel, startQ, maxQ, minQ, tmult, tryCount, toggle, tillZero };
        }

        [Fact]
        public void RfTest()
        {
            string err;
            // The stand-in's ADC: 0 with the transmitter off, else twice the power level plus the
            // gain index; CW uses descriptor 0's power.
            Assert.True(Reader.SetAntennaEnable(1, 25, out err));
            Assert.True(Reader.TestControlCwOn(out err));
            Assert.Equal(500, Reader.ReadRFADC(out err));
            Assert.True(Reader.TestControlCwOff(out err));
            // With the carrier off again the ADC reads 0.
            Assert.Equal(0, Reader.ReadRFADC(out err));

            Assert.True(Reader.SetTestFreqency(915.25f, 250, out err), err);
            Assert.True(Reader.EnableTxSetAll(915f, 300, 3, out err), err);
            // Power 300 with gain index 3 gives 2 × 300 + 3 = 603.
            Assert.Equal(603, Reader.ReadRFADC(out err));
            Assert.True(Reader.DisEnableTx(out err), err);
            Assert.Equal(0, Reader.ReadRFADC(out err));
            // EnableTx turns the transmitter back on with the power and gain kept from
            // EnableTxSetAll, so the reading is 603 again.
            Assert.True(Reader.EnableTx(out err), err);
            Assert.Equal(603, Reader.ReadRFADC(out err));

            // A frequency outside 840-960 MHz is a MAC error.
            Assert.False(Reader.SetTestFreqency(1000f, 250, out err));
            // err carries the error code as four hex digits rather than a message.
            Assert.Equal("0011", err);
        }

        [Fact]
        public void Calibration()
        {
            string err;
            // Each calibration step runs once without and once with writing its results to the OEM
            // store, and must succeed both times.
            foreach (bool writeOem in new[] { false, true })
            {
                Assert.True(Reader.Calibration_Gross_Gains(writeOem, out err), err);
                Assert.True(Reader.Calibration_DC_OffSet(writeOem, out err), err);
                Assert.True(Reader.Calibration_PA_Bisa_DAC(writeOem, out err), err);
                Assert.True(Reader.Calibration_PA_Current_Coefficien(writeOem, out err), err);
            }
            string a0, a1;
            // The line through (1, 3) and (3, 7) has intercept 1 and slope 2, returned as IEEE 754
            // single-precision hex: 3F800000 is 1.0 and 40000000 is 2.0.
            Reader.CalcLinearFunction(1f, 3f, 3f, 7f, out a0, out a1);
            Assert.Equal("3F800000", a0);
            Assert.Equal("40000000", a1);
        }

        [Fact]
        public void OemData()
        {
            string err;
            // SetOemData takes address and value as hex without 0x, while WriteOemData below takes
            // 0x-prefixed strings.
            Assert.True(Reader.SetOemData("A4", "00002580", out err), err);
            Assert.Equal("00002580", ReadOem("A4"));
            Assert.True(Reader.WriteOemData("0x000000B0", "0x00001234"));
            Assert.Equal("00001234", ReadOem("B0"));
            // The byte pair 00 A4 reads back as 0000A400, while the number 0x5678 keeps its value.
            Assert.True(Reader.WriteOemData(0x10, new byte[] { 0x00, 0xA4 }, 0x11, 0x5678));
            Assert.Equal("0000A400", ReadOem("10"));
            Assert.Equal("00005678", ReadOem("11"));
            // The connection type lands at OEM address 0A.
            Assert.True(Reader.SetConnType(2));
            Assert.Equal("00000002", ReadOem("0A"));

            // Reset puts the registers back to power-on and keeps the OEM store.
            int profile;
            // Profile 2 is set first so the reset has something to undo.
            Assert.True(Reader.SetCurrentLinkProfile(out profile, 2));
            Assert.True(Reader.ResetOem(out err), err);
            Assert.True(Reader.ReadMac_HST_RFTC_CURRENT_PROFILE(out profile));
            Assert.Equal(1, profile);
            Assert.Equal("00002580", ReadOem("A4"));
        }

        /// <summary>
        /// Returns the stored word as eight hex digits without 0x; a failed read fails the test and
        /// shows err.
        /// </summary>
        string ReadOem(string addr)
        {
            string data, err;
            Assert.True(Reader.ReadOemData(addr, out data, out err), err);
            return data;
        }

        [Fact]
        public void Converter()
        {
            int baud;
            string err, value;
            Assert.True(Reader.Convert_ReadBaudRate(out baud, out err), err);
            // 115200 is the converter's power-on rate; a return of 0 from the setter means the new
            // rate was accepted.
            Assert.Equal(115200, baud);
            Assert.Equal(0, Reader.Convert_SetBaudRate(9600, "n", "8", "1", out err));
            // The accepted rate is also stored at OEM address A4, as 9600 = 0x2580.
            Assert.Equal("00002580", ReadOem("A4"));
            // A rate the board cannot hold is refused; the Reader falls back to the old one.
            Assert.Equal(3, Reader.Convert_SetBaudRate(12345, "n", "8", "1", out err));
            Assert.True(Reader.Convert_ReadBaudRate(out baud, out err), err);
            Assert.Equal(9600, baud);

            Assert.True(Reader.Convert_SetLightStatus("01", out err), err);
            Assert.True(Reader.Convert_SetIpAddress("192.168.3.50", out err), err);
            Assert.True(Reader.Convert_ReadIpAddress(out value, out err), err);
            // The address reads back as the dotted string it was set with.
            Assert.Equal("192.168.3.50", value);
            Assert.True(Reader.Convert_SetReaderVer("123456", out err), err);
            Assert.True(Reader.Convert_ReadReaderVer(out value, out err), err);
            Assert.Equal("123456", value);
            Assert.True(Reader.Convert_SetMacAddress("0008AABBCCDD", out err), err);
            Assert.True(Reader.Convert_ReadReaderMac(out value, out err), err);
            // Six MAC bytes given as twelve hex digits read back as dash-separated pairs.
            Assert.Equal("00-08-AA-BB-CC-DD", value);
            Assert.True(Reader.Convert_SetIpPort("4001", out err), err);
            Assert.True(Reader.Convert_ReadReaderPort(out value, out err), err);
            Assert.Equal("4001", value);

            // Port 0 is refused with error code 01 and the port stays.
            Assert.False(Reader.Convert_SetIpPort("0", out err));
            Assert.Equal("01", err);
            Assert.True(Reader.Convert_ReadReaderPort(out value, out err), err);
            Assert.Equal("4001", value);
        }
    }
}
