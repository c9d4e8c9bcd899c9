using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace ObteVex
{
    /// <summary>
    /// Request framing, command bytes and the encodings the module's registers expect.
    /// </summary>
    public static class GlobalParm
    {
        /// <summary>
        /// First two bytes of a register request: 00 00 reads, 01 00 writes.
        /// </summary>
        public static byte[] HOST_REG_REQ_ACCESS_READ = new byte[] { 0x00, 0x00 };
        public static byte[] HOST_REG_REQ_ACCESS_WRITE = new byte[] { 0x01, 0x00 };

        /// <summary>
        /// Register writes to HST_CMD that start a command; the codes are those of MacCommandDef.
        /// </summary>
        public static byte[] CMD_18K6C_INVENTORY = HstCmd(MacCommandDef.CMD_18K6CINV);
        public static byte[] CMD_18K6C_READ = HstCmd(MacCommandDef.CMD_18K6CREAD);
        public static byte[] CMD_ENGTEST = HstCmd(MacCommandDef.CMD_ENGTEST);
        public static byte[] CMD_CALIBRATE_GG = HstCmd(MacCommandDef.CMD_CALIBRATE_GG);
        public static byte[] CMD_CALIBRATE_DC_OFFSET = HstCmd(MacCommandDef.CMD_CALIBRATE_DC_OFFSET);
        public static byte[] CMD_SET_FREQUENCY = HstCmd(MacCommandDef.CMD_SET_FREQUENCY);
        public static byte[] CMD_CALIBRATE_PA_BIAS = HstCmd(MacCommandDef.CMD_CALIBRATE_PA_BIAS);

        /// <summary>
        /// Converter board commands. An answer comes back with 0x80 added, an error answer with
        /// 0xC0, so the codes keep their top two bits clear.
        /// </summary>
        public const byte CTM_BUD_GET = 0x01;
        public const byte CTM_BUD_SET = 0x02;
        public const byte CTM_IP_GET = 0x03;
        public const byte CTM_IP_SET = 0x04;
        public const byte CTM_PORT_GET = 0x05;
        public const byte CTM_PORT_SET = 0x06;
        public const byte CTM_MAC_GET = 0x07;
        public const byte CTM_MAC_SET = 0x08;
        public const byte CTM_VERSION_GET = 0x09;
        public const byte CTM_VERSION_SET = 0x0A;
        public const byte CTM_LIGHT_SET = 0x0B;

        /// <summary>
        /// Running count of bytes taken in by the tag read loops.
        /// </summary>
        public static int packetNumber = 0;

        private static byte[] HstCmd(MacCommandDef cmd)
        {
            return new byte[] { 0x01, 0x00, MacRigesterDef.HST_CMD[0], MacRigesterDef.HST_CMD[1], (byte)cmd, 0x00, 0x00, 0x00 };
        }

        /// <summary>
        /// Type 0, the only one used, is the module's 8-byte host request: a shorter body (a
        /// register write with a 16-bit value is 6 bytes) is padded with zeros.
        /// </summary>
        public static byte[] WeaveDataFrame(int frameType, byte[] body)
        {
            byte[] frame = new byte[Math.Max(8, body.Length)];
            Array.Copy(body, frame, body.Length);
            return frame;
        }

        /// <summary>
        /// Hex text to bytes in the same order: "A4000000" gives A4 00 00 00.
        /// </summary>
        public static byte[] String2ByteCode(string hex)
        {
            return HexStringHelper.HexString2Bytes(hex);
        }

        /// <summary>
        /// Hex text to bytes in reverse order, so a 32-bit value goes out little-endian:
        /// "00000180" gives 80 01 00 00.
        /// </summary>
        public static byte[] String2ByteCode_S(string hex)
        {
            byte[] bytes = String2ByteCode(hex);
            Array.Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// Big-endian: 115200 gives 00 01 C2 00.
        /// </summary>
        public static byte[] intTo4Bytes(int value)
        {
            return new byte[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value };
        }

        public static uint IPToUint(string ip)
        {
            string[] parts = ip.Split('.');
            return (uint.Parse(parts[0]) << 24) | (uint.Parse(parts[1]) << 16) | (uint.Parse(parts[2]) << 8) | uint.Parse(parts[3]);
        }

        /// <summary>
        /// Whether a serial port belongs to a USB adapter. Windows lists each port under
        /// SERIALCOMM by its driver's device name; elsewhere the port's own name says so
        /// (ttyUSB, ttyACM).
        /// </summary>
        public static bool CheckIsUsbDevice(string port)
        {
            RegistryKey serialComm = Registry.LocalMachine.OpenSubKey(@"HARDWARE\DEVICEMAP\SERIALCOMM");
            if (serialComm == null)
                return port.Contains("USB") || port.Contains("ACM");
            foreach (string device in serialComm.GetValueNames())
            {
                if (string.Equals(serialComm.GetValue(device) as string, port, StringComparison.OrdinalIgnoreCase))
                    return device.ToUpper().Contains("USB") || device.ToUpper().Contains("VCP");
            }
            return false;
        }

        /// <summary>
        /// Keeps the hex digits that bitCount covers and pads them with zeros to whole 32-bit
        /// registers; count is the number of registers.
        /// </summary>
        public static string FormatTagMaskData(string data, int bitCount, out int count)
        {
            int digits = (bitCount + 3) / 4;
            if (data.Length > digits)
                data = data.Substring(0, digits);
            count = (digits + 7) / 8;
            return data.PadRight(count * 8, '0');
        }

        /// <summary>
        /// Register i of the select mask (HST_TAGMSK_0_3 + i) and its 4 mask bytes, the first in
        /// the low byte.
        /// </summary>
        public static void CalcTagMaskSplitSelectData(string formatData, int i, out byte[] regAddr, out byte[] regData)
        {
            regAddr = new byte[] { (byte)(MacRigesterDef.HST_TAGMSK_0_3[0] + i), MacRigesterDef.HST_TAGMSK_0_3[1] };
            regData = String2ByteCode(formatData.Substring(i * 8, 8));
        }

        /// <summary>
        /// Register i of the post-singulation match data (HST_INV_EPCDAT_0_3 + i) and its 4 bytes.
        /// </summary>
        public static void CalcTagMaskPostSingulationData(string formatData, int i, out byte[] regAddr, out byte[] regData)
        {
            regAddr = new byte[] { (byte)(MacRigesterDef.HST_INV_EPCDAT_0_3[0] + i), MacRigesterDef.HST_INV_EPCDAT_0_3[1] };
            regData = String2ByteCode(formatData.Substring(i * 8, 8));
        }

        /// <summary>
        /// Pads the hex data with zeros to whole 16-bit words; packetCount is the number of words.
        /// </summary>
        public static string FormatWriteTagData(string data, out int packetCount)
        {
            packetCount = (data.Length + 3) / 4;
            return data.PadRight(packetCount * 4, '0');
        }

        /// <summary>
        /// HST_TAGWRDAT_0 + i holds word i of the data in its low 16 bits and the word offset in
        /// the high 16, sent little-endian.
        /// </summary>
        public static void CalcWriteTagData(string formatData, int offset, int i, out byte[] regAddr, out byte[] regData)
        {
            regAddr = new byte[] { (byte)(MacRigesterDef.HST_TAGWRDAT_0[0] + i), MacRigesterDef.HST_TAGWRDAT_0[1] };
            int word = Convert.ToInt32(formatData.Substring(i * 4, 4), 16);
            regData = new byte[] { (byte)word, (byte)(word >> 8), (byte)offset, (byte)(offset >> 8) };
        }

        /// <summary>
        /// HST_TAGACC_LOCKCFG: the 10 action bits, two for each of kill password, access password,
        /// EPC, TID and USER in that order from the top, and above them the same 10 bits as mask.
        /// A permission 0-3 (MemeryBankAccPermissions, PwdAccPermissions) sets its two action bits
        /// and its mask; NO_CHANGE and NOT_SELECT leave the field alone.
        /// </summary>
        public static byte[] CalcLockPermission(Dictionary<LockType, int> lockDics)
        {
            int action = 0;
            int mask = 0;
            foreach (KeyValuePair<LockType, int> item in lockDics)
            {
                if (item.Value < 0 || item.Value > 3)
                    continue;
                int shift = (4 - (int)item.Key) * 2;
                action |= item.Value << shift;
                mask |= 0x03 << shift;
            }
            int value = (mask << 10) | action;
            return new byte[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) };
        }

        /// <summary>
        /// HST_TAGMSK_DESC_CFG: the target value already holds the enable bit and the target in
        /// bits 1-3; the action goes in bits 4-6.
        /// </summary>
        public static int CalcTagMaskDescConfig(EnventoryTarget eTarget, int actionIndex)
        {
            return (int)eTarget | (actionIndex << 4);
        }

        /// <summary>
        /// HST_SET_FREQUENCY_KHZ: fFre in MHz, set to the nearest step of divType kHz, as a
        /// little-endian kHz count.
        /// </summary>
        public static byte[] ProgressTestFreqencyData(float fFre, int divType)
        {
            int iKhz = (int)Math.Round(fFre * 1000.0 / divType) * divType;
            return new byte[] { (byte)iKhz, (byte)(iKhz >> 8), (byte)(iKhz >> 16), (byte)(iKhz >> 24) };
        }

        /// <summary>
        /// The line y = a0 + a1 * x through the two points; a0 and a1 come back as the hex of their
        /// 32-bit float bits, the form they take in the OEM area.
        /// </summary>
        public static void CalcLinearFunction(float x1, float y1, float x2, float y2, out string a0hex, out string a1hex)
        {
            float a1 = (y2 - y1) / (x2 - x1);
            float a0 = y1 - a1 * x1;
            a0hex = BitConverter.ToInt32(BitConverter.GetBytes(a0), 0).ToString("X8");
            a1hex = BitConverter.ToInt32(BitConverter.GetBytes(a1), 0).ToString("X8");
        }
    }
}
