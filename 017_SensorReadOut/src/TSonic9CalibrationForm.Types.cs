/*
 * Declares nested types for the calibration form: a set of color states, the test and action
 * steps, and a NativeMessage struct whose fields follow, in the same order, those of the Win32 MSG
 * structure.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using SharedClasses;
using SharedClasses.Net;
using SharedFormsClasses.CalibratioForms;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Devices;
using WebserviceInterface.ModelControllers;

namespace SensorReadout
{
    public partial class TSonic9CalibrationForm : Form
    {
        enum ColorState
        {
            Normal,
            Success,
            Testing,
            Control,
            Transparent
        }
        enum Test
        {
            actiOnTestCloseLed,
            actiOnTestCloseDisplay,
            actiOnTestCloseButton,
            actiOnTestCloseBuzzer,
            actionCalibration,
            actionVerification
        }
        public struct NativeMessage
        {
            public IntPtr handle;
            public uint msg;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public System.Drawing.Point p;
        }
    }
}
