/*
 * Frames a command as 0x68, command, sub-command, payload length, payload, checksum, 0x16. The
 * checksum is the byte sum, wrapping at 256, of everything before it; for example, command 0x01,
 * sub-command 0x02 and payload {0x03} give 0x68+0x01+0x02+0x01+0x03 = 0x6F.
 */
using System;
namespace ObteVex.SubCmd
{
    class SubCmdSendPacket : SendPacket
    {
        protected byte SendCmd;
        protected byte SubCmd;
        protected byte[] SendData;

        public override byte[] GetPacketData()
        {
            ByteBuffer bytebuffer = new ByteBuffer();
            bytebuffer.Initialize();
            bytebuffer.Put((byte)0x68);
            bytebuffer.Put(SendCmd);
            bytebuffer.Put(SubCmd);
            bytebuffer.Put((byte)SendData.Length);
            bytebuffer.Put(SendData);
            byte check = 0x00;
            byte[] allData = bytebuffer.ToByteArray();
            for (int i = 0; i < allData.Length; i++)
            {
                check += allData[i];
            }
            bytebuffer.Put(check);
            bytebuffer.Put((byte)0x16);
            return bytebuffer.ToByteArray();
        }
    }
}
