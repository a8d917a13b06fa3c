using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GARRALIA.SharedClasses;
using GARRALIA270Stub;
using DeviceHelper = MisaRel.Communication.GARRALIA270.ObmeRex;
using MisaRel.Forms;
using WebserviceInterface;
using Xunit;

namespace MisaRel.Tests
{
    /// <summary>
    /// Setting up the PCB and the device on the Extranet, the SinuTest cable check and the
    /// calibration's device address, through the part's classes as the form joins them (the
    /// form's own handlers end in message boxes); the calibration through the form's buttons.
    /// </summary>
    [Collection("bench")]
    public class SetupCalibrationTests
    {
        private const string IP = BenchFixture.IP;
        private readonly GARRALIA270Device m_device;

        public SetupCalibrationTests(BenchFixture f) { m_device = f.Device; }

        private static ExtranetProxy Extranet() { return new ExtranetProxy("operator", "operator123", "ObmeRex"); }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        private DeviceHelper Connected()
        {
            m_device.StoreFactoryDeviceInfo();
            DeviceHelper device = new DeviceHelper(IP);
            GARRALIADeviceInfo info = null;
            device.SetupGARRALIA270Connection(ref info, false);
            return device;
        }

        [Fact]
        public void SavePcb_RegistersThePcbAndWritesItIntoTheDevice()
        {
            Connected();
            // as SavePcbOnExtranetThread: the PCB on the Extranet, then its numbers into the device
            SDT.SharedClasses.Pcb pcb = new SDT.SharedClasses.Pcb { m_pcbNr = 271007, m_batchNr = 12, m_batchMonth = 6, m_batchYear = 26, m_issue = 3, m_pcbSerialId = "PCB-SAVE-7", m_pcbType = SDT.SharedClasses.Enums.PcbType.GARRALIA271_PCB };
            Assert.Equal(WebserviceInterface.Helpers.Result.ResultStatus.OK, Extranet().CreatePcb(pcb).status);
            Assert.True(Extranet().getPCBIDFromExtranet("PCB-SAVE-7") > 0);

            SDT.SharedClasses.SDTDeviceInfo info = new SDT.SharedClasses.SDTDeviceInfo { p_PcbSerialId = "PCB-SAVE-7", p_PcbNr = pcb.m_pcbNr, p_BatchNr = pcb.m_batchNr, p_PcbIssue = pcb.m_issue };
            new CyriRia.SDT270SocketControl.ObmeRexCommunication.SDT270Communication(IP).WriteDeviceInfo(info);
            GARRALIADeviceInfo read = new DeviceHelper(IP).ReadDeviceInfo();
            Assert.Equal(271007, read.p_PcbNr);
            Assert.Equal(12, read.p_BatchNr);
        }

        [Fact]
        public void InitSaveDevice_CreatesTheDeviceAndTheDeviceTakesItsNumber()
        {
            Connected();
            // as SaveDeviceOnExtranet, then WriteEqInfoOnDeviceThread
            SDT.SharedClasses.SDTDeviceInfo info = new SDT.SharedClasses.SDTDeviceInfo { p_EquipmentNr = 270765432, p_PcbSerialId = "PCB-DEV-1", p_ExtranetAssignedCompanyId = 2, p_PoNo = "PO-9" };
            SDT.SharedClasses.ExtranetResponse r = Extranet().CreateDevice(info, SDT.SharedClasses.Enums.DeviceType.SDT2xxUsb);
            Assert.Equal(SDT.SharedClasses.ExtranetResponse.Status.success, r.status);
            XmlNode device = r.xmlDocs.Last().SelectSingleNode("/response/output/data/device");
            Assert.True(Convert.ToInt32(device.Attributes.GetNamedItem("id").Value) > 0);

            new CyriRia.SDT270SocketControl.ObmeRexCommunication.SDT270Communication(IP).WriteDeviceInfo(info);
            Assert.Equal(270765432, new DeviceHelper(IP).ReadDeviceInfo().p_EquipmentNr);
        }

