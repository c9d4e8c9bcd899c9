/*
 * Decodes an 8-byte register reply; any other length is rejected. The try count is the first byte
 * after the leading int, so [0409 0000 aa000000] gives iTryCount 0xAA, which is 170. The other
 * three value bytes are ignored.
 */
namespace ObteVex
{
    public class Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_1_0x0409 : HostInterfaceRecvPacketNoBasicData
    {
        private int iTryCount_;

        public int iTryCount
        {
            get { return iTryCount_; }
            set { iTryCount_ = value; }
        }


        public Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_1_0x0409()
        {

        }
        public override bool FrameAnalysis(byte[] vData)
        {
            if (vData.Length != 8)
                return false;
            //寄存器  Len Addr Value    [0409 0000 aa000000]
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            System.ByteBuffer byBuffer = new System.ByteBuffer(data);
            byBuffer.GetInt();
            iTryCount = byBuffer.Get();
        }


    }
}
