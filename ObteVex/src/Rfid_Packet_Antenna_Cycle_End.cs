/*
 * FrameAnalysis returns true once ParsePacket returns, and ParseBody reads nothing, so the frame
 * carries no fields.
 */
namespace ObteVex
{
    class Rfid_Packet_Antenna_Cycle_End : HostInterfaceRecvPacket
    {
        public Rfid_Packet_Antenna_Cycle_End()
        {
        }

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
