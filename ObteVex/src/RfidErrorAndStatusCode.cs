/*
 * Status codes for radio operations. Zero means success, and every error is negative, counting up
 * by one from -9999. A test for a value below zero therefore catches every named error.
 */
namespace ObteVex
{
    public enum RfidErrorAndStatusCode
    {
        RFID_STATUS_OK = 0,
        RFID_ERROR_ALREADY_OPEN = -9999,
        RFID_ERROR_BUFFER_TOO_SMALL = -9998,
        RFID_ERROR_FAILURE = -9997,
        RFID_ERROR_DRIVER_LOAD = -9996,
        RFID_ERROR_DRIVER_MISMATCH = -9995,
        /// <summary>
        /// This placeholder holds -9994 so that the codes after it keep their numbers.
        /// </summary>
        RFID_ERROR_RESERVED_01 = -9994,
        RFID_ERROR_INVALID_ANTENNA = -9993,
        RFID_ERROR_INVALID_HANDLE = -9992,
        RFID_ERROR_INVALID_PARAMETER = -9991,
        RFID_ERROR_NO_SUCH_RADIO = -9990,
        RFID_ERROR_NOT_INITIALIZED = -9989,
        RFID_ERROR_NOT_SUPPORTED = -9988,
        RFID_ERROR_OPERATION_CANCELLED = -9987,
        RFID_ERROR_OUT_OF_MEMORY = -9986,
        RFID_ERROR_RADIO_BUSY = -9985,
        RFID_ERROR_RADIO_FAILURE = -9984,
        RFID_ERROR_RADIO_NOT_PRESENT = -9983,
        RFID_ERROR_CURRENTLY_NOT_ALLOWED = -9982,
        RFID_ERROR_RADIO_NOT_RESPONDING = -9981,
        RFID_ERROR_NONVOLATILE_INIT_FAILED = -9980,
        RFID_ERROR_NONVOLATILE_OUT_OF_BOUNDS = -9979,
        RFID_ERROR_NONVOLATILE_WRITE_FAILED = -9978,
        RFID_ERROR_RECEIVE_OVERFLOW = -9977,
        RFID_ERROR_UNEXPECTED_VALUE = -9976,
        RFID_ERROR_NONVOLATILE_CRC_FAILED = -9975,
        RFID_ERROR_NONVOLATILE_PACKET_HEADER = -9974,
        /// <summary>
        /// The last error, so the named errors span -9999 to -9973, which is 27 codes.
        /// </summary>
        RFID_ERROR_NONVOLATILE_MAX_PACKET_LENGTH = -9973,
    }
}
