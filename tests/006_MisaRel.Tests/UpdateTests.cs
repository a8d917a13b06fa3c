using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GARRALIA.SharedClasses;
using GARRALIA270Stub;
using DeviceHelper = MisaRel.Communication.GARRALIA270.ObmeRex;
using MisaRel.Forms;
using WebserviceInterface;
using Xunit;

namespace MisaRel.Tests
{
    /// <summary>The firmware update (Extranet update service, update FTP server, device reboot) and USB on/off.</summary>
    [Collection("bench")]
    public class UpdateTests
    {
        /// <summary>
        /// These flags reach both public and private instance members of the form and its child
        /// forms.
        /// </summary>
        private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly GARRALIA270Device m_device;
        private readonly string m_ftpRoot = Path.Combine(Path.GetTempPath(), "update-006-tests");
        /// <summary>
        /// This field is static, and the null check in the constructor starts the server only once.
        /// Later test instances reuse it instead of binding port 2121 a second time.
        /// </summary>
        private static Stubs.CertificateFtpServer.CertificateFtpServer s_ftp;

        public UpdateTests(BenchFixture f)
        {
            m_device = f.Device;
            // Each test starts from this device record, whatever the test before it wrote.
            m_device.StoreDeviceInfo(new GARRALIADeviceInfo { p_EquipmentNr = 270123456, p_PcbSerialId = "PCB-27-1", p_PcbNr = 2710001 });
            Directory.CreateDirectory(Path.Combine(m_ftpRoot, "SDT270", "830"));
            // The file names match what PublishPackage lists for version 830: rootfs ".r830", and
            // the FPGA image ".r380", because 830 minus 450 is 380.
            File.WriteAllText(Path.Combine(m_ftpRoot, "SDT270", "830", "rootfs.arm_nofpu.jffs2.r830"), "rootfs 830");
            File.WriteAllText(Path.Combine(m_ftpRoot, "SDT270", "830", "sdt270.bit.r380"), "fpga 380");
            if (s_ftp == null)
            {
                s_ftp = new Stubs.CertificateFtpServer.CertificateFtpServer(m_ftpRoot);
                s_ftp.Start(BenchFixture.IP, 2121);
            }
        }

        private static object Get(object o, string name)
        {
            return o.GetType().GetField(name, ANY).GetValue(o);
        }

        /// <summary>The Extranet's newest SDT270 package: firmware and FPGA images of that version on the given FTP server.</summary>
        private static void PublishPackage(string ftpHost, int version)
        {
            new ExtranetProxy("operator", "operator123", "ObmeRex");
            string data = Environment.GetEnvironmentVariable("EXTRANET_DATA_FILE");
            XDocument doc = XDocument.Load(data);
            doc.Root.Elements("softwares").Remove();
            // Each image's version is the text after its last ".r". For example, "sdt270.bit.r380"
            // gives "380". Its filePath is "/SDT270/" followed by the package version.
            doc.Root.Add(new XElement("softwares", new XElement("software", new XAttribute("code", "SDT270"), new XAttribute("version", version),
                new[] { "rootfs.arm_nofpu.jffs2.r" + version, "sdt270.bit.r" + (version - 450) }.Select(n => new XElement("image", new XAttribute("fileName", n), new XAttribute("filePath", "/SDT270/" + version),
                    new XAttribute("version", n.Substring(n.LastIndexOf(".r") + 2)), new XAttribute("ftpHost", ftpHost), new XAttribute("ftpUserName", "update"), new XAttribute("ftpPassword", "update"))))));
            doc.Save(data);
        }

