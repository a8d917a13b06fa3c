/*
 * Win32 menu flag bits combined with OR; members equal to zero only mark the absence of other
 * bits.
 */
namespace nBlue_Programmer
{
    public enum ItemFlags
    {
        mfUnchecked = 0,
        mfString = 0,
        mfDisabled = 0x2,
        mfGrayed = 0x1,
        mfChecked = 0x8,
        mfPopup = 0x10,
        mfBarBreak = 0x20,
        mfBreak = 0x40,
        mfByPosition = 0x400,
        mfByCommand = 0x0,
        mfSeparator = 0x800
    }
}
