/*
 * Abstract base for a reader connection. Subclasses supply the open, close, send, read, check,
 * stop and buffer-discard operations. The base keeps the timeout fields, a port number that
 * defaults to 80 and the RecvPacket used to analyse replies, and it passes tag data to subscribers
 * through AddEvent. The constructor ignores its argument.
 */
using System;

namespace ObteVex
{
    public abstract class ConnBase : IDisposable
    {
         public int readTimeOut = 0x12c;

        public int sendTimeOut = 500;

        private int portNum = 80;

        public event OnCycleTagDataRecivedHandle OnCycleTagDataRecived;

        private RecvPacket _FrameAnalysis;

        public ConnBase(string parm)
        { }


        public abstract bool Open(out string errMsg);

        public abstract void Close();

        public abstract bool SendData(byte[] vData);


        public abstract bool SendData(byte[] vData, RecvPacket Analysis);

        public abstract bool ReadTagData(byte[] vData, MemoryBank memoryBank);

        public abstract bool CheckIsHaveTagData(byte[] vData, MemoryBank memoryBank);

        public abstract bool CheckAntennaEnable(byte[] vData, MemoryBank memoryBank);

        public abstract bool SendOtherTagOperation(byte[] vData, RecvPacket Analysis);

        public RecvPacket FrameAnalysis
        {
            get { return this._FrameAnalysis; }
            set { _FrameAnalysis = value; }
        }
        public virtual void Dispose()
        {
        }

        public int PortNum
        {
            set { portNum = value; }
            get { return portNum; }
        }



        public abstract void DiscardBuffer();

        /// <summary>
        /// Raises OnCycleTagDataRecived on the caller's thread; when there is no subscriber the tag
        /// data is dropped.
        /// </summary>
        public void AddEvent(TagData tagdata)
        {
            if (OnCycleTagDataRecived != null)
                this.OnCycleTagDataRecived(tagdata);
        }

        public abstract void Stop();

    }
}
