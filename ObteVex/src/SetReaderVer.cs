/*
 * Sends the CTM_VERSION_SET command with the version text forced to exactly six characters: longer
 * text is cut and shorter text is padded with '0' on the right, so "V12" becomes "V12000", before
 * String2ByteCode turns it into the payload.
 */
namespace ObteVex
{
    class SetReaderVer : UserSendPacket
    {

        //修改阅读器固定标志位地址:08 00
        //修改阅读器固定标志位内容:5F 5E

        private string sReaderVer;
        internal SetReaderVer(string readerVer)
        {
            sReaderVer = readerVer;
            SendCmd = GlobalParm.CTM_VERSION_SET;
        }
        public override byte[] GetPacketData()
        {

            if (sReaderVer.Length > 6)
                sReaderVer = sReaderVer.Substring(0, 6);//截取前6
            if (sReaderVer.Length < 6)
                sReaderVer = sReaderVer.PadRight(6, '0');
            SendData = GlobalParm.String2ByteCode(sReaderVer);
            return base.GetPacketData();
        }
    }
}
