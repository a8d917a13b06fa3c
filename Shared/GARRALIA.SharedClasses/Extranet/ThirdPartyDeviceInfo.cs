using System;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// A device of another maker (a calibrator...) as read from the device and as registered on
    /// the Extranet: equipment number, PCB, type, firmware, assignment, orders and calibration.
    /// </summary>
    [Serializable]
    public partial class ThirdPartyDeviceInfo
    {
        public ThirdPartyDeviceInfo()
        {
            p_ThirdPartyEquipmentNr = string.Empty;
            p_PcbSerialId = string.Empty;
            p_PoNo = string.Empty;
            p_EquipmentComment = string.Empty;
            p_ExtranetAssignedCompanyId = -1;
            p_ExtranetEquipmentId = -1;
        }

        // Device and PCB
        public string p_ThirdPartyEquipmentNr { get; set; }
        public DeviceType p_ThirdPartyDeviceType { get; set; }
        public string p_PcbSerialId { get; set; }
        public int p_PcbIssue { get; set; }
        public int p_BatchNr { get; set; }
        public int p_BatchMonth { get; set; }
        public int p_BatchYear { get; set; }
        public int p_FirmwareVersionNo { get; set; }
        public string p_EquipmentComment { get; set; }

        // Extranet record, assignment and orders
        public int p_ExtranetEquipmentId { get; set; }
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
