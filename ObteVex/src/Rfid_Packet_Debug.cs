/*
 * Reads a debug frame. FrameAnalysis hands the full frame to ParsePacket and reports success
 * whatever the content. ParseBody fills Ms_Ctr, Counter, ID and Debug_Len from the body in
 * sequence.
 */
using System;

namespace ObteVex
{
    public class Rfid_Packet_Debug : HostInterfaceRecvPacket
    {
        private ushort Ms_Ctr_;

        public ushort Ms_Ctr
        {
            get { return Ms_Ctr_; }
            set { Ms_Ctr_ = value; }
        }
        private int Counter_;

        public int Counter
        {
            get { return Counter_; }
            set { Counter_ = value; }
        }
        private int ID_;

        public int ID
        {
            get { return ID_; }
            set { ID_ = value; }
        }
        private byte Debug_Len_;

        public byte Debug_Len
        {
            get { return Debug_Len_; }
            set { Debug_Len_ = value; }
        }
        public Rfid_Packet_Debug()
        {

        }

        public override bool FrameAnalysis(byte[] vData)
        {

            //[0]CMD|[1]Flags|[POP A2] [2]Ms_Ctr_L|[3]Ms_Ctr_H
            //[12 - 15] Counter
            //[16 - 19] ID
            //[20]        Debug_Len
            ParsePacket(vData);
            return true;
        }

        protected override void ParseBody(byte[] data)
        {
            // The fields are read in order: a 2-byte Ms_Ctr, two 4-byte ints, then the byte after
            // ID.
            System.ByteBuffer byBuffer = new System.ByteBuffer(data);
            Ms_Ctr = byBuffer.GetUShort2_S();
            Counter = byBuffer.GetInt();
            ID = byBuffer.GetInt();
            // Debug_Len is stored, but nothing in this class uses it to read further bytes, so the
            // debug payload that may follow is not kept.
            Debug_Len = byBuffer.Get();
        }

    }
}
