namespace ObteVex
{
    /// <summary>
    /// 读取转换板波特率
    /// </summary>
    internal class ReadBaudRate : UserSendPacket
    {
        internal ReadBaudRate()
        {
            SendCmd = GlobalParm.CTM_BUD_GET;
        }

        public override byte[] GetPacketData()
        {
            // A read carries a single zero data byte.
            SendData = new byte[1] { 0x00 };
            return base.GetPacketData();
        }
    }
}
