/*
 * Parses the reply to a lock command and decides whether the lock succeeded. FrameAnalysis strips
 * the same 16-byte header and tail as the inventory reply and passes the body on. ParseBody clears
 * bLockSuccess and walks the body with CalcCurTagAccessPacket. That walker finds the next 0x01
 * byte, reads the record kind two bytes after it, and recurses on what follows. A data record
 * equal to strLockData sets success; a later error record keeps it if its code is zero and clears
 * it otherwise. strLockData must be set before parsing.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using static ObteVex.LogFile;

namespace ObteVex
{
    /// <summary>
    /// 18K6C锁定操作使用
    /// </summary>
    public class Rfid_Packet_18K6C_Lock : HostInterfaceRecvPacket
    {
        /// <summary>
        /// 需要写入的数据 HEX数据
        /// </summary>
        private string lockData;
        /// <summary>
        /// 写入的数据 HEX数据
        /// </summary>
        public string strLockData
        {
            // Compared as an exact string with the returned tag data written as uppercase hex with
            // no separators. So "3000AB" can match but "30-00-ab" cannot.
            get { return lockData; }
            set
            {
                lockData = value;
            }
        }
        /// <summary>
        /// 是否锁定成功
        /// </summary>
        private bool lockSuccess;
        /// <summary>
        /// 是否锁定成功
        /// </summary>
        public bool bLockSuccess
        {
            get { return lockSuccess; }
            set
            {
                lockSuccess = value;
            }
        }
        /// <summary>
        /// 返回读写失败的时候的错误码
        /// </summary>
        private string strErrCode;
        /// <summary>
        /// 返回读写失败的时候的错误码
        /// </summary>
        public string ErrCode
        {
            // ParseBody does not clear this, so it keeps the earlier code when a body carries no
            // error record with empty data.
            get { return strErrCode; }
            set
            {
                strErrCode = value;
            }
        }

        public Rfid_Packet_18K6C_Lock()
        {
         
        }

        /// <summary>
        /// 粘包处理
        /// 
        /// </summary>
        /// <param name="vData"></param>
        /// <returns></returns>
        public override bool FrameAnalysis(byte[] vData)
        {
            //第一步:验证可用性
            if (vData.Length < 32) return false;
            //开头00 1n 00 00 02 00 00 00 [00 06] [02 xx xx] [00 00 00 00 00 00] 00 00
            if (vData[0] != 0x01 || vData[2] != 0x00 || vData[3] != 0x00 || vData[4] != 0x02 || vData[5] != 0x00 || vData[6] != 0x00 || vData[7] != 0x00) return false;
            // There is no try/catch here, so a null frame throws to the caller. Header byte 1 is
            // not checked, and a 32-byte frame yields an empty body.
            int dataStartIndex;
            dataStartIndex = 16;//中间主体部分
            //结尾00 1n 00 00 02 00 00 00 [00 02] 02 00 00 00 00 [00 00]
            int tailStartIndex;
            // The tail is the last 16 bytes, and its byte 2 must be 0x01.
            tailStartIndex = vData.Length - 16;
            if (vData[tailStartIndex] != 0x01 || vData[tailStartIndex + 2] != 0x01 || vData[tailStartIndex + 3] != 0x00 || vData[tailStartIndex + 4] != 0x02 || vData[tailStartIndex + 5] != 0x00 || vData[tailStartIndex + 6] != 0x00 || vData[tailStartIndex + 7] != 0x00) return false;
            //至消息尾长度大于等于32，说明有中间主体信息
            //取出准备解析的字节组
            byte[] buf = new byte[vData.Length - 16 - 16];
            Array.Copy(vData, dataStartIndex, buf, 0, buf.Length);
            //解析
            ParsePacket(buf);
            return true;

        }

        /// <summary>
        /// 按协议解析包中数据
        /// </summary>
        /// <param name="data">数据</param>
        protected override void ParseBody(byte[] data)
        {
            //默认锁定失败
            this.bLockSuccess = false;

            //直接处理数据packet
            CalcCurTagAccessPacket(data);
        }
        //分解出单个标签的信息
        private void CalcCurTagAccessPacket(byte[] vdata)
        {
            uint idx;
            // IndexOf gives -1 when there is no 0x01, and the cast turns that into uint.MaxValue.
            idx = (uint)Array.IndexOf(vdata, (byte)0x01);
            if (idx == uint.MaxValue) return;
            // At least 15 bytes from idx are needed before the kind at idx+2 and the count at
            // idx+4 and idx+5 are read. Kinds other than 0x05, 0x06 and 0x0E end the walk.
            if (vdata.Length < idx + 15) return;

            //非错误返回
            if (vdata[idx + 2] == 0x05)
            {
                //获取读取到的标签数据
                Int16 wordTotal, pcWord, backscatterLength;//字节总数
                UInt32 pcPosition, dataPosition, curIndex;
                string PC, strData, CRC;

                // Same layout as an inventory record, shifted by idx. A count of 7 with no padding
                // bits puts the tag data at idx+22 to idx+33 and the next record at idx+36.
                wordTotal = (Int16)((vdata[idx + 5] << 8) | vdata[idx + 4]);
                pcWord = vdata[idx + 1];//reserver        
                backscatterLength = (Int16)(((wordTotal - 3) * 4) - (pcWord >> 6));

                pcPosition = 20;
                if (backscatterLength < 0) return;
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
                //返回数据与锁定数据一致，成功
                if (this.strLockData == strData) this.bLockSuccess = true;

                //后面还有数据在继续
                if (vdata.Length <= idx + dataPosition) return;
                //创建一个新的数组，并把后面的数据copy到里面去
                byte[] buf = new byte[vdata.Length - dataPosition - idx];
                Array.Copy(vdata, idx + dataPosition, buf, 0, buf.Length);
                //从新的数组中做进一步分解
                CalcCurTagAccessPacket(buf);
            }
            else if (vdata[idx + 2] == 0x06)
            {
                Int16 wordTotal, backscatterLength;//字节总数
                UInt32 dataPosition;
                //错误情况
                wordTotal = (Int16)((vdata[idx + 5] << 8) | vdata[idx + 4]);
                // Error records get no padding adjustment. A count of 3 gives length 0, so
                // dataPosition is 20 and the error code is read.
                backscatterLength = (Int16)((wordTotal - 3) * 4);

                if (backscatterLength < 0) return;
                dataPosition = (UInt32)(20 + backscatterLength);

                //没有标签数据时取出错误码
                if (dataPosition == 20)
                {
                    if (vdata.Length < idx + 16) return;
                    byte[] errCode = new byte[2];
                    // The code is read from idx+15 and then idx+14, so 0x01 at idx+14 and 0x00 at
                    // idx+15 give "0001".
                    errCode[0] = vdata[idx + 15];
                    errCode[1] = vdata[idx + 14];
                    this.ErrCode = BitConverter.ToString(errCode).Replace("-", "");
                    // The code decides the result and ends the walk only when a data record has
                    // already matched. Otherwise parsing goes on after this record.
                    if (this.bLockSuccess)
                    {
                        if (int.Parse(this.ErrCode, NumberStyles.HexNumber) != 0)
                        {
                            this.bLockSuccess = false;
                            return;
                        }
                        this.bLockSuccess = true;
                        return;
                    }
                }

                //后面还有数据在继续
                if (vdata.Length <= idx + dataPosition) return;
                //创建一个新的数组，并把后面的数据copy到里面去
                byte[] buf = new byte[vdata.Length - dataPosition - idx];
                Array.Copy(vdata, idx + dataPosition, buf, 0, buf.Length);
                //从新的数组中做进一步分解
                CalcCurTagAccessPacket(buf);
            }
            else if (vdata[idx + 2] == 0x0E)
            {
                if (vdata.Length < idx + 16) return;
                //后面还有主体数据，继续处理
                uint transmitSuccessCounts;
                // n counts the bytes past a 16-byte block at idx. The check allows n up to 16, and
                // the copy starts at Length-16. Example: idx 0 with a 32-byte body gives n = 16,
                // so bytes 16 to 31 are parsed next. If more than 16 bytes follow the block, the
                // walk stops.
                transmitSuccessCounts = (uint)(vdata.Length - 16 - idx);
                if (idx + 2 * transmitSuccessCounts > vdata.Length) return;
                byte[] buf = new byte[transmitSuccessCounts];
                Array.Copy(vdata, idx + transmitSuccessCounts, buf, 0, buf.Length);
                //从新的数组中做进一步分解
                CalcCurTagAccessPacket(buf);
            }
        }
    }
}
