/*
 * Checks an 8-byte register reply and reads its second four bytes into iError. FrameAnalysis
 * requires byte 0 to be 0x00 and bytes 2 and 3 to be 0x02 and 0x07; byte 1 is not checked.
 */
using System;
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// 数据分解
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_ANT_DESC_CFG_0x0702 : HostInterfaceRecvPacketNoBasicData 
    {




        private int _iError;


        public int iError
        {
            get { return _iError; }
            set { _iError = value; }
        }






        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_Mac_Rigester_HST_ANT_DESC_CFG_0x0702()
        { }

        /// <summary>
        /// 帧分析
        /// </summary>
        /// <param name="vData">帧数据</param>
        /// <returns>是否成功</returns>
        public override bool FrameAnalysis(byte[] vData)
        {
            if (vData.Length != 8)
                return false;
            if (vData[0] != 0x00 || vData[2] != 0x02 || vData[3] != 0x07)
                return false; 

     

            ParsePacket(vData);
            return true;
        }

        /// <summary>
        /// 解析body
        /// </summary>
        /// <param name="data">body数据</param>
        protected override void ParseBody(byte[] data)
        {

            ByteBuffer bytebuffer = new ByteBuffer(data);
            // The four Get calls step past the leading bytes, which leaves GetInt to read bytes 4
            // to 7 of the data ParseBody is given.
            bytebuffer.Get();bytebuffer.Get();bytebuffer.Get();bytebuffer.Get();
            this.iError = bytebuffer.GetInt();
        }

    }
}
