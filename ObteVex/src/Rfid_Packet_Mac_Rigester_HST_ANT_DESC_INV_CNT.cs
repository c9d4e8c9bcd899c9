namespace ObteVex
{
    /// <summary>
    /// Reply to a read of HST_ANT_DESC_INV_CNT (0x0707), the selected antenna's inventory cycles.
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_ANT_DESC_INV_CNT : Rfid_Packet_Mac_Rigester_Value
    {
        public Rfid_Packet_Mac_Rigester_HST_ANT_DESC_INV_CNT()
            : base(MacRigesterDef.HST_ANT_DESC_INV_CNT)
        {
        }

        public int iCnt
        {
            get { return RegisterValue; }
        }
    }
}
