/*
 * Decodes the reader's reply to a tag read. FrameAnalysis checks a 16-byte header and a 16-byte
 * tail, takes an error code from the tail when one is set, and hands the bytes between them to
 * ParsePacket. ParseBody, given body bytes, lets CalcCurTagAccessPacket walk the records one after
 * another by recursion. Records of type 0x05 add their tag data to readEpcList, records of type
 * 0x06 add their payload to readOtherList, and 0x0E records add nothing themselves. The memoryBank
 * property, set before parsing, changes how 0x05 record lengths are worked out.
 */
using System;
using System.Collections.Generic;
using static ObteVex.LogFile;

namespace ObteVex
{
    /// <summary>
    /// 18K6C读操作使用
    /// </summary>
    public class Rfid_Packet_18K6C_Read : HostInterfaceRecvPacket
    {
        #region --私有属性--
        //时间戳（MAC_TIMER）
        private ushort ms_ctr;
        //时间戳（MAC_TIMER）
        public ushort Ms_Ctr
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
        private int ana_ctrl1;
        //带宽接收信道号
        public int Ana_Ctrl1
        {
            get { return ana_ctrl1; }
            set { ana_ctrl1 = value; }
        }
        //接收的信号强度
        private int rssi;
        //接收的信号强度
        public int Rssi
        {
            get { return rssi; }
            set { rssi = value; }
        }
        //私有，跳频索引号
        private int res0;
        //私有，跳频索引号
        public int Res0
        {
            get { return res0; }
            set { res0 = value; }
        }
        //本数据区的长度
        private ushort inv_len;
        //本数据区的长度
        public ushort Inv_Len
        {
            get { return inv_len; }
            set { inv_len = value; }
        }
        //调查到标签的EPCID
        private List<string> strepc;
        //调查到标签的EPCID
        public List<string> readEpcList
        {
            get { return strepc; }
            set { strepc = value; }
        }
        //调查到标签EPC以外内存的返回值
        private List<string> strother;
        //调查到标签EPC以外内存的返回值
        public List<string> readOtherList
        {
            get { return strother; }
            set { strother = value; }
        }

        //不知道是哪个内存区的，但是可以取出错误码和内存reserve的一些信息
        private MemoryBank memorybank;
        //不知道是哪个内存区的，但是可以取出错误码和内存reserve的一些信息
        public MemoryBank memoryBank
        {
            get { return memorybank; }
            set { memorybank = value; }
        }