        /// <summary>Signed in and connected to the stand-in as Connect leaves the form (device record and versions read).</summary>
        private static ObmeRexForm Connected()
        {
            ObmeRexForm form = new ObmeRexForm(new ExtranetProxy("operator", "operator123", "ObmeRex"), "operator123");
            DeviceHelper device = new DeviceHelper(BenchFixture.IP);
            SDT.SharedClasses.SDTDeviceInfo info = null;
            // SetupSDT270Connection fills the device info through its ref argument. That info, the
            // helper and the address are then placed in the fields that Connect would normally
            // set.
            device.SetupSDT270Connection(ref info, false);
            typeof(ObmeRexForm).GetField("m_sdt270_calib", ANY).SetValue(form, device);
            typeof(ObmeRexForm).GetField("m_sdt270devInfo", ANY).SetValue(form, info);
            typeof(ObmeRexForm).GetField("m_sdt270_ipaddress", ANY).SetValue(form, BenchFixture.IP);
            // This fills the version text boxes from the device, so tests can read tbFPGA and
            // tbFirmware.
            typeof(ObmeRexForm).GetMethod("ReloadAndShowDeviceVersionInfo", ANY).Invoke(form, null);
            ((GARRALIA270Updater.GARRALIADevice.GARRALIADeviceUserControl)Get(form, "updater")).Online.DeviceAddress = BenchFixture.IP;
            return form;
        }

        [Fact]
        public void Update_InstallsTheNewerImagesAndTheDeviceRebootsWithTheirVersions()
        {
            // The package is version 830, on the port the static server listens on, whose root
            // holds both images.
            PublishPackage(BenchFixture.IP + ":2121", 830);
            m_device.AppVersion = 270;
            m_device.FpgaVersion = 12;
            // The device first reports firmware 270 and FPGA 12, so both published images are
            // newer and both are installed.
            m_device.WriteAppInfo();
            using (ObmeRexForm form = Connected())
            {
                Assert.Equal("12", ((Control)Get(form, "tbFPGA")).Text);
                Get(form, "advActForm").GetType().GetMethod("btnUpdateDevice_Click", ANY).Invoke(Get(form, "advActForm"), new object[] { new Button(), EventArgs.Empty });
                Assert.True(((Thread)Get(form, "actionThread")).Join(60000));
                string log = ((RichTextBox)Get(form, "txtLogBox")).Text;
                Assert.Contains("firmware 270, FPGA 12, kernel 2634", log);
                Assert.Contains("Rebooting the device to install 2 image(s).", log);
                Assert.Contains(" OK", log);
                // The FPGA image's content must arrive at /uboot/sdt270.bit on the device.
                Assert.Equal("fpga 380", System.Text.Encoding.UTF8.GetString(m_device.Files["/uboot/sdt270.bit"]));
                // The versions are read again after the reboot, so the text boxes must now show
                // the installed 830 and 380.
                typeof(ObmeRexForm).GetMethod("ReloadAndShowDeviceVersionInfo", ANY).Invoke(form, null);
                Assert.Equal("830", ((Control)Get(form, "tbFirmware")).Text);
                Assert.Equal("380", ((Control)Get(form, "tbFPGA")).Text);
            }
        }

        [Fact]
        public void Update_ImageMissingOnTheServer_FailsAndTheDeviceKeepsItsVersions()
        {
            // Version 831 has no folder in the FTP root written here, and the package points to
            // port 2122 instead of 2121. The download of the first image therefore fails.
            PublishPackage(BenchFixture.IP + ":2122", 831);
            int firmware = m_device.AppVersion;
            using (ObmeRexForm form = Connected())
            {
                ((SDT.SharedClasses.SDTDeviceInfo)Get(form, "m_sdt270devInfo")).p_FirmwareVersionNo = 270;
                ((AdvancedActionForm)Get(form, "advActForm")).chkBoxStepsDynamicUpdate.Checked = true;
                // StartDynamicUpdate is called by reflection, so the failure arrives as a
                // TargetInvocationException. The update's own message is in its InnerException.
                TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => typeof(ObmeRexForm).GetMethod("StartDynamicUpdate", ANY).Invoke(form, new object[] { false, true }));
                Assert.StartsWith("Could not update the device (error=Update image /SDT270/831/rootfs.arm_nofpu.jffs2.r831 could not be downloaded", e.InnerException.Message);
                // The failed download leaves the device's firmware version unchanged.
                Assert.Equal(firmware, m_device.AppVersion);
            }
        }

