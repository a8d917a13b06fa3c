/*
 * Version values for BL; BL_VER_UNKNOWN is zero and so the default.
 */
namespace nBlue_Programmer
{
    enum BL_Ver
    {
        BL_VER_UNKNOWN,
        BL_VER_1,
        BL_VER_2,
        BL_VER_3,
    }
}
