/*
 * Holds one device's data in four groups: PCB, equipment, Extranet assignment and orders, and
 * calibration and warranty. The explicit EquipmentInfo cast copies its PCB fields and equipment
 * number.
 */
using System;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// A device as read from the hardware and as registered on the Extranet (PCB, equipment,
    /// assignment, order and calibration data).
    /// </summary>
    [Serializable]
    public partial class GARRALIADeviceInfo
    {
        /// <summary>
        /// Strings start empty rather than null, and the two Extranet ids start at -1 rather than
        /// 0. Dates, other numbers and p_PcbId keep their defaults: DateTime.MinValue, 0 and null.
        /// </summary>
        public GARRALIADeviceInfo()
        {
            p_PcbSerialId = string.Empty;
            p_EquipmentComment = string.Empty;
            p_PcbComment = string.Empty;
            p_PoNo = string.Empty;
            p_ExtranetAssignedCompanyId = -1;
            p_ExtranetEquipmentId = -1;
        }

        // PCB
        public int? p_PcbId { get; set; }
        public string p_PcbSerialId { get; set; }
        public int p_PcbNr { get; set; }
        public int p_PcbIssue { get; set; }
        public int p_BatchNr { get; set; }
        public int p_BatchMonth { get; set; }
        public int p_BatchYear { get; set; }
        public string p_PcbComment { get; set; }

        // Equipment
        public int p_ExtranetEquipmentId { get; set; }
        public long p_EquipmentNr { get; set; }
        /// <summary>
        /// Holds a DeviceType, not a DeviceFamilyType; DeviceTypeInfo.GetDeviceTypeName turns it
        /// into a display name.
        /// </summary>
        public DeviceType p_DeviceType { get; set; }
        public string p_EquipmentComment { get; set; }
        public int p_FirmwareVersionNo { get; set; }

        // Assignment and orders
        public int p_ExtranetAssignedCompanyId { get; set; }
        public string p_PoNo { get; set; }
        public int p_GARRALIAPoNo { get; set; }
        public bool p_Demo { get; set; }

        // Calibration and warranty
        public DateTime p_CalibratedOn { get; set; }
        public DateTime p_CalibrationDueDate { get; set; }
        public LifetimeWarrantyStatus p_LifeTimeWarrantyStatus { get; set; }
    }
}
