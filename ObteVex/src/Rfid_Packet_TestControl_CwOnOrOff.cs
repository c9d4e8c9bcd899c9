/*
 * Parses the reply to a control command as two 16-byte packets, recording whether the command
 * succeeded and, if it did not, its error code.
 */
using System;
using System.Linq;
using System.IO.Ports;

namespace ObteVex
{
    /// <summary>
    /// 发送详细指明天线16进制
    /// </summary>
    public class Rfid_Packet_TestControl_CwOnOrOff : HostInterfaceRecvPacket
    {
        /// <summary>
        /// 写入成功
        /// </summary>
        private bool m_bWriteSuccess;
        public bool bWriteSuccess
        {
            set { m_bWriteSuccess = value; }
            get { return m_bWriteSuccess; }
        }

        private string m_ErrCode;
        /// <summary>
        /// 错误码，
        /// 该字段为可变长度MACParam 参数，
        /// 当不成功时描述类型为错误码
        /// </summary>
        public string ErrCode
        {
            set { m_ErrCode = value; }
            get { return m_ErrCode; }
        }

        /// <summary>
        /// 帧解析
        /// </summary>
        /// <param name="vResult"></param>
        /// <returns></returns>
        public override bool FrameAnalysis(Byte[] vData)
        {
            try
            {
                // Only an exact 32-byte buffer is accepted; a buffer with extra bytes is rejected.
                if (vData.Length != 32)
                    return false;
                //帧头 命令 长度 状态 是否成功
                if (vData[0] != 0x01 || vData[2] != 0x00 || vData[3] != 0x00 || vData[4] != 0x02)
                    return false;

                // The first packet needs head 0x01, bytes 2 to 4 equal to 00 00 02, and zero bytes
                // 5 to 7; byte 1 is not checked.
                if (vData[5] != 0x00 || vData[6] != 0x00 || vData[7] != 0x00)
                    return false;

                int tailStartIndex = 16;

                // The second packet starts at offset 16 and needs 0x01 at its head, 01 00 02 at
                // bytes 18 to 20, and zero bytes 21 to 23.
                if (vData[tailStartIndex + 0x00] != 0x01 || vData[tailStartIndex + 0x02] != 0x01 || vData[tailStartIndex + 0x03] != 0x00 || vData[tailStartIndex + 0x04] != 0x02)
                    return false;

                if (vData[tailStartIndex + 0x05] != 0x00 || vData[tailStartIndex + 0x06] != 0x00 || vData[tailStartIndex + 0x07] != 0x00)
                    return false;

                // Non-zero bytes 28 and 29 mean failure, and they are reversed before formatting,
                // so 05 00 gives ErrCode "0005". The frame is still accepted with true, so the
                // caller stops waiting.
                if (vData[tailStartIndex + 12] != 0x00 || vData[tailStartIndex + 13] != 0x00)
                {
                    byte[] bytes = new byte[2];
                    Array.Copy(vData, tailStartIndex + 12, bytes, 0, 2);
                    Array.Reverse(bytes);
                    this.ErrCode = BitConverter.ToString(bytes).Replace("-", "");
                    this.bWriteSuccess = false;
                    return true;
                }
                this.bWriteSuccess = true;
                return true;
            }
            catch (Exception ex)
            {
                // Any exception rejects the data, just as an incomplete buffer would be rejected.
                return false;
            }
        }

        /// <summary>
        /// The body step does nothing here; FrameAnalysis sets both results.
        /// </summary>
        protected override void ParseBody(Byte[] data)
        {
        }
    }
}
