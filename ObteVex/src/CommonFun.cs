using System;

namespace ObteVex
{
    public enum LockType
    {
        KILLPWD = 0,
        ACCESSPWD = 1,
        EPCBANK = 2,
        TIDBANK = 3,
        USERBANK = 4,
    }

    /// <summary>
    /// Error codes for tag access, plus a catch-all value 0xFFFF for failure.
    /// </summary>
    public enum MacAccessErrorCode
    {
        PROT_ACCESS_ERROR_NONE = 0x0000,
        PROT_ACCESS_ERROR_HANDLE_MISMATCH = 0x0001,
        PROT_ACCESS_ERROR_BAD_CRC = 0x0002,
        PROT_ACCESS_ERROR_NO_REPLY = 0x0003,
        PROT_ACCESS_ERROR_INVALID_PASSWORD = 0x0004,
        PROT_ACCESS_ERROR_ZERO_KILL_PASSWORD = 0x0005,
        PROT_ACCESS_ERROR_TAG_LOST = 0x0006,
        PROT_ACCESS_ERROR_CMD_FORMAT_ERROR = 0x0007,
        PROT_ACCESS_ERROR_READ_COUNT_INVALID = 0x0008,
        PROT_ACCESS_ERROR_RETRY_COUNT_EXCEEDED = 0x0009,
        PROT_ACCESS_ERROR_FAIL = 0xFFFF,
    }
    public enum BackscatterErrorCode
    {
        BACKSCATTER_OTHER_ERROR = 0x00,
        BACKSCATTER_MEM_OVERRUN = 0x03,
        BACKSCATTER_MEM_LOCKED = 0x04,
        BACKSCATTER_INSUFFICIENT_POWER = 0x0B,
        BACKSCATTER_NONSPECIFIC_ERROR = 0x0F,
    }

    public delegate void LogChangeDelegate(object sender, LogChangeEventArgs args);

    /// <summary>
    /// The values are odd numbers from 1 to 9, not sequential, so they cannot be cast from an index
    /// 0 to 4.
    /// </summary>
    public enum EnventoryTarget
    {
        S0 = 1,
        S1 = 3,
        S2 = 5,
        S3 = 7,
        SELECTED = 9
    }

    /// <summary>
    /// Bit flags that can be combined; Unknown (0) means no flag is set.
    /// </summary>
    [Flags]
    public enum DeviceCapabilities: int
    {
    //The device can be locked by using a physical locking mechanism.
        LockSupported	= 0x00000001,
        EjectSupported	= 0x00000002,
    //The device is removable.
        Removable = 0x00000004,
    //The Plug and Play (PnP) device is a docking station.
        DockDevice	= 0x00000008,
        UniqueId	= 0x00000010,
        SilentInstall = 0x00000020,
    //If this flag is set, the device can handle I/O requests to the device object created by the PDO.
        RawDeviceOk	= 0x00000040,
        SurpriseRemovalOk	= 0x00000080,
        HardwareDisabled	= 0x00000100,
        NonDynamic = 0x00000200,
        Unknown = 0,
    }
}
