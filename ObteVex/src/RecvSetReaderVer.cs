using System;

namespace ObteVex
{
    //recv byte data，return  解析接收到的数据    
    /// <summary>
    /// 设置读写器端口波特率
    /// </summary>
    internal class RecvSetReaderVer : UserRecvPacket
    {
        /// <summary>
        /// 命令是否执行成功
        /// </summary>
        public bool bResult = false;

        /// <summary>
        /// 错误码
        /// </summary>
        public string ErrCode = "";

        private RecvSetReaderVer()
        {

        }
        /// <summary>
        /// 解析接收包数据域数据
        /// </summary>
        /// <param name="data"></param>
        protected override void ParseBody(Byte[] data)
        {
            // A status byte of 0x00 means success; any other value is kept as a two-digit hex
            // error code.
            bResult = data[0] == 0x00 ? true : false;
            ErrCode = string.Format("{0:X2}", data[0]);
            base.ParseBody(data);
        }
    }
}
