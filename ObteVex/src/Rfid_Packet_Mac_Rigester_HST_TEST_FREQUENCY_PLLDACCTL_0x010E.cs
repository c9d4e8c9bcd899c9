/*
 * Recognizes the 8-byte reply for register 0x010E. FrameAnalysis accepts only frames of exactly
 * that length and passes them whole to ParsePacket. ParseBody keeps no value, so the class only
 * confirms that the reply arrived.
 */
using System;
using static ObteVex.LogFile;

namespace ObteVex
{
    /// <summary>
    /// MAC寄存器,HST_TEST_FREQUENCY_PLLDACCTL地址0x010E
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_TEST_FREQUENCY_PLLDACCTL_0x010E : HostInterfaceRecvPacketNoBasicData
    {
        public Rfid_Packet_Mac_Rigester_HST_TEST_FREQUENCY_PLLDACCTL_0x010E()
        {
          
        }
        /// <summary>
        /// 帧解析（帧长太短返回假，入口已加长度检查）
        /// </summary>
        /// <param name="vData">帧数据</param>
        public override bool FrameAnalysis(Byte[] vData)
        {
            //只有8位 
            if (vData.Length != 8) return false;
            // No byte content is checked, so any 8-byte frame is accepted here.
            ParsePacket(vData);
            return true;

        }

        /// <summary>
        /// 包解析,只读包，回应主控的是8字节，此8字节为寄存器值
        /// </summary>
        /// <param name="data">通过基本解析得到的纯净数据</param>
        protected override void ParseBody(Byte[] data)
        {
        }

    }
}
