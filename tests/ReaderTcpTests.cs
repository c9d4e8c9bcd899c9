using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace ObteVex.Tests
{
    /// <summary>
    /// Reader over TCP against the module's stand-in: open, inventory, memory reads, write, lock,
    /// kill and antennas.
    /// </summary>
    public class ReaderTcpTests : ReaderFixture
    {
        [Fact]
        public void OpenFindsModuleAndClosedPortFails()
        {
            // The fixture's Open found the module by its serial number (0xC006).
            Assert.True(Reader.Close());
            Assert.Equal(new[] { "4:" + Epc4 }, Inventory());

            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string err;
            Assert.False(new Reader().Open(Link(port), out err));
            Assert.False(string.IsNullOrEmpty(err));

            // A module that closes the link ends a read with failure.
            StandIn.Stop();
            Task<bool> read = Task.Run(() => Reader.TagInventory());
            Assert.True(read.Wait(5000), "the read hung on the closed link");
            Assert.False(read.Result);
        }

        [Fact]
        public void InventorySingleAndLooped()
        {
            // At power-on descriptor 0 uses port 0, antenna 4. An EPC read needs no password.
            List<TagData> once = Read(ReadType.单次, MemoryBank.EPC, 1, pwd: null);
            Assert.Equal(Epc4, Assert.Single(once).EPC);
            Assert.Equal(4, once[0].ChannelIndex_Antenna);

            string err;
            Assert.True(Reader.SetAntennaEnable(1, 30, out err));
            List<TagData> looped = Read(ReadType.循环, MemoryBank.EPC, 6);
            Assert.True(looped.Count >= 6);
            Assert.Equal(new[] { Epc1, Epc2 }, looped.Select(t => t.EPC).Distinct().OrderBy(e => e));
            Assert.All(looped, t => Assert.Equal(1, t.ChannelIndex_Antenna));
            // The loop has ended.
            int count = Seen().Count;
            Thread.Sleep(300);
            Assert.Equal(count, Seen().Count);
        }

        [Fact]
        public void MemoryReads()
        {
            string err;
            // Antenna 3 has no tag, and CheckIsHaveTagData right after an inventory says so.
            Assert.True(Reader.SetAntennaEnable(3, 30, out err));
            Assert.Empty(Inventory());
            Assert.False(Reader.CheckIsHaveTagData());
            Assert.True(Reader.SetAntennaEnable(1, 30, out err));
            // TID is read as 8 words; a Monza TID (E2003412) is cut to 12 bytes.
            List<TagData> tids = Read(ReadType.单次, MemoryBank.TID, 2);
            Assert.Equal(new[] { Epc1 + "=" + Tid1, Epc2 + "=" + Tid2 }, tids.Select(t => t.EPC + "=" + t.OtherTagData).OrderBy(s => s));

            List<TagData> user = Read(ReadType.单次, MemoryBank.USER, 2, 3);
            Assert.Contains(user, t => t.EPC == Epc1 && t.OtherTagData.StartsWith("111122223333"));

            // Access password (type 0: reserved words 2-3); a tag with a non-zero password reads
            // its own without one, and a wrong password gives no data.
            List<TagData> pwd = Read(ReadType.单次, MemoryBank.RESERVED, 2);
            Assert.Equal(new[] { Epc1 + "=00000000", Epc2 + "=12345678" }, pwd.Select(t => t.EPC + "=" + t.OtherTagData).OrderBy(s => s));
            lock (Tags)
                Tags.Clear();
            Assert.True(Reader.ReadTagPwdDataOnece(1, "12345678"));
            Assert.Equal(new[] { Epc1 + "=", Epc2 + "=87654321" }, Seen().Select(t => t.EPC + "=" + t.OtherTagData).OrderBy(s => s));

            lock (Tags)
                Tags.Clear();
            Assert.True(Reader.ReadTagDataOnece(MemoryBank.USER, 2, NoPwd));
            Assert.Contains(Seen(), t => t.EPC == Epc2 && t.OtherTagData == "AAAABBBB");

            // Looped over two antennas: the Reader switches descriptor 0 between them.
            Assert.True(Reader.SetAntennaAndParm(1, 30, 20, 100, true, out err));
            Assert.True(Reader.SetAntennaAndParm(2, 30, 20, 100, true, out err));
            List<TagData> looped = Read(ReadType.循环, MemoryBank.TID, 12);
            Assert.Contains(looped, t => t.ChannelIndex_Antenna == 2 && t.EPC == Epc3 && t.OtherTagData == Tid3);
            Assert.Contains(looped, t => t.ChannelIndex_Antenna == 1 && t.OtherTagData == Tid1);
            Assert.Contains(Read(ReadType.循环, MemoryBank.USER, 12, 2), t => t.EPC == Epc3 && t.OtherTagData == "0102030A");
            Assert.Contains(Read(ReadType.循环, MemoryBank.RESERVED, 12), t => t.EPC == Epc2 && t.OtherTagData == "12345678");

            // CheckIsHaveTagData closes the link; the next call reconnects to the same state.
            Assert.True(Reader.CheckIsHaveTagData());
            Assert.Contains("2:" + Epc3, Inventory());
        }

        [Fact]
        public void WriteEpcAndUserOnMatchedTag()
        {
            string err;
            const string newEpc = "AABBCCDD0011223344556677";
            Assert.True(Reader.WriteTagData(1, MemoryBank.EPC, Epc1, newEpc, MaskMatch.REGULAR, NoPwd, out err), err);
            Assert.Equal(new[] { "1:" + newEpc, "1:" + Epc2 }, Inventory());

            Assert.True(Reader.WriteTagData(1, MemoryBank.USER, newEpc, "CAFE0001", MaskMatch.REGULAR, NoPwd, out err), err);
            List<TagData> user = Read(ReadType.单次, MemoryBank.USER, 2, 4);
            Assert.Contains(user, t => t.EPC == newEpc && t.OtherTagData == "CAFE000133334444");
            Assert.Contains(user, t => t.EPC == Epc2 && t.OtherTagData == "AAAABBBBCCCCDDDD");

            // INVERSE selects the tags that do not match: here the other tag on antenna 1.
            Assert.True(Reader.WriteTagData(1, MemoryBank.USER, newEpc, "0BAD", MaskMatch.INVERSE, "12345678", out err), err);
            Assert.Contains(Read(ReadType.单次, MemoryBank.USER, 2, 2), t => t.EPC == Epc2 && t.OtherTagData == "0BADBBBB");

            // The write left the match off; turning it on applies the last mask, and turning it
            // off, even twice, sees every tag again.
            Assert.True(Reader.setPostSingulationEnable(true));
            Assert.Equal(new[] { "1:" + Epc2 }, Inventory());
            for (int i = 0; i < 2; i++)
            {
                Assert.True(Reader.setPostSingulationEnable(false));
                Assert.Equal(new[] { "1:" + newEpc, "1:" + Epc2 }, Inventory());
            }
        }

        [Fact]
        public void WrongAccessPasswordChangesNothing()
        {
            string err;
            // Tag 2's access password is 12345678.
            Assert.False(Reader.WriteTagPwdData(1, Epc2, 0, "11223344", MaskMatch.REGULAR, NoPwd, out err));
            Assert.Equal("0004", err);
            Assert.False(Reader.WriteTagData(1, MemoryBank.EPC, Epc2, "000000000000000000000002", MaskMatch.REGULAR, "99999999", out err));
            Assert.Contains("1:" + Epc2, Inventory());

            Assert.True(Reader.WriteTagPwdData(1, Epc2, 0, "11223344", MaskMatch.REGULAR, "12345678", out err), err);
            Assert.True(Reader.WriteTagPwdData(1, Epc2, 1, "0000BEEF", MaskMatch.REGULAR, "11223344", out err), err);
            List<TagData> pwd = Read(ReadType.单次, MemoryBank.RESERVED, 2, pwd: "11223344", pwdType: 1);
            Assert.Equal("0000BEEF", pwd.Single(t => t.EPC == Epc2).OtherTagData);
        }

        [Fact]
        public void LockTagData()
        {
            string err;
            Assert.True(Reader.SetAntennaEnable(1, 30, out err));
            var userLocked = new Dictionary<LockType, int> { { LockType.USERBANK, (int)MemeryBankAccPermissions.ALWAYS_NOT_WRITEABLE } };
            Assert.False(Reader.LockTagData(Epc2, MaskMatch.REGULAR, NoPwd, userLocked, out err));
            Assert.Contains("0004", Errors);
            Assert.True(Reader.LockTagData(Epc1, MaskMatch.REGULAR, NoPwd, userLocked, out err), err);

            // The permanently locked bank refuses writes and keeps its data, and stays locked.
            Assert.False(Reader.WriteTagData(1, MemoryBank.USER, Epc1, "9999", MaskMatch.REGULAR, NoPwd, out err));
            Assert.Contains(Read(ReadType.单次, MemoryBank.USER, 2, 2), t => t.EPC == Epc1 && t.OtherTagData == "11112222");
            var unlock = new Dictionary<LockType, int> { { LockType.USERBANK, (int)MemeryBankAccPermissions.WRITEABLE } };
            Assert.False(Reader.LockTagData(Epc1, MaskMatch.REGULAR, NoPwd, unlock, out err));
            // The other bank and the other tag are still writable.
            Assert.True(Reader.WriteTagData(1, MemoryBank.USER, Epc2, "7777", MaskMatch.REGULAR, "12345678", out err), err);
        }

        [Fact]
        public void KillTagData()
        {
            string err;
            Assert.True(Reader.SetAntennaEnable(2, 30, out err));
            Assert.False(Reader.KillTagData(Epc3, MaskMatch.REGULAR, NoPwd, "00001111", out err));
            Assert.Equal("0004", err);
            Assert.True(Reader.KillTagData(Epc3, MaskMatch.REGULAR, NoPwd, "0000ABCD", out err), err);
            Assert.Empty(Inventory());

            // Tag 1 has a zero kill password and cannot be killed.
            Assert.True(Reader.SetAntennaEnable(1, 30, out err));
            Assert.False(Reader.KillTagData(Epc1, MaskMatch.REGULAR, NoPwd, NoPwd, out err));
            Assert.Equal("0005", err);
        }

        [Fact]
        public void Antennas()
        {
            string err;
            Assert.True(Reader.SetAntennaAndParm(4, 30, 100, 100, false, out err));
            Assert.True(Reader.SetAntennaAndParm(2, 20, 250, 400, true, out err));
            Assert.True(Reader.SetAntennaAndParm(1, 25, 150, 300, true, out err));
            Assert.Equal(new[] { 2, 1 }, Reader.AntennaList);
            Assert.Equal(25, Reader.Power);
            Assert.Equal(150, Reader.DelayTime);
            Assert.Equal(new[] { "1:" + Epc1, "1:" + Epc2, "2:" + Epc3 }, Inventory());

            int value;
            Assert.True(Reader.ReadMac_HST_ANT_DESC_DWELL(out value));
            Assert.Equal(150, value);
            Assert.True(Reader.ReadMac_HST_ANT_DESC_INV_CNT(out value));
            Assert.Equal(300, value);
            Assert.True(Reader.ReadMac_HST_ANT_DESC_RFPOWER(out value));
            Assert.Equal(25, value);

            Assert.True(Reader.SetAntennaAndParm(1, 25, 150, 300, false, out err));
            Assert.Equal(new[] { 2 }, Reader.AntennaList);
            Assert.Equal(new[] { "2:" + Epc3 }, Inventory());

            // CheckAntennaEnable puts the antenna on descriptor 0 at 25 dBm.
            Assert.True(Reader.CheckAntennaEnable(4, out err), err);
            Assert.Equal("天线4检测可用", err);
            Assert.True(Reader.ReadMac_HST_ANT_DESC_RFPOWER(out value));
            Assert.Equal(25, value);
            Assert.Equal(new[] { "2:" + Epc3, "4:" + Epc4 }, Inventory());
        }

        [Fact]
        public void CallbackTcpLinkReadsRepliesAndGivesUp()
        {
            ConnTCP_Bak link = new ConnTCP_Bak("127.0.0.1:" + StandIn.Port);
            string err;
            Assert.True(link.Open(out err), err);
            // Register read of HST_ANT_DESC_RFPOWER (0x0706): 30 dBm at power-on.
            Assert.True(link.SendData(new byte[] { 0x00, 0x00, 0x06, 0x07, 0, 0, 0, 0 }, new Rfid_Packet_Mac_Rigester_HST_ANT_DESC_RFPOWER()));
            Assert.Equal(30, ((Rfid_Packet_Mac_Rigester_HST_ANT_DESC_RFPOWER)link.FrameAnalysis).iPower);

            // A tag write (0x11 to HST_CMD) that no module answers fails after the timeout.
            StandIn.Stop();
            Task<bool> write = Task.Run(() => link.SendOtherTagOperation(new byte[] { 0x01, 0x00, 0x00, 0xF0, 0x11, 0, 0, 0 }, new Rfid_Packet_18K6C_Write()));
            Assert.True(write.Wait(5000), "the write waited forever");
            Assert.False(write.Result);
            link.Close();
        }
    }
}
