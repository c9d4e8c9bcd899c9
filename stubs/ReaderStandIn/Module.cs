// A stand-in for the UHF RFID reader module, not the device: see Program.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ReaderStandIn
{
    /// <summary>
    /// The state of the stand-in module and its answers: MAC registers (antenna descriptors,
    /// inventory parameters and tag-mask registers banked by their SEL register), the OEM store,
    /// the converter board's settings and the tags. Handle takes one request and gives the bytes
    /// to send back in one write, or null when the module does not answer.
    /// </summary>
    public class Module
    {
        const int MAC_ERROR = 0x0005, MAC_LAST_ERROR = 0x0006;
        const int ENGTEST_ARG0 = 0x0100, ENGTEST_ARG1 = 0x0101, SET_FREQUENCY_KHZ = 0x010A, ENGTEST_RESULT = 0x0112;
        const int OEM_ADDR = 0x0500, OEM_DATA = 0x0501;
        const int ANT_DESC_SEL = 0x0701, ANT_DESC_CFG = 0x0702, ANT_DESC_PORTDEF = 0x0704, ANT_DESC_DWELL = 0x0705, ANT_DESC_RFPOWER = 0x0706, ANT_DESC_INV_CNT = 0x0707;
        const int QUERY_CFG = 0x0900, INV_CFG = 0x0901, INV_SEL = 0x0902, INV_ALG_PARM_0 = 0x0903, INV_EPC_MATCH_CFG = 0x0911, INV_EPCDAT_0 = 0x0912;
        const int TAGACC_BANK = 0x0A02, TAGACC_PTR = 0x0A03, TAGACC_CNT = 0x0A04, TAGACC_LOCKCFG = 0x0A05, TAGACC_ACCPWD = 0x0A06, TAGACC_KILLPWD = 0x0A07, TAGWRDAT_0 = 0x0A09;
        const int RFTC_ANTSENSRESTHRSH = 0x0B12, RFTC_ACTIVE_PROFILE = 0x0B5F, RFTC_CURRENT_PROFILE = 0x0B60, HST_CMD = 0xF000;

        /// <summary>
        /// MAC errors of this stand-in (MAC_ERROR and the command-end status).
        /// </summary>
        public const int ErrUnknownCommand = 0x0010, ErrBadParameter = 0x0011;
        /// <summary>
        /// Tag access errors (MacAccessErrorCode) reported in the tag-access packet and the
        /// command-end status; a locked field is refused like a wrong password.
        /// </summary>
        const int AccInvalidPassword = 0x0004, AccZeroKillPassword = 0x0005, AccCountInvalid = 0x0008;
        const byte BackscatterOverrun = 0x03, BackscatterLocked = 0x04;

        /// <summary>
        /// Registers banked by a select register: {select, first, last}.
        /// </summary>
        static readonly int[][] Banks =
        {
            new[] { ANT_DESC_SEL, ANT_DESC_CFG, ANT_DESC_INV_CNT },
            new[] { 0x0800, 0x0801, 0x080C },
            new[] { INV_SEL, INV_ALG_PARM_0, 0x0906 },
            new[] { 0x0A08, TAGWRDAT_0, 0x0A18 },
            new[] { 0x0B61, 0x0B62, 0x0B77 },
        };

        static readonly int[] BaudRates = { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800 };

        Dictionary<long, uint> regs = new Dictionary<long, uint>();
        Dictionary<uint, uint> oem = new Dictionary<uint, uint>();
        List<Tag> tags;
        bool carrierOn, txOn;
        int txPower, txGain;

        // Converter board settings.
        int baudRate = 115200;
        byte[] ip = { 192, 168, 1, 116 };
        int ipPort = 9090;
        byte[] mac = { 0x00, 0x08, 0x33, 0x12, 0x34, 0x56 };
        byte[] version = { 0x56, 0x31, 0x2E, 0x30, 0x2E, 0x30 };
        byte[] light = { 0x00 };

        public static readonly byte[] Serial = { 0x00, 0x00, 0x20, 0x26, 0x12, 0x13 };

        public Module(List<Tag> tags)
        {
            this.tags = tags;
            PowerOn();
        }

        public List<Tag> Tags { get { return tags; } }

        /// <summary>
        /// Radio registers at power-on: antenna descriptor 0 enabled on port 0 (antenna 4), 30 dBm,
        /// 2000 ms dwell; link profile 1; dynamic Q.
        /// </summary>
        void PowerOn()
        {
            regs.Clear();
            carrierOn = txOn = false;
            txPower = txGain = 0;
            for (int d = 0; d < 16; d++)
            {
                Set(ANT_DESC_SEL, (uint)d);
                Set(ANT_DESC_CFG, d == 0 ? 1u : 0u);
                Set(ANT_DESC_PORTDEF, (uint)(d % 4));
                Set(ANT_DESC_DWELL, 2000);
                Set(ANT_DESC_RFPOWER, 300);
                Set(ANT_DESC_INV_CNT, 0x2000);
            }
            Set(ANT_DESC_SEL, 0);
            Set(INV_SEL, 0);
            Set(INV_ALG_PARM_0, 0x4);
            Set(INV_SEL, 1);
            Set(INV_ALG_PARM_0, 0x40F4);
            Set(INV_CFG, 1);
            Set(RFTC_CURRENT_PROFILE, 1);
            Set(RFTC_ACTIVE_PROFILE, 1);
            Set(RFTC_ANTSENSRESTHRSH, 0xFFFF);
            Set(SET_FREQUENCY_KHZ, 915000);
        }

        long Key(int addr)
        {
            foreach (int[] bank in Banks)
            {
                if (addr >= bank[1] && addr <= bank[2])
                    return ((long)Get(bank[0]) + 1) << 16 | (uint)addr;
            }
            return addr;
        }

        uint Get(int addr)
        {
            uint value;
            return regs.TryGetValue(Key(addr), out value) ? value : 0;
        }

        void Set(int addr, uint value)
        {
            regs[Key(addr)] = value;
        }

        public byte[] Handle(byte[] req)
        {
            if (req[0] == 0x68)
                return Converter(req[1], req.Skip(4).Take(req[3]).ToArray());
            int addr = req[2] | req[3] << 8;
            uint value = BitConverter.ToUInt32(req, 4);
            if (req[0] == 0x00 && req[1] == 0x00)
                return new byte[] { 0x00, 0x00, req[2], req[3] }.Concat(Le(Get(addr))).ToArray();
            if (req[0] == 0x01 && req[1] == 0x00)
            {
                if (addr == HST_CMD)
                    return Command((int)value);
                Set(addr, value);
                return null;
            }
            if (req[0] == 0x40 && req[1] == 0x02)
                PowerOn();
            if (req[0] == 0x40 && req[1] == 0x03)
                return new byte[] { 0x40, 0x03, 0x00, 0x00, 0x00, 0x00, 0xBF, 0x00 };
            if (req[0] == 0xC0 && req[1] == 0x06)
                return new byte[] { 0xC0, 0x06 }.Concat(Serial).ToArray();
            // 40 01 (abort) has nothing to stop: every command has already answered in full.
            return null;
        }

        static byte[] Le(uint value)
        {
            return BitConverter.GetBytes(value);
        }

        /// <summary>
        /// A module packet: preamble 01, flags (pad byte count in the top two bits), type, length
        /// in 32-bit words after the 8-byte header, then the body padded to whole words.
        /// </summary>
        static byte[] Packet(int type, byte flags, byte[] body)
        {
            int pad = (4 - body.Length % 4) % 4;
            int words = (body.Length + pad) / 4;
            byte[] packet = new byte[8 + body.Length + pad];
            packet[0] = 0x01;
            packet[1] = (byte)(flags | pad << 6);
            packet[2] = (byte)type;
            packet[3] = (byte)(type >> 8);
            packet[4] = (byte)words;
            packet[5] = (byte)(words >> 8);
            Array.Copy(body, 0, packet, 8, body.Length);
            return packet;
        }

        /// <summary>
        /// Inventory packet (type 5): counter, RSSI and channel bytes, the physical port in the
        /// top two bits of byte 19, then PC, EPC and CRC.
        /// </summary>
        static byte[] InventoryPacket(Tag tag, int port)
        {
            byte[] head = new byte[12];
            head[11] = (byte)(port << 6);
            return Packet(0x0005, 0, head.Concat(tag.PcEpcCrc()).ToArray());
        }

        /// <summary>
        /// Tag-access packet (type 6): counter, the access command, the tag's backscatter error,
        /// the access error (little-endian), the words written, then the words read.
        /// </summary>
        static byte[] AccessPacket(byte command, byte backscatter, int error, int written, ushort[] data)
        {
            byte[] head = new byte[12];
            head[4] = command;
            head[5] = backscatter;
            head[6] = (byte)error;
            head[7] = (byte)(error >> 8);
            head[8] = (byte)written;
            byte flags = (byte)((error != 0 ? 0x01 : 0) | (backscatter != 0 ? 0x02 : 0));
            return Packet(0x0006, flags, head.Concat(Tag.WordBytes(data ?? new ushort[0])).ToArray());
        }

        byte[] Command(int cmd)
        {
            List<byte> reply = new List<byte>(Packet(0x0000, 0, Le((uint)cmd).Concat(Le(0)).ToArray()));
            int macError = 0, status = 0;
            switch (cmd)
            {
                case 0x02: // write OEM
                    oem[Get(OEM_ADDR)] = Get(OEM_DATA);
                    break;
                case 0x03: // read OEM
                    uint value;
                    oem.TryGetValue(Get(OEM_ADDR), out value);
                    reply.AddRange(Packet(0x3007, 0, Le(Get(OEM_ADDR)).Concat(Le(value)).ToArray()));
                    break;
                case 0x04: // engineering test
                    EngineeringTest();
                    break;
                case 0x0F: // inventory
                    foreach (KeyValuePair<Tag, int> seen in VisibleTags())
                        reply.AddRange(InventoryPacket(seen.Key, seen.Value));
                    break;
                case 0x10:
                case 0x11:
                case 0x12:
                case 0x13:
                    status = TagAccess(cmd, reply);
                    break;
                case 0x15: // clear error
                    break;
                case 0x17:
                    carrierOn = true;
                    break;
                case 0x18:
                    carrierOn = false;
                    break;
                case 0x19: // update link profile
                    if (Get(RFTC_CURRENT_PROFILE) > 3)
                        macError = ErrBadParameter;
                    else
                        Set(RFTC_ACTIVE_PROFILE, Get(RFTC_CURRENT_PROFILE));
                    break;
                case 0x27: // set frequency
                    uint khz = Get(SET_FREQUENCY_KHZ);
                    if (khz < 840000 || khz > 960000)
                        macError = ErrBadParameter;
                    break;
                default:
                    if (cmd < 0x01 || cmd > 0x2D || (cmd >= 0x07 && cmd <= 0x0B) || cmd == 0x16 || cmd == 0x1A)
                        macError = ErrUnknownCommand;
                    break;
            }
            Set(MAC_ERROR, (uint)macError);
            if (macError != 0)
                Set(MAC_LAST_ERROR, (uint)macError);
            if (status == 0)
                status = macError;
            byte[] end = new byte[8];
            Array.Copy(Le((uint)status), 0, end, 4, 4);
            reply.AddRange(Packet(0x0001, 0, end));
            return reply.ToArray();
        }

        /// <summary>
        /// ENGTEST_ARG0 low byte is the test. Test 0x16 drives the transmitter by its second byte
        /// (0 off, 1 on, 2 power from ARG1, 5 gain index from ARG1); test 0x0B leaves the ADC value
        /// in ENGTEST_RESULT.
        /// </summary>
        void EngineeringTest()
        {
            uint arg0 = Get(ENGTEST_ARG0), arg1 = Get(ENGTEST_ARG1);
            if ((arg0 & 0xFF) == 0x0B)
                Set(ENGTEST_RESULT, (uint)Adc());
            if ((arg0 & 0xFF) != 0x16)
                return;
            switch ((arg0 >> 8) & 0xFF)
            {
                case 0: txOn = false; break;
                case 1: txOn = true; break;
                case 2: txPower = (int)arg1; break;
                case 5: txGain = (int)(arg1 & 0xFF); break;
            }
        }

        /// <summary>
        /// The RF detector: 0 with the carrier and transmitter off; otherwise twice the power
        /// level (the EnableTxSetAll power if one was set, else antenna descriptor 0's RF power in
        /// 0.1 dBm) plus the gain index.
        /// </summary>
        int Adc()
        {
            if (!carrierOn && !txOn)
                return 0;
            int level = txPower;
            if (level == 0)
            {
                uint sel = Get(ANT_DESC_SEL);
                Set(ANT_DESC_SEL, 0);
                level = (int)Get(ANT_DESC_RFPOWER);
                Set(ANT_DESC_SEL, sel);
            }
            return level * 2 + txGain;
        }

        /// <summary>
        /// Tags that answer, with the physical port they answer on: for each enabled antenna
        /// descriptor in order, the live tags on its port (antenna % 4) that pass the
        /// post-singulation match.
        /// </summary>
        List<KeyValuePair<Tag, int>> VisibleTags()
        {
            List<KeyValuePair<Tag, int>> seen = new List<KeyValuePair<Tag, int>>();
            uint sel = Get(ANT_DESC_SEL);
            for (int d = 0; d < 16; d++)
            {
                Set(ANT_DESC_SEL, (uint)d);
                if ((Get(ANT_DESC_CFG) & 1) == 0)
                    continue;
                int port = (int)(Get(ANT_DESC_PORTDEF) & 0x03);
                foreach (Tag tag in tags)
                {
                    if (!tag.Killed && tag.Antenna % 4 == port && Matches(tag))
                        seen.Add(new KeyValuePair<Tag, int>(tag, port));
                }
            }
            Set(ANT_DESC_SEL, sel);
            return seen;
        }

        /// <summary>
        /// HST_INV_EPC_MATCH_CFG: bit 0 enables, bit 1 selects the tags that do not match, bits
        /// 2-10 are the length and bits 11-19 the offset in bits into the EPC; the mask is in
        /// HST_INV_EPCDAT_0_3.., its first byte in the low byte.
        /// </summary>
        bool Matches(Tag tag)
        {
            uint cfg = Get(INV_EPC_MATCH_CFG);
            if ((cfg & 1) == 0)
                return true;
            int len = (int)(cfg >> 2) & 0x1FF, offset = (int)(cfg >> 11) & 0x1FF;
            byte[] epc = Tag.WordBytes(tag.EpcWords);
            bool match = offset + len <= epc.Length * 8;
            for (int i = 0; match && i < len; i++)
            {
                int maskByte = (int)(Get(INV_EPCDAT_0 + i / 32) >> (i / 8 % 4 * 8)) & 0xFF;
                int bit = offset + i;
                match = ((epc[bit / 8] >> (7 - bit % 8)) & 1) == ((maskByte >> (7 - i % 8)) & 1);
            }
            return (cfg & 2) != 0 ? !match : match;
        }

        /// <summary>
        /// Read (0x10) answers every visible tag; write (0x11), lock (0x12) and kill (0x13) act on
        /// the first. Each tag gives an inventory packet and a tag-access packet; the last access
        /// error is the command's status.
        /// </summary>
        int TagAccess(int cmd, List<byte> reply)
        {
            int status = 0;
            foreach (KeyValuePair<Tag, int> seen in VisibleTags())
            {
                Tag tag = seen.Key;
                reply.AddRange(InventoryPacket(tag, seen.Value));
                ushort[] data = null;
                byte backscatter = 0;
                int written = 0;
                int error;
                if (cmd == 0x10)
                    error = Read(tag, out data, out backscatter);
                else if (Get(TAGACC_ACCPWD) != tag.AccessPwd)
                    error = AccInvalidPassword;
                else if (cmd == 0x11)
                    error = Write(tag, out written, out backscatter);
                else if (cmd == 0x12)
                    error = Lock(tag, out backscatter);
                else
                    error = Kill(tag);
                reply.AddRange(AccessPacket((byte)(0xC1 + cmd - 0x0F), backscatter, error, written, data));
                if (error != 0)
                    status = error;
                if (cmd != 0x10)
                    break;
            }
            return status;
        }

        /// <summary>
        /// A bank as the tag reads it; word 0 of the EPC bank is the CRC.
        /// </summary>
        static ushort[] BankWords(Tag tag, int bank)
        {
            ushort[] words = (ushort[])tag.Banks[bank].Clone();
            if (bank == Tag.Epc)
            {
                byte[] crc = Tag.Crc16(Tag.WordBytes(new[] { words[1] }.Concat(tag.EpcWords).ToArray()));
                words[0] = (ushort)(crc[0] << 8 | crc[1]);
            }
            return words;
        }

        /// <summary>
        /// Lock field of a word: kill and access password in the reserved bank, else the bank's.
        /// </summary>
        static int LockField(int bank, int word)
        {
            return bank == Tag.Reserved ? (word < 2 ? 0 : 1) : bank + 1;
        }

        int Read(Tag tag, out ushort[] data, out byte backscatter)
        {
            data = null;
            backscatter = 0;
            uint accPwd = Get(TAGACC_ACCPWD);
            if (accPwd != 0 && accPwd != tag.AccessPwd)
                return AccInvalidPassword;
            bool secured = tag.AccessPwd == 0 || accPwd == tag.AccessPwd;
            int bank = (int)Get(TAGACC_BANK) & 3, ptr = (int)Get(TAGACC_PTR), cnt = (int)Get(TAGACC_CNT);
            ushort[] words = BankWords(tag, bank);
            if (cnt == 0)
                cnt = Math.Max(0, words.Length - ptr);
            if (ptr + cnt > words.Length)
            {
                backscatter = BackscatterOverrun;
                return AccCountInvalid;
            }
            for (int w = ptr; bank == Tag.Reserved && w < ptr + cnt; w++)
            {
                int lockState = w < 4 ? tag.Locks[LockField(bank, w)] : 0;
                if (lockState == 3 || (lockState == 2 && !secured))
                {
                    backscatter = BackscatterLocked;
                    return AccInvalidPassword;
                }
            }
            data = words.Skip(ptr).Take(cnt).ToArray();
            return 0;
        }

        /// <summary>
        /// HST_TAGWRDAT_0 + i holds the word in its low 16 bits and its word offset (added to
        /// HST_TAGACC_PTR) in the high 16; HST_TAGACC_CNT words are written, all or none.
        /// </summary>
        int Write(Tag tag, out int written, out byte backscatter)
        {
            written = 0;
            backscatter = 0;
            int bank = (int)Get(TAGACC_BANK) & 3, ptr = (int)Get(TAGACC_PTR), cnt = (int)Get(TAGACC_CNT);
            ushort[] words = tag.Banks[bank];
            int[] addrs = new int[cnt];
            ushort[] values = new ushort[cnt];
            for (int i = 0; i < cnt; i++)
            {
                uint reg = Get(TAGWRDAT_0 + i);
                addrs[i] = ptr + (int)(reg >> 16);
                values[i] = (ushort)reg;
                if (addrs[i] >= words.Length)
                {
                    backscatter = BackscatterOverrun;
                    return AccCountInvalid;
                }
                if (tag.Locks[LockField(bank, addrs[i])] == 3)
                {
                    backscatter = BackscatterLocked;
                    return AccInvalidPassword;
                }
            }
            for (int i = 0; i < cnt; i++)
                words[addrs[i]] = values[i];
            written = cnt;
            return 0;
        }

        /// <summary>
        /// HST_TAGACC_LOCKCFG: 10 action bits (two for each field, kill password first) and the
        /// same 10 bits above them as mask. A permanently set field refuses any change.
        /// </summary>
        int Lock(Tag tag, out byte backscatter)
        {
            backscatter = 0;
            uint cfg = Get(TAGACC_LOCKCFG);
            int[] locks = (int[])tag.Locks.Clone();
            for (int f = 0; f < 5; f++)
            {
                int shift = (4 - f) * 2;
                int mask = (int)(cfg >> (10 + shift)) & 3, action = (int)(cfg >> shift) & 3;
                int next = (locks[f] & ~mask) | (action & mask);
                if (next != locks[f] && (locks[f] & 1) != 0)
                {
                    backscatter = BackscatterLocked;
                    return AccInvalidPassword;
                }
                locks[f] = next;
            }
            tag.Locks = locks;
            return 0;
        }

        int Kill(Tag tag)
        {
            if (tag.KillPwd == 0)
                return AccZeroKillPassword;
            if (Get(TAGACC_KILLPWD) != tag.KillPwd)
                return AccInvalidPassword;
            tag.Killed = true;
            return 0;
        }

        /// <summary>
        /// Converter board frame: an answer has the command with 0x80 added, an error answer 0xC0
        /// and one error byte (01: value refused, 02: unknown command). Sets answer 00.
        /// </summary>
        byte[] Converter(byte cmd, byte[] data)
        {
            byte[] ok = { 0x00 };
            switch (cmd)
            {
                case 0x01: return UserFrame(cmd | 0x80, new[] { (byte)(baudRate >> 24), (byte)(baudRate >> 16), (byte)(baudRate >> 8), (byte)baudRate });
                case 0x02:
                    int rate = data[0] << 24 | data[1] << 16 | data[2] << 8 | data[3];
                    if (!BaudRates.Contains(rate))
                        return UserFrame(cmd | 0xC0, new byte[] { 0x01 });
                    baudRate = rate;
                    return UserFrame(cmd | 0x80, ok);
                case 0x03: return UserFrame(cmd | 0x80, ip);
                case 0x04: ip = data.Take(4).ToArray(); return UserFrame(cmd | 0x80, ok);
                case 0x05: return UserFrame(cmd | 0x80, new[] { (byte)(ipPort >> 8), (byte)ipPort });
                case 0x06:
                    int port = data[0] << 8 | data[1];
                    if (port == 0)
                        return UserFrame(cmd | 0xC0, new byte[] { 0x01 });
                    ipPort = port;
                    return UserFrame(cmd | 0x80, ok);
                case 0x07: return UserFrame(cmd | 0x80, mac);
                case 0x08: mac = data.Take(6).ToArray(); return UserFrame(cmd | 0x80, ok);
                case 0x09: return UserFrame(cmd | 0x80, version);
                case 0x0A: version = data; return UserFrame(cmd | 0x80, ok);
                case 0x0B: light = data; return UserFrame(cmd | 0x80, ok);
                default: return UserFrame(cmd | 0xC0, new byte[] { 0x02 });
            }
        }

        /// <summary>
        /// 68 cmd sub len data checksum 16, the checksum being the byte sum from 68 through data.
        /// </summary>
        static byte[] UserFrame(int cmd, byte[] data)
        {
            List<byte> frame = new List<byte> { 0x68, (byte)cmd, 0x00, (byte)data.Length };
            frame.AddRange(data);
            byte sum = 0;
            foreach (byte b in frame)
                sum += b;
            frame.Add(sum);
            frame.Add(0x16);
            return frame.ToArray();
        }
    }
}
