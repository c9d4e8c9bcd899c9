// A stand-in for the UHF RFID reader module, not the device: see Program.cs.
using System;
using System.Collections.Generic;
using System.IO;

namespace ReaderStandIn
{
    /// <summary>
    /// One ISO 18000-6C tag in front of the stand-in: its four memory banks as 16-bit words, the
    /// lock state of its five fields and whether it has been killed.
    /// </summary>
    public class Tag
    {
        public const int Reserved = 0, Epc = 1, Tid = 2, User = 3;

        public int Antenna;
        public bool Killed;
        public ushort[][] Banks = new ushort[4][];
        /// <summary>
        /// Lock action of kill password, access password, EPC, TID and USER (the order of
        /// HST_TAGACC_LOCKCFG): 0 open, 1 permanently open, 2 password-locked, 3 permanently locked.
        /// </summary>
        public int[] Locks = new int[5];

        public uint AccessPwd { get { return (uint)(Banks[Reserved][2] << 16 | Banks[Reserved][3]); } }
        public uint KillPwd { get { return (uint)(Banks[Reserved][0] << 16 | Banks[Reserved][1]); } }

        /// <summary>
        /// EPC words after the PC, as many as the PC's length field says.
        /// </summary>
        public ushort[] EpcWords
        {
            get
            {
                ushort[] bank = Banks[Epc];
                int len = Math.Min(bank[1] >> 11, bank.Length - 2);
                ushort[] epc = new ushort[len];
                Array.Copy(bank, 2, epc, 0, len);
                return epc;
            }
        }

        /// <summary>
        /// PC, EPC and CRC-16 as the tag backscatters them, high byte first.
        /// </summary>
        public byte[] PcEpcCrc()
        {
            List<byte> bytes = new List<byte>();
            bytes.AddRange(WordBytes(new[] { Banks[Epc][1] }));
            bytes.AddRange(WordBytes(EpcWords));
            bytes.AddRange(Crc16(bytes.ToArray()));
            return bytes.ToArray();
        }

        public static byte[] WordBytes(ushort[] words)
        {
            byte[] bytes = new byte[words.Length * 2];
            for (int i = 0; i < words.Length; i++)
            {
                bytes[i * 2] = (byte)(words[i] >> 8);
                bytes[i * 2 + 1] = (byte)words[i];
            }
            return bytes;
        }

        /// <summary>
        /// ISO 18000-6C CRC-16: polynomial 0x1021, preset 0xFFFF, inverted, high byte first.
        /// </summary>
        public static byte[] Crc16(byte[] data)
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

        static ushort[] HexWords(string hex)
        {
            ushort[] words = new ushort[hex.Length / 4];
            for (int i = 0; i < words.Length; i++)
                words[i] = Convert.ToUInt16(hex.Substring(i * 4, 4), 16);
            return words;
        }

        /// <summary>
        /// One line of the tag file: antenna EPC TID USER access-password kill-password. The EPC
        /// bank holds CRC, PC and room for a 128-bit EPC; the TID bank is permanently locked.
        /// </summary>
        public static Tag Parse(string line)
        {
            string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            Tag tag = new Tag();
            tag.Antenna = int.Parse(f[0]);
            ushort[] epc = HexWords(f[1]);
            ushort[] epcBank = new ushort[2 + Math.Max(8, epc.Length)];
            epcBank[1] = (ushort)(epc.Length << 11);
            Array.Copy(epc, 0, epcBank, 2, epc.Length);
            tag.Banks[Epc] = epcBank;
            tag.Banks[Tid] = HexWords(f[2]);
            tag.Banks[User] = HexWords(f[3]);
            tag.Banks[Reserved] = HexWords(f[5] + f[4]);
            tag.Locks[3] = 3;
            return tag;
        }

        public static List<Tag> Load(string path)
        {
            List<Tag> tags = new List<Tag>();
            foreach (string line in File.ReadAllLines(path))
            {
                if (line.Trim().Length > 0 && !line.TrimStart().StartsWith("#"))
                    tags.Add(Parse(line));
            }
            return tags;
        }
    }
}
