/*
 * Handles a notice carrying two 16-bit values, a counter and an elapsed time. FrameAnalysis
 * accepts any frame and passes it whole to ParsePacket. ParseBody reads the two values in order
 * with GetUShort2_S.
 */
using System;

namespace ObteVex
{
    /// <summary>
    /// 非标准包
    /// 查询调频随机数据通知包
    /// </summary>
    public class Rfid_Packet_Tx_Random_Data_Status : HostInterfaceRecvPacket
    {
        #region --私有属性--
        private UInt16 ms_ctr;
        public UInt16 Ms_Ctr
        {
            get { return ms_ctr; }
            set { ms_ctr = value; }
        }
        private UInt16 elapsedTimeMs;
        public UInt16 ElapsedTimeMs
        {
            get { return elapsedTimeMs; }
            set { elapsedTimeMs = value; }
        }
        #endregion
        #region --构造函数--
        public Rfid_Packet_Tx_Random_Data_Status()
        {
        }
        #endregion
        #region --实例方法--
        /// <summary>
        /// 帧解析
        /// </summary>
        /// <param name="vData">帧数据</param>
        public override bool FrameAnalysis(Byte[] vData)
        {
            ParsePacket(vData);
            return true;
        }
        protected override void ParseBody(Byte[] data)
        {
            // The read order fixes the layout: the first value goes to Ms_Ctr and the second to
            // ElapsedTimeMs.
            ByteBuffer db = new ByteBuffer(data);
            Ms_Ctr = db.GetUShort2_S();
            ElapsedTimeMs = db.GetUShort2_S();
        }
        #endregion
    }
}
