/*
 * Reads a one-flag reply. FrameAnalysis accepts only 8 bytes starting 0x40, 0x03. ParseBody sets
 * isStopedSuccess to true only when the byte read by ByteBuffer.Get(6) is 0xBF; any other value
 * sets it to false.
 */
using System;
using ObteVex;
namespace ObteVex
{
    public class Rfid_Packet_Uart_Command_Control_0x4003 : HostInterfaceRecvPacket
    {
        private bool _isStopedSuccess;


        public bool isStopedSuccess
        {
            get { return _isStopedSuccess; }
            set { _isStopedSuccess = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_Uart_Command_Control_0x4003()
        { }

        /// <summary>
        /// 帧分析
        /// </summary>
        /// <param name="vData">帧数据</param>
        /// <returns>是否成功</returns>
        public override bool FrameAnalysis(byte[] vData)
        {
            if (vData.Length != 8)
                return false;
            if (vData[0]!=0x40 || vData[1] != 0x03)
                return false; 

          

            ParsePacket(vData);
            return true;
        }

        /// <summary>
        /// 解析body
        /// </summary>
        /// <param name="data">body数据</param>
        protected override void ParseBody(byte[] data)
        {
            ByteBuffer bytebuffer = new ByteBuffer(data);
            this.isStopedSuccess = bytebuffer.Get(6) == 0xbf;
        }

    }
}
