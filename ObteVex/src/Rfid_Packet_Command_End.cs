using System;
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// 数据分解
    /// </summary>
    public class Rfid_Packet_Command_End : HostInterfaceRecvPacket
    {
        //BeginRoundFrame
        //Header（16B）：Preamble（1B）：1；Tried Read Bytes（1B）：0；Write Bytes（2B）：0
        //Length（2B）：2；Offset（2B）：0；TagCont（2B）: 0; RF Antenna Port Number（1B）: 0；Protocol（1B）：2










        private ushort _Ms_Ctr;




        /// <summary>
        /// 16b
        /// 最后一个MS计数器读数
        /// </summary>
        public ushort Ms_Ctr
        {
            get { return _Ms_Ctr; }
            set { _Ms_Ctr = value; }
        }

        private ushort _Status;


        /// <summary>
        /// 16b
        /// </summary>
        public ushort Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_Command_End()
        { }

        /// <summary>
        /// 帧分析
        /// </summary>
        /// <param name="vData">帧数据</param>
        /// <returns>是否成功</returns>
        public override bool FrameAnalysis(byte[] vData)
        {
            // There is no length or header check, and the result is always true.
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
            // The MS counter comes first and the status second. Swapping these lines swaps the
            // values.
            Ms_Ctr = bytebuffer.GetUShort2_S();
            Status = bytebuffer.GetUShort2_S();
        }


    }
}
