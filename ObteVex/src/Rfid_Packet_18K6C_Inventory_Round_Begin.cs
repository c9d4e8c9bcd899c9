/*
 * Handles the notice sent at the start of each inventory round. FrameAnalysis accepts any frame
 * and passes it whole to ParsePacket. ParseBody reads nothing.
 */
using System;

namespace ObteVex
{
    /// <summary>
    /// 18K6C盘存的时候每轮开始返回的MAC响应
    /// </summary>
    public class Rfid_Packet_18K6C_Inventory_Round_Begin: HostInterfaceRecvPacket
    {
        #region --构造函数--
        public Rfid_Packet_18K6C_Inventory_Round_Begin()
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
            // Unlike the inventory reply, no header or tail is checked or stripped.
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(Byte[] data)
        {
            /***该条无参数***/
        }
        #endregion
    }
}
