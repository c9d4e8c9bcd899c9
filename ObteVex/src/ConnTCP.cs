/*
 * Talks to a reader over a TCP socket with blocking reads: the constructor parses a host and port,
 * Open connects, and each command method sends bytes with a BeginSend that is not awaited, then
 * pulls replies with Socket.Receive on the calling thread. Received bytes are gathered in a list
 * and handed to a frame parser, either the registered RecvPacket for command replies or
 * ReadTagFrameAnalysis for tag reads, where FrameAnalysisTagData raises AddEvent for each tag. The
 * stopReceive flag is shared by all wait loops: Stop, Close and DiscardBuffer set it to end a
 * running read from another thread, and each read method clears it before it waits. Sending
 * methods reopen the socket when it is not connected, so a close after an error or after
 * DiscardBuffer is recovered on the next command.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using System.Runtime.InteropServices;
using ObteVex;
namespace ObteVex
{
    public class ConnTCP : ConnBase
    {
        #region 构造、析构函数
        /// <summary>
        /// TCP通讯，传入参数格式：
        /// <para>xx.xx.xx.xx:xx</para>
        /// </summary>
        /// <param name="parm">IP地址:端口号</param>
        public ConnTCP(string parm)
            : base(parm)
        {
            // Accepts "host:port" or a bare host, which gets port 9090; "host:6000" splits into
            // "host" and 6000. Any exception, such as a port text that int.Parse rejects, drops to
            // the catch, which replaces both host and port with fixed defaults, so "host:abc" does
            // not keep its host.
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

        /// <summary>
        /// Closes a socket that is still connected when the object is collected without Close or
        /// Dispose.
        /// </summary>
        ~ConnTCP()
        {
            if (skTcp != null && skTcp.Connected)
            {
                skTcp.Close();
            }
        }
        #endregion

        #region 属性
        bool isAsynchronousRead = false;
        /// <summary>
        /// Its value decides what the IsSendClose setter stores.
        /// </summary>
        public bool IsAsynchronousRead
        {
            get { return isAsynchronousRead; }
            set { isAsynchronousRead = value; }
        }

        bool isSendClose = false;


        /// <summary>
        /// Wraps the inherited readTimeOut in milliseconds. Open copies it into the socket's
        /// ReceiveTimeout, and ReadTagData, CheckIsHaveTagData and CheckAntennaEnable copy it again
        /// before they wait, so a change takes effect at the next of those calls.
        /// </summary>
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
                // While asynchronous reading is on, any value set is stored as false.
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
                // An address that IPAddress.TryParse rejects returns false without creating a
                // socket; host names are not resolved here. errMsg starts as the success text and
                // is overwritten on each failing path.
                if (IPAddress.TryParse(strIpAddr, out vIpAddress))
                {
                    IPEndPoint remoteEP = new IPEndPoint(vIpAddress, portNum); //新建IP对象；套接字

                    // A new socket is created on every call, and its ReceiveTimeout is set before
                    // Connect so that every later blocking Receive is bounded.
                    skTcp = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                    skTcp.ReceiveTimeout = readTimeOut;
                    // Connect blocks and throws when the peer refuses or cannot be reached; the
                    // catch then closes the new socket and returns the exception text as errMsg.
                    skTcp.Connect(remoteEP); //建立连接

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
                if (skTcp != null)
                    skTcp.Close();
                return false;
            }
        }
        /// <summary>
        /// 关闭端口，如果关闭成功，则以后不可读写
        /// </summary>
        public override void Close()
        {
            // Setting the flag before taking the lock lets a wait loop on another thread stop at
            // its next check; the lock keeps the close apart from the ReceiveTimeout updates made
            // under the same lock.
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
            // Unread data is dropped by closing the connection; the next send sees Connected as
            // false and opens a fresh socket.
            stopReceive = true;   //停止对读卡数据的接收

            lock (ThreadObject)
            {
                if (skTcp != null)
                {
                    if (skTcp.Connected)
                    {
                        skTcp.Close();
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
            // The parser stays registered after this call and is reused by later calls that pass
            // null.
            if (Analysis != null)
                FrameAnalysis = Analysis;   //注册帧解析方法
            // Signals any running wait loop to stop before this command starts.
            stopReceive = true;
            // Open must have run once so that skTcp exists; after a close the socket is reopened
            // here.
            if (!skTcp.Connected)
            {
                string errMsg;
                bool state = Open(out errMsg);
                if (!state) return false;
            }
            DateTime dtStart = DateTime.Now;
            int nLen = 0;
            skTcp.SendTimeout = sendTimeOut;
            // The send is not awaited; the receive loop below starts at once and the outcome of
            // the send is not checked.
            skTcp.BeginSend(vData, 0, vData.Length, SocketFlags.None, null, null);
            stopReceive = false;
            dtStart = DateTime.Now;
            try
            {
                List<byte> tmplist = new List<byte>();
                // The wait is bounded by four receive timeouts: with ReceiveTimeout 500 ms the
                // loop runs for up to 2000 ms. If ReceiveTimeout is 0 the body never runs and the
                // call returns false.
                while (TimeSub(DateTime.Now, dtStart) < skTcp.ReceiveTimeout * 4)
                {
                    byte[] vBuffer = new byte[skTcp.ReceiveBufferSize];
                    skTcp.Blocking = true;
                    // Blocks until data arrives or ReceiveTimeout passes; a timeout throws, and
                    // the catch closes the socket and the call returns false.
                    nLen = skTcp.Receive(vBuffer, SocketFlags.None);
                    // Three zero-byte reads in a row end the wait with false.
                    if (nLen == 0)
                    {
                        nLen = skTcp.Receive(vBuffer, SocketFlags.None);  //阻塞读模拟TCP中硬件设备断开的情况 
                        if (nLen == 0)
                        {
                            nLen = skTcp.Receive(vBuffer, SocketFlags.None);
                            if (nLen == 0)
                            {
                                break;
                            }
                        }
                    }
                    byte[] vVal = new byte[nLen];
                    Array.Copy(vBuffer, vVal, nLen);

                    tmplist.AddRange(vVal);

                    // The parser is given every byte received so far on each pass, so a reply
                    // split over several reads is recognised once its last part arrives.
                    if (FrameAnalysis != null && FrameAnalysis.FrameAnalysis(tmplist.ToArray()))
                        return true;
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch
            {
                if (skTcp != null)
                    skTcp.Close();
            }
            return false;   //如果可以执行到这里则未返回True的命令都已失败告终
        }

        /// <summary>
        /// Used first by the tag-reading methods: it returns true once BeginSend has started,
        /// before any reply exists, then waits 10 ms. It returns false only when reopening or
        /// starting the send fails, and in the latter case the socket is closed.
        /// </summary>
        public override bool SendData(byte[] vData)
        {
            try
            {
                if (!skTcp.Connected)
                {
                    string errMsg;
                    bool state = Open(out errMsg);
                    if (!state) return false;
                }
                skTcp.SendTimeout = sendTimeOut;
                skTcp.BeginSend(vData, 0, vData.Length, SocketFlags.None, null, null);
                Thread.Sleep(10);
            }
            catch
            {
                if (skTcp != null)
                    skTcp.Close();
                return false;
            }
            return true;
        }
        /// <summary>
        /// 读标签数据
        /// </summary>
        /// <param name="vData">操作命令</param>
        /// <param name="memoryBank">内存区</param>
        /// <returns>成功为True,失败为False</returns>
        public override bool ReadTagData(byte[] vData, MemoryBank memoryBank)
        {
            // Receives until the reader reports the end of the read, raising an event for each tag
            // through FrameAnalysisTagData. It returns true on an end frame, on Stop, or after
            // readTimeOut ms with no data, and false on a zero-byte read or when no network
            // connection is reported after an error.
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
            stopReceive = false;
            DateTime DtStart = System.DateTime.Now;
            while (!stopReceive)
            {
                // Parsing is tried only while some buffered byte equals 0x01; each parsed frame is
                // removed from recvBytes, and a failed parse keeps the bytes and goes back to
                // reading more.
                while (recvBytes.Contains((byte)0x01))
                {
                    // A Stop from another thread ends the read as a success.
                    if (stopReceive) return true;
                    if (FrameAnalysisTagData(memoryBank, ref recvBytes, out index, out len, out tagdata, out isOver))
                    {
                        if (isOver)
                        {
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
                    int n = 0;
                    byte[] buffer = new byte[skTcp.ReceiveBufferSize];
                    skTcp.Blocking = true;
                    // Blocks until data arrives or the socket's ReceiveTimeout passes; the timeout
                    // throws and is handled in the catch below.
                    n = skTcp.Receive(buffer, buffer.Length, SocketFlags.None);

                    // A zero-length read means the reader closed the link: the socket is closed and
                    // the read fails.
                    if (n == 0)  //阻塞读模拟TCP中硬件设备断开的情况 
                    {
                        skTcp.Close();
                        return false;
                    }

                    // The idle clock restarts on each received chunk, so readTimeOut measures
                    // silence rather than total time.
                    DtStart = System.DateTime.Now;
                    byte[] vVal = new byte[n];
                    Array.Copy(buffer, vVal, n);
                    recvBytes.AddRange(vVal);

                    // Adds the bytes received by this read.
                    GlobalParm.packetNumber += n;
                }
                catch (Exception exp)
                {
                    //实际读写端口与设备连接已断开
                    if (skTcp != null)
                        skTcp.Close();
                    // The socket is already closed here, so later passes throw again until the
                    // network check fails or readTimeOut ms have passed since the last chunk. With
                    // readTimeOut 2000, an error 2500 ms after the last chunk returns true at
                    // once, while one after 800 ms keeps the loop running.
                    if (!IsInternetConnected())
                    {
                        stopReceive = false;
                        return false;
                    }

                    if (TimeSub(DateTime.Now, DtStart) > readTimeOut && !isOver)
                    {
                        stopReceive = true;
                        return true;
                    }
                }
            }
            // Reached when a Stop ends the outer loop between passes.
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
            // Waits for the first tag that carries an EPC. It returns true when one arrives,
            // closing the connection, or when Stop is called, and returns false after
            // ReceiveTimeout*5 ms without progress, again closing the connection.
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
            int n = 0;
            // A stop left set by an earlier operation must not end this wait.
            stopReceive = false;
            DateTime DtStart = System.DateTime.Now;
            // With ReceiveTimeout 400 ms the limit is 2000 ms, restarted each time 16 or more
            // bytes were parsed without an EPC.
            while (TimeSub(DateTime.Now, DtStart) < skTcp.ReceiveTimeout * 5)
            {
                if (stopReceive) return true;
                try
                {

                    byte[] buffer = new byte[skTcp.ReceiveBufferSize];

                    // Reads only as many bytes as Available reports at that moment.
                    n = skTcp.Receive(buffer, 0, skTcp.Available, SocketFlags.None);

                    // Two empty reads go straight back to the time check; continue also skips the
                    // 10 ms sleep at the end of the loop.
                    if (n == 0)  //阻塞读模拟TCP中硬件设备断开的情况 
                    {
                        n = skTcp.Receive(buffer, 0, skTcp.Available, SocketFlags.None);  //阻塞读模拟TCP中硬件设备断开的情况 
                        if (n == 0)
                        {
                            continue;
                        }
                    }
                    byte[] vVal = new byte[n];
                    Array.Copy(buffer, vVal, n);
                    recvBytes.AddRange(vVal);
                    // Fewer than 16 buffered bytes are not parsed; they wait for the next chunk.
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
                    // Receive errors are ignored and the loop keeps polling until the time limit.
                    n = 0;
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
            // Asks Windows through wininet whether the machine has any network connection; the
            // connection flags written to desc are discarded, and the answer says nothing about
            // this socket.
            int desc = 0;
            return InternetGetConnectedState(out desc, 0);
        }
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int connectionDescription, int reservedValue);




        /// <summary>
        /// Uses the EPC parser for the EPC bank and the other parser for every other bank. On a
        /// parsed frame the first start+len bytes are removed, including any bytes before the
        /// frame: with start 3 and len 20, 23 bytes go. In either bank an event is raised only for
        /// a non-empty EPC. When no frame parses, the list is left as it is and false tells the
        /// caller to read more.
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
                        if (!string.IsNullOrEmpty(tagdata.EPC)) AddEvent(tagdata);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(tagdata.EPC)) AddEvent(tagdata);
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
                        if (!string.IsNullOrEmpty(tagdata.EPC)) AddEvent(tagdata);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(tagdata.EPC)) AddEvent(tagdata);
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
            // Sends and parses like SendData with a parser, but the wait has no time bound of its
            // own. It ends on a parsed reply, which returns true, or on Stop, three empty reads or
            // a receive timeout, which throws; all of these return false, and an exception also
            // closes the socket.
            if (Analysis != null)
                FrameAnalysis = Analysis;   //注册帧解析方法
            stopReceive = true;
            if (!skTcp.Connected)
            {
                string errMsg;
                bool state = Open(out errMsg);
                if (!state) return false;
            }
            DateTime dtStart = DateTime.Now;
            int nLen = 0;
            skTcp.SendTimeout = sendTimeOut;
            skTcp.BeginSend(vData, 0, vData.Length, SocketFlags.None, null, null);
            stopReceive = false;
            dtStart = DateTime.Now;
            try
            {
                List<byte> tmplist = new List<byte>();
                while (!stopReceive)
                {
                    byte[] vBuffer = new byte[skTcp.ReceiveBufferSize];
                    skTcp.Blocking = true;
                    nLen = skTcp.Receive(vBuffer, SocketFlags.None);
                    if (nLen == 0)
                    {
                        nLen = skTcp.Receive(vBuffer, SocketFlags.None);  //阻塞读模拟TCP中硬件设备断开的情况 
                        if (nLen == 0)
                        {
                            nLen = skTcp.Receive(vBuffer, SocketFlags.None);
                            if (nLen == 0)
                            {
                                break;
                            }
                        }
                    }
                    byte[] vVal = new byte[nLen];
                    Array.Copy(vBuffer, vVal, nLen);

                    tmplist.AddRange(vVal);

                    if (FrameAnalysis != null && FrameAnalysis.FrameAnalysis(tmplist.ToArray()))
                        return true;
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch (Exception exp)
            {
                //实际读写端口与设备连接已断开
                if (skTcp != null)
                    skTcp.Close();
                return false;
            }
            return false;   //如果可以执行到这里则未返回True的命令都已失败告终
        }

        /// <summary>
        /// Returns true as soon as any EPC frame parses, even one with an empty EPC, and leaves the
        /// connection open; Stop also returns true. After ReceiveTimeout*10 ms without progress it
        /// returns false.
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
            int n = 0;
            // A stop left set by an earlier operation must not end this wait.
            stopReceive = false;
            DateTime DtStart = System.DateTime.Now;
            while (TimeSub(DateTime.Now, DtStart) < skTcp.ReceiveTimeout * 10)
            {
                if (stopReceive) return true;
                try
                {

                    byte[] buffer = new byte[skTcp.ReceiveBufferSize];

                    n = skTcp.Receive(buffer, 0, skTcp.Available, SocketFlags.None);  //阻塞读模拟TCP中硬件设备断开的情况

                    if (n == 0)
                    {
                        n = skTcp.Receive(buffer, 0, skTcp.Available, SocketFlags.None);  //阻塞读模拟TCP中硬件设备断开的情况 
                        if (n == 0)
                        {
                            continue;
                        }
                    }
                    byte[] vVal = new byte[n];
                    Array.Copy(buffer, vVal, n);
                    recvBytes.AddRange(vVal);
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
                    // A failed receive closes the socket; later passes then throw as well until
                    // the time limit ends the loop.
                    if (skTcp != null)
                        skTcp.Close();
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
        /// <summary>
        /// Null until the first Open, and replaced by each later Open.
        /// </summary>
        Socket skTcp;   //TCP连接对象
        #endregion

        /// <summary>
        /// Milliseconds from Time2 to Time1, built from the hour, minute, second and millisecond
        /// parts: 1 min 2.5 s gives 60000 + 2000 + 500 = 62500. The result is negative when Time1
        /// is the earlier time.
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
        public Thread threadCenter = null;

        //停止正在运行的指令
        bool stopReceive = false;
        /// <summary>
        /// Only sets the flag; each wait loop sees it at its next check, which in ReadTagData can
        /// come after a blocking Receive returns.
        /// </summary>
        public override void Stop()
        {
            stopReceive = true;
        }

        /// <summary>
        /// Guards Close, DiscardBuffer and the ReceiveTimeout updates.
        /// </summary>
        object ThreadObject = new object();
        object QueueObject = new object();
    }
}
