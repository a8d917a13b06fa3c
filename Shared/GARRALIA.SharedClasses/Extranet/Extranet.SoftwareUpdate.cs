using System.Collections.Generic;

namespace GARRALIA.SharedClasses
{
    public partial class ExtranetUser
    {
        /// <summary>The user's login under the name 006 uses.</summary>
        public string Username
        {
            get { return Login; }
            set { Login = value; }
        }

        /// <summary>The password the user signed in with (kept to sign in again).</summary>
        public string Password { get; set; } = string.Empty;
    }

    public partial class CalibrationSession
    {
        /// <summary>VGND at 0 dB measured in the verification and after the calibration.</summary>
        public float p_verification_vgnd_0db { get; set; }
        public float p_calibration_vgnd_0db { get; set; }
    }

    public partial class SoftwareInfo
    {
        public long serialNo;
        public long licenseNo;
    }

    /// <summary>A request to the Extranet for an update of this program.</summary>
    public partial class SoftwareUpdateRequest : HardwareUpdateRequest
    {
    }

    /// <summary>A downloadable update image named in an update answer.</summary>
    public partial class UpdateImage
    {
        public int version;
        public bool updateRequired;
        public string fileName = string.Empty;
        public string filePath = string.Empty;
        public string ftpHost = string.Empty;
        public string ftpUserName = string.Empty;
        public string ftpPassword = string.Empty;
    }

    public partial class UpdateRequestResponse
    {
        public List<UpdateImage> updateImages = new List<UpdateImage>();

        /// <summary>The answer as a sentence for the user.</summary>
        public string friendlyMessage
        {
            get { return statusText; }
        }
    }

    public partial class GARRALIADeviceInfo
    {
        /// <summary>Software versions read from the device.</summary>
        public int p_KernelVersionNo { get; set; }
        public int p_FpgaVersionNo { get; set; }
        public int p_UbootVersionNo { get; set; }
        public int p_WebServiceVersionNo { get; set; }
    }
}
