// Stands in for a GARRALIA270 device: the amplification codes of its sensor setup.
namespace GARRALIA270Stub
{
    public partial class GARRALIA270Device
    {
        /// <summary>
        /// Gain in dB of an amplification code: 0 to 90 in steps of 10 (the three stages set as
        /// the device chooses), or a code ending in 1 that sets each stage itself,
        /// stage1 * 1000 + stage2 * 100 + stage3 * 10 + 1 in tens of dB per stage (stage 1: 0 or
        /// 3, stages 2 and 3: 0 to 3), e.g. 101: stage 2 at 10 dB, 3001: stage 1 at 30 dB. -1 for
        /// any other code.
        /// </summary>
        public static int GainDb(int code)
        {
            if (code >= 0 && code <= 90 && code % 10 == 0)
                return code;
            if (code % 10 != 1 || code < 0 || code > 3331)
                return -1;
            int s1 = code / 1000, s2 = code / 100 % 10, s3 = code / 10 % 10;
            if ((s1 != 0 && s1 != 3) || s2 > 3 || s3 > 3)
                return -1;
            return 10 * (s1 + s2 + s3);
        }
    }
}
