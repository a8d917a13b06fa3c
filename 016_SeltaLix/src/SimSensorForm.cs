/*
 * A form that drives a sensor-simulation board over a serial port: it finds and connects the
 * board, loads sensor definitions from an xlsx workbook, and starts or stops emulation of the
 * chosen sensor while showing the board's readings. Connecting runs StartConnectionSimSensorBoard
 * on connectThread. It first reads the workbook into sensorConfig, which fills the sensor combo
 * and the parameter fields. It then probes ports until one answers GetId() with 5. Start, stop and
 * sensor switches run on actionThread and end in StartSensorMeasurement, a polling loop that lasts
 * while btnStartEmulation's Tag is true. Every handler aborts the running worker through
 * AbortAndWaitThread before starting a new one, and the flags simSensorBoardConnected,
 * actionInProgress and signalIsInternal decide which controls EnableDisplay turns on.
 */
using GARRALIA.SharedClasses.Helpers;
using SharedFormsClasses.Controls;
using System;
using System.IO;
using System.Security.Permissions;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;
using SingletonLogger;
using GARRALIA.SharedClasses.Enums;
using SeltaLix.Communication;
using System.Collections.Generic;
using SeltaLix.Entity;
using System.Threading;
using System.Linq;
using ExcelDataReader;
using GARRALIA270Updater.Detection;
using System.Data;

namespace SeltaLix
{
    public partial class SimSensorForm : Form
    {
        /// <summary>
        /// Name of the custom document property compared between the bundled workbook and the one
        /// on disk to decide whether the disk copy gets replaced.
        /// </summary>
        const string FILEATTRKEY_VERSION = "sensorConfigVersion";
        /// <summary>
        /// Used both when Excel interop opens a workbook to read its version and when
        /// ExcelDataReader reads the rows, so both paths must agree on it.
        /// </summary>
        const string EXCEL_DOC_PASSWORD = "<EXCEL_DOC_PASSWORD>";

        // Define sensor list

        const string PARADISH_TAG = "ParaDish2";
        /// <summary>
        /// These tags must match the names in the first column of the config sheet exactly, because
        /// GetSensorIcon switches on that text; AC1_TAG also selects the 50–1000 Hz range, the g
        /// amplitude list and the 500 Hz default.
        /// </summary>
        const string FLEXID2_TAG = "FlexID2";
        const string FLEXID3_TAG = "FlexID3";
        const string RS2NL100_TAG = "RS2NL100";
        const string RS2NL300_TAG = "RS2NL300";
        const string RS2NL500_TAG = "RS2NL500";
        const string RS2NLC_TAG = "RS2NLC";
        const string RS2T_TAG = "RS2T";
        const string RS2TIP65_TAG = "RS2T IP65";
        const string LUBESENSOR_TAG = "LubeSensor";
        const string LUBESENSORIP65_TAG = "LubeSensor IP65";
        const string TTB2_TAG = "TTB2";
        const string TTR2_TAG = "TTR2";
        const string TTB2_011_TAG = "TTB2.011";
        const string TTR2_012_TAG = "TTR2.012";
        const string TESTPROBE_TAG = "TestProbe";
        const string AIRSENSE_TAG = "AirSense";
        const string ULTRASENSE_TAG = "UltraSense";
        const string AC1_TAG = "AC1";
        const string EXTUSAMP_TAG = "ExtUsAmp";
        const string RS2A_TAG = "RS2A";

        /// <summary>
        /// Suffixes appended to a sensor name to build the flat keys of sensorConfig; a row named X
        /// produces X_NAME, X_PREFIX, X_CALIBDATE, X_HARDID, X_RESISTOR and X_CHANNEL.
        /// </summary>
        const string EXCEL_NAME_TAG = "_NAME";
        const string EXCEL_PREFIX_TAG = "_PREFIX";
        const string EXCEL_CALIBDATE_TAG = "_CALIBDATE";
        const string EXCEL_HARDID_TAG = "_HARDID";
        const string EXCEL_RESISTOR_TAG = "_RESISTOR";
        const string EXCEL_CHANNEL_TAG = "_CHANNEL";

        /// <summary>
        /// The serial link to the board; the constructor routes its delegateDisplayMessage to the
        /// log box.
        /// </summary>
        SensorCommunication sensorCommunication;
        /// <summary>
        /// connectThread runs connect, disconnect and port-change work, and actionThread runs
        /// start, stop, switch and the measurement loop; both are aborted through
        /// AbortAndWaitThread before being replaced.
        /// </summary>
        Thread connectThread;
        Thread actionThread;
        /// <summary>
        /// Port of the board that last answered, or null when none did; WndProc compares it with
        /// the live port list to tell whether the board itself was unplugged.
        /// </summary>
        string connectedPortName;
        string publicRootFolder;
        string publicSeltaLixFolder;
        /// <summary>
        /// Built from the selected combo item and sensorConfig by SetAndDisplaySensorParameters,
        /// then sent to the board when emulation starts.
        /// </summary>
        Sensor selectedSensor;
        /// <summary>
        /// Last frequency parsed from tbFrequency; StartSensorMeasurement sends it, and
        /// btnApplyFreq_Click compares against it to skip an unchanged value.
        /// </summary>
        int selectedFrequency;

        /// <summary>
        /// Held true for the whole run of StartConnectionSimSensorBoard, so a second request from
        /// the button or a device arrival does nothing while one is in progress.
        /// </summary>
        bool simSensorBoardOnConnection;
        bool simSensorBoardConnected;
        /// <summary>
        /// While true, EnableDisplay only disables controls and ignores requests to enable them.
        /// </summary>
        bool actionInProgress;
        /// <summary>
        /// True when the generator combo is at index 0; it gates the frequency, signal type and
        /// amplitude controls and is sent to the board as 1, or 2 when false.
        /// </summary>
        bool signalIsInternal;

        /// <summary>
        /// Built by GetDataFromSensorExcelFiles and read by PopulateSensorTypeComboBox and
        /// SetAndDisplaySensorParameters.
        /// </summary>
        Dictionary<string, string> sensorConfig;
        /// <summary>
        /// Set only after the whole sheet was read; until then each connection attempt reads the
        /// files again, and the board is never probed.
        /// </summary>
        bool sensorConfigFileIsOk;

