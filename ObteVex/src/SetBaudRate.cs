/*
 * Builds a seven-byte body, the baud rate from GlobalParm.intTo4Bytes followed by one byte each
 * for check, data and stop bits, under command CTM_BUD_SET.
 */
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
            Byte[] body = new Byte[7];

            Byte[] baudBytes = GlobalParm.intTo4Bytes(iBaudRate);
            Array.Copy(baudBytes, 0, body, 0, baudBytes.Length);

            // Only index 0 of each string is sent, so each must be non-empty; the defaults yield
            // 'n', '8', '1'.
            body[4] = (byte) checkBits[0];
            body[5] = (byte) dataBits[0];
            body[6] = (byte) stopBits[0];
            SendData = body;

            return base.GetPacketData();
        }
    }
}
