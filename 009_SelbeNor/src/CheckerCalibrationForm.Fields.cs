/*
 * Holds the state that the parts of the checker calibration form share: device handles and the
 * chosen COM ports, the Extranet session and its answers, parallel measurement arrays for the
 * report, worker threads, progress flags, settings inputs and status images. One part usually
 * writes these fields and another reads them, often from a different thread, so the flags are how
 * one step learns where another has got to. Two properties do not store anything: each read or
 * write goes through the SafeThread helpers to the report folder box or the printer box. The last
 * properties give existing members a second name, so either name reaches the same state.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA270Updater.GARRALIAChecker;
using SDT.SharedClasses;
using SinuTestCommunication;
using WordGenerator.Generators;

namespace SelbeNor
{
    /// <summary>The state the form's parts share: devices, Extranet data, threads, flags and images.</summary>
    public partial class CheckerCalibrationForm
    {
        private IContainer components = null;
        private BackgroundWorker backgroundWorker = new BackgroundWorker();

        // Title of the window
        private readonly string APPNAME = Properties.SelbeNor.Default.APPNAME;

        // Windows device event: a device has been plugged in
        private const int DBT_DEVICEARRIVAL = 0x8000;

        // Devices
        private CheckerUpdater updater;
        private CheckerDevice m_Checker;
        private SinuTestCommunicationClass m_sinutest;
        private SDTDeviceInfo m_deviceInfo;
        private GARRALIA.SharedClasses.MeasuringDevice m_MultimeterDevice;
        private GARRALIA.SharedClasses.MeasuringDevice m_SinutestDevice;
        private string portComCheckerSelected;
        private string portComSinuTestSelected;
        /// <summary>
        /// -1 is the value a ComboBox SelectedIndex reports when nothing is selected, so both
        /// indexes start as "no port chosen".
        /// </summary>
        private int selectedIndexChecker = -1;
        private int selectedIndexSinutest = -1;
        /// <summary>
        /// Starts on ChSinusIn; whatever code reads it uses this channel until something assigns
        /// another one.
        /// </summary>
        private SinuTestCommunicationClass.Channel chanel = SinuTestCommunicationClass.Channel.ChSinusIn;
        private string ID128;
        private string _pcbSerialId;
        private int m_appVersionToolManagement;
        private bool m_forceUpdate;

        // Extranet
        private WebserviceInterface.ExtranetProxy m_Extranet;
        private GARRALIA.SharedClasses.ExtranetContact m_LoggedOnContact;
        private SDTDeviceInfo m_devInfoExtranet;
        private SDT.SharedClasses.ExtranetResponse m_deviceInfoExtranetResponse;
        private SinuTestDeviceInfo m_sinuTestInfoExtranet;
        private GARRALIA.SharedClasses.CalibrationSession m_CalibrationSession;
        private bool userIsGarraliaAdmin;

        // Calibration and report
        private ReportGenerator m_reportGenerator;
        /// <summary>
        /// The three arrays are parallel and share one index per measuring point, each holding 13
        /// slots, so any code that fills or reads them must stay within indices 0 to 12.
        /// </summary>
        private double[] inputSignal = new double[13];
        private double[] before = new double[13];
        private double[] after = new double[13];
        /// <summary>
        /// Nothing in this file changes it, so CalibrationMonthsValid below reads 12 until some
        /// other code assigns it.
        /// </summary>
        private int calibMonthValue = 12;
        private bool cbDocOpenChecked;
        private bool cbDocPrintChecked;
        /// <summary>
        /// This stores nothing: every read fetches the current text of comboBoxPrinter through
        /// SafeThread.
        /// </summary>
        private string comboPrinterText { get { return SharedFormsClasses.Controls.SafeThread.GetText(comboBoxPrinter); } }
        // the report folder is the one the "Save report in" box shows: the settings load it there and
        // save it from there, browsing sets it, and the operator may type it
        private string ReportDir { get { return SharedFormsClasses.Controls.SafeThread.GetText(txtReportDir); } set { SharedFormsClasses.Controls.SafeThread.SetText(txtReportDir, value); } }
        private FolderBrowserDialog m_reportDirDialog;

        // Threads
        private List<Thread> listThreads;
        /// <summary>
        /// Each of these threads is kept in its own field, apart from listThreads, so a part can
        /// test or join one particular job.
        /// </summary>
        private Thread connectionThread;
        private Thread saveProcessThread;
        private Thread updateThread;
        private Thread updateFirmware;
        private Thread calibrationThread;

        // State flags
        private bool formIsClosed;
        private bool waitCursor;
        private bool m_deviceChecker;
        private bool m_deviceSinutest;
        private bool m_pcbRegistered;
        private bool m_deviceRegistered;
        private bool m_sinutestReady;
        private bool sinutestGARRALIADeviceConnected;
        private bool sinutestIsDisconnect;
        private bool waitConnection;
        private bool waitScan;
        private bool waitUpdateDevice;
        private bool waitReadCheckerInfo;
        private bool calibratingProgress;
        private bool checkerOnConnection;
        private bool sinutestOnConnection;
        private bool buttonCalibKeyClicked;
        private bool fromWriteDevice;

        // Inputs kept from the settings until the device is known
        private long m_tmpInputEqNo;
        /// <summary>
        /// These values come from the settings and wait here until a device is connected, because
        /// the boxes they end up in belong to that device.
        /// </summary>
        private int m_tmpInputPcbNo;
        private int m_tmpInputBatchNo;
        private int m_tmpInputBatchYear;
        private int m_tmpInputBatchMonth;
        private int m_tmpInputGARRALIAOrderNo;
        private int m_tmpInputAssignCompanyId;
        private string m_tmpInputPOno;
        private string m_tmpInputDeviceComment;
        private string m_tmpPcbComment;
        private bool m_tmpCbDemo;

        // Status images
        private Image checkImage;
        private Image errorImage;
        private Image checkStatusImage;
        private Image uncheckStatusImage;
        private Image questionStatusImage;
        private Image loadingStatusImage;

        // Names the parts use for the same member
        private MaskedTextBox tbSDTOrderNo { get { return tbGARRALIAOrderNo; } }
        /// <summary>
        /// Reading and writing both go to sinutestGARRALIADeviceConnected, so the SDT name and the
        /// GARRALIA name can never disagree.
        /// </summary>
        private bool sinutestSDTDeviceConnected { get { return sinutestGARRALIADeviceConnected; } set { sinutestGARRALIADeviceConnected = value; } }
        /// <summary>
        /// Read-only, so a part can show m_reportDirDialog but cannot replace it through this name.
        /// </summary>
        private FolderBrowserDialog ReportDirDialog { get { return m_reportDirDialog; } }
        /// <summary>
        /// This is the same number as calibMonthValue, under the name the report code uses.
        /// </summary>
        private int CalibrationMonthsValid { get { return calibMonthValue; } }
    }
}
