using System;
using System.IO;
using System.Windows.Forms;
using SDT.SharedClasses.Enums;
using SDT270Updater.License;
using SDT280Server;

namespace SDT270Updater.SDTDevice
{
    /// <summary>
    /// Firmware updater of the SDT device family (here the SDT340): the online update asks the
    /// Extranet for the newest package of the device, and only a licensed updater may ask (the
    /// licence file in the storage folder, see LicenseLogic). Reports through the callbacks the
    /// form gives.
    /// </summary>
    public class SDTDeviceUserControl
    {
        /// <summary>Tells of a serial port the updater may not open (another program holds it).</summary>
        public delegate void DelegateLogMessage(object sender, string message);
        public delegate void DelegateShowModalMessageBox(string text, string caption, MessageBoxButtons mBoxBtn = MessageBoxButtons.OK, MessageBoxIcon mBoxIcon = MessageBoxIcon.Asterisk, MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button1);

        public event DelegateLogMessage OnLogMessage;
        public DelegateShowModalMessageBox p_DelegateShowModalMessageBox;

        /// <summary>The SDT340 to update.</summary>
        public SDT280Communication p_SDT340 { get; set; }

        public SoftwareCode p_SoftwareCode { get; private set; }
        public ExtranetEnvironment p_Environment { get; private set; }
        public int p_AppVersion { get; private set; }
        public SDT340DeviceInfo p_DeviceInfo { get; private set; }

        /// <summary>Path of the updater's licence file.</summary>
        public string p_LicenseFilePath { get; set; }

        public OnlineUpdater Online { get; private set; }

        public SDTDeviceUserControl(SoftwareCode softwareCode, ExtranetEnvironment environment, int appVersion)
        {
            p_SoftwareCode = softwareCode;
            p_Environment = environment;
            p_AppVersion = appVersion;
            p_LicenseFilePath = Path.Combine(SDT.SharedClasses.Helpers.General.GetSaveStorageFolder(), "SDT270Updater.lic");
            Online = new OnlineUpdater(this);
        }

        public void SetDeviceInfo2xxOr340(SDT340DeviceInfo info)
        {
            p_DeviceInfo = info;
        }

        internal void Log(string message)
        {
            OnLogMessage?.Invoke(this, message);
        }

        /// <summary>The online update of the device.</summary>
        public class OnlineUpdater
        {
            public delegate void DelegateUpdateStatus(object msg);

            private readonly SDTDeviceUserControl m_owner;
            private bool m_forceUpdate;

            public DelegateUpdateStatus p_DelegateUpdateStatus;

            /// <summary>True once the SDT340 took a new package (it restarts then).</summary>
            public bool p_update340Success { get; private set; }

            internal OnlineUpdater(SDTDeviceUserControl owner)
            {
                m_owner = owner;
            }

            public void ChangeForceUpdate(bool force)
            {
                m_forceUpdate = force;
            }

            /// <summary>
            /// Updates the device when the Extranet has a newer package (any package when forced).
            /// The request names the updater's licence: without a valid one the update is refused
            /// before the device or the Extranet is asked.
            /// </summary>
            public void UpdateDevice(int appVersion, DeviceFamilyType family)
            {
                p_update340Success = false;
                Status("Checking the update licence...");
                new LicenseLogic(m_owner.p_LicenseFilePath, SoftwareCode.SDT270COMM);
                if (!LicenseLogic.p_Valid)
                {
                    string msg = "Update refused: no valid update licence. " + LicenseLogic.p_Message;
                    Status(msg);
                    m_owner.p_DelegateShowModalMessageBox?.Invoke(msg, "Firmware update", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // A licensed updater asks the Extranet for the package of the device's family and
                // installs it over the device's server; the maker's package server is not part of
                // this code, so a licensed request ends here too.
                string text = "No update package server for " + family + " (force " + m_forceUpdate + ").";
                Status(text);
            }

            private void Status(string msg)
            {
                p_DelegateUpdateStatus?.Invoke(msg);
            }
        }
    }
}
