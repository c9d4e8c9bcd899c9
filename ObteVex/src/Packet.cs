/*
 * Converts between bytes and upper-case hex text. A string goes through its UTF-16 little-endian
 * bytes, so "A" becomes "4100", and hex text is parsed back two digits per byte.
 */
using System;
using System.Linq;
using System.Text;

namespace ObteVex
{
    public class HexStringHelper
    {
        public static string String2HexString(string str)
        {
            byte[] bytes = Encoding.Unicode.GetBytes(str);

            return Bytes2HexString(bytes);
        }

        public static string Bytes2HexString(byte[] bytes, int offset = 0, int length = -1)
        {
            // Null gives an empty string, and a length of -1 means everything from offset to the
            // end; for example {0x0A, 0xFF} gives "0AFF".
            if (bytes == null)
            {
                return string.Empty;
            }

            if (length == -1)
            {
                length = bytes.Length - offset;
            }

            StringBuilder sbts = new StringBuilder();

            for (int i = 0; i < length; i++)
            {
                sbts.Append(bytes[offset + i].ToString("X2"));
            }

            return sbts.ToString();
        }

        public static byte[] HexString2Bytes(string hex)
        {
            // Any character outside 0-9, A-F and a-f makes the whole result null; an empty string
            // passes and yields an empty array.
            for (int i = 0; i < hex.Length; i++)
            {
                char c = hex[i];

                if (c >= 65 && c <= 70)
                {
                    continue;
                }


                if (c >= 97 && c <= 102)
                {
                    continue;
                }

                if (c >= 48 && c <= 57)
                {
                    continue;
                }

                return null;
            }

            int textLength = hex.Length / 2 + hex.Length % 2;

            byte[] result = new byte[textLength];

            for (int i = 0, hexIdx = 0; hexIdx < hex.Length; hexIdx += 2, i++)
            {
                // An odd trailing digit fills the high nibble of the last byte, so "ABC" gives
                // {0xAB, 0xC0}.
                if (hexIdx + 1 == hex.Length)
                {
                    result[i] = (byte)(Convert.ToByte(hex[hexIdx].ToString(), 16) << 4);
                    break;
                }

                result[i] = (byte)((Convert.ToByte(hex[hexIdx].ToString(), 16) << 4) & 0xF0 | Convert.ToByte(hex[hexIdx + 1].ToString(), 16) & 0x0F);
            }

            return result;
        }

    }

}
