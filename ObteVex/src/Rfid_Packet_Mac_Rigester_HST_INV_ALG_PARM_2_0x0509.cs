/*
 * Reads two flags from an 8-byte register reply. FrameAnalysis checks only the length, and
 * ParseBody skips four bytes, takes the next byte and tests its two lowest bits.
 */
using System;
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// 数据分解
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_2_0x0509 : HostInterfaceRecvPacketNoBasicData
    {
        private bool _bToggleTarget;


        public bool bToggleTarget
        {
            get { return _bToggleTarget; }
            set { _bToggleTarget = value; }
        }

        private bool _bRunTillZero;


        public bool bRunTillZero
        {
            get { return _bRunTillZero; }
            set { _bRunTillZero = value; }
        }








        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_Mac_Rigester_HST_INV_ALG_PARM_2_0x0509()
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
            bytebuffer.GetInt();
            byte value = bytebuffer.Get();

            // The byte becomes an eight-character binary string, most significant bit first, so
            // index 6 is bit 1 and index 7 is bit 0. For example, 0x03 gives "00000011" and sets
            // both flags, while 0x02 gives "00000010" and sets only bRunTillZero.
            string ByArrayTochar8 = System.Convert.ToString(value, 2).PadLeft(8, '0');//int 转 bilnaey string
            bRunTillZero = ByArrayTochar8[6].ToString() == "1" ? true : false;
            bToggleTarget = ByArrayTochar8[7].ToString() == "1" ? true : false;
        }

    }
}
