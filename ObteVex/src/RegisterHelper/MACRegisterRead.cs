/*
 * Reads the engineering-test result register by sending an 8-byte register read request and
 * matching the reply against a parser bound to HST_ENGTEST_RESULT; the register's value comes back
 * as adc.
 */
using System;

namespace ObteVex.RegisterHelper
{
    public class RegisterReadHelper
    {
        /// <summary>
        /// Reads HST_ENGTEST_RESULT, where the module leaves the ADC value of an engineering test.
        /// </summary>
        public static bool Read_Mac_Register_ADC(ConnBase connTool, out int adc)
        {
            // adc stays 0 when no reply is accepted, so callers must check the return value.
            adc = 0;
            MACRegisterSendWritePacket packet = new MACRegisterSendWritePacket();
            packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
            packet.RegisterAddress = MacRigesterDef.HST_ENGTEST_RESULT;
            Byte[] bSend = packet.GetPacketData();

            Rfid_Packet_Mac_Rigester_HST_ENGTEST_RESULT_0x0112 reply = new Rfid_Packet_Mac_Rigester_HST_ENGTEST_RESULT_0x0112();
            if (connTool.SendData(bSend, reply))
            {
                reply = (Rfid_Packet_Mac_Rigester_HST_ENGTEST_RESULT_0x0112)connTool.FrameAnalysis;
                adc = reply.iData;
                return true;
            }
            return false;
        }
    }
}
