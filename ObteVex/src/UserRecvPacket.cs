namespace ObteVex
{
    /// <summary>
    /// A reply from the converter board: 0x68, command, sub-command, data length, data, checksum
    /// (byte sum from 0x68 through the data) and 0x16. The command has 0x80 set in an answer and
    /// 0xC0 in an error answer, whose first data byte is the error code.
    /// </summary>
    class UserRecvPacket : RecvPacket
    {
        protected byte bCmd;

        public bool IsReadSuc = false;

        public override bool FrameAnalysis(byte[] vData)
        {
            for (int start = System.Array.IndexOf(vData, (byte)0x68); start != -1; start = System.Array.IndexOf(vData, (byte)0x68, start + 1))
            {
                if (vData.Length < start + 6)
                    return false;
                int dataLen = vData[start + 3];
                int end = start + 4 + dataLen;
                if (vData.Length < end + 2)
                    continue;
                byte check = 0x00;
                for (int i = start; i < end; i++)
                    check += vData[i];
                if (vData[end] != check || vData[end + 1] != 0x16)
                    continue;
                bCmd = vData[start + 1];
                byte[] data = new byte[dataLen];
                System.Array.Copy(vData, start + 4, data, 0, dataLen);
                ParsePacket(data);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The frame holds nothing common beyond bCmd; each reply reads its own data.
        /// </summary>
        protected override void ParseBody(byte[] data)
        {
        }
    }
}
