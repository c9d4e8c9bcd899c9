namespace ObteVex
{
    /// <summary>
    /// 设置读写器端口
    /// </summary>
    internal class SetIpPort : UserSendPacket
    {
        private string sIpPort;

        internal SetIpPort(string ipPort)
        {
            sIpPort = ipPort;
            SendCmd = GlobalParm.CTM_PORT_SET;
        }

        /// <summary>
        /// The port in two bytes, high byte first, as RecvIpPort reads it back.
        /// </summary>
        public override byte[] GetPacketData()
        {
            int port = int.Parse(sIpPort);
            SendData = new byte[] { (byte)(port >> 8), (byte)port };
            return base.GetPacketData();
        }
    }
}
