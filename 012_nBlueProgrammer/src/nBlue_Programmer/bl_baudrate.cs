/*
 * Codes 8 to 13 name six rates, without 19200; BL_BAUD_MAX is 14.
 */
namespace nBlue_Programmer
{
    enum bl_baudrate
    {
        BL_BAUD_9600 = 8,
        BL_BAUD_38400 = 9,
        BL_BAUD_57600 = 10,
        BL_BAUD_115200 = 11,
        BL_BAUD_230400 = 12,
        BL_BAUD_460800 = 13,
        BL_BAUD_MAX=14
    }
}
