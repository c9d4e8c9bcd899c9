/*
 * Handles the same reader commands over TCP as ConnTCP, but reads asynchronously: Open connects
 * and starts a BeginReceive chain whose ReceiveCallback appends every chunk to the shared tmpBytes
 * array. The command and tag-read methods never call Receive; they send through SendData or
 * BeginSend, then poll tmpBytes, take its contents with Interlocked.Exchange and feed the growing
 * list to the frame parsers. stopReceive is shared as in ConnTCP: Stop, Close and DiscardBuffer
 * set it, and each wait clears it. Sent commands and errors are written to LogFile.Log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Runtime.InteropServices;
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// Receive state handed to BeginReceive: each callback reads at most BufferSize bytes into
    /// buffer, and sb gathers the same bytes as ASCII text.
    /// </summary>
    public class StateObject
    {
        public const int BufferSize = 1024;
        public Socket workSocket = null;
        public byte[] buffer = new byte[BufferSize];
        public StringBuilder sb = new StringBuilder();
        public byte[] RealData = new byte[0];
        public List<byte> RealList = new List<byte>();
    }
    public class ConnTCP_Bak : ConnBase
    {
        #region 构造、析构函数
        /// <summary>
        /// TCP通讯，传入参数格式：
        /// <para>xx.xx.xx.xx:xx</para>
        /// </summary>
        /// <param name="parm">IP地址:端口号</param>
        public ConnTCP_Bak(string parm)
            : base(parm)
        {
            // Parsed as in ConnTCP: "host:port", a bare host with port 9090, or fixed defaults for
            // host and port when parsing throws.
            try
            {
                if (parm.Contains(":"))
                {
                    strIpAddr = parm.Split(':')[0];   //读取写器的IP
                    portNum = int.Parse(parm.Split(':')[1]);
                }
                else
                {
                    strIpAddr = parm;
                    portNum = 9090;
                }
            }
            catch
            {
                strIpAddr = "192.168.1.116";
                portNum = 9090;
            }
        }

        ~ConnTCP_Bak()
        {
            if (skTcp != null && skTcp.Connected)
            {
                skTcp.Close();
            }
        }
        #endregion

        #region 属性
        bool isAsynchronousRead = false;
        public bool IsAsynchronousRead
        {
            get { return isAsynchronousRead; }
            set { isAsynchronousRead = value; }
        }

        bool isSendClose = false;


        public int ReadTimeOut
        {
            get
            {
                return readTimeOut;
            }
            set
            {
                readTimeOut = value;
            }
        }
        public bool IsSendClose
        {
            get { return isSendClose; }
            set
            {
                // Stored as false whenever asynchronous reading is on.
                isSendClose = isAsynchronousRead ? false : value;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 打开读写器端口，如果打开成功则：端口可以正常读写，否则：端口不可正常读写
        /// </summary>
        public override bool Open(out string errMsg)
        {
            try
            {
                errMsg = "TCP连接成功";
                IPAddress vIpAddress = null;
                if (IPAddress.TryParse(strIpAddr, out vIpAddress))
                {
                    IPEndPoint remoteEP = new IPEndPoint(vIpAddress, portNum); //新建IP对象；套接字

                    skTcp = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                    skTcp.ReceiveTimeout = readTimeOut;
                    // NoDelay turns off Nagle batching, so a short command leaves at once instead
                    // of waiting to be combined with later bytes.
                    skTcp.NoDelay = true;
                    skTcp.Connect(remoteEP); //建立连接
                    // The first receive starts the callback chain that fills tmpBytes.
                    state = new StateObject();
                    state.workSocket = skTcp;
                    // Each Open starts a new chain with a new StateObject; a chain on an earlier
                    // socket ends once that socket is closed, because EndReceive then throws and
                    // no further receive is posted.
                    skTcp.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReceiveCallback), state);

                    if (!skTcp.Connected)
                        errMsg = "TCP连接失败";

                    return skTcp.Connected;
                }
                else
                {
                    errMsg = "IP地址错误！";
                    return false;
                }
            }
            catch (Exception exp)
            {
                errMsg = exp.Message;
                return false;
            }
        }
        /// <summary>
        /// 关闭端口，如果关闭成功，则以后不可读写
        /// </summary>
        public override void Close()
        {
            // Setting the flag before the lock lets a polling loop on another thread stop at its
            // next check.
            stopReceive = true;   //停止对读卡数据的接收
            lock (ThreadObject)
            {
                if (skTcp != null)
                    if (skTcp.Connected)
                        skTcp.Close();
            }
        }

        /// <summary>
        /// 清空通信口缓冲区
        /// </summary>
        public override void DiscardBuffer()
        {
            stopReceive = true;   //停止对读卡数据的接收

            lock (ThreadObject)
            {
                if (skTcp != null)
                {
                    if (skTcp.Connected)
                    {
                        skTcp.Close();
                        // The lock is held through this second, so a Close or timeout update on
                        // another thread waits for it.
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
        }

        /// <summary>
        /// 发送数据操作
        /// </summary>
        /// <param name="vData">发送的数据</param>
        /// <param name="Analysis">帧解析方法</param>
        /// <returns>发送是否成功</returns>
        public override bool SendData(byte[] vData, RecvPacket Analysis)
        {
            // Sends through SendData(vData), which reopens and logs as needed, then polls tmpBytes
            // for up to four receive timeouts: ReceiveTimeout 500 ms gives 2000 ms.
            if (Analysis != null)
                FrameAnalysis = Analysis;   //注册帧解析方法
            stopReceive = true;
            if (!SendData(vData)) return false;
            else
            {
                LogFile.Log.Info("发送指令:" + BitConverter.ToString(vData));
                stopReceive = false;
                DateTime dtStart = DateTime.Now;
                List<byte> tmplist = new List<byte>();
                while (TimeSub(DateTime.Now, dtStart) < skTcp.ReceiveTimeout * 4)
                {

                    // An empty buffer goes straight back to the time check, without the 10 ms
                    // sleep.
                    if(tmpBytes.Length==0)
                        continue;

                    // Takes everything received so far and leaves an empty array in one atomic
                    // step, so bytes the callback adds afterwards wait for the next pass.
                    tmplist.AddRange(Interlocked.Exchange(ref tmpBytes, new byte[0]));
                    // The parser is given the whole list each time, so a reply split over several
                    // chunks is recognised once it is complete.
                    if (FrameAnalysis != null && FrameAnalysis.FrameAnalysis(tmplist.ToArray()))
                    {
                        return true;
                    }

                    System.Threading.Thread.Sleep(10);
                }
                return false;   //如果可以执行到这里则未返回True的命令都已失败告终
            }
        }

        /// <summary>
        /// Continues the receive chain. Each chunk is added to tmpBytes, and a fresh BeginReceive is
        /// posted only after data arrives, so a read of 0 bytes ends the chain.
        /// </summary>
        private void ReceiveCallback(IAsyncResult ar)
        {
            try
            {
                StateObject state = (StateObject)ar.AsyncState;
                Socket handler = state.workSocket;
                int read = handler.EndReceive(ar);
                if (read > 0)
                {
                    byte[] realData = new byte[read];
                    Array.Copy(state.buffer, 0, realData, 0, read);
                    // Appended to the bytes the read loops have not taken yet, so none is lost.
                    byte[] taken;
                    // Retries when a reader swapped tmpBytes between the read and the compare:
                    // with 5 bytes waiting and 8 arriving, 13 are stored, but if a reader took the
                    // 5 first, the retry stores just the 8.
                    do
                    {
                        taken = tmpBytes;
                    } while (Interlocked.CompareExchange(ref tmpBytes, taken.Concat(realData).ToArray(), taken) != taken);
                    state.sb.Append(Encoding.ASCII.GetString(state.buffer, 0, read));

                    handler.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0, new AsyncCallback(ReceiveCallback), state);
                }
            }
            catch(Exception e)
            {
                // An error is logged and, with no new BeginReceive posted, also ends the chain.
                LogFile.Log.Info("标签读取异常,错误原因:"+e.Message+"#"+e.StackTrace);
            }
        }

        /// <summary>
        /// Reopening through Open also starts a fresh receive chain. The method returns true once
        /// BeginSend has started; the byte count or send error is logged later by SendCallback.
        /// </summary>
        public override bool SendData(byte[] vData)
        {
            try
            {
                if (!skTcp.Connected)
                {
                    string errMsg;
                    bool openState = Open(out errMsg);
                    if (!openState)
                    {
                        LogFile.Log.Info("网口连接失败,错误原因:"+errMsg);
                        return false;
                    }
                }

                skTcp.SendTimeout = sendTimeOut;
                skTcp.BeginSend(vData, 0, vData.Length, SocketFlags.None,new AsyncCallback(SendCallback),skTcp);

                Thread.Sleep(5);
                LogFile.Log.Info("写标签:" + BitConverter.ToString(vData));
            }
            catch (Exception e)
            {
                LogFile.Log.Info("写标签失败:" + e.Message + "#" + e.StackTrace);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Runs when the send completes and only logs the result.
        /// </summary>
        private static void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket handler = (Socket)ar.AsyncState;
                int bytesSent = handler.EndSend(ar);
                LogFile.Log.Info(string.Format("Sent {0} bytes to client.", bytesSent));
            }
            catch (Exception e)
            {
                LogFile.Log.Info("发送异常:" + e.Message + "#" + e.StackTrace);
            }
        }
        /// <summary>
        /// 读标签数据
        /// </summary>
        /// <param name="vData">操作命令</param>
        /// <param name="memoryBank">内存区</param>
        /// <returns>成功为True,失败为False</returns>
        public override bool ReadTagData(byte[] vData, MemoryBank memoryBank)
        {
            // Returns true on an end frame, on Stop, or once ReadTimeOut ms pass with no new frame
            // or chunk; it returns false only when no network connection is reported after an
            // exception.
            if (!SendData(vData)) return false;

            List<byte> recvBytes = new List<byte>();
            int index;
            int len;
            TagData tagdata;
            bool isOver = false;
            lock (ThreadObject)
            {
                // The timeout is updated only on a connected socket, so a closed one does not
                // throw here.
                if (skTcp.Connected)
                    skTcp.ReceiveTimeout = readTimeOut;
            }
            stopReceive = false;
            DateTime DtStart = System.DateTime.Now;            
            while (!stopReceive)
            {
                // Parsing runs only while some buffered byte equals 0x01; each parsed frame raises
                // its event through FrameAnalysisTagData and restarts the idle clock.
                while (recvBytes.Contains((byte)0x01))
                {
                    if (stopReceive) return true;
                    if (FrameAnalysisTagData(memoryBank, ref recvBytes, out index, out len, out tagdata, out isOver))
                    {
                        DtStart = System.DateTime.Now;
                        if (isOver)
                        {
                            LogFile.Log.Info("解析正常");
                            stopReceive = true;
                            return true;
                        }
                    }
                    else
                    {
                        break;
                    }
                }
                try
                {
                    // The idle check runs before tmpBytes is looked at, so it fires even while no
                    // data arrives: with ReadTimeOut 3000 the read ends 3 s after the last frame
                    // or chunk.
                    if (TimeSub(DateTime.Now, DtStart) > ReadTimeOut && !isOver)
                    {
                        LogFile.Log.Info("接收数据超时，返回True");
                        stopReceive = true;
                        return true;
                    }

                    // An empty buffer loops back to the parse and idle checks without sleeping.
                    if(tmpBytes.Length==0)
                        continue;
                    byte[] chunk = Interlocked.Exchange(ref tmpBytes, new byte[0]);
                    recvBytes.AddRange(chunk);

                    DtStart = System.DateTime.Now;                    

                    GlobalParm.packetNumber += chunk.Length;
                }
                catch (Exception exp)
                {
                    //实际读写端口与设备连接已断开

                    if (!IsInternetConnected())
                    {
                        // Only a missing network connection ends the read with false; other errors
                        // let the loop continue.
                        LogFile.Log.Info("没有网线连接");
                        stopReceive = false;
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 读标签数据
        /// </summary>
        /// <param name="vData">操作命令</param>
        /// <param name="memoryBank">内存区</param>
        /// <returns>成功为True,失败为False</returns>
        public override bool CheckIsHaveTagData(byte[] vData, MemoryBank memoryBank)
        {
            // Waits for the first tag with a non-empty EPC, then closes and returns true; Stop
            // returns true, and ReceiveTimeout*5 ms without progress closes and returns false.
            if (!SendData(vData)) return false;

            List<byte> recvBytes = new List<byte>();
            int index;
            int len;
            TagData tagdata;
            bool isOver = false;
            lock (ThreadObject)
            {
                skTcp.ReceiveTimeout = readTimeOut;
            }
            // A stop left set by an earlier operation must not end this wait.
            stopReceive = false;
            DateTime DtStart = System.DateTime.Now;
            while (TimeSub(DateTime.Now, DtStart) < skTcp.ReceiveTimeout * 5)
            {
                if (stopReceive) return true;
                try
                {
                    // An empty buffer loops back to the time check without the 10 ms sleep.
                    if (tmpBytes.Length == 0)
                        continue;
                    recvBytes.AddRange(Interlocked.Exchange(ref tmpBytes, new byte[0]));

                    // Fewer than 16 buffered bytes are kept until more arrive.
                    if (recvBytes.Count < 16)
                    {
                        continue;
                    }
                    // Each parsed frame without an EPC is dropped, so the frames after it are read.
                    while (ReadTagFrameAnalysis.FrameAnalysisEpcData(recvBytes.ToArray(), out index, out len, out tagdata, out isOver))
                    {
                        if (!string.IsNullOrEmpty(tagdata.EPC))
                        {
                            stopReceive = true;
                            Close();
                            return true;
                        }
                        recvBytes.RemoveRange(0, index + len);
                    }

                    DtStart = System.DateTime.Now;
                }
                catch
                {
                }

                System.Threading.Thread.Sleep(10);
            }
            stopReceive = true;
            recvBytes.Clear();
            Close();
            return false;
        }



        /// <summary>
        /// 检查网线是否连接
        /// </summary>
        /// <returns></returns>
        public bool IsInternetConnected()
        {
            // Reports whether Windows sees any network connection, not whether this socket is
            // connected.
            int desc = 0;
            return InternetGetConnectedState(out desc, 0);
        }
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);




        /// <summary>
        /// Works like the ConnTCP version: the bank picks the parser, a parsed frame and any bytes
        /// before it are removed, and an event is raised for any EPC other than the empty string.
        /// </summary>
        private bool FrameAnalysisTagData(MemoryBank memoryBank, ref List<byte> tmplist, out int start, out int len, out ObteVex.TagData tagdata, out bool isOver)
        {
            if (memoryBank == MemoryBank.EPC)
            {
                if (ReadTagFrameAnalysis.FrameAnalysisEpcData(tmplist.ToArray(), out start, out len, out tagdata, out isOver))
                {
                    tmplist.RemoveRange(0, start + len);
                    if (memoryBank == MemoryBank.EPC)
                    {
                        if (tagdata.EPC != "") AddEvent(tagdata);
                    }
                    else
                    {
                        if (tagdata.EPC != "") AddEvent(tagdata);
                    }
                    return true;
                }

            }
            else
            {
                if (ReadTagFrameAnalysis.FrameAnalysisOtherData(tmplist.ToArray(), out start, out len, out tagdata, out isOver))
                {
                    tmplist.RemoveRange(0, start + len);
                    if (memoryBank == MemoryBank.EPC)
                    {
                        if (tagdata.EPC != "") AddEvent(tagdata);
                    }
                    else
                    {
                        if (tagdata.EPC != "") AddEvent(tagdata);
                    }
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 发送数据操作
        /// </summary>
        /// <param name="vData">发送的数据</param>
        /// <param name="Analysis">帧解析方法</param>
        /// <returns>发送是否成功</returns>
        public override bool SendOtherTagOperation(byte[] vData, RecvPacket Analysis)
        {
            // Calls BeginSend directly, with no callback or logging, after reopening if needed. It
            // returns true on a parsed reply and false on Stop, on timeout or on an exception.
            if (Analysis != null)
                FrameAnalysis = Analysis;   //注册帧解析方法
            stopReceive = true;
            if (!skTcp.Connected)
            {
                string errMsg;
                bool openState = Open(out errMsg);
                if (!openState) return false;
            }
            DateTime dtStart = DateTime.Now;
            skTcp.SendTimeout = sendTimeOut;
            skTcp.BeginSend(vData, 0, vData.Length, SocketFlags.None, null, null);
            stopReceive = false;
            dtStart = DateTime.Now;
            try
            {
                List<byte> tmplist = new List<byte>();
                // Spins with no sleep while tmpBytes is empty; it ends through Stop, a successful
                // parse, or four receive timeouts.
                while (!stopReceive && TimeSub(DateTime.Now, dtStart) < skTcp.ReceiveTimeout * 4)
                {
                    if (tmpBytes.Length == 0)
                        continue;
                    tmplist.AddRange(Interlocked.Exchange(ref tmpBytes, new byte[0]));

                    if (FrameAnalysis != null && FrameAnalysis.FrameAnalysis(tmplist.ToArray()))
                        return true;
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch (Exception exp)
            {
                return false;
            }
            return false;   //如果可以执行到这里则未返回True的命令都已失败告终
        }

        /// <summary>
        /// Returns true as soon as any EPC frame parses, even one with an empty EPC, and leaves the
        /// connection open; Stop also returns true. Exceptions are ignored, and ReceiveTimeout*10
        /// ms without progress returns false.
        /// </summary>
        public override bool CheckAntennaEnable(byte[] vData, MemoryBank memoryBank)
        {
            if (!SendData(vData)) return false;

            List<byte> recvBytes = new List<byte>();
            int index;
            int len;
            TagData tagdata;
            bool isOver = false;
            bool _isOk = false;
            lock (ThreadObject)
            {
                skTcp.ReceiveTimeout = readTimeOut;
            }
            // A stop left set by an earlier operation must not end this wait.
            stopReceive = false;
            DateTime DtStart = System.DateTime.Now;
            // With ReceiveTimeout 300 ms the limit is 3000 ms, restarted each time 16 or more
            // bytes fail to parse.
            while (TimeSub(DateTime.Now, DtStart) < skTcp.ReceiveTimeout * 10)
            {
                if (stopReceive) return true;
                try
                {

                    if (tmpBytes.Length == 0)
                        continue;
                    recvBytes.AddRange(Interlocked.Exchange(ref tmpBytes, new byte[0]));

                    if (recvBytes.Count < 16)
                    {
                        continue;
                    }

                    if (ReadTagFrameAnalysis.FrameAnalysisEpcData(recvBytes.ToArray(), out index, out len, out tagdata, out isOver))
                    {
                        _isOk = true;
                        break;

                    }

                    DtStart = System.DateTime.Now;
                }
                catch
                {
                }

                System.Threading.Thread.Sleep(10);
            }
            stopReceive = true;
            recvBytes.Clear();
            return _isOk;
        }

        #endregion

        #region 变量
        //连接参数
        string strIpAddr;   //IP地址
        int portNum = 80;   //端口号
        Socket skTcp;   //TCP连接对象

        public Thread threadCenter = null;

        //停止正在运行的指令
        bool stopReceive = false;


        /// <summary>
        /// Receive state of the chain started by the latest Open.
        /// </summary>
        volatile StateObject state;
        object ThreadObject = new object();
        object QueueObject = new object();
        #endregion

        /// <summary>
        /// Milliseconds from Time2 to Time1 from the hour, minute, second and millisecond parts: 2
        /// s 40 ms gives 2040.
        /// </summary>
        private long TimeSub(DateTime Time1, DateTime Time2)
        {
            TimeSpan SpanTime = Time1.Subtract(Time2);
            return SpanTime.Hours * 60 * 60 * 1000
                + SpanTime.Minutes * 60 * 1000
                + SpanTime.Seconds * 1000
                + SpanTime.Milliseconds;
        }
        public void Dispose()
        {
            Close();
        }
        /// <summary>
        /// Only sets the flag; the polling loops see it at their next check.
        /// </summary>
        public override void Stop()
        {
            stopReceive = true;
        }
        /// <summary>
        /// Handoff between the receive callback and the polling loops: the callback appends with a
        /// compare-and-swap loop and readers take everything with Interlocked.Exchange, so each
        /// received byte goes to at most one reader.
        /// </summary>
        private volatile byte[] tmpBytes = new byte[0];
    }
}
