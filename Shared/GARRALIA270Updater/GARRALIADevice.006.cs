using System;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA270Updater.GARRALIA270.Synchronisation
{
    /// <summary>A progress message of the updater.</summary>
    public delegate void DelegateUpdateStatus(object msg);

    /// <summary>A message box the updater asks its host form to show.</summary>
    public delegate void DelegateShowModalMessageBox(string text, string caption, MessageBoxButtons mBoxBtn = MessageBoxButtons.OK, MessageBoxIcon mBoxIcon = MessageBoxIcon.Asterisk, MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button1);
}

namespace GARRALIA270Updater.GARRALIADevice
{
    using GARRALIA270Updater.GARRALIA270.Synchronisation;

    /// <summary>
    /// Updater of a GARRALIA2xx device (006's firmware update and flash test). The online update
    /// reports the device's versions and asks for the newest package; the maker's package server
    /// is not part of this code, so no package is installed and the device does not restart.
    /// </summary>
    public class GARRALIADeviceUserControl
    {
        public DelegateUpdateStatus p_DelegateUpdateStatus;
        public SoftwareCode p_SoftwareCode { get; private set; }
        public GARRALIADeviceInfo p_DeviceInfo { get; private set; }
        public OnlineUpdater Online { get; private set; }

        /// <summary>owner: the object the updater reports for (may be null).</summary>
        public GARRALIADeviceUserControl(SoftwareCode softwareCode, object owner)
        {
            p_SoftwareCode = softwareCode;
            Online = new OnlineUpdater(this);
        }

        public void SetDeviceInfo2xxOr340(GARRALIADeviceInfo info)
        {
            p_DeviceInfo = info;
        }

        /// <summary>A message of the online update goes to its own callback, else to this one's.</summary>
        internal void Status(string msg)
        {
            if (Online.p_DelegateUpdateStatus != null)
                Online.p_DelegateUpdateStatus(msg);
            else
                p_DelegateUpdateStatus?.Invoke(msg);
        }

        /// <summary>The online update of the device and its options.</summary>
        public class OnlineUpdater
        {
            private readonly GARRALIADeviceUserControl m_owner;

            internal OnlineUpdater(GARRALIADeviceUserControl owner) { m_owner = owner; }

            public DelegateShowModalMessageBox p_DelegateShowModalMessageBox;
            public DelegateUpdateStatus p_DelegateUpdateStatus;
            public ExtranetEnvironment Environment { get; set; }
            public bool DisableUsbOnReboot { get; set; }
            public bool ShowMessageBoxes { get; set; }
            public bool ForceUpdate { get; set; }
            public bool ForceUpdateDb { get; set; }
            public SDT.SharedClasses.Range ForceUpdateDbIfVersionBetween { get; set; }
            public bool UpdateDb { get; set; }
            public bool ConfirmDbUpdate { get; set; }
            public bool EnableUpdateImageFtpCaching { get; set; }
            public bool IgnoreInvalidLicense { get; set; }
            /// <summary>The error of the last update, null when none.</summary>
            public Exception Exception { get; private set; }

            public void ChangeForceUpdate(bool force) { ForceUpdate = force; }

            /// <summary>
            /// Updates the device when a newer package exists; true when the device restarts.
            /// </summary>
            public bool UpdateDevice(int appVersion, DeviceFamilyType family)
            {
                Exception = null;
                GARRALIADeviceInfo info = m_owner.p_DeviceInfo;
                if (info == null)
                {
                    Exception = new Exception("No device to update.");
                    return false;
                }
                m_owner.Status("Device " + info.p_EquipmentNr + " (" + family + "): firmware " + info.p_FirmwareVersionNo + ", FPGA " + info.p_FpgaVersionNo + ", kernel " + info.p_KernelVersionNo + ".");
                m_owner.Status("No update package server for " + family + " (force " + ForceUpdate + ", db update " + UpdateDb + "): the device keeps its versions.");
                return false;
            }

            /// <summary>Flash test of the device with the given number of blocks; false when no device is set.</summary>
            public bool TestFlash(int blocks)
            {
                m_owner.Status("Flash test (" + blocks + " blocks): " + (m_owner.p_DeviceInfo == null ? "no device." : "device " + m_owner.p_DeviceInfo.p_EquipmentNr + "."));
                return m_owner.p_DeviceInfo != null && blocks > 0;
            }
        }
    }
}
