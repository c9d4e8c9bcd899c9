namespace ObteVex
{
    /// <summary>
    /// Reply to a read of HST_RFTC_CURRENT_PROFILE (0x0B60), the link profile in use.
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_RFTC_CURRENT_PROFILE : Rfid_Packet_Mac_Rigester_Value
    {
        public Rfid_Packet_Mac_Rigester_HST_RFTC_CURRENT_PROFILE()
            : base(MacRigesterDef.HST_RFTC_CURRENT_PROFILE)
        {
        }

        public int CurrentProfile
        {
            get { return RegisterValue; }
        }
    }
}
