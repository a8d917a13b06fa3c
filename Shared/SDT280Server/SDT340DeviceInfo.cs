using System;

namespace SDT280Server
{
    /// <summary>
    /// What the SDT340 holds about itself: its PCB (serial id, issue, number, batch), its equipment
    /// number, its mode flags, the Bluetooth module state and its software versions.
    /// </summary>
    [Serializable]
    public class SDT340DeviceInfo
    {
        public string p_PcbSerialId { get; set; } = string.Empty;
        public int p_PcbIssue { get; set; }
        public int p_PcbNr { get; set; }
        public int p_BatchNr { get; set; }
        public int p_BatchMonth { get; set; }
        public int p_BatchYear { get; set; }
        public long p_EquipmentNr { get; set; }
        /// <summary>Mode flags (16); flag 0 is the tank test mode.</summary>
        public bool[] p_SDT340Mode { get; set; } = new bool[16];
        /// <summary>1 when the Bluetooth module is enabled, else 0.</summary>
        public int p_Is_bluetooth_enabled { get; set; }
        public string p_FirmwareVersionAsString { get; set; } = string.Empty;
        public string p_UpdatePackageVersionAsString { get; set; } = string.Empty;
        public int p_KernelVersionNo { get; set; }
        public int p_FpgaVersionNo { get; set; }
        public int p_UbootVersionNo { get; set; }
        public string p_ServerVersionAsString { get; set; } = string.Empty;
        public string p_LibVersionAsString { get; set; } = string.Empty;
    }
}
