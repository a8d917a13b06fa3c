/*
 * Three operation choices; PROGRAM is zero and so the default.
 */
namespace nBlue_Programmer
{
    enum action
    {
        PROGRAM,
        RESET,
        OTA
    }
}
