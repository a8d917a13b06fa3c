namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// Identification of one device as stored in it and on the Extranet.
    /// </summary>
    public class GARRALIADeviceInfo
    {
        public int p_EquipmentNr { get; set; }
        public int p_DeviceType { get; set; }
        public long p_PcbId { get; set; }
        public int p_PcbIssue { get; set; }
        public string p_SerialNr { get; set; }
    }
}
