/*
 * Holds the carrier information from a frame. FrameAnalysis passes the whole frame to ParsePacket
 * and always returns true. ParseBody reads Ms_Ctr, Plldivmult, Chan and Cw_Flags from the body, in
 * that order.
 */
using System;

namespace ObteVex
{
    /// <summary>
    /// 通断开启射频场响应包，但这个包接收到的地方混杂着Mac_Event
    /// 0000 0000 0000 0000 B9000000 B4030C01 3F000000 8F 50 09 0C 09 0000 
    /// 在接收包提取
    /// 开启射频场会有发送命令包，后面紧接着接受响应的数据
    /// </summary>
    public class Rfid_Packet_Carrier_Info : HostInterfaceRecvPacket
    {


        private ushort Ms_Ctr_;

        public ushort Ms_Ctr
        {
            get { return Ms_Ctr_; }
            set { Ms_Ctr_ = value; }
        }
        private ushort Plldivmult_;

        public ushort Plldivmult
        {
            get { return Plldivmult_; }
            set { Plldivmult_ = value; }
        }
        private int Chan_;

        public int Chan
        {
            get { return Chan_; }
            set { Chan_ = value; }
        }
        private int Cw_Flags_;

        public int Cw_Flags
        {
            get { return Cw_Flags_; }
            set { Cw_Flags_ = value; }
        }
        public Rfid_Packet_Carrier_Info()
        {

        }

        public override bool FrameAnalysis(byte[] vData)
        {

            //[00] Packet Type
            //[01] Flags POP
            //[24] [27]Ms_Ctr
            //[28]~[29] Plldivmult
            //[30] Chan
            //[31] Cw_Flags
            //[0][0][0]              A2         0000   0000  0000 B9000000 B4030C01 3F000000 

            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            // Each Get call continues where the previous one stopped, so reordering these lines
            // changes which bytes each property receives. No length check is made before reading.
            System.ByteBuffer byBuffer = new System.ByteBuffer(data);
            Ms_Ctr = byBuffer.GetUShort2_S();
            Plldivmult = byBuffer.GetUShort2_S();
            Chan = byBuffer.GetInt();
            Cw_Flags = byBuffer.GetInt();
        }

    }
}
