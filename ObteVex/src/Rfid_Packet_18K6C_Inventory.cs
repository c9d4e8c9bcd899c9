/*
 * Parses an inventory reply frame into the list of tag data strings it carries. FrameAnalysis
 * checks a 16-byte header and a 16-byte tail, then hands the bytes between them to the base
 * ParsePacket. ParseBody builds a fresh list through CalcCurTagPacket. That method reads one tag
 * record, adds its data as hex once, and recurses on the bytes after the record. The other
 * properties are plain holders that no code here fills.
 */
using System;
using System.Collections.Generic;
using static ObteVex.LogFile;

namespace ObteVex
{
    /// <summary>
    /// 18K6C标签盘存返回值
    /// </summary>
    public class Rfid_Packet_18K6C_Inventory : HostInterfaceRecvPacket
    {
        #region --私有属性--
        //时间戳（MAC_TIMER）
        private UInt16 ms_ctr;
        //时间戳（MAC_TIMER）
        public UInt16 Ms_Ctr
        {
            get { return ms_ctr; }
            set { ms_ctr = value; }
        }
        //（MAC：MAC_RFPWROUT）  窄带功率计
        private byte nb_rssi;
        //（MAC：MAC_RFPWROUT）  窄带功率计
        public byte Nb_Rssi
        {
            get { return nb_rssi; }
            set { nb_rssi = value; }
        }
        //（MAC：MAC_RFPWROUT）  宽带功率计
        private byte wb_rssi;
        //（MAC：MAC_RFPWROUT）  宽带功率计
        public byte Wb_Rssi
        {
            get { return wb_rssi; }
            set { wb_rssi = value; }
        }
        //带宽接收信道号
        private Int32 ana_ctrl1;
        //带宽接收信道号
        public Int32 Ana_Ctrl1
        {
            get { return ana_ctrl1; }
            set { ana_ctrl1 = value; }
        }
        //接收的信号强度
        private Int32 rssi;
        //接收的信号强度
        public Int32 Rssi
        {
            get { return rssi; }
            set { rssi = value; }
        }
        //私有，跳频索引号
        private Int32 res0;
        //私有，跳频索引号
        public Int32 Res0
        {
            get { return res0; }
            set { res0 = value; }
        }
        //本数据区的长度
        private UInt16 inv_len;
        //本数据区的长度
        public UInt16 Inv_Len
        {
            get { return inv_len; }
            set { inv_len = value; }
        }
        //调查到标签的EPCID
        private List<string> strepc;
        //调查到标签的EPCID
        public List<string> readEpcList
        {
            // Replaced with a new list on each parsed body, so it holds only the tags of the last
            // frame.
            get { return strepc; }
            set { strepc = value; }
        }
        #endregion
        #region --构造函数--
        public Rfid_Packet_18K6C_Inventory()
        {
         
        }
        #endregion
        #region --实例方法--
        /// <summary>
        /// 帧解析（帧太短返回假，故入口加帧长判断）
        /// 这个判断只用于合法判断，陷帧长判断上一层做了
        /// （帧头太短判断返回假）
        /// </summary>
        /// <param name="vData">帧数据</param>
        public override bool FrameAnalysis(Byte[] vData)
        {
            // Any exception, such as one from a null frame, makes the method return false instead
            // of propagating.
            try
            {
                //第一步:验证可用性
                if (vData.Length < 32) return false;
                //开头00 1n 00 00 02 00 00 00 [00 06] [02 xx xx] [00 00 00 00 00 00] 00 00
                if (vData[0] != 0x01 || vData[2] != 0x00 || vData[3] != 0x00 || vData[4] != 0x02 || vData[5] != 0x00 || vData[6] != 0x00 || vData[7] != 0x00) return false;
                // Header byte 1 is not checked, while bytes 0 and 2 to 7 must match. A frame of
                // exactly 32 bytes passes with an empty body.
                int dataStartIndex;
                dataStartIndex = 16;//中间主体部分
                //结尾00 1n 00 00 02 00 00 00 [00 02] 02 00 00 00 00 [00 00]
                int tailStartIndex;
                // The tail is the last 16 bytes, and unlike the header its byte 2 must be 0x01.
                tailStartIndex = vData.Length - 16;
                if (vData[tailStartIndex] != 0x01 || vData[tailStartIndex + 2] != 0x01 || vData[tailStartIndex + 3] != 0x00 || vData[tailStartIndex + 4] != 0x02 || vData[tailStartIndex + 5] != 0x00 || vData[tailStartIndex + 6] != 0x00 || vData[tailStartIndex + 7] != 0x00) return false;
                //至消息尾长度大于等于32，说明有中间主体信息
                //取出准备解析的字节组
                byte[] buf = new byte[vData.Length - 16 - 16];
                // Only the body is copied: for a 48-byte frame, buf holds bytes 16 to 31.
                Array.Copy(vData, dataStartIndex, buf, 0, buf.Length);
                //解析
                ParsePacket(buf);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 按协议解析包中数据
        /// </summary>
        /// <param name="data">数据</param>
        protected override void ParseBody(Byte[] data)
        {
            List<string> strepc = new List<string>();
            CalcCurTagPacket(data, ref strepc);
            this.readEpcList = strepc;
        }
        //分解出单个标签的信息
        private void CalcCurTagPacket(byte[] vdata, ref List<string> strepc)
        {
            if (vdata.Length < 6)
            {
                return;
            }
            else
            {
                //获取读取到的标签数据
                Int16 wordTotal, pcWord, backscatterLength;//字节总数
                UInt32 pcPosition, dataPosition, curIndex;
                string PC, strData, CRC;

                // The word count is little-endian in bytes 4 and 5. The top two bits of byte 1 are
                // subtracted as padding bytes. Example: count 7 with byte 1 = 0x00 gives (7-3)*4 =
                // 16, so the record ends at 36, with PC at 20–21, tag data at 22–33 and CRC at
                // 34–35.
                wordTotal = (Int16)((vdata[5] << 8) | vdata[4]);
                pcWord = vdata[1];//reserver        
                backscatterLength = (Int16)(((wordTotal - 3) * 4) - (pcWord >> 6));

                pcPosition = 20;
                // A negative length, or a record longer than the buffer, ends the scan silently
                // and keeps the tags already added.
                if (backscatterLength < 0) return;
                dataPosition = (UInt32)(pcPosition + backscatterLength);
                if (vdata.Length < pcPosition + 2 || vdata.Length < dataPosition) return;
                PC = "";
                strData = "";
                CRC = "";

                //PC
                for (curIndex = pcPosition; curIndex < pcPosition + 2; curIndex++)
                {
                    PC += string.Format("{0:X2}", vdata[curIndex]);
                }
                //标签数据
                for (curIndex = pcPosition + 2; curIndex < dataPosition - 2; curIndex++)
                {
                    strData += string.Format("{0:X2}", vdata[curIndex]);
                }
                //CRC
                for (curIndex = dataPosition - 2; curIndex < dataPosition; curIndex++)
                {
                    CRC += string.Format("{0:X2}", vdata[curIndex]);
                }
                //添加
                if (!strepc.Contains(strData)) strepc.Add(strData);
                //后面还有数据在继续
                if (vdata.Length <= dataPosition) return;
                //创建一个新的数组，并把后面的数据copy到里面去
                byte[] buf = new byte[vdata.Length - dataPosition];
                // The bytes after this record are parsed as the next record, so each tag adds one
                // level of recursion.
                Array.Copy(vdata, dataPosition, buf, 0, buf.Length);
                //从新的数组中做进一步分解
                CalcCurTagPacket(buf, ref strepc);
            }
        }
        #endregion
    }
}
