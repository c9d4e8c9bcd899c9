namespace ObteVex
{
    /// <summary>
    /// 读取读写器IP地址
    /// </summary>
    internal class ReadIpAddress : UserSendPacket
    {
        internal ReadIpAddress()
        {
            SendCmd = GlobalParm.CTM_IP_GET;
        }

        public override byte[] GetPacketData()
        {
            // A read carries a single zero data byte.
            SendData = new byte[1] { 0x00 };
            return base.GetPacketData();
        }
    }
}
