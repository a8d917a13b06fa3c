/*
 * Orders boxed int row indexes by the value in column 1 of the given two-dimensional array; rows
 * {0,5} and {1,3} make Compare(0,1) positive.
 */
using System;
using System.Collections.Generic;

namespace MisaRel.Communication.GARRALIA270
{
    class RectangularComparer : IComparer<object>
    {
        private int[,] sortArray;

        public RectangularComparer(int[,] theArray) {
            this.sortArray = theArray;
        }

        public int Compare(object x, object y) {
            int s = ((int)x);
            int t = ((int)y);
            return sortArray[s, 1].CompareTo(sortArray[t, 1]);
        }
    }


}
