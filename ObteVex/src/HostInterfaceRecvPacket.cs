namespace ObteVex
{
    /// <summary>
    /// Replies framed by the module's packet header (preamble 0x01, packet type, length), such as
    /// command-begin, inventory, tag-access and command-end packets.
    /// </summary>
    public abstract class HostInterfaceRecvPacket : RecvPacket
    {
    }
}
