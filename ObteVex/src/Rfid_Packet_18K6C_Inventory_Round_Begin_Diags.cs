using System;
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// 数据分解
    /// </summary>
    public class Rfid_Packet_18K6C_Inventory_Round_Begin_Diags : HostInterfaceRecvPacket
    {
        //BeginRoundFrame
        //Header（16B）：Preamble（1B）：1；Tried Read Bytes（1B）：0；Write Bytes（2B）：0
        //Length（2B）：2；Offset（2B）：0；TagCont（2B）: 0; RF Antenna Port Number（1B）: 0；Protocol（1B）：2
        //Frame Payload（16B）：MS Ctr（2B）；Sing Param（2B）；Inv Round（2B）；Num Slots（2B）；
        //Prot Parms（2B）；Rd Cntr（4B）：0；RFU（2B）










        private ushort _Ms_Ctr;




        /// <summary>
        /// 16b
        /// </summary>
        public ushort Ms_Ctr
        {
            get { return _Ms_Ctr; }
            set { _Ms_Ctr = value; }
        }


        private ushort _Sing_Params;


        /// <summary>
        /// 16b
        /// </summary>
        public ushort Sing_Params
        {
            get { return _Sing_Params; }
            set { _Sing_Params = value; }
        }



        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_18K6C_Inventory_Round_Begin_Diags()
        { }

        /// <summary>
        /// 帧分析
        /// </summary>
        /// <param name="vData">帧数据</param>
        /// <returns>是否成功</returns>
        public override bool FrameAnalysis(byte[] vData)
        {

            // There is no length or header check, so any frame is accepted and the result is
            // always true.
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
            // These reads run in sequence from the start of the body, so Ms_Ctr must come before
            // Sing_Params. Inv Round, Num Slots and later fields are left unread.
            Ms_Ctr = bytebuffer.GetUShort2_S();
            Sing_Params = bytebuffer.GetUShort2_S();


        }


    }
}
