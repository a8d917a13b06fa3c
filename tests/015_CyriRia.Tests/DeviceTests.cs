using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CyriRia.GARRALIA270SocketControl.Entity;
using CyriRia.GARRALIA270SocketControl.GARRALIA270UpdateCommunication;
using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;
using GARRALIA270Stub;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CyriRia.Tests
{
    /// <summary>
    /// One GARRALIA270 stand-in on 127.0.15.1 for all tests.
    /// </summary>
    public class DeviceFixture : IDisposable
    {
        public const string IP = "127.0.15.1";
        public GARRALIA270Device Device = new GARRALIA270Device(IP);
        /// <summary>
        /// Properties.Settings is internal to CyriRia, so the setting is reached by reflection
        /// through an assembly-qualified type name. The address is written before the device
        /// starts, and Validate's MainForm later reads it in USB mode.
        /// </summary>
        public DeviceFixture()
        {
            // The device address setting (USB network) points at the stand-in.
            ((System.Configuration.SettingsBase)Type.GetType("CyriRia.Properties.Settings, CyriRia")
                .GetProperty("Default").GetValue(null))["DeviceAddress"] = IP;
            Device.Start();
        }
        /// <summary>
        /// xUnit calls this once, after the last test of the collection has run.
        /// </summary>
        public void Dispose() { Device.Dispose(); }
    }

    /// <summary>
    /// This name binds both test classes to the single shared DeviceFixture.
    /// </summary>
    [CollectionDefinition("device")]
    public class DeviceCollection : ICollectionFixture<DeviceFixture> { }

    /// <summary>
    /// Each MainForm job, through the classes the form joins, against the stand-in.
    /// </summary>
    [Collection("device")]
    public class JobTests
    {
        private readonly GARRALIA270Device m_device;
        private const string IP = DeviceFixture.IP;

        public JobTests(DeviceFixture f) { m_device = f.Device; }

        /// <summary>
        /// Switches the device into analog mode before sending the sensor setup. The fixed 38400
        /// and 65535 arguments and the LP_2k3Hz filter go with it, and 65535 comes back as the
        /// device's Subsamples. UpdateAmplificationLevel depends on this setup having been sent
        /// first.
        /// </summary>
        private GARRALIA270Communication SetUp(int sensor, int amp)
        {
            GARRALIA270Communication comm = new GARRALIA270Communication(IP);
            comm.StartAnalogModeDevice();
            comm.SetupDevice(sensor, 38400, amp, 65535, GARRALIA270Communication.Filter.LP_2k3HzFilter);
            return comm;
        }

        [Fact]
        public void SyncDateTime_SetsDeviceClock()
        {
            // The device clock keeps running after it is set, so the check accepts up to five
            // seconds past the sent time instead of exact equality.
            DateTime t = new DateTime(2031, 5, 6, 7, 8, 9);
            new GARRALIA270UpdateController(IP, false).SetTimeDate(t);
            Assert.InRange((m_device.Clock - t).TotalSeconds, 0, 5);
        }

        [Fact]
        public void UploadKey_StoresKeyInDevice()
        {
            // Builds 150 bytes of i*7 wrapped to a byte, for example 37*7=259 becomes 3, so a
            // truncated or reordered upload fails the comparison. RuleTests shows that a 60-byte
            // key is refused.
            byte[] key = Enumerable.Range(0, 150).Select(i => (byte)(i * 7)).ToArray();
            new GARRALIA270UpdateController(IP, false).UploadKey(key);
            Assert.Equal(key, m_device.Key);
        }

        [Fact]
        public void ReadCommAppVersion_ReturnsUpdateServiceVersion()
        {
            int version = 0;
            // The result comes back through a ref parameter that starts at 0.
            new GARRALIA270UpdateController(IP, false).GetVersion(ref version);
            Assert.Equal(m_device.UpdateServerVersion, version);
        }

        [Fact]
        public void AnalogSetup_ConfiguresSensorGainFilterAndRms()
        {
            SetUp(3, 40);
            Assert.True(m_device.AnalogMode);
            // Sensor number 3 is expected to reach the device as multiplexer value 2, so sensor
            // numbers and Mux values are not the same.
            Assert.Equal(2, m_device.Mux);
            Assert.Equal(40, m_device.Gain);
            Assert.Equal((int)GARRALIA270Communication.Filter.LP_2k3HzFilter, m_device.Filter);
            Assert.Equal(65535, m_device.Subsamples);
        }

        [Fact]
        public void MeasurementThread_ReportsDeviceRms()
        {
            GARRALIA270Communication comm = SetUp(1, 20);
            // Pot2 is set to the device's BalancedPot2 value before measuring. Both measurement
            // tests rely on it for the RMS they expect.
            comm.PotmeterSetup(0, m_device.BalancedPot2);
            RMSResult result = null;
            ManualResetEvent got = new ManualResetEvent(false);
            // The delegate runs on the measurement thread. The event hands the result to the test
            // thread, and WaitOne caps the wait at five seconds.
            comm.p_DelegateMeasurementUpdateStatus += o => { result = (RMSResult)o; got.Set(); };
            comm.StartMeasurementThread();
            Assert.True(got.WaitOne(5000));
            comm.StopMeasurementThread();
            // At amplification 20 the raw 0.01 RMS must read as 60 dB through ReadRmsdB. This is
            // the same 60 that RMSRead returns in the restart test.
            Assert.Equal(0.01f, result.p_Rms, 4);
            Assert.Equal(60f, result.ReadRmsdB(20), 2);
        }

        [Fact]
        public void MeasurementThread_RestartsAfterStop_RmsReadGivesPolledValue()
        {
            GARRALIA270Communication comm = SetUp(1, 20);
            comm.PotmeterSetup(0, m_device.BalancedPot2);
            // An AutoResetEvent rearms after each wait, so the second WaitOne passes only on an
            // update from the restarted thread.
            AutoResetEvent got = new AutoResetEvent(false);
            comm.p_DelegateMeasurementUpdateStatus += o => got.Set();
            comm.StartMeasurementThread();
            Assert.True(got.WaitOne(5000));
            comm.StopMeasurementThread();
            // Start again, as the form's Start button after Stop.
            comm.StartMeasurementThread();
            // The finally block stops the restarted thread even when an assertion fails, so it
            // stops polling the shared device before later tests run.
            try
            {
                Assert.True(got.WaitOne(5000));
                float rms = 0;
                comm.RMSRead(20, ref rms);
                Assert.Equal(60f, rms, 2);
            }
            finally { comm.StopMeasurementThread(); }
        }

        [Fact]
        public void GainChange_ResendsSetupWithNewGain()
        {
            GARRALIA270Communication comm = SetUp(1, 0);
            // SetUp sent gain 0, so the device reporting 60 shows that the whole setup was sent
            // again.
            comm.UpdateAmplificationLevel(60);
            Assert.Equal(60, m_device.Gain);
        }

        [Fact]
        public void Potentiometers_AreSetTogether()
        {
            SetUp(1, 0).PotmeterSetup(12, 700);
            Assert.Equal(12, m_device.Pot1);
            Assert.Equal(700, m_device.Pot2);
        }

        [Fact]
        public void MlxTemperature_IsRead()
        {
            int rc = -1;
            float temp = 0;
            // rc starts at -1, so reading 0 afterwards shows the call reported success.
            new GARRALIA270Communication(IP).ReadMLXTemperature(ref rc, ref temp);
            Assert.Equal(0, rc);
            Assert.Equal(m_device.ObjectTemperature, temp);
        }

        [Fact]
        public void Laser_SwitchesOnAndOff()
        {
            GARRALIA270Communication comm = new GARRALIA270Communication(IP);
            comm.SetupLaser(true);
            Assert.True(m_device.Laser);
            comm.SetupLaser(false);
            Assert.False(m_device.Laser);
        }

        [Fact]
        public void Rpm_IsDecodedFromPeriodAndCount()
        {
            GARRALIA270Communication comm = new GARRALIA270Communication(IP);
            // The device is given 6000 rpm. With the laser on, ReadRPM asked for 100 must return
            // that count and decode the rate back to 6000.
            m_device.Rpm = 6000;
            comm.SetupLaser(true);
            int count = 0, rpm = 0;
            comm.ReadRPM(100, ref count, ref rpm);
            Assert.Equal(100, count);
            Assert.Equal(6000, rpm);
        }
    }

    /// <summary>
    /// Rules and error paths the jobs rest on.
    /// </summary>
    [Collection("device")]
    public class RuleTests
    {
        private readonly GARRALIA270Device m_device;

        public RuleTests(DeviceFixture f) { m_device = f.Device; }

        [Fact]
        public void GainChange_BeforeSetup_IsRefused()
        {
            // This object never ran SetupDevice, and the exception message is compared exactly.
            Exception e = Assert.Throws<Exception>(() => new GARRALIA270Communication(DeviceFixture.IP).UpdateAmplificationLevel(10));
            Assert.Equal("Sensor setup data structure not set.", e.Message);
        }

        [Fact]
        public void Setup_UnknownSensor_IsRefusedBeforeSending()
        {
            // Gain is sampled first to show that nothing reached the device: sensor 5 is refused
            // before any setup is sent.
            int gain = m_device.Gain;
            Exception e = Assert.Throws<Exception>(() => new GARRALIA270Communication(DeviceFixture.IP)
                .SetupDevice(5, 38400, 90, 65535, GARRALIA270Communication.Filter.NoFilter));
            Assert.Equal("unknown sensor", e.Message);
            Assert.Equal(gain, m_device.Gain);
        }

        [Fact]
        public void UploadKey_SizeRefusedByDevice_Throws()
        {
            // The device refuses the 60-byte key, and its reason reaches the caller inside the
            // exception message.
            Exception e = Assert.Throws<Exception>(() => new GARRALIA270UpdateController(DeviceFixture.IP, false).UploadKey(new byte[60]));
            Assert.Contains("key size", e.Message);
        }

        [Fact]
        public void NoDeviceAtAddress_GetVersionThrows()
        {
            int version = 0;
            // Connecting fails because nothing listens here, and only the start of the message is
            // checked.
            Exception e = Assert.Throws<Exception>(() => new GARRALIA270UpdateController("127.0.15.2", false).GetVersion(ref version));
            Assert.StartsWith("Could not connect to SDT270", e.Message);
        }

        /// <summary>
        /// Creates a real MainForm, sets its private USB radio button and address text box, and
        /// runs its private ValidateIPAddress through reflection. Reflection wraps any exception in
        /// TargetInvocationException, so the inner exception is returned. Otherwise the m_IPaddress
        /// field the method filled in is returned. Callers cast the result to whichever of the two
        /// they expect.
        /// </summary>
        private static object Validate(bool usb, string text)
        {
            using (Form form = (Form)Activator.CreateInstance(typeof(MainForm)))
            {
                BindingFlags bf = BindingFlags.NonPublic | BindingFlags.Instance;
                ((RadioButton)typeof(MainForm).GetField("btn_USB", bf).GetValue(form)).Checked = usb;
                ((TextBox)typeof(MainForm).GetField("txt_IPAddress", bf).GetValue(form)).Text = text;
                try { typeof(MainForm).GetMethod("ValidateIPAddress", bf).Invoke(form, null); }
                catch (TargetInvocationException e) { return e.InnerException; }
                return typeof(MainForm).GetField("m_IPaddress", bf).GetValue(form);
            }
        }

        [Fact]
        public void IpAddress_ThreeNumbers_IsRefused()
        {
            Assert.Equal("No 4 numbers in IP address.", ((Exception)Validate(false, "127.0.15")).Message);
        }

        [Fact]
        public void IpAddress_Usb_UsesTheDeviceAddressSetting()
        {
            Assert.Equal(DeviceFixture.IP, Validate(true, "10.1.2.3"));
        }
    }
}
