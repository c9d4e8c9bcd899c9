/*
 * Computes a 16-bit CRC over a byte block and holds the control bytes of the XMODEM/YMODEM
 * transfer protocol.
 */
using System;

namespace ObteVex.Driver
{
    /// <summary>
    /// 升级固件使用
    /// </summary>
    public class YModem
    {
        /// <summary>
        /// Bitwise CRC-16 with polynomial 0x1021 and start value 0: each byte is XORed into the
        /// high 8 bits, then each of eight shifts XORs in 0x1021 when the top bit was set. An empty
        /// array gives 0, and the Int16 casts keep the low 16 bits, so values from 0x8000 up come
        /// back negative.
        /// </summary>
        public Int16 ComputeCRC(byte[] bufDate)
        {

            Int16 wCrc = 0;

            foreach (byte item in bufDate)
            {
                wCrc = (Int16)(wCrc ^ (item << 8));


                for (int i = 8; i != 0; i--)
                {
                                       
                        if ((wCrc & 0x8000) != 0)
                        {
                            wCrc = (Int16)((wCrc << 1) ^ 0x1021);
                        }
                        else
                        {
                            wCrc <<= 1;
                        }
                    
                }

            }

            return wCrc;

        }


        //XModem 程序
        private byte MODEM_SOH = 0x01;
        private byte MODEM_STX = 0x02; //start
        private byte MODEM_EOT = 0x04;
        private byte MODEM_ACK = 0x06;
        private byte MODEM_NAK = 0x15;
        private byte MODEM_CAN = 0x18;
        private byte MODEM_C = 0x43;
    }
}
