// A stand-in for the UHF RFID reader module, not the device: see Program.cs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace ReaderStandIn
{
    /// <summary>
    /// Listens on 127.0.0.1 and serves each connection on its own thread; the module state is
    /// shared by all connections under one lock. Requests are 8 bytes, or a converter frame
    /// 68 cmd sub len data checksum 16; each answer goes out in one write.
    /// </summary>
    public class Server
    {
        TcpListener listener;
        Module module;
        List<Socket> clients = new List<Socket>();
        volatile bool stopped;

        public int Port { get; private set; }

        /// <summary>
        /// Starts listening; port 0 takes a free one. Tags come from tags.txt beside the program.
        /// </summary>
        public static Server Start(int port)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            Server server = new Server();
            server.module = new Module(Tag.Load(Path.Combine(dir, "tags.txt")));
            server.listener = new TcpListener(IPAddress.Loopback, port);
            server.listener.Start();
            server.Port = ((IPEndPoint)server.listener.LocalEndpoint).Port;
            new Thread(server.AcceptLoop) { IsBackground = true }.Start();
            return server;
        }

        public void Stop()
        {
            stopped = true;
            listener.Stop();
            lock (clients)
            {
                foreach (Socket client in clients)
                    client.Close();
                clients.Clear();
            }
        }

        void AcceptLoop()
        {
            while (!stopped)
            {
                Socket client;
                try
                {
                    client = listener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                client.NoDelay = true;
                lock (clients)
                    clients.Add(client);
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        void Serve(Socket client)
        {
            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[4096];
            try
            {
                int n;
                while ((n = client.Receive(buffer)) > 0)
                {
                    for (int i = 0; i < n; i++)
                        pending.Add(buffer[i]);
                    byte[] request;
                    while ((request = NextRequest(pending)) != null)
                    {
                        byte[] reply;
                        lock (module)
                            reply = module.Handle(request);
                        if (reply != null)
                            client.Send(reply);
                    }
                }
            }
            catch (Exception)
            {
            }
            client.Close();
            lock (clients)
                clients.Remove(client);
        }

        /// <summary>
        /// Takes the next whole request off the front, dropping bytes that start no valid frame.
        /// </summary>
        static byte[] NextRequest(List<byte> pending)
        {
            while (pending.Count > 0 && pending[0] == 0x68)
            {
                if (pending.Count < 4 || pending.Count < pending[3] + 6)
                    return null;
                int len = pending[3] + 6;
                byte sum = 0;
                for (int i = 0; i < len - 2; i++)
                    sum += pending[i];
                if (pending[len - 2] == sum && pending[len - 1] == 0x16)
                    return Take(pending, len);
                pending.RemoveAt(0);
            }
            return pending.Count >= 8 ? Take(pending, 8) : null;
        }

        static byte[] Take(List<byte> pending, int count)
        {
            byte[] request = pending.GetRange(0, count).ToArray();
            pending.RemoveRange(0, count);
            return request;
        }
    }
}