        [Fact]
        public void InitSave_NewKeyUploadedSilentlyNumbersTheDevice()
        {
            Connected();
            Assert.Equal(SDT.SharedClasses.ExtranetResponse.Status.success, Extranet().CreateDevice(new SDT.SharedClasses.SDTDeviceInfo { p_EquipmentNr = 270765433, p_PcbSerialId = "PCB-KEY-1" }, SDT.SharedClasses.Enums.DeviceType.SDT2xxUsb).status);
            using (ObmeRexForm form = new ObmeRexForm(Extranet()))
            {
                BindingFlags nf = BindingFlags.Instance | BindingFlags.NonPublic;
                typeof(ObmeRexForm).GetField("m_sdt270_ipaddress", nf).SetValue(form, IP);
                typeof(ObmeRexForm).GetField("m_sdt270devInfo", nf).SetValue(form, new SDT.SharedClasses.SDTDeviceInfo());
                // as InitSaveDeviceThread: the Extranet's key, uploaded through 013's form in silent mode
                typeof(ObmeRexForm).GetMethod("GetAndStoreNewKey", nf).Invoke(form, new object[] { 270765433L, 271008 });
                Assert.Contains("New key uploaded to device.", Field<RichTextBox>(form, "txtLogBox").Text);
            }
            Assert.Contains("for 270765433 pcb 271008", System.Text.Encoding.ASCII.GetString(m_device.Key));
            Assert.Equal(270765433, new DeviceHelper(IP).ReadDeviceInfo().p_EquipmentNr);
        }

        [Fact]
        public void InitSave_KeyTheExtranetRefuses_FailsTheInit()
        {
            using (ObmeRexForm form = new ObmeRexForm(Extranet()))
            {
                BindingFlags nf = BindingFlags.Instance | BindingFlags.NonPublic;
                typeof(ObmeRexForm).GetField("m_sdt270devInfo", nf).SetValue(form, new SDT.SharedClasses.SDTDeviceInfo());
                // a device the Extranet does not know gets no key: the init stops there
                Assert.Throws<TargetInvocationException>(() => typeof(ObmeRexForm).GetMethod("GetAndStoreNewKey", nf).Invoke(form, new object[] { 270765439L, 271012 }));
                Assert.Contains("Unrestricted key was not generated (error=", Field<RichTextBox>(form, "txtLogBox").Text);
            }
        }

        [Fact]
        public void PcbNumberPrefix_SelectsThePcbTypeTheSaveNeeds()
        {
            using (ObmeRexForm form = new ObmeRexForm(Extranet()))
            {
                MaskedTextBox pcbNr = Field<MaskedTextBox>(form, "tbPcbNr");
                ComboBox type = Field<ComboBox>(form, "comboBoxPcbType");
                MethodInfo determine = typeof(ObmeRexForm).GetMethod("DeterminePcbType", BindingFlags.Instance | BindingFlags.NonPublic);
                pcbNr.Text = "271001";
                determine.Invoke(form, new object[] { pcbNr.Text });
                Assert.Equal(GARRALIA.SharedClasses.Enums.PcbType.GARRALIA271_PCB, type.SelectedItem);
                // an unknown prefix selects the empty entry: the save then asks for the prefix
                pcbNr.Text = "999001";
                determine.Invoke(form, new object[] { pcbNr.Text });
                Assert.Equal(string.Empty, type.Text);
            }
        }

        [Fact]
        public void CableCheck_DeviceSeesTheSinuTestResistorOnlyWhereItIsSwitchedIn()
        {
            string cable = Path.Combine(Path.GetTempPath(), "cable-006-tests");
            // the SinuTest routes its output to the red lemo (connector 3) over the 1k2 resistor
            SinuTestStandIn.SinuTestBoard board = new SinuTestStandIn.SinuTestBoard { CableFile = cable, Switch = 0x11, Processing = 0x80 };
            board.PublishCable();
            m_device.CableFile = cable;
            try
            {
                DeviceHelper device = Connected();
                float red = 0, black = 0;
                device.ReadGARRALIA270Resistor(3, false, ref red);
                device.ReadGARRALIA270Resistor(2, false, ref black);
                // CheckIfSinuTestConnected accepts 800..1200 on the cable kit
                Assert.InRange(red, 800f, 1200f);
                Assert.False(black >= 800f && black <= 1200f);
                // a sensor other than 2 or 3 is refused before the device is read
                Assert.Throws<Exception>(() => device.ReadGARRALIA270Resistor(4, false, ref red));
            }
            finally { m_device.CableFile = null; File.Delete(cable); }
        }

