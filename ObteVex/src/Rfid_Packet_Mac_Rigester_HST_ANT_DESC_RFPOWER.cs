/*
 * Accepts an eight-byte register reply only if fixed marker bytes match, and extracts a power
 * value scaled down by ten.
 */
using System;

namespace ObteVex
{
    /// <summary>
    /// ANT DESC 寄存器回复报文
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_ANT_DESC_RFPOWER : HostInterfaceRecvPacketNoBasicData
    {
        private int _iPower;

        public int iPower
        {
            get { return _iPower; }
            set { _iPower = value; }
        }

        public Rfid_Packet_Mac_Rigester_HST_ANT_DESC_RFPOWER()
        {
        }

        public override bool FrameAnalysis(byte[] vData)
        {
            // Rejected before parsing: any other length, or bytes other than 0x00, 0x06, 0x07 at
            // indexes 0, 2 and 3.
            if (vData.Length != 8) return false;
            if (vData[0] != 0x00 || vData[2] != 0x06 || vData[3] != 0x07)
                return false;
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            System.ByteBuffer Buffer = new System.ByteBuffer(data);

            //获取功率
            Buffer.Get();
            Buffer.Get();
            Buffer.Get();
            Buffer.Get();

            // After four skipped bytes, integer division truncates: a raw 305 gives iPower 30.
            iPower = Buffer.GetInt_S()/10;
        }
    }
}
