namespace ObteVex
{
    /// <summary>
    /// 读取读写器端口
    /// </summary>
    internal class ReadIpPort : UserSendPacket
    {
        internal ReadIpPort()
        {
            SendCmd = GlobalParm.CTM_PORT_GET;
        }

        public override byte[] GetPacketData()
        {
            // A read carries a single zero data byte.
            SendData = new byte[1] { 0x00 };
            return base.GetPacketData();
        }
    }
}
