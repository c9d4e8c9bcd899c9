using System;

namespace ObteVex
{
    public class Rfid_Packet_Inventory_Cycle_Begin : HostInterfaceRecvPacket
    {
        private ushort Ms_Ctr_;
        /// <summary>
        /// MS计时器
        /// </summary>
        public ushort Ms_Ctr
        {
            get { return Ms_Ctr_; }
            set { Ms_Ctr_ = value; }
        }

        public Rfid_Packet_Inventory_Cycle_Begin()
        {

        }

        /// <summary>
        /// [02-00-04-04-00-00-00-00] [0x04, 0x08, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00]
        /// </summary>
        public override bool FrameAnalysis(byte[] vData)
        {
            //[01] Flags POP
            //[24] [27]Ms_Ctr
            //[28][29][30][31]ModTime
            //[32][33]CmdID
            //[34]AntID  1 2 3 4
            //[35]InvReq  没用 数值都是一样的
            //[36][37] Tag Perio 上电时发送
            //[38][39][40][41] Tag Duration 上电时发送
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            // Only the 2-byte Ms_Ctr is read; the remaining fields listed above are not stored.
            System.ByteBuffer byBuffer = new System.ByteBuffer(data);
            Ms_Ctr = byBuffer.GetUShort2_S();
        }
    }
}
