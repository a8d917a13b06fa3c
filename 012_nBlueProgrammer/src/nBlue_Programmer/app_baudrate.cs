/*
 * Indexes the rates 9600 to 921600 as 0 to 7; APP_BAUD_MAX and APP_BAUD_COUNT both equal 8.
 */
namespace nBlue_Programmer
{
    enum app_baudrate
    {
        APP_BAUD_9600,
        APP_BAUD_19200,
        APP_BAUD_38400,
        APP_BAUD_57600,
        APP_BAUD_115200,
        APP_BAUD_230400,
        APP_BAUD_460800,
        APP_BAUD_921600,
        APP_BAUD_MAX,
        APP_BAUD_COUNT = APP_BAUD_MAX
    }
}
