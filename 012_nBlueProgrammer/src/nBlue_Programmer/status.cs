/*
 * Status codes numbered from 0 by position; NO_CHANGE is 0 and so the default, and inserting a
 * member renumbers every later one.
 */
namespace nBlue_Programmer
{
    enum status
    {
        NO_CHANGE,
        TESTING,		
        INVALID_FILE,
        CANNOT_OPEN_PORT,	
        ERASING,		
        PROGRAMMING,	
        VERIFYING,		
        COMPLETE,
        NO_COM,	
        COM_TIMEOUT,		
        VERIFICATION_FAILED,	
        DEBUG,
        HEX_FILE_CONFLICT,
        WRONG_MODULE,
        INVALID_OUI,
        CONNECTING,
        NO_CONNECT,
        DISCONNECTED,
        FU_NOT_SUPPORTED,
        UPDATER_FW,
        ADDR,
        PAIRING_FAILED,
        PAIRING,
        RESETTING
    }
}