        public SimSensorForm()
        {
            // The sensor type combo stays empty here; it is filled the first time a connection
            // attempt reads the config workbook.
            InitializeComponent();

            this.sensorCommunication = new SensorCommunication();

            this.sensorCommunication.delegateDisplayMessage += DisplayMessageLog;

            // The storage folder is concatenated directly with "SeltaLix\\", so it is expected to
            // end with a separator.
            this.publicRootFolder = General.GetSaveStorageFolder(null);
            this.publicSeltaLixFolder = this.publicRootFolder + "SeltaLix\\";

            Init();
        }

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // On a removal message the connection is dropped only if the port in use has vanished
            // from the list, so unplugging another device leaves it alone.
            if (m.WParam.ToInt32() == 0x8004) // WM_DEVICE_REMOVED
            {
                List<string> ports = SharedMethods.GetPortsName_Sort();
                if (this.connectedPortName != null && !ports.Contains(this.connectedPortName))
                {
                    this.AbortAndWaitThread(ref this.connectThread);
                    this.AbortAndWaitThread(ref this.actionThread);
                    this.DisconnectSimSensorBoard();
                }
            }
            else if (m.WParam.ToInt32() == 0x8000) // WM_DEVICE_ARRIVAL
            {
                List<string> ports = SharedMethods.GetPortsName_Sort();

                // On an arrival, an automatic connection starts only when the form is idle: no
                // port in use, not connected and no connection running. If the port in use has
                // vanished instead, this is handled like a removal.
                if (this.connectedPortName == null && !this.simSensorBoardConnected && !this.simSensorBoardOnConnection)
                {
                    this.AbortAndWaitThread(ref this.connectThread);
                    this.AbortAndWaitThread(ref this.actionThread);
                    this.connectThread = SharedMethods.StartThread(StartConnectionSimSensorBoard, true, "connectThread");
                }
                else if (this.connectedPortName != null && !ports.Contains(this.connectedPortName))
                {
                    this.AbortAndWaitThread(ref this.connectThread);
                    this.AbortAndWaitThread(ref this.actionThread);
                    this.DisconnectSimSensorBoard();
                }
            }

            // Runs for every message, so normal window handling continues after the device checks.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Sets the idle state: ports and signal types listed, generator Internal, first amplitude
        /// selected, Start button tagged as stopped, emulation group disabled.
        /// </summary>
        private void Init()
        {
            this.PopulateSerialPortComboBox();

            this.PopulateSignalTypeComboBox();

            this.simSensorBoardConnected = false;
            this.btnConnect.SetTag(this.simSensorBoardConnected);
            this.btnStartEmulation.SetTag(false);
            this.cbSignalGenerator.SetSelectedIndex(0);
            this.cbAmpSignal.SetSelectedIndex(0);

            // Derived from the index just set to 0, so the form starts with the internal
            // generator.
            this.signalIsInternal = this.cbSignalGenerator.GetSelectedIndex() == 0;

            this.gbSensorSimulation.SetEnability(simSensorBoardConnected);
        }

        #region Private Method

        /// <summary>
        /// Runs on connectThread. It loads the config if needed, tries the port shown in the combo,
        /// then every other detected port, and updates the status controls and log. The display
        /// stays disabled and the wait cursor stays on for the whole attempt.
        /// </summary>
        private void StartConnectionSimSensorBoard()
        {
            if (!this.simSensorBoardOnConnection)
            {
                this.simSensorBoardOnConnection = true;
                this.EnableDisplay(false);

                this.SetCursor(Cursors.WaitCursor);

                // If the workbook cannot be read, the whole connection block is skipped and only
                // the display is re-enabled, so the board is never probed without sensor data.
                if (!this.sensorConfigFileIsOk)
                    this.GetDataFromSensorExcelFiles();

                if (this.sensorConfigFileIsOk)
                {
                    // Remembered so that losing a connection that had worked goes through
                    // DisconnectSimSensorBoard, which closes the port, resets the Start button and
                    // logs the loss.
                    bool wasSimSensorConnected = this.simSensorBoardConnected;

                    this.PopulateSerialPortComboBox();
                    if (this.cbSerialPortTopPanel.Items.Count > 0)
                    {
                        // Connect with previous USB port
                        string selectedPort = InitConnectionWithSelectedPort();

                        // If can't connect to previous USB port try to connect to other USB port connected
                        if (!this.simSensorBoardConnected)
                        {
                            // Fallback scan in list order; the first port that answers wins and
                            // the loop stops, and the port already tried above is skipped.
                            foreach (var port in GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices())
                            {
                                if (port != selectedPort)
                                {
                                    this.sensorCommunication.InitSerialPort(port);

                                    // Gives the newly opened port time to settle before the id
                                    // query.
                                    Thread.Sleep(250);

                                    if (ConnectSimSensorBoard())
                                    {
                                        this.connectedPortName = port;
                                        this.simSensorBoardConnected = true;
                                        break;
                                    }
                                    else
                                        this.simSensorBoardConnected = false;
                                }
                            }
                        }
                    }
                    else
                        this.simSensorBoardConnected = false;
                    
                    if (wasSimSensorConnected && !this.simSensorBoardConnected)
                        this.DisconnectSimSensorBoard();

                    // Clears the port name when nothing answered, which restores the idle state
                    // WndProc needs to auto-connect on the next device arrival.
                    this.connectedPortName = this.simSensorBoardConnected ? this.connectedPortName : null;

                    this.logTextBox.AppendText(this.simSensorBoardConnected ? "SimSensor Board connected" : "SimSensor Board not connected", this.simSensorBoardConnected ? Logger.TextBoxLogger.GetLogColor(LogLevel.INFO) : Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), true, true);

                    this.SetSimSensorBoardStatus();
                }

                this.EnableDisplay(true);

                this.SetCursor(Cursors.Default);

                this.simSensorBoardOnConnection = false;
            }
        }

        /// <summary>
        /// Up to three id queries, with a 250 ms pause after each miss; the board counts as present
        /// when the id equals 5, the same value checked before start and stop. A port that never
        /// answers costs about 750 ms plus the query time.
        /// </summary>
        private bool ConnectSimSensorBoard()
        {
            for (int attempt = 0; attempt < 3; attempt++)
            {
                if (this.sensorCommunication.GetId() == 5)
                    return true;

                Thread.Sleep(250);
            }
            return false;
        }

        /// <summary>
        /// Opens the port shown in the combo, waits 500 ms, probes it and sets the connection
        /// state; it returns the port name so StartConnectionSimSensorBoard can skip it in its
        /// fallback scan.
        /// </summary>
        private string InitConnectionWithSelectedPort()
        {
            string selectedPort = this.cbSerialPortTopPanel.GetSelectedItem().ToString();

            this.sensorCommunication.InitSerialPort(this.cbSerialPortTopPanel.GetSelectedItem().ToString());

            Thread.Sleep(500);

            if (ConnectSimSensorBoard())
            {
                this.connectedPortName = selectedPort;
                this.simSensorBoardConnected = true;
            }
            else
                this.simSensorBoardConnected = false;
            
            this.connectedPortName = this.simSensorBoardConnected ? this.connectedPortName : null;

            return selectedPort;
        }

