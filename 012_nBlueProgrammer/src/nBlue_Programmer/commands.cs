/*
 * Command byte values: BL_SYNC is 42 and the rest run from 128 to 138, so each fits in one byte.
 */
namespace nBlue_Programmer
{
    enum commands
    {
        BL_SYNC = 42,
        BL_SET_ADDR = 128,
        BL_SET_LEN = 129,
        BL_ERASE = 130,
        BL_READ = 131,
        BL_WRITE = 132,
        BL_VERIFY = 133,
        BL_RESET = 134,
        BL_SET_BAUD = 135,
        BL_SET_LED_FLASH = 136,
        BL_GET_VER = 137,
        BL_GET_HW_ID = 138
    }
}
