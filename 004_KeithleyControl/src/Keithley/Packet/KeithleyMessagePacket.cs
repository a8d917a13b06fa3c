/*
 * Builds a display-text command that carries the message in double quotes.
 */
using System;

namespace KeithleyControl.Keithley.Packet
{
    public class KeithleyMessagePacket : BasePacket
    {
        public KeithleyMessagePacket(string msg)
            : base()
        {
            // Caps the length at 12: a 20-character message keeps its first 12 characters, and a
            // 5-character one stays whole.
            int maxSize = 12;
            if (msg.Length < maxSize)
                maxSize = msg.Length;

            p_command = String.Format(":DISP:TEXT:DATA \"{0}\"", msg.Substring(0, maxSize));
        }

        public override string ToString()
        {
            return "" + String.Format("KeithleyMessagePacket: {0}", p_command);
        }
    }
}
