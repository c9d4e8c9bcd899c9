using System;

namespace ObteVex
{
    /// <summary>
    /// MAC寄存器,HST_TEST_FREQUENCY_PLLDIVMULT地址0x010D
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_TEST_FREQUENCY_PLLDIVMULT_0x010D : HostInterfaceRecvPacketNoBasicData
    {
        /// <summary>
        /// Any 8-byte register reply is taken; the caller only needs to know that the module
        /// answered.
        /// </summary>
        public override bool FrameAnalysis(Byte[] vData)
        {
            if (vData.Length != 8) return false;
            ParsePacket(vData);
            return true;
        }

        /// <summary>
        /// The value is not used.
        /// </summary>
        protected override void ParseBody(Byte[] data)
        {
        }
    }
}
