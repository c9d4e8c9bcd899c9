/*
 * Holds the same three byte arrays as MACRegisterSendWritePacketByteData, here as auto-properties,
 * and frames them the same way: appended in order and wrapped by WeaveDataFrame with 0.
 */
using System;

namespace ObteVex
{
    class MACRegisterSendWritePacketByteDataReverse : SendPacket
    {
        public byte[] MacAccessType { get; set; }

        public byte[] RegisterAddress { get; set; }

        public byte[] MacInvData { get; set; }
        public MACRegisterSendWritePacketByteDataReverse()
        {
            this.IsNeedReturn = true;
        }

        public MACRegisterSendWritePacketByteDataReverse(bool NeedReturn)
        {
            this.IsNeedReturn = NeedReturn;
        }

        public override byte[] GetPacketData()
        {
            System.ByteBuffer Buffer = new System.ByteBuffer();

            //构造要发送的Buffer
            Buffer.Initialize();

             // The order of these puts is the field order in the frame; swapping two of them
             // changes what the receiver sees.
             Buffer.Put(MacAccessType);
            Buffer.Put(RegisterAddress);
            Buffer.Put(MacInvData);

            return GlobalParm.WeaveDataFrame(0, Buffer.ToByteArray());
        }
    }
}
