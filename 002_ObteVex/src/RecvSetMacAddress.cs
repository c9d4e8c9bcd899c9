namespace ObteVex
{
    /// <summary>
    /// 设置读写器MAC地址的应答
    /// </summary>
    internal class RecvSetMacAddress : UserRecvPacket
    {
        public string ErrCode = "";

        internal RecvSetMacAddress()
        {
        }

        protected override void ParseBody(byte[] data)
        {
            // Zero in the first byte means success; any other value is the error code.
            IsReadSuc = (data[0] == 0);
            ErrCode = string.Format("{0:X2}", data[0]);
            base.ParseBody(data);
        }
    }
}
