// A stand-in for the UHF RFID reader module, not the device.
using System;
using System.Threading;

namespace ReaderStandIn
{
    /// <summary>
    /// A stand-in for the UHF RFID reader module (not the device): it answers ObteVex.Reader over
    /// TCP on 127.0.0.1 from its own registers, OEM store, converter settings and the tags listed
    /// in tags.txt. Usage: ReaderStandIn.exe [port], port 9090 by default.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 9090;
            Server server = Server.Start(port);
            Console.WriteLine("Reader module stand-in listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
