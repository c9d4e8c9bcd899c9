namespace ObteVex
{
    /// <summary>
    /// 用户自定义指令
    /// 读取MAC地址
    /// </summary>
    class ReadMacAddress : UserSendPacket
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        internal ReadMacAddress()
        {
            this.SendCmd = GlobalParm.CTM_MAC_GET;
        }

        /// <summary>
        /// 发送的字节数组
        /// </summary>
        /// <returns></returns>
        public override byte[] GetPacketData()
        {
            // The read command still sends a one-byte, zero-valued data area.
            this.SendData = new byte[1];
            return base.GetPacketData();
        }
    }
}
