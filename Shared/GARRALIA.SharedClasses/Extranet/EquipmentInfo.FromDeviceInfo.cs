/*
 * Builds an EquipmentInfo from a GARRALIADeviceInfo by copying the PCB id, serial, number, issue,
 * batch data, PCB comment and equipment number. A null device gives null instead of throwing. The
 * device type, equipment comment and Extranet data are not carried over. Callers must write the
 * cast explicitly.
 */
namespace GARRALIA.SharedClasses
{
    public partial class EquipmentInfo
    {
        public long p_EquipmentNr { get; set; }

        /// <summary>The PCB and equipment part of a device's info.</summary>
        public static explicit operator EquipmentInfo(GARRALIADeviceInfo device)
        {
            if (device == null)
                return null;
            return new EquipmentInfo
            {
                p_PcbId = device.p_PcbId,
                p_PcbSerialId = device.p_PcbSerialId,
                p_PcbNr = device.p_PcbNr,
                p_PcbIssue = device.p_PcbIssue,
                p_BatchNr = device.p_BatchNr,
                p_BatchMonth = device.p_BatchMonth,
                p_BatchYear = device.p_BatchYear,
                p_PcbComment = device.p_PcbComment,
                p_EquipmentNr = device.p_EquipmentNr,
            };
        }
    }
}