        [Fact]
        public void Update_Failed_LeavesTheButtonsEnabled()
        {
            PublishPackage(BenchFixture.IP + ":2122", 831);
            using (ObmeRexForm form = Connected())
            {
                ((SDT.SharedClasses.SDTDeviceInfo)Get(form, "m_sdt270devInfo")).p_FirmwareVersionNo = 270;
                ((AdvancedActionForm)Get(form, "advActForm")).chkBoxStepsDynamicUpdate.Checked = true;
                // After the failure, the buttons must be usable again so that the operator can
                // start the next action.
                Assert.Throws<TargetInvocationException>(() => typeof(ObmeRexForm).GetMethod("StartDynamicUpdate", ANY).Invoke(form, new object[] { false, true }));
                // the form is no longer busy: the next action can be started
                Assert.True(((Control)Get(form, "btnDisconnect")).Enabled);
            }
        }

        [Fact]
        public void Reboot_DeviceAnswersPingButRefusesTheConnection_RetriesEveryFewSeconds()
        {
            using (ObmeRexForm form = Connected())
            {
                DeviceHelper device = (DeviceHelper)Get(form, "m_sdt270_calib");
                // the device answers a ping but its application does not take connections yet
                device.m_GARRALIA270ipaddr = "127.0.6.250";
                // FollowReboot runs on its own thread so the test can watch the log and change the
                // device address while it retries.
                Thread follow = new Thread(() => typeof(ObmeRexForm).GetMethod("FollowReboot", ANY).Invoke(form, new object[] { false }));
                follow.Start();
                RichTextBox log = (RichTextBox)Get(form, "txtLogBox");
                // This counts the '-' characters after "Please wait..." in the log, one for each
                // failed connection attempt.
                Func<int> failedTries = () => { string text = log.Text; int at = text.IndexOf("Please wait..."); return at < 0 ? 0 : text.Substring(at).Count(c => c == '-'); };
                // The test waits up to 200 × 100 ms, 20 seconds, for the first failed try. It then
                // lets a further 2 seconds pass.
                for (int i = 0; i < 200 && failedTries() == 0; i++)
                    Thread.Sleep(100);
                Thread.Sleep(2000);
                int tries = failedTries();
                device.m_GARRALIA270ipaddr = BenchFixture.IP;
                Assert.True(follow.Join(15000));
                device.SetupAnalogMode(false);
                Assert.Contains(" OK", log.Text);
                // In about 2 seconds after the first failure, only 1 or 2 tries may be logged,
                // which shows that retries are spaced a few seconds apart.
                Assert.InRange(tries, 1, 2);
            }
        }

        [Fact]
        public void Usb_OffAndOnRunDevconOnTheDevicesAdapter()
        {
            string log = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("DEVCON_LOG", log);
            Directory.CreateDirectory("resources");
            Process.Start("ln", "-sf " + Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/devcon/devcon")) + " resources/devcon.exe").WaitForExit();
            using (ObmeRexForm form = new ObmeRexForm(new ExtranetProxy("operator", "operator123", "ObmeRex"), "operator123"))
            {
                object adv = Get(form, "advActForm");
                adv.GetType().GetMethod("btnUSBOff_Click", ANY).Invoke(adv, new object[] { new Button(), EventArgs.Empty });
                adv.GetType().GetMethod("btnUSBOn_Click", ANY).Invoke(adv, new object[] { new Button(), EventArgs.Empty });
            }
            string[] calls = File.ReadAllLines(log);
            // Two calls are expected in order: disabling the adapter matching "@USBVid_0525*",
            // then enabling it again.
            Assert.Equal(2, calls.Length);
            Assert.EndsWith("disable @USBVid_0525* -> Disabled", calls[0]);
            Assert.EndsWith("enable @USBVid_0525* -> Enabled", calls[1]);
        }
    }
}
