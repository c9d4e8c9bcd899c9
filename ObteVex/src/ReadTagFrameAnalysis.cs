/*
 * Parses reader output packets out of a raw byte buffer. Each packet starts with 0x01 and is at
 * least 16 bytes long: bytes 1 to 4 mark an inventory start packet (00 00 00 02) or end packet (00
 * 01 00 02), and byte 2 marks a tag packet (0x05) or a tag data packet (0x06). The public parsers
 * return start, the packet's offset, and len, its length, so the caller can drop start+len bytes.
 * False means more bytes are needed, while true with len 1 lets the caller skip a false head.
 * FrameAnalysisOtherData builds on FrameAnalysisEpcData, and both use the private scanners to find
 * the next packet of a given kind.
 */
using System;

namespace ObteVex
{
    public class ReadTagFrameAnalysis
    {
        public static bool FrameAnalysisEpcData(byte[] vData, out int start, out int len, out TagData tagData, out bool isOver)
        {
            isOver = false;
            start = 0;
            len = 0;
            tagData = new TagData();
            // Only the first 0x01 is taken as a head, and a full 16 bytes must be present from
            // there.
            start = Array.IndexOf(vData, (byte)0x01);

            if (vData.Length < start + 16)
                return false;
            if (vData[start + 1] == 0x00 && vData[start + 2] == 0x00 && vData[start + 3] == 0x00 && vData[start + 4] == 0x02)//标签数据开始
            {
                // An inventory start packet carries no tag, so it is stepped over and the
                // following 16 bytes are checked.
                start = start + 16;
            }
            if (vData.Length < start + 16)
                return false;
            if (vData[start + 1] == 0x00 && vData[start + 2] == 0x01 && vData[start + 3] == 0x00 && vData[start + 4] == 0x02)//标签数据完毕
            {
                // Non-zero status bytes 12 and 13 are kept as MacErr but still end the inventory.
                // Bytes 12 to 15 are printed high byte first, so 05 00 00 00 gives 0x00000005.
                if (vData[start + 12] != 0x00 || vData[start + 13] != 0x00)//不正常时，不返回错误，返回结束
                {
                    tagData.MacErr = string.Format("0x{0:X2}{1:X2}{2:X2}{3:X2}", vData[start + 15], vData[start + 14], vData[start + 13], vData[start + 12]);
                }
                len = 16;           //总长度
                isOver = true;
                return true;
            }
            // The tag packet search resets start to 0 when it fails, so the end packet search then
            // scans from the beginning of the buffer.
            if (!CheckBytesDataStart(vData, 0x01, 0x05, start, out start))
            {
                if (CheckBytesDataEnd(vData, start, out start))//标签数据完毕
                {
                    if (vData[start + 12] != 0x00 || vData[start + 13] != 0x00) //不正常时，不返回错误，返回结束
                    {
                        tagData.MacErr = string.Format("0x{0:X2}{1:X2}{2:X2}{3:X2}", vData[start + 15], vData[start + 14], vData[start + 13], vData[start + 12]);
                    }
                    len = 16;           //总长度
                    isOver = true;
                    return true;
                }
                // Neither a tag packet nor an end packet is complete yet.
                return false;
            }
            // Bytes 4 and 5 form a little-endian count, which is reduced by 3, multiplied by 4,
            // and lowered by the pad count held in the top two bits of byte 1. For example, a
            // count of 7 with no pad gives len2 (7-3)*4 = 16 (PC 2, EPC 12, CRC 2) and len 36.
            short MsgLength = (short)((vData[start + 5] << 8) + (vData[start + 4]));
            Byte bitCountSource = vData[start + 1];
            //整个数据 PC EPC CRC len   Byte
            //MacOpSuccess  BufferAddress BufferLength Rssi NB  bitCountSource TimeStamp(Little) PC CRC
            //32            PC EPC CRC    PC CRC EPC
            short len2 = (short)((MsgLength - 3) * 4 - (bitCountSource >> 6));   //PC EPC CRC len   Byte
            int firstLen = 20;      //起始帧头16+MacOpSuccess2+BufferLength2
            len = firstLen + len2;   //起始帧头16+MacOpSuccess2+BufferLength2+标签数据len2

            // Implausible lengths, including those too short for the 2-byte CRC, consume one byte
            // so the caller moves past a false 0x01 head.
            if (len2 < 2 || len2 > (20 + 30))
            {
                len = 1;
                return true;
            }
            if (len < 0)
                return false;
            if (vData.Length < start + len)
                return false;

            string strPC = "";
            string strEPC = "";
            string strCRC = "";

            // The top two bits of byte 19 select the antenna: 0 gives Antenna4, and 1 to 3 give
            // Antenna1 to Antenna3.
            int antennaByte = vData[start + 19];
            switch ((antennaByte >> 6))
            {
                case 0:
                    tagData.ChannelIndex_Antenna = (int)ChannelIndex.Antenna4;
                    break;
                case 1:
                    tagData.ChannelIndex_Antenna = (int)ChannelIndex.Antenna1;
                    break;
                case 2:
                    tagData.ChannelIndex_Antenna = (int)ChannelIndex.Antenna2;
                    break;
                case 3:
                    tagData.ChannelIndex_Antenna = (int)ChannelIndex.Antenna3;
                    break;
            }

            //需要从PC开始计算 
            byte[] CrcData = new byte[len2 - 2];
            // The CRC covers PC and EPC, which are the len2-2 bytes after the 20-byte header.
            Array.Copy(vData, start + firstLen, CrcData, 0, CrcData.Length);
            byte[] crc = Crc16.calcCrc16(CrcData);

            // On a CRC mismatch the packet is still reported as consumed, but PC, EPC and CRC keep
            // the values new TagData() gave them.
            if (vData[start + len - 2] != crc[0] || vData[start + len - 1] != crc[1])//crc
                return true;

            // In the example above, PC is bytes start+20 to 21, EPC is start+22 to 33 and CRC is
            // start+34 to 35, each written as upper-case hex pairs.
            for (int nIndex = start + firstLen + 2; nIndex < start + len - 2; nIndex++)
            {
                strEPC += string.Format("{0:X2}", vData[nIndex]);
            }

            for (int nIndex = start + firstLen; nIndex < start + firstLen + 2; nIndex++)
            {
                strPC += string.Format("{0:X2}", vData[nIndex]);
            }
            for (int nIndex = start + len - 2; nIndex < start + len; nIndex++)
            {
                strCRC += string.Format("{0:X2}", vData[nIndex]);
            }
            tagData.PC = strPC;
            tagData.EPC = strEPC;
            tagData.CRC = strCRC;
            // OtherTagData starts out as the EPC; FrameAnalysisOtherData replaces it.
            tagData.OtherTagData = strEPC;
            return true;
        }

