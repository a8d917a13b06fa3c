/*
 * Lists the AC (0) and DC (1) voltage kinds that the packet constructors accept.
 */
namespace KeithleyControl.Keithley.Packet
{
    public enum VoltageType
    {
        AC = 0,
        DC = 1
    }
}
