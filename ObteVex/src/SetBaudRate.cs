using System;
using ObteVex;

namespace ObteVex
{
    class SetBaudRate : UserSendPacket
    {
        private int iBaudRate;

        public string checkBits = "n";
        public string dataBits = "8";
        public string stopBits = "1";
        internal SetBaudRate(int baudRate)
        {
            SendCmd = GlobalParm.CTM_BUD_SET;
            iBaudRate = baudRate;
        }

        public override Byte[] GetPacketData()
        {
            // Seven-byte body: four bytes of baud rate, then parity, data-bit and stop-bit
            // characters.
            Byte[] b = new Byte[7];

            Byte[] bs = GlobalParm.intTo4Bytes(iBaudRate);
            Array.Copy(bs, 0, b, 0, bs.Length);

            // Only the first character of each setting is sent as its ASCII code, so an empty
            // string throws here.
            b[4] = (byte) checkBits[0];
            b[5] = (byte) dataBits[0];
            b[6] = (byte) stopBits[0];
            SendData = b;

            return base.GetPacketData();
        }
    }
}
