/*
 * Parses a reader's baud-rate reply. When the top two bits of bCmd are 10, it marks the reply as
 * successful and reads the rate as an int from the body. When they are 11, it stores the first
 * body byte as a two-digit hex error code.
 */
namespace ObteVex
{
    internal class RecvBaudRate : UserRecvPacket
    {
        public int iBaudRate = 0;
        public string ErrCode = "";
        internal RecvBaudRate()
        {

        }
        //接收数据 01000100000C00000080000000
        protected override void ParseBody(byte[] data)
        {
            //获取数据
            if ((this.bCmd & 0xC0) == 0x80)
            {
                IsReadSuc = true;
                System.ByteBuffer byteBuffer = new System.ByteBuffer(data);
                this.iBaudRate = byteBuffer.GetInt();
            }
            else if ((this.bCmd & 0xC0) == 0xC0)
            {
                ErrCode = string.Format("{0:X2}", data[0]);
            }

            base.ParseBody(data);
        }
    }

}
