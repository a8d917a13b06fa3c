/*
 * Event data carrying one byte count, which is set by the constructor and exposed read-only as
 * BytesToRead.
 */
using System;
namespace MelmeZa.BLE
{
    public class BRSPDataReceivedEventArgs : EventArgs
    {
        private int bytesToRead;
        public BRSPDataReceivedEventArgs(int bytesToRead)
        {
            this.bytesToRead = bytesToRead;
        }

        public int BytesToRead
        {
            get { return this.bytesToRead; }
        }
    }
}
