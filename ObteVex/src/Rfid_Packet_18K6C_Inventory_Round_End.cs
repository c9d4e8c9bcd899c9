/*
 * Accepts an inventory-round-end frame without checking it. FrameAnalysis hands the whole frame to
 * ParsePacket and always returns true, and the body parser reads nothing.
 */
using System;

namespace ObteVex
{
    public class Rfid_Packet_18K6C_Inventory_Round_End : HostInterfaceRecvPacket
    {
        public Rfid_Packet_18K6C_Inventory_Round_End()
        {

        }

        public override bool FrameAnalysis(byte[] vData)
        {
            //[0]CMD|[1]Flags|[2]ResponseType|[3]/[4]RespDataLength
            // [5]ResponseCode=00|[6][7][8]        [0][0][0][0]
            //Packet Num
            //MS Counter
            //Data
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
        }
    }
}
