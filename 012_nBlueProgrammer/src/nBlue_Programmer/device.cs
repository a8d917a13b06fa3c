/*
 * Layout numbers for V1 and V2, where FLASH_OK_ADDR equals BL_PAGES × PAGE_SIZE (3 × 0x800 =
 * 0x1800) and the app starts 0x10 later.
 */
namespace nBlue_Programmer
{
    enum device
    {
        FLASH_OK_ADDR_V1 = 0x800,
        APP_START_ADDR_V1 = 0x810,
        BL_PAGES_V1 = 1,
        APP_PAGES_V1 = 124,

        FLASH_OK_ADDR_V2 = 0x1800,
        APP_START_ADDR_V2 = 0x1810,
        BL_PAGES_V2 = 3,
        APP_PAGES_V2 = 122,

        PAGE_SIZE = 0x800,
        TOTAL_PAGES = 128,

        LINE_LEN = 16,
        LINES_PER_WRITE = 32
    }
}
