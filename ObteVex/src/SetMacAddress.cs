/*
 * Builds the command that sets the MAC address. GetPacketData first brings the stored address to
 * exactly 12 characters, then converts it to bytes as the command data.
 */
namespace ObteVex
{
    /// <summary>
    /// 用户自定义指令
    /// 配置MAC地址和序列号
    /// </summary>
    class SetMacAddress : UserSendPacket
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        internal SetMacAddress(string address)
        {
            this.sMacAddress = address;
            this.SendCmd = GlobalParm.CTM_MAC_SET;
        }

        /// <summary>
        /// MAC 地址
        /// </summary>
        private string sMacAddress;

        /// <summary>
        /// 发送的字节数组
        /// </summary>
        /// <returns></returns>
        public override byte[] GetPacketData()
        {
            #region --MAC地址超过12位时取第12位之后的部分，不够12位后补0组足12位--
            // The field itself is rewritten, so later calls see the 12-character form. Example: a
            // 14-character address keeps its last two characters, so "01" is padded to
            // "010000000000". A null address throws here.
            if (this.sMacAddress.Length > 12) this.sMacAddress = this.sMacAddress.Substring(12);
            if (this.sMacAddress.Length < 12) this.sMacAddress = this.sMacAddress.PadRight(12, '0');
            #endregion

            #region --MAC要填写到自定义数据区--
            this.SendData = GlobalParm.String2ByteCode(this.sMacAddress);
            #endregion
            return base.GetPacketData();
        }
    }
}
