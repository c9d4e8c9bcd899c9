namespace ObteVex
{
    /// <summary>
    /// 设置读写器IP地址
    /// </summary>
    internal class SetIpAddress : UserSendPacket
    {
        private string sIpAddress;

        internal SetIpAddress(string ipAddress)
        {
            sIpAddress = ipAddress;
            SendCmd = GlobalParm.CTM_IP_SET;
        }

        /// <summary>
        /// Four bytes, in the order RecvIpAddress reads them back: "192.168.1.116" gives C0 A8 01 74.
        /// </summary>
        public override byte[] GetPacketData()
        {
            SendData = GlobalParm.intTo4Bytes((int)GlobalParm.IPToUint(sIpAddress));
            return base.GetPacketData();
        }
    }
}
