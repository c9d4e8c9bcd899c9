/*
 * Sends a caller-supplied command byte array unchanged, wrapped by GlobalParm.WeaveDataFrame with
 * 0 as its first argument.
 */
using System;

namespace ObteVex
{
    class RfidCmdControlSendPacket : SendPacket
    {
        private byte[] _macInvData;

        public byte[] MacInvData
        {
            get { return _macInvData; }
            set { _macInvData = value; }
        }

        public RfidCmdControlSendPacket()
        {
            IsNeedReturn = true;
        }

        /// <summary>
        /// The two-argument constructor sets both the reply flag and the payload, so GetPacketData
        /// can run at once; the parameterless one leaves MacInvData unset.
        /// </summary>
        public RfidCmdControlSendPacket(bool isNeedReturn,byte[] cmdBytes)
        {
            IsNeedReturn = isNeedReturn;
            MacInvData = cmdBytes;
        }

        public override byte[] GetPacketData()
        {
            System.ByteBuffer Buffer = new System.ByteBuffer();

            //构造要发送的Buffer
            Buffer.Initialize();

            Buffer.Put(MacInvData);

            return GlobalParm.WeaveDataFrame(0, Buffer.ToByteArray());
        }
    }
}
