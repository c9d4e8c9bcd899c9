namespace ObteVex
{
    /// <summary>
    /// Base of every request; GetPacketData gives the bytes that go on the wire.
    /// </summary>
    public abstract class SendPacket
    {
        /// <summary>
        /// Whether the module answers this request.
        /// </summary>
        public bool IsNeedReturn;

        public abstract byte[] GetPacketData();
    }
}
