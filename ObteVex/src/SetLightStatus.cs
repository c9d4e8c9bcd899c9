namespace ObteVex
{
    /// <summary>
    /// 设置读写器指示灯状态
    /// </summary>
    internal class SetLightStatus : UserSendPacket
    {
        private string sStatus;

        internal SetLightStatus(string status)
        {
            sStatus = status;
            SendCmd = GlobalParm.CTM_LIGHT_SET;
        }

        /// <summary>
        /// The status is hex, one byte per two digits: "01" gives 01.
        /// </summary>
        public override byte[] GetPacketData()
        {
            if (sStatus.Length % 2 != 0)
                sStatus = "0" + sStatus;
            SendData = GlobalParm.String2ByteCode(sStatus);
            return base.GetPacketData();
        }
    }
}
