namespace ObteVex
{
    /// <summary>
    /// A command for the converter board: the 0x68 ... checksum 0x16 frame of SubCmdSendPacket
    /// with sub-command 0.
    /// </summary>
    class UserSendPacket : SubCmd.SubCmdSendPacket
    {
    }
}
