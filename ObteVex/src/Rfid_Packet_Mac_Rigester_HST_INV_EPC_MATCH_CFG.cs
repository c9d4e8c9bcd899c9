/*
 * Reads an EPC match configuration from an 8-byte register reply. FrameAnalysis checks only the
 * length. ParseBody turns bytes 4 to 7 into an integer with GroupByte, cuts the length, offset and
 * reserved fields out of it, and then reads the same four bytes again through ByteBuffer into
 * iMatchData.
 */
using System;
using System.Collections.Generic;
using ObteVex;
namespace ObteVex
{
    /// <summary>
    /// 数据分解
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_INV_EPC_MATCH_CFG : HostInterfaceRecvPacketNoBasicData
    {
        private int _match_length;


        public int match_length
        {
            get { return _match_length; }
            set { _match_length = value; }
        }

        private int _match_offset;


        public int match_offset
        {
            get { return _match_offset; }
            set { _match_offset = value; }
        }

        private int _reserved_31_20;


        public int reserved_31_20
        {
            get { return _reserved_31_20; }
            set { _reserved_31_20 = value; }
        }

        private int _iMatchData;


        /// <summary>
        /// 匹配数据
        /// </summary>
        public int iMatchData
        {
            get { return _iMatchData; }
            set { _iMatchData = value; }
        }




        /// <summary>
        /// 构造函数
        /// </summary>
        public Rfid_Packet_Mac_Rigester_HST_INV_EPC_MATCH_CFG()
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

            ParsePacket(vData);
            return true;
        }

        /// <summary>
        /// 解析body
        /// </summary>
        /// <param name="data">body数据</param>
        protected override void ParseBody(byte[] data)
        {
            string res = this.GroupByte(data);
            // Convert.ToInt32 with base 16 reads eight digits as a two's-complement value, so a
            // top digit of 8 or more gives a negative number; the masks below still pick out the
            // right bits. For example, 0x00001060 gives length 24, offset 2 and reserved 0, and
            // bits 0 and 1 are not kept.
            int value = Convert.ToInt32(res, 16);
            // Bits 2-10 hold the match length, 11-19 the offset and 20-31 are reserved.
            match_length = (value >> 2) & 0x1FF;
            match_offset = (value >> 11) & 0x1FF;
            reserved_31_20 = (value >> 20) & 0xFFF;

            ByteBuffer bytebuffer = new ByteBuffer(data);
            bytebuffer.GetInt();
            this.iMatchData = bytebuffer.GetInt_S();
        }

        public string GroupByte(byte[] by)
        {
            // Bytes from index 4 on are pushed, and the stack enumerates newest first, so trailing
            // bytes 0x11, 0x22, 0x33, 0x44 give "44332211", a low-byte-first read.
            Stack<string> stack = new Stack<string>();
            string value = "";

            for (int i = 0; i < by.Length; i++)
            {
                if (i < 4)
                {

                }
                else
                    stack.Push(by[i].ToString("X2"));
            }
            foreach (string str in stack)
            {
                value = value + str;
            }

            return value;

        }



    }
}
