namespace ObteVex
{
    /// <summary>
    /// Reply to a read of HST_ANT_DESC_DWELL (0x0705), the selected antenna's dwell time in ms.
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_ANT_DESC_DWELL : Rfid_Packet_Mac_Rigester_Value
    {
        public Rfid_Packet_Mac_Rigester_HST_ANT_DESC_DWELL()
            : base(MacRigesterDef.HST_ANT_DESC_DWELL)
        {
        }

        public int iDwell
        {
            get { return RegisterValue; }
        }
    }
}
