using System;

namespace ObteVex
{
    /// <summary>
    /// Answer to the get-serial-number control command: C0 06 and six bytes of serial number.
    /// </summary>
    public class Rfid_Packet_Uart_Command_Control_0xC006 : HostInterfaceRecvPacket
    {
        private string _strReader;

        public string strReader
        {
            get { return _strReader; }
            set { _strReader = value; }
        }

        public override bool FrameAnalysis(byte[] vData)
        {
            if (vData.Length != 8)
                return false;
            if (vData[0] != 0xC0 || vData[1] != 0x06)
                return false;
            ParsePacket(vData);
            return true;
        }

        /// <summary>
        /// The serial number as hex, e.g. 00 00 12 34 56 78 gives "000012345678".
        /// </summary>
        protected override void ParseBody(byte[] data)
        {
            this.strReader = BitConverter.ToString(data, 2, 6).Replace("-", "");
        }
    }
}
