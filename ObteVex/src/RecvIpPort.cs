/*
 * Parses a reply by the top two bits of bCmd. Bits 10 mean success, and the port is read
 * big-endian from the first two bytes, so {0x1F, 0x90} gives "8080"; bits 11 store the first byte
 * as a hex error code.
 */
namespace ObteVex
{
    class RecvIpPort : UserRecvPacket
    {

        public string strIpPort = "";
        public string ErrCode = "";

        internal RecvIpPort()
        { }

        protected override void ParseBody(byte[] data)
        {
            if ((bCmd & 0xC0) == 0x80)
            {
                IsReadSuc = true;
                strIpPort= (data[0]<<8|data[1]).ToString();
            }
            else if ((bCmd & 0xC0) == 0xC0)
            {
                ErrCode = string.Format("{0:X2}", data[0]);
            }
            base.ParseBody(data);
        }
    }
}
