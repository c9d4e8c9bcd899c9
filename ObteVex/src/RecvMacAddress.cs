namespace ObteVex
{
    class RecvMacAddress : UserRecvPacket
    {
        public string sMacAddress = "";
        public string ErrCode = "";

        internal RecvMacAddress()
        {
           
        }

        protected override void ParseBody(byte[] data)
        {
            // Top bits 10 mean success and the first six bytes are formatted as a dashed MAC
            // address; 11 is an error answer.
            if ((bCmd & 0xC0) == 0x80)
            {
                IsReadSuc = true;
                sMacAddress = string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}", data[0], data[1], data[2],
                                            data[3], data[4], data[5]);
            }
            else if ((bCmd & 0xC0) == 0xC0)
            {
                ErrCode = string.Format("{0:X2}", data[0]);
            }

            base.ParseBody(data);
        }
    }
}
