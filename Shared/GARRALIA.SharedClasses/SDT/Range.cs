/*
 * Tests whether an int lies between Min and Max, both included. Range(3, 5) contains 3, 4 and 5; a
 * min above the max contains nothing.
 */
namespace SDT.SharedClasses
{
    /// <summary>A range of version numbers (inclusive).</summary>
    public class Range
    {
        public Range(int min, int max) { Min = min; Max = max; }
        public int Min { get; private set; }
        public int Max { get; private set; }
        public bool Contains(int value) { return value >= Min && value <= Max; }
    }
}
