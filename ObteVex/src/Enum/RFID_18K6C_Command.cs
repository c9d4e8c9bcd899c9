/*
 * Command codes for ISO 18000-6C tag operations. The query family uses small codes, the access
 * commands start at 0xC0, and QT is 0xE0.
 */
using System;

namespace ObteVex.Enum
{
    public enum RFID_18K6C_Command
    {
        RFID_18K6C_QUERYREP = 0x00,
        RFID_18K6C_ACK = 0x01,
        RFID_18K6C_QUERY = 0x08,
        RFID_18K6C_QUERYADJ = 0x09,
        RFID_18K6C_SELECT = 0x0A,
        RFID_18K6C_NAK = 0xC0,
        RFID_18K6C_REQRN = 0xC1,
        RFID_18K6C_READ = 0xC2,
        RFID_18K6C_WRITE = 0xC3,
        RFID_18K6C_KILL = 0xC4,
        RFID_18K6C_LOCK = 0xC5,
        RFID_18K6C_ACCESS = 0xC6,
        RFID_18K6C_BLOCKWRITE = 0xC7,
        RFID_18K6C_BLOCKERASE = 0xC8,
        RFID_18K6C_QT = 0xE0,
    }
}
