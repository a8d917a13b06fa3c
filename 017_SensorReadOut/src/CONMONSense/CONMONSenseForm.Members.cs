using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SharedFormsClasses.Controls;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;
using WebserviceInterface;

namespace SensorReadout.CONMONSense
{
    /// <summary>
    /// What the rest of the class calls and no file held: the constructor, the members the main
    /// window uses, the enabling of the panels and buttons, and the plain SafeThread helpers
    /// called by their simple names (using static does not bring extension methods in as such).
    /// </summary>
    public partial class CONMONSenseForm
    {
        /// <summary>Answer of CONMONSense.OpenPort.</summary>
        private enum ERROR_CODE { NO_ERROR = 0, PORT_ERROR = -1 }

        /// <summary>Measuring mode of the sensor (register 0x62).</summary>
        private enum MODE { ULTRASOUND = 0, VIBRATION = 1 }

        public CONMONSenseForm(ExtranetProxy extranet)
        {
            InitializeComponent();
            m_extranet = extranet;
            m_conmonsense = new CONMONSense();
            measuringDeviceType = Properties.SensorReadOut.Default.CONMONSense_MEASURING_DEVICE_TYPE;

            // The signed-in contact decides the rights: saving/writing (system manager) and the
            // editable registration fields (GARRALIA admin).
            m_LoggedOnContact = LookupContactInfo();
            userIsGARRALIAAdmin = m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.GARRALIAAdministrator;

            // The lists are filled before LoadUserSettings selects the saved instruments and printer in them.
            InitMultimerList();
            InitMeasuringDeviceList();
            InitPrinterList();
            LoadUserSettings();
            ResetControls(false);
        }

        /// <summary>The signed-in Extranet contact, or null when the Extranet does not know it.</summary>
        private ExtranetContact LookupContactInfo()
        {
            ExtranetResponse response = m_extranet.LookupContact(true);
            if (response.status != ExtranetResponse.Status.OK)
            {
                TextBoxLogger.AppendText(richTextBoxLog, false, "Could not find contact info on GARRALIA Extranet. Message: " + response.message + ".", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                return null;
            }
            ExtranetContact contact = (ExtranetContact)response.objects.FirstOrDefault();
            TextBoxLogger.AppendText(richTextBoxLog, false, "Welcome, " + contact.FullName, TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
            return contact;
        }

        /// <summary>Threads of the form still running (the main window waits for them).</summary>
        public List<Thread> ListThreads
        {
            get { return listThreads; }
        }

        private void EnableButtons(bool enable)
        {
            foreach (Button b in new[] { buttonScan, buttonConnect, buttonDisconnect, btnSaveSensorInfo, btnRefreshSensorInfo, btnRefreshAssignmentInfo, btnReportPathBrowse, btnGenerateReport, buttonEquipmentNoMinus, buttonEquipmentNoPlus })
                SafeThread.SetEnability(b, enable);
        }

        private void EnablePanels(bool enable)
        {
            foreach (Control c in new Control[] { ultraGroupBoxSensorInfo, ultraGroupBoxExtranetSensorInfo, ultraGroupBoxAssignedTo, gbReportOptions, gbVerification })
                SafeThread.SetEnability(c, enable);
        }

        /// <summary>Shows in the top panel whether a sensor is connected, and on which port.</summary>
        private void ResetConnectionStatus(bool sensorConnected)
        {
            SafeThread.SetImage(pbSensorConnectedStatus, sensorConnected ? Properties.Resources.status_checked : Properties.Resources.status_unchecked);
            SafeThread.SetText(labelSensorConnectedStatus, sensorConnected ? "Sensor connected" : "No sensor connected");
            SafeThread.SetText(labelSensorComPort, sensorConnected ? currentComPort : string.Empty);
            // A sensor can always be searched for again (also after a disconnect).
            SafeThread.SetEnability(buttonConnect, true);
            SafeThread.SetEnability(buttonScan, true);
        }

        /// <summary>
        /// True when the equipment number carries the prefix of the sensor type (its first three
        /// digits); SensorPlasma stands for the whole CONMONSense family: any of its prefixes.
        /// </summary>
        private bool IsSensorPrefixCorrect(long equipmentNr, SensorType sensorType)
        {
            SensorType prefixType = DetermineSensorTypeId(equipmentNr.ToString());
            return sensorType == SensorType.SensorPlasma ? prefixType != SensorType.NULL : prefixType == sensorType;
        }

        private static void SetText(Control c, string text) { SafeThread.SetText(c, text); }
        private static string GetText(Control c) { return SafeThread.GetText(c); }
        private static void SetVisibility(Control c, bool visible) { SafeThread.SetVisibility(c, visible); }
        private static void SetForeColor(Control c, Color color) { SafeThread.SetForeColor(c, color); }
        private static void SetHeight(Control c, int height) { SafeThread.SetHeight(c, height); }
        private static void SetScrollBars(TextBox c, ScrollBars scrollBars) { SafeThread.SetScrollBars(c, scrollBars); }
        private static void SetBorderStyle(TextBox c, BorderStyle style) { SafeThread.SetBorderStyle(c, style); }
        private static void SetCheckedValue(CheckBox c, bool value) { SafeThread.SetCheckedValue(c, value); }

        [DllImport("user32.dll")]
        private static extern bool PeekMessage(out NativeMessage message, IntPtr handle, uint filterMin, uint filterMax, uint flags);

        /// <summary>
        /// Drops the mouse clicks queued while the form was busy (Windows message queue; there is
        /// no such queue under Mono, where nothing is dropped).
        /// </summary>
        private void FlushMouseMessages()
        {
            const uint WM_MOUSEFIRST = 0x0200, WM_MOUSELAST = 0x020D, PM_REMOVE = 0x0001;
            try
            {
                NativeMessage msg;
                while (PeekMessage(out msg, IntPtr.Zero, WM_MOUSEFIRST, WM_MOUSELAST, PM_REMOVE)) { }
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }
    }
}
