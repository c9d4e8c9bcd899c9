/*
 * Decodes a tag-access reply body into a counter, a command byte and several status and length
 * fields that callers read through its properties. FrameAnalysis does no length or content checks
 * of its own and returns true once ParsePacket returns.
 */
using System;

namespace ObteVex
{
    public class Rfid_Packet_18K6C_Tag_Access : HostInterfaceRecvPacket
    {
        private ushort _ms_Ctr;

        public ushort Ms_Ctr
        {
            get { return _ms_Ctr; }
            set { _ms_Ctr = value; }
        }

        private byte _command;

        public byte Command
        {
            get { return _command; }
            set { _command = value; }
        }

        private byte _tag_Error_Code;

        public byte Tag_Error_Code
        {
            get { return _tag_Error_Code; }
            set { _tag_Error_Code = value; }
        }

        private int _prot_Error_Code;

        public int Prot_Error_Code
        {
            get { return _prot_Error_Code; }
            set { _prot_Error_Code = value; }
        }

        private int _write_Word_Count;

        public int Write_Word_Count
        {
            get { return _write_Word_Count; }
            set { _write_Word_Count = value; }
        }

        private int _res0;

        public int Res0
        {
            get { return _res0; }
            set { _res0 = value; }
        }
		private ushort _access_Len;

        public ushort Access_Len
        {
            get { return _access_Len; }
            set { _access_Len = value; }
        }

        public Rfid_Packet_18K6C_Tag_Access()
        {
        }

        public override bool FrameAnalysis(byte[] vData)
        {
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            // Fields are consumed strictly in sequence from the start of the buffer, so the width
            // of each read fixes where the next field begins; adding, removing or reordering a
            // read shifts every later property.
            System.ByteBuffer Buffer = new System.ByteBuffer(data);

            //获取设备返回数据
            Ms_Ctr = Buffer.GetUShort2_S();
            Command = Buffer.Get();
            Tag_Error_Code = Buffer.Get();
            Prot_Error_Code = Buffer.Get();
            Prot_Error_Code = Buffer.GetInt();
            Write_Word_Count = Buffer.GetInt();
            Res0 = Buffer.GetInt();
            // Access_Len takes a single byte widened to ushort, so it only ranges from 0 to 255.
            Access_Len = Buffer.Get();
        }
    }
}
