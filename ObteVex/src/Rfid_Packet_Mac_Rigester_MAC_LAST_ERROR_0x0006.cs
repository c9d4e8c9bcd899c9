/*
 * Recognizes the 8-byte reply carrying the MAC_LAST_ERROR register value and keeps it as a string.
 * FrameAnalysis accepts the frame only on exact length and two marker bytes, then passes it whole
 * to ParsePacket. ParseBody skips four bytes and reads the value.
 */
using System;
using static ObteVex.LogFile;

namespace ObteVex
{
    /// <summary>
    /// MAC寄存器，MAC_LAST_ERROR 地址0006
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_MAC_LAST_ERROR_0x0006 : HostInterfaceRecvPacketNoBasicData
    {
        /// <summary>
        /// 错误码
        /// </summary>
        private string macLastError;
        /// <summary>
        /// 错误码
        /// </summary>
        public string strMacLastError
        {
            get { return macLastError; }
            set
            {
                macLastError = value;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_Mac_Rigester_MAC_LAST_ERROR_0x0006()
        {

        }

        /// <summary>
        /// 帧解析（帧长太短返回假，入口已加长度检查）
        /// 
        /// 这个用于判断该包是否属于本类处理的包
        /// （返回假可能是包不属于该包类而不是包不合法）
        /// </summary>
        /// <param name="vData">帧数据</param>
        public override bool FrameAnalysis(byte[] vData)
        {
            // Only bytes 0 and 2 are checked. Bytes 1 and 3 may hold anything, so 00 xx 06 xx
            // followed by four value bytes is accepted.
            if (vData.Length != 8) return false;
            //确保要有PROTOCOL_MAC_SHORT_REGISTER
            if (vData[0] != 0x00) return false;
            //确保有MAC_LAST_ERROR
            if (vData[2] != 0x06) return false;

            //解析数据
            ParsePacket(vData);
            return true;
            
        }
        /// <summary>
        /// 包解析
        /// </summary>
        /// <param name="data">通过基本解析得到的纯净数据</param>
        protected override void ParseBody(Byte[] data)
        {
            ByteBuffer db = new ByteBuffer(data);
            //长度
            db.Get();
            // These reads skip the four leading bytes so that GetString2_S starts at the register
            // value.
            db.Get();
            //寄存器地址
            db.Get();
            db.Get();

            //找到mac寄存器的值，寄存器已找到需要数据返回
            this.strMacLastError = db.GetString2_S();
            return;
        }
    }
}
