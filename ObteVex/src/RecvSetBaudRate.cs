namespace ObteVex
{
    /// <summary>
    /// 设置转换板波特率的应答: a status byte, as RecvSetIpPort reads it.
    /// </summary>
    internal class RecvSetBaudRate : RecvSetIpPort
    {
    }
}
