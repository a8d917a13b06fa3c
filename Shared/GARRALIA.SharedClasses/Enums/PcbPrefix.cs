namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>First digits of a PCB number: the board it is.</summary>
    public enum PcbPrefix
    {
        Pcb271 = 271,
        Pcb272 = 272,
        Pcb276 = 276,
        Pcb277 = 277,
        Pcb501 = 501,
        Pcb508 = 508,
        Pcb525 = 525,
        Pcb526 = 526,
    }
}
