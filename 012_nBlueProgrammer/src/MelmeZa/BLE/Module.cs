namespace MelmeZa.BLE
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Ports;
    using System.Runtime.Remoting.Metadata.W3cXsd2001;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Drives the module over one serial port. Outside data mode, a background reader thread owns
    /// all reads and routes each line either to state events or to the response queue. Public
    /// commands are synchronous and each one blocks until its reply is queued.
    /// </summary>
    public class Module
    {
        private AutoResetEvent autoEvent;
        private BackgroundWorker commandModeThread;
        private BackgroundWorker eventHandlerThread;
        private SerialKit.NetSerialPort serialPort;
        private string lastCommand;
        private Queue<string> responseQueue;

        public bool Advertising { get; private set; }
        public bool Connected { get; private set; }
        public bool Connecting { get; private set; }
        public bool Discovering { get; private set; }
        public bool Idle { get; private set; }
        public bool Testing { get; private set; }
        public bool Error { get; private set; }
        public byte FwMajorVersion { get; private set; }
        public byte FwMinorVersion { get; private set; }
        public BrspState BrspState { get; private set; }
        public PairState PairState { get; private set; }
        public List<DiscoveredDevice> DiscoveredDevices { get; private set; }
        public string Addr { get; private set; }
        public string AddrTi { get; private set; }
        public string FwVersion { get; private set; }
        public string ModuleType { get; private set; }
        public string Passkey { get; private set; }
        public string Name { get; private set; }
        public string RemoteAddr { get; private set; }
        public SynchronizationContext UiContext { get; set; }

        public event EventHandler<BRSPDataReceivedEventArgs> DataReceived;
        public event EventHandler<DiscoveryEventArgs> DiscoveredDevice;
        public event EventHandler<StatusChangeEventArgs> StateChanged;

        /// <summary>
        /// Any exception from the handlers is swallowed here. That includes the one thrown when
        /// DataReceived has no subscribers.
        /// </summary>
        protected virtual void OnBRSPDataReceivedEvent(BRSPDataReceivedEventArgs e)
        {
            try
            {
                this.DataReceived(this, e);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the captured UiContext and dispatches by argument type. Only
        /// StatusChangeEventArgs and DiscoveryEventArgs are handled; any other argument is ignored.
        /// </summary>
        private void UiThreadEvent(object eventArgs)
        {
            if (eventArgs is StatusChangeEventArgs)
            {
                this.StateChanged.Invoke(this, (StatusChangeEventArgs) eventArgs);
            }
            else if (eventArgs is DiscoveryEventArgs)
            {
                this.DiscoveredDevice.Invoke(this, (DiscoveryEventArgs) eventArgs);
            }
        }

        protected virtual void OnStateChanged(StatusChangeEventArgs e)
        {
            if (this.StateChanged != null)
            {
                // When UiContext is set, the event is posted asynchronously to that context, so
                // handlers can touch UI controls. Otherwise BeginInvoke runs the handler on a
                // thread pool thread. In both cases the reader thread does not wait for the
                // handler.
                if (UiContext != null)
                {
                    this.ModuleDebug("OnStateChanged UiThread");
                    UiContext.Post(
                        new SendOrPostCallback(UiThreadEvent),
                        e
                    );
                }
                else
                {
                    this.ModuleDebug("OnStateChanged ThreadPool");
                    this.StateChanged.BeginInvoke(this, e, null, null);
                }
            }
        }

        protected virtual void OnDiscoveredDevice(DiscoveryEventArgs e)
        {
            if (this.DiscoveredDevice != null)
            {
                if (UiContext != null)
                {
                    UiContext.Post(
                        new SendOrPostCallback(UiThreadEvent),
                        e
                    );
                }
                else
                {
                    this.DiscoveredDevice.BeginInvoke(this, e, null, null);
                }
            }
        }

        public Module(string portName, Handshake handshake = Handshake.RequestToSend)
        {
            this.commandModeThread = new BackgroundWorker();
            this.commandModeThread.WorkerSupportsCancellation = true;
            this.commandModeThread.DoWork += new DoWorkEventHandler(this.commandModeThread_DoWork);
            this.eventHandlerThread = new BackgroundWorker();
            this.eventHandlerThread.WorkerSupportsCancellation = true;
            this.eventHandlerThread.DoWork += new DoWorkEventHandler(this.eventHandlerThread_DoWork);
            this.serialPort = new SerialKit.NetSerialPort();
            this.serialPort.PortName = portName;
            // 0x1c200 is 115200 baud. The read buffer is 0x800 (2048 bytes) and the write buffer
            // is 0x3e8 (1000 bytes).
            this.serialPort.BaudRate = 0x1c200;
            this.serialPort.Handshake = handshake;
            this.serialPort.ReadBufferSize = 0x800;
            // The 500 ms read timeout is restored whenever the module leaves firmware update mode
            // (see the BRSP event). It also limits how long the reader thread can take to notice
            // cancellation.
            this.serialPort.ReadTimeout = 500;
            this.serialPort.RtsEnable = true;
            this.serialPort.WriteBufferSize = 0x3e8;
            this.serialPort.WriteTimeout = 100;
            this.serialPort.DiscardNull = true;
            this.responseQueue = new Queue<string>();
            this.autoEvent = new AutoResetEvent(false);
            this.Idle = false;
            this.BrspState = BrspState.CommandMode;
            this.DiscoveredDevices = new List<DiscoveredDevice>();
            this.Addr = "";
            this.RemoteAddr = "";

            // A failed Open is retried once immediately. If the second attempt also fails, its
            // exception propagates out of the constructor.
            try
            {
                this.serialPort.Open();
            }
            catch
            {
                /* Try Again*/
                this.serialPort.Open();
            }

            // Discards bytes already buffered on the port, so that only replies to the commands
            // below reach the reader thread.
            this.serialPort.ReadExisting();

            // The reader thread must be started before the first command, because ReadResponse
            // only waits on responseQueue, which that thread fills.
            this.commandModeThread.RunWorkerAsync();
            this.GetFwVersion();

            // Firmware 3 and later is checked for its current mode and reset to idle before being
            // configured. Older firmware is only queried.
            if (this.FwMajorVersion >= 3)
            {
                this.InitializeState();
                if (!this.Error)
                {
                    this.Cancel();
                    // Waits, with no time limit, until Idle is set. That happens either in
                    // InitializeState, when the module already reports idle, or when the reader
                    // thread handles the DONE event that follows ATDC.
                    while (!this.Idle)
                    {
                        Thread.Sleep(10);
                    }
                    this.GetAddrs();
                    this.GetModuleType();
                    this.GetName();
                    this.SetDefaultBehavior(DefaultBehavior.Idle, Trigger.Idle);
                    this.SetPairCfg(PairRequest.AcceptAll, false, BleIOCaps.DisplayKeyboard);
                    // Active scanning is on and at most 10 devices are reported per discovery.
                    // With data mask 0xffff all AD types are forwarded, and hyphens are enabled,
                    // as the DISCOVERY parser in the reader thread requires.
                    this.SetDiscoveryCfg(false, false, true, 10);
                    this.SetDiscoveryFormating(0xffff, true, true);
                }
                else
                {
                    // The port is closed before throwing, so a failed constructor does not leave
                    // it open. The reader thread then ends when its next read fails.
                    this.serialPort.Close();
                    throw new TimeoutException("Module Not Responding");
                }
            }
            else
            {
                this.GetAddrs();
                this.GetModuleType();
                this.GetName();
            }
        }

        /// <summary>
        /// Runs on the finalizer thread and closes the port if Close was not called earlier.
        /// </summary>
        ~Module()
        {
            Close();
            ModuleDebug("Module Deconstructed");
        }

        private void GetAddrs()
        {
            this.SendCommand(new object[] { "ATA?" });
            this.ReadResponse(out string addr);
            this.Addr = addr;
            // Firmware below 2 is not queried with ATATI?. AddrTi is set to twelve F digits
            // instead.
            if (this.FwMajorVersion >= 2)
            {
                this.SendCommand(new object[] { "ATATI?" });
                this.ReadResponse(out string addrTi);
                this.AddrTi = addrTi;
            }
            else
            {
                this.AddrTi = "FFFFFFFFFFFF";
            }
        }

        private void GetFwVersion()
        {
            this.SendCommand(new object[] { "ATV?" });
            this.ReadResponse(out string fwVersion);
            this.FwVersion = fwVersion;
            // A 14-character reply carries its version digits at indexes 6 and 8; any other reply
            // carries them at 0 and 2, so it needs at least 3 characters. Only a single digit per
            // part is read.
            if (this.FwVersion.Length == 14)
            {
                this.FwMajorVersion = Convert.ToByte(this.FwVersion[6]);
                this.FwMinorVersion = Convert.ToByte(this.FwVersion[8]);
            }
            else
            {
                this.FwMajorVersion = Convert.ToByte(this.FwVersion[0]);
                this.FwMinorVersion = Convert.ToByte(this.FwVersion[2]);
            }
            // Convert.ToByte(char) gives the character code, so subtracting 0x30 turns an ASCII
            // digit into its value. For example, '3' (0x33) becomes 3 and '1' (0x31) becomes 1,
            // giving version 3.1.
            this.FwMajorVersion = (byte)(this.FwMajorVersion - 0x30);
            this.FwMinorVersion = (byte)(this.FwMinorVersion - 0x30);
        }

        private void GetModuleType()
        {
            this.SendCommand(new object[] { "ATMT?" });
            this.ReadResponse(out string moduleType);
            this.ModuleType = moduleType;
        }

        private void GetName()
        {
            this.SendCommand(new object[] { "ATSN?" });
            this.ReadResponse(out string name);
            this.Name = name;
        }

        /// <summary>
        /// Updates one flag, then recomputes Idle from all five flags, then raises StateChanged.
        /// Handlers therefore see the updated values. State.Error has no case of its own, so it
        /// only recomputes Idle and raises the event.
        /// </summary>
        private void ChangeState(State state, bool status)
        {
            State bleState = state;

            switch (bleState)
            {
                case State.Advertising:
                    this.Advertising = status;
                    break;

                case State.Discovering:
                    this.Discovering = status;
                    break;

                case State.Connecting:
                    this.Connecting = status;
                    break;

                case State.Connected:
                    this.Connected = status;
                    // On disconnect the module is back in command mode. autoEvent wakes the reader
                    // thread if it was paused in data mode.
                    if (!status)
                    {
                        this.BrspState = BrspState.CommandMode;
                        this.autoEvent.Set();
                    }
                    break;

                case State.Testing:
                    this.Testing = status;
                    break;
            }
            ModuleDebug("Module." + state.ToString() + " = " + status.ToString());
            // Idle is derived here and never set directly by state events. Error does not affect
            // it.
            if ((!this.Advertising && !this.Discovering) && (!this.Connecting && !this.Connected) && !this.Testing)
            {
                this.Idle = true;
                ModuleDebug("Module.Idle = " + this.Idle.ToString());
            }
            else
            {
                this.Idle = false;
            }
            this.OnStateChanged(new StatusChangeEventArgs(state, status));
        }

        private void InitializeState()
        {
            // A bare carriage return goes out first. Any reply it produces is discarded, because
            // SendCommand clears responseQueue before sending ATSLE?.
            this.serialPort.Write("\r");
            if (this.SendCommand(new object[] { "ATSLE?" }))
            {
                this.ReadResponse(out string parse);
                // The expected reply is five single digits separated by commas, for example
                // "0,1,0,0,0". The first digit is the mode: 0 means active, with the advertising,
                // discovering, connecting and connected flags at indexes 2, 4, 6 and 8; 1 means
                // idle; 2 means test mode. A reply of any other length sets Error, and the
                // constructor then closes the port and throws.
                if (parse.Length == 9)
                {
                    if (parse.Substring(0, 1) == "0")
                    {
                        if (parse.Substring(2, 1) == "1")
                        {
                            this.Advertising = true;
                            ModuleDebug("Module.Advertising = " + this.Advertising.ToString());
                        }
                        if (parse.Substring(4, 1) == "1")
                        {
                            this.Discovering = true;
                            ModuleDebug("Module.Discovering = " + this.Discovering.ToString());
                        }
                        if (parse.Substring(6, 1) == "1")
                        {
                            this.Connecting = true;
                            ModuleDebug("Module.Connecting = " + this.Connecting.ToString());
                        }
                        if (parse.Substring(8, 1) == "1")
                        {
                            this.Connected = true;
                            ModuleDebug("Module.Connected = " + this.Connected.ToString());
                        }
                    }
                    else if (parse.Substring(0, 1) == "1")
                    {
                        this.Idle = true;
                        ModuleDebug("Module.Idle = " + this.Idle.ToString());
                    }
                    else if (parse.Substring(0, 1) == "2")
                    {
                        this.Testing = true;
                        ModuleDebug("Module.Testing = " + this.Testing.ToString());
                    }
                }
                else
                {
                    this.Error = true;
                }
            }
            else
            {
                this.Error = true;
            }
        }

        private void ModuleDebug(string debug)
        {
        }

        private void eventHandlerThread_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// Reader loop for everything the module sends outside data mode. Event lines update state
        /// and raise events. Every other line goes into responseQueue, where SendCommand and
        /// ReadResponse collect it. This thread must be running before any command is sent, because
        /// nothing else fills the queue.
        /// </summary>
        private void commandModeThread_DoWork(object sender, DoWorkEventArgs e)
        {
            int endIndex = 0;
            string cmdEvent = "";
            string cmdEventData = "";
            string[] cmdEventDataSplit = null;

            ModuleDebug("Started Module Command Mode Thread");

            // Keep Looping until BackgroundWorker is cancelled                 
            while (!commandModeThread.CancellationPending)
            {
                // In data mode and firmware update mode the caller owns the port through Read,
                // ReadChar and ReadData, so this thread stops reading and blocks on autoEvent.
                // ChangeState (on disconnect), EnterCommandMode, EnterRemoteCommandMode,
                // FinalizeFirmwareUpdate, a failed ReadChar and a Read that sees a carriage
                // return set the event to release it.
                if ((this.BrspState != BrspState.DataMode) && (BrspState != BrspState.FirmwareUpdateMode))
                {
                    cmdEventData = "";
                    try
                    {
                        cmdEventData = serialPort.ReadLine();
                    }
                    catch (Exception ex)
                    {
                        // With ReadTimeout at 500 ms, an empty line rate ends in a
                        // TimeoutException about twice a second. That is what lets the loop
                        // recheck CancellationPending. Any exception other than IOException or
                        // TimeoutException raises State.Error and ends the thread for good.
                        if (ex is IOException)
                        {
                            continue;
                        }
                        else if (ex is TimeoutException)
                        {
                            continue;
                        }
                        else
                        {
                            this.ChangeState(State.Error, true);
                            return;
                        }
                    }
                    if (cmdEventData == "\r" || cmdEventData == "")
                    {
                        continue;
                    }
                    // ReadLine splits on the default "\n", so each line still ends in the module's
                    // '\r', which is dropped here. Lines that are empty or only "\r" were skipped
                    // above, so at least one character remains.
                    cmdEventData = cmdEventData.Substring(0, cmdEventData.Length - 1);

                    // Only the first comma separates the event name from its fields. For example,
                    // "CONNECT,a,b,c,d" gives cmdEvent "CONNECT" and fields [a,b,c,d]. A line with
                    // no comma leaves cmdEventDataSplit holding the previous line's fields. A
                    // leading comma (index 0) is not treated as a separator.
                    endIndex = cmdEventData.IndexOf(',');
                    if (endIndex > 0)
                    {
                        cmdEvent = cmdEventData.Substring(0, endIndex);
                        cmdEventDataSplit = cmdEventData.Substring(endIndex + 1).Split(',');
                    }
                    else
                    {
                        cmdEvent = cmdEventData;
                    }

                    // The module type reply and the boot banner both start with this prefix.
                    // lastCommand is the only way to tell them apart: after "ATMT?" the line is
                    // queued as a reply, otherwise it is dropped.
                    if (cmdEvent.StartsWith("BR-LE4.0-"))
                    {
                        if (lastCommand == "ATMT?") // Reply to the module type query
                        {
                            ModuleDebug(serialPort.PortName + " RX RESP" + this.responseQueue.Count.ToString() + ": " + cmdEventData);
                            this.responseQueue.Enqueue(cmdEventData);
                            continue;
                        }
                        else // This was the Boot Message
                        {
                            ModuleDebug(serialPort.PortName + " RX EVENT: " + cmdEventData);
                            continue;
                        }
                    }

                    try
                    {
                        switch (cmdEvent)
                        {
                            case "DONE":
                                // DONE's second field is the module's mode code. Adding 1 maps it onto
                                // State, so the State enum order must stay one ahead of the module's
                                // codes. For example, "DONE,x,1" clears State value 2.
                                this.ChangeState((State) (Convert.ToInt16(cmdEventDataSplit[1]) + 1), false);
                                break;

                            case "CONNECT":
                                // Connected is set before Advertising and Connecting are cleared, and
                                // each change raises its own StateChanged event. Handlers can
                                // therefore briefly see Connected together with Advertising or
                                // Connecting.
                                this.PairState = (PairState)Convert.ToInt16(cmdEventDataSplit[2]);
                                this.RemoteAddr = cmdEventDataSplit[3];
                                this.ChangeState(State.Connected, true);
                                if (this.Advertising)
                                {
                                    this.ChangeState(State.Advertising, false);
                                }
                                if (this.Connecting)
                                {
                                    this.ChangeState(State.Connecting, false);
                                }
                                break;

                            case "DISCONNECT":
                                this.RemoteAddr = "000000000000";
                                this.ChangeState(State.Connected, false);
                                break;

                            case "DISCOVERY":
                                // Field layout: [0] advertising packet type, [1] address, [2] address
                                // type, [3] RSSI, [5] the AD structures separated by '-'. The '-'
                                // separators exist only because the constructor enables hyphens
                                // through SetDiscoveryFormating.
                                BleAdType dataFormat = (BleAdType) Convert.ToInt16(cmdEventDataSplit[0]);
                                if (dataFormat != BleAdType.ScanResponse)
                                {
                                    DiscoveredDevice device = new DiscoveredDevice();
                                    if ((dataFormat == BleAdType.ConnectableIndirect) || (dataFormat == BleAdType.ConnectableDirect))
                                    {
                                        device.Connectable = true;
                                    }
                                    else
                                    {
                                        device.Connectable = false;
                                    }
                                    if ((dataFormat == BleAdType.ConnectableIndirect) || (dataFormat == BleAdType.UnconnectableScannable))
                                    {
                                        device.Scannable = true;
                                    }
                                    else
                                    {
                                        device.Scannable = false;
                                    }
                                    device.Addr = cmdEventDataSplit[1];
                                    device.AddrType = (BleAddrType) Convert.ToInt16(cmdEventDataSplit[2]);
                                    device.Rssi = Convert.ToInt16(cmdEventDataSplit[3]);
                                    string[] adData = cmdEventDataSplit[5].Split('-');
                                    device.AdData = new AdDataStruct[adData.Length];
                                    for (int i = 0; i < adData.Length; i++)
                                    {
                                        // In each AD element the first two hex characters are skipped,
                                        // the next two give the AD type, and the rest is the payload.
                                        // For example, "05AB0102" gives Type 0xAB and DataString
                                        // "0102". Each element must be at least 4 characters long.
                                        SoapHexBinary hexAdType = SoapHexBinary.Parse(adData[i].Substring(2, 2));
                                        device.AdData[i].Type = (BleAdDataType)hexAdType.Value[0];
                                        device.AdData[i].DataString = adData[i].Substring(4, (adData[i].Length - 4));
                                        // Name entries keep only the raw DataString and leave Data
                                        // unset. Every other type is hex-decoded into Data, so its
                                        // payload must be valid hex.
                                        if ((device.AdData[i].Type == BleAdDataType.NameShort) || (device.AdData[i].Type == BleAdDataType.NameComplete))
                                        {
                                            device.Name = device.AdData[i].DataString;
                                        }
                                        else
                                        {
                                            // Only this exact 128-bit UUID string, in uppercase, marks
                                            // the device as supporting BRSP.
                                            if ((device.AdData[i].Type == BleAdDataType.ServiceUuids128Complete) && (device.AdData[i].DataString == "796022A0BEAFC0BDDE487962F1842BDA"))
                                            {
                                                device.BrspSupported = true;
                                            }
                                            hexAdType = SoapHexBinary.Parse(device.AdData[i].DataString);
                                            device.AdData[i].Data = hexAdType.Value;
                                        }
                                    }
                                    this.DiscoveredDevices.Add(device);

                                    // For a scannable device, the event is held back until its scan
                                    // response is merged below. That way subscribers get a single
                                    // event that already carries ScanData.
                                    if (!device.Scannable)
                                        this.OnDiscoveredDevice(new DiscoveryEventArgs(device));
                                }
                                else
                                {
                                    // A scan response is matched to the first stored device with the
                                    // same address. If no advertisement for that address was seen
                                    // since the last DiscoverDevices, the response is dropped.
                                    for (int i = 0; i < this.DiscoveredDevices.Count; i++)
                                    {
                                        if (cmdEventDataSplit[1] == this.DiscoveredDevices[i].Addr)
                                        {
                                            DiscoveredDevice device = this.DiscoveredDevices[i];
                                            string[] adData = cmdEventDataSplit[5].Split('-');
                                            device.ScanData = new AdDataStruct[adData.Length];
                                            for (int ii = 0; ii < adData.Length; ii++)
                                            {
                                                SoapHexBinary hexAdType = SoapHexBinary.Parse(adData[ii].Substring(2, 2));
                                                device.ScanData[ii].Type = (BleAdDataType)hexAdType.Value[0];
                                                device.ScanData[ii].DataString = adData[ii].Substring(4, (adData[ii].Length - 4));
                                                if ((device.ScanData[ii].Type == BleAdDataType.NameShort) || (device.ScanData[ii].Type == BleAdDataType.NameComplete))
                                                {
                                                    device.Name = device.ScanData[ii].DataString;
                                                }
                                                else
                                                {
                                                    hexAdType = SoapHexBinary.Parse(device.ScanData[ii].DataString);
                                                    device.ScanData[ii].Data = hexAdType.Value;
                                                }
                                            }
                                            // The device is written back at the same index, so list
                                            // order and positions stay as they were.
                                            this.DiscoveredDevices.RemoveAt(i);
                                            this.DiscoveredDevices.Insert(i, device);
                                            this.OnDiscoveredDevice(new DiscoveryEventArgs(device));
                                            break;
                                        }
                                    }
                                }
                                break;

                            case "PAIRED":
                                this.PairState = (PairState)Convert.ToInt16(cmdEventDataSplit[1]);
                                break;

                            case "PAIR_FAIL":
                                this.PairState = PairState.Failed;
                                break;

                            case "FACTORY_RESET":
                                break;

                            case "PAIR_REQ":
                                break;

                            case "PK_REQ":
                                ModuleDebug("this.PairState = ModulePairState.PairingPKReq");
                                this.PairState = PairState.PairingPKReq;
                                break;

                            case "PK_DIS":
                                this.Passkey = cmdEventDataSplit[1];
                                this.PairState = PairState.PairingPKDis;
                                break;

                            case "BRSP":
                                // The module reports the new BRSP mode as a number cast straight to
                                // BrspState, so the enum values must match the module's codes.
                                // Entering DataMode or FirmwareUpdateMode here makes the loop pause on
                                // its next pass.
                                this.BrspState = (BrspState)Convert.ToInt16(cmdEventDataSplit[1]);
                                if (BrspState == BrspState.FirmwareUpdateMode)
                                {
                                    // Firmware update mode gets a longer read timeout of 2000 ms.
                                    // Every other mode returns to 500 ms.
                                    this.serialPort.ReadTimeout = 2000;
                                }
                                else
                                {
                                    this.serialPort.ReadTimeout = 500;
                                }
                                ModuleDebug("BrspState = " + this.BrspState.ToString());
                                break;

                            case "SCCPS":
                                break;

                            case "CPU":
                                break;

                            case "GATT_DONE":
                                break;

                            case "GATT_DPS":
                                break;

                            case "GATT_DC":
                                break;

                            case "GATT_DCD":
                                break;

                            case "GATT_VAL":
                                break;

                            default:
                                // Any line that is not a known event is a command reply, for example
                                // "OK" or a queried value, and is queued for ReadResponse. Lines
                                // starting with '#' are dropped.
                                if (cmdEventData.StartsWith("#"))
                                {
                                    continue;
                                }
                                else
                                {
                                    ModuleDebug(serialPort.PortName + " RX RESP" + this.responseQueue.Count.ToString() + ": " + cmdEventData);
                                    this.responseQueue.Enqueue(cmdEventData);
                                    continue;
                                }
                        }
                    }
                    catch
                    {
                        // An event line with too few fields, or with a field that is not the
                        // number or hex expected (for example a DISCOVERY AD element under 4
                        // characters), is dropped, so the thread reads on and later replies
                        // still reach responseQueue.
                        continue;
                    }
                    ModuleDebug(serialPort.PortName + " RX EVENT: " + cmdEventData);
                }
                else
                {
                    ModuleDebug("Pausing Module Command Mode Thread");
                    // Blocks with no timeout. Cancelling the worker does not end this wait; only
                    // autoEvent.Set does.
                    this.autoEvent.WaitOne();
                    ModuleDebug("Resuming Module Command Mode Thread");
                }
            }
            ModuleDebug("Exited Module Command Mode Thread");
        }

        /// <summary>
        /// Closes the underlying serial port.
        /// </summary>
        public void Close()
        {
            // Cancellation is only noticed when the reader loop comes back to its check. A
            // ReadLine that is still pending fails once the port is closed. A thread paused in
            // data mode stays blocked on autoEvent.
            commandModeThread.CancelAsync();
            serialPort.Close();
        }

        /// <summary>
        /// Sends command to module.
        /// </summary>
        /// <param name="list">AT command followed by its arguments</param>
        /// <returns>Returns true if command returned "OK" status</returns>
        public bool SendCommand(params object[] list)
        {
            string command = "";

            // Arguments are joined with commas, and non-string arguments are sent as unsigned
            // decimals. For example, ("ATSDILE", false, false, true, 10) becomes
            // "ATSDILE,0,0,1,10". Bools become 0 or 1, enums become their underlying value, and a
            // negative int makes Convert.ToUInt32 throw OverflowException.
            for (byte i = 0; i < list.Length; i++)
            {
                if (list[i] is String)
                {
                    command = command + (string)list[i];
                }
                else
                {
                    uint arg = Convert.ToUInt32(list[i]);
                    command = command + arg.ToString();
                }
                if (i < (list.Length - 1))
                {
                    command = command + ",";
                }
            }

            ModuleDebug(serialPort.PortName + " TX: " + command);

            // lastCommand is stored without the '\r'. The reader thread compares it to tell the
            // ATMT? reply from the boot banner, and ReadResponse uses it in its timeout message.
            this.lastCommand = command;
            command = command + "\r";
            // The queue is emptied before writing, so lines left over from earlier commands or
            // events are not taken as this command's reply.
            this.responseQueue.Clear();

            try
            {
                serialPort.Write(command);
            }
            catch (TimeoutException)
            {
                ModuleDebug("Write TimeoutException");
            }
            string rxData;
            ReadResponse(out rxData);

            // Only the first reply line decides success. Any value line that follows stays queued
            // for the caller to read.
            return rxData.StartsWith("OK");
        }

        /// <summary>
        /// Writes Bytes to the Module
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        public void Write(byte[] buffer, int offset, int count)
        {
            try
            {
                // Write timeouts are swallowed, so the caller cannot tell whether all bytes were
                // sent.
                this.serialPort.Write(buffer, offset, count);
            }
            catch (TimeoutException ex)
            {
            }
        }

        /// <summary>
        /// Writes String to the Module
        /// </summary>
        /// <param name="data"></param>
        public void SendString(string data)
        {
            ModuleDebug(serialPort.PortName + " < " + data);

            try
            {
                this.serialPort.Write(data);
            }
            catch (TimeoutException ex)
            {
            }
        }

        /// <summary>
        /// Read Response from Module. This method will time out if the response is not available within the specified amount of time (default: 500ms)
        /// </summary>
        /// <param name="response"></param>
        /// <param name="timeout"></param>
        /// <returns>Dequeued response from the Module</returns>
        public bool ReadResponse(out string response, uint readTimeout = 500)
        {
            // The wait polls the queue with Sleep(1) and counts iterations, not elapsed time.
            // Since Sleep(1) often sleeps longer than 1 ms, the real wait can be several times
            // readTimeout ms. A readTimeout of 0 never matches ++i, so that wait has no limit.
            int i = 0;
            while (this.responseQueue.Count == 0)
            {
                Thread.Sleep(1);
                if (++i == readTimeout)
                {
                    // A timeout closes the port and stops the reader thread before throwing. The
                    // Module cannot be used afterwards. Because of this throw, the bool result is
                    // always true.
                    Close();
                    throw new TimeoutException("Module on " + this.serialPort.PortName + " failed to respond to '" + this.lastCommand + "' within " + readTimeout.ToString() + "ms.");
                }
            }
            // Replies are taken strictly in arrival order. A command that returns a value
            // therefore yields "OK" first, and the value comes from a second ReadResponse call.
            response = this.responseQueue.Dequeue();
            return true;
        }

        /// <summary>
        /// Reads a response from the Module and dumps it. This method will time out if the response is not available within the specified amount of time (default: 500ms)
        /// </summary>
        /// <returns></returns>
        public bool ReadResponse(uint readTimeout = 100)
        {
            string response;
            return ReadResponse(out response, readTimeout);
        }

        /*******************************/
        /*    AT SUGGESTED COMMANDS    */
        /*******************************/

        /// <summary>
        /// The AT command tests the basic communications of the Bluetooth radio module. 
        /// </summary>
        /// <param name="data">Will be: 0</param>
        /// <returns>Returns true if module responded Ok</returns>
        public bool Cr(out int data)
        {
            // An empty string sends just "\r". After the OK, the next reply line is parsed as an
            // int, and it must be numeric.
            if (this.SendCommand(""))
            {
                string dataText;
                this.ReadResponse(out dataText);
                data = Convert.ToInt32(dataText);
                return true;
            }
            else
            {
                data = 0;
                return false;
            }
        }

        /// <summary>
        /// The ATRST command resets the serial interface of the module and puts all No module to “command mode” and to connectable state.
        /// </summary>
        /// <returns>Returns true if the AT command is receive.</returns>
        public bool Reset()
        {
            return this.SendCommand("ATRST");
        }

        /// <summary>
        /// This commands restores the software to factory defaults. This command is only available in command moder.
        /// </summary>
        /// <returns>Returns true if module responded Ok</returns>
        public bool FactoryReset()
        {
            return this.SendCommand("ATFRST");
        }

        /// <summary>
        /// The ATZ command offers a generic way of disabling standby sleep mode. This command is only available in command mode.
        /// </summary>
        /// <returns>Returns true if module responded Ok</returns>
        public bool Sleep()
        {
            return this.SendCommand("ATZ");
        }

        /// <summary>
        /// This command allows users to assign a new device name to the module and write it to module’s non-volatile memory.
        /// 
        /// </summary>
        /// <param name="name">Name 25 character string (301) or less</param>
        /// <returns>Returns true if module responded Ok</returns>
        public bool SetName(string name)
        {
            if (this.SendCommand("ATSN", name))
            {
                Name = name;
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command returns the remote Bluetooth Address for the given Acl Connection Handle.
        /// </summary>
        /// <param name="handle">ACL Connection Handle</param>
        /// <param name="data">Module Bluetooth Address</param>
        /// <returns>Returns true if module responded Ok</returns>
        public bool GetConnectionStatus(int handle, out string data)
        {
            data = "";
            if (this.SendCommand("ATCS?", handle))
            {
                this.ReadResponse(out data);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command enables or disables BRSP mode. Enabling this mode allows accessing serial port profile.
        /// </summary>
        /// <param name="enable">0 = Disable (Default), 1 = Enable</param>
        /// <param name="featuresMask">See BRSP Features Mask </param>
        /// <param name="securityMode">0 = No Security (Default), 
        ///                            1 = Require Encryption, 
        ///                            2 = Require 128-bit Encryption and  Authentication</param>
        /// <returns>Returns true if all arguments where valid and module responded Ok</returns>
        public bool SetBrspParameters(uint enable, uint featuresMask, uint securityMode)
        {
            return this.SendCommand("ATSBRSP", enable, featuresMask, securityMode);
        }

        /// <summary>
        /// This command queries the current BRSP settings of the module.
        /// </summary>
        /// <param name="enable">0 = Disabled, 1 = Enabled</param>
        /// <param name="featuresMask">See BRSP Features Mask</param>
        /// <param name="securityMode">0 = No Security, 
        ///                        1 = Require Encryption, 
        ///                        2 = Require 128-bit Encryption and Authentication</param>
        /// <returns>Returns true if module responded Ok</returns>
        public bool GetBrspParameters(out uint enable, out uint featuresMask, out uint securityMode)
        {
            if (SendCommand("ATSBRSP?"))
            {
                this.ReadResponse(out string parse);
                string[] split = parse.Split(',');
                enable = uint.Parse(split[0]);
                featuresMask = uint.Parse(split[1]);
                securityMode = uint.Parse(split[2]);
                return true;
            }
            enable = 0;
            featuresMask = 0;
            securityMode = 0;
            return false;
        }

        /// <summary>
        /// This command sets the default connection parameters that will be used for new connections.
        /// </summary>
        /// <param name="minConnInterval">Minimum Connection Interval.  
        ///                                 Multiple of 1.25 ms. 
        ///                                 Range 0x0006 - 0x0C80.  
        ///                                 (Default: 0x0006)</param>
        /// <param name="maxConnInterval">Maximum Connection Interval.  
        ///                                 Multiple of 1.25 ms. 
        ///                                 Range 0x0006 - 0x0C80.  
        ///                                 (Default: 0x0C80)</param>
        /// <param name="slaveLatency">Slave Latency.  Range 0x000 – 0x1F3.  (Default: 0x000)</param>
        /// <param name="connSupervisionTimeout">Connection Supervision Timeout.  
        ///                                         Multiple of 10 ms.  
        ///                                         Range 0x000A - 0x0C80.  
        ///                                         (Default: 0x03E8ms)</param>
        /// <returns>Returns true if all arguments where valid and module responded Ok</returns>
        public bool SetDefaultConnectionParameters(uint minConnInterval, uint maxConnInterval, uint slaveLatency, uint connSupervisionTimeout)
        {
            return this.SendCommand("ATSDCP", minConnInterval, maxConnInterval, slaveLatency, connSupervisionTimeout);
        }

        /// <summary>
        /// This command sets the BLE connection parameters that will be used for the given connection.
        /// </summary>
        /// <param name="connHandle">Connection Handle.  Currently always 1</param>
        /// <param name="minConnInterval">Minimum Connection Interval.  
        ///                                 Multiple of 1.25 ms. 
        ///                                 Range 0x0006 - 0x0C80.  
        ///                                 (Default: 0x0006)</param>
        /// <param name="maxConnInterval">Maximum Connection Interval.  
        ///                                 Multiple of 1.25 ms. 
        ///                                 Range 0x0006 - 0x0C80.  
        ///                                 (Default: 0x0C80)</param>
        /// <param name="slaveLatency">Slave Latency.  Range 0x000 – 0x1F3.  (Default: 0x000)</param>
        /// <param name="connSupervisionTimeout">Connection Supervision Timeout.  
        ///                                         Multiple of 10 ms.  
        ///                                         Range 0x000A - 0x0C80.  
        ///                                         (Default: 0x03E8ms)</param>
        /// <returns>Returns true if all arguments where valid and module responded Ok</returns>
        public bool SetCurrentConnectionParameters(uint connHandle, uint minConnInterval, uint maxConnInterval, uint slaveLatency, uint connSupervisionTimeout)
        {
            return this.SendCommand("ATSCCP", connHandle, minConnInterval, maxConnInterval, slaveLatency, connSupervisionTimeout);
        }

        /// <summary>
        /// This command queries the RSSI value of a Bluetooth Low Energy Radio connection.
        /// </summary>
        /// <param name="handle">Connection handle.  Currently fixed at 1. </param>
        /// <param name="rssi">b1: Connection handle.  Currently fixed at 1.
        ///                    b2: Connection RSSI value in signed decimal dBm.</param>
        /// <returns>Returns true if all arguments where valid and module responded Ok</returns>
        public bool GetRSSI(int handle, out string rssi)
        {
            rssi = "";
            if (this.SendCommand("ATRSSI?", handle))
            {
                this.ReadResponse(out rssi);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command will lock the read and write access to all commands except the unlock command.  
        ///   That is, if the command is successful, most AT commands will return an Error response until 
        ///    this AT command is executed using the original password. 
        /// 
        ///    It is strongly recommended that the password change material on page 72 be reviewed and understood 
        ///    prior to use of this command.
        /// </summary>
        /// <param name="lock">0: Unlock, 1: Lock</param>
        /// <param name="password">A through F uppercase letters
        ///                        0 through 9 integers
        ///                        16 character limit
        ///                        15 character limit for 2.0, 2.1, and 2.2 firmware.</param>
        /// <returns>Returns true if all arguments where valid and module responded Ok</returns>
        public bool SetConfigurationLock(int lockIt, string password)
        {
            return this.SendCommand("ATSCL", lockIt, password);
        }

        /// <summary>
        /// This command queries the lock state of the configuration.  
        /// 
        /// It is strongly recommended that the password change material on page 72 be reviewed 
        /// and understood prior to use of this command.  
        /// </summary>
        /// <param name="locLock">0: Unlocked, 1: Locked</param>
        /// <returns>Returns true if module responded Ok</returns>
        public bool GetConfigurationLock(out string locLock)
        {
            locLock = "";
            if (this.SendCommand("ATSCL?"))
            {
                this.ReadResponse(out locLock);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command is used to cancel some other command in progress.
        /// </summary>
        /// <returns>Returns true if module responded Ok</returns>
        public bool Cancel()
        {
            // Nothing is sent when the module is already idle, and true is returned.
            if (!this.Idle)
            {
                return this.SendCommand("ATDC");
            }
            return true;
        }

        /// <summary>
        /// This command allows the user to create BLE connections as slave.  
        /// BRSP mode, data transmission capability, will be entered after a master has connected.
        /// </summary>
        /// <returns>Returns true if module responded Ok</returns>
        public bool SlaveConnect()
        {
            if (this.SendCommand("ATDS"))
            {
                // Advertising is set locally on OK. The CONNECT event clears it, and a DONE event
                // for the advertising mode does too.
                this.ChangeState(State.Advertising, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command allows the user to create BLE connections as a master with the user specific BDAddr as the slave.
        /// </summary>
        /// <param name="slaveAddr">Slave BDAddr</param>
        /// <returns>Returns true if all arguments where valid and module responded Ok</returns>
        public bool MasterConnect(string slaveAddr)
        {
            if (this.SendCommand("ATDMLE", slaveAddr))
            {
                // Connecting is set locally on OK. The CONNECT event, or a DONE event for the
                // connecting mode, clears it.
                this.ChangeState(State.Connecting, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command allows the user to create BLE connections as a master with the user specific BDAddr as the slave.
        /// </summary>
        /// <param name="slaveAddr">Slave BDAddr</param>
        /// <param name="brspMode">Turn on or off auto BRSP mode entry</param>
        /// <returns>Returns true if all arguments where valid and module responded Ok</returns>
        public bool MasterConnect(string slaveAddr, BrspMode brspMode)
        {
            if (this.SendCommand("ATDMLE", slaveAddr, brspMode))
            {
                this.ChangeState(State.Connecting, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command instigates pairing over an active Bluetooth Low Energy radio link.
        /// </summary>
        /// <param name="connHandle">Connection handle.  Currently always 1</param>
        /// <param name="acceptRequest">0: pairing request to be initiated
        ///                             1: pairing request to be accepted</param>
        /// <returns>Returns true if all arguments where valid and module responded Ok</returns>
        public bool Pair(uint connHandle, uint acceptRequest)
        {
            if (this.SendCommand("ATPLE", connHandle, acceptRequest))
            {
                // Set locally on OK. The PAIRED, PAIR_FAIL, PK_REQ and PK_DIS events replace it
                // later.
                this.PairState = PairState.Pairing;
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command sets the defaults that will be used for pairing requests.
        /// </summary>
        /// <param name="requestHandling">Accept All, Reject All, Cancel All other Connections, 
        ///                                   or Whitelist which bonds are automatically accepted.</param>
        ///                                   
        /// <param name="authentication">Indicate whether MITM protection is required</param>
        /// <param name="ioCaps">Bitmask indicating I/O capabilities.</param>
        /// <returns>Returns true if all arguments where valid and module responded Ok</returns>
        public bool SetPairCfg(PairRequest requestHandling, bool authentication, BleIOCaps ioCaps)
        {
            return this.SendCommand("ATSPLE", requestHandling, authentication, ioCaps);
        }

        /// <summary>
        /// This command sets the passkey (PIN) to be used for authentication during the pairing process.
        /// </summary>
        /// <param name="passkey">6 digit passkey (PIN). 6 digit 0-999999.  Default 000000 (off)</param>
        /// <returns>Returns true if module responded Ok</returns>
        public bool SetPasskey(string passkey)
        {
            // An empty passkey is sent as "0".
            if (passkey == "")
            {
                passkey = "0";
            }
            return this.SendCommand("ATSPK", passkey);
        }

        /// <summary>
        /// This command is used to respond to a General Authentication Passkey (PIN) Request event during a pairing process.
        /// </summary>
        /// <param name="connHandle">Connection Handle.  Currently always 1</param>
        /// <param name="passkey">6 digit passkey (PIN).  6 digit 0-999999.  Default 000000 (off)</param>
        /// <returns>Returns true if module responded Ok</returns>
        public bool PasskeyResponse(uint connHandle, string passkey)
        {
            return this.SendCommand("ATPKR", connHandle, passkey);
        }

        /// <summary>
        /// This command sets the discovery data Formatting used by DILE.
        /// </summary>
        /// <param name="dataMask"> b1:b0 – A bitmask that specifies which advertising packets are 
        ///                                   forwarded to the Host in the DILE discovery result events.
        ///                             0xFFFF: everything 
        ///                             0x0000: nothing (both operands must be non-zero to enable forwarding) 
        ///                             bit 0: Flags 
        ///                             bit 1: Service UUIDs Incomplete list of 16-bit 
        ///                             bit 2: Service UUIDs Complete list of 16-bit 
        ///                             bit 3: Service UUIDs Incomplete list of  128-bit 
        ///                             bit 4: Service UUIDs Complete list of 128-bit
        ///                             bit 5: Shortened local name 
        ///                             bit 6: Complete local name 
        ///                             bit 7: TX power level
        ///                             bit 8: Class of device 
        ///                             bit 9: Manufacturer specific data 
        ///                             bit 10: Service data
        ///                             bit 11: Appearance 
        ///                             bit 12: peripheral connection interval range 
        ///                             bit 13: Public Target Address 
        ///                             bit 14: Random Target Address 
        ///                             bit 15: Advertising Interval</param>
        /// <param name="nameFormat">0: discovery result event from A = " " ,1: discovery result event from A = name AND MAC</param>
        /// <param name="hyphens">0: discovery result events without hyphens, 
        ///                       1: discovery result events with hyphens 
        ///                       2: full discovery result events including scan response</param>
        /// <returns>Returns true if all arguments where valid and module responded Ok.</returns>
        public bool SetDiscoveryFormating(ushort dataMask, bool nameformat, bool hyphens)
        {
            return this.SendCommand("ATSDIF", dataMask, nameformat, hyphens);
        }

        /// <summary>
        /// This command sets the Discovery configuration used by DILE.
        /// </summary>
        /// <param name="filterWhiteList">0: Scan already discovered devices.
        ///                               1: Strict Filtering. Scan only whitelisted devices (Default).</param>
        /// <param name="filterLimited">0: Scan devices that have pairing mode enabled (Default).
        ///                             1: Filter out limited discovery mode devices.</param>
        /// <param name="activeScan">0: Passive scanning will be performed
        ///                          1: Scan Requests are sent while scanning if scan response packets are expected.</param>
        /// <param name="maxDevices">0 to 100. 0 means infinite. (Default = 20).  Results disabled while in Test Mode.</param>
        /// <returns>Returns true if module responded Ok.</returns>
        public bool SetDiscoveryCfg(bool filterWhiteList, bool filterLimited, bool activeScan, int maxDevices)
        {
            return this.SendCommand("ATSDILE", filterWhiteList, filterLimited, activeScan, maxDevices);
        }

        /// <summary>
        /// This command allows the user to discover all devices that are actively advertising that 
        ///     fit within the parameters that have been set by the SDILE command.
        /// </summary>
        /// <returns>Returns true if module responded Ok.</returns>
        public bool DiscoverDevices()
        {
            // Earlier results are cleared even if ATDILE fails. Scan responses are matched only
            // against devices found in this discovery.
            DiscoveredDevices.Clear();
            if (this.SendCommand("ATDILE"))
            {
                this.ChangeState(State.Discovering, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// For <= V3.0, a value of 0 for Connection Handle will terminate all active connections.
        /// This command terminates an active connection or cancels a pending connect command.
        /// For >= V3.1, Use Disconnect() without parameters (Device disconnect)
        /// </summary>
        /// <param name="connHandle">Connection Handle.  Currently fixed to 1:</param>
        /// <returns>Returns true if module responded Ok.</returns>
        public bool Disconnect()
        {
            // Major and minor are compared separately. For example, 3.1 sends a bare "ATDH", while
            // 3.0 sends "ATDH,0", which closes every connection.
            if (FwMajorVersion >= 3 && FwMinorVersion >= 1)
            {
                return this.SendCommand("ATDH");
            }
            else
            {
                return this.SendCommand("ATDH", 0);
            }
        }

        /// <summary>
        /// In Peripheral Mode: If a connection exists the command will terminate the active Bluetooth Low Energy connection. 
        ///                     If BRSP data mode is active then the local module will behave as if it received the character
        ///                     sequence "+++" with valid guard times and enter remote command.   To resume BRSP data mode the 
        ///                     remote master device must invoke the "ATMD" command again.   If BRSP data mode is not active 
        ///                     then the local module will return to Idle mode.
        ///                     If a connection need not exist that is, module can be in idle mode. 
        /// 
        /// In Central Mode:    If a connection exists the command will terminate the active Bluetooth Low Energy connection. 
        ///                     If no connection currently exists then this command will cancel any outstanding connect  attempt 
        ///                     requested by the slave device. The module is returned to Idle mode.
        /// </summary>
        /// <returns>Returns true if module responded Ok.</returns>
        public bool Disconnect(uint connHandle)
        {
            return this.SendCommand("ATDH", connHandle);
        }

        /// <summary>
        /// Sets the light on the device.  There are only 3 options currently possible:
        ///     Idle:         Off
        ///     Advertising:  Fast Blink until command mode is entered
        ///     Connected:    On until command mode is re-entered
        /// </summary>
        /// <param name="Module.DefaultBehavior behavior">Current: Idle, Undocumented: Units, Radius, Proximity, Location, Raw</param>
        /// <param name="Module.Trigger trigger">Current: Idle, AdvertisingConnected, WithinRange, UnitChange, ProximityChange, LocationChange</param>
        /// <returns>Returns true if module responded Ok.</returns>
        public bool SetDefaultBehavior(DefaultBehavior behavior, Trigger trigger)
        {
            return this.SendCommand("ATSDBLE", behavior, trigger);
        }

        /// <summary>
        /// Sets timeout realted variables on the device.
        /// </summary>
        /// <param name="uint discovery">SDILE Active Scan Response Timeout - Milliseconds.
        ///                         Range: 0 to 65535 ms
        ///                         Default: 1000 ms</param>
        /// <param name="uint connect">Timeout for connect & advertise (if timeout occurs while connection attempt is in 
        ///                         progress then connect or advertise is cancelled and idle mode entered) - Seconds.
        ///                         Range: 0 to 255 seconds
        ///                         Default: 255 seconds</param>
        /// <param name="uint noData">Not available until release 3.1. BRSP connection supervision - Seconds.
        ///                         Range: 0 to 40 seconds
        ///                         Default: 0 seconds</param>
        /// <returns></returns>
        public bool SetTimeouts(uint discovery, uint connect, uint noData)
        {
            return this.SendCommand("ATSTO", discovery, connect, noData);
        }

        /// <summary>
        /// Sets or returns the value of the specified Input/Output Pins on the module.  
        /// </summary>
        /// <param name="pioNum">The Input/Output “Pin” to be configured or queried. 
        ///                                   Pio pins are specified as a bitmask</param>
        /// <returns>Returns true if module responded Ok.</returns>
        public bool SetPio(uint pioNum, uint direction, uint value, uint store)
        {
            return this.SendCommand("ATSPIO", pioNum, direction, value, store);
        }

        /// <summary>
        /// Sets or returns the value of the specified Input/Output Pins on the module.  
        /// </summary>
        /// <param name="pioNum">The Input/Output “Pin” to be configured or queried. 
        ///                                   Pio pins are specified as a bitmask</param>
        /// <returns>Returns true if module responded Ok.</returns>
        public bool GetPio(uint pioNum, out uint value)
        {
            if (this.SendCommand("ATSPIO?", pioNum))
            {
                this.ReadResponse(out string output);
                value = Convert.ToUInt32(output);
                return true;
            }
            value = 0;
            return false;
        }

        public bool TxTest(uint channel, uint mode)
        {
            // Any running advertise, discovery or connection is cancelled first. Cancel does
            // nothing when the module is already idle.
            this.Cancel();
            return this.SendCommand("ATTXT", channel, mode);
        }

        public bool RxTest(uint channel, uint period, uint duration, uint print, out int rssi)
        {
            rssi = 0;
            this.Cancel();
            if (this.SendCommand("ATRXT", channel, period, duration, print))
            {
                // The RSSI line arrives only after the test runs, so the wait is duration + 1000
                // polling iterations instead of the default.
                this.ReadResponse(out string rssiText, duration + 1000);
                rssi = Convert.ToInt32(rssiText);
                return true;
            }
            return false;
        }

        public bool IoTest(uint mode, uint dir)
        {
            if (!this.Idle)
            {
                this.Cancel();
            }
            return this.SendCommand("ATIOT", mode, dir);
        }

        /// <summary>
        /// Module is transitioned into remote command mode after receiving the “+++” character sequence. 
        /// BRSP MUST be operational and the module must be in data mode for these characters to cause this command mode transition.
        /// </summary>
        /// <returns></returns>
        public bool EnterCommandMode()
        {
            if (this.BrspState == BrspState.CommandMode)
            {
                return true;
            }
            // BrspState is switched to command mode and autoEvent releases the reader thread
            // before sending, so that the reader thread reads the reply.
            this.BrspState = BrspState.CommandMode;
            this.autoEvent.Set();
            if (SendCommand("+++"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command is used to enter BRSP data mode over Bluetooth Low Energy.  
        /// </summary>
        /// <returns></returns>
        public bool EnterDataMode()
        {
            if (this.BrspState == BrspState.DataMode)
            {
                return true;
            }
            // Stays in command mode until the module's BRSP event reports data mode. The reader
            // thread keeps reading until then.
            this.BrspState = BrspState.CommandMode;
            if (SendCommand("ATMD"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command instructs the module to enter into remote command mode. 
        /// BRSP must be operational and the module must be in BRSP data mode.  
        /// Remote command mode is indicated to the remote user by a * character being output prior to each "+" character.
        /// </summary>
        /// <returns></returns>
        public bool EnterRemoteCommandMode()
        {
            if (this.BrspState == BrspState.RemoteCommandMode)
            {
                return true;
            }
            // The reader thread is released before sending, so that it reads the OK, and state
            // stays None until a BRSP event reports the answer.
            this.BrspState = BrspState.None;
            this.autoEvent.Set();
            if (this.SendCommand("ATMRC"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This command advertises the ability for a peer device to load a new firmware image into the flash memory of the module.  
        /// When a peer device enters this mode it will communicate with the Bootloader via the Bluetooth Low Energy Secure Simple Pairing link. 
        /// That is, it will implement a Pairing sequence between the peer device and the Bootloader.
        /// </summary>
        /// <returns>Returns true if module responded Ok.</returns>
        public bool EnterFirmwareUpdateMode()
        {
            if (this.BrspState == BrspState.FirmwareUpdateMode)
            {
                return true;
            }
            this.BrspState = BrspState.None;
            if (this.SendCommand("ATMFU"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This method is only valid after executing ATMFU command
        /// </summary>
        /// <returns></returns>
        /// 
        public bool FinalizeFirmwareUpdate()
        {
            if (this.BrspState == BrspState.FirmwareUpdateMode)
            {
                // The reply is read as one raw character, since the reader thread is paused in
                // this mode. Subtracting 48 turns an ASCII digit into its value, so '1' gives 1. A
                // failed ReadChar returns 0, which gives -48.
                SendString("1");
                int ret = ReadChar() - 48;
                // Whatever the reply, the class returns to command mode and wakes the reader
                // thread before the result is checked.
                this.BrspState = BrspState.CommandMode;
                this.autoEvent.Set();
                if (ret == 1)
                {
                    SendString("0");
                    return true;
                }
            }
            return false;
        }

        public bool SetWhiteList(string bdAddr)
        {
            if (this.SendCommand("ATSWL", bdAddr))
            {
                return true;
            }
            return false;
        }

        public bool SetWhiteList(string bdAddr, int addrType)
        {
            if (this.SendCommand("ATSWL", bdAddr, addrType))
            {
                return true;
            }
            return false;
        }

        public bool WhiteList_Unlist(string bdAddr)
        {
            if (this.SendCommand("ATUWL", bdAddr))
            {
                return true;
            }
            return false;
        }

        public bool WhiteList_clearAll()
        {
            if (this.SendCommand("ATCWL"))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads a single Char from the serial port.
        /// </summary>
        /// <returns>Returns Char read from serial port.</returns>
        public int ReadChar()
        {
            int rlc = 0;
            try
            {
                // Any read failure, including a read timeout, returns 0 and puts the class back in
                // command mode. That also wakes the reader thread.
                rlc = serialPort.ReadChar();
            }
            catch
            {
                this.BrspState = BrspState.CommandMode;
                this.autoEvent.Set();
            }
            return rlc;
        }

        /// <summary>
        /// Reads data from the serial port into the specified buffer at the specified offset for a specified number of bytes.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public int Read(byte[] buffer, int offset, int count)
        {
            int totalBytes;
            // Reads into a temporary array, then copies to buffer starting at offset. A null
            // buffer discards the data, but the byte count is still returned.
            byte[] buf = new byte[count];
            totalBytes = this.serialPort.Read(buf, 0, count);
            if (buffer != null)
            {
                Array.Copy(buf, 0, buffer, offset, totalBytes);
            }
            // A carriage return as the first byte is taken as leaving data mode. BrspState
            // changes and autoEvent wakes the reader thread.
            if (buf[0] == 13)
            {
                this.BrspState = BrspState.CommandMode;
                this.autoEvent.Set();
            }
            return totalBytes;
        }

        /// <summary>
        /// Reads data from the serial port into the specified buffer for a specified number of characters.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public int ReadData(char[] buffer, int count)
        {
            int totalBytes = 0;
            try
            {
                // Any exception, including a read timeout, is swallowed and reported as 0
                // characters read.
                totalBytes = this.serialPort.Read(buffer, 0, count);
            }
            catch
            {
            }
            return totalBytes;
        }
    }
}
