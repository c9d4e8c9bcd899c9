/*
 * Parses a one-byte status reply, in which 0x00 means success.
 */
using System;

namespace ObteVex
{
    /// <summary>
    /// 设置读写器参数
    /// </summary>
    internal class RecvSetLightStatus : UserRecvPacket
    {
         
        /// <summary>
        /// 错误码
        /// </summary>
        public string ErrCode = "";

         

        internal RecvSetLightStatus()
        {

        }
        /// <summary>
        /// 解析接收包数据域数据
        /// </summary>
        /// <param name="data"></param>
        protected override void ParseBody(Byte[] data)
        {
            IsReadSuc = data[0]==0x00 ?true:false;
            // ErrCode is set on success too, as "00".
            ErrCode =string.Format("{0:X2}", data[0]);
            base.ParseBody(data);
        }
    }
}