        /// <summary>
        /// Runs on connectThread after the user picks a port. Unlike StartConnectionSimSensorBoard,
        /// it tries only the chosen port, with no fallback scan and no config reload.
        /// </summary>
        private void PortComChanged()
        {
            this.EnableDisplay(false);
            this.SetCursor(Cursors.WaitCursor);
            bool wasGARRALIADeviceConnected = this.simSensorBoardConnected;

            InitConnectionWithSelectedPort();

            if (wasGARRALIADeviceConnected && !this.simSensorBoardConnected)
                this.DisconnectSimSensorBoard();

            this.SetSimSensorBoardStatus();

            this.EnableDisplay(true);

            this.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// Called from the Connect button, from WndProc and when a start or stop finds the board
        /// silent. Setting the Start button's Tag to false also ends a running measurement loop at
        /// its next check.
        /// </summary>
        private void DisconnectSimSensorBoard()
        {
            this.EnableDisplay(false);

            this.SetCursor(Cursors.WaitCursor);

            this.sensorCommunication.p_SerialComm.Close();
            this.connectedPortName = null;
            this.simSensorBoardConnected = false;

            this.btnStartEmulation.SetTag(false);
            this.btnStartEmulation.SetText("Start");
            this.btnApplyFreq.SetVisibility(false);

            this.SetSimSensorBoardStatus();

            this.logTextBox.AppendText("SimSensor Board disconnected", Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), displayDateTime: true);

            this.EnableDisplay(true);

            this.SetCursor(Cursors.Default);
        }

        /// <summary>
        /// btnConnect's Tag mirrors the connection flag, and btnConnect_Click reads it to choose
        /// between connecting and disconnecting.
        /// </summary>
        private void SetSimSensorBoardStatus()
        {
            this.pbTopPanelSimSensorBoardStatus.SetImage(this.simSensorBoardConnected ? Properties.Resources.status_checked : Properties.Resources.status_unchecked);
            this.lblSimSensorBoardConnected.SetText(this.simSensorBoardConnected ? "connected" : "not connected");
            this.btnConnect.SetText(this.simSensorBoardConnected ? "Disconnect" : "Connect");
            this.btnConnect.SetTag(this.simSensorBoardConnected);
            this.gbSensorSimulation.SetEnability(this.simSensorBoardConnected);
        }

