using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// 数据分解
    /// </summary>
    class Rfid_Packet_Antenna_End : HostInterfaceRecvPacket
    {
        //BeginRoundFrame
        //Header（16B）：Preamble（1B）：1；Tried Read Bytes（1B）：0；Write Bytes（2B）：0
        //Length（2B）：2；Offset（2B）：0；TagCont（2B）: 0; RF Antenna Port Number（1B）: 0；Protocol（1B）：2
        //Frame Payload（16B）：MS Ctr（2B）；Sing Param（2B）；Inv Round（2B）；Num Slots（2B）；










        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_Antenna_End()
        { }

        /// <summary>
        /// 帧分析
        /// </summary>
        /// <param name="vData">帧数据</param>
        /// <returns>是否成功</returns>
        public override bool FrameAnalysis(byte[] vData)
        {

            // This packet carries no fields; parsing only runs the shared header handling, and the
            // result is always true.
            ParsePacket(vData);
            return true;
        }

        /// <summary>
        /// 解析body
        /// </summary>
        /// <param name="data">body数据</param>
        protected override void ParseBody(byte[] data)
        {

        }


    }
}