        [Fact]
        public void CableCheck_DeviceThatDoesNotAnswer_IsNotTakenAsConnected()
        {
            SinuTestStandIn.SinuTestBoard board = new SinuTestStandIn.SinuTestBoard();
            using (SinuTestStandIn.SerialKit kit = new SinuTestStandIn.SerialKit(64))
            using (new SinuTestStandIn.SinuTestServer(kit.DevicePort, board).Start())
            {
                // the SinuTest answers, the device (no stand-in on this address) does not
                DeviceHelper device = new DeviceHelper(kit.ProgramPort, "127.0.6.9");
                Assert.True(device.OpenSinuTestConnection(false));
                Assert.Throws<Exception>(() => device.CheckIfSinuTestConnected(2, false));
                device.CloseSinuTestConnection();
            }
        }

        /// <summary>Clicks a button of the form and waits for the thread it starts, answering its message boxes Yes.</summary>
        private static void Click(ObmeRexForm form, string handler, string button, string thread)
        {
            typeof(ObmeRexForm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { Field<Button>(form, button), EventArgs.Empty });
            System.Threading.Thread t = Field<System.Threading.Thread>(form, thread);
            for (int i = 0; i < 3600 && t.IsAlive; i++)
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox") && f.IsHandleCreated).ToList())
                    box.BeginInvoke(new MethodInvoker(() => box.DialogResult = DialogResult.Yes));
                Application.DoEvents(); System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void CalibrateFuncTest_DeviceWhoseVirtualGroundIsOff_GetsItsVgndCalibrated()
        {
            Assert.Equal(SDT.SharedClasses.ExtranetResponse.Status.success, Extranet().CreateDevice(new SDT.SharedClasses.SDTDeviceInfo { p_EquipmentNr = 270765434, p_PcbSerialId = "PCB-VGND-1" }, SDT.SharedClasses.Enums.DeviceType.SDT2xxUsb).status);
            m_device.StoreDeviceInfo(new GARRALIADeviceInfo { p_EquipmentNr = 270765434, p_PcbSerialId = "PCB-VGND-1", p_PcbNr = 271009 });
            CyriRia.GARRALIA270SocketControl.ObmeRexCommunication.GARRALIA270Communication pots = new CyriRia.GARRALIA270SocketControl.ObmeRexCommunication.GARRALIA270Communication(IP);
            int pot1 = m_device.Pot1, pot2 = m_device.Pot2;
            // pot2 at 0, as the device comes from production: 600 steps off its balance, 600 µV, 55.6 dBµV
            pots.PotmeterSetup(pot1, 0);
            string cable = Path.Combine(Path.GetTempPath(), "cable-006-calibrate");
            // the SinuTest as start-006.sh runs it: registered on the Extranet, wired to the device
            SinuTestStandIn.SinuTestBoard board = new SinuTestStandIn.SinuTestBoard { SerialId = 560001234, CableFile = cable, Device2Power = true, Device3Power = true };
            using (SinuTestStandIn.SerialKit kit = new SinuTestStandIn.SerialKit(63))
            using (new SinuTestStandIn.SinuTestServer(kit.DevicePort, board).Start())
            using (ObmeRexForm form = new ObmeRexForm(Extranet(), "operator123"))
            {
                board.PublishCable();
                m_device.CableFile = cable;
                try
                {
                    Field<TextBox>(form, "txt_IPAddress").Text = IP;
                    // the steps without the device update (the update tests leave a package on a server that is gone)
                    Field<AdvancedActionForm>(form, "advActForm").chkBoxStepsDynamicUpdate.Checked = false;
                    Click(form, "btnConnect_Click", "btnConnect", "connectThread");
                    Click(form, "btnInitCalibration_Click", "btnCalibration", "calibThread");
                    string log = Field<RichTextBox>(form, "txtLogBox").Text;
                    Assert.Contains("Will run VGND calibration (init VGND not OK).", log);
                    // its amplifiers are conform: the virtual ground alone does not call for their calibration
                    Assert.Contains("Will not run AMP calibration (device conform).", log);
                    Assert.True(20 * Math.Log10(Math.Abs(m_device.Pot2 - m_device.BalancedPot2)) <= ObmeRex.Business.ObmeRex.MAXVGND);
                }
                finally { m_device.CableFile = null; File.Delete(cable); pots.PotmeterSetup(pot1, pot2); }
            }
        }

        [Fact]
        public void Calibration_TalksToTheDeviceAddressTheFormGives()
        {
            // 011's workflow once talked to the fixed USB address whatever the form gave it
            ObmeRex.Business.ObmeRex calibration = new ObmeRex.Business.ObmeRex("/dev/ttyUSB69", IP, new GARRALIADeviceInfo(), true, false);
            Assert.Equal(IP, calibration.m_GARRALIA270ipaddr);
        }
    }
}
