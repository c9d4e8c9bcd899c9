namespace ObteVex
{
    /// <summary>
    /// Replies with no packet header: the 8-byte answer to a register read, 00 00, the register
    /// address and its 32-bit value, both little-endian.
    /// </summary>
    public abstract class HostInterfaceRecvPacketNoBasicData : RecvPacket
    {
    }
}
