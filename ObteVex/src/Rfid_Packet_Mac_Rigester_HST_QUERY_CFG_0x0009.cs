/*
 * Accepts any eight-byte reply, skips one int-sized read, and unpacks three small bit fields from
 * the next two configuration bytes into iTarget, iSession and iSel.
 */
using System;

namespace ObteVex
{
    public class Rfid_Packet_Mac_Rigester_HST_QUERY_CFG_0x0009 : HostInterfaceRecvPacketNoBasicData
    {
        private int _iTarget;

        public int iTarget
        {
            get { return _iTarget; }
            set { _iTarget = value; }
        }

        private int _iSession;

        public int iSession
        {
            get { return _iSession; }
            set { _iSession = value; }
        }

        private int _iSel;

        public int iSel
        {
            get { return _iSel; }
            set { _iSel = value; }
        }

        public Rfid_Packet_Mac_Rigester_HST_QUERY_CFG_0x0009()
        {
        }

        public override bool FrameAnalysis(byte[] vData)
        {
            if (vData.Length != 8) return false;
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            System.ByteBuffer Buffer = new System.ByteBuffer(data);

            Buffer.GetInt();
            byte cfgByte1 = Buffer.Get();
            byte cfgByte2 = Buffer.Get();

            // Padding to eight binary digits puts the most significant bit at index 0, so s1[3] is
            // bit 4 of cfgByte1 and s1[1], s1[2] are bits 6 and 5.
            string s1 = Convert.ToString(cfgByte1, 2).PadLeft(8, '0');
            string s2 = Convert.ToString(cfgByte2, 2).PadLeft(8, '0');

            iTarget = Convert.ToByte(s1[3].ToString());
            iSession = Convert.ToByte(s1[1].ToString() + s1[2].ToString(), 2);
            // iSel joins bit 0 of cfgByte2 as its high bit with bit 7 of cfgByte1 as its low bit;
            // for example cfgByte1 0xB0 and cfgByte2 0x01 give iTarget 1, iSession 1 and iSel 3.
            iSel = Convert.ToByte(s2[7].ToString() + s1[0].ToString(), 2);
        }
		
    }
}
