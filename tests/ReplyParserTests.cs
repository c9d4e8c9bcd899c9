using System;
using Xunit;

namespace ObteVex.Tests
{
    /// <summary>
    /// Replies as the module and the converter board send them, handed to the Reader's parsers.
    /// </summary>
    public class ReplyParserTests
    {
        const string Epc = "E2806894000050123456A0B3";

        // Command begin, the tag's inventory packet, a tag-access packet with access error FFFF
        // (PROT_ACCESS_ERROR_FAIL), and command end.
        const string AccessFailed = "0100000002000000" + "1100000000000000"
            + "0100050007000000" + "000000000000000000000000" + "3000" + Epc + "ABCD"
            + "0101060003000000" + "00000000C200FFFF00000000"
            + "0100010002000000" + "00000000FFFF0000";

        static byte[] Bytes(string hex)
        {
            return HexStringHelper.HexString2Bytes(hex);
        }

        [Fact]
        public void TagReplies()
        {
            // An access error with hex letters is a failed write or kill, not an unreadable reply.
            Rfid_Packet_18K6C_Write write = new Rfid_Packet_18K6C_Write();
            Assert.True(write.FrameAnalysis(Bytes(AccessFailed)));
            Assert.False(write.bWriteSuccess);
            Assert.Equal("FFFF", write.ErrCode);

            Rfid_Packet_18K6C_Kill kill = new Rfid_Packet_18K6C_Kill { strKillData = Epc };
            Assert.True(kill.FrameAnalysis(Bytes(AccessFailed)));
            Assert.False(kill.bKillSuccess);
            Assert.Equal("FFFF", kill.ErrCode);

            // An inventory packet too short for its CRC is skipped one byte at a time.
            int start, len;
            TagData tag;
            bool isOver;
            Assert.True(ReadTagFrameAnalysis.FrameAnalysisEpcData(Bytes("0100050003000000" + "000000000000000000000000"), out start, out len, out tag, out isOver));
            Assert.Equal(1, len);
            Assert.True(string.IsNullOrEmpty(tag.EPC));
        }

        [Fact]
        public void RegisterRepliesFillEachField()
        {
            // HST_INV_CFG 0x40C1: algorithm 1, match_rep 3, auto_sel on.
            Rfid_Packet_Mac_Rigester_HST_INV_CFG cfg = new Rfid_Packet_Mac_Rigester_HST_INV_CFG();
            Assert.True(cfg.FrameAnalysis(Bytes("00000109C1400000")));
            Assert.Equal(new[] { 1, 3, 1, 0, 0 }, new[] { cfg.inv_algo, cfg.match_rep, cfg.auto_sel, cfg.disable_inv, cfg.reserved_31_16 });

            // HST_INV_EPC_MATCH_CFG 0x10181: enabled, on the EPC, 96 bits from bit 32.
            Rfid_Packet_Mac_Rigester_HST_INV_EPC_MATCH_CFG match = new Rfid_Packet_Mac_Rigester_HST_INV_EPC_MATCH_CFG();
            Assert.True(match.FrameAnalysis(Bytes("0000110981010100")));
            Assert.Equal(new[] { 96, 32, 0, 0x10181 }, new[] { match.match_length, match.match_offset, match.reserved_31_20, match.iMatchData });
        }

        [Fact]
        public void ConverterErrorAnswersToReads()
        {
            // 68, command | 0xC0, 00, length 1, error 02, checksum, 16: read baud rate, read MAC.
            foreach (string[] answer in new[] { new[] { "RecvBaudRate", "68C10001022C16" }, new[] { "RecvMacAddress", "68C70001023216" } })
            {
                RecvPacket reply = (RecvPacket)Activator.CreateInstance(typeof(Reader).Assembly.GetType("ObteVex." + answer[0]), true);
                Assert.True(reply.FrameAnalysis(Bytes(answer[1])));
                Assert.False((bool)reply.GetType().GetField("IsReadSuc").GetValue(reply));
                Assert.Equal("02", reply.GetType().GetField("ErrCode").GetValue(reply));
            }
        }
    }
}
