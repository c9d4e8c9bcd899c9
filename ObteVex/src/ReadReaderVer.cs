/*
 * Builds the reader version query: the version command with a single zero data byte.
 */
using log4net;

namespace ObteVex
{
    /// <summary>
    ///  读取读写器版本
    /// </summary>
    internal class ReadReaderVer : UserSendPacket
    {
        internal ReadReaderVer()
        {
            SendCmd = GlobalParm.CTM_VERSION_GET;
        }

        public override byte[] GetPacketData()
        {
            // The payload is set here, just before the base class builds the frame.
            SendData = new byte[1] { 0x00 };
            return base.GetPacketData();
        }
    }
}
