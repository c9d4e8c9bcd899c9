namespace ObteVex
{
    /// <summary>
    /// 设置读写器IP地址的应答: a status byte, as RecvSetIpPort reads it.
    /// </summary>
    internal class RecvSetIpAddress : RecvSetIpPort
    {
    }
}
