/*
 * Decodes an 8-byte register reply into inventory configuration fields. FrameAnalysis rejects any
 * other length. ParseBody turns the last four bytes into one value through GroupByte, splits it
 * into bit fields and stores them in the five properties.
 */
using System;
using System.Collections.Generic;

namespace ObteVex
{
    public class Rfid_Packet_Mac_Rigester_HST_INV_CFG : HostInterfaceRecvPacketNoBasicData
    {
        private int inv_algo_;
        /// <summary>
        /// 选择盘货Q算法
        /// </summary>
        public int inv_algo
        {
            get { return inv_algo_; }
            set { inv_algo_ = value; }
        }
        private int match_rep_;
        /// <summary>
        /// 匹配Q值
        /// </summary>
        public int match_rep
        {
            get { return match_rep_; }
            set { match_rep_ = value; }
        }
        private int auto_sel_;
        /// <summary>
        /// 自动选择EPCID长度，最大为96位
        /// </summary>
        public int auto_sel
        {
            get { return auto_sel_; }
            set { auto_sel_ = value; }
        }
        private int disable_inv_;
        /// <summary>
        /// 禁用标签盘货，类似于A/B
        /// </summary>
        public int disable_inv
        {
            get { return disable_inv_; }
            set { disable_inv_ = value; }
        }
        private int reserved_31_16_;

        public int reserved_31_16
        {
            get { return reserved_31_16_; }
            set { reserved_31_16_ = value; }
        }
        public Rfid_Packet_Mac_Rigester_HST_INV_CFG()
        {

        }
        public override bool FrameAnalysis(byte[] vData)
        {
            if (vData.Length != 8)
                return false;
            //寄存器  Len Addr Value    [4181 0000 2f000000]
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            // For value bytes 2f 40 00 00, GroupByte gives "0000402F". That makes inv_algo 0x2F =
            // 47, match_rep 0, auto_sel 1 (bit 14), disable_inv 0 and reserved_31_16 0.
            string value = GroupByte(data);
            // A value with bit 31 set parses as a negative int, but the masks still keep each
            // field within its own width, so reserved_31_16 stays within 0-65535.
            int decValue = Convert.ToInt32(value, 16);
            // Bits 0-5 algorithm, 6-13 match_rep, 14 auto_sel, 15 disable_inv, 16-31 reserved.
            int AlgoSel = decValue & 0x3F;//最低为盘货算法
            int MatchRep = (decValue >> 6) & 0xFF;//自动选择信道
            int AutoSel = (decValue >> 14) & 0x01;//自动选择EPCLen
            int Disable = (decValue >> 15) & 0x01;//关闭自动盘点
            int Residual = (decValue >> 16) & 0xFFFF;
            inv_algo = AlgoSel;
            match_rep = MatchRep;
            auto_sel = AutoSel;
            disable_inv = Disable;
            reserved_31_16 = Residual;
        }

        /// <summary>
        /// 4个字节成一组的数要倒排
        /// </summary>
        public string GroupByte(byte[] by)
        {
            // Bytes 0-3 are skipped and the rest are pushed in order. Enumerating the Stack yields
            // the last-pushed byte first, which reverses the bytes into a most-significant-first
            // hex string.
            Stack<string> stack = new Stack<string>();
            string value = "";
            for (int i = 0; i < by.Length; i++)
            {
                if (i < 4)
                    continue;
                stack.Push(by[i].ToString("X2"));
            }
            foreach (string str in stack)
            {
                value += str;
            }
            return value;
        }
    }





}
