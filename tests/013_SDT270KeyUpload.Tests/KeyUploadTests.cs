/*
 * Tests the key upload form against a GARRALIA270Device reached over a loopback address with its
 * own SSH endpoint. DeviceFixture is shared by the "device" collection. Before starting the
 * device, it points the address settings of both applications, and the SSH library's default port,
 * at that device. Each KeyUploadTests instance resets the device's process table and
 * update-service version, builds a silent MainForm, and uses a temporary key file that Dispose
 * removes. Assembly-wide parallelization is off, so the facts change the one device in turn.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GARRALIA270Stub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SDT270KeyUpload.Tests
{
    /// <summary>
    /// One SDT270 stand-in on 127.0.13.1 (SSH on 2213); the USB address settings of 013 and of
    /// 015's firmware stop point at it.
    /// </summary>
    public class DeviceFixture : IDisposable
    {
        public const string IP = "127.0.13.1";
        public const int SSH_PORT = 2213;
        public GARRALIA270Device Device = new GARRALIA270Device(IP);

        /// <summary>
        /// Both settings classes are found by assembly-qualified name, and their indexers set
        /// in-memory values that later reads pick up.
        /// </summary>
        public DeviceFixture()
        {
            ((SettingsBase)Type.GetType("SDT270KeyUpload.Properties.Settings, SDT270KeyUpload")
                .GetProperty("Default").GetValue(null))["UsbAddress"] = IP;
            ((SettingsBase)Type.GetType("CyriRia.Properties.Settings, CyriRia")
                .GetProperty("Default").GetValue(null))["DeviceAddress"] = IP;
            // DefaultPort is static, so every SSH connection the forms open afterwards in this
            // process uses the device's port.
            FSM.DotNetSSH.SshBase.DefaultPort = SSH_PORT;
            Device.Start();
            Device.StartSsh(SSH_PORT);
        }

        public void Dispose() { Device.Dispose(); }
    }

    /// <summary>
    /// Ties DeviceFixture to the collection: it is created once before the first fact and disposed
    /// after the last.
    /// </summary>
    [CollectionDefinition("device")]
    public class DeviceCollection : ICollectionFixture<DeviceFixture> { }

    [Collection("device")]
    public class KeyUploadTests : IDisposable
    {
        private readonly GARRALIA270Device m_device;
        private readonly string m_keyFile = Path.GetTempFileName();
        private readonly MainForm m_form;

        public KeyUploadTests(DeviceFixture f)
        {
            m_device = f.Device;
            // Each fact starts with the firmware running under process id 812; the asserts compare
            // against this id to tell whether it was stopped.
            m_device.Processes["garralia270app"] = 812;
            // This version is accepted by the upload; UpdateServiceTooOld lowers it to 815 to get
            // a refusal.
            m_device.UpdateServerVersion = 820;
            // As 006 drives it: hidden, silent, key file and address set from outside.
            m_form = new MainForm { SilentMode = true };
        }

        public void Dispose()
        {
            m_form.Dispose();
            File.Delete(m_keyFile);
        }

        private byte[] WriteKey(int size)
        {
            // Byte i is (i × 13 + 5) truncated to a byte; for example, i = 0 gives 5 and i = 20
            // gives 265, which wraps to 9. The size decides the outcome: 119 is refused, while 130
            // and 200 are accepted.
            byte[] key = Enumerable.Range(0, size).Select(i => (byte)(i * 13 + 5)).ToArray();
            File.WriteAllBytes(m_keyFile, key);
            m_form.KeyFilename = m_keyFile;
            return key;
        }

        private string Status()
        {
            // The form's status label is private, so it is read by reflection.
            return ((Label)typeof(MainForm).GetField("lbl_Status", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form)).Text;
        }

        [Fact]
        public void UploadKey_StopsFirmwareStoresKeyAndRestartsIt()
        {
            byte[] key = WriteKey(200);
            m_form.UploadKey(true);
            Assert.Equal("Key successfully uploaded.", Status());
            Assert.Equal(key, m_device.Key);
            // Stopped through the update service, started again from the root shell: a new pid.
            Assert.NotEqual(812, m_device.Processes["garralia270app"]);
            Assert.Contains("garralia270app &", m_device.Commands);
        }

        [Fact]
        public void UploadKey_WithoutRestart_LeavesFirmwareStopped()
        {
            byte[] key = WriteKey(130);
            // Sets the address to the device's address explicitly before uploading, instead of
            // relying on the fixture's settings alone.
            m_form.SetIpAddress(DeviceFixture.IP);
            m_form.UploadKey(false);
            Assert.Equal(key, m_device.Key);
            // With no restart, the process entry is gone, so the firmware stays stopped.
            Assert.False(m_device.Processes.ContainsKey("garralia270app"));
        }

        [Fact]
        public void KeyFile_IsTakenFromTheCommandLine()
        {
            // The form takes its key file from the first command-line argument, or an empty string
            // when none is given.
            Assert.Equal(Environment.GetCommandLineArgs().ElementAtOrDefault(1) ?? string.Empty, new MainForm().KeyFilename);
        }

        [Fact]
        public void CtrlL_ShowsTheLog()
        {
            // ProcessDialogKey is protected, so Ctrl+L is fed in by reflection. Single then throws
            // unless exactly one window titled "Log" is open.
            typeof(MainForm).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(m_form, new object[] { Keys.Control | Keys.L });
            Form log = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Log");
            log.Close();
        }

        [Fact]
        public void Connection_UsbOnlyForTheUsbAddress()
        {
            // Any address other than the configured USB address clears the USB choice; setting the
            // USB address turns it back on.
            m_form.SetIpAddress("127.0.13.9");
            Assert.False(m_form.USBChecked);
            m_form.SetIpAddress(DeviceFixture.IP);
            Assert.True(m_form.USBChecked);
        }

        [Fact]
        public void CustomAddress_ThreeNumbers_IsRefused()
        {
            WriteKey(200);
            // With USB off, the typed address is used, and three dotted numbers make UploadKey
            // throw.
            m_form.USBChecked = false;
            m_form.SetIpAddress("127.0.13");
            Exception e = Assert.Throws<Exception>(() => m_form.UploadKey(true));
            Assert.Equal("No 4 numbers in IP address.", e.Message);
        }

        [Fact]
        public void UpdateServiceTooOld_NothingIsUploaded()
        {
            m_device.UpdateServerVersion = 815;
            byte[] old = m_device.Key;
            WriteKey(200);
            Exception e = Assert.Throws<Exception>(() => m_form.UploadKey(true));
            Assert.Equal("Update service too old or not ready.", e.Message);
            // Assert.Same shows the device's key array was never replaced, and the firmware
            // process is still present.
            Assert.Same(old, m_device.Key);
            Assert.True(m_device.Processes.ContainsKey("garralia270app"));
        }

        [Fact]
        public void KeyFileTooSmall_IsRefusedBeforeTheFirmwareStops()
        {
            byte[] old = m_device.Key;
            WriteKey(119);
            // A too-small key is reported through the status label instead of an exception. The
            // unchanged key and process id 812 show the firmware was never stopped.
            m_form.UploadKey(true);
            Assert.Equal("Error uploading key", Status());
            Assert.Same(old, m_device.Key);
            Assert.Equal(812, m_device.Processes["garralia270app"]);
        }
    }
}
