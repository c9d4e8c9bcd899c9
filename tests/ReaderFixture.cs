using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using ReaderStandIn;
using Xunit;

// One test class at a time: the Reader's 200 ms receive timeout is too short for three stand-ins at once on a small machine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ObteVex.Tests
{
    /// <summary>
    /// Each test gets a fresh reader module stand-in on a free port and a Reader opened to it
    /// over TCP; tags delivered by OnCycleTagDataRecived and errors raised by the Reader are kept.
    /// </summary>
    public abstract class ReaderFixture : IDisposable
    {
        // The stand-in's tags (stubs/ReaderStandIn/tags.txt).
        protected const string Epc1 = "E2806894000050123456A0B1", Epc2 = "E2806894000050123456A0B2";
        protected const string Epc3 = "E2806894000050123456A0B3", Epc4 = "300833B2DDD9014000000004";
        protected const string Tid1 = "E20034120130F40012345678", Tid2 = "E20034120130F400AABBCCDD";
        protected const string Tid3 = "E20034120130F40022446688";
        protected const string NoPwd = "00000000";

        protected readonly Server StandIn;
        protected readonly Reader Reader = new Reader();
        protected readonly List<TagData> Tags = new List<TagData>();
        protected readonly List<string> Errors = new List<string>();

        protected ReaderFixture()
        {
            StandIn = Server.Start(0);
            string err;
            Assert.True(Reader.Open(Link(StandIn.Port), out err), err);
            Reader.OnCycleTagDataRecived += t => { lock (Tags) Tags.Add(t); };
            Reader.OnReaderOperationError += e => { lock (Errors) Errors.Add(e); };
        }

        public void Dispose()
        {
            Reader.Close();
            StandIn.Stop();
        }

        protected static PutInPara Link(int port)
        {
            return new PutInPara { portType = PortType.TCP, para = "127.0.0.1:" + port };
        }

        /// <summary>
        /// Tags received so far.
        /// </summary>
        protected List<TagData> Seen()
        {
            lock (Tags)
                return Tags.ToList();
        }

        /// <summary>
        /// Runs StartReadTagData and waits (at most 3 s) until at least count tags came in, then
        /// stops the read. count 0 waits a fixed 0.6 s.
        /// </summary>
        protected List<TagData> Read(ReadType type, MemoryBank bank, int count, int words = 0, string pwd = NoPwd, int pwdType = 0)
        {
            lock (Tags)
                Tags.Clear();
            Reader.StartReadTagData(type, bank, pwdType, words, pwd);
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < (count == 0 ? 600 : 3000) && (count == 0 || Seen().Count < count))
                Thread.Sleep(10);
            Assert.True(Reader.StopReadTagData());
            return Seen();
        }

        /// <summary>
        /// One inventory: "antenna:EPC" of each tag, sorted.
        /// </summary>
        protected string[] Inventory()
        {
            lock (Tags)
                Tags.Clear();
            Assert.True(Reader.TagInventory());
            return Seen().Select(t => t.ChannelIndex_Antenna + ":" + t.EPC).OrderBy(s => s).ToArray();
        }
    }
}
