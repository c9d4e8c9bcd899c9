using System;

namespace ObteVex
{
    /// <summary>
    /// 读取/设置读写器版本的应答
    /// </summary>
    internal class RecvReaderVer : UserRecvPacket
    {
        public string ErrCode = "";
        public string sReaderVer = "";

        internal RecvReaderVer()
        {
        }

        protected override void ParseBody(Byte[] data)
        {
            // The version is the data bytes as hex, the form SetReaderVer sends it in.
            if ((bCmd & 0xC0) == 0x80)
            {
                this.IsReadSuc = true;
                this.sReaderVer = BitConverter.ToString(data).Replace("-", "");
            }
            else if ((bCmd & 0xC0) == 0xC0)
            {
                this.ErrCode = string.Format("{0:X2}", data[0]);
            }
            base.ParseBody(data);
        }
    }
}
