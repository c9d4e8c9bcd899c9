/*
 * Builds the 8-byte host request that writes the chosen memory bank into HST_TAGACC_BANK ahead of
 * a tag access.
 */
using System;

namespace ObteVex
{
    /// <summary>
    /// Register write of HST_TAGACC_BANK: the memory bank the next tag access works on.
    /// </summary>
    class RfidCmdTagAccBankSendPacket : SendPacket
    {
        private MemoryBank memoryBank;

        public RfidCmdTagAccBankSendPacket(bool isNeedReturn, MemoryBank bank)
        {
            IsNeedReturn = isNeedReturn;
            memoryBank = bank;
        }

        public override byte[] GetPacketData()
        {
            ByteBuffer bytebuffer = new ByteBuffer();
            bytebuffer.Initialize();
            bytebuffer.Put(GlobalParm.HOST_REG_REQ_ACCESS_WRITE);
            bytebuffer.Put(MacRigesterDef.HST_TAGACC_BANK);
            // The bank number goes out low byte first; WeaveDataFrame pads this 6-byte body with
            // two zero bytes to 8.
            bytebuffer.PutUShort2_S((ushort)memoryBank);
            return GlobalParm.WeaveDataFrame(0x00, bytebuffer.ToByteArray());
        }
    }
}
