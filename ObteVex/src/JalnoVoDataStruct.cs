namespace ObteVex
{
    #region 回调函数

    /// <summary>
    /// 错误代码,严重错误的时候会用到
    /// </summary>
    /// <param name="ErrCode"></param>
    public delegate void OnReaderOperationErrorHandle(string ErrCode);

    /// <summary>
    /// 接收到标签数据的时候会回调,只有循环读标签时使用
    /// </summary>
    /// <param name="tagdata"></param>
    public delegate void OnCycleTagDataRecivedHandle(TagData tagdata);

    #endregion

    #region 结构体

    /// <summary>
    /// Members have implicit values TCP=0, COM=1, USB=2, UDP=3.
    /// </summary>
    public enum PortType
    {
        TCP,
        COM,
        USB,
        UDP,
    }

    /// <summary>
    /// 连接类型
    /// </summary>
    public struct PutInPara
    {
        public PortType portType;
        /// <summary>
        /// The format of para depends on portType: a serial port name for COM, or host address and
        /// port for network types.
        /// </summary>
        public string para;  //对应串口，对应主机ip,端口这类连接参数
    }

    /// <summary>
    /// 标签数据
    /// </summary>
    public struct TagData
    {
        /// <summary>
        /// protocol control 2字节
        /// </summary>
        public string PC;
    /// <summary>
    /// 4 to 16byte
    /// </summary>
    public string EPC;
        /// <summary>
        /// 2 byte
        /// </summary>
        public string CRC;

        /// <summary>
        /// All fields default to null or 0 in a default TagData, so consumers must handle null
        /// strings.
        /// </summary>
        public string MacErr;

        public int ChannelIndex_Antenna;

        public string OtherTagData;
    }

    #endregion
  
}