        public static bool FrameAnalysisOtherData(byte[] vData, out int start, out int len, out TagData tagData, out bool isOver)
        {
            isOver = false;
            // An end packet returns at once. Otherwise, a 0x06 data packet must follow at or after
            // oldlen, the first byte past the EPC packet.
            if (!FrameAnalysisEpcData(vData, out start, out len, out tagData, out isOver))
                return false;
            if (isOver)
                return true;
            int oldlen = start + len;
            int dataStart = 0;
            if (!CheckBytesDataStart(vData, 0x01, 0x06, oldlen, out dataStart))//同时完成输出
            {
                return false;
            }
            // Uses the same length rule as the EPC packet, but without subtracting a pad count.
            short MsgLength = (short)((vData[dataStart + 5] << 8) + (vData[dataStart + 4]));
            Byte bitCountSource = vData[dataStart + 1];
            //整个数据 PC EPC CRC len   Byte
            //MacOpSuccess  BufferAddress BufferLength Rssi NB  bitCountSource TimeStamp(Little) PC CRC
            //32            PC EPC CRC    PC CRC EPC
            short len2 = (short)((MsgLength - 3) * 4);   //PC EPC CRC len   Byte
            int firstLen = 20;      //起始帧头16+MacOpSuccess2+BufferLength2
            int sumtotallen = firstLen + len2;   //起始帧头16+MacOpSuccess2+BufferLength2+标签数据len2

            // Lengths from 0 to 50 are accepted. Outside that range, len 1 makes the caller drop
            // bytes only up to one past the EPC packet's head.
            if (len2 < 0 || len2 > (20 + 30))
            {
                len = 1;
                return true;
            }
            if (sumtotallen < 0)
                return false;
            if (vData.Length < dataStart + sumtotallen)
                return false;

            string strData = "";
            int nIndex;
            for (nIndex = dataStart + firstLen; nIndex < dataStart + sumtotallen; nIndex++)
            {
                strData += string.Format("{0:X2}", vData[nIndex]);
            }

            // The data is cut to a known TID length in hex characters; an unknown prefix returns 0
            // and leaves the data whole.
            int nTidLen = GetTidLenByTagType(strData);
            if (nTidLen != 0)
            {
                if (strData.Length > nTidLen)
                    strData = strData.Substring(0, nTidLen);
            }
            tagData.OtherTagData = strData;
            // len now runs from the EPC packet to the end of the data packet. For example, EPC len
            // 36 at offset 0 with a data packet at 36 and len2 12 gives 36 + 0 + 32 = 68.
            len = len + (dataStart - oldlen) + sumtotallen;       //整体长度，没有考虑到中间插入tid数据
            return true;
        }

