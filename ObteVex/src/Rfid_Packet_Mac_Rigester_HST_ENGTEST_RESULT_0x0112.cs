namespace ObteVex
{
    /// <summary>
    /// Reply to a read of HST_ENGTEST_RESULT (0x0112), the result of the last engineering test.
    /// </summary>
    public class Rfid_Packet_Mac_Rigester_HST_ENGTEST_RESULT_0x0112 : Rfid_Packet_Mac_Rigester_Value
    {
        public Rfid_Packet_Mac_Rigester_HST_ENGTEST_RESULT_0x0112()
            : base(MacRigesterDef.HST_ENGTEST_RESULT)
        {
        }

        public int iData
        {
            get { return RegisterValue; }
        }
    }
}
