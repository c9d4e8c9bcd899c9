/*
 * Finds the reply carrying the MAC_ERROR register value inside data that may also hold other
 * bytes, and keeps the value as a string. FrameAnalysis locates a 00 00 05 00 byte run through
 * CheckBytesDataValue. It copies the 8 bytes that begin two bytes before the 0x05 and passes them
 * to ParsePacket. ParseBody then skips the first four bytes and reads the value.
 */
using System;
using static ObteVex.LogFile;

namespace ObteVex
{
    /// <summary>
    /// MAC寄存器，MAC_ERROR 地址0005
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_MAC_ERROR_0x0005 : HostInterfaceRecvPacketNoBasicData
    {
        /// <summary>
        /// 错误码
        /// </summary>
        private string macError;
        /// <summary>
        /// 错误码
        /// </summary>
        public string strMacError
        {
            get { return macError; }
            set
            {
                macError = value;
            }
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_Mac_Rigester_MAC_ERROR_0x0005()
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
            int idx;
            //未找到开头则退出
	        idx = Array.IndexOf(vData, (byte)0x05);
            if (idx == -1) return false;

            // Rejecting a first 0x05 below index 2 keeps pos-2 in the helper non-negative, since
            // every later candidate lies further right.
            if(idx<2)//注意idx-2会小于0抛异常
                return false;

            //找到"0008 0005 0500"
            if (!CheckBytesDataValue(vData,out idx)) return false;

            //0500
            //从头部开始copy
            byte[] buf = new byte[8];
	        // Example: for 00 00 05 00 AA BB CC DD the match is at index 2, so bytes 0 to 7 are
	        // copied. The helper has already required pos+6 bytes, so the copy stays in range.
	        Array.Copy(vData, idx-2 , buf, 0, 8);

            //解析数据
            ParsePacket(buf);
            return true;
        }
        /// <summary>
        /// 通过洗牌查找"数据长度(0008) + 地址(0005) + 写读(0500)"字节组，用于兼容通用网络串口数据混杂问题
        /// </summary>
        /// <param name="sData">要查找的源字符串</param>
        /// <param name="start">开始查找位置</param>
        /// <returns></returns>
        private bool CheckBytesDataValue(byte[] sData, out int start) 
        {
            int pos = 0;
            start = 0;
            while (pos != -1)
            {
                pos = Array.IndexOf(sData, (byte)0x05, start);
                if (pos == -1) return false;
                // A 0x05 too close to the end stops the search with false, because the 8-byte copy
                // needs bytes up to pos+5.
                if (sData.Length < pos + 6) return false;
                if (sData[pos - 2] == 0x00
                    && sData[pos - 1] == 0x00
                    && sData[pos] == 0x05
                    && sData[pos + 1] == 0x00)
                {
                    //找到合适的位置，退出
                    start = pos;
                    return true;
                }
                else
                {
                    // A failed candidate moves the search one byte past it, so each 0x05 is tried
                    // once.
                    start = pos + 1;
                }
            }
            return false;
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
            // These two reads and the next two skip the four leading bytes, leaving the register
            // value for GetString2_S.
            db.Get();
            //寄存器地址
            db.Get();
            db.Get();

            //找到mac寄存器的值，寄存器已找到需要数据返回
            this.strMacError = db.GetString2_S();
            return;
        }
    }
}
