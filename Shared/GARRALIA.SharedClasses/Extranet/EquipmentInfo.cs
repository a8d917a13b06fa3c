using System;

namespace GARRALIA.SharedClasses
{
    /// <summary>A PCB as registered on the Extranet (what a PCB lookup returns).</summary>
    [Serializable]
    public partial class EquipmentInfo
    {
        public int? p_PcbId { get; set; }
        public string p_PcbSerialId { get; set; }
        public int p_PcbNr { get; set; }
        public int p_PcbIssue { get; set; }
        public int p_BatchNr { get; set; }
        public int p_BatchMonth { get; set; }
        public int p_BatchYear { get; set; }
        public string p_PcbComment { get; set; }
    }
}
