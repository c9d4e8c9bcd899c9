/*
 * Drives tag reads on a background thread, using the reader and settings held in its properties,
 * which must be set before Start. Start stops any earlier worker and launches StartWork. StartWork
 * either performs one read for the chosen memory bank or, in loop mode, initialises inventory and
 * repeats reads until stopRun is set. In loop mode a failed read is followed by a baud-rate query;
 * if that query also fails, OnReaderOperationError is raised and the worker ends.
 */
using System;
using System.Linq;
using System.Threading;

namespace ObteVex
{
    public class MulitReadTagDataManager
    {
        /// <summary>
        /// 操作错误事件
        /// </summary>
        public event OnReaderOperationErrorHandle OnReaderOperationError;

        //stopRun 线程结束条件
        bool stopRun = false;

        /// <summary>
        /// 当前天线索引
        /// </summary>
        int antennaIndex = 0;

        /// <summary>
        /// 读写器设备对象
        /// </summary>
        private Reader reader_;

        /// <summary>
        /// 获取或设置读写器设备对象
        /// </summary>
        public Reader reader
        {
            get { return reader_; }
            set { reader_ = value; }
        }

        /// <summary>
        /// 获取或设置读取类型[单次/循环]
        /// </summary>
        private ReadType readType_;
        public ReadType readType
        {
            get { return readType_; }
            set { readType_ = value; }
        }

        /// <summary>
        /// 获取或设置读取区域
        /// </summary>
        private MemoryBank memoryBank_;
        public MemoryBank memoryBank
        {
            get { return memoryBank_; }
            set { memoryBank_ = value; }
        }

        /// <summary>
        /// 获取或设置读取字节长度,当memoryBank为TID时，系统强制设置长度为8
        /// </summary>
        private ushort bitCount_;
        public ushort bitCount
        {
            get { return bitCount_; }
            set { bitCount_ = value; }
        }
        /// <summary>
        /// 获取或设置访问密码读取类型
        /// </summary>
        private int pwdAccType_;

        public int pwdAccType
        {
            get { return this.pwdAccType_; }
            set { this.pwdAccType_ = value; }
        }

        /// <summary>
        /// 获取或设置访问密码
        /// </summary>
        private string accPassword_;

        public string accPassword
        {
            get { return accPassword_; }
            set { this.accPassword_ = value; }
        }

        /// <summary>
        /// 线程对象
        /// </summary>
        Thread workThread;

        public void Start()
        {
            // An earlier worker is stopped first, so only one drives the reader.
            Stop();
            //设置线程结束为false;
            stopRun = false;
            workThread = new Thread(new ThreadStart(StartWork));
            // A background thread does not keep the process alive when it exits.
            workThread.IsBackground = true;
            workThread.Start();

        }

        /// <summary>
        /// 开始工作
        /// </summary>
        private void StartWork()
        {
            //停止上个任务
            reader.StopReadData();
            //当memoryBank为TID时，系统强制设置长度为8
            if (memoryBank == MemoryBank.TID)
                bitCount_ = 8;
            bool retValue = false;
            //如果密码长度不足8位，用0补足。
            accPassword = (accPassword ?? "").PadRight(8, '0');

            // In single mode, EPC runs one inventory and RESERVED reads with pwdAccType. Every
            // other bank goes through ReadTagDataOnece. The result is not checked.
            if (readType == ReadType.单次)//单次读取
            {
                if (memoryBank == MemoryBank.EPC)
                {
                    reader.TagInventory();
                }
                else if (memoryBank == MemoryBank.RESERVED)
                {
                    reader.ReadTagPwdDataOnece(this.pwdAccType, accPassword);
                }
                else
                {
                    reader.ReadTagDataOnece(memoryBank, bitCount, accPassword);
                }
            }
            else
            {//循环读取
                reader.InventoryInit();
                // The flag is checked once per pass. Stop sets it and also aborts the thread.
                while (!stopRun)
                {

                    string errMsg = "";
                    if (memoryBank != MemoryBank.EPC)//多天线同时读取时，应转换天线
                    {
                        // With more than one antenna, each non-EPC pass switches to the next
                        // antenna and waits reader.DelayTime; with three antennas the index runs
                        // 0, 1, 2, 0. antennaIndex is a field, so the rotation carries on from
                        // where an earlier run stopped.
                        if (reader.AntennaList.Count > 1)
                        {
                            // The wrap happens before use rather than after the increment, which
                            // also covers an antenna list that shrank since the last pass.
                            if (antennaIndex >= reader.AntennaList.Count)
                                antennaIndex = 0;
                            reader.SetAntennaEnable(reader.AntennaList[antennaIndex], reader.Power, out errMsg);
                            System.Threading.Thread.Sleep(reader.DelayTime);
                            antennaIndex++;
                        }
                    }

                    if (memoryBank == MemoryBank.EPC)
                    {
                        retValue = reader.TagInventory();
                    }
                    else if (memoryBank == MemoryBank.RESERVED)
                    {
                        retValue = reader.ReadTagPwdDataOnece(this.pwdAccType, accPassword);
                    }
                    else if (memoryBank == MemoryBank.USER)
                    {
                        retValue = reader.ReadTagDataOnece(memoryBank, bitCount, accPassword);
                    }
                    else if (memoryBank == MemoryBank.TID)
                    {
                        retValue = reader.ReadTagDataOnece(memoryBank, bitCount, accPassword);
                    }
                    else
                    {
                        // Any bank other than EPC, RESERVED, USER or TID ends the worker at once.
                        return;
                    }
                    //操作后复位
                    if (retValue == false)
                    {
                        int ibaud = 0;
                        // A failed read alone does not stop the loop. Only a failed baud-rate
                        // query after it raises the error and ends the worker.
                        if (reader.Convert_ReadBaudRate(out ibaud, out errMsg) == false)
                        {
                            // Handlers receive the second dot-separated part of the reader's
                            // ToString text.
                            string[] strRet = reader.ToString().Split('.');
                            if (OnReaderOperationError != null)
                                OnReaderOperationError(strRet[1]);
                            stopRun = true;
                            if (workThread != null)
                                workThread.Abort();
                            break;
                        }
                    }
                    // Spaces reader commands 20 ms apart on every pass, including after a failed
                    // read whose baud-rate check succeeded.
                    Thread.Sleep(20);
                }
            }
        }

        /// <summary>
        /// Start also calls this, so with no worker running it only sets the flag.
        /// </summary>
        public void Stop()
        {
            stopRun = true;
            if (workThread != null)
                workThread.Abort();
        }
    }
}
