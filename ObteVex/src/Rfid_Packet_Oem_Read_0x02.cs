using System;

namespace ObteVex
{
    /// <summary>
    /// Reply to the OEM write command (HST_CMD 0x02): a 16-byte command-begin packet and a
    /// 16-byte command-end packet whose bytes 12-13 hold the status, little-endian.
    /// </summary>
    public class Rfid_Packet_Oem_Read_0x02 : HostInterfaceRecvPacket
    {
        private bool m_IsWriteSuccess;
        public bool IsWriteSuccess
        {
            set { m_IsWriteSuccess = value; }
            get { return m_IsWriteSuccess; }
        }

        private string m_ErrCode;
        public string ErrCode
        {
            set { m_ErrCode = value; }
            get { return m_ErrCode; }
        }

        public override bool FrameAnalysis(byte[] vData)
        {
            if (vData.Length != 32)
                return false;
            if (vData[0] != 0x01 || vData[2] != 0x00 || vData[3] != 0x00 || vData[4] != 0x02)
                return false;
            if (vData[16] != 0x01 || vData[18] != 0x01 || vData[19] != 0x00 || vData[20] != 0x02)
                return false;
            // Only the command-end packet is passed on, so ParseBody's indices 12 and 13 are bytes
            // 28 and 29 of the reply.
            byte[] end = new byte[16];
            Array.Copy(vData, 16, end, 0, 16);
            ParsePacket(end);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            ByteBuffer bytebuffer = new ByteBuffer(data);
            // Little-endian: byte 12 = 0x03 and byte 13 = 0x01 give status 0x0103 and ErrCode
            // "0103".
            ushort status = (ushort)(bytebuffer.Get(12) | (bytebuffer.Get(13) << 8));
            if (status != 0)
                this.ErrCode = status.ToString("X4");
            this.IsWriteSuccess = status == 0;
        }
    }
}
