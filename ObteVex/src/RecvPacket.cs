namespace ObteVex
{
    /// <summary>
    /// Base of every reply parser. A connection hands each parser all bytes received so far;
    /// FrameAnalysis says whether they hold a complete frame of its kind, and cuts out the part
    /// that ParsePacket passes on to ParseBody.
    /// </summary>
    public abstract class RecvPacket
    {
        public abstract bool FrameAnalysis(byte[] vData);

        protected abstract void ParseBody(byte[] data);

        protected void ParsePacket(byte[] data)
        {
            ParseBody(data);
        }
    }
}
