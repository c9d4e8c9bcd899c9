using System;

namespace ObteVex
{
    /// <summary>
    /// Reply to the OEM read command (HST_CMD 0x03): command-begin, an OEM read packet (type
    /// RFID_PACKET_TYPE_OEMCFG_READ, then the OEM address and its 32-bit value, little-endian)
    /// and command-end with the status in bytes 12-13.
    /// </summary>
    public class Rfid_Packet_Oem_Read_0x03 : HostInterfaceRecvPacket
    {
        private string m_ReadData;
        /// <summary>
        /// The value read, as 8 hex digits.
        /// </summary>
        public string ReadData
        {
            set { m_ReadData = value; }
            get { return m_ReadData; }
        }

        private string m_ErrCode;
        public string ErrCode
        {
            set { m_ErrCode = value; }
            get { return m_ErrCode; }
        }

        private bool m_IsReadSuccess;
        public bool IsReadSuccess
        {
            set { m_IsReadSuccess = value; }
            get { return m_IsReadSuccess; }
        }

        public override bool FrameAnalysis(byte[] vData)
        {
            if (vData.Length != 48)
                return false;
            if (vData[0] != 0x01 || vData[2] != 0x00 || vData[3] != 0x00 || vData[4] != 0x02)
                return false;
            ushort packetType = (ushort)(vData[18] | (vData[19] << 8));
            if (vData[16] != 0x01 || packetType != (ushort)RfidPacketType.RFID_PACKET_TYPE_OEMCFG_READ)
                return false;
            if (vData[32] != 0x01 || vData[34] != 0x01 || vData[35] != 0x00 || vData[36] != 0x02)
                return false;
            byte[] body = new byte[32];
            Array.Copy(vData, 16, body, 0, 32);
            ParsePacket(body);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            ByteBuffer bytebuffer = new ByteBuffer(data);
            ushort status = (ushort)(bytebuffer.Get(28) | (bytebuffer.Get(29) << 8));
            if (status != 0)
                this.ErrCode = status.ToString("X4");
            this.IsReadSuccess = status == 0;
            bytebuffer.GetInt();
            bytebuffer.GetInt();
            bytebuffer.GetInt_S();
            this.ReadData = bytebuffer.GetInt_S().ToString("X8");
        }
    }
}
