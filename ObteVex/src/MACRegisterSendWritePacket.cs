/*
 * Builds the request frame that writes a MAC register. GetPacketData lays down the access-type
 * bytes, the register-address bytes and the 16-bit data value in that order, then wraps the body
 * with GlobalParm.WeaveDataFrame using 0x00. Both byte-array properties are written as given, so a
 * caller sets all three properties before asking for the packet.
 */
using System;

namespace ObteVex
{
    /// <summary>
    /// 发送包-->MAC寄存器发送写指令
    /// </summary>
    class MACRegisterSendWritePacket : SendPacket
    {
        //byte
        // WriteMac

        //Access Type(1B) Mname(2B) Internal_VAddr(1B) MACWData(2B)

        //Access Type：0x00(Read);0x40(Write)
        //Mname: Data RAM = 0x2020
        //       HST CMD = 0x2400
        //Internal_VAddr: 
        //MACWData:


        private byte[] _MacAccessType;

        public byte[] MacAccessType
        {
            get { return _MacAccessType; }
            set { _MacAccessType = value; }
        }

        private byte[] _RegisterAddress;
        public byte[] RegisterAddress
        {
            get { return _RegisterAddress; }
            set { _RegisterAddress = value; }
        }

        private ushort _MacInvData;
        public ushort MacInvData
        {
            get { return _MacInvData; }
            set { _MacInvData = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MACRegisterSendWritePacket()
        {
            // The parameterless form expects a reply; the other constructor lets the caller
            // choose.
            this.IsNeedReturn = true;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="NeedReturn">是否需要返回</param>
        public MACRegisterSendWritePacket(bool NeedReturn)
        {
            this.IsNeedReturn = NeedReturn;
        }

        /// <summary>
        /// 获取发送数据包完整的byte数组
        /// </summary>
        /// <returns>发送数据包完整的byte数组</returns>
        public override byte[] GetPacketData()
        {

            ByteBuffer bytebuffer = new ByteBuffer();
            // The buffer is initialised before any Put so the body starts empty.
            bytebuffer.Initialize();
            bytebuffer.Put(MacAccessType);
            bytebuffer.Put(RegisterAddress);
            bytebuffer.PutUShort2_S(MacInvData);
            return GlobalParm.WeaveDataFrame(0x00, bytebuffer.ToByteArray());
        }



    }
}
