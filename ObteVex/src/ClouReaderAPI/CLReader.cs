using System.Collections.Generic;
using ClouReaderAPI.ClouInterface;
using ClouReaderAPI.Models;
using ObteVex;

namespace ClouReaderAPI
{
    /// <summary>
    /// Connections to readers, each an ObteVex.Reader keyed by the parameter string it was
    /// opened with (the connection id).
    /// </summary>
    public static class CLReader
    {
        private class Connection
        {
            public Reader Reader;
            public IAsynchronousMessage Msg;
            // Bank of the running read; a tag's bank data is its TID only for a TID read.
            public volatile int Bank = (int)MemoryBank.EPC;
        }

        private static readonly Dictionary<string, Connection> connections = new Dictionary<string, Connection>();

        /// <summary>"COM1:115200": the port name; ConnCOM sets the baud rate itself.</summary>
        public static bool CreateSerialConn(string connParam, IAsynchronousMessage msg)
        {
            return Open(connParam, PortType.COM, connParam.Split(':')[0], msg);
        }

        /// <summary>"ip:port", as ConnTCP reads it.</summary>
        public static bool CreateTcpConn(string connParam, IAsynchronousMessage msg)
        {
            return Open(connParam, PortType.TCP, connParam, msg);
        }

        /// <summary>"addr:COM1:115200": a serial link on the port name; the bus address is not
        /// used by Reader.</summary>
        public static bool Create485Conn(string connParam, IAsynchronousMessage msg)
        {
            string[] parts = connParam.Split(':');
            return Open(connParam, PortType.COM, parts.Length > 1 ? parts[1] : parts[0], msg);
        }

        public static void CloseConn(string connID)
        {
            Connection conn;
            lock (connections)
            {
                if (connID == null || !connections.TryGetValue(connID, out conn))
                    return;
                connections.Remove(connID);
            }
            conn.Reader.Close();
            conn.Msg.PortClosing(connID);
        }

        private static bool Open(string connID, PortType portType, string para, IAsynchronousMessage msg)
        {
            CloseConn(connID);
            Connection conn = new Connection { Reader = new Reader(), Msg = msg };
            string errMsg;
            if (!conn.Reader.Open(new PutInPara { portType = portType, para = para }, out errMsg))
            {
                msg.WriteDebugMsg("Connect " + connID + " failed: " + errMsg);
                // A link that opened but found no module is closed again.
                conn.Reader.Close();
                return false;
            }
            conn.Reader.OnCycleTagDataRecived += tag => OnTag(conn, tag);
            conn.Reader.OnReaderOperationError += err => conn.Msg.WriteDebugMsg(err);
            conn.Reader.ReadTagDataManager.OnReaderOperationError += err => conn.Msg.WriteDebugMsg(err);
            lock (connections)
                connections[connID] = conn;
            msg.PortConneting(connID);
            return true;
        }

        private static void OnTag(Connection conn, TagData tag)
        {
            Tag_Model model = new Tag_Model
            {
                EPC = tag.EPC,
                TID = conn.Bank == (int)MemoryBank.TID ? tag.OtherTagData : "",
                ANT_NUM = tag.ChannelIndex_Antenna,
            };
            conn.Msg.OutPutTags(model);
        }

        private static Connection Find(string connID)
        {
            Connection conn;
            lock (connections)
                return connID != null && connections.TryGetValue(connID, out conn) ? conn : null;
        }

        public static class RFID_OPTION
        {
            // 30 dBm: the power Reader itself uses for tag access. 200 ms dwell: the module stays
            // that long on each enabled antenna, and Reader's looped bank read pauses as long after
            // switching antennas. 0x2000 rounds: the count Reader.SetAntennaEnable uses.
            private const int Power = 30;
            private const int Dwell = 200;
            private const int Cycles = 0x2000;

            /// <summary>
            /// "antMask|readType|bank,len": antMask bits 1,2,4,8 = antennas 1-4; readType 0 single,
            /// 1 loop; "2,0006" reads 6 words of the TID bank, no third part reads EPC.
            /// Returns "" when the read started, otherwise the error.
            /// </summary>
            public static string GetEPC(string connID, string param)
            {
                Connection conn = Find(connID);
                if (conn == null)
                    return "No connection " + connID;
                string[] parts = param.Split('|');
                int antMask = int.Parse(parts[0]);
                ReadType readType = parts.Length > 1 && parts[1] == "1" ? ReadType.循环 : ReadType.单次;
                MemoryBank bank = MemoryBank.EPC;
                int len = 0;
                if (parts.Length > 2)
                {
                    string[] bankLen = parts[2].Split(',');
                    bank = (MemoryBank)int.Parse(bankLen[0]);
                    len = int.Parse(bankLen[1]);
                }
                string err;
                if (!EnableAntennas(conn.Reader, antMask, out err))
                {
                    conn.Msg.WriteDebugMsg("Read failed: " + err);
                    return err;
                }
                conn.Bank = (int)bank;
                conn.Reader.StartReadTagData(readType, bank, 0, len, "00000000");
                return "";
            }

            public static void StopReader(string connID)
            {
                Connection conn = Find(connID);
                if (conn == null)
                    return;
                if (!conn.Reader.StopReadTagData())
                    conn.Msg.WriteDebugMsg("Stop reader failed");
            }

            private static bool EnableAntennas(Reader reader, int antMask, out string err)
            {
                err = "";
                for (int ant = 1; ant <= 4; ant++)
                {
                    bool enable = (antMask & (1 << (ant - 1))) != 0;
                    if (!reader.SetAntennaAndParm(ant, Power, Dwell, Cycles, enable, out err))
                    {
                        err = "Antenna " + ant + ": " + err;
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
