namespace ObteVex
{
    /// <summary>
    /// Reply to a read of HST_INV_ALG_PARM_0: startQ in bits 0-3, maxQ in 4-7, minQ in 8-11 and
    /// tmult in 12-19.
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_0_0x0309 : HostInterfaceRecvPacketNoBasicData
    {
        public int iStartQ;
        public int iMaxQ;
        public int iMinQ;
        public int iTmult;

        public override bool FrameAnalysis(byte[] vData)
        {
            //寄存器  Len Addr Value
            if (vData.Length != 8)
                return false;
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            System.ByteBuffer byBuffer = new System.ByteBuffer(data);
            byBuffer.GetInt();
            byte b0 = byBuffer.Get();
            byte b1 = byBuffer.Get();
            byte b2 = byBuffer.Get();
            iStartQ = b0 & 0x0F;
            iMaxQ = b0 >> 4;
            iMinQ = b1 & 0x0F;
            iTmult = ((b2 & 0x0F) << 4) | (b1 >> 4);
        }
    }
}
