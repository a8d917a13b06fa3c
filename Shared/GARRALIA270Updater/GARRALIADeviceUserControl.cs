using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FSM.DotNetSSH;
using WebserviceInterface;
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
    /// reports the device's versions, asks the Extranet's update service for the newest package of
    /// its software, downloads the package's images that are newer than the device's parts from
    /// the update FTP server the answer names, copies them into the device's update folder and
    /// reboots the device, which installs them while it starts.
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

            /// <summary>The device on the USB network (setting GARRALIA270Updater.DeviceAddress).</summary>
            public string DeviceAddress { get; set; } = ConfigurationManager.AppSettings["GARRALIA270Updater.DeviceAddress"] ?? "192.168.200.1";

            /// <summary>Folder of the device where the images go; the device installs them while it starts.</summary>
            public const string DeviceUpdateFolder = "/update/";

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
                try
                {
                    HardwareUpdateRequest request = new HardwareUpdateRequest();
                    request.environment = Environment;
                    request.forceUpdate = ForceUpdate;
                    request.requestingSoftwareInfo.versionNo = appVersion;
                    request.updatingSoftwareInfo.softwareCode = m_owner.p_SoftwareCode;
                    request.updatingSoftwareInfo.versionNo = info.p_FirmwareVersionNo;
                    request.deviceInfo = info;
                    ExtranetResponse response = new UpdateServiceProxy(Environment).CreateUpdateRequest(request);
                    if (response.status != ExtranetResponse.Status.OK)
                        throw new Exception(response.message);
                    UpdateRequestResponse answer = (UpdateRequestResponse)response.objects[0];
                    m_owner.Status(answer.statusText);

                    // only the images newer than the part they replace, all of them when forced
                    List<UpdateImage> images = answer.updateImages.FindAll(i => ForceUpdate || i.version > PartVersion(info, i.fileName));
                    if (images.Count == 0)
                    {
                        m_owner.Status("The device keeps its versions.");
                        return false;
                    }

                    string cache = Path.Combine(Path.GetTempPath(), "GARRALIA270Updater", "images");
                    Scp scp = new Scp(DeviceAddress, "root") { Password = "<DEVICE_ROOT_PASSWORD>" };
                    scp.Connect();
                    try
                    {
                        foreach (UpdateImage image in images)
                        {
                            // cached by server, folder and name
                            string local = Path.Combine(cache, image.ftpHost.Replace(':', '_'), image.filePath.Trim('/'), Path.GetFileName(image.fileName));
                            Directory.CreateDirectory(Path.GetDirectoryName(local));
                            if (!EnableUpdateImageFtpCaching || !File.Exists(local))
                            {
                                m_owner.Status("Downloading " + image.fileName + " (version " + image.version + ") from " + image.ftpHost + ".");
                                WebserviceInterface.Helpers.Result download = new UpdateFtpServerProxy(image.ftpHost, image.ftpUserName, image.ftpPassword, true).DownloadFile(image.filePath, image.fileName);
                                if (download.files.Count == 0)
                                    throw new Exception(download.message);
                                File.WriteAllBytes(local, download.files.Values.First());
                            }
                            m_owner.Status("Copying " + image.fileName + " to the device.");
                            scp.To(local, DeviceUpdateFolder + Path.GetFileName(image.fileName));
                        }
                    }
                    finally
                    {
                        scp.Close();
                    }

                    m_owner.Status("Rebooting the device to install " + images.Count + " image(s).");
                    SshExec exec = new SshExec(DeviceAddress, "root") { Password = "<DEVICE_ROOT_PASSWORD>" };
                    exec.Connect();
                    try
                    {
                        string output = string.Empty, error = string.Empty;
                        exec.RunCommand("/sbin/reboot", ref output, ref error);
                    }
                    finally
                    {
                        exec.Close();
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Exception = ex;
                    return false;
                }
            }

            /// <summary>
            /// The device's version of the part an image replaces, told by the image's name:
            /// sdt270.bit.r&lt;n&gt; the FPGA, uImage.r&lt;n&gt; the kernel, any other the firmware.
            /// </summary>
            public static int PartVersion(GARRALIADeviceInfo info, string fileName)
            {
                if (fileName.StartsWith("sdt270.bit")) return info.p_FpgaVersionNo;
                if (fileName.StartsWith("uImage")) return info.p_KernelVersionNo;
                return info.p_FirmwareVersionNo;
            }

            /// <summary>Size of a block of the flash test.</summary>
            public const int FlashBlockSize = 65536;

            /// <summary>
            /// Flash test of the device at DeviceAddress: the given number of blocks of random data
            /// are written into files of its flash (its root file system), then read back, compared
            /// and removed; true only when every block reads back as written.
            /// </summary>
            public bool TestFlash(int blocks)
            {
                string sent = Path.Combine(Path.GetTempPath(), "GARRALIA270Updater", "flashtest.sent"), read = Path.ChangeExtension(sent, "read");
                Directory.CreateDirectory(Path.GetDirectoryName(sent));
                List<byte[]> written = new List<byte[]>();
                Random random = new Random();
                int same = 0;
                Scp scp = new Scp(DeviceAddress, "root") { Password = "<DEVICE_ROOT_PASSWORD>" };
                SshExec exec = new SshExec(DeviceAddress, "root") { Password = "<DEVICE_ROOT_PASSWORD>" };
                try
                {
                    scp.Connect();
                    exec.Connect();
                    for (int i = 0; i < blocks; i++)
                    {
                        written.Add(new byte[FlashBlockSize]);
                        random.NextBytes(written[i]);
                        File.WriteAllBytes(sent, written[i]);
                        scp.To(sent, "/flashtest" + i + ".bin");
                    }
                    for (int i = 0; i < blocks; i++)
                    {
                        scp.From("/flashtest" + i + ".bin", read);
                        if (File.ReadAllBytes(read).SequenceEqual(written[i]))
                            same++;
                        string output = string.Empty, error = string.Empty;
                        exec.RunCommand("rm /flashtest" + i + ".bin", ref output, ref error);
                    }
                }
                catch (Exception ex)
                {
                    m_owner.Status("Flash test: " + ex.Message);
                }
                finally
                {
                    scp.Close();
                    exec.Close();
                }
                m_owner.Status("Flash test (" + blocks + " blocks of " + FlashBlockSize + " bytes): " + same + " read back as written.");
                return blocks > 0 && same == blocks;
            }
        }
    }
}
