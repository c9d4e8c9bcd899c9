/*
 * Builds a MAC register request frame. It writes the access type, the register address and a
 * 16-bit value in that order, then wraps the result with WeaveDataFrame.
 */
using System;

namespace ObteVex
{
    /// <summary>
    /// MAC寄存器读
    /// </summary>
    internal class MACRegisterSendReadPacketReverse : SendPacket
    {
        private byte[] registerAddress;    // 寄存器地址
        private ushort macInvData;
        
        /// <summary>
        /// 读取请求的类型
        /// </summary>
        private byte[] MacAccessType = GlobalParm.HOST_REG_REQ_ACCESS_READ;

        /// <summary>
        /// 第二部分
        /// </summary>
        public byte[] RegisterAddress
        {
            get { return registerAddress; }
            set { registerAddress = value; }
        }

        /// <summary>
        /// 第三部分
        /// </summary>
        public ushort MacInvData
        {
            get { return macInvData; }
            set { macInvData = value; }
        }

        public MACRegisterSendReadPacketReverse()
        {
            // Marks the request as one that expects a reply.
            IsNeedReturn = true;
        }

        public override Byte[] GetPacketData()
        {
            //将请求数据数组转换为Byte[]
            ByteBuffer sBuf = new ByteBuffer();
            sBuf.Initialize(); 
            sBuf.PutByte_S(MacAccessType);
            sBuf.PutByte_S(registerAddress);
            // The ushort goes last, after the address bytes, through PutUShort2_S.
            sBuf.PutUShort2_S(macInvData);           
            return GlobalParm.WeaveDataFrame(0x00, sBuf.ToByteArray());
        }
    }
}
