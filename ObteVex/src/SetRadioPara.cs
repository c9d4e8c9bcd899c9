/*
 * Enumerations for tag access settings: mask match mode, memory bank, per-bank start offsets, and
 * lock permissions for memory and passwords. The two permission enums share one layout, with codes
 * 0 to 3 plus -1 for not selected and 4 for no change.
 */
namespace ObteVex
{
    /// <summary>
    /// 遮罩函数
    /// </summary>
    public enum MaskMatch : int
    {
        REGULAR = 0x1,
        INVERSE = 0x3,
    }

    public enum MemeryBankAccPermissions : int
    {
        NOT_SELECT = -1,
        WRITEABLE = 0x0,
        ALWAYS_WRITEABLE = 0x1,
        SECURED_WRITEABLE = 0x2,
        ALWAYS_NOT_WRITEABLE = 0x3,
        NO_CHANGE = 0x4,
    }

    public enum MemoryBank : int
    {
        RESERVED = 0x0,
        EPC = 0x1,
        TID = 0x2,
        USER = 0x3,
        UNKNOWN = 0xFFFF
    }

    /// <summary>
    /// Reserved, TID and USER all equal 0, so turning 0 into a name may give any of the three.
    /// </summary>
    public enum MemoryOffset : int
    {
        Reserved = 0,        //（密码）：00-1f 8bits
        EPC = 2,             //（16bits）CRC+PC（16bits）：0  ；EPC 
        TID = 0,
        USER = 0,
    }

    public enum PwdAccPermissions : int
    {
        NOT_SELECT = -1,
        ACCESSIBLE = 0x0,
        ALWAYS_ACCESSIBLE = 0x1,
        SECURED_ACCESSIBLE = 0x2,
        ALWAYS_NOT_ACCESSIBLE = 0x3,
        NO_CHANGE = 0x4,
    }
}
