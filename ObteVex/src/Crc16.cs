namespace ObteVex
{
    /// <summary>
    /// The tag's CRC-16 (ISO 18000-6C): polynomial 0x1021, preset 0xFFFF, result inverted.
    /// </summary>
    public class Crc16
    {
        /// <summary>
        /// CRC over PC and EPC, high byte first as the tag sends it.
        /// </summary>
        public static byte[] calcCrc16(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in data)
            {
                crc ^= (ushort)(b << 8);
                for (int i = 0; i < 8; i++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            crc = (ushort)~crc;
            return new byte[] { (byte)(crc >> 8), (byte)crc };
        }
    }
}