        /// <summary>
        /// 记录下本次失败的错误码，仅仅记录下失败的，成功的时候不管
        /// </summary>
        private string macErr;
        /// <summary>
        /// 记录下本次失败的错误码，仅仅记录下失败的，成功的时候不管
        /// </summary>
        public string strMacErr
        {
            get { return macErr; }
            set
            {
                macErr = value;
            }
        }
        #endregion
        #region --构造函数--
        public Rfid_Packet_18K6C_Read()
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
        public override bool FrameAnalysis(byte[] vData)
        {
            try
            {
                //第一步:验证可用性
                if (vData.Length < 32) return false;
                //开头00 1n 00 00 02 00 00 00 [00 06] [02 xx xx] [00 00 00 00 00 00] 00 00
                if (vData[0] != 0x01 || vData[2] != 0x00 || vData[3] != 0x00 || vData[4] != 0x02 || vData[5] != 0x00 || vData[6] != 0x00 || vData[7] != 0x00) return false;
                int dataStartIndex;
                dataStartIndex = 16;//中间主体部分
                //结尾00 1n 00 00 02 00 00 00 [00 02] 02 00 00 00 00 [00 00]
                int tailStartIndex;
                // The tail starts 16 bytes from the end and, unlike the header, must carry 0x01 in
                // byte 2.
                tailStartIndex = vData.Length - 16;
                if (vData[tailStartIndex] != 0x01 || vData[tailStartIndex + 2] != 0x01 || vData[tailStartIndex + 3] != 0x00 || vData[tailStartIndex + 4] != 0x02 || vData[tailStartIndex + 5] != 0x00 || vData[tailStartIndex + 6] != 0x00 || vData[tailStartIndex + 7] != 0x00) return false;
                //至消息尾长度大于等于32，说明有中间主体信息
                //获取returnvalue区块
                byte[] errCode;
                //取出处理错误码的字节
                if (vData[tailStartIndex + 12] != 0x00 || vData[tailStartIndex + 13] != 0x00)
                {
                    errCode = new byte[2];
                    Array.Copy(vData, tailStartIndex + 12, errCode, 0, 2);
                    Array.Reverse(errCode);
                    this.strMacErr = BitConverter.ToString(errCode).Replace("-", "");
                }
                //取出准备解析的字节组
                byte[] buf = new byte[vData.Length - 16 - 16];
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
        protected override void ParseBody(byte[] data)
        {
            // New lists are built on every call, so each parse replaces the results of the one
            // before.
            List<string> strepc = new List<string>();
            List<string> strother = new List<string>();
            CalcCurTagAccessPacket(data, ref strepc, ref strother);
            this.readEpcList = strepc;
            this.readOtherList = strother;
        }
        /// <summary>
        /// //分解出单个标签的信息
        /// </summary>
        /// <param name="vdata">解析的数据</param>
        /// <param name="strepc">传出EPC的值</param>
        /// <param name="strother">传出其他内存的值</param>
        private void CalcCurTagAccessPacket(byte[] vdata, ref List<string> strepc, ref List<string> strother)
        {
            // A record starts at the first 0x01 byte. IndexOf returns -1 when there is none, and
            // the cast turns that into uint.MaxValue. At least 15 bytes must lie from idx onward
            // before bytes idx+1 to idx+5 are read.
            uint idx;
            idx = (uint)Array.IndexOf(vdata, (byte)0x01);
            if (idx == uint.MaxValue) return;
            if (vdata.Length < idx + 0x0F) return;

            //非错误返回
            if (vdata[idx + 2] == 0x05)
            {
                //获取读取到的标签数据
                Int16 wordTotal, pcWord, backscatterLength;//字节总数
                UInt32 pcPosition, dataPosition, curIndex;
                string PC = "", strData = "", CRC = "";

                // The word count is stored low byte first at idx+4 and idx+5, and each word past
                // the first three counts as four bytes. For the EPC bank the top two bits of byte
                // idx+1 are taken off as well, so a count of 9 with 0x00 gives 24 bytes and with
                // 0x80 gives 22.
                wordTotal = (Int16)((vdata[idx + 5] << 8) | vdata[idx + 4]);
                pcWord = vdata[idx + 1];
                //应该在这个位置进行判断，理论上来说不会出现没有EPC的情况，不然没法识别标签了
                if (this.memoryBank == MemoryBank.EPC)
                    backscatterLength = (Int16)(((wordTotal - 3) * 4) - (pcWord >> 6));
                else
                    backscatterLength = (Int16)(((wordTotal - 3) * 4));

                pcPosition = 0x14;
                // A count below three gives a negative length and ends the walk.
                if (backscatterLength < 0) return;
                // Data runs from idx+20: two PC bytes, then tag data, then two CRC bytes. With 24
                // bytes, dataPosition is 44, the tag data is the 20 bytes from idx+22 to idx+41,
                // and the CRC sits at idx+42 and idx+43.
                dataPosition = (UInt32)(pcPosition + backscatterLength);
                if (vdata.Length < idx + pcPosition + 2 || vdata.Length < idx + dataPosition) return;
                PC = "";
                strData = "";
                CRC = "";

                //PC
                for (curIndex = idx + pcPosition; curIndex < idx + pcPosition + 2; curIndex++)
                {
                    PC += string.Format("{0:X2}", vdata[curIndex]);
                }
                //标签数据
                for (curIndex = idx + pcPosition + 2; curIndex < idx + dataPosition - 2; curIndex++)
                {
                    strData += string.Format("{0:X2}", vdata[curIndex]);
                }
                //CRC
                for (curIndex = idx + dataPosition - 2; curIndex < idx + dataPosition; curIndex++)
                {
                    CRC += string.Format("{0:X2}", vdata[curIndex]);
                }
                //添加
                if (strData != "") strepc.Add(strData);
                //后面还有数据在继续
                if (vdata.Length <= idx + dataPosition) return;
                //创建一个新的数组，并把后面的数据copy到里面去
                byte[] buf = new byte[vdata.Length - dataPosition - idx];
                // The rest after this record, starting at idx+dataPosition, is searched again for
                // the next 0x01, so several records in one body are all collected.
                Array.Copy(vdata, idx + dataPosition, buf, 0, buf.Length);
                //从新的数组中做进一步分解
                CalcCurTagAccessPacket(buf, ref strepc, ref strother);
            }
            else if (vdata[idx + 2] == 0x06)
            {
                Int16 wordTotal, backscatterLength;//字节总数
                UInt32 dataPosition;
                string strTemp;
                //错误情况
                wordTotal = (Int16)((vdata[idx + 5] << 8) | vdata[idx + 4]);
                // Error records use the same word count but no PC adjustment. Every byte from
                // idx+20 to the end of the record goes into one hex string; for example, a count
                // of 4 gives four bytes.
                backscatterLength = (Int16)((wordTotal - 3) * 4);

                if (backscatterLength < 0) return;
                dataPosition = (uint)(0x14 + backscatterLength);
                if (vdata.Length < idx + dataPosition) return;
                strTemp = "";

                //标签数据
                for (uint curIndex = (idx + 0x14); curIndex < idx + dataPosition; curIndex++)
                {
                    strTemp += string.Format("{0:X2}", vdata[curIndex]);
                }
                //添加
                if (strTemp != "") strother.Add(strTemp);
                //后面还有数据在继续
                if (vdata.Length <= idx + dataPosition) return;
                //创建一个新的数组，并把后面的数据copy到里面去
                byte[] buf = new byte[vdata.Length - dataPosition - idx];
                Array.Copy(vdata, idx + dataPosition, buf, 0, buf.Length);
                //从新的数组中做进一步分解
                CalcCurTagAccessPacket(buf, ref strepc, ref strother);

            }
            else if (vdata[idx + 2] == 0x0E)
            {
                // A 0x0E record needs 16 bytes from idx and adds nothing to either list; the walk
                // only continues into a copy of later bytes. A type byte other than 0x05, 0x06 or
                // 0x0E ends the walk.
                if (vdata.Length < idx + 16) return;
                //后面还有主体数据，继续处理
                UInt32 TransmitSuccessCounts;
                TransmitSuccessCounts = (UInt32)(vdata.Length - 16 - idx);
                if (idx + 2 * TransmitSuccessCounts > vdata.Length) return;
                byte[] buf = new byte[TransmitSuccessCounts];
                Array.Copy(vdata, idx + TransmitSuccessCounts, buf, 0, buf.Length);
                //从新的数组中做进一步分解
                CalcCurTagAccessPacket(buf, ref strepc, ref strother);
            }
        }
        #endregion
    }
}
