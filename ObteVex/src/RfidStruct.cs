namespace ObteVex
{
    public enum RfidPacketClass
    {
        /// <summary>
        /// Class values 0 to 4 sit in the top hex digit of the packet types, so the diagnostics
        /// types are 0x1xxx and debug is 0x4xxx.
        /// </summary>
        RFID_PACKET_CLASS_COMMON = 0, //!< Common traffic between Host driver and firmware
        RFID_PACKET_CLASS_DIAGNOSTICS = 1, //!< Diagnostic info
        RFID_PACKET_CLASS_STATUS = 2, //!< Radio firmware status info
        RFID_PACKET_CLASS_RESERVED = 3, //!< Reserved for future use
        RFID_PACKET_CLASS_DEBUG = 4, //!< Debug info
        /// <summary>
        /// LAST marks the end of the list rather than a real packet class.
        /// </summary>
        RFID_PACKET_CLASS_LAST = 5, //!< Internal Use Only
    };

    public enum RfidPacketType
    {
        ///////////////////////////////////////////////////////////////////////////////
        //  CLASS common data
        ///////////////////////////////////////////////////////////////////////////////
        RFID_PACKET_TYPE_COMMAND_BEGIN = 0,  /* Operation commencing, invalid responses cached till COMMAND_END rcvd.                      */
        RFID_PACKET_TYPE_COMMAND_END = 1,  /* Operation ended. Send cached packets up.   RESERVED FOR FUTURE USE   */
        RFID_PACKET_TYPE_ANTENNA_CYCLE_BEGIN = 2,  /* One antenna cycle begins                 */
        RFID_PACKET_TYPE_ANTENNA_BEGIN = 3,  /* Begin operation on next antenna            */
        RFID_PACKET_TYPE_18K6C_INVENTORY_ROUND_BEGIN = 4,  /* ISO18k6C protocol sent a new query begin round command    */
        RFID_PACKET_TYPE_18K6C_INVENTORY = 5,  /* ISO18k6C inventory packet        */
        RFID_PACKET_TYPE_18K6C_TAG_ACCESS = 6,  /* ISO18k6C tag has been successfully accessed    */
        RFID_PACKET_TYPE_ANTENNA_CYCLE_END = 7,  /* One antenna cycle end        */
        RFID_PACKET_TYPE_ANTENNA_END = 8,   /* End of current antenna            */
        RFID_PACKET_TYPE_18K6C_INVENTORY_ROUND_END = 9,  /* ISO18k6C inventroy round end, or abort command success  */
        RFID_PACKET_TYPE_INVENTORY_CYCLE_BEGIN = 10, /* INVENTORY cycle begins  */
        RFID_PACKET_TYPE_INVENTORY_CYCLE_END = 11, /* INVENTORY cycle ended  */
        RFID_PACKET_TYPE_CARRIER_INFO = 12, /* operation status at ending          */
        RFID_PACKET_TYPE_COMMAND_ACTIVE = 13, /* command status indications          */

        ///////////////////////////////////////////////////////////////////////////////
        //  CLASS diagnostics data
        ///////////////////////////////////////////////////////////////////////////////
        RFID_PACKET_TYPE_18K6C_INVENTORY_ROUND_BEGIN_DIAGS = 0x1004, /* ISO18k6C protocol sent a new query begin round command, with diags */
        RFID_PACKET_TYPE_18K6C_INVENTORY_ROUND_END_DIAGS = 0x1005, /* ISO18k6C inventroy round end, or abort command success, with diags  */
        RFID_PACKET_TYPE_18K6C_INVENTORY_DIAGS = 0x1006, /* ISO18k6C inventory packet with diags   */
        RFID_PACKET_TYPE_INVENTORY_CYCLE_END_DIAGS = 0x1007, /* INVENTORY cycle ended with diags */
        RFID_PACKET_TYPE_SJC_SCANRESULT = 0x1008, /* Results from S&J antenna scanning */
        RFID_PACKET_TYPE_TX_RANDOM_DATA_STATUS = 0x1009, /* Carrier transmit status report */
        RFID_PACKET_TYPE_CSM_PROTSCHED_SM_STATUS = 0x100A, /* Activity report of CSM protocol scheduler */
        RFID_PACKET_TYPE_CSM_PROTSCHED_LBT_STATUS = 0x100B, /* Activity report of LBT channel selection algorithm */

        ///////////////////////////////////////////////////////////////////////////////
        // CLASS status data
        ///////////////////////////////////////////////////////////////////////////////
        RFID_PACKET_TYPE_NONCRITICAL_FAULT = 0x2000, /* Non-critical warning message  */

        ///////////////////////////////////////////////////////////////////////////////
        //  CLASS common data
        ///////////////////////////////////////////////////////////////////////////////
        RFID_PACKET_TYPE_ENGTESTPAT_ZZS = 0x3000, /* Engineering test pattern- 00000000 */
        RFID_PACKET_TYPE_ENGTESTPAT_FFS = 0x3001, /* Engineering test pattern- FFFFFFFF */
        RFID_PACKET_TYPE_ENGTESTPAT_W1S = 0x3002, /* Engineering test pattern- 00000001 */
        RFID_PACKET_TYPE_ENGTESTPAT_W0S = 0x3003, /* Engineering test pattern- FFFFFFFE */
        RFID_PACKET_TYPE_ENGTESTPAT_BND = 0x3004, /* Engineering test pattern- 5555AAAA */
        RFID_PACKET_TYPE_MBP_READ_REG = 0x3005, /* Register read from MAC-BB register space */
        RFID_PACKET_TYPE_GPIO_READ = 0x3006, /* Read current states of general purpose input pins */
        RFID_PACKET_TYPE_OEMCFG_READ = 0x3007, /* Copy of OEM area (not for end-user) */
        RFID_PACKET_TYPE_ENG_RSSI = 0x3008, /* Radio engineering -- RSSI report */
        RFID_PACKET_TYPE_ENG_INVSTATS = 0x3009, /* Radio engineering -- inventory stats */
        RFID_PACKET_TYPE_ENG_BERTSTRESULT = 0x300A, /* Radio engineering -- BERT results */
        RFID_PACKET_TYPE_NVMEMUPDCFG = 0x300B, /* Report of config byte update */
        RFID_PACKET_TYPE_LPROF_READ_REG = 0x300C, /* Register read from link profile controller register space */
        /// <summary>
        /// 0x300D is kept only to hold its number; do not reuse it.
        /// </summary>
        RFID_PACKET_TYPE_RES6 = 0x300D, /* RESERVED - not in use */
        RFID_PACKET_TYPE_ENG_XY = 0x300E, /* Signal strength measurement in IQ coordinates */

        ///////////////////////////////////////////////////////////////////////////////
        //  CLASS debug data
        ///////////////////////////////////////////////////////////////////////////////
        RFID_PACKET_TYPE_DEBUG = 0x4000, /* Debug: formatted clear text-message with general debug information    */
    }
}
