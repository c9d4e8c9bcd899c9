/*
 * Decodes the reply to a tag write. FrameAnalysis checks the same 16-byte header and tail shapes
 * as the read reply and passes the bytes between them to ParsePacket. ParseBody clears
 * bWriteSuccess. CalcCurTagAccessPacket then expects a first record starting 0x01 with type 0x05,
 * skips it, and looks at the record that follows. When that record has no payload, its status code
 * decides ErrCode and bWriteSuccess; otherwise it is skipped as well and the remainder is parsed
 * the same way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// 数据分解
    /// </summary>
    public class Rfid_Packet_18K6C_Write : HostInterfaceRecvPacket
    {
        //BeginRoundFrame
        //Header（16B）：Preamble（1B）：1；Tried Read Bytes（1B）：0；Write Bytes（2B）：0
        //Length（2B）：2；Offset（2B）：0；TagCont（2B）: 0; RF Antenna Port Number（1B）: 0；Protocol（1B）：2
        //Frame Payload（16B）：MS Ctr（2B）；Sing Param（2B）；Inv Round（2B）；Num Slots（2B）；
        //Prot Parms（2B）；Rd Cntr（4B）：0；RFU（2B）










        private string _strWriteData;

        private bool _bWriteSuccess;

        private string _ErrCode;


        public string strWriteData
        {
            get { return _strWriteData; }
            set { _strWriteData = value; }
        }

        public bool bWriteSuccess
        {
            get { return _bWriteSuccess; }
            set { _bWriteSuccess = value; }
        }

        public string ErrCode
        {
            get { return _ErrCode; }
            set { _ErrCode = value; }
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_18K6C_Write()
        { }

        /// <summary>
        /// 帧分析
        /// </summary>
        /// <param name="vData">帧数据</param>
        /// <returns>是否成功</returns>
        public override bool FrameAnalysis(byte[] vData)
        {
            try
            {
                // Frames under 32 bytes cannot hold header and tail; any exception during parsing
                // is also reported as false.
                if (vData.Length < 32)
                    return false;
                if (vData[0] != 0x01 || vData[2] != 0x00 || vData[3] != 0x00 ||
                    vData[4] != 0x02 || vData[5] != 0x00 || vData[6] != 0x00 || vData[7] != 0x00)
                    return false; //回显

                int tempBeginIndex = 16;
                int tempEndIndex = vData.Length - 16;
                if (vData[tempEndIndex] != 0x01 || vData[tempEndIndex + 2] != 0x01 || vData[tempEndIndex + 3] != 0x00 ||
                    vData[tempEndIndex + 4] != 0x02 || vData[tempEndIndex + 5] != 0x00 || vData[tempEndIndex + 6] != 0x00 ||
                    vData[tempEndIndex + 7] != 0x00)
                    return false;
                byte[] vDataBody = new byte[vData.Length - 32];
                Array.Copy(vData, tempBeginIndex, vDataBody, 0, vDataBody.Length);


                ParsePacket(vDataBody);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 解析body
        /// </summary>
        /// <param name="data">body数据</param>
        protected override void ParseBody(byte[] data)
        {
            // Reset first, so a reply that never reaches a status record leaves the result at
            // false.
            bWriteSuccess = false;

            CalcCurTagAccessPacket(data);

        }

        private void CalcCurTagAccessPacket(byte[] vdata)
        {
            // Byte 5 is the highest index read before the length checks, so five or fewer bytes
            // end the walk.
            if (vdata.Length <= 5)
            {
                return;
            }

            if (vdata[0] == 0x01 && vdata[2] == 0x05)
            {
                // The word count is little-endian in bytes 4 and 5, and each word past the first
                // three is four bytes, so a count of 5 puts the next record at 20 + 8 = 28.
                short ParamLen = (short)((vdata[5] << 8 | vdata[4]));
                byte HasMore = vdata[1];

                short Packet_Len = (short)((ParamLen - 3) * 4);
                uint FstPos = 20;
                uint SndPos = FstPos + (uint)Packet_Len;
                if (Packet_Len < 0 || vdata.Length < SndPos)
                {
                    //不应该进来的
                    return;
                }
                byte[] data = new byte[vdata.Length - SndPos];
                Array.Copy(vdata, SndPos, data, 0, data.Length);
                if (data.Length <= 5)
                {
                    return;
                }

                ParamLen = (short)((data[5] << 8 | data[4]));
                HasMore = data[1];

                // Unlike the first record, the second one subtracts the top two bits of its byte 1
                // from its length.
                Packet_Len = (short)((ParamLen - 3) * 4 - (HasMore >> 6));
                if (Packet_Len < 0)
                {
                    return;
                }

                FstPos = 20;
                SndPos = FstPos + (uint)Packet_Len;

                // A length of zero, meaning a count of 3 with those bits clear, marks a
                // status-only record.
                if (SndPos == 20)
                {
                    //通用信息获取 FID 值，为0则是成功读到标签信息
                    //错误包不是按实际Frame_Checker计算长度来取的
                    if (SndPos - 5 >= data.Length)
                    {
                        return;
                    }
                    // Bytes 15 and 14 are taken in that order, so 0x01 at byte 14 and 0x00 at byte
                    // 15 give "0001", which is nonzero and counts as a failed write.
                    byte[] FID = new byte[2] { data[SndPos - 5], data[SndPos - 6] };
                    ErrCode = BitConverter.ToString(FID).Replace("-", "");
                    // Any code other than zero, read as hex, counts as a failed write.
                    if (Int32.Parse(ErrCode, NumberStyles.HexNumber) != 0)
                    {
                        bWriteSuccess = false;
                    }
                    else
                    {
                        bWriteSuccess = true;
                    }

                }
                else
                {
                    if (data.Length < SndPos)
                    {
                        //不应该进来的
                        return;
                    }
                    // The remainder after this record is parsed again from its start, so it too
                    // must begin with a 0x01, type 0x05 record.
                    byte[] dataN = new byte[data.Length - SndPos];
                    Array.Copy(data, SndPos, dataN, 0, dataN.Length);

                    this.CalcCurTagAccessPacket(dataN);
                }
            }

        }



    }
}
