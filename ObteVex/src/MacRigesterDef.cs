/*
 * Defines a flat table of named two-byte codes, each held in a public static byte array whose
 * first element is the low byte and second element the high byte of a 16-bit value. The high byte
 * sorts the codes into groups: 0x00 through 0x0C, then a single entry each for 0x0F and 0xF0.
 * Within each group the low byte counts up from 0x00 with no gaps, and RESERVED_ entries fill the
 * slots that have no other name. There are no methods and no logic, only the arrays themselves as
 * shared state. Nothing checks or converts the values, so whoever edits the table must keep the
 * names, the byte order and the sequence consistent by hand.
 */
namespace ObteVex
{
	/// <summary>
	/// Every field is public, static and not readonly, and each holds its own mutable array, so two
	/// fields never share an instance. Any code can reassign a field or overwrite its bytes, and
	/// every later reader then sees the changed value. Arrays use reference equality, so == or
	/// Equals on two of these arrays only tests whether they are the same instance. Matching a
	/// received pair of bytes against a field therefore has to compare element by element.
	/// </summary>
	public class MacRigesterDef
	{
		/// <summary>
		/// The byte order is low byte first, as the RESERVED_ names below show: RESERVED_0x0103
		/// holds { 0x03, 0x01 }. The 16-bit value is therefore b[0] | (b[1] &lt;&lt; 8). This first
		/// group uses high byte 0x00 and runs contiguously from 0x0000 to 0x0012, 19 entries in
		/// all.
		/// </summary>
		public static byte[] MAC_VER = new byte[] { 0x00, 0x00 };
		public static byte[] MAC_INFO = new byte[] { 0x01, 0x00 };
		public static byte[] MAC_RFTRANSINFO = new byte[] { 0x02, 0x00 };
		public static byte[] MAC_DBG1 = new byte[] { 0x03, 0x00 };
		public static byte[] MAC_DBG2 = new byte[] { 0x04, 0x00 };
		public static byte[] MAC_ERROR = new byte[] { 0x05, 0x00 };
		public static byte[] MAC_LAST_ERROR = new byte[] { 0x06, 0x00 };
		public static byte[] MAC_STATE = new byte[] { 0x07, 0x00 };
		public static byte[] MAC_XCVR_HEALTH_CHECK_FAIL_COUNT = new byte[] { 0x08, 0x00 };
		public static byte[] MAC_LAST_COMMAND_DURATION = new byte[] { 0x09, 0x00 };
		public static byte[] MAC_KEY = new byte[] { 0x0A, 0x00 };
		public static byte[] MAC_ERROR_DIAGNOSTIC_SEL = new byte[] { 0x0B, 0x00 };
		public static byte[] MAC_ERROR_DIAGNOSTIC = new byte[] { 0x0C, 0x00 };
		public static byte[] MAC_FW_DEFAULT_VALUE_SOURCE = new byte[] { 0x0D, 0x00 };
		public static byte[] MAC_NV_UPDATE_CONTROL = new byte[] { 0x0E, 0x00 };
		public static byte[] MAC_BL_VER = new byte[] { 0x0F, 0x00 };
		public static byte[] MAC_ACTIVE_FW = new byte[] { 0x10, 0x00 };
		public static byte[] MAC_FW_CRC = new byte[] { 0x11, 0x00 };
		public static byte[] MAC_MICROPROCESSOR_ID = new byte[] { 0x12, 0x00 };
		/// <summary>
		/// The high byte 0x01 starts a new group and the low byte restarts at 0x00. The MAC_ or
		/// HST_ prefix does not decide which group a code is in. Later groups mix both prefixes,
		/// for example MAC_ANT_DESC_STAT in group 0x07 and the MAC_RFTC_ entries in group 0x0B.
		/// </summary>
		public static byte[] HST_ENGTEST_ARG0 = new byte[] { 0x00, 0x01 };
		public static byte[] HST_ENGTEST_ARG1 = new byte[] { 0x01, 0x01 };
		public static byte[] HST_DBG1 = new byte[] { 0x02, 0x01 };
		/// <summary>
		/// Each RESERVED_ name spells its own value in hex. The last two hex digits of the name
		/// equal the first array byte, and the first two equal the second byte, so a name and its
		/// bytes can be checked against each other at a glance. These entries keep the low-byte
		/// sequence of their group unbroken.
		/// </summary>
		public static byte[] RESERVED_0x0103 = new byte[] { 0x03, 0x01 };
		public static byte[] HST_TX_RANDOM_DATA_DURATION = new byte[] { 0x04, 0x01 };
		public static byte[] HST_TX_RANDOM_DATA_CONTROL = new byte[] { 0x05, 0x01 };
		public static byte[] HST_TX_RANDOM_DATA_ON_TIME = new byte[] { 0x06, 0x01 };
		public static byte[] HST_TX_RANDOM_DATA_OFF_TIME = new byte[] { 0x07, 0x01 };
		/// <summary>
		/// HST_SET_FREQUENCY_PLLDIVMULT (0x010B), HST_TEST_FREQUENCY_PLLDIVMULT (0x010D) and
		/// HST_RFTC_FRQCH_DESC_PLLDIVMULT (0x0C03) have similar names but are three different
		/// codes. The PLLDACCTL names form the same kind of set at 0x010C, 0x010E and 0x0C04. Pick
		/// by value, not by the shared suffix.
		/// </summary>
		public static byte[] HST_SET_FREQUENCY_CFG = new byte[] { 0x08, 0x01 };
		public static byte[] HST_SET_FREQUENCY_CHANNEL = new byte[] { 0x09, 0x01 };
		public static byte[] HST_SET_FREQUENCY_KHZ = new byte[] { 0x0A, 0x01 };
		public static byte[] HST_SET_FREQUENCY_PLLDIVMULT = new byte[] { 0x0B, 0x01 };
		public static byte[] HST_SET_FREQUENCY_PLLDACCTL = new byte[] { 0x0C, 0x01 };
		public static byte[] HST_TEST_FREQUENCY_PLLDIVMULT = new byte[] { 0x0D, 0x01 };
		public static byte[] HST_TEST_FREQUENCY_PLLDACCTL = new byte[] { 0x0E, 0x01 };
		public static byte[] RESERVED_0x010F = new byte[] { 0x0F, 0x01 };
		public static byte[] HST_TEST_INVENTORY_CFG = new byte[] { 0x10, 0x01 };
		public static byte[] HST_ENGTEST_RESULT_SEL = new byte[] { 0x11, 0x01 };
		public static byte[] HST_ENGTEST_RESULT = new byte[] { 0x12, 0x01 };
		public static byte[] HST_TEST_ANTENNA = new byte[] { 0x13, 0x01 };
		public static byte[] HST_TEST_RFPOWER = new byte[] { 0x14, 0x01 };
		public static byte[] HST_INJECT_RANDOM_TX_COUNT = new byte[] { 0x15, 0x01 };
		public static byte[] HST_TEST_MANUAL_OVERRIDE = new byte[] { 0x16, 0x01 };
		/// <summary>
		/// This run of nine reserved entries, 0x0117 to 0x011F, fills every slot between
		/// HST_TEST_MANUAL_OVERRIDE at 0x0116 and HST_FORMAT_OEM_CONFIGURATION at 0x0120. Group
		/// 0x01 thus stays contiguous up to its last entry at 0x0128.
		/// </summary>
		public static byte[] RESERVED_0x0117 = new byte[] { 0x17, 0x01 };
		public static byte[] RESERVED_0x0118 = new byte[] { 0x18, 0x01 };
		public static byte[] RESERVED_0x0119 = new byte[] { 0x19, 0x01 };
		public static byte[] RESERVED_0x011A = new byte[] { 0x1A, 0x01 };
		public static byte[] RESERVED_0x011B = new byte[] { 0x1B, 0x01 };
		public static byte[] RESERVED_0x011C = new byte[] { 0x1C, 0x01 };
		public static byte[] RESERVED_0x011D = new byte[] { 0x1D, 0x01 };
		public static byte[] RESERVED_0x011E = new byte[] { 0x1E, 0x01 };
		public static byte[] RESERVED_0x011F = new byte[] { 0x1F, 0x01 };
		public static byte[] HST_FORMAT_OEM_CONFIGURATION = new byte[] { 0x20, 0x01 };
		public static byte[] HST_FORMAT_OEM_KEY_CHECK = new byte[] { 0x21, 0x01 };
		public static byte[] RESERVED_0x0122 = new byte[] { 0x22, 0x01 };
		public static byte[] HST_CALIBRATION_CONTROL = new byte[] { 0x23, 0x01 };
		public static byte[] HST_CAL_PA_BIAS_CONFIG = new byte[] { 0x24, 0x01 };
		public static byte[] HST_CAL_PA_BIAS_MEASUREMENT = new byte[] { 0x25, 0x01 };
		public static byte[] HST_CAL_PA_BIAS_TARGET_CURRENT = new byte[] { 0x26, 0x01 };
		public static byte[] HST_CAL_PA_BIAS_CURRENT_PER_LSB = new byte[] { 0x27, 0x01 };
		/// <summary>
		/// HST_CAL_GROSSGAIN_CONFIG is 0x0128, while HST_RFTC_GROSSGAIN_CONFIG further down is
		/// 0x0B1C. The names differ only in their middle part, so swapping one for the other would
		/// still compile but would produce a different code.
		/// </summary>
		public static byte[] HST_CAL_GROSSGAIN_CONFIG = new byte[] { 0x28, 0x01 };
		/// <summary>
		/// Group 0x02 holds five consecutive codes, 0x0200 to 0x0204, with no reserved slots.
		/// </summary>
		public static byte[] HST_PWRMGMT = new byte[] { 0x00, 0x02 };
		public static byte[] HST_CMNDIAGS = new byte[] { 0x01, 0x02 };
		public static byte[] HST_TRACE = new byte[] { 0x02, 0x02 };
		public static byte[] HST_IMPINJ_EXTENSIONS = new byte[] { 0x03, 0x02 };
		public static byte[] HST_PWRMGMT_STATUS = new byte[] { 0x04, 0x02 };
		/// <summary>
		/// In group 0x03 the reserved slots sit between the named codes rather than at the end:
		/// 0x0302, 0x0304, 0x0305, 0x0308, 0x0309 and 0x030B. The named entries keep their place in
		/// the sequence, and the group runs from 0x0300 to 0x030E.
		/// </summary>
		public static byte[] HST_REGULATORY_REGION = new byte[] { 0x00, 0x03 };
		public static byte[] HST_PROTSCH_LBTCFG = new byte[] { 0x01, 0x03 };
		public static byte[] RESERVED_0x0302 = new byte[] { 0x02, 0x03 };
		public static byte[] HST_PROTSCH_FTIME = new byte[] { 0x03, 0x03 };
		public static byte[] RESERVED_0x0304 = new byte[] { 0x04, 0x03 };
		public static byte[] RESERVED_0x0305 = new byte[] { 0x05, 0x03 };
		public static byte[] HST_PROTSCH_TXTIME_ON = new byte[] { 0x06, 0x03 };
		public static byte[] HST_PROTSCH_TXTIME_OFF = new byte[] { 0x07, 0x03 };
		public static byte[] RESERVED_0x0308 = new byte[] { 0x08, 0x03 };
		public static byte[] RESERVED_0x0309 = new byte[] { 0x09, 0x03 };
		public static byte[] HST_PROTSCH_ADJCW = new byte[] { 0x0A, 0x03 };
		public static byte[] RESERVED_0x030B = new byte[] { 0x0B, 0x03 };
		public static byte[] HST_PROTSCH_TXTIME_ON_OVHD = new byte[] { 0x0C, 0x03 };
		public static byte[] HST_PROTSCH_TXTIME_OFF_OVHD = new byte[] { 0x0D, 0x03 };
		public static byte[] HST_PROTSCH_LBTRSSI = new byte[] { 0x0E, 0x03 };
		/// <summary>
		/// Group 0x04 has two named codes at 0x0400 and 0x0401, then six reserved slots, 0x0402 to
		/// 0x0407, before the three HST_LPROF_ codes at 0x0408 to 0x040A.
		/// </summary>
		public static byte[] HST_MBP_ADDR = new byte[] { 0x00, 0x04 };
		public static byte[] HST_MBP_DATA = new byte[] { 0x01, 0x04 };
		public static byte[] RESERVED_0x0402 = new byte[] { 0x02, 0x04 };
		public static byte[] RESERVED_0x0403 = new byte[] { 0x03, 0x04 };
		public static byte[] RESERVED_0x0404 = new byte[] { 0x04, 0x04 };
		public static byte[] RESERVED_0x0405 = new byte[] { 0x05, 0x04 };
		public static byte[] RESERVED_0x0406 = new byte[] { 0x06, 0x04 };
		public static byte[] RESERVED_0x0407 = new byte[] { 0x07, 0x04 };
		public static byte[] HST_LPROF_SEL = new byte[] { 0x08, 0x04 };
		public static byte[] HST_LPROF_ADDR = new byte[] { 0x09, 0x04 };
		public static byte[] HST_LPROF_DATA = new byte[] { 0x0A, 0x04 };
		/// <summary>
		/// Groups 0x05 (0x0500 to 0x0505) and 0x06 (0x0600 to 0x0603) are fully named runs with no
		/// reserved entries.
		/// </summary>
		public static byte[] HST_OEM_ADDR = new byte[] { 0x00, 0x05 };
		public static byte[] HST_OEM_DATA = new byte[] { 0x01, 0x05 };
		public static byte[] HST_OEM_STRING_TYPE = new byte[] { 0x02, 0x05 };
		public static byte[] HST_OEM_STRING_LENGTH = new byte[] { 0x03, 0x05 };
		public static byte[] HST_OEM_STRING_CHAR_SEL = new byte[] { 0x04, 0x05 };
		public static byte[] HST_OEM_STRING_CHAR = new byte[] { 0x05, 0x05 };
		public static byte[] HST_GPIO_INMSK = new byte[] { 0x00, 0x06 };
		public static byte[] HST_GPIO_OUTMSK = new byte[] { 0x01, 0x06 };
		public static byte[] HST_GPIO_OUTVAL = new byte[] { 0x02, 0x06 };
		public static byte[] HST_GPIO_CFG = new byte[] { 0x03, 0x06 };
		/// <summary>
		/// Group 0x07 runs from 0x0700 to 0x0707. MAC_ANT_DESC_STAT at 0x0703 is the one
		/// MAC_-prefixed entry among the HST_ANT_ names around it.
		/// </summary>
		public static byte[] HST_ANT_CYCLES = new byte[] { 0x00, 0x07 };
		public static byte[] HST_ANT_DESC_SEL = new byte[] { 0x01, 0x07 };
		public static byte[] HST_ANT_DESC_CFG = new byte[] { 0x02, 0x07 };
		public static byte[] MAC_ANT_DESC_STAT = new byte[] { 0x03, 0x07 };
		public static byte[] HST_ANT_DESC_PORTDEF = new byte[] { 0x04, 0x07 };
		public static byte[] HST_ANT_DESC_DWELL = new byte[] { 0x05, 0x07 };
		public static byte[] HST_ANT_DESC_RFPOWER = new byte[] { 0x06, 0x07 };
		public static byte[] HST_ANT_DESC_INV_CNT = new byte[] { 0x07, 0x07 };
		public static byte[] HST_TAGMSK_DESC_SEL = new byte[] { 0x00, 0x08 };
		public static byte[] HST_TAGMSK_DESC_CFG = new byte[] { 0x01, 0x08 };
		public static byte[] HST_TAGMSK_BANK = new byte[] { 0x02, 0x08 };
		public static byte[] HST_TAGMSK_PTR = new byte[] { 0x03, 0x08 };
		public static byte[] HST_TAGMSK_LEN = new byte[] { 0x04, 0x08 };
		/// <summary>
		/// The eight HST_TAGMSK_ ranges cover suffixes 0 to 31 in steps of four, on consecutive
		/// codes. For a range starting at k the low byte is 0x05 + k/4, so HST_TAGMSK_12_15 gives
		/// 0x05 + 3 = 0x08, which is 0x0808.
		/// </summary>
		public static byte[] HST_TAGMSK_0_3 = new byte[] { 0x05, 0x08 };
		public static byte[] HST_TAGMSK_4_7 = new byte[] { 0x06, 0x08 };
		public static byte[] HST_TAGMSK_8_11 = new byte[] { 0x07, 0x08 };
		public static byte[] HST_TAGMSK_12_15 = new byte[] { 0x08, 0x08 };
		public static byte[] HST_TAGMSK_16_19 = new byte[] { 0x09, 0x08 };
		public static byte[] HST_TAGMSK_20_23 = new byte[] { 0x0A, 0x08 };
		public static byte[] HST_TAGMSK_24_27 = new byte[] { 0x0B, 0x08 };
		public static byte[] HST_TAGMSK_28_31 = new byte[] { 0x0C, 0x08 };
		public static byte[] HST_QUERY_CFG = new byte[] { 0x00, 0x09 };
		public static byte[] HST_INV_CFG = new byte[] { 0x01, 0x09 };
		public static byte[] HST_INV_SEL = new byte[] { 0x02, 0x09 };
		/// <summary>
		/// The four HST_INV_ALG_PARM_ entries map parameter n to 0x0903 + n, for example PARM_2 to
		/// 0x0905.
		/// </summary>
		public static byte[] HST_INV_ALG_PARM_0 = new byte[] { 0x03, 0x09 };
		public static byte[] HST_INV_ALG_PARM_1 = new byte[] { 0x04, 0x09 };
		public static byte[] HST_INV_ALG_PARM_2 = new byte[] { 0x05, 0x09 };
		public static byte[] HST_INV_ALG_PARM_3 = new byte[] { 0x06, 0x09 };
		public static byte[] HST_INV_RSSI_FILTERING_CONFIG = new byte[] { 0x07, 0x09 };
		public static byte[] HST_INV_RSSI_FILTERING_THRESHOLD = new byte[] { 0x08, 0x09 };
		public static byte[] HST_INV_RSSI_FILTERING_COUNT = new byte[] { 0x09, 0x09 };
		public static byte[] RESERVED_0x090A = new byte[] { 0x0A, 0x09 };
		public static byte[] RESERVED_0x090B = new byte[] { 0x0B, 0x09 };
		public static byte[] RESERVED_0x090C = new byte[] { 0x0C, 0x09 };
		public static byte[] RESERVED_0x090D = new byte[] { 0x0D, 0x09 };
		public static byte[] RESERVED_0x090E = new byte[] { 0x0E, 0x09 };
		public static byte[] RESERVED_0x090F = new byte[] { 0x0F, 0x09 };
		public static byte[] RESERVED_0x0910 = new byte[] { 0x10, 0x09 };
		public static byte[] HST_INV_EPC_MATCH_CFG = new byte[] { 0x11, 0x09 };
		/// <summary>
		/// The sixteen HST_INV_EPCDAT_ ranges cover suffixes 0 to 63 in steps of four. For a range
		/// starting at k the low byte is 0x12 + k/4, so HST_INV_EPCDAT_40_43 gives 0x12 + 10 =
		/// 0x1C, which is 0x091C. The last range, 60_63, lands on 0x0921, just before the reserved
		/// run.
		/// </summary>
		public static byte[] HST_INV_EPCDAT_0_3 = new byte[] { 0x12, 0x09 };
		public static byte[] HST_INV_EPCDAT_4_7 = new byte[] { 0x13, 0x09 };
		public static byte[] HST_INV_EPCDAT_8_11 = new byte[] { 0x14, 0x09 };
		public static byte[] HST_INV_EPCDAT_12_15 = new byte[] { 0x15, 0x09 };
		public static byte[] HST_INV_EPCDAT_16_19 = new byte[] { 0x16, 0x09 };
		public static byte[] HST_INV_EPCDAT_20_23 = new byte[] { 0x17, 0x09 };
		public static byte[] HST_INV_EPCDAT_24_27 = new byte[] { 0x18, 0x09 };
		public static byte[] HST_INV_EPCDAT_28_31 = new byte[] { 0x19, 0x09 };
		public static byte[] HST_INV_EPCDAT_32_35 = new byte[] { 0x1A, 0x09 };
		public static byte[] HST_INV_EPCDAT_36_39 = new byte[] { 0x1B, 0x09 };
		public static byte[] HST_INV_EPCDAT_40_43 = new byte[] { 0x1C, 0x09 };
		public static byte[] HST_INV_EPCDAT_44_47 = new byte[] { 0x1D, 0x09 };
		public static byte[] HST_INV_EPCDAT_48_51 = new byte[] { 0x1E, 0x09 };
		public static byte[] HST_INV_EPCDAT_52_55 = new byte[] { 0x1F, 0x09 };
		public static byte[] HST_INV_EPCDAT_56_59 = new byte[] { 0x20, 0x09 };
		public static byte[] HST_INV_EPCDAT_60_63 = new byte[] { 0x21, 0x09 };
		/// <summary>
		/// Fourteen reserved entries, 0x0922 to 0x092F, separate the EPCDAT block from the
		/// statistics block, so the statistics codes start at low byte 0x30.
		/// </summary>
		public static byte[] RESERVED_0x0922 = new byte[] { 0x22, 0x09 };
		public static byte[] RESERVED_0x0923 = new byte[] { 0x23, 0x09 };
		public static byte[] RESERVED_0x0924 = new byte[] { 0x24, 0x09 };
		public static byte[] RESERVED_0x0925 = new byte[] { 0x25, 0x09 };
		public static byte[] RESERVED_0x0926 = new byte[] { 0x26, 0x09 };
		public static byte[] RESERVED_0x0927 = new byte[] { 0x27, 0x09 };
		public static byte[] RESERVED_0x0928 = new byte[] { 0x28, 0x09 };
		public static byte[] RESERVED_0x0929 = new byte[] { 0x29, 0x09 };
		public static byte[] RESERVED_0x092A = new byte[] { 0x2A, 0x09 };
		public static byte[] RESERVED_0x092B = new byte[] { 0x2B, 0x09 };
		public static byte[] RESERVED_0x092C = new byte[] { 0x2C, 0x09 };
		public static byte[] RESERVED_0x092D = new byte[] { 0x2D, 0x09 };
		public static byte[] RESERVED_0x092E = new byte[] { 0x2E, 0x09 };
		public static byte[] RESERVED_0x092F = new byte[] { 0x2F, 0x09 };
		/// <summary>
		/// The nine statistics codes from 0x0930 to 0x0938 close group 0x09. The last two carry an
		/// HST_LBT_ prefix rather than HST_INV_ but are in the same group.
		/// </summary>
		public static byte[] HST_INV_STATS_DURATION = new byte[] { 0x30, 0x09 };
		public static byte[] HST_INV_STATS_QUERY = new byte[] { 0x31, 0x09 };
		public static byte[] HST_INV_STATS_RN16RCV = new byte[] { 0x32, 0x09 };
		public static byte[] HST_INV_STATS_RN16TO = new byte[] { 0x33, 0x09 };
		public static byte[] HST_INV_STATS_EPCTO = new byte[] { 0x34, 0x09 };
		public static byte[] HST_INV_STATS_TAGREADS = new byte[] { 0x35, 0x09 };
		public static byte[] HST_INV_STATS_EPCCRC = new byte[] { 0x36, 0x09 };
		public static byte[] HST_LBT_STATS_INTF_DURATION = new byte[] { 0x37, 0x09 };
		public static byte[] HST_LBT_STATS_INTF_COUNT = new byte[] { 0x38, 0x09 };
		/// <summary>
		/// Group 0x0A begins with a reserved slot at 0x0A00, so its first named code is at low byte
		/// 0x01.
		/// </summary>
		public static byte[] RESERVED_0x0A00 = new byte[] { 0x00, 0x0A };
		public static byte[] HST_TAGACC_DESC_CFG = new byte[] { 0x01, 0x0A };
		public static byte[] HST_TAGACC_BANK = new byte[] { 0x02, 0x0A };
		public static byte[] HST_TAGACC_PTR = new byte[] { 0x03, 0x0A };
		public static byte[] HST_TAGACC_CNT = new byte[] { 0x04, 0x0A };
		public static byte[] HST_TAGACC_LOCKCFG = new byte[] { 0x05, 0x0A };
		public static byte[] HST_TAGACC_ACCPWD = new byte[] { 0x06, 0x0A };
		public static byte[] HST_TAGACC_KILLPWD = new byte[] { 0x07, 0x0A };
		public static byte[] HST_TAGWRDAT_SEL = new byte[] { 0x08, 0x0A };
		/// <summary>
		/// HST_TAGWRDAT_n maps to 0x0A09 + n for n from 0 to 15. For example HST_TAGWRDAT_7 is
		/// 0x0A09 + 7 = 0x0A10, and HST_TAGWRDAT_15 is 0x0A18, directly followed by HST_TAGQTDAT at
		/// 0x0A19.
		/// </summary>
		public static byte[] HST_TAGWRDAT_0 = new byte[] { 0x09, 0x0A };
		public static byte[] HST_TAGWRDAT_1 = new byte[] { 0x0A, 0x0A };
		public static byte[] HST_TAGWRDAT_2 = new byte[] { 0x0B, 0x0A };
		public static byte[] HST_TAGWRDAT_3 = new byte[] { 0x0C, 0x0A };
		public static byte[] HST_TAGWRDAT_4 = new byte[] { 0x0D, 0x0A };
		public static byte[] HST_TAGWRDAT_5 = new byte[] { 0x0E, 0x0A };
		public static byte[] HST_TAGWRDAT_6 = new byte[] { 0x0F, 0x0A };
		public static byte[] HST_TAGWRDAT_7 = new byte[] { 0x10, 0x0A };
		public static byte[] HST_TAGWRDAT_8 = new byte[] { 0x11, 0x0A };
		public static byte[] HST_TAGWRDAT_9 = new byte[] { 0x12, 0x0A };
		public static byte[] HST_TAGWRDAT_10 = new byte[] { 0x13, 0x0A };
		public static byte[] HST_TAGWRDAT_11 = new byte[] { 0x14, 0x0A };
		public static byte[] HST_TAGWRDAT_12 = new byte[] { 0x15, 0x0A };
		public static byte[] HST_TAGWRDAT_13 = new byte[] { 0x16, 0x0A };
		public static byte[] HST_TAGWRDAT_14 = new byte[] { 0x17, 0x0A };
		public static byte[] HST_TAGWRDAT_15 = new byte[] { 0x18, 0x0A };
		public static byte[] HST_TAGQTDAT = new byte[] { 0x19, 0x0A };
		/// <summary>
		/// Group 0x0B is the largest, with 149 entries running contiguously from 0x0B00 to 0x0B94.
		/// Its MAC_RFTC_ and HST_RFTC_ entries are interleaved, and reserved runs of different
		/// lengths fill its gaps.
		/// </summary>
		public static byte[] MAC_RFTC_PAPWRLEV = new byte[] { 0x00, 0x0B };
		public static byte[] HST_RFTC_PAPWRCTL_PGAIN = new byte[] { 0x01, 0x0B };
		public static byte[] HST_RFTC_PAPWRCTL_IGAIN = new byte[] { 0x02, 0x0B };
		public static byte[] RESERVED_0x0B03 = new byte[] { 0x03, 0x0B };
		public static byte[] MAC_RFTC_REVPWRLEV = new byte[] { 0x04, 0x0B };
		public static byte[] HST_RFTC_REVPWRTHRSH = new byte[] { 0x05, 0x0B };
		public static byte[] MAC_RFTC_AMBIENTTEMP = new byte[] { 0x06, 0x0B };
		public static byte[] HST_RFTC_AMBIENTTEMPTHRSH = new byte[] { 0x07, 0x0B };
		public static byte[] MAC_RFTC_XCVRTEMP = new byte[] { 0x08, 0x0B };
		public static byte[] HST_RFTC_XCVRTEMPTHRESH = new byte[] { 0x09, 0x0B };
		public static byte[] MAC_RFTC_PATEMP = new byte[] { 0x0A, 0x0B };
		public static byte[] HST_RFTC_PATEMPTHRSH = new byte[] { 0x0B, 0x0B };
		public static byte[] RESERVED_0x0B0C = new byte[] { 0x0C, 0x0B };
		public static byte[] HST_RFTC_PAPWRCTL_AIWDELAY = new byte[] { 0x0D, 0x0B };
		/// <summary>
		/// The four MAC_RFTC_PAPWRCTL_STAT entries map index n to 0x0B0E + n, so STAT3 is 0x0B11.
		/// </summary>
		public static byte[] MAC_RFTC_PAPWRCTL_STAT0 = new byte[] { 0x0E, 0x0B };
		public static byte[] MAC_RFTC_PAPWRCTL_STAT1 = new byte[] { 0x0F, 0x0B };
		public static byte[] MAC_RFTC_PAPWRCTL_STAT2 = new byte[] { 0x10, 0x0B };
		public static byte[] MAC_RFTC_PAPWRCTL_STAT3 = new byte[] { 0x11, 0x0B };
		public static byte[] HST_RFTC_ANTSENSRESTHRSH = new byte[] { 0x12, 0x0B };
		public static byte[] HST_RFTC_IFLNAAGCRANGE = new byte[] { 0x13, 0x0B };
		public static byte[] MAC_RFTC_LAST_ANARXGAINNORM = new byte[] { 0x14, 0x0B };
		public static byte[] HST_RFTC_OPENLOOPPWRCTRL = new byte[] { 0x15, 0x0B };
		public static byte[] HST_RFTC_SJC_CFG = new byte[] { 0x16, 0x0B };
		public static byte[] RESERVED_0x0B17 = new byte[] { 0x17, 0x0B };
		public static byte[] RESERVED_0x0B18 = new byte[] { 0x18, 0x0B };
		public static byte[] RESERVED_0x0B19 = new byte[] { 0x19, 0x0B };
		public static byte[] HST_RFTC_DC_OFFSET_COEFF = new byte[] { 0x1A, 0x0B };
		public static byte[] HST_RFTC_CAL_PA_BIAS_DAC = new byte[] { 0x1B, 0x0B };
		public static byte[] HST_RFTC_GROSSGAIN_CONFIG = new byte[] { 0x1C, 0x0B };
		public static byte[] HST_RFTC_CAL_GROSSGAIN_SEL = new byte[] { 0x1D, 0x0B };
		public static byte[] HST_RFTC_CAL_GROSSGAIN_VALUE = new byte[] { 0x1E, 0x0B };
		public static byte[] RESERVED_0x0B1F = new byte[] { 0x1F, 0x0B };
		/// <summary>
		/// The name suffixes step by two from NEG7 to PLUS7, while the codes step by one. For
		/// suffix value g the low byte is 0x20 + (g + 7) / 2, so GGPLUS3 gives 0x20 + 5 = 0x25, and
		/// GGNEG7 gives 0x20.
		/// </summary>
		public static byte[] HST_RFTC_CAL_GGNEG7_X = new byte[] { 0x20, 0x0B };
		public static byte[] HST_RFTC_CAL_GGNEG5_X = new byte[] { 0x21, 0x0B };
		public static byte[] HST_RFTC_CAL_GGNEG3_X = new byte[] { 0x22, 0x0B };
		public static byte[] HST_RFTC_CAL_GGNEG1_X = new byte[] { 0x23, 0x0B };
		public static byte[] HST_RFTC_CAL_GGPLUS1_X = new byte[] { 0x24, 0x0B };
		public static byte[] HST_RFTC_CAL_GGPLUS3_X = new byte[] { 0x25, 0x0B };
		public static byte[] HST_RFTC_CAL_GGPLUS5_X = new byte[] { 0x26, 0x0B };
		public static byte[] HST_RFTC_CAL_GGPLUS7_X = new byte[] { 0x27, 0x0B };
		public static byte[] RESERVED_0x0B28 = new byte[] { 0x28, 0x0B };
		/// <summary>
		/// Calibration sets like this one are listed A2, A1, A0, with the code rising as the suffix
		/// digit falls. For example RFFWDPWR_A2 is 0x0B29 and RFFWDPWR_A0 is 0x0B2B. The same order
		/// repeats for each set from 0x0B80 onward.
		/// </summary>
		public static byte[] HST_RFTC_CAL_RFFWDPWR_A2 = new byte[] { 0x29, 0x0B };
		public static byte[] HST_RFTC_CAL_RFFWDPWR_A1 = new byte[] { 0x2A, 0x0B };
		public static byte[] HST_RFTC_CAL_RFFWDPWR_A0 = new byte[] { 0x2B, 0x0B };
		public static byte[] HST_RFTC_FWDPWRTHRSH = new byte[] { 0x2C, 0x0B };
		public static byte[] RESERVED_0x0B2D = new byte[] { 0x2D, 0x0B };
		public static byte[] RESERVED_0x0B2E = new byte[] { 0x2E, 0x0B };
		public static byte[] RESERVED_0x0B2F = new byte[] { 0x2F, 0x0B };
		public static byte[] HST_RFTC_CLKDBLR_CFG = new byte[] { 0x30, 0x0B };
		public static byte[] HST_RFTC_CLKDBLR_SEL = new byte[] { 0x31, 0x0B };
		public static byte[] HST_RFTC_CLKDBLR_LUTENTRY = new byte[] { 0x32, 0x0B };
		public static byte[] RESERVED_0x0B33 = new byte[] { 0x33, 0x0B };
		public static byte[] RESERVED_0x0B34 = new byte[] { 0x34, 0x0B };
		public static byte[] RESERVED_0x0B35 = new byte[] { 0x35, 0x0B };
		public static byte[] RESERVED_0x0B36 = new byte[] { 0x36, 0x0B };
		public static byte[] RESERVED_0x0B37 = new byte[] { 0x37, 0x0B };
		public static byte[] RESERVED_0x0B38 = new byte[] { 0x38, 0x0B };
		public static byte[] RESERVED_0x0B39 = new byte[] { 0x39, 0x0B };
		public static byte[] RESERVED_0x0B3A = new byte[] { 0x3A, 0x0B };
		public static byte[] RESERVED_0x0B3B = new byte[] { 0x3B, 0x0B };
		public static byte[] RESERVED_0x0B3C = new byte[] { 0x3C, 0x0B };
		public static byte[] RESERVED_0x0B3D = new byte[] { 0x3D, 0x0B };
		public static byte[] RESERVED_0x0B3E = new byte[] { 0x3E, 0x0B };
		public static byte[] RESERVED_0x0B3F = new byte[] { 0x3F, 0x0B };
		/// <summary>
		/// The frequency-hop block runs from 0x0B40 to 0x0B4A, with MAC_ entries at 0x0B43, 0x0B47
		/// and 0x0B48 placed among the HST_ ones.
		/// </summary>
		public static byte[] HST_RFTC_FRQHOPMODE = new byte[] { 0x40, 0x0B };
		public static byte[] HST_RFTC_FRQHOPENTRYCNT = new byte[] { 0x41, 0x0B };
		public static byte[] HST_RFTC_FRQHOPTABLEINDEX = new byte[] { 0x42, 0x0B };
		public static byte[] MAC_RFTC_HOPCNT = new byte[] { 0x43, 0x0B };
		public static byte[] HST_RFTC_MINHOPDUR = new byte[] { 0x44, 0x0B };
		public static byte[] HST_RFTC_MAXHOPDUR = new byte[] { 0x45, 0x0B };
		public static byte[] HST_RFTC_FRQHOPRANDSEED = new byte[] { 0x46, 0x0B };
		public static byte[] MAC_RFTC_FRQHOPSHFTREGVAL = new byte[] { 0x47, 0x0B };
		public static byte[] MAC_RFTC_FRQHOPRANDNUMCNT = new byte[] { 0x48, 0x0B };
		public static byte[] HST_RFTC_FRQCHINDEX = new byte[] { 0x49, 0x0B };
		public static byte[] HST_RFTC_PLLLOCKTIMEOUT = new byte[] { 0x4A, 0x0B };
		public static byte[] RESERVED_0x0B4B = new byte[] { 0x4B, 0x0B };
		public static byte[] RESERVED_0x0B4C = new byte[] { 0x4C, 0x0B };
		public static byte[] RESERVED_0x0B4D = new byte[] { 0x4D, 0x0B };
		public static byte[] HST_RFTC_BERREADDELAY = new byte[] { 0x4E, 0x0B };
		public static byte[] RESERVED_0x0B4F = new byte[] { 0x4F, 0x0B };
		/// <summary>
		/// These eight MAC_RFTC_ codes occupy 0x0B50 to 0x0B57 consecutively, and the reserved run
		/// 0x0B58 to 0x0B5E follows them.
		/// </summary>
		public static byte[] MAC_RFTC_FWDRFPWRRAWADC = new byte[] { 0x50, 0x0B };
		public static byte[] MAC_RFTC_REVRFPWRRAWADC = new byte[] { 0x51, 0x0B };
		public static byte[] MAC_RFTC_ANTSENSERAWADC = new byte[] { 0x52, 0x0B };
		public static byte[] MAC_RFTC_AMBTEMPRAWADC = new byte[] { 0x53, 0x0B };
		public static byte[] MAC_RFTC_PATEMPRAWADC = new byte[] { 0x54, 0x0B };
		public static byte[] MAC_RFTC_XCVRTEMPRAWADC = new byte[] { 0x55, 0x0B };
		public static byte[] MAC_RFTC_PACURRENT = new byte[] { 0x56, 0x0B };
		public static byte[] MAC_RFTC_PACURRENTADC = new byte[] { 0x57, 0x0B };
		public static byte[] RESERVED_0x0B58 = new byte[] { 0x58, 0x0B };
		public static byte[] RESERVED_0x0B59 = new byte[] { 0x59, 0x0B };
		public static byte[] RESERVED_0x0B5A = new byte[] { 0x5A, 0x0B };
		public static byte[] RESERVED_0x0B5B = new byte[] { 0x5B, 0x0B };
		public static byte[] RESERVED_0x0B5C = new byte[] { 0x5C, 0x0B };
		public static byte[] RESERVED_0x0B5D = new byte[] { 0x5D, 0x0B };
		public static byte[] RESERVED_0x0B5E = new byte[] { 0x5E, 0x0B };
		/// <summary>
		/// The profile block is 25 consecutive codes from 0x0B5F to 0x0B77. It starts with three
		/// HST_RFTC_ entries, followed by 22 MAC_RFTC_PROF_ entries, and eight reserved slots
		/// (0x0B78 to 0x0B7F) come after it.
		/// </summary>
		public static byte[] HST_RFTC_ACTIVE_PROFILE = new byte[] { 0x5F, 0x0B };
		public static byte[] HST_RFTC_CURRENT_PROFILE = new byte[] { 0x60, 0x0B };
		public static byte[] HST_RFTC_PROF_SEL = new byte[] { 0x61, 0x0B };
		public static byte[] MAC_RFTC_PROF_CFG = new byte[] { 0x62, 0x0B };
		public static byte[] MAC_RFTC_PROF_ID_HIGH = new byte[] { 0x63, 0x0B };
		public static byte[] MAC_RFTC_PROF_ID_LOW = new byte[] { 0x64, 0x0B };
		public static byte[] MAC_RFTC_PROF_IDVER = new byte[] { 0x65, 0x0B };
		public static byte[] MAC_RFTC_PROF_PROTOCOL = new byte[] { 0x66, 0x0B };
		public static byte[] MAC_RFTC_PROF_R2TMODTYPE = new byte[] { 0x67, 0x0B };
		public static byte[] MAC_RFTC_PROF_TARI = new byte[] { 0x68, 0x0B };
		public static byte[] MAC_RFTC_PROF_X = new byte[] { 0x69, 0x0B };
		public static byte[] MAC_RFTC_PROF_PW = new byte[] { 0x6A, 0x0B };
		public static byte[] MAC_RFTC_PROF_RTCAL = new byte[] { 0x6B, 0x0B };
		public static byte[] MAC_RFTC_PROF_TRCAL = new byte[] { 0x6C, 0x0B };
		public static byte[] MAC_RFTC_PROF_DIVIDERATIO = new byte[] { 0x6D, 0x0B };
		public static byte[] MAC_RFTC_PROF_MILLERNUM = new byte[] { 0x6E, 0x0B };
		public static byte[] MAC_RFTC_PROF_T2RLINKFREQ = new byte[] { 0x6F, 0x0B };
		public static byte[] MAC_RFTC_PROF_VART2DELAY = new byte[] { 0x70, 0x0B };
		public static byte[] MAC_RFTC_PROF_RXDELAY = new byte[] { 0x71, 0x0B };
		public static byte[] MAC_RFTC_PROF_MINTOTT2DELAY = new byte[] { 0x72, 0x0B };
		public static byte[] MAC_RFTC_PROF_TXPROPDELAY = new byte[] { 0x73, 0x0B };
		public static byte[] MAC_RFTC_PROF_RSSIAVECFG = new byte[] { 0x74, 0x0B };
		public static byte[] MAC_RFTC_PROF_PREAMCMD = new byte[] { 0x75, 0x0B };
		public static byte[] MAC_RFTC_PROF_FSYNCCMD = new byte[] { 0x76, 0x0B };
		public static byte[] MAC_RFTC_PROF_T2WAITCMD = new byte[] { 0x77, 0x0B };
		public static byte[] RESERVED_0x0B78 = new byte[] { 0x78, 0x0B };
		public static byte[] RESERVED_0x0B79 = new byte[] { 0x79, 0x0B };
		public static byte[] RESERVED_0x0B7A = new byte[] { 0x7A, 0x0B };
		public static byte[] RESERVED_0x0B7B = new byte[] { 0x7B, 0x0B };
		public static byte[] RESERVED_0x0B7C = new byte[] { 0x7C, 0x0B };
		public static byte[] RESERVED_0x0B7D = new byte[] { 0x7D, 0x0B };
		public static byte[] RESERVED_0x0B7E = new byte[] { 0x7E, 0x0B };
		public static byte[] RESERVED_0x0B7F = new byte[] { 0x7F, 0x0B };
		/// <summary>
		/// From here to 0x0B93 the A2, A1, A0 sets follow one another without gaps, except that two
		/// single codes sit at 0x0B8C and 0x0B8D between the ANT_SENSE and PA_TEMP sets.
		/// </summary>
		public static byte[] HST_RFTC_CAL_RFREVPWR_A2 = new byte[] { 0x80, 0x0B };
		public static byte[] HST_RFTC_CAL_RFREVPWR_A1 = new byte[] { 0x81, 0x0B };
		public static byte[] HST_RFTC_CAL_RFREVPWR_A0 = new byte[] { 0x82, 0x0B };
		public static byte[] HST_RFTC_CAL_AMBIENT_TEMP_A2 = new byte[] { 0x83, 0x0B };
		public static byte[] HST_RFTC_CAL_AMBIENT_TEMP_A1 = new byte[] { 0x84, 0x0B };
		public static byte[] HST_RFTC_CAL_AMBIENT_TEMP_A0 = new byte[] { 0x85, 0x0B };
		public static byte[] HST_RFTC_CAL_XCVR_TEMP_A2 = new byte[] { 0x86, 0x0B };
		public static byte[] HST_RFTC_CAL_XCVR_TEMP_A1 = new byte[] { 0x87, 0x0B };
		public static byte[] HST_RFTC_CAL_XCVR_TEMP_A0 = new byte[] { 0x88, 0x0B };
		public static byte[] HST_RFTC_CAL_ANT_SENSE_A2 = new byte[] { 0x89, 0x0B };
		public static byte[] HST_RFTC_CAL_ANT_SENSE_A1 = new byte[] { 0x8A, 0x0B };
		public static byte[] HST_RFTC_CAL_ANT_SENSE_A0 = new byte[] { 0x8B, 0x0B };
		public static byte[] HST_RFTC_SJC_EXTERNALLOTHRSH = new byte[] { 0x8C, 0x0B };
		public static byte[] HST_RFTC_PA_CURRENT_TRIM = new byte[] { 0x8D, 0x0B };
		public static byte[] HST_RFTC_CAL_PA_TEMP_A2 = new byte[] { 0x8E, 0x0B };
		public static byte[] HST_RFTC_CAL_PA_TEMP_A1 = new byte[] { 0x8F, 0x0B };
		public static byte[] HST_RFTC_CAL_PA_TEMP_A0 = new byte[] { 0x90, 0x0B };
		public static byte[] HST_RFTC_CAL_PA_CURRENT_A2 = new byte[] { 0x91, 0x0B };
		public static byte[] HST_RFTC_CAL_PA_CURRENT_A1 = new byte[] { 0x92, 0x0B };
		public static byte[] HST_RFTC_CAL_PA_CURRENT_A0 = new byte[] { 0x93, 0x0B };
		public static byte[] HST_RFTC_CAL_EPC_RSSI = new byte[] { 0x94, 0x0B };
		/// <summary>
		/// Group 0x0C, like group 0x0A, opens with a reserved slot at 0x0C00. It ends at 0x0C09,
		/// with one more reserved slot at 0x0C07.
		/// </summary>
		public static byte[] RESERVED_0x0C00 = new byte[] { 0x00, 0x0C };
		public static byte[] HST_RFTC_FRQCH_SEL = new byte[] { 0x01, 0x0C };
		public static byte[] HST_RFTC_FRQCH_CFG = new byte[] { 0x02, 0x0C };
		public static byte[] HST_RFTC_FRQCH_DESC_PLLDIVMULT = new byte[] { 0x03, 0x0C };
		public static byte[] HST_RFTC_FRQCH_DESC_PLLDACCTL = new byte[] { 0x04, 0x0C };
		public static byte[] MAC_RFTC_FRQCH_DESC_PLLLOCKSTAT0 = new byte[] { 0x05, 0x0C };
		public static byte[] MAC_RFTC_FRQCH_DESC_PLLLOCKSTAT1 = new byte[] { 0x06, 0x0C };
		public static byte[] RESERVED_0x0C07 = new byte[] { 0x07, 0x0C };
		public static byte[] HST_RFTC_FRQCH_CMDSTART = new byte[] { 0x08, 0x0C };
		public static byte[] HST_RFTC_PLL_LAST_LOCK_FREQ = new byte[] { 0x09, 0x0C };
		/// <summary>
		/// RESERVED_CUSTOMER is the only entry with high byte 0x0F. Unlike the other reserved
		/// entries, its name does not spell its value, which is 0x0F00.
		/// </summary>
		public static byte[] RESERVED_CUSTOMER = new byte[] { 0x00, 0x0F };
		/// <summary>
		/// HST_CMD is the only code whose high byte is above 0x0F. Read low byte first, it is
		/// 0xF000, because its first array element is 0x00 and its second is 0xF0.
		/// </summary>
		public static byte[] HST_CMD = new byte[] { 0x00, 0xF0 };
	}
}
