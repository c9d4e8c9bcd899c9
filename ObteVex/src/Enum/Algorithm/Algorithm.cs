/*
 * Enumerations for the inventory and singulation settings: session, session target, select filter,
 * Q algorithm and a toggle. Each of them has UNKNOWN = 0xFFFF beside its real codes.
 */
using System;

namespace ObteVex.Enum.Algorithm
{
    public enum Session
    {
        S0 = 0x0,
        S1 = 0x1,
        S2 = 0x2,
        S3 = 0x3,
        UNKNOWN = 0xFFFF
    }

    public enum SessionTarget
    {
        A = 0x0,
        B = 0x01,
        UNKNOWN = 0xFFFF
    }

    public enum Selected
    {
        SELECT_ALL = 0x01,
        SELECT_DEASSERTED = 0x02,
        SELECT_ASSERTED = 0x03,
        UNKNOWN = 0xFFFF
    }

    public enum SingulationAlgorithm
    {
        FIXEDQ = 0x0,
        DYNAMICQ = 0x1,
        UNKNOWN = 0xFFFF
    }

    /// <summary>
    /// Only this enum has an unsigned base type. Every member value is small, so casting to int or
    /// uint gives the same numbers.
    /// </summary>
    public enum ToggleTarget : uint
    {
        DISABLE = 0x0,
        ENABLE = 0x1,
        UNKNOWN = 0xFFFF
    }
}
