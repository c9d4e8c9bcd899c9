/*
 * Builds an outgoing frame from three caller-supplied byte arrays (access type, register address,
 * then data) and wraps them with GlobalParm.WeaveDataFrame, passing 0 as its first argument. The
 * arrays are joined in that fixed order with no length prefixes, so each must already have the
 * exact width the receiver expects.
 */
using System;
using ObteVex;

namespace ObteVex
{
    /// <summary>
    /// 发送MAC寄存器写命令组包
    /// </summary>
    class MACRegisterSendWritePacketByteData : SendPacket
    {
        private byte[] _macAccessType;

        public byte[] MacAccessType
        {
            get { return _macAccessType; }
            set { _macAccessType = value; }
        }

        private byte[] _registerAddress;

        public byte[] RegisterAddress
        {
            get { return _registerAddress; }
            set { _registerAddress = value; }
        }

        private byte[] _macInvData;

        public byte[] MacInvData
        {
            get { return _macInvData; }
            set { _macInvData = value; }
        }
        /// <summary>
        /// The parameterless constructor sets IsNeedReturn to true; the other overload lets the
        /// caller choose it.
        /// </summary>
        public MACRegisterSendWritePacketByteData()
        {
            this.IsNeedReturn = true;
        }

        public MACRegisterSendWritePacketByteData(bool NeedReturn)
        {
            this.IsNeedReturn = NeedReturn;
        }

        public override byte[] GetPacketData()
        {
            System.ByteBuffer Buffer = new System.ByteBuffer();

            //构造要发送的Buffer
            Buffer.Initialize();

            Buffer.Put(MacAccessType);
            Buffer.Put(RegisterAddress);
            Buffer.Put(MacInvData);


            return GlobalParm.WeaveDataFrame(0, Buffer.ToByteArray());
        }
    }
}
