using System;
using G = GARRALIA.SharedClasses.Enums;

namespace SDT.SharedClasses
{
    // The Extranet data types under the library's older name: each is the GARRALIA type, its
    // enum-typed members seen with the SDT.SharedClasses.Enums types. The Extranet client hands
    // out these (derived) objects, so callers of either name can take them.

    /// <summary>Answer of the Extranet (see GARRALIA.SharedClasses.ExtranetResponse).</summary>
    public partial class ExtranetResponse : GARRALIA.SharedClasses.ExtranetResponse { }

    /// <summary>A PCB as registered on the Extranet.</summary>
    [Serializable]
    public partial class EquipmentInfo : GARRALIA.SharedClasses.EquipmentInfo { }

    /// <summary>A calibration session of a device.</summary>
    public partial class CalibrationSession : GARRALIA.SharedClasses.CalibrationSession { }

    /// <summary>A PCB to register on the Extranet.</summary>
    public partial class Pcb : GARRALIA.SharedClasses.Pcb
    {
        public new Enums.PcbType m_pcbType
        {
            get { return (Enums.PcbType)(int)base.m_pcbType; }
            set { base.m_pcbType = (G.PcbType)(int)value; }
        }
    }

    /// <summary>Sign-in account of an Extranet contact.</summary>
    public partial class ExtranetUser : GARRALIA.SharedClasses.ExtranetUser
    {
        public new Enums.ExtranetUserGroup UserGroup
        {
            get { return (Enums.ExtranetUserGroup)(int)base.UserGroup; }
            set { base.UserGroup = (G.ExtranetUserGroup)(int)value; }
        }
    }

    /// <summary>A contact (person) on the Extranet.</summary>
    public partial class ExtranetContact : GARRALIA.SharedClasses.ExtranetContact
    {
        public ExtranetContact()
        {
            base.User = new ExtranetUser();
        }

        public new ExtranetUser User
        {
            get { return base.User as ExtranetUser; }
            set { base.User = value; }
        }
    }

    /// <summary>A request for a software update of a device.</summary>
    public partial class HardwareUpdateRequest : GARRALIA.SharedClasses.HardwareUpdateRequest { }

    /// <summary>The Extranet's answer to an update request.</summary>
    public partial class UpdateRequestResponse : GARRALIA.SharedClasses.UpdateRequestResponse { }
}
