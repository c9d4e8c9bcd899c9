using System;
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// 数据分解
    /// </summary>
    public class Rfid_Packet_Inventory_Cycle_End_Diags : HostInterfaceRecvPacket
    {
        //BeginRoundFrame
        //Header（16B）：Preamble（1B）：1；Tried Read Bytes（1B）：0；Write Bytes（2B）：0
        //Length（2B）：2；Offset（2B）：0；TagCont（2B）: 0; RF Antenna Port Number（1B）: 0；Protocol（1B）：2
        //Frame Payload（16B）：MS Ctr（2B）；Sing Param（2B）；Inv Round（2B）；Num Slots（2B）；
        //Prot Parms（2B）；Rd Cntr（4B）：0；RFU（2B）






        /// <summary>
        /// Querys
        /// </summary>
        private ushort _Querys;

        private ushort _Rn16rcv;

        /// <summary>
        /// Rn16 响应超时次数
        /// </summary>
        private ushort _Rn16to;

        /// <summary>
        /// Epc相应超时次数
        /// </summary>
        private ushort _Epcto;

        /// <summary>
        /// 成功
        /// </summary>
        private ushort _Good_Reads;

        /// <summary>
        /// EPC CRC校检失败次数
        /// </summary>
        private ushort _Crc_Failures;


        public ushort Querys
        {
            get { return _Querys; }
            set { _Querys = value; }
        }

        public ushort Rn16rcv
        {
            get { return _Rn16rcv; }
            set { _Rn16rcv = value; }
        }

        public ushort Rn16to
        {
            get { return _Rn16to; }
            set { _Rn16to = value; }
        }

        public ushort Epcto
        {
            get { return _Epcto; }
            set { _Epcto = value; }
        }

        public ushort Good_Reads
        {
            get { return _Good_Reads; }
            set { _Good_Reads = value; }
        }

        public ushort Crc_Failures
        {
            get { return _Crc_Failures; }
            set { _Crc_Failures = value; }
        }



        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_Inventory_Cycle_End_Diags()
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
            // The six counters are read in this fixed order from the body start. The order must
            // match the reader's payload, or every counter lands in the wrong property.
            ByteBuffer bytebuffer = new ByteBuffer(data);
            Querys = bytebuffer.GetUShort2_S();
            Rn16rcv = bytebuffer.GetUShort2_S();
            Rn16to = bytebuffer.GetUShort2_S();
            Epcto = bytebuffer.GetUShort2_S();
            Good_Reads = bytebuffer.GetUShort2_S();
            // Each counter is a 16-bit value, so it ranges from 0 to 65535.
            Crc_Failures = bytebuffer.GetUShort2_S();
        }


    }
}
