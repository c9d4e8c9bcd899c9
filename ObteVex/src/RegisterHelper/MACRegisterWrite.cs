/*
 * Static helpers that build MAC register or control frames and send them over a ConnBase. Most
 * write helpers return the result of SendData without a reply parser, so true means the bytes were
 * written, not that the reader accepted them. The two helpers that need a reply pass a parser
 * object to the connection and, after success, read it back from connTool.FrameAnalysis, where the
 * send stored it.
 */
using System;
 
namespace ObteVex.RegisterHelper
{
    public class RegisterWirteHelper
    {
        #region 1.MAC寄存器写操作

        public static bool Write_Mac_Register_UshortData(ConnBase connTool, byte[] registerAddr, int idata)
        {
            MACRegisterSendWritePacket packet = new MACRegisterSendWritePacket();
            packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;

            packet.RegisterAddress = registerAddr;
            // Cast to ushort; in an unchecked context, values outside 0 to 65535 wrap, so 65537
            // becomes 1.
            packet.MacInvData = (ushort)idata;
            Byte[] bSend = packet.GetPacketData();
            return connTool.SendData(bSend);
        }
        public static bool MACRegisterWriteBytesData(ConnBase connTool,byte[] registerAddr, Byte[] bdata)
        {
            MACRegisterSendWritePacketByteData packet = new MACRegisterSendWritePacketByteData();
            packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
            packet.RegisterAddress = registerAddr;
            packet.MacInvData =bdata;
            Byte[] bSend = packet.GetPacketData();
            return connTool.SendData(bSend);
        }
        #endregion
    }


    public class MACRegisterWriteUshortData
    {
        public static bool CheckAntenna_ReadMac_MAC_ERROR(ConnBase connTool)
        {
            string errMsg = "数据无返回";

            MACRegisterSendWritePacket packet = new MACRegisterSendWritePacket();
            // The write packet class is reused for a read by setting the read access type, and no
            // value is set.
            packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;
            packet.RegisterAddress = MacRigesterDef.MAC_ERROR;
            Byte[] bSend = packet.GetPacketData();

            Rfid_Packet_Mac_Rigester_MAC_ERROR_0x0005 reply = new Rfid_Packet_Mac_Rigester_MAC_ERROR_0x0005();
            if (connTool.SendData(bSend, reply))
            {
                // SendData stored the reply object in FrameAnalysis, so this cast returns the same
                // instance.
                reply = (Rfid_Packet_Mac_Rigester_MAC_ERROR_0x0005)connTool.FrameAnalysis;
                errMsg = reply.strMacError;
                // The result is true only when the register reads as 0000; a missing or rejected
                // reply leaves the no-data message in place and gives false.
                if (errMsg == "0000")
                    errMsg = "";
            }
            return errMsg == "";
        }

        public static bool WriteTagDataCMD_18K6CWRITE(ConnBase connTool, string strWriteData, out string errCode)
        {
            errCode = "";
            MACRegisterSendWritePacket packet = new MACRegisterSendWritePacket();
            packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
            packet.RegisterAddress = MacRigesterDef.HST_CMD;
            packet.MacInvData = (ushort)MacCommandDef.CMD_18K6CWRITE;
            Byte[] bSend = packet.GetPacketData();

            Rfid_Packet_18K6C_Write reply = new Rfid_Packet_18K6C_Write();
            reply.strWriteData = strWriteData;
            // Makes up to three attempts. The first reply the parser accepts decides the result,
            // and if none is accepted the method returns false with an empty errCode.
            for (int i = 0; i < 3; i++)
            {
                if (connTool.SendOtherTagOperation(bSend, reply))
                {
                    reply = (Rfid_Packet_18K6C_Write)connTool.FrameAnalysis;
                    errCode = reply.ErrCode;
                    return reply.bWriteSuccess;
                }
            }
            return false;
        }

        public static bool Write_Mac_HST_ANT_CYCLES(ConnBase connTool)
        {
            MACRegisterSendWritePacketByteData packet = new MACRegisterSendWritePacketByteData();
            packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
            packet.RegisterAddress = MacRigesterDef.HST_ANT_CYCLES;

            // A fixed four-byte value, sent as raw bytes.
            packet.MacInvData = new byte[4] { 0xFF, 0xFF, 0x00, 0x00 };
            Byte[] bSend = packet.GetPacketData();
            return connTool.SendData(bSend);
        }

        public static bool SendUartCmdControl_0x4001(ConnBase connTool)
        {
            Byte[] bSend = GlobalParm.WeaveDataFrame(0x00, UartControlCommandDef.UartAbortControlCommand_0x4001);
            bool sent = connTool.SendData(bSend);
            // Pauses 50 ms, but only after a successful write.
            if (sent) System.Threading.Thread.Sleep(50);
            return sent;
        }

        public static bool Write_Mac_HST_INV_EPC_MATCH_CFG(ConnBase connTool, byte []iData)
        {
            MACRegisterSendWritePacketByteData packet = new MACRegisterSendWritePacketByteData();
            packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
            packet.RegisterAddress = MacRigesterDef.HST_INV_EPC_MATCH_CFG;

            packet.MacInvData =iData;
            Byte[] bSend = packet.GetPacketData();
            return connTool.SendData(bSend);
        }
        public static bool WriteAccessMemoryBank(ConnBase connTool, MemoryBank memoryBank)
        {
            RfidCmdTagAccBankSendPacket packet = new RfidCmdTagAccBankSendPacket(false, memoryBank);
            Byte[] vbComData = packet.GetPacketData();
            return connTool.SendData(vbComData);
        }


        public static bool Write_Mac_HST_SET_FREQUENCY_CFG(ConnBase connTool, int iSel)
        {
            MACRegisterSendWritePacket packet = new MACRegisterSendWritePacket();
            packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
            packet.RegisterAddress = MacRigesterDef.HST_SET_FREQUENCY_CFG;
            // iSel is cast to ushort the same way as in Write_Mac_Register_UshortData.
            packet.MacInvData = (ushort)iSel;
            Byte[] bSend = packet.GetPacketData();
            return connTool.SendData(bSend);
        }
 

        public static bool WriteMac_HST_RFTC_CURRENT_PROFILE(ConnBase connTool, int iProfile)
        {
            MACRegisterSendWritePacket packet = new MACRegisterSendWritePacket();
            packet.MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_WRITE;
            packet.RegisterAddress = MacRigesterDef.HST_RFTC_CURRENT_PROFILE;
            packet.MacInvData = (ushort)iProfile;
            Byte[] bSend = packet.GetPacketData();
            return connTool.SendData(bSend);
        }
    }
}
