/*
 * Module kinds; BR_UNKNOWN is zero and so the default.
 */
namespace nBlue_Programmer
{
    public enum Module
    {
        BR_UNKNOWN,
        S2,
        S1,
        D2,
        D1,
        PAN1720,
        S3,
        PAN1721,
        SS1BLE,
        EB
    }
}
