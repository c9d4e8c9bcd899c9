using System.Collections.Generic;

namespace System
{
    /// <summary>
    /// Builds a request byte by byte, or reads a reply from the front. Plain Get/Put methods are
    /// big-endian; the _S ones are little-endian, the module's own order.
    /// </summary>
    public class ByteBuffer
    {
        private List<byte> buffer = new List<byte>();
        private int position = 0;

        public ByteBuffer()
        {
        }

        public ByteBuffer(byte[] data)
        {
            buffer.AddRange(data);
        }

        public void Initialize()
        {
            buffer.Clear();
            position = 0;
        }

        public void Put(byte value)
        {
            buffer.Add(value);
        }

        public void Put(byte[] values)
        {
            buffer.AddRange(values);
        }

        /// <summary>
        /// The arrays given here (register addresses, access types) already hold their bytes low
        /// byte first, so they go out in order.
        /// </summary>
        public void PutByte_S(byte[] values)
        {
            buffer.AddRange(values);
        }

        public void PutUShort2_S(ushort value)
        {
            buffer.Add((byte)value);
            buffer.Add((byte)(value >> 8));
        }

        public byte[] ToByteArray()
        {
            return buffer.ToArray();
        }

        public byte Get()
        {
            return buffer[position++];
        }

        /// <summary>
        /// The byte at index, counted from the start; the read position does not move.
        /// </summary>
        public byte Get(int index)
        {
            return buffer[index];
        }

        public int GetInt()
        {
            return (Get() << 24) | (Get() << 16) | (Get() << 8) | Get();
        }

        public int GetInt_S()
        {
            return Get() | (Get() << 8) | (Get() << 16) | (Get() << 24);
        }

        public ushort GetUShort2_S()
        {
            return (ushort)(Get() | (Get() << 8));
        }

        /// <summary>
        /// Two little-endian bytes as four hex digits, high byte first: 09 03 gives "0309".
        /// </summary>
        public string GetString2_S()
        {
            ushort value = GetUShort2_S();
            return value.ToString("X4");
        }
    }
}
