/*
 * Recognises a reply by its shape alone. FrameAnalysis accepts only a 32-byte frame whose header
 * has 0x01 in byte 0, 0x02 in byte 4 and zeros in bytes 2, 3, 5, 6 and 7. ParseBody reads nothing,
 * so true means only that the frame matched.
 */
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// 数据分解
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_CMD_0xf000 : HostInterfaceRecvPacket
    {
        //2510发送过去的命令，8510传回来的信息，请参照该命令

        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_Mac_Rigester_HST_CMD_0xf000()
        { }

        /// <summary>
        /// 帧分析
        /// </summary>
        /// <param name="vData">帧数据</param>
        /// <returns>是否成功</returns>
        public override bool FrameAnalysis(byte[] vData)
        {
            if (vData.Length != 32)
                return false;
            if (vData[0] != 0x01 || vData[2] != 0x00 || vData[3] != 0x00 ||
                vData[4] != 0x02 || vData[5] != 0x00 || vData[6] != 0x00 || vData[7] != 0x00)
                return false; //回显

            
            

            ParsePacket(vData);
            return true;
        }

        /// <summary>
        /// 解析body
        /// </summary>
        /// <param name="data">body数据</param>
        protected override void ParseBody(byte[] data)
        {
           //正常没有返回包
        }


    }
}
