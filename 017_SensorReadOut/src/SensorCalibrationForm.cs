/*
 * Drives a sensor calibration bench. Over SSH it stops the device process handled by
 * GARRALIA270Comm and starts a sensorReadout server, uploading the server binary first when it is
 * missing or older than this tool. It then talks to that server over a TcpClient or a raw Socket,
 * chosen by the UseSocket setting. Each sensor action builds a request with FAnalogMessage, sends
 * it, reads one reply into the shared FData buffer and parses it into an AnalogMessage.SensorData.
 * Sensor types come from a semicolon CSV loaded into combo_SensorID, and the last serial increment
 * per type lives in sensor_sn.csv beside it, rewritten after each verified write. Every sensor
 * button does nothing until a start succeeds. Calibration needs an earlier Read RMS, and closing
 * the form always runs StopServer.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using SingletonLogger;
using GARRALIA.SharedClasses.Enums;
using System.Globalization;
using Infragistics.Win.UltraWinTabControl;
using FSM.DotNetSSH;
using System.Threading;
using Microsoft.VisualBasic;

namespace SensorReadout
{       
    public partial class SensorCalibrationForm : Form
    {
        /// <summary>
        /// Configuration of the running executable, opened once when the class is first used; host,
        /// port and file settings below are read from Properties.SensorReadOut instead.
        /// </summary>
        private static Configuration appConfig = System.Configuration.ConfigurationManager.OpenExeConfiguration(
			            System.Reflection.Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Remote path that CopyServerFileToLinux uploads the server binary to; OnEndTransfertFile
        /// then sets its permissions.
        /// </summary>
        const string SERVER_REMOTEPATH = "/sbin/sensorReadout";
        const string SCRIPT_REMOTEPATH = "/etc/init.d/S53sensorReadout";

        /// <summary>
        /// Account used, together with FPwd, for every SSH shell, SSH command and SCP session this
        /// form opens.
        /// </summary>
        private String FUserName = "root";
        private String FPwd = "<DEVICE_PASSWORD>";
        /// <summary>
        /// File version of this executable. FileExistsOnLinux compares its major and minor parts
        /// with the server's version, and the upload prompt shows it.
        /// </summary>
        private string FileVersion;

        /// <summary>
        /// Device address from settings. In socket mode OpenClient passes it to IPAddress.Parse, so
        /// there it must be a literal IPv4 address, while TcpClient also accepts a host name.
        /// </summary>
        private String FHost;
        private Int32 FPort;
        /// <summary>
        /// Read once in the constructor. Every connect, send, receive and close branches on it
        /// between FSocketClient and FTcpClient.
        /// </summary>
        private bool FUSeSocket;
        /// <summary>
        /// One receive buffer shared by all requests. ReadBuffer overwrites it, and every
        /// Handle...Reply call is given its full 8192-byte length.
        /// </summary>
        private byte[] FData = new byte[8192];

        /// <summary>
        /// Persistent shell created by the first successful StartServer and handed to FTerminal.
        /// StopServer closes and clears it, so the next start builds a new one.
        /// </summary>
        private SshShell FShell;
        /// <summary>
        /// Set from the result of StartServer and cleared by StopServerMenuItem_Click. Every sensor
        /// button handler returns without action while it is false.
        /// </summary>
        bool ServerIsStarted;
        bool ServerAlreadyRunning;

        /// <summary>
        /// Reused message builder and parser: each Create... call prepares the message that the
        /// following SendBytes sends.
        /// </summary>
        AnalogMessage FAnalogMessage;
        String FSensorFileName;
        String FSensorSNFileName;
        /// <summary>
        /// Serial increment editor created in code. Its Tag is an int: 1 marks a value taken from
        /// sensor_sn.csv or bumped after a write, shown in blue; 0 marks a value the user set or
        /// one loaded after a read.
        /// </summary>
        NumericField SerialNumberFld;
        String FServerLocalPath;
        String FSensorReadoutLocalPath;
        String FScriptLocalPath;
        String ServerVersion = "1.0.0.0";
        Int32 FReadRMSInterval;
        /// <summary>
        /// Only the client matching FUSeSocket is ever created, and both fields stay null until
        /// OpenClient runs.
        /// </summary>
        TcpClient FTcpClient;
        Socket FSocketClient;
        TerminalForm FTerminal;
        ToolTip FToolTip;
        /// <summary>
        /// Last RMS reading in dB after the pre-amp is subtracted. -999999 is the "no valid
        /// reading" marker checked by WriteCompensationBtn_Click; it is set at start and again
        /// after a failed RMS reply.
        /// </summary>
        Single FRMS = -999999;
        /// <summary>
        /// Number format for logging RMS values, so they print with a dot as decimal separator
        /// whatever the current culture is.
        /// </summary>
        NumberFormatInfo Fnfi;

        #region Initialize
        /// <summary>
        /// Builds the form state in the order the controls need: designer controls first, then the
        /// serial field made in code, then the settings, then file paths derived from the
        /// configured sensor file.
        /// </summary>
        public SensorCalibrationForm()
        {
            // Must stay first, because every following line touches controls created here.
            InitializeComponent();

            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            // Parsed later with new Version(...) in FileExistsOnLinux; a value that is not dotted
            // numeric throws there, and the check then reports -1.
            FileVersion = myFileVersionInfo.FileVersion;

            Fnfi = new NumberFormatInfo();
            Fnfi.NumberDecimalSeparator = ".";
            Fnfi.NumberDecimalDigits = 4;
            FToolTip = new ToolTip();
            // Both drop-down lists swallow wheel events so scrolling over them cannot change the
            // selected sensor or pre-amp.
            combo_SensorID.MouseWheel += new MouseEventHandler(ComboBox_MouseWheel);
            AmpComboBox.MouseWheel += new MouseEventHandler(ComboBox_MouseWheel);
            // The two connector buttons sit in different panels, so they don't clear each other.
            BlackConnectorBtn.CheckedChanged += (s, e) => RedBtnConnectorBtn.Checked = !BlackConnectorBtn.Checked;
            RedBtnConnectorBtn.CheckedChanged += (s, e) => BlackConnectorBtn.Checked = !RedBtnConnectorBtn.Checked;
            
            FReadRMSInterval = 2000;
            // The terminal window is created now but receives its shell only when StartServer
            // first connects, through FTerminal.Init.
            FTerminal = new TerminalForm(activateServerDebugToolStripMenuItem);

            SerialNumberFld = new NumericField();
            SerialNumberFld.Left = SerialDateTime.Right + 10;
            SerialNumberFld.Top = SerialDateTime.Top;
            SerialNumberFld.Width = 74;
            // Increment values are capped at 9999 by this field.
            SerialNumberFld.Maximum = 9999;
            SerialNumberFld.TabIndex = 2;
            // User edits write straight back into the selected combo item; see
            // SerialNumberFld_ValueChanged.
            SerialNumberFld.ValueChanged += new EventHandler(SerialNumberFld_ValueChanged);
            SerialNumberFld.Tag = 0;
            // Placed in column 3 of the serial row, next to the year picker. Dock Fill and the
            // table layout decide its bounds, so the Left, Top and Width set above do not fix its
            // position.
            tableLayoutPanel4.Controls.Add(SerialNumberFld, 3, 2);
            SerialNumberFld.Margin = new Padding(5);
            SerialNumberFld.Dock = DockStyle.Fill;

            FHost = SensorReadout.Properties.SensorReadOut.Default.Host;
            FPort = SensorReadout.Properties.SensorReadOut.Default.Port;
            // Read once, so switching between socket and TcpClient mode takes effect only on the
            // next start of the program.
            FUSeSocket = SensorReadout.Properties.SensorReadOut.Default.UseSocket;
            
            
            logTextBox.Clear();

            FAnalogMessage = new AnalogMessage();
            FSensorFileName = SensorReadout.Properties.SensorReadOut.Default.SensorConfigPath;
            // A bare file name such as "sensors.csv" is resolved against the executable's folder.
            // Any value with a folder part, absolute or relative, is used as given.
            if (System.IO.Path.GetFileName(FSensorFileName) == FSensorFileName)
            {
                FSensorFileName = System.IO.Path.Combine(
                System.IO.Path.GetDirectoryName(Application.ExecutablePath), FSensorFileName);
            }
            // The serial increment file always sits in the same folder as the sensor file.
            FSensorSNFileName = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(FSensorFileName), "sensor_sn.csv");
            // Local copies under the executable's folder. CopyServerFileToLinux uploads only
            // FSensorReadoutLocalPath.
            FServerLocalPath =  System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "sbin\\sensorReadout");
            FSensorReadoutLocalPath =  System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "Resources\\sensorReadout");
            FScriptLocalPath =  System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), "etc\\init.d\\S53sensorReadout");

            // ShowSensorInfo writes to this box, but calibration does not read its text;
            // GetCompensation computes the value from FRMS.
            SensorCompensationTextBox.Enabled = false;
            string conn_type = FUSeSocket ? "socket" : "tcp";
            // The first log line names the transport chosen by UseSocket before any connection
            // exists.
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox,
                                             $"Not connected ({conn_type})",
                                             SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);


            SensorCompensationTextBox.Enabled = false;
        }

        /// <summary>
        /// A manual change of the increment is stored in the selected SensorComboboxItem and
        /// removes the blue auto-value marking; with nothing selected the value is ignored.
        /// ShowSensorInfo detaches this handler while it loads a value, so only user edits and the
        /// increment in WriteSensor reach it.
        /// </summary>
        void SerialNumberFld_ValueChanged(object sender, EventArgs e)
        {
            if (combo_SensorID.SelectedIndex >= 0)
            {
                (combo_SensorID.Items[combo_SensorID.SelectedIndex] as SensorComboboxItem).FSerialLastInc = Convert.ToInt32(SerialNumberFld.Value);
                SerialNumberFld.Tag = 0;
                SerialNumberFld.ForeColor = SystemColors.WindowText;
            }
        }

        /// <summary>
        /// Tooltips and list contents are set here rather than in the constructor. The start menu
        /// item is enabled only when the sensor CSV loads without an exception.
        /// </summary>
        void SensorCalibrationForm_Load(object sender, EventArgs e)
        {
            FToolTip.AutoPopDelay = 5000;
            FToolTip.InitialDelay = 1000;
            FToolTip.ReshowDelay = 500;
            FToolTip.ShowAlways = true;
            FToolTip.IsBalloon = true;

            FToolTip.SetToolTip(btn_ReadSensorSerial, "Read connected sensor info");
            FToolTip.SetToolTip(btn_WriteSensorID, "Write serial number & hard id to the connected sensor");
            FToolTip.SetToolTip(Serial1Fld, "Serial number prefix. Not editable");
            FToolTip.SetToolTip(SerialDateTime, "Year part of serial number");
            FToolTip.SetToolTip(SerialNumberFld,
                                            "Last digit of serial number." + Environment.NewLine +
                                            "Auto-increment when writing to sensor" + Environment.NewLine +
                                            "Blue color when is auto-incremented");

            FToolTip.SetToolTip(SensorIDLbl, "List of sensor." + Environment.NewLine + "See file " + FSensorFileName);
            FToolTip.SetToolTip(BlackConnectorBtn, "Select sensor black input for read/write");
            FToolTip.SetToolTip(RedBtnConnectorBtn, "Select sensor red input for read/write");

            FToolTip.SetToolTip(SensorCompensationTextBox, "Calculated compensation or put it manually");
            FToolTip.SetToolTip(label4, "Calculated compensation or put it manually");
            FToolTip.SetToolTip(WriteCompensationBtn, "To write compensation into the sensor");
            FToolTip.SetToolTip(ReadRMSBtn, "To read RMS from the sensor. Read with a sensivity of selected dB");
            FToolTip.SetToolTip(ResetCompBtn, "Set sensor compensation to 0dB");

            // Stop stays disabled until a start succeeds.
            StopServerMenuItem.Enabled =  false;
            StartServerMenuItem.Enabled = FillCSVSensorList();
            AmpComboBox.Items.Clear();
            // Ten sensitivity items for 0, 10, ... 90; SelectedAmp returns the chosen one for the
            // RMS request.
            for (int i = 0; i <= 90; i += 10)
            {
                AmpComboBox.Items.Add(new SensivityComboboxItem(i));
            }

            AmpComboBox.DisplayMember = "FName";
            // Starts on the first item, value 0.
            AmpComboBox.SelectedIndex = 0;
        }

        //Avoid to modify combobox selected index when scrolling with mouse WHEEL
        private void ComboBox_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        private void SensorCalibrationForm_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the tooltip and disconnects the terminal before stopping the server. The log
        /// line is written only when a start had succeeded.
        /// </summary>
        private void SensorCalibrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            FToolTip.Dispose();
            FTerminal.Disconnect();
            if (ServerIsStarted)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
			             "Stopping sensorReadout server",
			            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
            }
            // Runs even when no server was started, so closing always tries to stop sensorReadout
            // and restart garralia270app on the device.
            StopServer();
        }

        /// <summary>
        /// Releases the message builder once the form has closed.
        /// </summary>
        private void SensorCalibrationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            FAnalogMessage = null;
        }

        private void OnSensorFileChanged(Object source, FileSystemEventArgs e)
        {
        }
        #endregion Initialize

        #region CSV File
        /// <summary>
        /// Rebuilds combo_SensorID from the sensor CSV. Each line is split on ';'. Lines with 7 or
        /// more fields become full items, with an increment looked up in sensor_sn.csv. Lines with
        /// 4 to 6 fields use only their first four, and shorter lines are skipped. If anything
        /// throws, the method blinks the error marker on the list and returns false; causes include
        /// a non-numeric number field, a missing file, or restoring a selection index that no
        /// longer exists.
        /// </summary>
        private Boolean FillCSVSensorList()
        {

	        try
	        {
                // Remembered so that a reload keeps the same position, because Items.Clear resets
                // SelectedIndex to -1.
                Int32 lastIndex = combo_SensorID.SelectedIndex;
                combo_SensorID.Items.Clear();
                String[] lines = ReadAllLines();
                // When true, the first line is treated as a header and skipped.
                Boolean k = SensorReadout.Properties.SensorReadOut.Default.SensorConfigExcelUseHeader;

                String[] lines_sn = null;
                if (System.IO.File.Exists(FSensorSNFileName))
                {
                    // A missing serial file is allowed; increments then stay 0.
                    lines_sn = System.IO.File.ReadAllLines(FSensorSNFileName, Encoding.ASCII);
                }
                if (lines.Length > 0)
                {
                    Boolean first_line = k ? true : false;
                    for (int i = first_line ? 1 : 0; i < lines.Length; i++)
                    {
                        String[] line = lines[i].Split(';');
                        const int total_token = 7;
                        const int partial_token = 4;
                        // Columns 2, 4, 5 and 6 go through Convert.ToInt32, so a non-integer in
                        // any of them aborts the whole load into the catch below.
                        if (line.Length >= total_token)
                        {                            
                            
                            // Example: a sensor_sn.csv row whose increment column holds 41 gives
                            // 42 here, no matching row gives 0 + 1 = 1, and no serial file at all
                            // leaves 0.
                            int last_increment = 0;
                            if (lines_sn != null)
                            {
                                // read the last increment from file
                                last_increment = GetLastIncrement(line[1], line[2], lines_sn) + 1;
                                // Tag is one flag on the shared field, not one per item. Once the
                                // serial file exists, it ends up 1 after any full row, even one
                                // with no matching serial row.
                                SerialNumberFld.Tag = 1;
                            }
                            SensorComboboxItem item = new SensorComboboxItem(
                                    line[0], line[1], Convert.ToInt32(line[2]), last_increment, Convert.ToInt32(line[4]), Convert.ToInt32(line[5]), Convert.ToInt32(line[6]));
                            combo_SensorID.Items.Add(item);
                        }
                        else if (line.Length >= partial_token)
                        {                            
                            // Only columns 0 to 3 are used here, and the sensor_sn.csv lookup of
                            // the full form is skipped.
                            SensorComboboxItem item = new SensorComboboxItem(
                                    line[0], line[1], Convert.ToInt32(line[2]), Convert.ToInt32(line[3]));
                            combo_SensorID.Items.Add(item);
                        }
                    }
                    combo_SensorID.DisplayMember = "Text";
                    if (lastIndex < 0)          // if preselect item select the first
                        lastIndex = 0;
                    // Raises SelectedIndexChanged, which fills the serial fields from the chosen
                    // item. If the list ended up empty, or the old index is past its end, this
                    // throws and the method returns false.
                    combo_SensorID.SelectedIndex = lastIndex;                    
                }
	        }
            catch (Exception ex)
            {
                // The error marker on the sensor list shows the exception text until something
                // clears it.
                WriteErrorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
                WriteErrorProvider.SetError(combo_SensorID, ex.Message);
               return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the sensor file line by line with FileShare.Read, so the file can be opened while
        /// other processes hold it open for reading. File.Open sits before the try, so a missing
        /// file or folder throws to FillCSVSensorList. The catch here only sees errors raised while
        /// reading; it logs them with a hint and returns the lines read so far.
        /// </summary>
        private String[] ReadAllLines()
        {
            // Open the sensor file for reading.
            FileStream fs = System.IO.File.Open(FSensorFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            List<String> fileLines = new List<string>();

            try
            {
                using (StreamReader sr = new StreamReader(fs))
                {
                    String line;
                    while ((line = sr.ReadLine()) != null)
                        fileLines.Add(line);
                }
                fs.Close();
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                if (ex is System.IO.DirectoryNotFoundException)
                {                    
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                                                " - Directory Not Found",
                                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);

                }
                else if (ex is System.IO.FileNotFoundException)
                {                    
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                                                " - File Not Found",
                                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);

                }
                else if (ex is UnauthorizedAccessException)
                {                    
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                                                " - Unauthorized Access",
                                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                }
                // Same error marker as FillCSVSensorList uses, so a read error also shows on the
                // sensor list.
                WriteErrorProvider.BlinkStyle = ErrorBlinkStyle.AlwaysBlink;
                WriteErrorProvider.SetError(combo_SensorID, ex.Message);
            }
            return fileLines.ToArray();
        }
        #endregion CSV File

        #region Server
        /// <summary>
        /// Closes the client connection and the SSH shell, then stops sensorReadout and starts
        /// garralia270app again over a new connection. Failures are only logged.
        /// </summary>
        private void StopServer()
        {            
            // Closing the client first ends the session with sensorReadout before that process is
            // stopped.
            CloseClient();
            if (FShell != null)
            {
                if (FShell.Connected)
                {
                    FShell.Close();
                }

                // Cleared so that the next StartServer opens a fresh shell and registers it with
                // the terminal.
                FShell = null;
            }

            // A separate helper connection, not FShell, switches the processes. An exception from
            // either call is logged, and when the first call throws, the second is skipped.
            GARRALIA270Comm comm = new GARRALIA270Comm(FHost);
            try
            {
                comm.StopSensorReadout();
                comm.StartGARRALIA270app();
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }

        /// <summary>
        /// Opens a client for the configured transport only when none exists. A connect failure
        /// throws to StartServer, whose catch closes and clears a half-made socket.
        /// </summary>
        private void OpenClient()
        {

            if (FUSeSocket)
            {
                if (FSocketClient == null)
                {
                    FSocketClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    // IPAddress.Parse accepts only a literal address, so a host name in settings
                    // fails here with a FormatException.
                    IPEndPoint remoteEP = new IPEndPoint(System.Net.IPAddress.Parse(FHost), FPort);
                    FSocketClient.Connect(remoteEP);
                }
            }
            else
            {
                if (FTcpClient == null)
                {
                    // The constructor resolves the host and connects before returning.
                    FTcpClient = new TcpClient(FHost, FPort);
                }
            }
        }

        /// <summary>
        /// Branches on FUSeSocket, so it closes only the client of the current mode and leaves that
        /// field null. Disconnect(true) runs only on a connected socket, and Close runs in every
        /// case.
        /// </summary>
        private void CloseClient()
        {
            if (FUSeSocket)
            {
                if (FSocketClient != null)
                {
                    if (FSocketClient.Connected)
                    {
                        FSocketClient.Disconnect(true);
                    }
                    FSocketClient.Close();
                    FSocketClient = null;
                }
            }
            else
            {
                if (FTcpClient != null)
                {
                    FTcpClient.Close();
                    FTcpClient = null;
                }
            }
        }

        /// <summary>
        /// Switches the tool strip and all sensor buttons together with a wait cursor;
        /// combo_SensorID and SerialNumberFld are not part of the set.
        /// </summary>
        private void EnableButtonAndCursor(Boolean enable)
        {
            Cursor = enable ? Cursors.Default : Cursors.WaitCursor;

            toolStrip.Enabled = enable;
            btn_ReadSensorSerial.Enabled = enable;
            btn_WriteSensorID.Enabled = enable;
            BlackConnectorBtn.Enabled = enable;
            RedBtnConnectorBtn.Enabled = enable;
            SerialDateTime.Enabled = enable;
            
            ReadRMSBtn.Enabled = enable;
            WriteCompensationBtn.Enabled = enable;
            ResetCompBtn.Enabled = enable;
            AmpComboBox.Enabled = enable;
        }

        /// <summary>
        /// Start sequence: check or upload the server binary over SSH, start it, connect the
        /// client, then switch the menu items. The sequence goes on only when FileExistsOnLinux
        /// returns 1, meaning the binary is present and new enough or was just uploaded. Any other
        /// value, including a declined upload, shows the connection message box.
        /// </summary>
        private void StartServerMenuItem_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, " --------------------------------------------------------------------",
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                // Verify that file exists on the device
                if (FileExistsOnLinux() == 1)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                            String.Format("Starting SensorReadout server at {0}:{1}", FHost, FPort),
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                    // Force to update the UI
                    ConnectionPnl.Refresh();
                    
                    // The result also becomes ServerIsStarted for every sensor button. A false
                    // result leaves FShell open for the next attempt.
                    ServerIsStarted = StartServer();
                    if (ServerIsStarted)
                    {
                        StopServerMenuItem.Enabled = true;
                        StartServerMenuItem.Enabled = false;
                        activateServerDebugToolStripMenuItem.Visible = true;

                        string conn_type = FUSeSocket ? "socket" : "tcp";
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, $"Connected ({conn_type})",
                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Ok), false, true);
                        if (ServerAlreadyRunning)
                        {
                            // When ServerAlreadyRunning is set, the terminal item is disabled.
                            showTerminalToolStripMenuItem.Enabled = false;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "SensorReadout server is already started",
                                             SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                        }
                        else
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "SensorReadout server is started",
                                             SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Ok), false, true);
                        }

                        // Activate again the server debug
                        activateServerDebugToolStripMenuItem.Checked = false;
                        // The debug click handler flips Checked, so clearing it first makes this
                        // click always turn debugging on and send that state to the server.
                        activateServerDebugToolStripMenuItem.PerformClick();                        
                    }
                    else
                    {
                        // Hidden after a failed start so debugging cannot be toggled without a
                        // server.
                        activateServerDebugToolStripMenuItem.Visible = false;
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Disconnected" ,
                                         SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "SensorReadout server failed to start",
                                         SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }
                }
                else
                {
                    Interaction.MsgBox("Cannot establish connection to garralia270 device", MsgBoxStyle.Exclamation);
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            finally
            {
                // The cursor is restored whether the start succeeded, failed or threw.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// On the device, the measuring app is stopped first, and sensorReadout is started only if
        /// the app is confirmed gone. Success means a sensorReadout process is seen afterwards and
        /// the client connects to it. The SSH shell is created once and reused until StopServer
        /// clears it.
        /// </summary>
        private Boolean StartServer()
        {
            Boolean ret = false;
            GARRALIA270Comm comm = new GARRALIA270Comm(FHost);
            try
            {
                // FTerminal.Init runs only when the shell is created, so the terminal keeps the
                // same shell across restarts until StopServer clears it.
                if (FShell == null)
                {
                    FShell = new SshShell(FHost, FUserName, FPwd);
                    FShell.Connect();
                    FTerminal.Init(FShell);
                }

                comm.StopGARRALIA270app();
                // If that process is still listed, ret stays false and sensorReadout is not
                // started.
                if (!comm.ProcessRunning("garralia270app"))
                {
                    comm.StartSensorReadout(FShell);
                    // ret is true only when a sensorReadout process is seen after the start
                    // command.
                    ret = comm.ProcessRunning("sensorReadout");
                }                
                // Runs whatever ret is. A failed connection is logged and makes the start fail.
                OpenClient();
            }
            catch (Exception ex)
            {
                // Any exception, including one from OpenClient, overrides a true ret and leaves no
                // half-open client behind.
                ret = false;
                CloseClient();
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            return ret;
        }

        /// <summary>
        /// Stops the processes on the device first, then resets the menu items and ServerIsStarted,
        /// so every sensor button does nothing until the next start.
        /// </summary>
        private void StopServerMenuItem_Click(object sender, EventArgs e)
        {
            StopServer();
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Disconnected",
				                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
            activateServerDebugToolStripMenuItem.Visible = false;
            StopServerMenuItem.Enabled = false;
            StartServerMenuItem.Enabled = true;
            ServerIsStarted = false;
            FTerminal.Disconnect();
        }

        /// <summary>
        /// Disables the item after one use even when the stop call threw, since StopGarralia270app
        /// only logs errors.
        /// </summary>
        private void stop_Garralia270appToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopGarralia270app();
            stop_Garralia270appToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Starts the device process through a fresh GARRALIA270Comm; failures are only logged.
        /// </summary>
        private void StartGarralia270app()
        {
            GARRALIA270Comm comm = new GARRALIA270Comm(FHost);
            try
            {
                comm.StartGARRALIA270app();
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }

        /// <summary>
        /// Counterpart of StartGarralia270app, with the same error handling.
        /// </summary>
        private void StopGarralia270app()
        {
            GARRALIA270Comm comm = new GARRALIA270Comm(FHost);
            try
            {
                comm.StopGARRALIA270app();
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }

        /// <summary>
        /// Sets the device clock to the PC's current time in UTC with a date -s "yyyy-MM-dd
        /// HH:mm:ss" command. It runs over its own SSH exec session, which is closed afterwards
        /// even when the command throws, because the catch only logs.
        /// </summary>
        private void SetDeviceDateTime()
        {            
            SshExec comm = null;
            try
            {
                comm = new SshExec(FHost, FUserName, FPwd);
                comm.Connect();

               
                String out1 = String.Empty;
                String out2 = String.Empty;

                // UTC, not local time, so the device clock is set to UTC.
                DateTime now = DateTime.UtcNow;
                string cmd = string.Format("date -s \"{0}\"",now.ToString("yyyy-MM-dd HH:mm:ss"));
                comm.RunCommand(cmd, ref out1, ref out2);

                out1 = out1.Replace("\n", String.Empty);
                out2 = out2.Replace("\n", String.Empty);

                Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            if (comm != null)
            {
                comm.Close();
            }
        }

        /// <summary>
        /// Returns 1 when /sbin/sensorReadout exists and its major.minor version is not below this
        /// tool's. Returns 0 when the file is missing, -2 when its version is older or cannot be
        /// found, and -1 when the SSH session fails. For 0 and -2 it asks to upload, and after
        /// CopyServerFileToLinux it returns 1 whether or not the upload worked, since the copy only
        /// logs its errors.
        /// </summary>
        private int FileExistsOnLinux()
        {            
            SshExec comm = null;
            // Stays 1 on the normal path, where the file exists and the version passes.
            int ret = 1;
            try
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Connecting to garralia270 device",
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                comm = new SshExec(FHost, FUserName, FPwd);
                comm.Connect();
                if (comm.Connected)
                {
                    String out1 = String.Empty;
                    String out2 = String.Empty;
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Checking sensorReadout server",
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                    // Exit status 1 means the binary is missing; any other status is treated as
                    // present.
                    string cmd = "[ -f /sbin/sensorReadout ] && return 0 || return 1";

                    int result = comm.RunCommand(cmd, ref out1, ref out2);

                    out1 = out1.Replace("\n", String.Empty);
                    if (result == 1)
                    {
                        ret = 0;
                    }
                    else
                    {
                        // read the help line from servet to get the version
                        cmd = "grep '$header' /sbin/sensorReadout";
                        // The single quotes keep $header literal, so grep searches the binary for
                        // that text. The version is whatever follows the first ':' in the output,
                        // with newlines already removed.
                        comm.RunCommand(cmd, ref out1, ref out2);
                        out1 = out1.Replace("\n", String.Empty);
                        String[] parts = out1.Split(':');
                        if (parts.Length > 1)
                        {
                            ServerVersion = parts[1];
                            Version sv = new Version(ServerVersion);
                            Version av = new Version(FileVersion);
                            // verify only major & minor version numbers
                            Version s = new Version(sv.Major, sv.Minor);
                            Version a = new Version(av.Major, av.Minor);
                            if (s.CompareTo(a) < 0)
                            {
                                ret = -2; // server old version
                            }
                        }
                        else
                        {
                            // No ':' in the output means no version was found, and that case is
                            // handled like an old server.
                            ret = -2; // server old version
                        }
                    }
                }
                else
                {
                    ret = -1;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a version string that new Version cannot parse, counts
                // as a connection failure.
                ret = -1;
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            finally
            {
                // The exec session is closed before any prompt, so an upload opens its own
                // connections.
                if (comm != null)
                {
                    comm.Close();
                    comm = null;
                }
            }

            if (ret == 0)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "SensorReadout server is missing",
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);

                if (Interaction.MsgBox("Server exe file is missing on garralia270 device. Upload it to device?",
                       MsgBoxStyle.Question | MsgBoxStyle.YesNo | MsgBoxStyle.Critical) == MsgBoxResult.Yes)
                {
                    CopyServerFileToLinux();
                    ret = 1;
                }
            }
            else if (ret == -2)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "SensorReadout server too old version",
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);

                if (Interaction.MsgBox($"Server version {ServerVersion} less than {FileVersion}. Upload new server exe?",
                       MsgBoxStyle.Question | MsgBoxStyle.YesNo | MsgBoxStyle.Critical) == MsgBoxResult.Yes)
                {
                    CopyServerFileToLinux();
                    ret = 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Called by the SCP session when a file transfer ends. It logs the library's message, then
        /// opens a separate SSH exec session to set the uploaded file's permissions.
        /// </summary>
        private void OnEndTransfertFile(string src, string dst, int transferredBytes, int totalBytes, string msg)
        {
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, msg,
                                     SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

            SshExec comm = null;
            try
            {
                comm = new SshExec(FHost, FUserName, FPwd);
                comm.Connect();
                
                String out1 = String.Empty;
                String out2 = String.Empty;

                // Example: "/sbin/sensorReadout" gets 0777, while any destination containing
                // "etc", such as SCRIPT_REMOTEPATH, gets 0755.
                String cmd = "chmod 0777 " + dst;
                if (dst.Contains("etc"))
                {
                    cmd = "chmod 0755 " + dst;
                }

                comm.RunCommand(cmd, ref out1, ref out2);                
                Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            if (comm != null)
            {
                comm.Close();
            }
        }

        /// <summary>
        /// Logs each progress message from the SCP session unchanged.
        /// </summary>
        private void OnProgressTransfertFile(string src, string dst, int transferredBytes, int totalBytes, string msg)
        {
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, msg,
                                     SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
        }

        /// <summary>
        /// Logs the start message of each transfer.
        /// </summary>
        private void OnStartTransfertFile(string src, string dst, int transferredBytes, int totalBytes, string msg)
        {
            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, msg,
                                     SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
        }

        /// <summary>
        /// Uploads the local Resources copy of sensorReadout to SERVER_REMOTEPATH over SCP. The
        /// handlers are attached after Connect and before To, so this transfer's start, progress
        /// and end are logged and the end handler sets permissions. Errors from any step are
        /// logged, and the session is closed in every case.
        /// </summary>
        private void CopyServerFileToLinux()
        {
            FSM.DotNetSSH.Scp shell = null;
            try
            {
                // SetDeviceDateTime catches its own errors, so a failed clock update does not stop
                // the upload.
                SetDeviceDateTime();
                shell = new FSM.DotNetSSH.Scp(FHost, FUserName, FPwd);
                shell.Connect();

                shell.OnTransferStart += OnStartTransfertFile;
                shell.OnTransferProgress += OnProgressTransfertFile;
                shell.OnTransferEnd += OnEndTransfertFile;

                shell.To(FSensorReadoutLocalPath, SERVER_REMOTEPATH);
                Thread.Sleep(500);
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            finally
            {
                if (shell != null)
                {
                    shell.Close();
                }
            }
        }
        #endregion Server

        #region Client
        /// <summary>
        /// Reports the Connected property of the client for the current mode, or false when none
        /// exists. That property reflects the state at the last I/O operation, so a server that
        /// went away is noticed only after a send or receive fails.
        /// </summary>
        private Boolean ClientConnected()
        {
            if (FUSeSocket)
            {
                if (FSocketClient != null)
                    return FSocketClient.Connected;
            }
            else
            {
                if (FTcpClient != null)
                    return FTcpClient.Connected;
            }
            return false;
        }        

        /// <summary>
        /// Only while a server start has succeeded: flips the debug check mark and, if the client
        /// is connected, sends a debug-print request with the new state. No reply is read.
        /// </summary>
        private void activateServerDebugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ServerIsStarted)
            {
                activateServerDebugToolStripMenuItem.Checked = !activateServerDebugToolStripMenuItem.Checked;                
                try
                {
                    if (ClientConnected())
                    {
                        FAnalogMessage.CreateServerDebugPrint(activateServerDebugToolStripMenuItem.Checked);
                        if (FUSeSocket)
                        {
                            FAnalogMessage.SendBytes(FSocketClient);
                        }
                        else
                        {
                            FAnalogMessage.SendBytes(FTcpClient.GetStream());
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors here are logged with the Info colour.
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                }
            }
        }

        /// <summary>
        /// Reuses the one terminal window made in the constructor: shows it the first time and
        /// raises it afterwards.
        /// </summary>
        private void showTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!FTerminal.Visible)
                FTerminal.Show();
            else
                FTerminal.BringToFront();
        }
        #endregion Client

        #region AnalogMessages
        /// <summary>
        /// Runs for user choices and for selections made in code by FillCSVSensorList and
        /// SetSensorInfo. It sets the item's AsString as tooltip and loads its serial parts without
        /// sensor data, so the calibration labels keep their last values.
        /// </summary>
        private void combo_SensorID_SelectedIndexChanged(object sender, EventArgs e)
        {
	        if (combo_SensorID.SelectedIndex >= 0)
	        {
		        SensorComboboxItem cb = combo_SensorID.Items[combo_SensorID.SelectedIndex] as SensorComboboxItem;
                FToolTip.SetToolTip(combo_SensorID, cb.AsString());
                ShowSensorInfo(cb, null);
            }
	        else
	        {
      	        // With no selection only the prefix box is cleared; the year and increment keep
      	        // their values.
      	        Serial1Fld.Text = String.Empty;
	        }
        }

        /// <summary>
        /// Finds the first sensor_sn.csv row whose column 1 equals hard_id and whose column 2
        /// equals prefix, both as exact strings, and returns column 3 as an integer, or 0 when no
        /// row matches. A prefix of "07" therefore does not match "7", unlike in SetLasIncrement. A
        /// row too short for the columns read throws, which aborts FillCSVSensorList.
        /// </summary>
        Int32 GetLastIncrement(string hard_id, string prefix, string[] lines)
        {
            List<string[]> items = lines.Select(l => l.Split(';')).ToList();
            foreach (string[] item in items)
            {
                if (item[1] == hard_id && item[2] == prefix)
                    return Convert.ToInt32(item[3]);
            }
            return 0;
        }

        /// <summary>
        /// Finds the list item for a sensor reply and shows it. The id must equal the item's FID
        /// read as hex (e.g. "1A" matches 26), and the prefix must match unless the sensor's prefix
        /// is 0. The first match wins, and no match shows nothing. Unlike SetSensorInfo, it neither
        /// changes the selection nor fills sensor_data.
        /// </summary>
        void ShowSensorInfo(AnalogMessage.SensorData sensor_data)
        {
            Int32 serial_prefix = GetSerialPrefix(sensor_data.serial_number);
            foreach (SensorComboboxItem item in combo_SensorID.Items)
            {
                // An FID that is not valid hex throws a FormatException to the caller's catch.
                if (Convert.ToInt16(item.FID, 16) == sensor_data.id)
                {
                    // sensors with equal ID but different serial prefix
                    // e.g. RS-115-14  with FGKJ932
                    //      RS-115-21  with SE3NAAIA
                    if (item.FSerialPrefix == serial_prefix || serial_prefix == 0)
                    {
                        ShowSensorInfo(item, sensor_data);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the serial parts from the list item and, when sensor_data is given, the pre-amp
        /// and calibration labels from the sensor; with null only the serial parts change.
        /// </summary>
        void ShowSensorInfo(SensorComboboxItem cb, AnalogMessage.SensorData sensor_data)
        {
            // from sensor file, update the last prefix and number
            Serial1Fld.Text = cb.FSerialPrefix.ToString().PadLeft(3, '0');
            SerialDateTime.Value = cb.FSerialDate;
            // The handler is detached while loading, so the loaded value is not written back into
            // the item and the Tag set by the caller survives. The finally block reattaches it
            // even if setting Value throws.
            SerialNumberFld.ValueChanged -= SerialNumberFld_ValueChanged;
            try
            {
                SerialNumberFld.Value = cb.FSerialLastInc;
            }
            finally {
                SerialNumberFld.ValueChanged += SerialNumberFld_ValueChanged;
            }
            
            // Tag 1 shows the increment in blue as an auto value.
            if ((int)SerialNumberFld.Tag == 1)
            {
                SerialNumberFld.ForeColor = Color.Blue;                
            }
            else 
            {
                SerialNumberFld.ForeColor = SystemColors.WindowText;
            }

            if (sensor_data != null)
            {
                SensorAmpLabel.Text = sensor_data.pre_amp.ToString("n2");
                // An uncalibrated sensor shows "No", "-" and a compensation of 0.0 whatever
                // compensation it reported.
                if (sensor_data.calibrated)
                {
                    CalibratedLabel.Text = "Yes";
                    CalibrationDateLabel.Text = sensor_data.calibrated_date.ToString("yyyy-MM-dd");
                    SensorCompensationTextBox.Text = sensor_data.compensation.ToString("n2");
                }
                else
                {
                    CalibratedLabel.Text = "No";
                    CalibrationDateLabel.Text = "-";
                    SensorCompensationTextBox.Text = "0.0";
                }
            }
        }

        /// <summary>
        /// Takes the first three of nine digits of the serial number: 12345678 pads to "012345678"
        /// and gives 12, and 123456789 gives 123. A serial of 999,999 or less yields 0, which both
        /// matchers treat as any prefix. A ten-digit serial is not padded and gives its own first
        /// three digits.
        /// </summary>
        private Int32 GetSerialPrefix(UInt32 serialNumber)
        {
            UInt16 prefix = 0;
            if (!UInt16.TryParse(serialNumber.ToString().PadLeft(9, '0').Substring(0, 3), out prefix))
            {
                prefix = 0;
            }
            return prefix;
        }

        /// <summary>
        /// Works like ShowSensorInfo(sensor_data), but it also selects the matching item and copies
        /// its measure type, reference and name into sensor_data through ref. Later code, such as
        /// GetCompensation and the confirmation texts, therefore uses the list's values. With no
        /// match, sensor_data and the selection stay unchanged.
        /// </summary>
        void SetSensorInfo(ref AnalogMessage.SensorData sensor_data)
        {
            Int32 serial_prefix = GetSerialPrefix(sensor_data.serial_number);
            foreach (SensorComboboxItem item in combo_SensorID.Items)
            {
                if (Convert.ToInt16(item.FID, 16) == sensor_data.id)
                {
                    // sensors with equal ID but different serial prefix
                    // e.g. RS-115-14  with FGKJ932
                    //      RS-115-21  with SE3NAAIA
                    if (item.FSerialPrefix == serial_prefix || serial_prefix == 0)
                    {
                        // When the index changes, this raises SelectedIndexChanged, which first
                        // shows the item without sensor data; the call below then fills the sensor
                        // labels.
                        combo_SensorID.SelectedItem = item;
                        sensor_data.type_measure = item.FTypeMeasure;
                        // The reference becomes a Single, and calibration subtracts FRMS from it.
                        sensor_data.reference = Convert.ToSingle(item.FReference);
                        sensor_data.name = item.FValue;
                        ShowSensorInfo(item, sensor_data);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Blocks until the server sends data or the timeout set by the caller expires; a timeout
        /// surfaces as an exception in the caller's catch. The result tests only the array length,
        /// 8192 here, so every call that does not throw returns true. The received byte count is
        /// not kept, and each parser gets the whole buffer.
        /// </summary>
        bool ReadBuffer()
        {
            // A receive that returns no bytes leaves at least the first byte zeroed instead of the
            // previous reply fully intact.
            System.Buffer.SetByte(FData, 0, 0);             // erase first byte
            if (FUSeSocket)
            {
                FSocketClient.Receive(FData);
            }
            else
            {
                FTcpClient.GetStream().Read(FData, 0, FData.Length);
            }
            return FData.Length != 0;
        }
        #endregion AnalogMessages

        private void clearLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logTextBox.Clear();
        }

        /// <summary>
        /// Clipboard.SetText rejects an empty string, so an empty log clears the clipboard instead.
        /// </summary>
        private void copyToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var text = String.Empty;
            text =  logTextBox.Text;

		    if (text.Length > 0)
			    Clipboard.SetText(text);
		    else
			    Clipboard.Clear();
        }        

        /// <summary>
        /// Stores the picked year in the selected item. ShowSensorInfo setting SerialDateTime.Value
        /// also passes through here and writes the same value back.
        /// </summary>
        private void SerialDateTime_ValueChanged(object sender, EventArgs e)
        {
            if (combo_SensorID.SelectedIndex >= 0)
            {
                (combo_SensorID.Items[combo_SensorID.SelectedIndex] as SensorComboboxItem).FSerialDate = SerialDateTime.Value;
            }
        }

        /// <summary>
        /// Sends a sensor read request for the selected connector, channel 2 for black and 3 for
        /// red (the values in the radio buttons' Tags), and parses one reply into sensor_data.
        /// Returns the parser's code, which every caller treats as success when 0. The channel is
        /// set after parsing, and exceptions such as timeouts propagate.
        /// </summary>
        Int32 ReadSensorSetup(ref AnalogMessage.SensorData sensor_data)
        {
            Int32 ret = 0;
            FAnalogMessage.CreateSensorReadMessage(BlackConnectorBtn.Checked ? 2 : 3);
            if (FUSeSocket)
            {
                // Timeouts persist on the connection, so each sender sets its own: 1000 ms here,
                // 5000 ms for the RMS request.
                FSocketClient.ReceiveTimeout = 1000;
                FSocketClient.SendTimeout = 1000;
                FAnalogMessage.SendBytes(FSocketClient);
            }
            else
            {
                NetworkStream stream = FTcpClient.GetStream();
                stream.ReadTimeout = 1000;
                stream.WriteTimeout = 1000;
                FAnalogMessage.SendBytes(stream);
            }

            if (ReadBuffer())
            {
                ret = FAnalogMessage.HandleSensorReadReplyMessage(FData, FData.Length, ref sensor_data);
                sensor_data.channel = BlackConnectorBtn.Checked ? 2 : 3;
            }
            return ret;
        }

        /// <summary>
        /// Reads the sensor on the chosen connector, logs its serial, id and calibration, then
        /// selects the matching list item. Does nothing until a start has succeeded. The button
        /// stays disabled for the whole request, and the inner catch logs errors from the exchange
        /// itself.
        /// </summary>
        void btn_ReadSensorSerial_Click(object sender, EventArgs e)
        {
            if (ServerIsStarted)
            {
                try
                {
                    btn_ReadSensorSerial.Enabled = false;
                    if (ClientConnected())
                    {
                        try
                        {
                            AnalogMessage.SensorData sensor_data = new AnalogMessage.SensorData();
                            Int32 ret = ReadSensorSetup(ref sensor_data);
                            if (ret == 0)
		                    {
			                    if (sensor_data.calibrated)
                                {
                                    // The serial is padded to nine digits, so 12345678 is logged
                                    // as 012345678; measure type 0 is logged as US and any other
                                    // value as Audio.
                                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, string.Format("Serial Number: {0}. ID: 0x{1:X}. Type of measure: {2}. Calibrated with {3}dB. Date: {4}",
                                        sensor_data.serial_number.ToString().PadLeft(9, '0'), sensor_data.id,
                                        sensor_data.type_measure == 0 ? "US" : "Audio", sensor_data.compensation.ToString("n2"), sensor_data.calibrated_date.ToString("yyyy-MM-dd")), SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Ok), false, true);
                                }
                                else
                                {
                                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, string.Format("Serial Number: {0}. ID: 0x{1:X}.  ",
                                        sensor_data.serial_number.ToString().PadLeft(9, '0'), sensor_data.id), SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                                }
                                // Cleared before SetSensorInfo so the increment loaded for the
                                // matched item shows in the normal colour.
                                SerialNumberFld.Tag = 0;                            
                                SetSensorInfo(ref sensor_data);
                            }
			                else
			                {
                                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, string.Format("Error. Return code {0}", ret),
                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
			                }                            
                        }
                        catch (Exception ex)
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                }
                finally
                {
                    btn_ReadSensorSerial.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Requires a started server, a selection and a connected client, and asks for confirmation
        /// showing the BuildSerial value padded to nine digits before calling WriteSensor.
        /// </summary>
        private void btn_WriteSensorID_Click(object sender, EventArgs e)
        {
	        if (ServerIsStarted && combo_SensorID.SelectedIndex >= 0 && ClientConnected())
	        {
                SensorComboboxItem cb = combo_SensorID.Items[combo_SensorID.SelectedIndex] as SensorComboboxItem;
                string serial_number = cb.BuildSerial().ToString().PadLeft(9, '0');		   
                String s = String.Format("Write '{0}' with {1}?", cb.FValue,serial_number);
                if (Interaction.MsgBox(s, MsgBoxStyle.Question | MsgBoxStyle.YesNo | MsgBoxStyle.Critical) == MsgBoxResult.Yes)
                {
                    WriteSensor(cb);
                }
	        }
        }        

        /// <summary>
        /// Writes id, serial, pre-amp and measure type from the list item into the sensor on the
        /// chosen connector, then checks the serial in the reply. On a match it saves the increment
        /// to sensor_sn.csv and bumps the field, so the next sensor gets the next serial. On a
        /// mismatch or error code it logs and changes the error marker. The button is disabled
        /// until the call ends.
        /// </summary>
        private void WriteSensor(SensorComboboxItem cb)
        {
		    btn_WriteSensorID.Enabled = false;
            try
            {
                AnalogMessage.SensorData sensor_data = new AnalogMessage.SensorData();
                // The id comes from the current selection, which is the same item as cb when
                // called from btn_WriteSensorID_Click.
                sensor_data.id = SelectedSensorId();
                sensor_data.serial_number = cb.BuildSerial();
                sensor_data.pre_amp = cb.FAmp;
                sensor_data.type_measure = cb.FTypeMeasure;
                sensor_data.channel = BlackConnectorBtn.Checked ? 2 : 3;        // write into selected sensor

                FAnalogMessage.CreateSensorSetupMessage(sensor_data);
			    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,  
                    $"Writing serial number: {sensor_data.serial_number}. "+
                    $"sensor Id: 0x{sensor_data.id:X}, "+
                    $"Amp: {sensor_data.pre_amp}. "+
                    $"Type of measure: {(sensor_data.type_measure==0 ? "US": "Audio")}", 
                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);                

                if (FUSeSocket)
                {
                    FSocketClient.ReceiveTimeout = 1000;
                    FSocketClient.SendTimeout = 1000;
                    FAnalogMessage.SendBytes(FSocketClient);
                }
                else
                {
                    NetworkStream stream = FTcpClient.GetStream();
                    stream.ReadTimeout = 1000;
                    stream.WriteTimeout = 1000;
                    FAnalogMessage.SendBytes(stream);
                }

                if (ReadBuffer())
                {
                    AnalogMessage.SensorData sensor_data_set = new AnalogMessage.SensorData(); ;
                    Int32 ret = FAnalogMessage.HandleSensorSetupReplyMessage(FData, FData.Length, ref sensor_data_set);
                    if (ret == 0)
                    {
                        // Success is decided by the serial alone; the other echoed fields are only
                        // logged.
                        if (sensor_data_set.serial_number == sensor_data.serial_number)
                        {
                            // increment serial field, allow to write multiple sensor with serial growing
                            cb.FSerialLastInc = Convert.ToInt32(SerialNumberFld.Value);
                            // Saved before the increment, so the file holds the value just
                            // written, e.g. 41, and the next load offers 42.
                            SetLasIncrement(cb);
                            WriteErrorProvider.Clear();
                            // Raises SerialNumberFld_ValueChanged, which stores the new value in
                            // cb and resets Tag to 0, so Tag is set to 1 only after this line.
                            SerialNumberFld.Value++;
                            SerialNumberFld.Tag = 1;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                                     $"++ succesfully write serial number {sensor_data_set.serial_number}. Id= 0x{sensor_data_set.id:X}. pre_amp= {sensor_data_set.pre_amp} dB",
                                     SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                        }
                        else
                        {
                            WriteErrorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                            WriteErrorProvider.SetError(btn_WriteSensorID, "Failed to write sensor");
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, $"-- failed to write serial number. write {sensor_data.serial_number} but read {sensor_data_set.serial_number}",
                                     SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        }
                    }
                    else
                    {
                        // For an error code only the blink style changes; no error text is set on
                        // a control here.
                        WriteErrorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, $"-- write failed. Error return code {ret}",
                                 SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            finally
            {
		        btn_WriteSensorID.Enabled = true;
            }
        }

        /// <summary>
        /// Rewrites sensor_sn.csv with cb's increment in column 3 of the first row whose column 1
        /// equals cb.FID and whose column 2 equals cb.FSerialPrefix as a number, so "007" matches
        /// prefix 7. No matching row leaves the file unchanged and adds no row. Read, parse and
        /// write errors are only logged. The file is read as ASCII and written with WriteAllLines'
        /// default UTF-8 encoding.
        /// </summary>
        void SetLasIncrement(SensorComboboxItem cb)
        {
            try
            {
                // read the last increment from file
                String[] lines = System.IO.File.ReadAllLines(FSensorSNFileName, Encoding.ASCII);
                List<string[]> items = lines.Select(l => l.Split(';')).ToList();
                Int32 ret = combo_SensorID.Items.IndexOf(cb);

                Int32 line_index = 0;
                foreach (string[] item in items)
                {
                    if (item[1] == cb.FID && Convert.ToInt32(item[2]) == cb.FSerialPrefix)
                    {
                        item[3] = cb.FSerialLastInc.ToString();
                        lines[line_index] = String.Join(";",item);
                        // Only the changed line differs; every other line is written back as it
                        // was read.
                        System.IO.File.WriteAllLines(FSensorSNFileName, lines);
                        break;
                    }
                    line_index++;
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }

        /// <summary>
        /// Returns the selected item's GetId value, or 0 with no selection.
        /// </summary>
        Int32 SelectedSensorId()
        {
            if (combo_SensorID.SelectedIndex >= 0)
	        {
		        SensorComboboxItem cb = combo_SensorID.Items[combo_SensorID.SelectedIndex] as SensorComboboxItem;
                return cb.GetId();
		    }
		    return 0;
        }

        /// <summary>
        /// Returns the FAmp of the chosen sensitivity item, or 0 when none is selected.
        /// </summary>
        Int32 SelectedAmp()
        {
            if (AmpComboBox.SelectedItem != null)
            {
                return (AmpComboBox.SelectedItem as SensivityComboboxItem).FAmp;
            }
            return 0;
        }

        /// <summary>
        /// Three steps run on one connection: read the sensor setup, match the list item to fill
        /// reference and name, then request an AC RMS reading at the selected sensitivity. The
        /// reading is converted to dB, stored in FRMS for calibration, and logged with two values
        /// rounded to one decimal.
        /// </summary>
        private void ReadRMSBtn_Click(object sender, EventArgs e)
        {
		    if (ServerIsStarted)
		    {
			    try
			    {
				    ReadRMSBtn.Enabled = false;
				    if (ClientConnected())
				    {
					    try
					    {
                            WriteErrorProvider.Clear();
                            AnalogMessage.SensorData sensor_data = new AnalogMessage.SensorData();
                            Int32 ret = ReadSensorSetup(ref sensor_data);
			  
                            if (ret == 0)
			                {
                                SetSensorInfo(ref sensor_data);
					            FAnalogMessage.CreateSensorACRMSReadRequestMessage(ref sensor_data,SelectedAmp());
                                if (FUSeSocket)
                                {
    					            // Longer timeouts than the 1000 ms used for setup and write
    					            // requests.
    					            FSocketClient.ReceiveTimeout = 5000;
    					            FSocketClient.SendTimeout = 5000;
    					            FAnalogMessage.SendBytes(FSocketClient);
                                }
                                else
                                {
                                    NetworkStream stream = FTcpClient.GetStream();
                                    stream.ReadTimeout = 5000;
                                    stream.WriteTimeout = 5000;
                                    FAnalogMessage.SendBytes(stream);
                                }

                                if (ReadBuffer())
                                {
                                    Single rms = 0;
                                    Int32 calib_rms = 0;
                                    Int32 rounded_rms = 0;
                                    ret = FAnalogMessage.HandleSensorACRMSReadReplyMessage(FData, FData.Length, ref rms);
                                    if (ret == 0)
                                    {
                                        // round half up for calculate compensation
                                        Double r = Math.Log10(rms * 1000000);
                                        // An rms of 0 gives negative infinity and a negative rms
                                        // gives NaN. Both zero the results and blink an error,
                                        // which leaves FRMS at 0 rather than the -999999 marker.
                                        if (Double.IsNegativeInfinity(r) || Double.IsNaN(r))
                                        {
                                            FRMS = 0;
                                            rounded_rms = 0;
                                            calib_rms = 0;
                                            WriteErrorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                                            WriteErrorProvider.SetError(ReadRMSBtn, "Read RMS failed");
                                        }
                                        else
                                        {
                                            // FRMS = 20·log10(rms·10^6) − pre_amp. Example: rms
                                            // 0.01 gives log10(10000) = 4, so 80 dB, and a pre_amp
                                            // of 40 leaves 40.0.
                                            FRMS = (float)(20 * r) - sensor_data.pre_amp;
                                            // Rounds to one decimal by hand: 40.37 becomes 4037,
                                            // the last digit 7 is 5 or more so 10 is added to give
                                            // 4047, and dividing by 10 gives 404, logged as 40.4.
                                            // A negative value has a negative remainder, so -3.27
                                            // becomes -327 and then -32, that is -3.2, truncated
                                            // rather than rounded.
                                            rounded_rms = (Int32)(FRMS * 100);
                                            if (rounded_rms % 10 >= 5)
                                                rounded_rms += 10;
                                            rounded_rms /= 10;

                                            // The same rounding is applied to the reading plus the
                                            // compensation the sensor reported.
                                            calib_rms = (Int32)((FRMS + sensor_data.compensation) * 100);
                                            if (calib_rms % 10 >= 5)
                                                calib_rms += 10;
                                            calib_rms /= 10;
                                        }
                                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                                                                String.Format("RMS value: {0}mV. {1}dB. Rounded value: {2}dB. Calibrated value: {3}dB",
                                                                    (rms * 1000).ToString(Fnfi), FRMS.ToString(Fnfi), (rounded_rms / 10.0).ToString(Fnfi), (calib_rms / 10.0).ToString(Fnfi)),
                                                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                                    }
                                    else
                                    {
                                        // A failed RMS reply restores the marker, so calibration
                                        // is refused until a new read succeeds.
                                        FRMS = -999999;
                                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, string.Format("Error. Return code {0}. size {1}", ret, FData.Length),
                                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                                    }
                                }
                            }
                            else
                            {
                                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "-- Read sensor setup failed. Error return code " + ret.ToString(),
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                }
                finally
                {
                    ReadRMSBtn.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Compensation is the list item's reference minus the last dB reading: a reference of 40
        /// and an FRMS of 38.6 give 1.4 dB. The result depends on FRMS, not on the rms argument, so
        /// it reflects whichever sensor was last read with Read RMS.
        /// </summary>
        private Single GetCompensation(AnalogMessage.SensorData sensor_data, Single rms)
        {
            return sensor_data.reference - FRMS;
        }

        /// <summary>
        /// Calibrates the connected sensor: reads its setup, refuses when no RMS reading is stored,
        /// computes the compensation, asks for confirmation, sends a calibrate request and checks
        /// the compensation echoed back.
        /// </summary>
        private void WriteCompensationBtn_Click(object sender, EventArgs e)
        {
            if (ServerIsStarted)
            {
                try
                {
                    WriteCompensationBtn.Enabled = false;
                    if (ClientConnected())
                    {
                        try
                        {
                            AnalogMessage.SensorData sensor_data = new AnalogMessage.SensorData();
                            Int32 ret = ReadSensorSetup(ref sensor_data);

                            if (ret == 0)
                            {
                                if (FRMS == -999999)
                                {
                                    String s_msg = String.Format("Read RMS before calibrate '{0}'", sensor_data.name);
                                    Interaction.MsgBox(s_msg, MsgBoxStyle.Exclamation);
                                    // The early return still passes through finally, so the button
                                    // is re-enabled.
                                    return;
                                }
                                // Fills reference and name from the list, which GetCompensation
                                // and the confirmation text use.
                                SetSensorInfo(ref sensor_data);
                                
                                sensor_data.compensation = GetCompensation(sensor_data, FRMS);
			                    // DateTime.Today is the PC's local date.
			                    sensor_data.calibrated_date = DateTime.Today;
                                sensor_data.channel = BlackConnectorBtn.Checked ? 2 : 3;        // write into selected sensor

                                String s = String.Format("Calibrate '{0}' with {1}dB?", sensor_data.name, sensor_data.compensation);
					            if (Interaction.MsgBox(s, MsgBoxStyle.Question | MsgBoxStyle.YesNo | MsgBoxStyle.Critical) == MsgBoxResult.Yes)
					            {
						            FAnalogMessage.CreateSensorCalibrateMessage(sensor_data);
						            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                                                String.Format("Calibrate sensor Id: 0x{0:X} with {1}dB",sensor_data.id, sensor_data.compensation.ToString("n2")),
							                     SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                                    if (FUSeSocket)
                                    {
                                        FSocketClient.ReceiveTimeout = 1000;
                                        FSocketClient.SendTimeout = 1000;
                                        FAnalogMessage.SendBytes(FSocketClient);
                                    }
                                    else
                                    {
                                        NetworkStream stream = FTcpClient.GetStream();
                                        stream.ReadTimeout = 1000;
                                        stream.WriteTimeout = 1000;
                                        FAnalogMessage.SendBytes(stream);
                                    }

                                    if (ReadBuffer())
                                    {
                                        AnalogMessage.SensorData sensor_data_set = new AnalogMessage.SensorData();
                                        ret = FAnalogMessage.HandleSensorCalibrateReplyMessage(FData, FData.Length, ref sensor_data_set);
                                        if (ret == 0)
                                        {
                                            // check if overslagen
                                            if ( Math.Abs(sensor_data_set.compensation - sensor_data.compensation) > 0.1)
                                            {
                                                // Reached when the echoed compensation differs by
                                                // more than 0.1 dB, e.g. 1.40 written and 1.60 read;
                                                // the error marker is placed on btn_WriteSensorID.
                                                WriteErrorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                                                WriteErrorProvider.SetError(btn_WriteSensorID, "Failed to calibrate sensor");
                                                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, $"-- calibration failed. write {sensor_data.compensation.ToString("n2")}dB but read {sensor_data_set.compensation.ToString("n2")}dB",
                                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                                            }
                                            else
                                            {
                                                // Refreshes the labels from sensor_data as sent; its
                                                // calibrated flag still comes from the setup read
                                                // made before calibrating.
                                                ShowSensorInfo(sensor_data);
                                                WriteErrorProvider.Clear();
                                                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                                                        $"++ succesfully calibrate sensor Id= 0x{sensor_data_set.id:X} with {sensor_data_set.compensation.ToString("n2")}dB. Date: {sensor_data_set.calibrated_date.ToString("yyyy-MM-dd")}",
                                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Ok), false, true);
                                            }
                                        }
                                        else
                                        {
                                            WriteErrorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                                            WriteErrorProvider.SetError(btn_WriteSensorID, "Failed to calibrate sensor");
                                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, $"-- calibration failed. Error return code {ret}",
                                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, $"-- Read sensor setup failed. Error return code {ret}",
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                }
                finally
                {
                    WriteCompensationBtn.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Sets the sensor's compensation to 0 with the same calibrate request, only when the
        /// compensation read back is not already 0 and the user confirms. No earlier RMS reading is
        /// needed. The reply is checked with the same 0.1 dB tolerance as calibration.
        /// </summary>
        private void ResetCompBtn_Click(object sender, EventArgs e)
        {
            if (ServerIsStarted)
            {
                try
                {
                    ResetCompBtn.Enabled = false;
                    if (ClientConnected())
                    {
                        try
                        {
                            WriteErrorProvider.Clear();
                            AnalogMessage.SensorData sensor_data = new AnalogMessage.SensorData();
                            Int32 ret = ReadSensorSetup(ref sensor_data);

                            if (ret == 0)
                            {
                                // Exact comparison, so any stored non-zero value, however small,
                                // leads to the reset prompt.
                                if (sensor_data.compensation != 0)
                                {
                                    sensor_data.compensation = 0;
                                    sensor_data.channel = BlackConnectorBtn.Checked ? 2 : 3;        // write into selected sensor

                                    if (Interaction.MsgBox("Reset compensation. Set to 0dB?", MsgBoxStyle.Question | MsgBoxStyle.YesNo | MsgBoxStyle.Critical)== MsgBoxResult.Yes)
                                    {
                                        // Runs only after confirmation and keeps the zero
                                        // compensation, since SetSensorInfo copies only type,
                                        // reference and name.
                                        SetSensorInfo(ref sensor_data);
                                        FAnalogMessage.CreateSensorCalibrateMessage(sensor_data);
                                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                                                String.Format("Reset compensation for sensor Id: 0x{0:X}", sensor_data.id),
                                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                                        if (FUSeSocket)
                                        {
                                            FSocketClient.ReceiveTimeout = 1000;
                                            FSocketClient.SendTimeout = 1000;
                                            FAnalogMessage.SendBytes(FSocketClient);
                                        }
                                        else
                                        {
                                            NetworkStream stream = FTcpClient.GetStream();
                                            stream.ReadTimeout = 1000;
                                            stream.WriteTimeout = 1000;
                                            FAnalogMessage.SendBytes(stream);
                                        }

                                        if (ReadBuffer())
                                        {
                                            AnalogMessage.SensorData sensor_data_set = new AnalogMessage.SensorData();
                                            ret = FAnalogMessage.HandleSensorCalibrateReplyMessage(FData, FData.Length, ref sensor_data_set);
                                            if (ret == 0)
                                            {
                                                // check if overslagen
                                                if (Math.Abs(sensor_data_set.compensation - sensor_data.compensation) > 0.1)
                                                {
                                                    WriteErrorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                                                    WriteErrorProvider.SetError(btn_WriteSensorID, "Failed to reset compensation");
                                                    // A mismatch after reset is logged with the Warning
                                                    // colour, whereas calibration uses Error.
                                                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, $"-- reset failed. write {sensor_data.compensation.ToString("n2")}dB but read {sensor_data_set.compensation.ToString("n2")}dB",
                                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                                                }
                                                else
                                                {
                                                    WriteErrorProvider.Clear();
                                                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true,
                                                            $"++ succesfully reset compensation for sensor Id= 0x{sensor_data_set.id:X}. Date: {sensor_data_set.calibrated_date.ToString("yyyy-MM-dd")}",
                                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Ok), false, true);
                                                }
                                            }
                                            else
                                            {
                                                WriteErrorProvider.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
                                                WriteErrorProvider.SetError(btn_WriteSensorID, "Failed to reset compensation");
                                                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, $"-- reset failed. Error return code {ret}",
                                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    Interaction.MsgBox("Sensor compensation is already 0dB", MsgBoxStyle.Information);
                                }
                            }
                            else
                            {
                                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, $"-- Read sensor setup failed. Error return code {ret}",
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                }
                finally
                {
                    ResetCompBtn.Enabled = true;
                }
            }
        }

    }

}
