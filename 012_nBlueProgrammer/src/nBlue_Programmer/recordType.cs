/*
 * Intel HEX record type codes 0 to 5, plus Invalid at 6, outside that range.
 */
namespace nBlue_Programmer
{
    public enum recordType
    {
        Data = 0,
        EndOfFile = 1, 
        ExtendedSegmentAddress = 2, 
        StartSegmentAddress = 3, 
        ExtendedLinearAddress = 4, 
        StartLinearAddress = 5,
        Invalid = 6

    }
}
