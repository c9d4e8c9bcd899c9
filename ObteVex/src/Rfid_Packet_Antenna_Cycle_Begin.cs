using System;

namespace ObteVex
{
    /// <summary>
    /// Antenna Cycle Begin event indicates that the radio has just started a new antenna cycle
    /// 
    /// The status field indicates whether the cycle is starting or resuming.The ModTime field in the header indicates the time at which the antenna
    ///cycle is scheduled to conclude.
    /// [122110000000000000000000000080220000FF00FF10000000218211%00000000]
    /// [00] Packet Type
    /// [01] Flags POP
    /// [24] [27]Ms_Ctr
    /// [28][29][30][31]ModTime
    /// [32] Ant_Index
    /// [33] Status
    /// [34] 0
    /// [35] 0
    /// </summary>
    internal class Rfid_Packet_Antenna_Cycle_Begin:HostInterfaceRecvPacket
    {



        public Rfid_Packet_Antenna_Cycle_Begin()
        {

        }

        /// <summary>
        /// The packet is always accepted, and the body, including ModTime, Ant_Index and Status, is
        /// not stored.
        /// </summary>
        public override bool FrameAnalysis(byte[] vData)
        {
            ParsePacket(vData);
            return true;
       
        }

        protected override void ParseBody(byte[] data)
        {
        }


    }
}
