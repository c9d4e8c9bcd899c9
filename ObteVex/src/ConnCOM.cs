/*
 * Drives a serial port as a ConnBase connection. It opens the port from stored settings, writes
 * command frames, and polls the receive buffer until a parser accepts the reply, the stop flag is
 * set, or a multiple of the read timeout passes. Every send path opens the port on demand and
 * clears both buffers first, so bytes from an earlier exchange do not mix into the next reply. The
 * stopReceive flag is shared: Stop, Close and DiscardBuffer set it to end a running receive loop,
 * and the receiving methods clear it before they start waiting. ThreadObject serializes opening,
 * closing, buffer clearing and the reads in the tag loops.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.IO;

namespace ObteVex
{
    /// <summary>
    /// 串口链接
    /// </summary>
    public class ConnCOM : ConnBase
    {
        #region 定义域

        /// <summary>
        /// Kept as a string and parsed by Open, so a non-numeric value fails only there, and Open
        /// reports the parse error through errMsg.
        /// </summary>
        private string baudRate = "115200";         //波特率
        private string dataBits;                    //数据位
        private string stopBits;                    //停止位
        private string checkBits;                   //奇偶校验位
        /// <summary>
        /// Port name given to the constructor, applied to spCom at each Open.
        /// </summary>
        private string portNum;                     //端口号
        /// <summary>
        /// Created once in the constructor and reused across Close and Open; it is disposed only in
        /// the finalizer.
        /// </summary>
        private SerialPort spCom;                   //操作的端口

        /// <summary>
        /// Shared stop flag. Stop, Close and DiscardBuffer set it, and the polling loops in
        /// SendData, ReadTagData, SendOtherTagOperation and CheckAntennaEnable check it to end
        /// early.
        /// </summary>
        private bool stopReceive = false;           //停止接收数据。
        private bool isSendClose = false;           //是否发送关闭指令给设备

        /// <summary>
        /// Lock for port operations that must not interleave: opening, closing, clearing buffers
        /// and the buffered reads in the tag loops.
        /// </summary>
        private object ThreadObject = new object();
        private object QueueObject = new object();

        bool isAsynchronousRead = false;

        #endregion

        #region 构造

        /// <summary>
        /// 构造函数
        /// </summary>
        public ConnCOM(string parm)
            : base(parm)
        {
            // The defaults are 115200 baud, no parity, 8 data bits and 1 stop bit, and the same
            // parm string that goes to the base class is used as the port name.
            baudRate = "115200";
            checkBits = "n";
            dataBits = "8";
            stopBits = "1";
            portNum = parm;

            spCom = new SerialPort();
        }

        /// <summary>
        /// 析构
        /// </summary>
        ~ConnCOM()
        {
            // Closes the port, which discards pending bytes and waits 300 ms, before the
            // SerialPort is released.
            Close();
            spCom.Dispose();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 波特率 115200 / 500000
        /// </summary>
        public string BaudRate
        {
            get
            {
                return baudRate;
            }
            set
            {
                // Takes effect at the next Open. Open returns early on a port that is already
                // open, so the port must be closed first for a new rate to apply.
                baudRate = value;
            }
        }


        /// <summary>
        /// 异步读取
        /// </summary>
        public bool IsAsynchronousRead
        {
            get
            {
                return isAsynchronousRead;
            }
            set
            {
                isAsynchronousRead = value;
            }
        }

        /// <summary>
        /// 读取超时时间
        /// </summary>
        public int ReadTimeOut
        {
            get
            {
                return readTimeOut;
            }
            set
            {
                // Copied into spCom.ReadTimeout by Open, ReadTagData and CheckAntennaEnable, and
                // the receive loops scale it; for example, 500 gives a 2000 ms reply window in
                // SendData.
                readTimeOut = value;
            }
        }

        /// <summary>
        /// 是否发送关闭指令给设备（非异步读取时）
        /// </summary>
        public bool IsSendClose
        {
            get
            {
                return isSendClose;
            }
            set
            {
                // While asynchronous reading is on, any value is stored as false. Turning
                // asynchronous reading on later does not clear a value that was already set.
                isSendClose = isAsynchronousRead ? false : value;
            }
        }

        #endregion

        #region 重写方法

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public override bool Open(out string errMsg)
        {
            errMsg = "";
            lock (ThreadObject)
            {
                try
                {
                    // An open port is reused as it is, so changed settings are not applied until
                    // after Close.
                    if (spCom.IsOpen) return true;

                    spCom.BaudRate = int.Parse(baudRate);
                    // The digit string is cast straight to the StopBits enum: "1" gives
                    // StopBits.One and "2" gives StopBits.Two.
                    spCom.StopBits = (StopBits)int.Parse(stopBits); //1 = One 0=none
                    spCom.DataBits = int.Parse(dataBits);
                    // Only "n" and "e" are recognised, case-insensitively; any other letter
                    // selects Mark parity.
                    spCom.Parity = checkBits.ToLower() == "n" ? Parity.None : (checkBits.ToLower() == "e" ? Parity.Even : Parity.Mark);
                    spCom.PortName = portNum;


                    spCom.DtrEnable = true;             //表示启用了该值  
                    spCom.ReadBufferSize = 1024;        //输入缓冲区
                    // ISO-8859-1 maps each byte from 0 to 255 to one character, so text reads do
                    // not alter byte values; the reads in this class use byte arrays.
                    spCom.Encoding = Encoding.GetEncoding("iso-8859-1");
                    spCom.ReceivedBytesThreshold = 8;   //激发DataReceived事件的最小字符数为接收缓冲区中的字符数。
                    spCom.ReadTimeout = readTimeOut;
                    spCom.Open();
                    return true;
                }
                catch (Exception ex)
                {
                    // Any failure, such as a bad setting string or a port already in use, closes
                    // the port and returns the exception text.
                    Close();
                    errMsg = ex.Message;
                    return false;
                }
            }

        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public override void Close()
        {
            try
            {
                // Set before the lock is taken, so a receive loop running on another thread ends
                // on its next check.
                stopReceive = true;
                lock (ThreadObject)
                {
                    if (spCom.IsOpen)
                    {
                        spCom.DiscardInBuffer();
                        spCom.DiscardOutBuffer();
                        spCom.Close();
                        // Waits 300 ms after closing. Every exception raised while closing is
                        // swallowed.
                        Thread.Sleep(300);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 清除端口缓存
        /// </summary>
        public override void DiscardBuffer()
        {
            try
            {
                // Also ends any running receive loop; the port itself stays open.
                stopReceive = true;
                lock (ThreadObject)
                {
                    if (spCom.IsOpen)
                    {
                        spCom.DiscardInBuffer();
                        spCom.DiscardOutBuffer();
                        Thread.Sleep(300);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 发送并返回数据，新解析接口放在 FrameAnalysis
        /// </summary>
        /// <param name="vData"></param>
        /// <param name="Analysis"></param>
        /// <returns></returns>
        public override bool SendData(byte[] vData, RecvPacket Analysis)
        {
            try
            {
                // A non-null parser replaces FrameAnalysis, so callers read the parsed result back
                // from FrameAnalysis afterwards. A null keeps the previous parser.
                if (Analysis != null)
                    FrameAnalysis = Analysis;

                // Ends any other receive loop before the buffers are cleared; the flag is cleared
                // again just before the write.
                stopReceive = true;
                if (!spCom.IsOpen)
                {
                    string s;
                    bool Isok = Open(out s);
                    if (!Isok) return false;
                }

                lock (ThreadObject)
                {
                    spCom.DiscardInBuffer();
                    spCom.DiscardOutBuffer();
                }
                stopReceive = false;

                // The write happens outside the lock. An IOException here or in the loop returns
                // false, while other exceptions propagate to the caller.
                spCom.Write(vData, 0, vData.Length);

                DateTime dtNow = DateTime.Now;
                List<byte> qdata = new List<byte>();
                // Polls without sleeping for up to four read timeouts. Each arrival is appended
                // and the whole accumulated buffer is parsed again, so a reply split across
                // several reads is accepted once it is complete.
                while (TimeSub(DateTime.Now, dtNow) < spCom.ReadTimeout * 4)
                {
                    if (spCom.BytesToRead > 0)
                    {
                        byte[] rData = new byte[spCom.BytesToRead];
                        spCom.Read(rData, 0, rData.Length);
                        qdata.AddRange(rData);
                        // A Stop or Close from another thread during the wait counts as success
                        // once any data has arrived.
                        if (stopReceive)
                            return true;

                        if (FrameAnalysis != null)
                        {
                            if (FrameAnalysis.FrameAnalysis(qdata.ToArray()))
                                return true;
                        }
                    }

                }
                // A timeout gives false. With no parser set, a reply is never accepted unless the
                // loop is stopped.
                return false;
            }
            catch (IOException e1)
            {
                return false;
            }
        }

        /// <summary>
        /// 只发送数据，需要发送指令并判断成功与失败
        /// </summary>
        /// <param name="vData"></param>
        /// <returns></returns>
        public override bool SendData(byte[] vData)
        {
            try
            {

                // Opens and clears the port like the other send, but no reply is awaited: true
                // means only that the bytes were written.
                if (!spCom.IsOpen)
                {
                    string s;
                    bool Isok = Open(out s);
                    if (!Isok) return false;

                }

                lock (ThreadObject)
                {

                    if (spCom.IsOpen)
                    {
                        spCom.DiscardInBuffer();
                        spCom.DiscardOutBuffer();
                        spCom.Write(vData, 0, vData.Length);
                    }
                }
                return true;

            }
            catch (IOException e1)
            {
                return false;
            }

        }

        /// <summary>
        /// 存储区域块数据读取
        /// </summary>
        /// <param name="vData"></param>
        /// <param name="memoryBank"></param>
        /// <returns></returns>
        public override bool ReadTagData(byte[] vData, MemoryBank memoryBank)
        {
            try
            {
                // Cleared before the send, so a stop left over from an earlier call does not end
                // this read at once.
                stopReceive = false;
                if (!this.SendData(vData))
                    return false;

                List<byte> tmplist = new List<byte>();
                int start, len;
                TagData tagdata;
                bool isOver;
                lock (ThreadObject)
                {
                    // Reapplies the current ReadTimeOut, which the idle check below doubles.
                    spCom.ReadTimeout = readTimeOut;
                }
                isOver = false;
                DateTime runTime = DateTime.Now;
                // Loops until an end-of-inventory packet, a Stop, or an idle gap. After a
                // successful send it never returns false unless an exception occurs.
                while (!stopReceive)
                {
                    if (stopReceive)
                        return true;
                    if (spCom.BytesToRead > 0)
                    {
                        lock (ThreadObject)
                        {
                            byte[] rData = new byte[spCom.BytesToRead];
                            spCom.Read(rData, 0, rData.Length);
                            tmplist.AddRange(rData);
                            // Adds every received byte to the shared packetNumber total.
                            GlobalParm.packetNumber = GlobalParm.packetNumber + rData.Length;
                            // Any arrival restarts the idle timer, so the read lasts as long as
                            // data keeps coming.
                            runTime = DateTime.Now;
                        }
                    }

                    // Packets start with 0x01 and are at least 16 bytes long. A false result from
                    // the parser means the buffer holds only part of a packet, so the loop waits
                    // for more bytes.
                    while (tmplist.Contains(0x01))
                    {
                        if (stopReceive)
                            return true;
                        if (tmplist.Count < 16)
                        {
                            break;
                        }
                        else
                        {
                            // On success, the parsed bytes and any bytes before the packet head
                            // are removed from tmplist, and a parsed tag is raised as an event.
                            if (FrameAnalysisTagData(memoryBank, ref tmplist, out start, out len, out tagdata, out isOver))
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
                    }
                    // With readTimeOut at 500, 1000 ms without new bytes ends the read, which
                    // still returns true.
                    if (TimeSub(DateTime.Now, runTime) > spCom.ReadTimeout * 2 && !isOver)
                    {
                        stopReceive = true;
                        return true;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the parser, ends the read with false.
                return false;
            }
        }

        /// <summary>
        /// 解析标签数据
        /// </summary>
        /// <param name="tmplist"></param>
        /// <param name="start"></param>
        /// <param name="len"></param>
        /// <param name="tagdata"></param>
        /// <param name="isOver"></param>
        /// <returns></returns>
        private bool FrameAnalysisTagData(MemoryBank memoryBank, ref List<byte> tmplist, out int start, out int len, out TagData tagdata, out bool isOver)
        {
            // EPC reads use the single-packet parser, while other banks expect an EPC packet
            // followed by a data packet. In both branches, a tag with a non-empty EPC is handed to
            // AddEvent, and the consumed prefix of start+len bytes is cut from the caller's list.
            if (memoryBank == MemoryBank.EPC)
            {
                if (ReadTagFrameAnalysis.FrameAnalysisEpcData(tmplist.ToArray(), out start, out len, out tagdata, out isOver))
                {
                    tmplist.RemoveRange(0, start + len);
                    if (memoryBank == MemoryBank.EPC)
                    {
                        if (tagdata.EPC != "")
                            AddEvent(tagdata);
                    }
                    else
                    {
                        if (tagdata.EPC != "")
                            AddEvent(tagdata);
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
                        if (tagdata.EPC != "")
                            AddEvent(tagdata);
                    }
                    else
                    {
                        if (tagdata.EPC != "")
                            AddEvent(tagdata);
                    }
                    return true;
                }
            }
            // False leaves tmplist untouched, so the caller tries again when more bytes arrive.
            return false;
        }

        /// <summary>
        /// 发送返回数据，主要针对不知道返回长度的指令
        /// </summary>
        /// <param name="vData"></param>
        /// <param name="Analysis"></param>
        /// <returns></returns>
        public override bool SendOtherTagOperation(byte[] vData, RecvPacket Analysis)
        {
            try
            {
                if (Analysis != null)
                    FrameAnalysis = Analysis;

                // Follows the same steps as SendData with a parser: other loops are stopped, the
                // buffers are cleared, and the flag is reset just before the write.
                stopReceive = true;
                if (!spCom.IsOpen)
                {
                    string s;
                    bool Isok = Open(out s);
                    if (!Isok) return false;
                }
                lock (ThreadObject)
                {
                    spCom.DiscardInBuffer();
                    spCom.DiscardOutBuffer();
                }

                stopReceive = false;
                spCom.Write(vData, 0, vData.Length);

                DateTime dtNow = DateTime.Now;
                List<byte> qdata = new List<byte>();
                // The loop runs until the parser accepts a frame, Stop sets the flag, or four
                // ReadTimeout periods pass, as in SendData.
                while (!stopReceive && TimeSub(DateTime.Now, dtNow) < spCom.ReadTimeout * 4)
                {
                    if (spCom.BytesToRead > 0)
                    {
                        byte[] rData = new byte[spCom.BytesToRead];
                        spCom.Read(rData, 0, rData.Length);
                        qdata.AddRange(rData);
                        if (stopReceive)
                            return true;

                        if (FrameAnalysis != null)
                        {
                            if (FrameAnalysis.FrameAnalysis(qdata.ToArray()))
                                return true;
                        }
                    }

                }
                return false;
            }
            catch (IOException e1)
            {
                return false;
            }
        }

        /// <summary>
        /// 扫描天线，行列扫描时用到
        /// </summary>
        /// <param name="vData"></param>
        /// <returns></returns>
        public override bool CheckAntennaEnable(byte[] vData, MemoryBank memoryBank)
        {
            // The command is written without waiting; the reply is then awaited here for up to ten
            // read timeouts.
            if (!this.SendData(vData))
                return false;
            List<byte> tmplist = new List<byte>();
            int start, len;
            TagData tagdata;
            lock (ThreadObject)
            {
                spCom.ReadTimeout = readTimeOut;
            }
            // A stop left set by an earlier operation must not end this wait.
            stopReceive = false;
            DateTime dtNow = DateTime.Now;
            bool isOk = false;
            while (TimeSub(DateTime.Now, dtNow) < spCom.ReadTimeout * 10)
            {
                if (stopReceive)
                    return true;
                if (spCom.BytesToRead > 0)
                {
                    lock (ThreadObject)
                    {
                        byte[] rData = new byte[spCom.BytesToRead];
                        spCom.Read(rData, 0, rData.Length);
                        tmplist.AddRange(rData);
                    }

                    // With fewer than 16 bytes no packet can be judged, so this path skips the 10
                    // ms sleep and polls again at once.
                    if (tmplist.Count < 16)
                    {
                        continue;
                    }
                    bool isOver;
                    // Any true from the EPC parser counts, which includes an end-of-inventory
                    // packet and a rejected head, not only a tag packet.
                    if (ReadTagFrameAnalysis.FrameAnalysisEpcData(tmplist.ToArray(), out start, out len, out tagdata, out isOver))
                    {
                        isOk = true;
                        break;
                    }
                    // Data that did not parse restarts the wait, so a stream of unparsed bytes
                    // keeps the loop running.
                    dtNow = DateTime.Now;
                }
                Thread.Sleep(10);
            }
            // Ends any other loop; the receive methods clear the flag again before they wait.
            stopReceive = true;
            tmplist.Clear();
            return isOk;
        }
        /// <summary>
        /// 检查是否存在标签数据
        /// </summary>
        /// <param name="vData"></param>
        /// <returns></returns>
        public override bool CheckIsHaveTagData(byte[] vData, MemoryBank memoryBank)
        {
            // No check is made, and any input yields true.
            return true;
        }
        /// <summary>
        /// 强制停止读取
        /// </summary>
        public override void Stop()
        {
            // Only sets the flag. The loops notice it on their next pass, and the port stays open.
            stopReceive = true;
        }

        /// <summary>
        /// 时间比较
        /// </summary>
        /// <param name="Time1"></param>
        /// <param name="Time2"></param>
        /// <returns></returns>
        private long TimeSub(DateTime Time1, DateTime Time2)  //time1 - time2对象
        {
            // Sums the hours, minutes, seconds and milliseconds of Time1 minus Time2 without the
            // Days part; for example, 1 min 2.5 s gives 62500.
            TimeSpan ts = Time1.Subtract(Time2);
            return (ts.Hours * 60 * 60 * 1000 + ts.Minutes * 60 * 1000 + ts.Seconds * 1000 + ts.Milliseconds);
        }

        public void Dispose()
        {
            // Closes the port but keeps spCom, so Open can be called again on the same object.
            Close();
        }

        #endregion
    }
}
