namespace ObteVex
{
    /// <summary>
    /// Reply to a read of one register: 00 00, the register address and its 32-bit value, both
    /// little-endian. Only a reply for this parser's own address is accepted.
    /// </summary>
    public abstract class Rfid_Packet_Mac_Rigester_Value : HostInterfaceRecvPacketNoBasicData
    {
        private byte[] registerAddress;

        protected int RegisterValue;

        protected Rfid_Packet_Mac_Rigester_Value(byte[] address)
        {
            registerAddress = address;
        }

        public override bool FrameAnalysis(byte[] vData)
        {
            //寄存器  00 00 Addr Value
            if (vData.Length != 8) return false;
            if (vData[0] != 0x00 || vData[2] != registerAddress[0] || vData[3] != registerAddress[1])
                return false;
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            System.ByteBuffer Buffer = new System.ByteBuffer(data);
            Buffer.GetInt();
            RegisterValue = Buffer.GetInt_S();
        }
    }
}
