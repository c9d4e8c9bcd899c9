/*
 * Reply outcomes are numbered from 0, so a default value reads as None and OK is 3.
 */
namespace ObteVex
{
    /// <summary>
    /// 接受返回结果
    /// </summary>
    public enum RecvResult
    {
        None,
        Unknow,
        NOCOMMAND,
        OK,
        FrameError,
        CSError,
        DataError,
    }
}
