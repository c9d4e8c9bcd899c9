/*
 * Enumerations that describe a reader's MAC firmware. MacCommandDef lists the host-to-MAC command
 * set, MacInfo groups identity fields, and MacRegister nests enums for register-level settings.
 * MacInfo only holds six fields typed by MacRegister enums and has no logic. MacRegister is static
 * and contains nested enums only.
 */
namespace ObteVex
{
    /// <summary>
    /// No member has an explicit value, so each member's value is its position, starting with
    /// CMD_NONE = 0. The reserved names match their positions in hex: CMD_RESERVED_07 is 7,
    /// CMD_RESERVED_16 is 0x16 = 22 and CMD_RESERVED_1A is 26. Adding or removing any member shifts
    /// every later code, so the reserved placeholders must stay.
    /// </summary>
    public enum MacCommandDef
    {
        CMD_NONE,
        CMD_NV_MEM_UPDATE,
        CMD_WROEM,
        CMD_RDOEM,
        CMD_ENGTEST,
        CMD_MBPRDREG,
        CMD_MBPWRREG,
        CMD_RESERVED_07,
        CMD_RESERVED_08,
        CMD_RESERVED_09,
        CMD_RESERVED_0A,
        CMD_RESERVED_0B,
        CMD_RDGPIO,
        CMD_WRGPIO,
        CMD_CFGGPIO,
        CMD_18K6CINV,
        CMD_18K6CREAD,
        CMD_18K6CWRITE,
        CMD_18K6CLOCK,
        CMD_18K6CKILL,
        CMD_SETPWRMGMTCFG,
        CMD_CLRERR,
        CMD_RESERVED_16,
        CMD_CWON,
        CMD_CWOFF,
        CMD_UPDATELINKPROFILE,
        CMD_RESERVED_1A,
        CMD_CALIBRATE_GG,
        CMD_LPROF_RDXCVRREG,
        CMD_LPROF_WRXCVRREG,
        CMD_18K6CBLOCKERASE,
        CMD_18K6CBLOCKWRITE,
        CMD_POP_SPURWATABLE,
        CMD_UPDATESENSORCOEFF,
        CMD_TX_RANDOM_DATA,
        CMD_18K6CQT,
        CMD_CALIBRATE_DC_OFFSET,
        CMD_OEM_STRING_READ,
        CMD_OEM_STRING_WRITE,
        CMD_SET_FREQUENCY,
        CMD_FLUSH_OEM,
        CMD_KEY_GEN,
        CMD_FORMAT_OEM,
        CMD_CALIBRATE_LBT_RSSI,
        CMD_CALIBRATE_PA_BIAS,
        CMD_INJECT_RANDOM_TX,
    }

    /// <summary>
    /// A default MacInfo has every field zero. That reads as TransceiverChip.Reserved,
    /// TarGetPlatform.Elkhorn, BootLoaderInfo.MAC, BootSplashScreen.Disabled and
    /// HostToMacInterface.USB, while IndyDevice 0 matches no named member.
    /// </summary>
    public struct MacInfo
    {
        public MacRegister.TransceiverChip transceiverChip;
        public MacRegister.TarGetPlatform tarGetPlatform;
        public MacRegister.BootLoaderInfo bootLoaderInfo;
        public MacRegister.BootSplashScreen bootSplashScreen;
        public MacRegister.HostToMacInterface hostToMacInterface;
        public MacRegister.IndyDevice indyDevice;
    }

    public static class MacRegister
    {
        /// <summary>
        /// 当次开机实际运行的固件
        /// </summary>
        public enum ActiveFw : int
        {
            MACActive = 0x0,
            BootLoaderActive = 0x1,
        }

        public enum BlockWriteMode
        {
            Default = 0,    //根据所用天线数确定，四根以下为1，以上为2
            oneBlockWrite = 1, 
            twoBlockWrite = 2,
        }

        /// <summary>
        /// Bootloader中的信息
        /// </summary>
        public enum BootLoaderInfo : int
        {
            MAC = 0x0,
            BootLoader = 0x1,
        }

        public enum BootSplashScreen : int
        {
            Disabled = 0x0,
            Enabled = 0x1,
        }

        public enum HostToMacInterface : int
        {
            USB = 0x0, //Active if initial, other mode can be set by sofrtware 
            UART = 0x1, //Active if HOST_INTERFACE pin initialized to 0x1 on power up# 
            /// <summary>
            /// 0xF lies outside the two real interface codes, so it cannot be mistaken for USB or
            /// UART.
            /// </summary>
            Unknown = 0xF,
        }

        /// <summary>
        /// R1000, R2000 and R500 have the same numbers here as in TransceiverChip, so casting
        /// between the two enums keeps the chip. Only TransceiverChip names 0 (Reserved) and 5
        /// (Unknown).
        /// </summary>
        public enum IndyDevice : int
        {
            R1000 = 0x1,
            R2000 = 0x2,
            R500 = 0x3,
        }

        /// <summary>
        /// The states are numbered implicitly from InitState = 0 up to FailState = 3.
        /// </summary>
        public enum MacState : int
        {
            InitState,
            WaitState,
            ExecState,
            FailState,
        }

        #region 0x16:MAC_MISC_CTRL,MAC misc control

        /// <summary>
        /// Bits[2], Enable normal tag OPs
        /// </summary>
        public enum Match_Enabled
        {
            /// <summary>
            /// Zero means enabled, so a default or cleared value enables normal tag operations.
            /// </summary>
            Enabled = 0X0, //(Success)
            Disabled = 0X1, //(Error)
        }

        /// <summary>
        /// Bits[1:0], MAC tag-OP match type
        /// </summary>
        public enum Match_Type
        {
            /// <summary>
            /// Only 00b and 01b are named, so the other two values of the two-bit field have no
            /// member.
            /// </summary>
            Matching = 0X0,//00b = Tag-OP success if MAC register matches corresponding Tag’s parameter
            OnMatching = 0X1,//01b = Tag-OP success if MAC register doesn’t match corresponding Tag’s parameter
        }

        #endregion

        public enum TarGetPlatform : int
        {
            Elkhorn = 0x0,
            HiddenGlen = 0x1,
        }

        public enum RegulatoryRegion : int
        {
            FCC = 0x00,
            ETSI = 0x01,
            Japan = 0x02,
        }

        /// <summary>
        /// This enum is numbered implicitly from Normal = 0 to Begin = 5 and is not tied to any
        /// register layout.
        /// </summary>
        public enum TextUpdateType
        {
            Normal,
            Success,
            Error,
            Warning,
            Info,
            Begin,
        }

        public enum TransceiverChip : int
        {
            Reserved = 0,
            R1000 = 1,
            R2000 = 2,
            R500 = 3,
            Unknown = 5
        }
    }
}
