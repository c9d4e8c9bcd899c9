/*
 * Sends command 0xC0 with subcommand 0x01 and a one-byte zero body, set before the base class
 * builds the frame.
 */
using System;

namespace ObteVex.SubCmd
{
    class ReadAntennaInfo : SubCmdSendPacket
    {
        internal ReadAntennaInfo()
        {
            SendCmd = 0xC0;
            SubCmd = 0x01;
        }

        public override Byte[] GetPacketData()
        {
            SendData = new Byte[] {0x00};
            return base.GetPacketData();
        }
		
    }
}
