using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA270Stub;
using MisaRel.Forms;
using WebserviceInterface;
using Xunit;

namespace MisaRel.Tests
{
    /// <summary>The calibration's key upload while the window writes and scrolls its log.</summary>
    [Collection("bench")]
    public class KeyUploadDuringCalibrationTests
    {
        private readonly GARRALIA270Device m_device;

        public KeyUploadDuringCalibrationTests(BenchFixture f) { m_device = f.Device; }

        [Fact]
        public void CalibrationKeyUpload_WhileTheLogScrolls_LeavesTheWindowAnswering()
        {
            m_device.StoreFactoryDeviceInfo();
            new ExtranetProxy("operator", "operator123", "ObmeRex").CreateDevice(new SDT.SharedClasses.SDTDeviceInfo { p_EquipmentNr = 270765435, p_PcbSerialId = "PCB-KEY-2" }, SDT.SharedClasses.Enums.DeviceType.SDT2xxUsb);
            int runs = 0;
            Exception error = null;
            string log = null;
            // the window on a thread of its own, so that a frozen one fails the test instead of hanging it
            Thread ui = new Thread(() =>
            {
                BindingFlags nf = BindingFlags.Instance | BindingFlags.NonPublic;
                ObmeRexForm form = new ObmeRexForm(new ExtranetProxy("operator", "operator123", "ObmeRex"));
                typeof(ObmeRexForm).GetField("m_sdt270_ipaddress", nf).SetValue(form, BenchFixture.IP);
                typeof(ObmeRexForm).GetField("m_sdt270devInfo", nf).SetValue(form, new SDT.SharedClasses.SDTDeviceInfo());
                RichTextBox box = (RichTextBox)typeof(ObmeRexForm).GetField("txtLogBox", nf).GetValue(form);
                form.Show();
                // as InitSaveDeviceThread on the calibration thread: the new key, uploaded again and again
                Thread calib = SharedMethods.StartThread(() =>
                {
                    try { for (; runs < 100; runs++) typeof(ObmeRexForm).GetMethod("GetAndStoreNewKey", nf).Invoke(form, new object[] { 270765435L, 271011 }); }
                    catch (Exception e) { error = e; }
                }, true, "calibrationThread");
                // meanwhile the window writes its log and scrolls it, as the measurements do
                while (calib.IsAlive)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(box, "Measured value", Color.Black);
                    Application.DoEvents();
                }
                log = box.Text;
                form.Dispose();
            }) { IsBackground = true };
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromSeconds(30)), "the window froze at key upload " + (runs + 1));
            Assert.Null(error);
            Assert.Contains("New key uploaded to device.", log);
            Assert.Contains("Key upgrade reply: ", SingletonLogger.Logger.Log.Instance.p_Text);
            Assert.Contains("for 270765435 pcb 271011", System.Text.Encoding.ASCII.GetString(m_device.Key));
        }
    }
}
