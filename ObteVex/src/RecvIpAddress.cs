/*
 * Parses the reader's reply to an IP address query.
 */
using System;

namespace ObteVex
{
    //recv byte data，return  解析接收到的数据    
    /// <summary>
    /// 读取读写器IP地址
    /// </summary>
    internal class RecvIpAddress : UserRecvPacket
    {
        public string ErrCode = "";
        public string sIpAddress = "";
        internal RecvIpAddress()
        {

        }
        /// <summary>
        /// 解析接收包数据域数据
        /// </summary>
        /// <param name="data"></param>
        protected override void ParseBody(Byte[] data)
        {
            // The top two bits of bCmd mark the reply: 10 is success, giving dotted decimal from
            // the first four data bytes; 11 is an error, with the first byte as hex; any other
            // value sets neither.
            if ((bCmd & 0xC0) == 0x80)//正确帧
            {
                this.IsReadSuc = true;
                this.sIpAddress = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", data[0], data[1], data[2], data[3]);
            }
            else if ((bCmd & 0xC0) == 0xC0)//错误帧
            {
                this.ErrCode = string.Format("{0:X2}", data[0]);
            }
            base.ParseBody(data);
        }
    }
}
