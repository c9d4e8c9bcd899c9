namespace ObteVex
{
    /// <summary>
    /// Reply to a read of HST_RFTC_ANTSENSRESTHRSH (0x0B12), the antenna sense threshold.
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_RFTC_ANTSENSRESTHRSH_0x0b12 : Rfid_Packet_Mac_Rigester_Value
    {
        public Rfid_Packet_Mac_Rigester_HST_RFTC_ANTSENSRESTHRSH_0x0b12()
            : base(MacRigesterDef.HST_RFTC_ANTSENSRESTHRSH)
        {
        }

        public int iData
        {
            get { return RegisterValue; }
        }
    }
}
