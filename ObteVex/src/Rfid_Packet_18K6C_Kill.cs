/*
 * Checks the reply frame of a kill operation and decides whether it succeeded. FrameAnalysis
 * validates a fixed 16-byte header and 16-byte trailer, then passes the bytes between them to
 * ParseBody. ParseBody clears bKillSuccess and walks the body's records recursively. A type 0x05
 * record sets success when its state bytes, as hex, equal strKillData, which must be set
 * beforehand. A later empty type 0x06 record carries an error code that can override that result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ObteVex
{
    public class Rfid_Packet_18K6C_Kill : HostInterfaceRecvPacket
    {
        private string strKillData_;

        public string strKillData
        {
            get { return strKillData_; }
            set { strKillData_ = value; }
        }
        private bool bKillSuccess_;

        public bool bKillSuccess
        {
            get { return bKillSuccess_; }
            set { bKillSuccess_ = value; }
        }
        private string ErrCode_;

        public string ErrCode
        {
            get { return ErrCode_; }
            set { ErrCode_ = value; }
        }

        public Rfid_Packet_18K6C_Kill()
        {

        }

        public override bool FrameAnalysis(byte[] vData)
        {
            //[0]CMD|[1]Flags|[2]ResponseType|[3]/[4]RespDataLength
            // [5]ResponseCode=00|[6][7][8]
            //Packet Num
            //MS Counter
            //Data
          //接收数据格式  48 00 00 00 02 00 00 00 50 00 00 00 01 02 0C 00 00 00 00 0C 04 0B 6A 88 20 EE 30 00 01 00 00 00 

            try
            {
                // 32 bytes is the header plus the trailer. A 48-byte frame, for example, leaves a
                // 16-byte body copied from offset 16.
                if (vData.Length < 32)
                    return false;

                // Byte 1 is not checked in the header. The trailer check below differs by
                // requiring byte 2 to be 0x01.
                if (((vData[0] != 0x01) ||
                   (vData[2] != 0x00) ||
                   (vData[3] != 0x00) ||
                   (vData[4] != 0x02) ||
                   (vData[5] != 0x00) ||
                   (vData[6] != 0x00) ||
                   (vData[7] != 0x00)))
                    return false;

                int iStart = 0x10;
                int iStop = vData.Length - 16;
                if ((vData[iStop] != 0x01) ||
                     (vData[iStop + 2] != 0x01) ||
                     (vData[iStop + 3] != 0x00) ||
                     (vData[iStop + 4] != 0x02) ||
                     (vData[iStop + 5] != 0x00) ||
                     (vData[iStop + 6] != 0x00) ||
                     (vData[iStop + 7] != 0x00))
                    return false;

                byte[] dataEntity = new byte[vData.Length - 32];
                Array.Copy(vData, iStart, dataEntity, 0, dataEntity.Length);
                ParsePacket(dataEntity);
                return true;

            }
            catch
            {
                return false;
            }
        }

        protected override void ParseBody(byte[] data)
        {

            bKillSuccess = false;
            CalcCurTagAccessPacket(data);
        }
        private void CalcCurTagAccessPacket(byte[] vdata)
        {
             // IndexOf returns -1 when the buffer has no 0x01 byte, and the cast turns that into
             // uint.MaxValue. Otherwise parsing starts at the first 0x01, wherever it lies.
             uint index = (uint)Array.IndexOf(vdata, (byte)0x01);
            if (index == uint.MaxValue)
                return;
            // At least 16 bytes from the start byte are needed because the error path reads
            // offsets 14 and 15.
            if (vdata.Length < (index + 16))
                return;
            if (vdata[index + 2] == 0x05)//一般响应
            {
                // The length is little-endian at offsets 4 and 5, counted in 4-byte words. The
                // payload size is (iLength - 3) * 4 bytes, less the value in the top two bits of
                // offset 1. For iLength 6 and offset 1 equal to 0x40, that is (6 - 3) * 4 - 1 =
                // 11, so dIndex is 31.
                short iLength = (short)((vdata[index + 5] << 8) | (vdata[index + 4]));
                byte dRO_EX = vdata[index + 1];
                short iNumResp = (short)(((iLength - 3) * 4) - (dRO_EX >> 6));
                uint dStart = 20;
                uint dIndex = (uint)(dStart + iNumResp);
                string RNHData = "";
                string State = "";
                string Data = "";
                // With dIndex 31, RNHData takes offsets 20-21, State takes offsets 22-28 and Data
                // takes the last two, 29-30.
                for (uint i = index + dStart; i < index + dStart + 2; i++)
                {
                    RNHData += string.Format("{0:X2}", vdata[i]);
                }
                for (uint i = index + dStart + 2; i < index + dIndex - 2; i++)
                {

                    State += string.Format("{0:X2}", vdata[i]);
                }
                for (uint i = index + dIndex - 2; i < index + dIndex; i++)
                {
                    Data += string.Format("{0:X2}", vdata[i]);
                }

                //判断data
                if (strKillData == State)
                {
                    bKillSuccess = true;
                }

                // Any bytes after this record are parsed as further records, so a success found
                // here can still be overridden by a later error record.
                if (vdata.Length > (index + dIndex))//更新数据
                {
                    byte[] tmpvData = new byte[vdata.Length - dIndex - index];
                    Array.Copy(vdata, (int)(index + dIndex), tmpvData, 0, tmpvData.Length);
                    CalcCurTagAccessPacket(tmpvData);
                }
            }
            else if (vdata[index + 2] == 0x06)
            {
                short iLength = (short)((vdata[index + 5] << 8) | (vdata[index + 4]));
                // No padding is subtracted for this type. iLength 3 gives dIndex 20, a record with
                // no payload.
                short iNumResp = (short)(((iLength - 3) * 4));
                uint dStart = 20;
                uint dIndex = (uint)(dStart + iNumResp);
                if (dIndex == 20)//命令错误
                {
                    // Offset 15 is placed first, so offsets 14 = 0x03 and 15 = 0x00 give ErrCode
                    // "0003".
                    byte[] tmparr = new byte[2] { vdata[index + 15], vdata[index + 14] };
                    ErrCode = BitConverter.ToString(tmparr).Replace("-", "");

                    // The error code, in hex, only overrides a success already set by a 0x05
                    // record.
                    if (bKillSuccess)
                    {
                        if (int.Parse(ErrCode, NumberStyles.HexNumber) != 0)
                        {
                            bKillSuccess = false;
                            return;
                        }
                        else
                        {
                            bKillSuccess = true;
                            return;
                        }
                    }
                    

                }

                // Reached for records with a payload, and for empty ones when no success was set
                // yet. In both cases the rest of the buffer is parsed the same way.
                if (vdata.Length > (index + dIndex))//更新数据
                {
                    byte[] tmpvData = new byte[vdata.Length - dIndex - index];
                    Array.Copy(vdata, (int)(index + dIndex), tmpvData, 0, tmpvData.Length);
                    CalcCurTagAccessPacket(tmpvData);
                }
            }
            else if (vdata[index + 2] == 0x0e)//访问完成
            {
                if (vdata.Length < 16)
                    return;

                // The slice starts 16 bytes before the end and is dIndex bytes long. For a 20-byte
                // buffer with the 0x01 at offset 0, dIndex is 4 and bytes 4-7 are parsed next.
                uint dIndex = (uint)(vdata.Length - 16 - index);
                byte[] tmpvData = new byte[dIndex];
                Array.Copy(vdata, (int)(index + dIndex), tmpvData, 0, tmpvData.Length);
                CalcCurTagAccessPacket(tmpvData);
            }

        }
    }
}
