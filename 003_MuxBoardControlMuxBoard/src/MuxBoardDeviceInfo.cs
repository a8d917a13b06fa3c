/*
 * Holds the 64-bit serial id that ReadDeviceInformation reads from a board.
 */
using System;

namespace MuxBoardControl.MuxBoard
{
    public class MuxBoardDeviceInfo
    {
        private Int64 id;
        public Int64 p_id
        {
            get { return id; }
            set { id = value; }
        }
    }
}
