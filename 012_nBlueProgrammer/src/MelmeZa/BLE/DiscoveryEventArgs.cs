/*
 * Event data wrapping the DiscoveredDevice given to the constructor; code outside the class can
 * read it but not replace it.
 */
using System;

namespace MelmeZa.BLE
{
    public class DiscoveryEventArgs : EventArgs
    {
        private State state;
        private State lastState;
        public DiscoveryEventArgs(DiscoveredDevice device)
        {
            this.Device = device;
        }

        public DiscoveredDevice Device { get; private set; }
    }
}
