/*
 * Event data pairing a State with a boolean status, both fixed at construction and read-only
 * outside the class.
 */
using System;
namespace MelmeZa.BLE
{
    public class StatusChangeEventArgs : EventArgs
    {
        public StatusChangeEventArgs(State state, bool status)
        {
            this.State = state;
            this.Status = status;
        }

        public State State { get; private set; }
        public bool Status { get; private set; }
    }
}