        /// <summary>
        /// Opening with the FileStream defaults requests read/write access, which throws
        /// IOException while another process such as Excel holds the file; that counts as open. A
        /// missing file returns false, and callConstructor suppresses the warning box.
        /// </summary>
        private bool CheckFileIsOpen(string path, bool callConstructor = false)
        {
            bool isOpen = false;
            if (File.Exists(path))
            {
                FileStream file = null;
                try
                {
                    file = new FileStream(path, FileMode.Open);
                    if (file != null)
                        file.Close();
                }
                catch (IOException)
                {
                    isOpen = true;
                    if (!callConstructor)
                        this.ShowModalMessageBox("The " + path + " file is open, please close this file to use the application.", "file open warning", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                    if (file != null)
                        file.Close();
                }
            }
            return isOpen;
        }

        /// <summary>
        /// Reads a custom document property by late-bound calls on the COM collection, first Item
        /// with the name and then Value, and returns the value as a string. A missing property
        /// makes InvokeMember throw, which the caller's catch absorbs.
        /// </summary>
        private object GetDocumentProperty(string propertyName, Microsoft.Office.Core.MsoDocProperties type, Excel.Workbook workBk)
        {
            object docProp = workBk.CustomDocumentProperties;
            object prop = docProp.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, docProp, new object[] { propertyName });
            return prop.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, prop, new object[] { }).ToString();
        }

        /// <summary>
        /// Opens the workbook in an Excel instance to read the version property. If the text is not
        /// an integer, TryParse sets the result to 0, so -1 remains only when reading the property
        /// throws.
        /// </summary>
        private int GetVersionOfFile(string filePath, string stringVersion)
        {
            int fileVersion = -1;

            string propertyName = stringVersion;
            string sFilePath = filePath;

            object obj = System.Reflection.Missing.Value;
            Excel.Application excelApp = new Excel.Application();
            Excel.Workbook workBk = excelApp.Workbooks.Open(sFilePath, obj, obj, obj, EXCEL_DOC_PASSWORD, obj, obj, obj, obj, obj, obj, obj, obj, obj, obj);

            try
            {
                var documentProperties = workBk.CustomDocumentProperties;
                int.TryParse(GetDocumentProperty(propertyName, Microsoft.Office.Core.MsoDocProperties.msoPropertyTypeNumber, workBk).ToString(), out fileVersion);

                workBk.Close(true, Type.Missing, Type.Missing);
            }
            catch (Exception)
            {
                workBk.Close(true, Type.Missing, Type.Missing);
            }

            return fileVersion;
        }

        /// <summary>
        /// Copies the existing file to
        /// BackUp\sensorConfig_&lt;day&gt;-&lt;month&gt;-&lt;year&gt;.xlsx, with no zero padding,
        /// then writes the bundled resource over the original. A second backup on the same day
        /// overwrites the first.
        /// </summary>
        private void RenameFileBackupAndReplaceBaseFile(string pathSensorConfig)
        {
            if (File.Exists(pathSensorConfig))
            {
                var pathFileBackUpFolder = publicSeltaLixFolder + "BackUp\\";
                if (!Directory.Exists(pathFileBackUpFolder))
                    Directory.CreateDirectory(pathFileBackUpFolder);

                string pathBackupFile = pathFileBackUpFolder + "sensorConfig_" + DateTime.Now.Day + "-" + DateTime.Now.Month + "-" + DateTime.Now.Year + ".xlsx";

                var file = File.ReadAllBytes(pathSensorConfig);
                File.WriteAllBytes(pathBackupFile, file);
                if (File.Exists(pathSensorConfig))
                    File.Delete(pathSensorConfig);

                File.WriteAllBytes(pathSensorConfig, Properties.Resources.sensorConfig);
            }
            else
                File.WriteAllBytes(pathSensorConfig, Properties.Resources.sensorConfig);
        }

        /// <summary>
        /// The temp path holds the bundled workbook. The disk file is replaced only when both
        /// versions were read and the bundled one is strictly higher: disk 3 and bundled 4 replaces
        /// it, while 4 and 4 keeps the user's file, and -1 on either side keeps it too.
        /// </summary>
        public void CheckVersionOfFile(string pathSensorConfig, string pathSensorConfigTemp)
        {
            if (File.Exists(pathSensorConfig))
            {
                int versionOfNewFile = GetVersionOfFile(pathSensorConfigTemp, FILEATTRKEY_VERSION);
                int versionOfOldFile = GetVersionOfFile(pathSensorConfig, FILEATTRKEY_VERSION);

                if (versionOfOldFile != -1 && versionOfNewFile != -1)
                    if (versionOfNewFile > versionOfOldFile)
                        this.RenameFileBackupAndReplaceBaseFile(pathSensorConfig);
            }
            else
                File.WriteAllBytes(pathSensorConfig, Properties.Resources.sensorConfig);
        }

        /// <summary>
        /// Writes the bundled workbook to a temp path, reconciles versions, and, unless the file is
        /// locked, reads the first sheet into sensorConfig. Any exception is swallowed and leaves
        /// sensorConfigFileIsOk false; the finally block always removes the temp file.
        /// </summary>
        private void GetDataFromSensorExcelFiles(bool callConstructor = false)
        {
            string pathSensorConfig = this.publicSeltaLixFolder + "sensorConfig.xlsx";
            string pathSensorConfigTemp = this.publicSeltaLixFolder + "sensorConfigTemp.xlsx";

            try
            {
                // Check if config folder exists
                if (!Directory.Exists(this.publicSeltaLixFolder))
                {
                    try
                    {
                        Directory.CreateDirectory(this.publicSeltaLixFolder);
                    }
                    catch (Exception)
                    { }
                }

                // Check if file config exists, if not create it
                if (File.Exists(pathSensorConfigTemp))
                    File.Delete(pathSensorConfigTemp);

                // Rewritten on each call, so the version comparison always uses the resource built
                // into the program.
                File.WriteAllBytes(pathSensorConfigTemp, Properties.Resources.sensorConfig);
                
                CheckVersionOfFile(pathSensorConfig, pathSensorConfigTemp);

                if (!this.CheckFileIsOpen(pathSensorConfig, callConstructor))
                {
                    if (File.Exists(pathSensorConfig))
                    {
                        // A fresh dictionary each time, so a retry after a failed pass does not
                        // collide with keys added by that pass.
                        sensorConfig = new Dictionary<string, string>();

                        FileStream fileStream = File.Open(pathSensorConfig, FileMode.Open, FileAccess.Read);
                        ExcelReaderConfiguration fileConfig = new ExcelReaderConfiguration();
                        fileConfig.Password = EXCEL_DOC_PASSWORD;
                        var dBFromFile = ExcelDataReader.ExcelReaderFactory.CreateOpenXmlReader(fileStream, fileConfig).AsDataSet();

                        // Only the first sheet is read. Its columns are name, prefix, calibration
                        // date, hard id, resistor and channel, and a row whose first cell is
                        // "Name" is treated as the header.
                        if (dBFromFile.Tables != null && dBFromFile.Tables.Count > 0 && dBFromFile.Tables[0].Rows.Count > 0)
                        {
                            Console.WriteLine();
                            foreach (DataRow rowValues in dBFromFile.Tables[0].Rows)
                            {
                                if (rowValues.ItemArray[0].ToString() != "Name")
                                {
                                    sensorConfig.Add(rowValues.ItemArray[0].ToString() + EXCEL_NAME_TAG, rowValues.ItemArray[0].ToString());
                                    sensorConfig.Add(rowValues.ItemArray[0].ToString() + EXCEL_PREFIX_TAG, rowValues.ItemArray[1].ToString());

                                    // Parsed with the current culture and reformatted as
                                    // day/month/year without padding. An unparsable cell, or a
                                    // sensor name that appears twice (Add throws), aborts the
                                    // whole read.
                                    DateTime date = DateTime.Parse(rowValues.ItemArray[2].ToString());
                                    string stringDate = date.Day.ToString() + "/" + date.Month.ToString() + "/" + date.Year.ToString();

                                    sensorConfig.Add(rowValues.ItemArray[0].ToString() + EXCEL_CALIBDATE_TAG, stringDate);
                                    sensorConfig.Add(rowValues.ItemArray[0].ToString() + EXCEL_HARDID_TAG, rowValues.ItemArray[3].ToString());
                                    sensorConfig.Add(rowValues.ItemArray[0].ToString() + EXCEL_RESISTOR_TAG, rowValues.ItemArray[4].ToString());
                                    sensorConfig.Add(rowValues.ItemArray[0].ToString() + EXCEL_CHANNEL_TAG, rowValues.ItemArray[5].ToString());
                                }
                            }
                        }
                        fileStream.Close();
                        // Reached only after every row was added. GetDataFromSensorExcelFiles runs
                        // only while this flag is false, so the sensor combo is filled once.
                        this.sensorConfigFileIsOk = true;
                        this.PopulateSensorTypeComboBox();
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (pathSensorConfigTemp != string.Empty && File.Exists(pathSensorConfigTemp))
                    File.Delete(pathSensorConfigTemp);
            }
        }

        /// <summary>
        /// Adds one item per _NAME key in dictionary enumeration order, then selects the first and
        /// fills the parameter fields, which need a selected item.
        /// </summary>
        private void PopulateSensorTypeComboBox()
        {
            foreach(KeyValuePair<string, string> pair in this.sensorConfig)
            {
                if (pair.Key.Contains(EXCEL_NAME_TAG))
                {
                    DropDownItem item = new DropDownItem(pair.Value, GetSensorIcon(pair.Value));
                    this.cbSensorType.AddItem(item);
                    this.cbSensorType.SetSelectedItem(item);
                }
            }
            this.cbSensorType.SetSelectedIndex(0);

            SetAndDisplaySensorParameters();

            Console.WriteLine(this.cbSensorType.Items);
        }

        /// <summary>
        /// Unknown names get a blank 17×17 bitmap, so every row in the owner-drawn combo keeps the
        /// same image size.
        /// </summary>
        private Image GetSensorIcon(string sensorName)
        {
            switch (sensorName)
            {
                case PARADISH_TAG:
                    return new Bitmap(Properties.Resources.Paradish, 17, 17);
                case FLEXID2_TAG:
                case FLEXID3_TAG:
                    return new Bitmap(Properties.Resources.Flex, 17, 17);
                case RS2NLC_TAG:
                case RS2NL100_TAG:
                case RS2NL300_TAG:
                case RS2NL500_TAG:
                    return new Bitmap(Properties.Resources.RS2N, 17, 17);
                case RS2T_TAG:
                case RS2TIP65_TAG:
                case LUBESENSOR_TAG:
                case LUBESENSORIP65_TAG:
                    return new Bitmap(Properties.Resources.RS2T, 17, 17);
                case TTB2_TAG:
                case TTB2_011_TAG:
                    return new Bitmap(Properties.Resources.TTB2, 17, 17);
                case TTR2_TAG:
                case TTR2_012_TAG:
                    return new Bitmap(Properties.Resources.TTR2, 17, 17);
                case AIRSENSE_TAG:
                    return new Bitmap(Properties.Resources.EDS2, 17, 17);
                case ULTRASENSE_TAG:
                    return new Bitmap(Properties.Resources.UltraSense, 17, 17);
                case AC1_TAG:
                    return new Bitmap(Properties.Resources.Accelero, 17, 17);
                case EXTUSAMP_TAG:
                    return new Bitmap(Properties.Resources.ExtUsAmp, 17, 17);
                case RS2A_TAG:
                    return new Bitmap(Properties.Resources.RS2A, 17, 17);
                default:
                    return new Bitmap(17, 17);
            }
        }

        /// <summary>
        /// Each field is found by joining the selected name with a suffix. If a key is missing,
        /// FirstOrDefault yields a null Value and int.Parse throws. The stored resistor is shown
        /// divided by 100, so 4700 displays as 47.
        /// </summary>
        private void SetAndDisplaySensorParameters()
        {
            this.selectedSensor = new Sensor("", "0", "");
            this.selectedSensor.p_Name = (this.cbSensorType.GetSelectedItem() as DropDownItem).Value;
            this.selectedSensor.p_EquipmentNbPrefix = int.Parse(this.sensorConfig.FirstOrDefault(x => x.Key == this.selectedSensor.p_Name + EXCEL_PREFIX_TAG).Value);
            this.selectedSensor.p_CalibDate = this.sensorConfig.FirstOrDefault(x => x.Key == this.selectedSensor.p_Name + EXCEL_CALIBDATE_TAG).Value.ToString();
            this.selectedSensor.p_Channel = int.Parse(this.sensorConfig.FirstOrDefault(x => x.Key == this.selectedSensor.p_Name + EXCEL_CHANNEL_TAG).Value);
            this.selectedSensor.p_HardId = this.sensorConfig.FirstOrDefault(x => x.Key == this.selectedSensor.p_Name + EXCEL_HARDID_TAG).Value.ToString();
            this.selectedSensor.p_ResistorValue = int.Parse(this.sensorConfig.FirstOrDefault(x => x.Key == this.selectedSensor.p_Name + EXCEL_RESISTOR_TAG).Value.ToString());

            this.tbEqNo.SetText(this.selectedSensor.p_EquipmentNbPrefix.ToString());
            this.tbHardId.SetText(this.selectedSensor.p_HardId);

            double resistorValue = double.Parse(this.selectedSensor.p_ResistorValue.ToString());
            this.tbResistor.SetText((resistorValue / 100).ToString());
            this.tbCalibDate.SetText(this.selectedSensor.p_CalibDate);

            // Channel 1 lights the black LED green and channel 2 the red one; any other value
            // leaves both images as they were.
            if (this.selectedSensor.p_Channel == 1)
            {
                this.pbBlackChannelUsed.SetImage(Properties.Resources.GreenLedPng);
                this.pbRedChannelUsed.SetImage(Properties.Resources.RedLedPng);
            }
            else if (this.selectedSensor.p_Channel == 2)
            {
                this.pbRedChannelUsed.SetImage(Properties.Resources.GreenLedPng);
                this.pbBlackChannelUsed.SetImage(Properties.Resources.RedLedPng);
            }

            // The amplitude index survives the list rebuild, with -1 mapped to 0; index 1 shows
            // "90 dBuV" for normal sensors and "0,3 g" for AC1.
            int ampSelectedIndex = this.cbAmpSignal.GetSelectedIndex() == -1 ? 0 : this.cbAmpSignal.GetSelectedIndex();

            if (this.selectedSensor.p_Name == AC1_TAG)
            {
                this.cbAmpSignal.InvokeMethod(this.cbAmpSignal.Items.Clear);
                this.cbAmpSignal.AddItem("1 g");
                this.cbAmpSignal.AddItem("0,3 g");
                this.cbAmpSignal.AddItem("0,1 g");
                this.cbAmpSignal.SetSelectedIndex(ampSelectedIndex);
                // The frequency box is reset to the sensor default on every call, 500 for AC1 and
                // 39800 otherwise, which overwrites what the user typed.
                this.tbFrequency.SetText("500");
            }
            else
            {
                this.cbAmpSignal.InvokeMethod(this.cbAmpSignal.Items.Clear);
                this.cbAmpSignal.AddItem("100 dBuV");
                this.cbAmpSignal.AddItem("90 dBuV");
                this.cbAmpSignal.AddItem("80 dBuV");
                this.cbAmpSignal.SetSelectedIndex(ampSelectedIndex);
                this.tbFrequency.SetText("39800");
            }
        }

        /// <summary>
        /// Lists the detected device ports; an empty list leaves the combo empty, which
        /// StartConnectionSimSensorBoard treats as not connected.
        /// </summary>
        private void PopulateSerialPortComboBox()
        {
            this.cbSerialPortTopPanel.InvokeMethod(this.cbSerialPortTopPanel.Items.Clear);

            List<string> listPortCom = GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices();
            if (listPortCom.Count > 0)
            {
                foreach (string portCom in listPortCom)
                {
                    this.cbSerialPortTopPanel.AddItem(portCom);
                }

                // To reconnect to selected device
                if (this.connectedPortName != null && listPortCom.Contains(this.connectedPortName))
                    this.cbSerialPortTopPanel.SetSelectedItem(this.connectedPortName);

                // This list only holds ports reported by GetListPortComOfGARRALIADevices.
                this.cbSerialPortTopPanel.SetSelectedIndex(0);
            }
        }

        /// <summary>
        /// Item order fixes the value sent as signal type, because StartSensorMeasurement sends the
        /// selected index: 0 Sine, 1 Square, 2 Triangle.
        /// </summary>
        private void PopulateSignalTypeComboBox()
        {
            DropDownItem sineSignal = new DropDownItem("Sine", new Bitmap(Properties.Resources.SineSignal, 17, 17));
            DropDownItem squareSignal = new DropDownItem("Square", new Bitmap(Properties.Resources.SquareSignal, 17, 17));
            DropDownItem triangleSignal = new DropDownItem("Triangle", new Bitmap(Properties.Resources.TriangleSignal, 17, 17));
            this.cbSignalType.AddItem(sineSignal);
            this.cbSignalType.AddItem(squareSignal);
            this.cbSignalType.AddItem(triangleSignal);

            this.cbSignalType.SetSelectedIndex(0);
        }

        /// <summary>
        /// While an action runs, only disabling passes. Enabling turns on frequency and amplitude
        /// only when connected with the internal generator, Start only when connected, and Apply
        /// and signal type only with the internal generator.
        /// </summary>
        private void EnableDisplay(bool status)
        {
            if ((this.actionInProgress && status == false) || !this.actionInProgress)
            {
                this.btnConnect.SetEnability(status);
                this.tbFrequency.SetEnability(status && simSensorBoardConnected && this.signalIsInternal);
                this.btnStartEmulation.SetEnability(status && this.simSensorBoardConnected);
                this.btnApplyFreq.SetEnability(status && this.signalIsInternal);
                this.cbSensorType.SetEnability(status);
                this.cbSignalGenerator.SetEnability(status);
                this.cbSignalType.SetEnability(status && this.signalIsInternal);
                this.cbSerialPortTopPanel.SetEnability(status);
                this.cbAmpSignal.SetEnability(status && this.simSensorBoardConnected && this.signalIsInternal);
            }
        }

        /// <summary>
        /// Runs on actionThread. It switches the button to Stop, validates the frequency for the
        /// internal generator, confirms id 5, sends the sensor type, then enters the measurement
        /// loop, which blocks until the Tag turns false or the thread is aborted.
        /// </summary>
        private void StartSensorEmulation()
        {
            try
            {
                this.EnableDisplay(false);
                this.actionInProgress = true;

                this.btnStartEmulation.SetText("Stop");
                this.btnStartEmulation.SetTag(true);

                this.selectedFrequency = 0;
                // Text that is not an integer reports "Input value not valid."; with the external
                // generator the range check is skipped, but the parsed value is still sent.
                if (int.TryParse(this.tbFrequency.GetText(), out this.selectedFrequency))
                {
                    if (this.signalIsInternal)
                    {
                        // Check if input frequency is in range
                        if (this.selectedSensor.p_Name == AC1_TAG)
                        {
                            // AC1 accepts 50–1000 Hz and other sensors 10–40000 Hz. Out of range,
                            // the box is clamped and an error is reported without starting: 45000
                            // becomes 40000, so the next Start uses 40000.
                            if (this.selectedFrequency > 1000)
                            {
                                this.tbFrequency.SetText("1000");
                                throw new Exception("Frequency cannot be superior to 1000 Hz.");
                            } else if (this.selectedFrequency < 50)
                            {
                                this.tbFrequency.SetText("50");
                                throw new Exception("Frequency cannot be inferior to 50 Hz.");
                            }
                        } else
                        {
                            if (this.selectedFrequency > 40000)
                            {
                                this.tbFrequency.SetText("40000");
                                throw new Exception("Frequency cannot be superior to 40 000 Hz.");
                            } else if (this.selectedFrequency < 10)
                            {
                                this.tbFrequency.SetText("10");
                                throw new Exception("Frequency cannot be inferior to 10 Hz.");
                            }
                        }
                    }

                    if (this.sensorCommunication.GetId() == 5)
                    {
                        this.logTextBox.AppendText("Set " + this.selectedSensor.p_Name + " sensor parameters.", Logger.TextBoxLogger.GetLogColor(LogLevel.TRACE));
                        if (this.sensorCommunication.SetSensorType(this.selectedSensor))
                        {
                            this.logTextBox.AppendText("Start " + this.selectedSensor.p_Name + " sensor measurement.", Logger.TextBoxLogger.GetLogColor(LogLevel.DEBUG));
                            this.StartSensorMeasurement();
                        }
                        else
                            throw new Exception("The board did not take the " + this.selectedSensor.p_Name + " sensor type.");
                    }
                    else
                    {
                        this.DisconnectSimSensorBoard();
                        throw new Exception("Sim sensor board not connected");
                    }
                }
                else
                    throw new Exception("Input value not valid.");
            }
            catch (ThreadAbortException)
            {
                this.btnStartEmulation.SetTag(false);
                this.btnStartEmulation.SetText("Start");
            }
            catch (Exception e)
            {
                // Restores the idle button and re-enables the display. actionInProgress is cleared
                // first, so EnableDisplay(true) is not ignored.
                string msg = "Error when setting up the sensor: " + Environment.NewLine + e.Message;
                MessageBox.Show(msg, "Start sensor emulation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.logTextBox.AppendText(msg.Replace(Environment.NewLine, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING));

                this.btnStartEmulation.SetTag(false);
                this.btnStartEmulation.SetText("Start");
                this.actionInProgress = false;
                this.EnableDisplay(true);
            }
            finally
            {
                // Clears the flag on every exit, including after the measurement loop ends.
                this.actionInProgress = false;
            }
        }

        /// <summary>
        /// Runs on actionThread when the sensor type changes during emulation: stop, wait, load the
        /// new sensor, wait, start again. Because loading resets the frequency box, the restart
        /// uses the new sensor's default frequency.
        /// </summary>
        private void SwitchEmulatedSensor()
        {
            try
            {
                this.actionInProgress = true;

                this.btnStartEmulation.SetEnability(false);
                this.cbAmpSignal.SetEnability(false);

                this.StopSensorEmulation();

                Thread.Sleep(500);

                this.SetAndDisplaySensorParameters();

                Thread.Sleep(500);

                this.StartSensorEmulation();
            }
            catch (ThreadAbortException)
            { }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            finally
            {
                this.actionInProgress = false;
            }
        }

        /// <summary>
        /// Sends generator mode, signal type index, amplitude (0 for the external generator) and
        /// frequency, then polls the board every 500 ms. The handlers also call it to resend
        /// changed settings. If the board rejects the parameters, it returns without entering the
        /// loop.
        /// </summary>
        private void StartSensorMeasurement()
        {
            try
            {
                this.actionInProgress = true;

                this.btnStartEmulation.SetText("Stop");

                int intSignalIsInternal = this.signalIsInternal ? 1 : 2;
                int signalType = this.cbSignalType.GetSelectedIndex();
                int ampSignal = intSignalIsInternal == 1 ? this.GetAmplificationSignal() : 0;

                if (this.sensorCommunication.SetSensorParameters(this.selectedSensor, intSignalIsInternal, signalType, ampSignal, this.selectedFrequency))
                {
                    SensorMeasurement sensorMeasure = new SensorMeasurement();

                    ClearSensorMeasurement();

                    this.tbDetection.SetText(this.selectedSensor.p_Channel == 1 ? "BLACK channel" : "RED channel");

                    this.btnStartEmulation.SetTag(true);
                    // The Tag is the stop signal: StopSensorEmulation and DisconnectSimSensorBoard
                    // set it false, and the loop exits at its next check, within about 500 ms.
                    bool status = (bool)this.btnStartEmulation.Tag;
                    
                    this.cbSignalGenerator.SetEnability(true);
                    this.btnStartEmulation.SetEnability(true);
                    this.cbSensorType.SetEnability(true);
                    this.cbSignalType.SetEnability(this.signalIsInternal);
                    this.tbFrequency.SetEnability(this.signalIsInternal);
                    this.cbAmpSignal.SetEnability(this.signalIsInternal);
                    this.btnApplyFreq.SetVisibility(this.signalIsInternal);

                    this.btnApplyFreq.SetEnability(this.signalIsInternal);
                    // With the internal generator, pressing Enter in the form clicks Apply.
                    if (this.signalIsInternal)
                        this.InvokeMethod(() => this.AcceptButton = this.btnApplyFreq);

                    while (status)
                    {
                        this.sensorCommunication.GetSensorMeasurement(ref sensorMeasure);

                        // The US voltage is read from the channel the sensor uses; accelerometer
                        // voltage and temperature are shown for every sensor.
                        this.tbMeasuredUSVoltage.SetText(this.selectedSensor.p_Channel == 1 ? sensorMeasure.p_BlackPwr.ToString() : sensorMeasure.p_RedPwr.ToString());
                        this.tbMeasuredAccelVoltage.SetText(sensorMeasure.p_AccelPwr.ToString());
                        this.tbMeasuredTemperature.SetText(sensorMeasure.p_Temperature.ToString());

                        Thread.Sleep(500);

                        status = (bool)this.btnStartEmulation.Tag;
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // On abort, the readings and the Enter binding are cleared, so a restarted loop
                // begins with empty fields.
                this.ClearSensorMeasurement();

                this.actionInProgress = false;

                this.InvokeMethod(() => this.AcceptButton = null);
            }
        }

        /// <summary>
        /// Setting the button to Start with Tag false ends a running measurement loop, then the
        /// board is sent an empty sensor and no parameters. If the board no longer answers id 5,
        /// the form disconnects and shows the error.
        /// </summary>
        private void StopSensorEmulation()
        {
            this.EnableDisplay(false);

            this.btnStartEmulation.SetText("Start");
            this.btnStartEmulation.SetTag(false);
            this.btnApplyFreq.SetVisibility(false);

            try
            {
                if (this.sensorCommunication.GetId() == 5)
                {
                    this.sensorCommunication.SetSensorType(new Sensor("", "0", ""));
                    this.sensorCommunication.SetNoSensorParameters();

                    Thread.Sleep(500);

                    this.logTextBox.AppendText(this.selectedSensor.p_Name + " sensor emulation stopped.", Logger.TextBoxLogger.GetLogColor(LogLevel.TRACE));
                }
                else
                {
                    this.DisconnectSimSensorBoard();
                    throw new Exception("Sim sensor board not connected");
                }
            }
            catch (Exception e)
            {
                string msg = "Error while settings sensor to parameters: " + Environment.NewLine + e.Message;
                MessageBox.Show(msg, "Stop sensor emulation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.logTextBox.AppendText(msg.Replace(Environment.NewLine, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING));
            }

            this.EnableDisplay(true);
        }

        /// <summary>
        /// Index 0, 1 and 2 give 100, 90 and 80, and any other index, including -1, gives 80. AC1
        /// sends the same numbers for its 1 g, 0,3 g and 0,1 g entries.
        /// </summary>
        private int GetAmplificationSignal()
        {
            if (this.cbAmpSignal.GetSelectedIndex() == 0)
                return 100;
            else if (this.cbAmpSignal.GetSelectedIndex() == 1)
                return 90;
            else 
                return 80;
        }

        private void ClearSensorMeasurement()
        {
            this.tbDetection.SetText(string.Empty);
            this.tbMeasuredUSVoltage.SetText(string.Empty);
            this.tbMeasuredAccelVoltage.SetText(string.Empty);
            this.tbMeasuredTemperature.SetText(string.Empty);
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Target of sensorCommunication.delegateDisplayMessage, so messages from the communication
        /// layer share the log box and colours.
        /// </summary>
        public void DisplayMessageLog(string text, LogLevel logLevel, bool bold = false, bool displayDateTime = true)
        {
            this.logTextBox.AppendText(text, Logger.TextBoxLogger.GetLogColor(logLevel), bold, displayDateTime);
        }

        /// <summary>
        /// Saves the splitter position and stops a running emulation while the port is still open,
        /// so the board gets the no-sensor command. It then aborts both workers and closes the
        /// port.
        /// </summary>
        public void CloseForm()
        {
            var parameterData = Properties.SeltaLix.Default;
            parameterData.Size_Log_SimSensor = splitContainer.SplitterDistance;
            parameterData.Save();

            if ((bool)this.btnStartEmulation.Tag)
                this.StopSensorEmulation();

            this.AbortAndWaitThread(ref this.actionThread);
            this.AbortAndWaitThread(ref this.connectThread);

            this.sensorCommunication.p_SerialComm.Close();
        }

        /// <summary>
        /// Aborts the thread and waits for it to die while pumping window messages with DoEvents,
        /// then clears the reference. A null thread is left alone.
        /// </summary>
        private void AbortAndWaitThread(ref Thread thread)
        {
            if (thread != null)
            {
                thread.Abort();
                while(thread.IsAlive)
                {
                    System.Windows.Forms.Application.DoEvents();
                }
                thread = null;
            }
        }

        #endregion

        #region GUI Method

        private void cbSensorType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // While emulating, a sensor change restarts the emulation on a new actionThread;
            // otherwise it only refreshes the displayed parameters.
            if ((bool)this.btnStartEmulation.GetTag())
            {
                this.AbortAndWaitThread(ref this.actionThread);
                Thread.Sleep(500);
                this.actionThread = SharedMethods.StartThread(SwitchEmulatedSensor, true, "actionsThread");
            }
            else
                this.SetAndDisplaySensorParameters();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            // A true Tag means connected, so the same button starts either a connection attempt or
            // a disconnect on connectThread.
            if (!(bool)this.btnConnect.GetTag())
                this.connectThread = SharedMethods.StartThread(StartConnectionSimSensorBoard, true, "connectThread");
            else
                this.connectThread = SharedMethods.StartThread(DisconnectSimSensorBoard, true, "connectThread");
        }

        private void cbSerialPortTopPanel_SelectionChangeCommitted(object sender, EventArgs e)
        {
            this.connectThread = SharedMethods.StartThread(PortComChanged, true, "connectThread");
        }

        private void cbSignalGenerator_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The mode is updated before EnableDisplay so the controls follow it. During
            // emulation, the measurement loop is restarted so the board receives the new mode.
            this.signalIsInternal = cbSignalGenerator.GetSelectedIndex() == 0;
            this.EnableDisplay(true);

            if ((bool)this.btnStartEmulation.Tag)
            {
                // Temporarily disable the combox to avoid modifying the sensor twice
                this.EnableDisplay(false);
                this.cbAmpSignal.SetEnability(false);

                this.AbortAndWaitThread(ref this.actionThread);
                this.actionThread = SharedMethods.StartThread(StartSensorMeasurement, true, "actionsThread");
            }

        }

        private void comboBox_DropDownClosed(object sender, EventArgs e)
        {
            (sender as ComboBox).Enabled = false;
            (sender as ComboBox).Enabled = true;
        }

        private void cbSignalType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // During emulation, restarts the measurement loop so the board receives the new signal
            // type index.
            if ((bool)this.btnStartEmulation.Tag)
            {
                // Temporarily disable the combox to avoid modifying the sensor twice
                this.EnableDisplay(false);
                this.cbAmpSignal.SetEnability(false);

                this.AbortAndWaitThread(ref this.actionThread);
                this.actionThread = SharedMethods.StartThread(StartSensorMeasurement, true, "actionsThread");
            }
        }

        private void cbAmpSignal_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // During emulation, restarts the measurement loop so the board receives the new
            // amplitude.
            if ((bool)this.btnStartEmulation.Tag)
            {
                // Temporarily disable the combox to avoid modifying the sensor twice
                this.cbAmpSignal.SetEnability(false);

                this.AbortAndWaitThread(ref this.actionThread);
                this.actionThread = SharedMethods.StartThread(StartSensorMeasurement, true, "actionsThread");
            }
        }

        /// <summary>
        /// Acts only while emulating and when the value changed. Text that is not an integer
        /// becomes -1 and "Invalid value.", and the previous frequency is restored. Out of range,
        /// the box is clamped and the catch re-reads it: AC1 with 2000 restarts at 1000.
        /// </summary>
        private void btnApplyFreq_Click(object sender, EventArgs e)
        {
            string newLine = Environment.NewLine;
            if ((bool)this.btnStartEmulation.Tag)
            {
                int result;
                result = int.TryParse(this.tbFrequency.Text, out result) ? result : -1;

                if (result != this.selectedFrequency)
                {
                    int previousFrequency = this.selectedFrequency;
                    try
                    {
                        this.EnableDisplay(false);

                        // Check if input frequency is in range
                        this.selectedFrequency = result;
                        if (this.selectedFrequency < 0)
                            throw new Exception("Invalid value.");
                        else if (this.selectedSensor.p_Name == AC1_TAG)
                        {
                            if (this.selectedFrequency > 1000)
                            {
                                this.tbFrequency.SetText("1000");
                                throw new Exception("Frequency cannot be superior to 1000 Hz. " + newLine + "Frequency set to 1000 Hz.");
                            }
                            else if (this.selectedFrequency < 50)
                            {
                                this.tbFrequency.SetText("50");
                                throw new Exception("Frequency cannot be inferior to 50 Hz. " + newLine + "Frequency set to 50 Hz.");
                            }
                        }
                        else
                        {
                            if (this.selectedFrequency > 40000)
                            {
                                this.tbFrequency.SetText("40000");
                                throw new Exception("Frequency cannot be superior to 40 000 Hz. " + newLine + "Frequency set to 40 000 Hz.");
                            }
                            else if (this.selectedFrequency < 10)
                            {
                                this.tbFrequency.SetText("10");
                                throw new Exception("Frequency cannot be inferior to 10 Hz. " + newLine + "Frequency set to 10 Hz.");
                            }
                        }

                        this.btnApplyFreq.SetEnability(false);
                        this.tbFrequency.SetEnability(false);

                        this.AbortAndWaitThread(ref this.actionThread);
                        this.actionThread = SharedMethods.StartThread(StartSensorMeasurement, true, "actionsThread");
                    }
                    catch (Exception except)
                    {
                        string msg = "Error when setting up the sensor: " + Environment.NewLine + except.Message;
                        MessageBox.Show(msg, "Start sensor emulation", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        this.logTextBox.AppendText(msg.Replace(Environment.NewLine, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING));

                        if (!int.TryParse(this.tbFrequency.Text, out this.selectedFrequency) || this.selectedFrequency < 0)
                        {
                            this.selectedFrequency = previousFrequency;
                            this.tbFrequency.SetText(previousFrequency.ToString());
                        }

                        this.btnApplyFreq.SetEnability(false);
                        this.tbFrequency.SetEnability(false);

                        this.AbortAndWaitThread(ref this.actionThread);
                        this.actionThread = SharedMethods.StartThread(StartSensorMeasurement, true, "actionsThread");
                    }
                }
            }
        }

        private void SimSensorForm_Shown(object sender, EventArgs e)
        {
            // Applied once the form is shown, when the split container has its final height.
            this.splitContainer.SplitterDistance = FormsMethods.GetSplitterDistance(Properties.SeltaLix.Default.Size_Log_SimSensor, splitContainer.Size.Height);
        }

        private void btnStartEmulation_Click(object sender, EventArgs e)
        {
            // The Tag is read before anything else to choose start or stop. The old worker,
            // including a running measurement loop, is aborted and followed by a 500 ms pause
            // before the new worker starts.
            bool stopEmulation = (bool)this.btnStartEmulation.Tag;
            this.EnableDisplay(false);

            this.AbortAndWaitThread(ref this.actionThread);
            Thread.Sleep(500);

            if (!stopEmulation)
                this.actionThread = SharedMethods.StartThread(StartSensorEmulation, true, "actionsThread");
            else
                this.actionThread = SharedMethods.StartThread(StopSensorEmulation, true, "actionsThread");
        }

        #endregion
    }
}
