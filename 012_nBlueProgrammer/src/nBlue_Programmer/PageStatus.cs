/*
 * Per-page states; Empty is zero, so a new PageStruct starts Empty.
 */
namespace nBlue_Programmer
{
    public enum PageStatus
    {
        Empty,
        Targeted,
        Erased,
        Programmed,
        Verified,
        Conflicted
    }
}
