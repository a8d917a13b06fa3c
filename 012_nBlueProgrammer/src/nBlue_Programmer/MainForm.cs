/*
 * Drives a desktop tool that writes firmware images into BLE modules, either over a serial line to
 * the module's bootloader or over the air through a second module acting as updater. UI handlers
 * pick a port and an image file, loadHexFile parses the file into a HexFileParser whose page
 * statuses and locks drawFlashPanel paints, and the Program button hands the job to a
 * BackgroundWorker. The worker runs either the UART bootloader protocol built from the bl* helpers
 * or the OTA sequence through the BLE module library. It reports each stage as a status value that
 * updateStatus turns into a coloured message on the UI thread. Fields such as hexFileParser,
 * ieeeAddr, module and factoryResetOnly are shared between the UI thread and the worker, so the
 * controls that could change them are disabled while a run is in progress and re-enabled when it
 * completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.IO;
using System.Reflection;
namespace nBlue_Programmer
{
    public partial class MainForm : Form
    {
        /* System Menu Constants */
        private const int aboutID = 0x100;
        private const int helpID = 0x101;
        /// <summary>
        /// Signature for the status-bar setter; updateMessageBox holds an instance bound to
        /// updateMessageBoxMethod, so every status message in this form goes through one method
        /// that picks the text colour from the background colour.
        /// </summary>
        private delegate void UpdateMessageBoxDelegate(Color color, string message);
        /// <summary>
        /// Off-screen image the size of flashPanel, set as its BackgroundImage in Form1_Load;
        /// drawFlashPanel repaints it in place, so it must exist before any handler that calls
        /// drawFlashPanel can run.
        /// </summary>
        private Bitmap flashBitmap;
        /// <summary>
        /// Address shown in status messages. The UART path fills it from the six bytes read from
        /// the module, formatted as colon-separated hex; the OTA path takes the first 12 characters
        /// of the device box. It stays null until the first run, which changes the wording of the
        /// Complete message.
        /// </summary>
        private string ieeeAddr;
        private SystemMenu systemMenu;
        /// <summary>
        /// Parsed image currently loaded; replaced with a new instance on each loadHexFile call and
        /// by the factory-reset path. The worker updates page statuses on it while drawFlashPanel
        /// reads them on the UI thread.
        /// </summary>
        private HexFileParser hexFileParser;
        /// <summary>
        /// Bootloader version read at the start of each UART run; it changes how blErasePage
        /// encodes the page number, which page the worker treats specially before erasing, and the
        /// length unit used for verification.
        /// </summary>
        private BL_Ver blVer;
        /// <summary>
        /// Module type detected over UART; starts as BR_UNKNOWN and is compared with the image
        /// target before anything is erased.
        /// </summary>
        private Module hwId = Module.BR_UNKNOWN;
        /// <summary>
        /// Fourth line of the application's reply to ATMT, captured by appJumpToBootloader and
        /// cleared at the start of each run; the worker searches it for a module type name when the
        /// bootloader reports S2.
        /// </summary>
        private string atmtStr;
        /// <summary>
        /// Path of the last image that loaded without conflicts; the worker loads from it again
        /// when a BL_VER_1 bootloader forces the target to S2.
        /// </summary>
        private string brxFilePath;
        /// <summary>
        /// BLE library connection on the OTA updater port, created on first need by discovery or by
        /// the first OTA run and reused afterwards. It is closed and nulled when the updater port
        /// changes, when a UART run starts, and after an OTA transmit error.
        /// </summary>
        private MelmeZa.BLE.Module module = null;
        /// <summary>
        /// Set whenever the passkey box is edited so the next OTA run pushes the new passkey to an
        /// already created module; a newly created module receives the passkey anyway.
        /// </summary>
        private bool passkeyChanged = false;
        /// <summary>
        /// True once FinalizeFirmwareUpdate succeeds; module_StateChanged then keeps the disconnect
        /// that follows an update from overwriting the success message.
        /// </summary>
        private bool otaComplete = false;
        /// <summary>
        /// True while the path box holds the *FR marker; a run then performs a factory reset
        /// instead of loading and writing an image.
        /// </summary>
        private bool factoryResetOnly = false;
        /// <summary>
        /// When true, an OTA run writes the image to a .brz text file next to the source instead of
        /// contacting any device, and buttonProgram_Click takes no port or address.
        /// </summary>
        private bool generateBRZ = false;
        /// <summary>
        /// Raised only around the deliberate disconnect-and-reconnect step of the OTA sequence.
        /// </summary>
        private bool otaReconnecting = false;
        /// <summary>
        /// Synchronization context captured on the UI thread in Form1_Load and assigned to the BLE
        /// module's UiContext before each discovery or OTA run.
        /// </summary>
        public System.Threading.SynchronizationContext uiContext = null;
        private UpdateMessageBoxDelegate updateMessageBox = null;
        /// <summary>
        /// Discovery progress in percent: reset to 0 when discovery starts and raised by 5 on each
        /// 500 ms serialTimer tick up to 100, so the bar fills in about ten seconds whatever the
        /// actual progress.
        /// </summary>
        private int discoveryTimer = 0;
        public MainForm()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Must run on the UI thread, since the captured context is later handed to the BLE
            // module; inside the Load handler Current is the WinForms context.
            uiContext = System.Threading.SynchronizationContext.Current;
            // Created before the port and path combos are filled, because adding items and setting
            // SelectedIndex fires comboBox_TextChanged, which writes status messages through this
            // delegate.
            updateMessageBox = new UpdateMessageBoxDelegate(updateMessageBoxMethod);
            // Appends the executing assembly's version to the window title.
            Text += " " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The bitmap must also exist before the combos are filled: comboBox_TextChanged can
            // reach loadHexFile and drawFlashPanel, which draw into it.
            flashBitmap = new Bitmap(flashPanel.Width, flashPanel.Height, 
                System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            flashPanel.BackgroundImage = flashBitmap;
            //Get Available COM Ports
            string[] ports = SerialPort.GetPortNames();
            // With no ports at all, both port boxes just show a placeholder text;
            // comboBox_TextChanged then sees a port text longer than three characters that starts
            // with neither COM nor /dev/, so programming stays disabled.
            if (ports.Length != 0)
            {
                //Sort Available COM ports;
                Array.Sort(ports, (string strA, string strB) =>
                {
                    // Sorts by the number the name ends in ("COM2", "/dev/ttyUSB2"). That puts COM2
                    // before COM10, where a string sort would not.
                    int portNumberA = PortNumber(strA);
                    int portNumberB = PortNumber(strB);
                    return portNumberA.CompareTo(portNumberB);
                });
                //Add Ports To Serial ComboBox
                foreach (string port in ports)
                {
                    comboBoxPort.Items.Add(port);
                }
                // Selecting the first port is the fallback when the saved port is not attached.
                comboBoxPort.SelectedIndex = 0;
                //Overwrite With Latest Com Port
                foreach (string port in ports)
                {
                    // Only a saved port that is still present is restored; setting Text to a
                    // matching item selects that item.
                    if (port == Properties.Settings.Default.Port)
                    {
                        comboBoxPort.Text = Properties.Settings.Default.Port;
                        break;
                    }
                }
                //Populate OTA Tab COM Port ComboBox
                object[] ports2 = new object[comboBoxPort.Items.Count];
                // The OTA box gets the same sorted list and the same selection, so both tabs start
                // on the same port.
                comboBoxPort.Items.CopyTo(ports2, 0);
                comboBoxPortOTA.Items.Clear();
                comboBoxPortOTA.Items.AddRange(ports2);
                comboBoxPortOTA.SelectedIndex = comboBoxPort.SelectedIndex;
            }
            else
            {
                comboBoxPort.Text = "None Detected!";
                comboBoxPortOTA.Text = "None Detected!";
            }
            comboBoxPort.Focus();

            //Get List Of Recently Used Paths
            string[] paths = new string[Properties.Settings.Default.RecentFiles.Count];
            // RecentFiles is the most-recently-used list written by Form1_FormClosing, newest
            // first; selecting index 0 loads the most recent image through the path box handlers.
            if (paths.Count() != 0)
            {
                Properties.Settings.Default.RecentFiles.CopyTo(paths, 0);
                comboBoxPath.Items.AddRange(paths);
                comboBoxPath.SelectedIndex = 0;
            }
            buttonProgram.Select();

            try
            {
                // SystemMenu.FromForm throws NoSystemMenuException when the window has no system
                // menu; the About entry is then simply absent. The id appended here is the one
                // WndProc checks for.
                systemMenu = SystemMenu.FromForm(this);
                systemMenu.AppendSeparator();
                systemMenu.AppendMenu(aboutID, "About...");
            }
            catch (NoSystemMenuException) { }

            //Restore Saved Options
            checkBoxSpeed.Checked = Properties.Settings.Default.HighSpeed;
            checkBoxVerify.Checked = Properties.Settings.Default.Verify;
            checkBoxWillMode.Checked = Properties.Settings.Default.WillMode;
            checkBoxLeds.Checked = Properties.Settings.Default.Leds;
            checkBoxEraseSettings.Checked = Properties.Settings.Default.EraseSettings;
            textBoxPasskey.Text = Properties.Settings.Default.Passkey;
            comboBoxDevices.Text = Properties.Settings.Default.DeviceAddress;
            // ModuleType is stored as the integer value of Module; values without a case,
            // including BR_UNKNOWN, fall back to the S2 text. Setting the text raises
            // comboBoxModuleType_TextChanged, which loads the image again.
            switch((Module)Properties.Settings.Default.ModuleType) 
            {
                case Module.S2: comboBoxModuleType.Text = "BR-LE4.0-S2"; break;
                case Module.S3: comboBoxModuleType.Text = "BR-LE4.0-S3"; break;
                case Module.D2: comboBoxModuleType.Text = "BR-LE4.0-D2"; break;
                case Module.PAN1720: comboBoxModuleType.Text = "PAN1720"; break;
                case Module.PAN1721: comboBoxModuleType.Text = "PAN1721"; break;
                case Module.SS1BLE:  comboBoxModuleType.Text = "BR-SS-S2"; break;
                default: comboBoxModuleType.Text = "BR-LE4.0-S2"; break;
            }
            // Selecting a tab raises tabControl1_SelectedIndexChanged, which re-evaluates path and
            // port and rewrites the status hint.
            if(Properties.Settings.Default.SerialTab == true)
            {
                tabControl1.SelectedTab = serialPage;
            }
            else
            {
                tabControl1.SelectedTab = otaPage;
            }

            // An empty parser is created so drawFlashPanel has a page map and target to paint when
            // no image path is set.
            if(comboBoxPath.Text == "")
            {
                hexFileParser = new HexFileParser();
                drawFlashPanel();
            }
        }
        /// <summary>
        /// The number a port name ends in: "COM3" gives 3, "/dev/ttyUSB120" gives 120.
        /// </summary>
        private static int PortNumber(string name)
        {
            // Walks back from the end while the characters are digits, so i stops at the first
            // digit of the trailing run. Example: "COM12" has length 5, i falls to 3, and
            // Substring(3) is "12". A name with no trailing digits leaves i at its length and
            // returns 0, so such ports sort first.
            int i = name.Length;
            while (i > 0 && char.IsDigit(name[i - 1])) i--;
            return i < name.Length ? Int32.Parse(name.Substring(i)) : 0;
        }
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            // *FR is a marker typed into the path box to request a factory reset, not a file, so
            // the dialog starts with no file name.
            if(comboBoxPath.Text == "*FR")
            {
                openFileDialog.FileName = "";
            }
            else
            {
                openFileDialog.FileName = comboBoxPath.Text;
            }
            openFileDialog.FilterIndex = 0;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string ext = Path.GetExtension(openFileDialog.FileName);
                // By operator precedence only .brx files are checked for existence; the other
                // accepted extensions are taken as chosen. Any other extension leaves the list
                // unchanged.
                if ((File.Exists(openFileDialog.FileName) && ext == ".brx") ||
                    ext == ".brz" || ext == ".bru" || ext == ".hex" || ext == ".a51" || ext == ".a43")
                {
                    // Removes an existing copy first so the chosen path is not listed twice;
                    // breaking right after Remove keeps the foreach from continuing over the
                    // modified collection.
                    foreach (string path in comboBoxPath.Items)
                    {
                        if (path == openFileDialog.FileName)
                        {
                            comboBoxPath.Items.Remove(path);
                            break;
                        }
                    }
                    comboBoxPath.Items.Insert(0, openFileDialog.FileName);
                    // The list is capped at ten entries; the oldest, pushed to index 10 by the
                    // insert, is dropped.
                    if(comboBoxPath.Items.Count > 10)
                    {
                        comboBoxPath.Items.RemoveAt(10);
                    }
                    // Selecting the entry fires comboBoxPath_SelectedIndexChanged and TextChanged,
                    // which load the image and decide whether Program is enabled.
                    comboBoxPath.SelectedIndex = 0;
                }
            }
        }

        private void buttonProgram_Click(object sender, EventArgs e)
        {
            int count = 0;
            // On the OTA tab the device box must start with 12 hex digits; text after them, such
            // as the name in parentheses added by discovery, is ignored. The *BRZ text skips this
            // check. Example: "A1B2C3D4E5F6 (Dev)" passes and later yields ieeeAddr
            // "A1B2C3D4E5F6", while "A1B2C3" fails the length test.
            if (tabControl1.SelectedTab == otaPage && comboBoxDevices.Text != "*BRZ")
            {
                if (comboBoxDevices.Text.Length < 12)
                {
                    updateStatus(status.ADDR, 0);
                    return;
                }
                // Checks each of the first 12 characters against 0-9, A-F and a-f; the first other
                // character stops the click with the ADDR status.
                while(count < 12)
                {
                    if((comboBoxDevices.Text[count] >= '0' && comboBoxDevices.Text[count] <= '9') ||
                        (comboBoxDevices.Text[count] >= 'A' && comboBoxDevices.Text[count] <= 'F') ||
                        (comboBoxDevices.Text[count] >= 'a' && comboBoxDevices.Text[count] <= 'f'))
                    {
                        count++;
                    }
                    else
                    {
                        updateStatus(status.ADDR, 0);
                        return;
                    }
                }
            }
            // A fresh parser is built from the file right before each run, replacing the one the
            // previous run marked up, so the map starts from the file's own statuses.
            if (!factoryResetOnly)
            {
                this.loadHexFile();
                flashPanel.Invalidate();
            }
            // The worker opens the port itself; closing any open handle first lets that Open
            // succeed. Errors from Close are ignored.
            if (serialPort.IsOpen)
            {
                try { serialPort.Close(); }
                catch { }
            }
            // Every control that could change shared state or start a second run is disabled here
            // and re-enabled in backgroundWorker_RunWorkerCompleted. serialTimer is stopped too,
            // so the port list is not rebuilt mid-run.
            buttonBrowse.Enabled = false;
            buttonProgram.Enabled = false;
            comboBoxPath.Enabled = false;
            serialTimer.Enabled = false;
            tabControl1.Enabled = false;
            // The tab is told apart by its Text, so the UART tab title and this string must match
            // or every run goes down the OTA branch.
            if (tabControl1.SelectedTab.Text == "UART Update")
            {
                serialPort.PortName = comboBoxPort.Text;
                // A BLE module object left over from an OTA run or discovery is closed and
                // dropped; the next OTA run or discovery creates a new one.
                if (module != null)
                {
                    module.Close();
                    module = null;
                }
                backgroundWorker.RunWorkerAsync(action.PROGRAM);
            }
            else
            {
                // Port and address are taken only when talking to a device; BRZ generation needs
                // neither.
                if (!generateBRZ)
                {
                    serialPort.PortName = comboBoxPortOTA.Text;
                    ieeeAddr = comboBoxDevices.Text.Substring(0, 12);
                }
                backgroundWorker.RunWorkerAsync(action.OTA);
            }
        }

        private bool blTestSync()
        {
            // Sends the single sync byte 0x2A and returns true only if the same byte comes back
            // before ReadTimeout (250 ms as configured on the port). Stale input is discarded
            // first so an old byte is not mistaken for the echo. A timeout or any other byte gives
            // false.
            byte[] buf = new byte[1];
            buf[0] = 0x2A;
            serialPort.ReadExisting();
            serialPort.Write(buf, 0, 1);
            int r;
            try
            {
                r = serialPort.ReadByte();
            }
            catch (TimeoutException)
            {
                return false;
            }
            if (r == buf[0])
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void setBaudRate(int baudrate)
        {
            // Does nothing when the rate already matches. Otherwise the port is closed, the rate
            // changed and the port reopened; a failed Open is retried once, and a second failure
            // propagates to the caller, in the end to the worker's catch block.
            if (serialPort.BaudRate != baudrate)
            {
                if (serialPort.IsOpen)
                {
                    serialPort.Close();
                }
                serialPort.BaudRate = baudrate;
                try
                {
                    serialPort.Open();
                }
                catch
                {
                    serialPort.Open();
                }
            }
        }
        private String appGetVer()
        {
            // Sends ATV, waits 100 ms, then reads up to 8 characters and reads again into the same
            // buffer from index 0, so the second read overwrites the first; the 13-character
            // buffer is returned as is, with NUL characters where nothing arrived.
            char[] buf = new char[13];
            String cmd = "\rATV\r";
            serialPort.Write(cmd);
            System.Threading.Thread.Sleep(100);
            serialPort.Read(buf, 0, 8);
            serialPort.Read(buf, 0, 13);
            serialPort.ReadExisting();
            return new string(buf);
        }
        private bool appJumpToBootloader()
        {
            // Moves a module running its application into the bootloader and returns whether the
            // bootloader answers the sync byte. rb starts at 0 so a timeout leaves it different
            // from a carriage return and starts the baud search.
            int rb = 0;
            int baudrate;
            String atAtStr = "\rAT\r";
            String atMtStr = "\rATMT\r";
            String atBootStr = "\rATBOOT\r";
            //Incase we're already in AT mode
            serialPort.ReadExisting();
            serialPort.Write(atAtStr);
            try
            {
                rb = serialPort.ReadByte();
            }
            catch (TimeoutException)
            {

            }
            // A reply whose first byte is a carriage return means the application answered at the
            // current rate, which is 115200 when called from the worker.
            if (rb != '\r')
            {
                //Application Not Found At 115200, Start Test At Low Baud
                for (app_baudrate appBaud = app_baudrate.APP_BAUD_9600; appBaud < app_baudrate.APP_BAUD_COUNT; appBaud++)
                {
                    // The loop tries rates in enum order from APP_BAUD_9600 up to APP_BAUD_COUNT;
                    // enum values without a case here are skipped by the default continue. The
                    // first rate at which any byte arrives is kept, whatever the byte; if none
                    // answers, the port stays at the last rate tried and the steps below still
                    // run.
                    switch (appBaud)
                    {
                        case app_baudrate.APP_BAUD_9600: baudrate = 9600; break;
                        case app_baudrate.APP_BAUD_19200: baudrate = 19200; break;
                        case app_baudrate.APP_BAUD_38400: baudrate = 38400; break;
                        case app_baudrate.APP_BAUD_57600: baudrate = 57600; break;
                        case app_baudrate.APP_BAUD_230400: baudrate = 230400; break;
                        case app_baudrate.APP_BAUD_460800: baudrate = 460800; break;
                        case app_baudrate.APP_BAUD_921600: baudrate = 921600; break;
                        default: continue;
                    }

                    setBaudRate(baudrate);
                    serialPort.Write(atAtStr);
                    try
                    {
                        rb = serialPort.ReadByte();
                    }
                    catch (TimeoutException)
                    {
                        continue;
                    }
                    serialPort.ReadExisting();
                    break;
                }
            }
            //We should be in application at correct baudrate now.
            //Jump from application to bootloader mode
            serialPort.ReadExisting();
            // The reply to ATMT is read line by line; the first three lines are skipped and the
            // fourth is kept in atmtStr for the worker's module type check. A timeout leaves
            // atmtStr as it was, which is empty at the start of each run.
            serialPort.Write(atMtStr);
            try
            {
                serialPort.ReadLine();
                serialPort.ReadLine();
                serialPort.ReadLine();
                atmtStr = serialPort.ReadLine();
            }
            catch (TimeoutException) { }
            // Output arriving during the 400 ms wait after ATBOOT is flushed, and the host returns
            // to 115200 before the final sync test, whose result is the return value.
            serialPort.Write(atBootStr);
            System.Threading.Thread.Sleep(400);
            serialPort.ReadExisting();
            setBaudRate(115200);
            return blTestSync();
        }

        private void factoryReset() 
        {
            // Finds the application's baud rate exactly as appJumpToBootloader does, then sends
            // ATFRST; no reply is read, so the call returns as soon as the command is written and
            // gives no sign of success.
            int rb = 0;
            int baudrate;
            String atAtStr = "\rAT\r";
            String atFRStr = "\rATFRST\r";
            //Incase we're already in AT mode
            serialPort.ReadExisting();
            serialPort.Write(atAtStr);
            try
            {
                rb = serialPort.ReadByte();
            }
            catch (TimeoutException)
            {

            }
            if (rb != '\r')
            {
                //Application Not Found At 115200, Start Test At Low Baud
                for (app_baudrate appBaud = app_baudrate.APP_BAUD_9600; appBaud < app_baudrate.APP_BAUD_COUNT; appBaud++)
                {
                    switch (appBaud)
                    {
                        case app_baudrate.APP_BAUD_9600: baudrate = 9600; break;
                        case app_baudrate.APP_BAUD_19200: baudrate = 19200; break;
                        case app_baudrate.APP_BAUD_38400: baudrate = 38400; break;
                        case app_baudrate.APP_BAUD_57600: baudrate = 57600; break;
                        case app_baudrate.APP_BAUD_230400: baudrate = 230400; break;
                        case app_baudrate.APP_BAUD_460800: baudrate = 460800; break;
                        case app_baudrate.APP_BAUD_921600: baudrate = 921600; break;
                        default: continue;
                    }

                    setBaudRate(baudrate);
                    serialPort.Write(atAtStr);
                    try
                    {
                        rb = serialPort.ReadByte();
                    }
                    catch (TimeoutException)
                    {
                        continue;
                    }
                    serialPort.ReadExisting();
                    break;
                }
            }
            //We should be in application at correct baudrate now.
            //Write to module requesting a factory reset
            serialPort.ReadExisting();
            serialPort.Write(atFRStr);
        }

        private void blSetAddress(uint address)
        {
            // Five-byte command: opcode 0x80 followed by the four bytes of the address in
            // BitConverter order, which is little-endian on common hosts. Example: address
            // 0x00001810 goes out as 80 10 18 00 00. One reply byte is read and discarded; a
            // missing reply raises TimeoutException to the caller.
            byte[] commandBuf = new byte[5];
            commandBuf[0] = 0x80;
            Array.Copy(BitConverter.GetBytes(address), 0, commandBuf, 1, 4);
            serialPort.Write(commandBuf, 0, 5);
            serialPort.ReadByte();
        }

        private void blSetLength(ushort length)
        {
            // Same pattern with opcode 0x81 and a two-byte length; 512 goes out as 81 00 02.
            // blRead and blWrite send a new length whenever their chunk size changes.
            byte[] commandBuf = new byte[3];
            commandBuf[0] = 0x81;
            Array.Copy(BitConverter.GetBytes(length), 0, commandBuf, 1, 2);
            serialPort.Write(commandBuf, 0, 3);
            serialPort.ReadByte();
        }

        private void blErasePage(ushort pageNumber)
        {
            // With BL_VER_3 the page number goes out as two bytes; with any other version only its
            // low byte is sent, so page 300 would go out as 44. One reply byte is read either way.
            byte[] commandBuf = new byte[3];
            commandBuf[0] = 0x82;
            if (blVer == BL_Ver.BL_VER_3)
            {
                Array.Copy(BitConverter.GetBytes(pageNumber), 0, commandBuf, 1, 2);
                serialPort.Write(commandBuf, 0, 3);
            }
            else
            {
                commandBuf[1] = (byte)pageNumber;
                serialPort.Write(commandBuf, 0, 2);
            }
            serialPort.ReadByte();
        }

        private void blRead(byte[] buf, uint address, ushort length)
        {
            // Reads length bytes in chunks of at most 512. For each chunk it sets the address
            // (base plus offset), sends 0x83, drops the echo, waits until the whole chunk is
            // buffered, copies it into buf at the same offset and drops one trailing byte. Example
            // for 2032 bytes: length 512 is set once, three 512-byte chunks follow, then the
            // length is set to 496 for the last chunk.
            ushort arrayOffset = 0;
            ushort bytesLeft = length;
            ushort byteCount = (ushort)(512);
            byte[] bytes = new byte[1];
            bytes[0] = 0x83;
            if (bytesLeft > byteCount)
            {
                blSetLength(byteCount);
            }
            while (bytesLeft > 0)
            {
                if (byteCount > bytesLeft)
                {
                    byteCount = bytesLeft;
                    blSetLength(byteCount);
                }
                blSetAddress(address + arrayOffset);
                serialPort.Write(bytes, 0, 1);
                serialPort.ReadByte(); // discard command echo
                // There is no timeout here: the loop ends only once byteCount bytes are waiting in
                // the receive buffer.
                while (serialPort.BytesToRead < byteCount)
                {
                    System.Threading.Thread.Sleep(1);
                }
                serialPort.Read(buf, arrayOffset, byteCount);
                serialPort.ReadByte(); // discard extra null terminator
                arrayOffset += byteCount;
                bytesLeft -= byteCount;
            }
            bytesLeft = 0;
        }
        private void blWrite(byte[] buf, uint address, ushort length)
        {
            // Writes length bytes in chunks of up to 512, each sent as opcode 0x84 followed by the
            // data in one write of byteCount + 1 bytes, with one echo byte read per chunk. The
            // address is sent once before the first chunk and not repeated. Example for 2048
            // bytes: length 512 is set before the loop, four chunks go out, and because the test
            // uses >= the length 512 is sent again before the last one. A 4-byte write skips the
            // first length command and sets length 4 inside the loop.
            ushort arrayOffset = 0;
            ushort bytesLeft = length;
            ushort byteCount = 512;
            byte[] command = new byte[byteCount + 1];
            command[0] = 0x84;
            blSetAddress(address);
            if (bytesLeft > byteCount)
            {
                blSetLength(byteCount);
            }
            while (bytesLeft > 0)
            {
                if (byteCount >= bytesLeft)
                {
                    byteCount = bytesLeft;
                    blSetLength(byteCount);
                }
                // Each chunk's data is copied in after the opcode at index 1; the command buffer
                // is reused, so only its first byteCount + 1 bytes are meaningful on each write.
                Array.Copy(buf, arrayOffset, command, 1, byteCount);
                serialPort.Write(command, 0, byteCount + 1);
                serialPort.ReadByte(); // discard command echo
                arrayOffset += byteCount;
                bytesLeft -= byteCount;
            }
        }
        
        
        private void blSetBaud(bl_baudrate baud)
        {
            // Maps the enum to a rate, with unlisted values meaning 115200. Only when that rate
            // differs from the host's does it send 0x87 and the enum's numeric value, wait 100 ms
            // without reading an echo, and then move the host port to the same rate.
            byte[] baudCommand = new byte[2];
            int baudrate;
            switch (baud)
            {
                case bl_baudrate.BL_BAUD_9600: baudrate = 9600; break;
                case bl_baudrate.BL_BAUD_38400: baudrate = 38400; break;
                case bl_baudrate.BL_BAUD_57600: baudrate = 57600; break;
                case bl_baudrate.BL_BAUD_115200: baudrate = 115200; break;
                case bl_baudrate.BL_BAUD_230400: baudrate = 230400; break;
                case bl_baudrate.BL_BAUD_460800: baudrate = 460800; break;
                default: baudrate = 115200; break;
            }
            if (baudrate != serialPort.BaudRate)
            {
                baudCommand[0] = 0x87;
                baudCommand[1] = (byte)baud;
                serialPort.Write(baudCommand, 0, 2);
                System.Threading.Thread.Sleep(100);
                setBaudRate(baudrate);
            }
        }

        private void blSetLeds(byte ledFlashEnabled)
        {
            // Two-byte command 0x88 plus 1 or 0 taken from the Flash LEDs box; the echo byte is
            // read and dropped.
            byte[] ledCommand = new byte[2];
            ledCommand[0] = 0x88;
            ledCommand[1] = ledFlashEnabled;
            serialPort.Write(ledCommand, 0, 2);
            serialPort.ReadByte(); // discard command echo
        }

        private BL_Ver blGetVer()
        {
            // Sends 0x89. A timeout on the first reply byte is taken as BL_VER_1; otherwise the
            // second byte is cast to BL_Ver and a third byte is read and dropped.
            BL_Ver ver;
            byte[] verCommand = new byte[1];
            verCommand[0] = 0x89;
            serialPort.Write(verCommand, 0, 1);
            try
            {
                serialPort.ReadByte(); // discard command echo
            }
            catch (TimeoutException)
            {
                return BL_Ver.BL_VER_1; // BL_VER_1 has no version command
            }
            ver = (BL_Ver)serialPort.ReadByte();
            serialPort.ReadByte(); // discard command echo
            return ver;
        }

        private Module blGetHwId()
        {
            // Same exchange with 0x8A, returning the second byte as a Module value; no reply at
            // all gives BR_UNKNOWN.
            Module id;
            byte[] idCommand = new byte[1];
            idCommand[0] = 0x8A;
            serialPort.Write(idCommand, 0, 1);
            try
            {
                serialPort.ReadByte(); // discard command echo
            }
            catch (TimeoutException)
            {
                return Module.BR_UNKNOWN; // BL_VER_1 has no hardware id command
            }
            id = (Module)serialPort.ReadByte();
            serialPort.ReadByte(); // discard command echo
            return id;
        }
        #region Background Worker
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // pageData is a scratch buffer reused for the 6-byte address read, the verify command
            // byte and the four-byte completion marker.
            byte[] pageData = new byte[2049];
            int page = 0;
            UInt32 pagesCompleted;
            UInt16 deviceCrc;

            // Cleared each run so a reply captured in an earlier run cannot decide the module type
            // of this one.
            atmtStr = "";

            // Tells the catch block whether an IOException came while opening the port or after;
            // it is set only on the UART path, so an IOException during OTA is reported as
            // CANNOT_OPEN_PORT.
            bool serialOpen = false;
            try
            {
                // e.Argument is the action buttonProgram_Click passed to RunWorkerAsync.
                if ((action)e.Argument == action.PROGRAM)
                {
                    #region Establish Communication With Module Bootloader
                    try
                    {
                        // A failed Open is retried once; a second failure goes to the catch block,
                        // which reports it by exception type.
                        serialPort.Open();
                    }
                    catch
                    {
                        serialPort.Open();
                    }
                    serialOpen = true;
                    setBaudRate(115200); //In case COM port was left in a bad state.
                    System.Threading.Thread.Sleep(10);
                    serialPort.ReadExisting();
                    // A factory reset over UART needs no bootloader: the application is found at
                    // its baud rate and sent ATFRST, and COMPLETE is reported right after the
                    // command is written.
                    if (factoryResetOnly == true)
                    {
                        backgroundWorker.ReportProgress(0, status.RESETTING);
                        factoryReset();
                        serialPort.Close();
                        backgroundWorker.ReportProgress(0, status.COMPLETE);
                        return;
                    }
                    backgroundWorker.ReportProgress(0, status.TESTING);
                    // First checks whether the bootloader already answers at 115200; only if not
                    // is the application asked to jump to it. Both failing ends the run with
                    // NO_COM.
                    if (!blTestSync() && !appJumpToBootloader())
                    {
                        serialPort.Close();
                        backgroundWorker.ReportProgress(0, status.NO_COM);
                        return;
                    }
                    System.Threading.Thread.Sleep(10);
                    serialPort.ReadExisting();
                    // Version and hardware id are read at 115200, before any rate change.
                    blVer = blGetVer();
                    if (blVer != BL_Ver.BL_VER_1)
                    {
                        hwId = blGetHwId();
                        // A bootloader that reports S2 is refined further. With no ATMT reply, the
                        // image's own target is trusted if it is S2, S3, PAN1720 or PAN1721;
                        // otherwise the first module name found in the reply, checked in that
                        // order, decides. A reply naming none of them leaves S2.
                        if(hwId == Module.S2)
                        {
                            if (atmtStr == "")
                            {
                                if ((hexFileParser.Target == Module.S2) || (hexFileParser.Target == Module.S3) || (hexFileParser.Target == Module.PAN1720) || (hexFileParser.Target == Module.PAN1721))
                                {
                                    hwId = hexFileParser.Target;
                                }
                            }
                            else if (atmtStr.Contains("BR-LE4.0-S2"))
                            {
                                hwId = Module.S2;
                            }
                            else if (atmtStr.Contains("BR-LE4.0-S3"))
                            {
                                hwId = Module.S3;
                            }
                            else if (atmtStr.Contains("PAN1720"))
                            {
                                hwId = Module.PAN1720;
                            }
                            else if (atmtStr.Contains("PAN1721"))
                            {
                                hwId = Module.PAN1721;
                            }
                        }
                    }
                    else
                    {
                        // S2 boots directly into bootloader without firmware
                        hwId = Module.S2;
                        // A BL_VER_1 bootloader gives no hardware id, so S2 is assumed and SetFile
                        // is called again on the last conflict-free image with the second argument
                        // true and S2 as target; the six page locks loadHexFile uses are then
                        // applied again.
                        hexFileParser.SetFile(brxFilePath, true, hwId);
                        hexFileParser.SetPageLock(0, true);
                        hexFileParser.SetPageLock(1, true);
                        hexFileParser.SetPageLock(2, true);
                        hexFileParser.SetPageLock(125, true);
                        hexFileParser.SetPageLock(126, true);
                        hexFileParser.SetPageLock(127, true);
                    }
                    // .brz images skip the target check. On a mismatch only WRONG_MODULE is
                    // reported; nothing is erased or written, and the port is closed at 115200
                    // after the else block.
                    if (hwId != hexFileParser.Target && !hexFileParser.FilePath.EndsWith(".brz"))
                    {
                        backgroundWorker.ReportProgress(0, status.WRONG_MODULE);
                    }
                    else
                    {
                        String oui;
                        // The bootloader rate is chosen before the long transfers; with High Speed
                        // off, blSetBaud sends nothing because the host is already at 115200.
                        if (checkBoxSpeed.Checked)
                        {
                            blSetBaud(bl_baudrate.BL_BAUD_460800);
                        }
                        else
                        {
                            blSetBaud(bl_baudrate.BL_BAUD_115200);
                        }
                        if (checkBoxLeds.Checked)
                        {
                            blSetLeds(1);
                        }
                        else
                        {
                            blSetLeds(0);
                        }
                        //Check OUI
                        if (hexFileParser.Target != Module.SS1BLE)
                        {
                            // Reads the six address bytes stored at the target's address location,
                            // reverses them to put the most significant byte first and formats
                            // them as colon-separated hex. Example: bytes 06 05 04 03 02 01 become
                            // "01:02:03:04:05:06", whose first 8 characters "01:02:03" are
                            // compared with the expected prefix. SS1BLE targets skip the check.
                            blRead(pageData, hexFileParser.TargetIeeeAddr, 6);
                            Array.Reverse(pageData, 0, 6);
                            ieeeAddr = BitConverter.ToString(pageData, 0, 6);
                            ieeeAddr = ieeeAddr.Replace("-", ":");
                            if (hexFileParser.Target == Module.PAN1720 || hexFileParser.Target == Module.PAN1721)
                            {
                                oui = "00:13:43";
                            }
                            else
                            {
                                oui = "EC:FE:7E";
                            }

                            // A mismatch aborts before any page is erased.
                            if (oui != ieeeAddr.Substring(0, 8))
                            {
                                backgroundWorker.ReportProgress(0, status.INVALID_OUI);
                                serialPort.BaudRate = 115200; //To make sure the update button is properly renabled
                                serialPort.Close();
                                return;
                            }
                        }
                        #endregion
                        #region Disable BLE Link Local Mode
                        // Per-module preparation before the main erase: an optional settings erase
                        // (pages 125 and 126, page 12, or pages 158 and 159 by module) and, for
                        // SS1BLE, page 8 always.
                        if (hwId == Module.S2 || hwId == Module.S3 || hwId == Module.PAN1720 || hwId == Module.PAN1721)
                        {
                            if (checkBoxEraseSettings.Checked)
                            {
                                blErasePage(125);
                                blErasePage(126);
                            }
                            // Page 1 on BL_VER_1 bootloaders and page 3 otherwise is the page the
                            // next step preserves.
                            if (blVer == BL_Ver.BL_VER_1)
                            {
                                page = 1;
                            }
                            else
                            {
                                page = 3;
                            }
                            // When the image does not rewrite that page, its contents after the
                            // first 16 bytes are saved, the page erased and those 2032 bytes
                            // written back. Example for page 3: commandAddr is 3 × 2048 + 16 =
                            // 6160, so bytes 6160 to 8191 are restored while 6144 to 6159 stay
                            // erased.
                            if (hexFileParser.Page(page).status != PageStatus.Targeted) // leave link local mode following update
                            {
                                byte[] commandPage = new byte[2032];
                                uint commandAddr = (uint)(page * 2048 + 16);
                                blRead(commandPage, commandAddr, 2032);
                                blErasePage((byte)page);
                                blWrite(commandPage, commandAddr, 2032);
                            }
                        }
                        else if (hwId == Module.D2)
                        {
                            if (checkBoxEraseSettings.Checked)
                            {
                                blErasePage(12);
                            }
                        }
                        else if (hwId == Module.SS1BLE)
                        {
                            blErasePage(8);
                            if (checkBoxEraseSettings.Checked)
                            {
                                blErasePage(158);
                                blErasePage(159);
                            }
                        }
                        #endregion

                        // Erase pass: only pages the image targets are erased, from the first
                        // application page up to the target's page count, each moving to Erased.
                        // Progress is pages done over PageCount; with 12 pages, the third erased
                        // page reports 25%.
                        backgroundWorker.ReportProgress(0, status.ERASING);
                        pagesCompleted = 0;
                        for (page = (int)hexFileParser.TargetAppPageOffset; page < hexFileParser.TargetPageCount; page++)
                        {
                            if (hexFileParser.Page(page).status == PageStatus.Targeted)
                            {
                                blErasePage((ushort)(page));
                                hexFileParser.SetPageStatus(page, PageStatus.Erased);
                                backgroundWorker.ReportProgress((int)(100 * ((float)++pagesCompleted / (float)hexFileParser.PageCount))
                                    , status.ERASING);
                            }
                        }
                        backgroundWorker.ReportProgress(0, status.PROGRAMMING);
                        pagesCompleted = 0;
                        // Program pass over exactly the pages the erase pass marked Erased,
                        // writing TargetPageSize bytes at page × TargetPageSize; a page only
                        // reaches Programmed after its write returns.
                        for (page = (int)hexFileParser.TargetAppPageOffset; page < hexFileParser.TargetPageCount; page++)
                        {
                            if (hexFileParser.Page(page).status == PageStatus.Erased)
                            {
                                blWrite(hexFileParser.Page(page).data, (uint)page * hexFileParser.TargetPageSize, (ushort)hexFileParser.TargetPageSize);
                                hexFileParser.SetPageStatus(page, PageStatus.Programmed);
                                backgroundWorker.ReportProgress((int)(100 * ((float)++pagesCompleted / (float)hexFileParser.PageCount))
                                    , status.PROGRAMMING);
                            }
                        }
                        #region Verify
                        if (checkBoxVerify.Checked)
                        {
                            backgroundWorker.ReportProgress(0, status.VERIFYING);
                            pagesCompleted = 0;
                            // The read length is set once for every page; for BL_VER_1 it is the
                            // page size divided by 16, so 2048 becomes 128.
                            if (blVer == BL_Ver.BL_VER_1)
                            {
                                blSetLength((ushort)((ushort)hexFileParser.TargetPageSize / 16));
                            }
                            else
                            {
                                blSetLength((ushort)hexFileParser.TargetPageSize);
                            }
                            for (page = (int)hexFileParser.TargetAppPageOffset; page < hexFileParser.TargetPageCount; page++)
                            {
                                if (hexFileParser.Page(page).status == PageStatus.Programmed)
                                {
                                    // Per page: set the address, send 0x85, drop the echo, then
                                    // skip bytes until 42 arrives; the next two bytes form the
                                    // device CRC low byte first, so 0x34 then 0x12 gives 0x1234. A
                                    // trailing byte is dropped. A ReadByte timeout anywhere in
                                    // this loop lands in the catch block as COM_TIMEOUT.
                                    blSetAddress((uint)page * hexFileParser.TargetPageSize);
                                    pageData[0] = 0x85;
                                    serialPort.Write(pageData, 0, 1);
                                    serialPort.ReadByte(); // discard command echo
                                    int syncByte = 0;
                                    while (syncByte != 42)
                                    {
                                        syncByte = serialPort.ReadByte();
                                    }
                                    deviceCrc = (ushort)serialPort.ReadByte();
                                    deviceCrc = (ushort)(deviceCrc | (serialPort.ReadByte() << 8));
                                    serialPort.ReadByte(); // discard command echo
                                    // The first mismatch stops the run: blSetBaud sends the rate
                                    // command and moves the host back to 115200, and the remaining
                                    // pages stay Programmed.
                                    if (deviceCrc != hexFileParser.Page(page).crc)
                                    {
                                        backgroundWorker.ReportProgress(0, status.VERIFICATION_FAILED);
                                        blSetBaud(bl_baudrate.BL_BAUD_115200); //Just to make sure the update button gets re-enabled
                                        serialPort.Close();
                                        return;
                                    }
                                    else
                                    {
                                        hexFileParser.SetPageStatus(page, PageStatus.Verified);
                                        backgroundWorker.ReportProgress((int)(100 * ((float)++pagesCompleted / (float)hexFileParser.PageCount)), status.VERIFYING);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without verification, programmed pages are marked Verified without
                            // any readback, so the map turns green either way.
                            for (page = (int)hexFileParser.TargetAppPageOffset; page < hexFileParser.TargetPageCount; page++)
                            {
                                if (hexFileParser.Page(page).status == PageStatus.Programmed)
                                {
                                    hexFileParser.SetPageStatus(page, PageStatus.Verified);
                                }
                            }
                            backgroundWorker.ReportProgress(100, status.PROGRAMMING);
                        }
                        #endregion
                        #region Mark Flash Complete
                        // After all pages, four 0xAA bytes are written to the target's flash-OK
                        // address, COMPLETE is reported, and opcode 0x86 is sent without reading a
                        // reply.
                        pageData[0] = pageData[1] = pageData[2] = pageData[3] = 0xAA;
                        blWrite(pageData, hexFileParser.TargetFlashOkAddr, 4);

                        backgroundWorker.ReportProgress(0, status.COMPLETE);
                        pageData[0] = 0x86;
                        serialPort.Write(pageData, 0, 1);
                        #endregion
                    }
                    // Every UART path that reaches here, including WRONG_MODULE, resets the rate
                    // and closes the port; a failing first attempt is retried once and a second
                    // failure goes to the catch block.
                    try
                    {
                        serialPort.BaudRate = 115200;
                        serialPort.Close();
                    }
                    catch
                    {
                        serialPort.BaudRate = 115200;
                        serialPort.Close();
                    }
                }

                else if ((action)e.Argument == action.OTA)
                {
                    // Reset at the start so a disconnect during this run is reported by
                    // module_StateChanged again.
                    otaComplete = false;
                    //Generate BRZ
                    if (generateBRZ)
                    {
                        // The output file is the source path with its last extension replaced by
                        // .brz, so "fw.brx" gives "fw.brz"; StreamWriter overwrites an existing
                        // file of that name.
                        string brzFilePath = hexFileParser.FilePath.Substring(0,hexFileParser.FilePath.LastIndexOf('.')) + ".brz";
                        StreamWriter brzWriter = new StreamWriter(brzFilePath);
                        blOtaUpdateHdrStruct otaHdr = new blOtaUpdateHdrStruct();
                        // Header fields: fwLen is PageCount × 2048, so 40 pages give 81920 bytes;
                        // fwStartAddr 6144 equals 3 × 2048; eraseEndPage is 127 with Factory Reset
                        // checked and 125 without. The LED rates and messagesEnabled are fixed
                        // values.
                        otaHdr.fwStartAddr = 6144;
                        otaHdr.fwLen = hexFileParser.PageCount * 2048;
                        otaHdr.fwCrc = hexFileParser.crc;
                        otaHdr.eraseStartPage = (byte)hexFileParser.FirstPage;
                        if (checkBoxEraseSettings.Checked)
                        {
                            otaHdr.eraseEndPage = 127;
                        }
                        else
                        {
                            otaHdr.eraseEndPage = 125;
                        }
                        
                        if (checkBoxLeds.Checked)
                        {
                            otaHdr.ledsEnabled = 1;
                        }
                        else
                        {
                            otaHdr.ledsEnabled = 0;
                        }
                        otaHdr.eraseLedRate = 2;
                        otaHdr.writeLedRate = 4;
                        otaHdr.verifyLedRate = 6;
                        otaHdr.messagesEnabled = 1;

                        // The header is marshalled to bytes in the struct's declared layout and
                        // written as one line of uppercase hex with the BitConverter dashes
                        // removed.
                        byte[] otaHdrBytes = StructureToByteArray(otaHdr);
                        //Write Header Line
                        brzWriter.WriteLine(BitConverter.ToString(otaHdrBytes).Replace("-", ""));

                        pagesCompleted = 0;
                        UInt32 stopPage = hexFileParser.FirstPage + hexFileParser.PageCount;
                        // Each page from FirstPage then becomes eight lines of 512 hex characters,
                        // one per 256-byte block, and is marked Verified so the map shows it done.
                        // Every page in the range is written, whatever its status.
                        for (page = (int)hexFileParser.FirstPage; page < stopPage; page++)
                        {
                            //Write 8 lines per page
                            for (int line = 0; line < 2048 / 256; line++)
                            {
                                brzWriter.WriteLine(
                                    BitConverter.ToString
                                        (hexFileParser.Page(page).data, line * 256, 256).Replace("-", "")
                                    );
                            }
                            hexFileParser.SetPageStatus(page, PageStatus.Verified);
                        }
                        brzWriter.Close();
                        // COMPLETE while generateBRZ is set makes updateStatus show the BRZ
                        // message.
                        backgroundWorker.ReportProgress(0, status.COMPLETE);
                    }
                    else
                    {
                        // The module object is built on serialPort.PortName, which
                        // buttonProgram_Click set from the OTA combo; serialPort itself is never
                        // opened on this path.
                        if (module == null)
                        {
                            module = new MelmeZa.BLE.Module(serialPort.PortName, Handshake.RequestToSend);
                            // Updater firmware with a major version below 3 is rejected and the
                            // object discarded, so the next attempt probes again.
                            if (module.FwMajorVersion < 3)
                            {
                                module.Close();
                                module = null;
                                backgroundWorker.ReportProgress(0, status.UPDATER_FW);
                                return;
                            }
                            module.DataReceived += new EventHandler<MelmeZa.BLE.BRSPDataReceivedEventArgs>(module_DataReceived);
                            module.StateChanged += new EventHandler<MelmeZa.BLE.StatusChangeEventArgs>(module_StateChanged);
                            module.DiscoveredDevice += new EventHandler<MelmeZa.BLE.DiscoveryEventArgs>(module_DiscoveredDevice);
                            // Connection defaults end with 100 here where discovery uses 400; the
                            // other three values match.
                            module.SetDefaultConnectionParameters(8, 8, 0, 100);
                            module.SetPasskey(textBoxPasskey.Text);
                        }
                        else if (passkeyChanged)
                        {
                            passkeyChanged = false;
                            module.SetPasskey(textBoxPasskey.Text);
                        }
                        // Set on every run because the object may have been created by
                        // buttonDiscover_Click.
                        module.UiContext = uiContext;

                        // Any activity still running on the updater, such as discovery, is
                        // cancelled before connecting.
                        if (!module.Idle)
                        {
                            module.Cancel();
                        }
                        module.MasterConnect(ieeeAddr, MelmeZa.BLE.BrspMode.CommandMode);

                        backgroundWorker.ReportProgress(0, status.CONNECTING);
                        // Polls every 10 ms and gives up once the summed sleeps reach 10000 ms,
                        // about ten seconds; it then reports NO_CONNECT and cancels the attempt.
                        UInt32 connectionWaitCount = 0;
                        while (module.Connecting)
                        {
                            System.Threading.Thread.Sleep(10);
                            connectionWaitCount += 10;
                            if (connectionWaitCount >= 10000)
                            {
                                backgroundWorker.ReportProgress(0, status.NO_CONNECT);
                                module.Cancel();
                                return;
                            }
                        }
                        // Image transfer branch; the else branch near the end performs the OTA
                        // factory reset.
                        if (!factoryResetOnly)
                        {
                            module.EnterFirmwareUpdateMode();
                            // Each wait on BrspState or PairState below follows the same pattern:
                            // poll every 10 ms and end the run with DISCONNECTED if the link
                            // drops. These waits have no time limit while the link stays up.
                            while (module.BrspState == MelmeZa.BLE.BrspState.None)
                            {
                                if (!module.Connected)
                                {
                                    backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                    return;
                                }
                                System.Threading.Thread.Sleep(10);
                            }
                            // ErrorServiceNotFound skips every recovery step and falls to the
                            // final mode check, which reports FU_NOT_SUPPORTED or PAIRING_FAILED.
                            if (module.BrspState != MelmeZa.BLE.BrspState.ErrorServiceNotFound)
                            {
                                // Pairing recovery: an unauthenticated requirement configures
                                // pairing with false and an authenticated one with true, then
                                // Pair(0, 1) starts it.
                                if (module.BrspState == MelmeZa.BLE.BrspState.ErrorUnauthPairingRequired ||
                                    module.BrspState == MelmeZa.BLE.BrspState.ErrorAuthPairingRequired)
                                {
                                    backgroundWorker.ReportProgress(0, status.PAIRING);
                                    if (module.BrspState == MelmeZa.BLE.BrspState.ErrorUnauthPairingRequired)
                                    {
                                        module.SetPairCfg(MelmeZa.BLE.PairRequest.AcceptAll, false, MelmeZa.BLE.BleIOCaps.DisplayKeyboard);
                                    }
                                    else
                                    {
                                        module.SetPairCfg(MelmeZa.BLE.PairRequest.AcceptAll, true, MelmeZa.BLE.BleIOCaps.DisplayKeyboard);
                                    }
                                    module.Pair(0, 1);
                                    while (module.PairState == MelmeZa.BLE.PairState.Pairing)
                                    {
                                        if (!module.Connected)
                                        {
                                            backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                            return;
                                        }
                                        System.Threading.Thread.Sleep(10);
                                    }
                                    // A passkey step shows AuthenticationForm: for PairingPKReq an
                                    // empty form is shown and its Passkey is sent with
                                    // PasskeyResponse afterwards; for PairingPKDis the form is
                                    // built with module.Passkey. Invoke blocks this worker until
                                    // the dialog closes on the UI thread.
                                    if ((module.PairState == MelmeZa.BLE.PairState.PairingPKDis) ||
                                        (module.PairState == MelmeZa.BLE.PairState.PairingPKReq))
                                    {
                                        MelmeZa.BLE.PairState ps = module.PairState;
                                        AuthenticationForm af;
                                        if (ps == MelmeZa.BLE.PairState.PairingPKReq)
                                        {
                                            af = new AuthenticationForm();
                                        }
                                        else
                                        {
                                            af = new AuthenticationForm(module.Passkey);
                                        }
                                        Invoke((MethodInvoker)(() => af.ShowDialog())); // shown on the UI thread
                                        if (ps == MelmeZa.BLE.PairState.PairingPKReq)
                                        {
                                            module.PasskeyResponse(0, af.Passkey);
                                        }
                                        // Waits for the pairing state to move on from the passkey
                                        // step.
                                        while (module.PairState == ps)
                                        {
                                            if (!module.Connected)
                                            {
                                                backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                                return;
                                            }
                                            System.Threading.Thread.Sleep(10);
                                        }
                                    }
                                    // Only a completed pairing, authenticated or not, retries
                                    // firmware update mode; any other outcome falls through to the
                                    // later checks with the error state still set.
                                    if (module.PairState == MelmeZa.BLE.PairState.Unauthenticated ||
                                        module.PairState == MelmeZa.BLE.PairState.Authenticated)
                                    {
                                        module.EnterFirmwareUpdateMode();
                                        while (module.BrspState == MelmeZa.BLE.BrspState.None)
                                        {
                                            if (!module.Connected)
                                            {
                                                buttonProgram.Focus();
                                                backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                                return;
                                            }
                                            System.Threading.Thread.Sleep(10);
                                        }
                                    }
                                }
                                // If the target rejects the mode, the sequence switches to remote
                                // command mode, pairing there too if required, so that it can
                                // change the target's BRSP parameters and retry.
                                if (module.BrspState == MelmeZa.BLE.BrspState.ErrorModeNotSupported)
                                {
                                    module.EnterRemoteCommandMode();
                                    while (module.BrspState == MelmeZa.BLE.BrspState.None)
                                    {
                                        if (!module.Connected)
                                        {
                                            backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                            return;
                                        }
                                        System.Threading.Thread.Sleep(10);
                                    }

                                    if (module.BrspState == MelmeZa.BLE.BrspState.ErrorUnauthPairingRequired ||
                                        module.BrspState == MelmeZa.BLE.BrspState.ErrorAuthPairingRequired)
                                    {
                                        backgroundWorker.ReportProgress(0, status.PAIRING);
                                        if (module.BrspState == MelmeZa.BLE.BrspState.ErrorUnauthPairingRequired)
                                        {
                                            module.SetPairCfg(MelmeZa.BLE.PairRequest.AcceptAll, false, MelmeZa.BLE.BleIOCaps.DisplayKeyboard);
                                        }
                                        else
                                        {
                                            module.SetPairCfg(MelmeZa.BLE.PairRequest.AcceptAll, true, MelmeZa.BLE.BleIOCaps.DisplayKeyboard);
                                        }
                                        module.Pair(0, 1);
                                        while (module.PairState == MelmeZa.BLE.PairState.Pairing)
                                        {
                                            if (!module.Connected)
                                            {
                                                backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                                return;
                                            }
                                            System.Threading.Thread.Sleep(10);
                                        }
                                        if ((module.PairState == MelmeZa.BLE.PairState.PairingPKDis) ||
                                            (module.PairState == MelmeZa.BLE.PairState.PairingPKReq))
                                        {
                                            MelmeZa.BLE.PairState ps = module.PairState;
                                            AuthenticationForm af;
                                            if (ps == MelmeZa.BLE.PairState.PairingPKReq)
                                            {
                                                af = new AuthenticationForm();
                                            }
                                            else
                                            {
                                                af = new AuthenticationForm(module.Passkey);
                                            }
                                            Invoke((MethodInvoker)(() => af.ShowDialog())); // shown on the UI thread
                                            if (ps == MelmeZa.BLE.PairState.PairingPKReq)
                                            {
                                                module.PasskeyResponse(0, af.Passkey);
                                            }
                                            while (module.PairState == ps)
                                            {
                                                if (!module.Connected)
                                                {
                                                    backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                                    return;
                                                }
                                                System.Threading.Thread.Sleep(10);
                                            }
                                        }
                                        if (module.PairState == MelmeZa.BLE.PairState.Unauthenticated ||
                                            module.PairState == MelmeZa.BLE.PairState.Authenticated)
                                        {

                                            module.EnterRemoteCommandMode();
                                            while (module.BrspState == MelmeZa.BLE.BrspState.None)
                                            {
                                                if (!module.Connected)
                                                {
                                                    buttonProgram.Focus();
                                                    backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                                    return;
                                                }
                                                System.Threading.Thread.Sleep(10);
                                            }
                                        }
                                    }
                                    if (module.BrspState == MelmeZa.BLE.BrspState.RemoteCommandMode)
                                    {
                                        UInt32 brspCfg;
                                        UInt32 brspDataPipeMask;
                                        UInt32 brspModePipeMask;
                                        // Reads the target's BRSP parameters, sets bit 0x04 in the
                                        // data pipe mask and writes all three values back with
                                        // only that bit changed.
                                        module.GetBrspParameters(out brspCfg, out brspDataPipeMask, out brspModePipeMask);
                                        brspDataPipeMask |= 0x04;
                                        module.SetBrspParameters(brspCfg, brspDataPipeMask, brspModePipeMask);

                                        // The change away from remote command mode is awaited
                                        // before firmware update mode is requested again.
                                        module.EnterCommandMode();

                                        while (module.BrspState == MelmeZa.BLE.BrspState.RemoteCommandMode)
                                        {
                                            if (!module.Connected)
                                            {
                                                backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                                return;
                                            }
                                            System.Threading.Thread.Sleep(10);
                                        }
                                        module.EnterFirmwareUpdateMode();
                                        while (module.BrspState == MelmeZa.BLE.BrspState.None)
                                        {
                                            if (!module.Connected)
                                            {
                                                backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                                return;
                                            }
                                            System.Threading.Thread.Sleep(10);
                                        }
                                        //If still not in firmware update mode, reconnect and try again
                                        if (module.BrspState != MelmeZa.BLE.BrspState.FirmwareUpdateMode)
                                        {
                                            // One reconnect is tried when the retry still fails:
                                            // disconnect, wait until the link is down, connect
                                            // again with the same ten-second limit and request
                                            // firmware update mode once more.
                                            otaReconnecting = true;
                                            module.Disconnect();
                                            while (module.Connected)
                                            {
                                                System.Threading.Thread.Sleep(10);
                                            }
                                            otaReconnecting = false;
                                            module.MasterConnect(ieeeAddr, MelmeZa.BLE.BrspMode.CommandMode);

                                            backgroundWorker.ReportProgress(0, status.CONNECTING);
                                            connectionWaitCount = 0;
                                            while (module.Connecting)
                                            {
                                                System.Threading.Thread.Sleep(10);
                                                connectionWaitCount += 10;
                                                if (connectionWaitCount >= 10000)
                                                {
                                                    backgroundWorker.ReportProgress(0, status.NO_CONNECT);
                                                    module.Cancel();
                                                    return;
                                                }
                                            }
                                            module.EnterFirmwareUpdateMode();
                                            while (module.BrspState == MelmeZa.BLE.BrspState.None)
                                            {
                                                if (!module.Connected)
                                                {
                                                    backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                                    return;
                                                }
                                                System.Threading.Thread.Sleep(10);
                                            }
                                        }
                                    }
                                }
                                // Final gate for the transfer: any state other than
                                // FirmwareUpdateMode ends the run. The message depends on
                                // PairState, and module_StateChanged leaves either message in
                                // place when the following disconnect is reported.
                                if (module.BrspState != MelmeZa.BLE.BrspState.FirmwareUpdateMode)
                                {
                                    if (module.PairState == MelmeZa.BLE.PairState.Failed)
                                    {
                                        backgroundWorker.ReportProgress(0, status.PAIRING_FAILED);
                                    }
                                    else
                                    {
                                        backgroundWorker.ReportProgress(0, status.FU_NOT_SUPPORTED);
                                    }
                                    module.Disconnect();
                                    while (module.Connected)
                                    {
                                        System.Threading.Thread.Sleep(10);
                                    }
                                    return;
                                }
                                // Same header as the BRZ branch, sent to the target as one binary
                                // write.
                                blOtaUpdateHdrStruct otaHdr = new blOtaUpdateHdrStruct();
                                otaHdr.fwStartAddr = 6144;
                                otaHdr.fwLen = hexFileParser.PageCount * 2048;
                                otaHdr.fwCrc = hexFileParser.crc;
                                otaHdr.eraseStartPage = (byte)hexFileParser.FirstPage;
                                if (checkBoxEraseSettings.Checked)
                                {
                                    otaHdr.eraseEndPage = 127;
                                }
                                else
                                {
                                    otaHdr.eraseEndPage = 125;
                                }
                                
                                if (checkBoxLeds.Checked)
                                {
                                    otaHdr.ledsEnabled = 1;
                                }
                                else
                                {
                                    otaHdr.ledsEnabled = 0;
                                }
                                otaHdr.eraseLedRate = 2;
                                otaHdr.writeLedRate = 4;
                                otaHdr.verifyLedRate = 6;
                                otaHdr.messagesEnabled = 1;
                                byte[] otaHdrBytes = StructureToByteArray(otaHdr);
                                module.Write(otaHdrBytes, 0, otaHdrBytes.Length);
                                module.ReadChar(); // Need to wait for response before proceeding.
                                pagesCompleted = 0;
                                // Pages the image targets are only marked Erased here so the map
                                // and progress move in step; no erase command is sent from this
                                // side.
                                for (page = 0; page < hexFileParser.TargetPageCount; page++)
                                {
                                    if (hexFileParser.Page(page).status == PageStatus.Targeted)
                                    {
                                        hexFileParser.SetPageStatus(page, PageStatus.Erased);
                                        //CC2541 has built in erase, so is 100% erased in advance
                                        backgroundWorker.ReportProgress((int)(100 * ((float)++pagesCompleted / (float)hexFileParser.PageCount))
                                            , status.ERASING);
                                    }
                                }
                                backgroundWorker.ReportProgress(0, status.PROGRAMMING);
                                pagesCompleted = 0;
                                UInt32 stopPage = hexFileParser.FirstPage + hexFileParser.PageCount;
                                // Sends every page from FirstPage onward as eight 256-byte blocks,
                                // waiting after each for one reply character. Any reply other than
                                // '*' ends the run with COM_TIMEOUT and closes and drops the
                                // module so the next run starts from scratch. With 40 pages that
                                // is 320 blocks and 320 replies.
                                for (page = (int)hexFileParser.FirstPage; page < stopPage; page++)
                                {
                                    //Write 8 blocks per page
                                    for (int i = 0; i < 2048 / 256; i++)
                                    {
                                        module.Write(hexFileParser.Page(page).data, i * 256, 256);
                                        int response = module.ReadChar();
                                        if (response != '*')
                                        {
                                            backgroundWorker.ReportProgress(0, status.COM_TIMEOUT);
                                            module.Close();
                                            module = null;
                                            return;
                                        }
                                    }
                                    hexFileParser.SetPageStatus(page, PageStatus.Programmed);
                                    backgroundWorker.ReportProgress((int)(100 * ((float)++pagesCompleted / (float)hexFileParser.PageCount))
                                                , status.PROGRAMMING);
                                }
                                // FinalizeFirmwareUpdate's result alone decides success; the loop
                                // that follows only advances the map to green with a 150 ms pause
                                // per page and reads nothing from the target.
                                if(module.FinalizeFirmwareUpdate())
                                {
                                    // Set before the final messages so the disconnect that follows
                                    // is not reported over them.
                                    otaComplete = true;
                                    pagesCompleted = 0;
                                    for (page = (int)hexFileParser.TargetAppPageOffset; page < hexFileParser.TargetPageCount; page++)
                                    {
                                        if (hexFileParser.Page(page).status == PageStatus.Programmed)
                                        {
                                            System.Threading.Thread.Sleep(150);
                                            hexFileParser.SetPageStatus(page, PageStatus.Verified);
                                            backgroundWorker.ReportProgress((int)(100 * ((float)++pagesCompleted / (float)hexFileParser.PageCount)), status.VERIFYING);
                                        }
                                    }
                                    backgroundWorker.ReportProgress(0, status.COMPLETE);
                                }
                                else
                                {
                                    backgroundWorker.ReportProgress(0, status.VERIFICATION_FAILED);
                                }
                            }
                        }
                        else
                        {
                            // OTA factory reset: remote command mode is reached, pairing if
                            // needed, then ATFRST is sent and the run waits, without a time limit,
                            // until the link drops before reporting COMPLETE.
                            backgroundWorker.ReportProgress(0, status.RESETTING);
                            module.EnterRemoteCommandMode();
                            while (module.BrspState == MelmeZa.BLE.BrspState.None)
                            {
                                if (!module.Connected)
                                {
                                    backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                    return;
                                }
                                System.Threading.Thread.Sleep(10);
                            }

                            if (module.BrspState == MelmeZa.BLE.BrspState.ErrorUnauthPairingRequired ||
                                module.BrspState == MelmeZa.BLE.BrspState.ErrorAuthPairingRequired)
                            {
                                backgroundWorker.ReportProgress(0, status.PAIRING);
                                if (module.BrspState == MelmeZa.BLE.BrspState.ErrorUnauthPairingRequired)
                                {
                                    module.SetPairCfg(MelmeZa.BLE.PairRequest.AcceptAll, false, MelmeZa.BLE.BleIOCaps.DisplayKeyboard);
                                }
                                else
                                {
                                    module.SetPairCfg(MelmeZa.BLE.PairRequest.AcceptAll, true, MelmeZa.BLE.BleIOCaps.DisplayKeyboard);
                                }
                                module.Pair(0, 1);
                                while (module.PairState == MelmeZa.BLE.PairState.Pairing)
                                {
                                    if (!module.Connected)
                                    {
                                        backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                        return;
                                    }
                                    System.Threading.Thread.Sleep(10);
                                }
                                if ((module.PairState == MelmeZa.BLE.PairState.PairingPKDis) ||
                                    (module.PairState == MelmeZa.BLE.PairState.PairingPKReq))
                                {
                                    MelmeZa.BLE.PairState ps = module.PairState;
                                    AuthenticationForm af;
                                    if (ps == MelmeZa.BLE.PairState.PairingPKReq)
                                    {
                                        af = new AuthenticationForm();
                                    }
                                    else
                                    {
                                        af = new AuthenticationForm(module.Passkey);
                                    }
                                    Invoke((MethodInvoker)(() => af.ShowDialog())); // shown on the UI thread
                                    if (ps == MelmeZa.BLE.PairState.PairingPKReq)
                                    {
                                        module.PasskeyResponse(0, af.Passkey);
                                    }
                                    while (module.PairState == ps)
                                    {
                                        if (!module.Connected)
                                        {
                                            backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                            return;
                                        }
                                        System.Threading.Thread.Sleep(10);
                                    }
                                }
                                if (module.PairState == MelmeZa.BLE.PairState.Unauthenticated ||
                                    module.PairState == MelmeZa.BLE.PairState.Authenticated)
                                {

                                    module.EnterRemoteCommandMode();
                                    while (module.BrspState == MelmeZa.BLE.BrspState.None)
                                    {
                                        if (!module.Connected)
                                        {
                                            buttonProgram.Focus();
                                            backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                                            return;
                                        }
                                        System.Threading.Thread.Sleep(10);
                                    }
                                }
                            }
                            // Failing to reach remote command mode reports PAIRING_FAILED only
                            // when pairing failed; other causes leave the disconnect message from
                            // module_StateChanged as the last word.
                            if (module.BrspState != MelmeZa.BLE.BrspState.RemoteCommandMode)
                            {
                                //Inform of Pairing State
                                if (module.PairState == MelmeZa.BLE.PairState.Failed)
                                {
                                    backgroundWorker.ReportProgress(0, status.PAIRING_FAILED);
                                }
                                module.Disconnect();
                                while (module.Connected)
                                {
                                    System.Threading.Thread.Sleep(10);
                                }
                                return;
                            }
                            module.SendString("ATFRST\r");
                            while(module.Connected)
                            {
                                System.Threading.Thread.Sleep(10);
                            }
                            backgroundWorker.ReportProgress(0, status.COMPLETE);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from Open of an absent or busy port come as UnauthorizedAccessException
                // or ArgumentException and end the run right away, without the port cleanup below.
                if (ex is UnauthorizedAccessException || ex is ArgumentException)
                {
                    backgroundWorker.ReportProgress(0, status.CANNOT_OPEN_PORT);
                    return;
                }
                else if(ex is IOException)
                {
                    // An IOException counts as a timeout once the UART port has been opened, and
                    // as an open failure before that.
                    if(serialOpen)
                    {
                        backgroundWorker.ReportProgress(0, status.COM_TIMEOUT);
                    }
                    else
                    {
                        backgroundWorker.ReportProgress(0, status.CANNOT_OPEN_PORT);
                    }
                }
                else if((action)e.Argument == action.OTA)
                {
                    // Other OTA errors are reported as a disconnect when the module link is down,
                    // else as a timeout; on the UART path, a TimeoutException from any ReadByte
                    // lands in the last branch as COM_TIMEOUT.
                    if(module != null)
                    {
                        if(!module.Connected)
                        {
                            buttonProgram.PerformClick();
                            backgroundWorker.ReportProgress(0, status.DISCONNECTED);
                        }
                        else
                        {
                           backgroundWorker.ReportProgress(0, status.COM_TIMEOUT);
                        }
                    }
                    else
                    {
                        backgroundWorker.ReportProgress(0, status.COM_TIMEOUT);
                    }
                }
                else
                {
                    backgroundWorker.ReportProgress(0, status.COM_TIMEOUT);
                }
                // Closes the port if still open; errors are swallowed so the worker always
                // completes and RunWorkerCompleted re-enables the UI.
                try
                {
                    if (serialPort.IsOpen)
                    {
                        serialPort.Close();
                    }
                }
                catch{}
            }
        }
        static byte[] StructureToByteArray(object obj)
        {
            // Copies a struct's marshalled form into a new byte array: size from Marshal.SizeOf, a
            // temporary unmanaged block of that size, StructureToPtr into it, Marshal.Copy out,
            // then the block is freed. Byte order and padding follow the struct's marshalling
            // layout.
            int len = Marshal.SizeOf(obj);

            byte[] arr = new byte[len];

            IntPtr ptr = Marshal.AllocHGlobal(len);

            Marshal.StructureToPtr(obj, ptr, true);

            Marshal.Copy(ptr, arr, 0, len);

            Marshal.FreeHGlobal(ptr);

            return arr;
        }
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Runs on the UI thread, so updateStatus may touch controls. The worker passes a
            // status value as UserState on every report; the percentage becomes arg.
            updateStatus((status)e.UserState,e.ProgressPercentage);
        }
        private void updateStatus(status s, object arg)
        {
            // Repaints the page map first, so each progress report also shows the latest page
            // statuses the worker set. arg must be a boxed int for the statuses that print a
            // percentage or number.
            drawFlashPanel();
            switch (s)
            {
                case status.TESTING:
                        // updateMessageBox.Invoke is a plain delegate call, not a marshal to
                        // another thread, so updateStatus must itself run on the UI thread.
                        updateMessageBox.Invoke(Color.DodgerBlue, "Initializing...");
                    break;
                case status.ERASING:
                        // The D2 format pads the percentage to at least two digits: 5 shows as 05
                        // and 100 as 100.
                        updateMessageBox.Invoke(Color.DodgerBlue, "Erasing " + ieeeAddr + " ... " + ((int)arg).ToString("D2") + "%");
                    break;
                case status.PROGRAMMING:
                    // Wording follows the current tab, not the action that started the run; the
                    // tab control is disabled during a run, so the two agree.
                    if (tabControl1.SelectedTab.Text == "UART Update")
                    {
                        updateMessageBox.Invoke(Color.DodgerBlue, "Programming " + ieeeAddr + " ... " + ((int)arg).ToString("D2") + "%");
                    }
                    else
                    {
                        updateMessageBox.Invoke(Color.DodgerBlue, "Transmitting Update To " + ieeeAddr + " ... " + ((int)arg).ToString("D2") + "%");
                    }
                    break;
                case status.VERIFYING:
                    if (tabControl1.SelectedTab.Text == "UART Update")
                    {
                        updateMessageBox.Invoke(Color.DodgerBlue, "Verifying " + ieeeAddr + " ... " + ((int)arg).ToString("D2") + "%");
                    }
                    else
                    {
                        updateMessageBox.Invoke(Color.DodgerBlue, "Update sent succesfully! " + ieeeAddr + " is now programming ... " + ((int)arg).ToString("D2") + "%");
                    }

                    break;
                case status.COMPLETE:
                    String message;
                    // Builds for example "UART Update of 01:02:03:04:05:06 Complete!"; with no
                    // address yet the middle part is left out, giving "UART Update Complete!", and
                    // an OTA reset gives "OTA Factory Reset of …". BRZ generation returns early
                    // with its own message.
                    if (tabControl1.SelectedTab.Text == "UART Update")
                    {
                        message = "UART ";
                    }
                    else
                    {
                        if (generateBRZ)
                        {
                            updateMessageBox.Invoke(Color.Green, "BRZ Generation Complete!");
                            return;
                        }
                        message = "OTA ";
                    }
                    if (!factoryResetOnly)
                    {
                        message += "Update";
                    }
                    else
                    {
                        message += "Factory Reset";
                    }
                    if (ieeeAddr != null)
                    {
                        message += " of ";
                    }
                    updateMessageBox.Invoke(Color.Green, message + ieeeAddr + " Complete!");
                    break;
                case status.VERIFICATION_FAILED:
                    updateMessageBox.Invoke(Color.Red, "Verification failed!");
                    break;
                case status.NO_COM:
                    updateMessageBox.Invoke(Color.Red, "Communication timeout - module not responding. " +
                     "If programming a module running custom firmware, set PIO_14 high during reset to boot into firmware update mode.");
                    break;
                case status.COM_TIMEOUT:
                    updateMessageBox.Invoke(Color.Red, "Communication timeout - module stopped responding. Reset the module and try programming again.");
                    break;
                case status.INVALID_FILE:
                    updateMessageBox.Invoke(Color.Red, "Invalid file format - use MelmeZa BRX (.brx).");
                    break;
                case status.CANNOT_OPEN_PORT:
                    // Uses serialPort.PortName, which on the OTA path holds the updater port.
                    updateMessageBox.Invoke(Color.Red, "Failed to open " + serialPort.PortName + ".");
                    break;
                case status.DEBUG:
                    String debugStr = ((int)arg).ToString();
                    updateMessageBox.Invoke(Color.Red, "Line " + debugStr);
                    break;
                case status.HEX_FILE_CONFLICT:
                    updateMessageBox.Invoke(Color.Red, "Firmware conflicts with locked flash pages!");
                    break;
                case status.WRONG_MODULE:
                    updateMessageBox.Invoke(Color.Red, "Firmware not compatible with detected module!");
                    break;
                case status.INVALID_OUI:
                    updateMessageBox.Invoke(Color.Red, "Module OUI Invalid!");
                    break;
                case status.FU_NOT_SUPPORTED:
                    updateMessageBox.Invoke(Color.Red, "OTA Updates Not Supported By " + ieeeAddr + "!");
                    break;
                case status.NO_CONNECT:
                    updateMessageBox.Invoke(Color.Red, "Could Not Connect To " + ieeeAddr + "!");
                    break;
                case status.CONNECTING:
                    updateMessageBox.Invoke(Color.DodgerBlue, "Connecting To " + ieeeAddr + " ...");
                    break;
                case status.DISCONNECTED:
                    updateMessageBox.Invoke(Color.Red, ieeeAddr + " Disconnected!");
                    break;
                case status.UPDATER_FW:
                    updateMessageBox.Invoke(Color.Red, "Updater Firmware needs to be >= 1.2.0.3.0.0!");
                    break;

                case status.ADDR:
                    updateMessageBox.Invoke(Color.Red, "Invalid Target Device Address!");
                    break;
                case status.PAIRING_FAILED:
                    updateMessageBox.Invoke(Color.Red, "Pairing Failed!");
                    break;
                case status.PAIRING:
                    updateMessageBox.Invoke(Color.DodgerBlue, "Pairing With " + ieeeAddr + " ...");
                    break;
                case status.RESETTING:
                    if (tabControl1.SelectedTab.Text == "UART Update")
                    {
                        updateMessageBox.Invoke(Color.DodgerBlue, "Factory Resetting ...");
                    }
                    else
                    {
                        updateMessageBox.Invoke(Color.DodgerBlue, "Factory Resetting " + ieeeAddr + " ... ");
                    }
                    break;
            }
            return;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Restores the controls buttonProgram_Click disabled; this runs after every worker
            // exit, success or failure. Program is enabled regardless of the image state until the
            // next path event re-evaluates it.
            buttonBrowse.Enabled = true;
            buttonProgram.Enabled = true;
            comboBoxPath.Enabled = true;
            serialTimer.Enabled = true;
            tabControl1.Enabled = true;
        }
        private void updateMessageBoxMethod(Color color, string message)
        {
            // A Control-coloured background gets black text and every other colour white, so the
            // same call serves the neutral and the coloured status styles.
            if (color == SystemColors.Control)
            {
                textBoxStatus.ForeColor = Color.Black;
            }
            else
            {
                textBoxStatus.ForeColor = Color.FromArgb(255, 255, 255);
            }
            textBoxStatus.BackColor = color;
            textBoxStatus.Text = message;
        }
        #endregion

        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only the first dropped file is used, with no extension check here; moving it to
                // the top of the list and selecting it runs the same load path as a browsed file.
                string[] fileNamesDropped = (string[])e.Data.GetData(DataFormats.FileDrop);
                string path = fileNamesDropped[0];
                // Move To Top Of Recently Used Paths
                foreach (string p in comboBoxPath.Items)
                {
                    if (p == path)
                    {
                        comboBoxPath.Items.Remove(p);
                        break;
                    }
                }
                comboBoxPath.Items.Insert(0, path);
                if (comboBoxPath.Items.Count > 10)
                {
                    comboBoxPath.Items.RemoveAt(10);
                }
                comboBoxPath.SelectedIndex = 0;
            }
        }

        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            // Offers a copy effect only for file drops, which is what lets Form1_DragDrop receive
            // them.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            string targetURL = @"http://www.melmeza.example";
            XdgOpen.ShellOpen.Start(targetURL);
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Move Recent Paths To User Settings 
            string[] paths = new string[comboBoxPath.Items.Count];
            // Saves the recent-file list and UI options into the settings Form1_Load restores
            // from; the module type text is mapped back to the enum's integer, with unrecognised
            // text saved as S2.
            comboBoxPath.Items.CopyTo(paths, 0);
            Properties.Settings.Default.RecentFiles.Clear();
            Properties.Settings.Default.RecentFiles.AddRange(paths);

            //Save UI Options
            Properties.Settings.Default.HighSpeed = checkBoxSpeed.Checked;
            Properties.Settings.Default.Verify = checkBoxVerify.Checked;
            Properties.Settings.Default.WillMode = checkBoxWillMode.Checked;
            Properties.Settings.Default.Leds = checkBoxLeds.Checked;
            Properties.Settings.Default.EraseSettings = checkBoxEraseSettings.Checked;
            Properties.Settings.Default.Passkey = textBoxPasskey.Text;
            Properties.Settings.Default.DeviceAddress = comboBoxDevices.Text;

            if (comboBoxModuleType.Text == "BR-LE4.0-S2")
            {
                Properties.Settings.Default.ModuleType = (int)Module.S2;
            }
            else if (comboBoxModuleType.Text == "BR-LE4.0-S3")
            {
                Properties.Settings.Default.ModuleType = (int)Module.S3;
            }
            else if (comboBoxModuleType.Text == "BR-LE4.0-D2")
            {
                Properties.Settings.Default.ModuleType = (int)Module.D2;
            }
            else if (comboBoxModuleType.Text == "PAN1720")
            {
                Properties.Settings.Default.ModuleType = (int)Module.PAN1720;
            }
            else if (comboBoxModuleType.Text == "PAN1721")
            {
                Properties.Settings.Default.ModuleType = (int)Module.PAN1721;
            }
            else if (comboBoxModuleType.Text == "BR-SS-S2")
            {
                Properties.Settings.Default.ModuleType = (int)Module.SS1BLE;
            }
            else
            {
                Properties.Settings.Default.ModuleType = (int)Module.S2;
            }
            // The saved port comes from whichever tab is showing, and SerialTab records which tab
            // to reopen.
            if (tabControl1.SelectedTab.Text == "UART Update")
            {
                Properties.Settings.Default.Port = comboBoxPort.Text;
                Properties.Settings.Default.SerialTab = true;
            }
            else
            {
                Properties.Settings.Default.Port = comboBoxPortOTA.Text;
                Properties.Settings.Default.SerialTab = false;
            }

            //Save/Close
            Properties.Settings.Default.Save();
        }

        private void serialTimer_Tick(object sender, EventArgs e)
        {
            // Runs every 500 ms on the UI thread. During discovery it shows the device count and
            // advances the bar by 5 up to 100, so it fills after 20 ticks.
            if ((module != null) && (module.Discovering))
            {
                this.Invoke(updateMessageBox, System.Drawing.Color.DodgerBlue, "Discovered " + comboBoxDevices.Items.Count + " Devices...");
                if (discoveryTimer < 100)
                {
                    discoveryTimer += 5;
                }
                progressBar1.Value = discoveryTimer;
            }
            // Only a change in the number of ports rebuilds the lists; a port swapped for another
            // between two ticks leaves them unchanged.
            string[] ports = SerialPort.GetPortNames();
            if (comboBoxPort.Items.Count != ports.Length)
            {
                int index;
                int newSelectIndex = 0;
                int originalListCount = comboBoxPort.Items.Count;
                String originalPort = comboBoxPort.Text;
                String newPort = "";
                if (ports.Length > 0) // not necessary, but here for clarity
                {
                    //Sort Available COM ports;
                    Array.Sort(ports, (string strA, string strB) =>
                    {
                        int portNumberA = PortNumber(strA);
                        int portNumberB = PortNumber(strB);
                        return portNumberA.CompareTo(portNumberB);
                    });

                    //New port added
                    if (ports.Length > originalListCount)
                    {
                        // Locates the new port: the first index where the old and new sorted lists
                        // differ, or the end of the old list if all old entries match. Example:
                        // old [COM1, COM3] and new [COM1, COM2, COM3] stop at index 1, giving
                        // COM2; old [COM1] and new [COM1, COM4] end at 1, giving COM4.
                        int difference = ports.Length - originalListCount;
                        for (index = 0; index < originalListCount; index++)
                        {
                            if ((string)comboBoxPort.Items[index] != ports[index])
                            {
                                break;
                            }
                        }
                        // When two ports appear at once, the higher-numbered of the two at index
                        // and index + 1 is chosen; after the sort that is the second unless their
                        // numbers tie. Example: old [COM1], new [COM1, COM5, COM6] picks COM6.
                        if (difference == 2)
                        {
                            int x = PortNumber(ports[index]);
                            int y = PortNumber(ports[index + 1]);
                            if (y > x)
                            {
                                index++;
                            }
                        }
                        newPort = ports[index];
                    }
                }
                // Clearing and refilling the box fires comboBox_TextChanged, which re-checks
                // whether programming is allowed on the resulting port.
                comboBoxPort.Items.Clear();
                if (ports.Length > 0)
                {
                    //Add Ports To Combobox
                    foreach (string port in ports)
                    {
                        comboBoxPort.Items.Add(port);
                    }

                    // A newly attached port is selected automatically; otherwise the previous
                    // selection is kept if still present, else the first port.
                    if (ports.Length > originalListCount)
                    {
                        //New port added, select it
                        newSelectIndex = comboBoxPort.Items.IndexOf(newPort);
                    }
                    else
                    {
                        //Overwrite With Latest Com Port
                        for (index = 0; index < comboBoxPort.Items.Count; index++)
                        {
                            if ((string)comboBoxPort.Items[index] == originalPort)
                            {
                                newSelectIndex = comboBoxPort.Items.IndexOf(originalPort);
                                break;
                            }
                        }
                    }
                    comboBoxPort.SelectedIndex = newSelectIndex; //Select the port that was there originally
                    //Populate OTA Tab COM Port ComboBox
                    object[] ports2 = new object[comboBoxPort.Items.Count];
                    comboBoxPort.Items.CopyTo(ports2, 0);
                    comboBoxPortOTA.Items.Clear();
                    comboBoxPortOTA.Items.AddRange(ports2);
                    // Both boxes get the same index, so a new port is also chosen on the OTA tab;
                    // that fires comboBoxPortOTA_SelectedIndexChanged, which drops any module
                    // object on the old port.
                    comboBoxPortOTA.SelectedIndex = newSelectIndex; //Select the port that was there originally
                }
                else
                {
                    comboBoxPort.Text = "None Detected!";
                    comboBoxPortOTA.Text = "None Detected!";
                }
            }
        }
        private void loadHexFile()
        {
            // Builds a fresh parser, toggles the module-type picker, locks pages the target
            // reserves, and enables Program only when the image loads without hitting a locked
            // page. For .brx and .bru the target hint given to SetFile is BR_UNKNOWN and for .brz
            // it is S2; other formats take it from the picker, where unrecognised text means S2.
            Module hexFilePageTarget = Module.BR_UNKNOWN;
            hexFileParser = new HexFileParser();
            if (comboBoxPath.Text.EndsWith(".brx") || comboBoxPath.Text.EndsWith(".brz") || comboBoxPath.Text.EndsWith(".bru"))
            {
                if (comboBoxPath.Text.EndsWith(".brz"))
                {
                    hexFilePageTarget = Module.S2;
                }
                else if (comboBoxPath.Text.EndsWith(".bru"))
                {
                    hexFilePageTarget = Module.BR_UNKNOWN;
                }
                pictureBox1.Visible = true;
                labelModuleType.Visible = false;
                labelModuleType2.Visible = false;
                comboBoxModuleType.Visible = false;
            }
            else
            {
                pictureBox1.Visible = false;
                labelModuleType.Visible = true;
                labelModuleType2.Visible = true;
                comboBoxModuleType.Visible = true;
                if (comboBoxModuleType.Text == "BR-LE4.0-S2")
                {
                    hexFilePageTarget = Module.S2;
                }
                else if (comboBoxModuleType.Text == "BR-LE4.0-S3")
                {
                    hexFilePageTarget = Module.S3;
                }
                else if (comboBoxModuleType.Text == "BR-LE4.0-D2")
                {
                    hexFilePageTarget = Module.D2;
                }
                else if (comboBoxModuleType.Text == "PAN1720")
                {
                    hexFilePageTarget = Module.PAN1720;
                }
                else if (comboBoxModuleType.Text == "PAN1721")
                {
                    hexFilePageTarget = Module.PAN1721;
                }
                else if (comboBoxModuleType.Text == "BR-SS-S2")
                {
                    hexFilePageTarget = Module.SS1BLE;
                }
                else
                {
                    hexFilePageTarget = Module.S2;
                }
            }
            // SetFile's return value decides success; the parser's Target afterwards, not the
            // hint, selects the lock set.
            if (hexFileParser.SetFile(comboBoxPath.Text,false,hexFilePageTarget))
            {
                if ((hexFileParser.Target == Module.S2) || (hexFileParser.Target == Module.S3) || (hexFileParser.Target == Module.PAN1720) || (hexFileParser.Target == Module.PAN1721))
                {
                    // Pages 0-2 and 125-127 are locked for S2, S3, PAN1720 and PAN1721; with
                    // checkBoxWillMode set, pages 1 through 111 are locked as well.
                    hexFileParser.SetPageLock(0, true);
                    hexFileParser.SetPageLock(1, true);
                    hexFileParser.SetPageLock(2, true);
                    hexFileParser.SetPageLock(125, true);
                    hexFileParser.SetPageLock(126, true);
                    hexFileParser.SetPageLock(127, true);
                    if (checkBoxWillMode.Checked)
                    {
                        for (int i = 1; i < 112; i++)
                        {
                            hexFileParser.SetPageLock(i, true);
                        }
                    }
                    if (checkBoxWillMode.Checked)
                    {
                        for (int i = 1; i < 80; i++)
                        {
                            hexFileParser.SetPageLock(i, true);
                        }
                    }
                    // CheckForConflicts reports image data on a locked page; such an image
                    // disables Program, and drawFlashPanel shows those pages in red.
                    if (hexFileParser.CheckForConflicts())
                    {
                        buttonProgram.Enabled = false;
                        updateStatus(status.HEX_FILE_CONFLICT, 0);
                    }
                    else
                    {
                        buttonProgram.Enabled = true;
                        updateMessageBox.Invoke(Color.DodgerBlue, "Select a COM Port and Firmware file, then click Program Module.");
                        // brxFilePath records only images that passed the conflict check; the
                        // worker reuses it for BL_VER_1 bootloaders.
                        brxFilePath = comboBoxPath.Text;
                    }
                }
                else if (hexFileParser.Target == Module.SS1BLE)
                {
                    // SS1BLE reserves pages 0 through 8.
                    hexFileParser.SetPageLock(0, true);
                    hexFileParser.SetPageLock(1, true);
                    hexFileParser.SetPageLock(2, true);
                    hexFileParser.SetPageLock(3, true);
                    hexFileParser.SetPageLock(4, true);
                    hexFileParser.SetPageLock(5, true);
                    hexFileParser.SetPageLock(6, true);
                    hexFileParser.SetPageLock(7, true);
                    hexFileParser.SetPageLock(8, true);
                    if (hexFileParser.CheckForConflicts())
                    {
                        buttonProgram.Enabled = false;
                        updateStatus(status.HEX_FILE_CONFLICT, 0);
                    }
                    else
                    {
                        buttonProgram.Enabled = true;
                        updateMessageBox.Invoke(Color.DodgerBlue, "Select a COM Port and Firmware file, then click Program Module.");
                        brxFilePath = comboBoxPath.Text;
                    } 
                }
                else
                {
                    // Any other target, including D2 and BR_UNKNOWN, gets no locks and is accepted
                    // as soon as it loads.
                    buttonProgram.Enabled = true;
                    updateMessageBox.Invoke(Color.DodgerBlue, "Select a COM Port and Firmware file, then click Program Module.");
                    brxFilePath = comboBoxPath.Text;
                }
            }
            else
            {
                buttonProgram.Enabled = false;
                // On failure the message tells apart a missing file, a CRC error reported by the
                // parser, and any other parse failure.
                if (File.Exists(comboBoxPath.Text))
                {
                    if (hexFileParser.FileCrcError == true)
                    {
                        updateMessageBox.Invoke(Color.Red, "File corrupted!  CRC error detected.");
                    }
                    else
                    {
                        updateMessageBox.Invoke(Color.Red, "Invalid file format!");
                    }
                }
                else
                {
                    updateMessageBox.Invoke(Color.Red, "File does not exist!");
                }
            }
            // The map is redrawn on every outcome, so a failed load shows the new, empty parser.
            drawFlashPanel();
        }
        private void comboBox_TextChanged(object sender, EventArgs e)
        {
            // Shared handler for the port box, the path box and the Will-mode box. A usable port
            // text with a known image extension loads the image; *FR turns the button into Factory
            // Reset; anything else disables Program. On a successful load it also points the file
            // watcher at the image.
            string extension = Path.GetExtension(comboBoxPath.Text);
            // The port test here is only a length check: any text over three characters, such as
            // "COM1", passes.
            if ((comboBoxPort.Text.Length > 3) && 
                (extension == ".brx" || extension == ".hex" || extension == ".a51" || extension == ".a43" || extension == ".brz" || extension == ".bru"))
            {
                buttonProgram.Text = "Program Module";
                factoryResetOnly = false;
                // For hex-style files the first record is read: in an Intel HEX line Substring(3)
                // starts at the four address digits, so a first record at address 5C00 switches
                // the picker to D2 before the load. A line of exactly three characters leaves an
                // empty remainder and no match.
                if (extension != ".brx" && extension != ".brz" && File.Exists(comboBoxPath.Text))
                {
                    //D2 Check
                    string line;
                    StreamReader sr = new StreamReader(comboBoxPath.Text);
                    line = sr.ReadLine();
                    if (line != null && line.Length >= 3 && line.Substring(3).StartsWith("5C00")) //Set Start
                    {
                        comboBoxModuleType.Text = "BR-LE4.0-D2";
                    }
                    sr.Close();
                }
                // Changing the picker above already ran loadHexFile through
                // comboBoxModuleType_TextChanged; this call loads again with the final picker
                // text.
                loadHexFile();
                if (buttonProgram.Enabled == true)
                {
                    // After a successful load the port text must also start with COM or /dev/.
                    if (comboBoxPort.Text.StartsWith("COM") == true || comboBoxPort.Text.StartsWith("/dev/") == true)
                    {
                        // OTA is not offered for D2 files, and a port not starting with "COM"
                        // (or "/dev/" on Linux) blocks programming.
                        if (tabControl1.SelectedTab == otaPage && hexFileParser.Target == Module.D2)
                        {
                            buttonProgram.Enabled = false;
                        }
                    }
                    else
                    {
                        buttonProgram.Enabled = false;
                    }
                }
                // .a43 and .a51 force the picker after the load; a changed text raises
                // comboBoxModuleType_TextChanged, which loads the image again for that target.
                if (extension == ".a43")
                {
                    comboBoxModuleType.Text = "BR-LE4.0-D2";
                }
                else if (extension == ".a51")
                {
                    comboBoxModuleType.Text = "BR-LE4.0-S2";
                }
                if (buttonProgram.Enabled == true)
                {
                    // On the Options tab Program stays disabled.
                    if (tabControl1.SelectedTab == optionsPage)
                    {
                        buttonProgram.Enabled = false;
                    }
                    // The watcher is pointed at the image: the directory up to the last backslash
                    // and the file name as filter. It is switched off first so path and filter
                    // change together; any exception here is swallowed and can leave it off.
                    int i = comboBoxPath.Text.LastIndexOf('\\') + 1;
                    try
                    {
                        fileSystemWatcher.EnableRaisingEvents = false;
                        fileSystemWatcher.Path = comboBoxPath.Text.Substring(0, i);
                        fileSystemWatcher.Filter = comboBoxPath.Text.Substring(i);
                        fileSystemWatcher.EnableRaisingEvents = true;
                    }
                    catch { }
                }
            }
            else
            {
                // *FR and an empty path both show the logo instead of the module-type picker; *FR
                // also enables the button as Factory Reset and replaces the parser with an empty
                // one so the map clears.
                if (comboBoxPath.Text.Length == 0 || comboBoxPath.Text == "*FR")
                {
                    pictureBox1.Visible = true;
                    labelModuleType.Visible = false;
                    labelModuleType2.Visible = false;
                    comboBoxModuleType.Visible = false;
                    if (comboBoxPath.Text == "*FR")
                    {
                        buttonProgram.Enabled = true;
                        buttonProgram.Text = "Factory Reset";
                        factoryResetOnly = true;
                        //Force The Target Page Flash info out
                        hexFileParser = new HexFileParser();
                        drawFlashPanel();
                    }
                }
                else
                {
                    // Any other path text, with an unrecognised extension or paired with a port
                    // text of three characters or fewer, disables Program.
                    pictureBox1.Visible = false;
                    labelModuleType.Visible = true;
                    labelModuleType2.Visible = true;
                    comboBoxModuleType.Visible = true;
                    buttonProgram.Enabled = false;
                    buttonProgram.Text = "Program Module";
                    factoryResetOnly = false;
                }
                // With a non-empty port text the status shows the hint for the current tab; an
                // empty port text reports an error instead.
                if (comboBoxPort.Text != "")
                {
                    string str = "Program Module";
                    if (comboBoxPath.Text == "*FR")
                    {
                        str = "Factory Reset";
                    }
                    if (tabControl1.SelectedTab == otaPage)
                    {
                        updateMessageBox.Invoke(Color.DodgerBlue, "Select the Updater Port, Device Address and Firmware, then click " + str + ".  Discover Devices can be used to find the Target Device.");
                    }
                    else
                    {
                        updateMessageBox.Invoke(Color.DodgerBlue, "Select the Target Port and Firmware, then click " + str + ".");
                    }
                }
                else
                {
                    buttonProgram.Enabled = false;
                    updateMessageBox.Invoke(Color.Red, "File does not exist or is invalid!");
                    drawFlashPanel();
                }
            }
        }
        /// <summary>
        /// Handles the About entry appended to the system menu in Form1_Load by comparing the
        /// command id with aboutID; every message still goes on to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            /* If the message is a system message intended for our system menu... */
            if (msg.Msg == 0x0112) /* WM_SYSCOMMAND */
            {
                /* Get wParam. */
                IntPtr wParam = msg.WParam;
                int systemCommand = wParam.ToInt32();

                /* Decide what to do with this command. */
                if (systemCommand == aboutID)
                {
                    AboutBox ab = new AboutBox();
                    ab.ShowDialog();
                }
            }

            base.WndProc(ref msg);
        }
        private void drawFlashPanel()
        {
            // Paints one 5-pixel column per flash page into flashBitmap, coloured by lock and
            // status: red for a locked page with conflicting data, grey for other locked pages,
            // blue Targeted, light grey Erased, yellow Programmed, green Verified, white
            // otherwise. It then draws the cell grid, thicker dividers and the target label, and
            // invalidates the panel so the new bitmap shows.
            bool previousSpare = false;
            int panelHeight = flashPanel.Size.Height - 3;
            int pageWidth = 5; // in pixels
            int cat5111Adjust = 0;
            // For D2 four pages share one column, handled below through cat5111Adjust and
            // previousSpare.
            if(hexFileParser.Target == Module.D2)
            {
                cat5111Adjust = 4;
            }
            Graphics graphicsObj = Graphics.FromImage(flashBitmap);
            graphicsObj.Clear(Color.White);
            SolidBrush b = new SolidBrush(Color.White);
            // The loop index counts columns from the first application page; the offset is added
            // to look up the page and taken off again before drawing, so page TargetAppPageOffset
            // lands in column 0. Example: with offset 3, index 0 reads page 3 and draws at x = 1.
            for (int index = 0; index < hexFileParser.TargetPageCount - hexFileParser.TargetAppPageOffset; index++)
            {
                if (hexFileParser.TargetAppPageOffset != 0)
                {
                    index += (int)hexFileParser.TargetAppPageOffset;
                }
                if (hexFileParser.Page(index).locked == true)
                {
                    if (hexFileParser.Page(index).status == PageStatus.Conflicted)
                    {
                        b.Color = Color.Red;
                    }
                    else
                    {
                        b.Color = Color.DimGray;
                    }
                }
                else
                {
                    switch (hexFileParser.Page(index).status)
                    {
                        case PageStatus.Targeted: b.Color = Color.DodgerBlue; break;
                        case PageStatus.Erased: b.Color = Color.LightGray; break;
                        case PageStatus.Programmed:
                            if (tabControl1.SelectedTab.Text == "UART Update")
                            {
                                b.Color = Color.Yellow;
                            }
                            else
                            {
                                b.Color = Color.Yellow;
                            }
                            break;
                        case PageStatus.Verified: b.Color = Color.LimeGreen; break;
                        default: b.Color = Color.White; break;
                    }
                }
                if (hexFileParser.TargetAppPageOffset != 0)
                {
                    index -= (int)hexFileParser.TargetAppPageOffset;
                }
                if (cat5111Adjust == 0)
                {
                    // Each column sits one pixel inside its grid cell: x = index × 5 + 1 with
                    // width 4, so column 2 starts at x = 11.
                    graphicsObj.FillRectangle(b, new Rectangle(index * pageWidth + 1, 1, pageWidth - 1, panelHeight - 1));
                }
                else
                {
                    // D2: a column shows the first non-white page of its group of four. The
                    // group's first page is always drawn; once a coloured page is drawn,
                    // previousSpare suppresses the rest until step 3 resets it. Example: pages 4-7
                    // White, Targeted, Erased, White draw white and then blue, so column 1 stays
                    // blue.
                    int adj = index / cat5111Adjust;
                    int step = index % 4;
                    if (!previousSpare)
                    {
                        graphicsObj.FillRectangle(b, new Rectangle(adj * pageWidth + 1, 1, pageWidth - 1, panelHeight - 1));
                    }
                    if (b.Color != Color.White)
                    {
                        previousSpare = true;
                    }
                    if (step == 3)
                    {
                        previousSpare = false;
                    }
                }
            }
            b.Dispose();
            //Flash Divisions
            for (int i = 0; i < 128; i++)
            {
                // The grid always has 128 cells; with a known target a 2-pixel divider marks every
                // 16th cell, or every 32nd for D2.
                graphicsObj.DrawRectangle(Pens.Black, new Rectangle(i * pageWidth, 0, pageWidth, panelHeight));
                if (hexFileParser.Target != Module.BR_UNKNOWN)
                {
                    if (cat5111Adjust == 0)
                    {
                        if (i % 16 == 0)
                        {
                            graphicsObj.DrawLine(new Pen(Color.Black, 2), new Point(i * pageWidth, 0), new Point(i * pageWidth, panelHeight));
                        }
                    }
                    else
                    {
                        if (i % 32 == 0)
                        {
                            graphicsObj.DrawLine(new Pen(Color.Black, 2), new Point(i * pageWidth, 0), new Point(i * pageWidth, panelHeight));
                        }
                    }
                }
            }
            graphicsObj.Dispose();
            flashPanel.Invalidate();
            // A .brz path gets a generic label; otherwise the label follows the parser's target,
            // and BR_UNKNOWN leaves it as it was.
            if (comboBoxPath.Text.EndsWith(".brz") == true)
            {
                label7.Visible = true;
                label7.Text = "BR-LE4.0-SX";
            }
            else
            {
                switch (hexFileParser.Target)
                {
                    case Module.S2:
                        label7.Visible = true;
                        label7.Text = "BR-LE4.0-S2";
                        break;
                    case Module.S3:
                        label7.Visible = true;
                        label7.Text = "BR-LE4.0-S3";
                        break;
                    case Module.D2:
                        label7.Visible = true;
                        label7.Text = "BR-LE4.0-D2";
                        break;
                    case Module.PAN1720:
                        label7.Visible = true;
                        label7.Text = "  PAN1720";
                        break;
                    case Module.PAN1721:
                        label7.Visible = true;
                        label7.Text = "  PAN1721";
                        break;
                    case Module.SS1BLE:
                        label7.Visible = true;
                        label7.Text = "  BR-SS-S2";
                        break;
                }
            }
        }

        private void comboBoxPath_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Moves the selected path to the top of the list, capped at ten. The handler detaches
            // itself while setting SelectedIndex to 0, since that change would otherwise call it
            // again.
            if (comboBoxPath.Text != "")
            {
                string path = comboBoxPath.Text;
                foreach (string p in comboBoxPath.Items)
                {
                    if (p == path)
                    {
                        comboBoxPath.Items.Remove(p);
                        break;
                    }
                }
                comboBoxPath.Items.Insert(0, path);
                if (comboBoxPath.Items.Count > 10)
                {
                    comboBoxPath.Items.RemoveAt(10);
                }
                comboBoxPath.SelectedIndexChanged -= comboBoxPath_SelectedIndexChanged;
                comboBoxPath.SelectedIndex = 0;
                comboBoxPath.SelectedIndexChanged += comboBoxPath_SelectedIndexChanged;
            }
        }

        private void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Events arrive on the UI thread through SynchronizingObject. Starting the already
            // running timer has no effect, so a burst of change events within one interval (the
            // default 100 ms, as none is set) leads to a single reload.
            fileChangeTimer.Start();
        }

        private void fileChangeTimer_Tick(object sender, EventArgs e)
        {
            // Stops first so each burst triggers exactly one reload.
            fileChangeTimer.Stop();
            loadHexFile();
        }

        private void buttonDiscover_Click(object sender, EventArgs e)
        {
            try
            {
                // Works as a toggle: a click while discovering cancels; otherwise it creates the
                // module on the updater port if needed, locks the path and port controls and
                // starts discovery. The controls come back in module_StateChanged when discovery
                // ends.
                if (module == null)
                {
                    module = new MelmeZa.BLE.Module(comboBoxPortOTA.Text, Handshake.RequestToSend);
                    if (module.FwMajorVersion < 3)
                    {
                        module.Close();
                        module = null;
                        backgroundWorker.ReportProgress(0, status.UPDATER_FW);
                        return;
                    }
                    module.DataReceived += new EventHandler<MelmeZa.BLE.BRSPDataReceivedEventArgs>(module_DataReceived);
                    module.StateChanged += new EventHandler<MelmeZa.BLE.StatusChangeEventArgs>(module_StateChanged);
                    module.DiscoveredDevice += new EventHandler<MelmeZa.BLE.DiscoveryEventArgs>(module_DiscoveredDevice);
                    module.SetDefaultConnectionParameters(8, 8, 0, 400);
                    module.SetPasskey(textBoxPasskey.Text);
                }
                module.UiContext = uiContext;
                if (module.Discovering == true)
                {
                    module.Cancel();
                    return;
                }
                else
                {
                    buttonBrowse.Enabled = false;
                    buttonProgram.Enabled = false;
                    comboBoxPort.Enabled = false;
                    comboBoxPortOTA.Enabled = false;
                    comboBoxPath.Enabled = false;
                    // The device list is emptied before discovery so module_DiscoveredDevice fills
                    // it with this scan's results only.
                    comboBoxDevices.Text = "";
                    comboBoxDevices.Items.Clear();
                    buttonDiscover.Text = "Cancel Discovery";
                    module.DiscoverDevices();
                    // The progress bar covers the flash map during discovery and is advanced by
                    // serialTimer_Tick.
                    progressBar1.Value = 0;
                    progressBar1.Visible = true;
                    flashUseLabel.Text = "   Discovery:";
                }
            }
            catch (Exception ex)
            {
                // A TimeoutException means the updater did not answer; any other exception is
                // reported as a failure to open the OTA port.
                if (ex is TimeoutException)
                {
                    updateMessageBox.Invoke(Color.Red, "Communication timeout - module not responding.");
                }
                else
                {
                    updateMessageBox.Invoke(Color.Red, "Failed to open " + comboBoxPortOTA.Text + ".");
                }
            }
        }

        void module_StateChanged(object sender, MelmeZa.BLE.StatusChangeEventArgs e)
        {
            // Reacts to state events from the BLE module for discovery and connection; Connecting
            // needs no action.
            switch (e.State)
            {
                case MelmeZa.BLE.State.Discovering:
                    if (e.Status == true)
                    {
                        // The start of discovery resets the bar value that serialTimer_Tick
                        // advances.
                        discoveryTimer = 0;
                        updateMessageBox.Invoke(Color.DodgerBlue, "Discovered 0 Devices ");
                    }
                    else
                    {
                        // The end of discovery undoes the UI changes of buttonDiscover_Click and
                        // reruns comboBox_TextChanged to decide whether Program may be enabled
                        // again.
                        buttonDiscover.Text = "Discover Devices";
                        flashUseLabel.Text = "Flash Status:";
                        progressBar1.Visible = false;
                        buttonBrowse.Enabled = true;
                        comboBox_TextChanged(this, null);
                        comboBoxPort.Enabled = true;
                        comboBoxPortOTA.Enabled = true;
                        comboBoxPath.Enabled = true;
                        updateMessageBox.Invoke(Color.DodgerBlue, "Discovered " + comboBoxDevices.Items.Count + " Devices!");
                    }
                    break;
                case MelmeZa.BLE.State.Connected:
                    if (e.Status == false)
                    {
                        // A dropped link is reported unless the status already shows one of the
                        // two failure messages the worker writes before its own disconnect, or an
                        // update has just finished.
                        if (!textBoxStatus.Text.StartsWith("OTA Updates Not Supported By") &&
                            !textBoxStatus.Text.StartsWith("Pairing Failed!") && (!otaComplete))
                        {
                            updateMessageBox.Invoke(Color.Red, ieeeAddr + " Disconnected!");
                        }
                    }
                    break;
                case MelmeZa.BLE.State.Connecting:
                    break;
            }
        }

        void module_DataReceived(object sender, MelmeZa.BLE.BRSPDataReceivedEventArgs e)
        {
            // Drains data the module reports by reading it into a local buffer that is then
            // discarded.
            char[] dataOut = new char[100];
            module.ReadData(dataOut, e.BytesToRead);
        }
        void module_DiscoveredDevice(object sender, MelmeZa.BLE.DiscoveryEventArgs e)
        {
            // Lists only devices whose address starts with one of three fixed prefixes and that
            // either support BRSP or have a name starting with "Sensor". The entry format "ADDR
            // (Name)" puts the 12-character address first, which is what buttonProgram_Click
            // reads.
            if (e.Device.Addr.StartsWith("ECFE7E") || e.Device.Addr.StartsWith("001343") || e.Device.Addr.StartsWith("78C5E5"))
            {
                if (e.Device.BrspSupported || e.Device.Name.StartsWith("Sensor"))
                {
                    String devStr = e.Device.Addr + " (" + e.Device.Name + ")";
                    // The selection handler is detached while the entry is added and shown,
                    // because comboBoxDevices_SelectedIndexChanged cancels discovery and would
                    // stop it at the first result.
                    comboBoxDevices.SelectedIndexChanged -= comboBoxDevices_SelectedIndexChanged;
                    comboBoxDevices.Items.Add(devStr);
                    comboBoxDevices.Text = devStr;
                    comboBoxDevices.DroppedDown = true;
                    comboBoxDevices.SelectedIndexChanged += comboBoxDevices_SelectedIndexChanged;
                    buttonDiscover.Focus();
                }
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            String bpText = "Program Module";
            // Rerunning the path and port check applies the tab-specific rules (no OTA for D2
            // images, no programming from Options) before the status hint is replaced with the one
            // for the new tab.
            comboBox_TextChanged(this, null);
            if (comboBoxPath.Text == "*FR")
            {
                bpText = "Factory Reset";
            }
            if (tabControl1.SelectedTab == otaPage)
            {
                updateMessageBox.Invoke(Color.DodgerBlue, "Select the Updater Port, Device Address and Firmware, then click " + bpText + ".  Discover Devices can be used to find the Target Device.");
            }
            else
            {
                updateMessageBox.Invoke(Color.DodgerBlue, "Select the Target Port and Firmware, then click " + bpText + ".");
            }
        }

        private void textBoxPasskey_TextChanged(object sender, EventArgs e)
        {
            passkeyChanged = true;
        }

        private void comboBoxDevices_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a device while discovery runs stops it through the cancel branch of
            // buttonDiscover_Click.
            if (module != null)
            {
                if (module.Discovering == true)
                {
                    buttonDiscover_Click(this, null);
                }
            }
        }

        private void comboBoxPortOTA_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The module object was created for the previous updater port, so a new selection
            // discards it; discovery or the next OTA run creates one on the new port.
            if (module != null)
            {
                module.Close();
                module = null;
            }
        }

        private void comboBoxModuleType_TextChanged(object sender, EventArgs e)
        {
            // Every picker change, typed or set by code, loads the image again so the target and
            // page locks follow the chosen module.
            loadHexFile();
        }

    }
}
