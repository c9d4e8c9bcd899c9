/*
 * Parses a one-byte status reply: zero marks success, and the byte's two-digit hex text is kept as
 * ErrCode either way.
 */
namespace ObteVex
{
    class RecvSetIpPort : UserRecvPacket
    {
        public string ErrCode = "";

        internal RecvSetIpPort()
        {

        }

        protected override void ParseBody(byte[] data)
        {
            IsReadSuc = (data[0] == 0);
            ErrCode = string.Format("{0:X2}", data[0]);
            
            base.ParseBody(data);
        }
    }
}
