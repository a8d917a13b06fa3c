using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses.Enums;
using SharedFormsClasses.Controls;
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
            LoadUserSettings();
            ResetControls(false);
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
        }

        /// <summary>True when the equipment number carries the prefix of the sensor type (its first three digits).</summary>
        private bool IsSensorPrefixCorrect(long equipmentNr, SensorType sensorType)
        {
            return DetermineSensorType(equipmentNr.ToString()) == sensorType.ToString();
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