        /// <summary>
        /// 判断中间插入是否为tid数据   
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="bHead"></param> 
        /// <param name="bCmd"></param>
        /// <param name="iStart"></param>
        /// <returns></returns>
        private static bool CheckBytesDataStart(byte[] sData, byte bHead, byte bCmd, int start, out int iStart)
        {
            // Scans forward from start for bHead with byte 2 equal to bCmd. A candidate with fewer
            // than 20 bytes left ends the search with false, as does a start of -1, and on failure
            // iStart is 0.
            int sIndex = 0;
            iStart = 0;
            if (start == -1)
                return false;
            while (sIndex != -1)
            {
                sIndex = Array.IndexOf(sData, bHead, start);
                if (sIndex == -1)
                    return false;
                if (sData.Length < sIndex + 20)
                    return false;
                if (sData[sIndex + 2] == bCmd)
                {
                    iStart = sIndex;
                    return true;
                }
                start = sIndex + 1;
            }
            return false;
        }

        //判断中间插入是否为Pc数据
        private static bool CheckBytesDataEnd(byte[] sData, int start, out int iStart)
        {
            // The same scan for an end packet, which matches bytes 2 to 4 as 01 00 02 and needs 16
            // bytes from the head.
            int sIndex = 0;
            iStart = 0;
            if (start == -1)
                return false;
            while (sIndex != -1)
            {
                sIndex = Array.IndexOf(sData, (byte)0x01, start);
                if (sIndex == -1)
                    return false;
                if (sData.Length < sIndex + 16)
                    return false;
                if (sData[sIndex + 2] == 0x01 && sData[sIndex + 3] == 0x00 && sData[sIndex + 4] == 0x02)
                {
                    iStart = sIndex;
                    return true;
                }
                start = sIndex + 1;
            }
            return false;
        }

        private static int GetTidLenByTagType(string tidcode)
        {
            int taglen = 0;
            // Matches are case-insensitive prefixes of the hex string. The result counts hex
            // characters, so 8 keeps four bytes.
            if (tidcode.ToLower().StartsWith("e2001093"))//Monzaxe type1
                taglen = 8;
            else if (tidcode.ToLower().StartsWith("e2801105") || tidcode.ToLower().StartsWith("e2801100") ||
                tidcode.ToLower().StartsWith("e280110c") || tidcode.ToLower().StartsWith("e2801130") ||
                tidcode.ToLower().StartsWith("e2003412") || tidcode.ToLower().StartsWith("e2003414"))// Monzaxed Type2
                taglen = 24;
            else if (tidcode.ToLower().StartsWith("e2006003") || tidcode.ToLower().StartsWith("e2006004") ||
                tidcode.ToLower().StartsWith("e2006006") || tidcode.ToLower().StartsWith("e2006007"))// Monzaxeid Type 3
                taglen = 16;
            else if (tidcode.ToLower().StartsWith("e200f352"))
                taglen = 32;
            return taglen;
        }
    }
}
