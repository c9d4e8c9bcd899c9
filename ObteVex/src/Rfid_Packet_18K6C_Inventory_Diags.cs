using System;
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// 数据分解
    /// </summary>
    public class Rfid_Packet_18K6C_Inventory_Diags : HostInterfaceRecvPacket
    {
        //BeginRoundFrame
        //Header（16B）：Preamble（1B）：1；Tried Read Bytes（1B）：0；Write Bytes（2B）：0
        //Length（2B）：2；Offset（2B）：0；TagCont（2B）: 0; RF Antenna Port Number（1B）: 0；Protocol（1B）：2
        //Frame Payload（16B）：MS Ctr（2B）；Sing Param（2B）；Inv Round（2B）；Num Slots（2B）；
        //Prot Parms（2B）；Rd Cntr（4B）：0；RFU（2B）










        private ushort _Prot_Parms;




        /// <summary>
        /// 16b
        /// Prot_Specific Parameter
        /// MSB Half:Q(0~15);LSB Half:Q-Adjust (-8~7)
        /// </summary>
        public ushort Prot_Parms
        {
            get { return _Prot_Parms; }
            set { _Prot_Parms = value; }
        }




        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_18K6C_Inventory_Diags()
        { }

        /// <summary>
        /// 帧分析
        /// </summary>
        /// <param name="vData">帧数据</param>
        /// <returns>是否成功</returns>
        public override bool FrameAnalysis(byte[] vData)
        {
            // There is no length or header check here, and the result is always true.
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
            // Only the first 16-bit field of the body is read. The later payload fields listed
            // above are not decoded.
            Prot_Parms = bytebuffer.GetUShort2_S();


        }


    }
}
