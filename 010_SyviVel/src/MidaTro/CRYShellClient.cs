/*
 * Implements a TCP client for a line-based remote shell. It connects, or wraps a socket already
 * accepted, writes a "shellconnect ... --nt" line and runs one long-running read loop per session.
 * The first read holds identification lines; after they are parsed, Connected fires and
 * ConnectWaiter is set. Later reads are split on CRY_SHELL_PACKET_START/END markers: text outside
 * them goes to ExternReceived, and each packet becomes a ProcessHeader that is routed by its
 * method name to the ExecuteProcessHandle registered under that name by SendLineProcess. When the
 * loop ends, every pending handle is ended with an UNKNOW state packet and DisconnectWaiter is
 * set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Dynamic;
using System.Runtime.ExceptionServices;


namespace MidaTro
{
    /// <summary>
    /// Carries one piece of received text: Received gets each raw chunk as read, ExternReceived
    /// gets text that lies outside packet markers.
    /// </summary>
    public class ReceiveEventArgs : EventArgs
    {
        public string ReceiveText { get; set; }
    }

    /// <summary>
    /// Each time this class raises ErrorOccurred, ErrorText is "Shell Error:" followed by the
    /// caught exception's message.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        public string ErrorText { get; set; }
    }
    
    /// <summary>
    /// With OptIn, only members marked JsonProperty are serialized: DeviceType (written as its enum
    /// name), IPAddress, Port, ProductId, HardId and Version. Connection state, events and handles
    /// are not serialized.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class CRYShellClient
    {
        /// <summary>
        /// 额外的对象
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Both streams are taken from the same NetworkStream of client and are replaced on each
        /// connection; w_strem writes command lines and r_strem is read only by the Read loop.
        /// </summary>
        TcpClient client;
        StreamWriter w_strem;
        Stream r_strem;

        /// <summary>
        /// 设备类型
        /// </summary>
        [JsonProperty(PropertyName = "DeviceType")]
        [JsonConverter(typeof(StringEnumConverter))]
        public CRYDeviceType DeviceType { get; private set; } = CRYDeviceType.CRYUNKNOW;
        /// <summary>
        /// 连接时间
        /// </summary>
        public string ConnectTime { get; private set; }
        /// <summary>
        /// 当前工作任务列表
        /// </summary>
        public List<ProcessBase> CurrentProcesses => this.ProcessHandles.Values.ToList<ProcessBase>();

        /// <summary>
        /// 回显事件，在此访问会导致自身事件失效
        /// </summary>
        public event EventHandler<ReceiveEventArgs> Received;

        /// <summary>
        /// Raised with text that arrived outside any CRY_SHELL_PACKET_START/END pair, i.e. shell
        /// output that is not framed as a packet.
        /// </summary>
        public event EventHandler<ReceiveEventArgs> ExternReceived;
        /// <summary>
        /// 错误发生事件，在此访问会导致自身事件失效
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccurred;
        /// <summary>
        /// 连接成功事件，在此访问会导致自身事件失效
        /// </summary>
        public event EventHandler<EventArgs> Connected;
        /// <summary>
        /// 连接中断事件，在此访问会导致自身事件失效
        /// </summary>
        public event EventHandler<EventArgs> DisConnected;

        /// <summary>
        /// DisconnectWaiter is set when the read loop finishes or the hardware id check drops the
        /// link; Connect resets it so a new session starts unset.
        /// </summary>
        private ManualResetEvent DisconnectWaiter = new ManualResetEvent(false);
        /// <summary>
        /// ConnectWaiter is set by the read loop only after the first read has been parsed and
        /// Connected handlers have returned.
        /// </summary>
        private ManualResetEvent ConnectWaiter = new ManualResetEvent(false);

        /// <summary>
        /// 是否已连接
        /// </summary>
        public bool IsConnect { get; private set; }
        /// <summary>
        /// 是否为服务端的连接
        /// </summary>
        public bool IsFromServer { get; private set; }

        /// <summary>
        /// Connect passes this to System.Net.IPAddress.Parse, so it must be a literal address; a
        /// host name throws FormatException, which is reported through ErrorOccurred.
        /// </summary>
        [JsonProperty]
        public string IPAddress { get; set; } = "127.0.0.1";
        [JsonProperty]
        public int Port { get; set; } = 6000;

        public string QualityCertificationPath { get; set; } = "";
        public string QualityCertificationFilenamePath { get; set; } = "";
        public string CalibrationCertificationPath { get; set; } = "";
        public string CalibrationCertificationFilenamePath { get; set; } = "";

        /// <summary>
        /// 登陆信息
        /// </summary>
        public string LoginInfo { get; set; } = string.Empty;

        /// <summary>
        /// Filled from the packet's "Accept" header by ProcessHeader.Accept.
        /// </summary>
        public enum AcceptType
        {
            ACCEPT_STDOUT,
            ACCEPT_STDINFO,
            ACCEPT_STDWARNING,
            ACCEPT_STDERROR,
            ACCEPT_STDCRITICAL,
            ACCEPT_STDFATAL,
            ACCEPT_STREAM,
            ACCEPT_OBJECT,
        }

        /// <summary>
        /// Mirrors the values of the "State" header. UNKNOW is returned for any value not listed,
        /// including the "UNKNOW" state this class adds to pending handles when a session starts or
        /// ends.
        /// </summary>
        public enum ProcessStatus
        {
            EXECUTE_PROCESS,
            APPLICATION_EXIT,
            CRY_SHELL_DISCONNECT,
            EXECUTE_ERROR,
            EXECUTE_COMPLETE,
            EXECUTE_RESULT,
            EXECUTE_NOTFOUND,
            EXECUTE_RUNNINGLOCK,
            EXECUTE_PERMISSION_ERROR,
            UNKNOW,
        }
        /// <summary>
        /// One parsed packet: RequestMethod is the second word of the packet's first line,
        /// RequestHeader holds the "Key: value" lines that follow, and the body is whatever remains
        /// after the blank line.
        /// </summary>
        public class ProcessHeader
        {
            public Dictionary<string, string> RequestHeader = new Dictionary<string, string>();

            /// <summary>
            /// When the Encode header is "true", the stored text is base64-decoded with
            /// Encoding.Default on every read; text that is not valid base64 makes Convert throw
            /// FormatException.
            /// </summary>
            public string RequestBody
            {
                get
                {
                    if (RequestHeader.ContainsKey("Encode") && RequestHeader["Encode"] == "true")
                    {
                        return Encoding.Default.GetString(Convert.FromBase64String(this._RequestBody));
                    }
                    return this._RequestBody;
                }

                set
                {
                    _RequestBody = value;
                }
            }
            public string RequestMethod = string.Empty;
            /// <summary>
            /// Decodes the base64 "Return" header with Encoding.Default each time it is read; gives
            /// an empty string when the header is absent.
            /// </summary>
            public string Return
            {
                get
                {
                    if (RequestHeader.ContainsKey("Return"))
                    {
                        return Encoding.Default.GetString(Convert.FromBase64String(this.RequestHeader["Return"]));
                    }
                    return string.Empty;
                }
            }

            private string _RequestBody = string.Empty;

            /// <summary>
            /// These three index "State" directly, so they need a State header; on a packet without
            /// one they throw KeyNotFoundException.
            /// </summary>
            public bool IsInsideProcess { get { return this.RequestHeader["State"] == "EXECUTE_PROCESS"; } }
            /// <summary>
            /// True for every state except EXECUTE_PROCESS, UNKNOW included, so the UNKNOW packets
            /// added on reconnect or disconnect end a handle.
            /// </summary>
            public bool IsComplete => this.RequestHeader["State"] != "EXECUTE_PROCESS";
            public bool IsError { get { return this.RequestHeader["State"] == "EXECUTE_ERROR"; } }
            /// <summary>
            /// A missing header and an unrecognised value both give ACCEPT_STDOUT; the comparisons
            /// are exact and case-sensitive, so "stdout" also falls through to the default.
            /// </summary>
            public AcceptType Accept
            {
                get
                {
                    if (!this.RequestHeader.ContainsKey("Accept"))
                    {
                        return AcceptType.ACCEPT_STDOUT;
                    }
                    if (this.RequestHeader["Accept"] == "STDOUT")
                    {
                        return AcceptType.ACCEPT_STDOUT;
                    }
                    else if (this.RequestHeader["Accept"] == "STDINFO")
                    {
                        return AcceptType.ACCEPT_STDINFO;
                    }
                    else if (this.RequestHeader["Accept"] == "STDWARNING")
                    {
                        return AcceptType.ACCEPT_STDWARNING;
                    }
                    else if (this.RequestHeader["Accept"] == "STDERROR")
                    {
                        return AcceptType.ACCEPT_STDERROR;
                    }
                    else if (this.RequestHeader["Accept"] == "STDCRITICAL")
                    {
                        return AcceptType.ACCEPT_STDCRITICAL;
                    }
                    else if (this.RequestHeader["Accept"] == "STDFATAL")
                    {
                        return AcceptType.ACCEPT_STDFATAL;
                    }
                    else if (this.RequestHeader["Accept"] == "STREAM")
                    {
                        return AcceptType.ACCEPT_STREAM;
                    }
                    else if (this.RequestHeader["Accept"] == "OBJECT")
                    {
                        return AcceptType.ACCEPT_OBJECT;
                    }
                    return AcceptType.ACCEPT_STDOUT;
                }
            }
            /// <summary>
            /// Same State header requirement as IsComplete; any value not matched below, such as
            /// "UNKNOW", yields ProcessStatus.UNKNOW.
            /// </summary>
            public ProcessStatus Status
            {
                get
                {
                    if (this.RequestHeader["State"] == "EXECUTE_PROCESS")
                    {
                        return ProcessStatus.EXECUTE_PROCESS;
                    }
                    else if (this.RequestHeader["State"] == "APPLICATION_EXIT")
                    {
                        return ProcessStatus.APPLICATION_EXIT;
                    }
                    else if (this.RequestHeader["State"] == "CRY_SHELL_DISCONNECT")
                    {
                        return ProcessStatus.CRY_SHELL_DISCONNECT;
                    }
                    else if (this.RequestHeader["State"] == "EXECUTE_ERROR")
                    {
                        return ProcessStatus.EXECUTE_ERROR;
                    }
                    else if (this.RequestHeader["State"] == "EXECUTE_COMPLETE")
                    {
                        return ProcessStatus.EXECUTE_COMPLETE;
                    }
                    else if (this.RequestHeader["State"] == "EXECUTE_RESULT")
                    {
                        return ProcessStatus.EXECUTE_RESULT;
                    }
                    else if (this.RequestHeader["State"] == "EXECUTE_NOTFOUND")
                    {
                        return ProcessStatus.EXECUTE_NOTFOUND;
                    }
                    else if (this.RequestHeader["State"] == "EXECUTE_RUNNINGLOCK")
                    {
                        return ProcessStatus.EXECUTE_RUNNINGLOCK;
                    }
                    else if (this.RequestHeader["State"] == "EXECUTE_PERMISSION_ERROR")
                    {
                        return ProcessStatus.EXECUTE_PERMISSION_ERROR;
                    }
                    return ProcessStatus.UNKNOW;
                }
            }
        }

        /// <summary>
        /// Public view of a command handle returned by SendLineProcess; callers set a callback,
        /// block for output or read the return value through it.
        /// </summary>
        public interface ProcessBase
        {
            /// <summary>
            /// 当且只当收到返回值后执行process
            /// </summary>
            /// <param name="process"></param>
            void SetProcess(Action<ProcessHeader> process, bool multithreading = true);
            string ReturnValue { get; }
            string TextOutput { get; }
            string RequestMethod { get; }
            bool IsComplete { get; }
            string getValue(string key);
            void wait();
            void setWaitedTime(int millisecondsTimeout);
        }
        /// <summary>
        /// Collects every packet routed to its MethodName in Request. Waiter is set once a
        /// completing packet has been handled, and that releases ReturnValue, TextOutput and wait.
        /// </summary>
        private class ExecuteProcessHandle : ProcessBase
        {
            private CRYShellClient _shell;
            /// <summary>
            /// Appended to by the read loop while ObjLocker is held; the last entry is the packet
            /// CallBack and ReturnValue look at.
            /// </summary>
            public List<ProcessHeader> Request { get; } = new List<ProcessHeader>();
            public string MethodName { get; set; } = string.Empty;
            public string RequestMethod => this.MethodName;
            public string Command { get; set; } = string.Empty;
            public bool IsBackground { get; set; }
            private ManualResetEvent Waiter = new ManualResetEvent(false);
            private Action<ProcessHeader> Process;
            private bool Multithreading = true;
            /// <summary>
            /// Set once the final packet has been processed. check_command then drops the handle
            /// after the next read, and SendLineProcess replaces a handle in this state instead of
            /// refusing its name.
            /// </summary>
            public bool isDeleting { get; set; }
            public bool IsComplete => this.isDeleting;
            /// <summary>
            /// Bound for the blocking getters and for wait, in milliseconds; setWaitedTime changes
            /// it.
            /// </summary>
            int MillisecondsTimeout = 3000;

            public ExecuteProcessHandle(CRYShellClient shell)
            {
                this._shell = shell;
            }
            ~ExecuteProcessHandle()
            {
                this.Waiter.Set();
            }
            /// <summary>
            /// Makes Send run once, so SetProcess and SendLineSync can both call it and the command
            /// is still written a single time.
            /// </summary>
            bool is_send_out = false;
            public void Send()
            {
                if (!this.is_send_out)
                {
                    this.is_send_out = true;
                    this._shell.SendLine(this.Command, this.IsBackground);
                }
            }
            /// <summary>
            /// Waits up to MillisecondsTimeout for Waiter, then removes this handle from the
            /// shell's table whether or not it finished, and returns Return from the newest packet.
            /// If no packet arrived in that time, Last throws InvalidOperationException.
            /// </summary>
            public string ReturnValue
            {
                get
                {
                    this.Waiter.WaitOne(MillisecondsTimeout);
                    lock (this._shell.ObjLocker)
                    {
                        if (_shell.ProcessHandles.ContainsKey(this.MethodName))
                        {
                            _shell.ProcessHandles.Remove(this.MethodName);
                        }
                    }
                    return this.Request.Last<ProcessHeader>().Return;
                }
            }
            /// <summary>
            /// Same wait and removal as ReturnValue, then joins the bodies of EXECUTE_PROCESS
            /// packets only. Example: bodies "a" and "b" in EXECUTE_PROCESS packets and "c" in
            /// EXECUTE_COMPLETE give "ab".
            /// </summary>
            public string TextOutput
            {
                get
                {
                    string result = string.Empty;
                    this.Waiter.WaitOne(MillisecondsTimeout);
                    lock (this._shell.ObjLocker)
                    {
                        if (_shell.ProcessHandles.ContainsKey(this.MethodName))
                        {
                            _shell.ProcessHandles.Remove(this.MethodName);
                        }
                    }
                    foreach (var v in this.Request)
                    {
                        if (v.IsInsideProcess)
                        {
                            result += v.RequestBody;
                        }
                    }
                    return result;
                }
            }
            /// <summary>
            /// Called by the read loop, with ObjLocker held, right after a packet is appended to
            /// Request; returns whether that packet ends the command.
            /// </summary>
            public bool CallBack()
            {
                ProcessHeader last_p = this.Request.Last<ProcessHeader>();
                if (this.Process != null)
                {
                    // The callback runs on its own long-running task, using the packet captured
                    // before the task starts.
                    var task = Task.Factory.StartNew(() =>
                    {
                        this.Process?.Invoke(last_p);
                        if (last_p.IsComplete)
                        {
                            // In multithreaded mode the completion flag and Waiter are set only
                            // after the callback has seen the final packet. Clearing Process keeps
                            // later packets from running the callback again.
                            if (this.Multithreading)
                            {
                                isDeleting = true;
                                this.Waiter.Set();
                            }
                            this.Process = null;
                        }
                        return;
                    }, TaskCreationOptions.LongRunning);
                    // Both branches wait when the task is still running, so CallBack returns only
                    // after the callback has finished. Because the read loop holds ObjLocker here,
                    // it does not handle the next packet until then.
                    if (!this.Multithreading)
                                Task.WaitAll(task);//消息过程同时会锁定接收
                            else if (!task.IsCompleted)
                        Task.WaitAll(task);//消息过程还没完成，结果去删process会导致错误
                }
                // Marks completion for handles with no callback and for the single-threaded case;
                // when a multithreaded callback already ended the handle, Process is null by now,
                // so this repeats the flag and Set.
                if (last_p.IsComplete && !(this.Multithreading && this.Process != null))
                {
                    isDeleting = true;
                    this.Waiter.Set();
                }
                return last_p.IsComplete;
            }
            /// <summary>
            /// A negative value, such as the default -1 passed by SendLineSync and doCommand,
            /// becomes 3000 ms; zero is kept, so the waits then return immediately.
            /// </summary>
            public void setWaitedTime(int millisecondsTimeout)
            {
                MillisecondsTimeout = millisecondsTimeout;
                if(MillisecondsTimeout < 0)
                {
                    MillisecondsTimeout = 3000;
                }
            }
            public string getValue(string key) { throw new NotSupportedException(); }
            /// <summary>
            /// The callback is stored before Send, so it is already in place when the first reply
            /// is routed; calling this again changes the callback but does not resend.
            /// </summary>
            public void SetProcess(Action<ProcessHeader> process, bool multithreading = true)
            {
                this.Process = process;
                this.Multithreading = multithreading;
                Send();
            }
            /// <summary>
            /// Waits in slices of at most 3000 ms until isDeleting is set or the total reaches
            /// MillisecondsTimeout. Example: 7000 ms waits 3000, 3000, then 1000. Since isDeleting
            /// is set before Waiter, an early wake-up leaves the loop.
            /// </summary>
            public void wait() {
                int WaitTime = 0;
                while ( !isDeleting && WaitTime < MillisecondsTimeout)
                {
                    if(MillisecondsTimeout - WaitTime > 3000)
                    {
                        WaitTime += 3000;
                        this.Waiter.WaitOne(3000);
                    }
                    else
                    {
                        this.Waiter.WaitOne(MillisecondsTimeout - WaitTime);
                        WaitTime = MillisecondsTimeout;
                    }
                }
            }
        }

        /// <summary>
        /// Keyed by the program name taken from the command, or name#n for extra background copies;
        /// a packet's method word must equal the key to reach its handle.
        /// </summary>
        Dictionary<string, ExecuteProcessHandle> ProcessHandles = new Dictionary<string, ExecuteProcessHandle>();

        /// <summary>
        /// cryshell设备信息
        /// </summary>
        public Dictionary<string, string> ShellInfo = new Dictionary<string, string>();

        /// <summary>
        /// IPAddress 为本地连接地址时，HardId作为连接的唯一标识符
        /// </summary>
        /// 
        [JsonProperty]
        public string ProductId { get; private set; } = "CRYShell";
        /// <summary>
        /// Starts at the all-zero id; the first identification fills it, and any later session that
        /// reports a different id is dropped by the read loop.
        /// </summary>
        [JsonProperty]
        public string HardId { get; private set; } = "00000000-0000-0000-0000-000000000000";
        /// <summary>
        /// Taken from the second identification line the device sends.
        /// </summary>
        [JsonProperty]
        public string Version { get; private set; } = "0.0.0.0";

        /// <summary>
        /// 子类型，仅供上位机识别，下位机只管传输
        /// </summary>
        public string SubDeviceType { get; private set; } = "CRYUNKNOW";

        /// <summary>
        /// Held while the read loop routes packets and while SendLineProcess, check_command and the
        /// result getters add or remove handles.
        /// </summary>
        private object ObjLocker = new object();

        public CRYShellClient()
        {
        }

        /// <summary>
        /// Waits up to 3000 ms for the read loop to signal disconnection; returns at once when
        /// IsConnect is false.
        /// </summary>
        ~CRYShellClient()
        {
            WaitForDisrConnect(3000);
        }

        /// <summary>
        /// Wraps a TcpClient already accepted by a server. IsFromServer is set, so Connect and
        /// ReConnect do nothing on this instance. On a socket that is not connected, the instance
        /// is returned with IsConnect false and no read loop.
        /// </summary>
        public static CRYShellClient CreatFromSocket(TcpClient client_in)
        {
            CRYShellClient shell = new CRYShellClient();
            shell.IsFromServer = true;
            shell.client = client_in;
            if (client_in.Connected)
            {
                shell.IsConnect = true;
                try
                {
                    foreach (var v in shell.ProcessHandles)
                    {
                        ProcessHeader p = new ProcessHeader();
                        p.RequestHeader.Add("State", "UNKNOW");
                        v.Value.Request.Add(p);
                        v.Value.CallBack();
                    }
                    shell.ProcessHandles.Clear();
                    shell.w_strem = new StreamWriter(shell.client.GetStream());
                    shell.r_strem = shell.client.GetStream();
                    // Read returns at once and keeps reading on its own task. It is started before
                    // the login line is written, so the device's identification reply is taken by
                    // its first read.
                    shell.Read();
                    shell.IsConnect = true;
                    //正常流程:CryTelnet连接上下位机,下位机发送shellconnect 产品型号+ 版本号+ 硬件ID，如果是上位机主动连接则不回发
                    if (string.IsNullOrWhiteSpace(shell.LoginInfo))
                    {
                        shell.w_strem.Write("shellconnect --nt\n");//不进入交互模式
                    }
                    else
                    {
                        shell.w_strem.Write("shellconnect " + shell.LoginInfo + " --nt\n");//不进入交互模式
                    }
                    //写出流
                    shell.w_strem.Flush();
                }
                catch (Exception ex)
                {
                    // Any failure while opening the streams or writing the login line leaves the
                    // instance disconnected and reports the message through ErrorOccurred instead
                    // of throwing.
                    shell.IsConnect = false;
                    shell.ErrorOccurred?.Invoke(shell, new ErrorEventArgs() { ErrorText = "Shell Error:" + ex.Message });
                }
            }
            else
            {
                shell.IsConnect = false;
            }
            return shell;
        }

        /// <summary>
        /// Connect is started here without being awaited, so ReConnect returns before the link is
        /// up; WaitForConnect blocks until the identification has been read.
        /// </summary>
        public void ReConnect()
        {
            if (this.IsFromServer)
            {
                return;
            }
            if (this.IsConnect)
            {
                this.Close();
            }
            //连接下位机，无身份信息
            this.Connect();
        }

        /// <summary>
        /// Resets both waiters, ends handles left from an earlier session, connects, starts the
        /// read loop and writes the login line. IsConnect becomes true only after that line is
        /// flushed; Connected fires later, from the read loop.
        /// </summary>
        public async Task Connect(string hardId = "00000000-0000-0000-0000-000000000000")
        {
            if (this.IsConnect || this.IsFromServer)
            {
                return;
            }
            // The waiters of an earlier session are set; this one starts with them unset.
            this.DisconnectWaiter.Reset();
            this.ConnectWaiter.Reset();
            client = new TcpClient();
            try
            {
                // Each leftover handle gets an "UNKNOW" state packet. Its IsComplete is true, so
                // CallBack releases anyone waiting on it before the table is cleared.
                foreach (var v in this.ProcessHandles)
                {
                    ProcessHeader p = new ProcessHeader();
                    p.RequestHeader.Add("State", "UNKNOW");
                    v.Value.Request.Add(p);
                    v.Value.CallBack();
                }
                this.ProcessHandles.Clear();
                // Parse throws FormatException for anything but a literal address, and a refused
                // connection throws too; both land in the catch below.
                await client.ConnectAsync(System.Net.IPAddress.Parse(IPAddress), Port);
                w_strem = new StreamWriter(client.GetStream());
                r_strem = client.GetStream();
                // The read loop fills ShellInfo with Dictionary.Add, which throws on a key already
                // present; clearing it keeps a second identification from failing partway through.
                this.ShellInfo.Clear();
                Read();
                //正常流程:CryTelnet连接上下位机,下位机发送shellconnect 产品型号+ 版本号+ 硬件ID，如果是上位机主动连接则不回发
                if (string.IsNullOrWhiteSpace(this.LoginInfo))
                {
                    w_strem.Write("shellconnect --nt\n");//不进入交互模式
                }
                else
                {
                    w_strem.Write("shellconnect " + this.LoginInfo + " --nt\n");//不进入交互模式
                }
                //写出流
                w_strem.Flush();
                this.IsConnect = true;
            }
            catch (Exception ex)
            {
                this.IsConnect = false;
                this.ErrorOccurred?.Invoke(this, new ErrorEventArgs() { ErrorText = "Shell Error:" + ex.Message });
            }
        }

        /// <summary>
        /// 调用此方法前必须关闭连接，必须
        /// </summary>
        public bool WaitForDisrConnect(int timeout = 180000)
        {
            if (!IsConnect)
            {
                return true;
            }
            return DisconnectWaiter.WaitOne(timeout);
        }
        /// <summary>
        /// Returns true at once once IsConnect is set. Connect sets it before the identification is
        /// read, so after Connect completes this can return before Connected has fired.
        /// </summary>
        public bool WaitForConnect(int timeout = 180000)
        {
            if (IsConnect)
            {
                return true;
            }
            return ConnectWaiter.WaitOne(timeout);
        }

        /// <summary>
        /// Closing the socket makes the pending read fail or return 0, which ends the read loop;
        /// this then waits up to 3000 ms for that loop's cleanup.
        /// </summary>
        public void Close()
        {
            if (this.IsConnect)
            {
                client.Close();
                this.WaitForDisrConnect(3000);
            }
        }

        /// <summary>
        /// Does nothing while disconnected. Background commands get "&amp;" before the newline,
        /// e.g. "ls" becomes "ls&amp;\n". Write errors are reported through ErrorOccurred rather
        /// than thrown.
        /// </summary>
        public void SendLine(string text, bool isbackground = false)
        {
            if (this.IsConnect)
            {
                try
                {
                    if (isbackground)
                    {
                        w_strem.Write(text + "&\n");
                    }
                    else
                    {
                        w_strem.Write(text + "\n");
                    }
                    w_strem.Flush();
                }
                catch (Exception ex)
                {
                    this.ErrorOccurred?.Invoke(this, new ErrorEventArgs() { ErrorText = "Shell Error:" + ex.Message });
                }
            }
        }

        /// <summary>
        /// Blocks a pool thread until the command's final packet or the timeout, then returns the
        /// joined EXECUTE_PROCESS bodies. A name still running makes SendLineProcess return null,
        /// and this then returns an empty string.
        /// </summary>
        public Task<string> SendLineSync(string text, bool isbackground = false, int millisecondsTimeout = -1)
        {
            return Task.Run(() =>
            {
                if (!this.IsConnect)
                {
                    return "";
                }
                ExecuteProcessHandle handle = this.SendLineProcess(text, isbackground, false) as ExecuteProcessHandle;
                if (handle == null)
                {
                    return string.Empty;
                }

                handle.setWaitedTime(millisecondsTimeout);
                handle.Send();
                return handle.TextOutput;
            });
        }

        /// <summary>
        /// Same flow as SendLineSync, but the result is the decoded Return header of the newest
        /// packet instead of the text output.
        /// </summary>
        public Task<string> doCommand(string text, bool isbackground = false, int millisecondsTimeout = -1)
        {
            return Task.Run(() =>
            {
                if (!this.IsConnect)
                {
                    return "";
                }
                ExecuteProcessHandle handle = this.SendLineProcess(text, isbackground, false) as ExecuteProcessHandle;
                if (handle == null)
                {
                    return string.Empty;
                }
                handle.setWaitedTime(millisecondsTimeout);
                handle.Send();
                return handle.ReturnValue;
            });
        }

        /// <summary>
        /// Registers a handle but does not send; the caller must call SetProcess or Send. Returns
        /// null when disconnected or when the name is taken by an unfinished handle. Text without a
        /// non-space character makes First throw InvalidOperationException.
        /// </summary>
        public ProcessBase SendLineProcess(string text, bool isbackground = false, bool multiple = false)
        {
            if (!this.IsConnect)
            {
                return null;
            }
            ExecuteProcessHandle process = new ExecuteProcessHandle(this);
            // Uses the first word, then its last path segment. Example: "/usr/bin/ls -l" gives
            // "/usr/bin/ls" and then "ls".
            process.MethodName = text.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                .First().Split(new string[] { "/", "\\" }, StringSplitOptions.RemoveEmptyEntries).Last();//仅截取程序名
            // Only with multiple set and a background command: the first free suffix is chosen, so
            // with "ls" and "ls#1" taken the name becomes "ls#2". Replace changes every occurrence
            // of the name in the command, arguments included.
            if (ProcessHandles.ContainsKey(process.MethodName) && multiple == true)
            {
                if (!isbackground)//前台进程不允许同名
                {
                    return null;
                }
                int index_m = 1;//异名序号
                //允许创建多个同名的background进程特征:ls#n n最小起始1
                for (; ProcessHandles.ContainsKey(process.MethodName + "#" + index_m.ToString()); index_m++) { }
                string process_name = process.MethodName + "#" + index_m.ToString();
                text = text.Replace(process.MethodName, process_name);
                process.MethodName = process_name;
            }
            else if (ProcessHandles.ContainsKey(process.MethodName))
            {
                //检查是否有已经结束但资源未回收的进程
                if (this.ProcessHandles[process.MethodName].isDeleting)
                {
                    // The old handle already finished, so it is dropped and the name is reused for
                    // the new command.
                    lock (ObjLocker)
                    {
                        ProcessHandles.Remove(process.MethodName);
                    }
                }
                else
                {
                    return null;//后台相同进程只允许出现一个
                }
            }
            //写入
            lock (ObjLocker)
            {
                // The checks above leave this key absent, so Add does not collide here.
                ProcessHandles.Add(process.MethodName, process);
            }
            // Appends a space and the base64 form of the text "PROTOCOL=CRY_SHELL", encoded with
            // Encoding.Default, to the command line that Send writes.
            process.Command = text + " " + Convert.ToBase64String(Encoding.Default.GetBytes("PROTOCOL=CRY_SHELL"));
            process.IsBackground = isbackground;
            return process;
        }

        /// <summary>
        /// Started once per connection. A single long-running task reads the identification, then
        /// loops over packets until the stream ends, and then cleans up. Reads use a 1 MiB buffer,
        /// and each chunk is decoded with Encoding.Default.
        /// </summary>
        private async void Read()
        {
            await Task.Factory.StartNew(() =>
            {
                byte[] a = new byte[1024 * 1024];
                int read_length = 0;
                StringBuilder TextBuilder = new StringBuilder(1024 * 1024);
                try
                {
                    // The first read is taken as the identification block. If it fails or returns
                    // 0, everything down to the cleanup is skipped, so Connected never fires and
                    // ConnectWaiter stays unset.
                    read_length = r_strem.Read(a, 0, a.Length);
                }
                catch (Exception ex)
                {
                    this.ErrorOccurred?.Invoke(this, new ErrorEventArgs() { ErrorText = "Shell Error:" + ex.Message });
                    read_length = 0;
                }
                if (read_length > 0)
                {
                    try
                    {
                        TextBuilder.Append(Encoding.Default.GetString(a, 0, read_length));
                        //解析上位机信息
                        string HostInfo = TextBuilder.Substring(0, TextBuilder.LastIndexOf("\n") + 1);

                        TextBuilder = TextBuilder.Remove(0, HostInfo.Length);
                        string[] sends = HostInfo.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                        //且下位机发送shellconnect 产品型号+ 版本号+ 硬件ID
                        if (sends.Length > 1 && sends[0].StartsWith("CRYShell") && sends[1].StartsWith("CRYShell"))
                        {
                            //如果是两条连续通知需要去掉一条
                            sends = sends.Skip(1).ToArray();
                        }
                        // Lines are positional: the first is ProductId, the second is Version and
                        // the third is the hardware id.
                        if (sends.Length > 0)
                        {
                            ProductId = sends[0];
                        }
                        if (sends.Length > 1)
                        {
                            Version = sends[1];
                        }
                        if (sends.Length > 2)
                        {
                            // While HardId still passes IsZeroId, the reported id is adopted. A
                            // different id after that drops the link and returns from the task, so
                            // Connected and DisConnected are not raised for this session.
                            if (HardId.IsZeroId())
                            {
                                HardId = sends[2];
                            }
                            else if (HardId != sends[2])//验证硬件ID
                            {
                                IsConnect = false;
                                w_strem.Dispose();
                                this.DisconnectWaiter.Set();
                                return;
                            }
                        }
                        if (sends.Length > 3)
                        {
                            for (int i = 3; i < sends.Length; i++)
                            {
                                // Each line from the fourth on is split at its first '='; lines
                                // without '=' or starting with it are skipped. Example: "a = b=c"
                                // gives key "a" and value "b=c", since an empty trim set trims
                                // whitespace.
                                int deviceidx = sends[i].IndexOf("=");
                                if (deviceidx > 0)
                                {
                                    var key = sends[i].Substring(0, deviceidx).TrimStart(new char[] { }).TrimEnd(new char[] { });
                                    var value = sends[i].Substring(deviceidx + 1).TrimStart(new char[] { }).TrimEnd(new char[] { });
                                    this.ShellInfo.Add(key, value);
                                }
                            }

                            //下位机自定义信息
                            if (ShellInfo.ContainsKey("DeviceType"))
                            {
                                // SubDeviceType always keeps the raw text; DeviceType changes only
                                // when Enum.TryParse, which is case-sensitive here, matches a
                                // name.
                                CRYDeviceType t = CRYDeviceType.CRYUNKNOW;
                                this.SubDeviceType = ShellInfo["DeviceType"];
                                if (Enum.TryParse(ShellInfo["DeviceType"], out t))
                                {
                                    this.DeviceType = t;
                                }
                            }
                    }
                }
                    catch (Exception) { }
                    // Local time down to milliseconds. It is recorded even if parsing above threw,
                    // because that catch swallows the exception.
                    this.ConnectTime = DateTime.Now.ToString("yyyy年MM月dd日 HH时mm分ss秒fff");
                    this.Connected?.Invoke(this, new EventArgs());

                    this.ConnectWaiter.Set();
                    //等待数据，直到end

                    do
                    {
                    
                        try
                        {
                            // A failed read reports the error and leaves the loop for the cleanup
                            // below.
                            read_length = r_strem.Read(a, 0, a.Length);
                        }
                        catch (Exception ex)
                        {
                            this.ErrorOccurred?.Invoke(this, new ErrorEventArgs() { ErrorText = "Shell Error:" + ex.Message });
                            break;
                        }
                        if (read_length > 0)
                        {
                            string cur_text = Encoding.Default.GetString(a, 0, read_length);
                            TextBuilder.Append(cur_text);
                            // Received sees every raw chunk before any framing, so its text can
                            // include packet markers.
                            this.Received?.Invoke(this, new ReceiveEventArgs() { ReceiveText = cur_text });
                            //查找包
                            int startindex = 0;
                            int endindex = 0;
                            do
                            {
                                // Both markers are looked up again in the whole buffer on each
                                // pass.
                                startindex = TextBuilder.IndexOf("CRY_SHELL_PACKET_START");
                                endindex = TextBuilder.IndexOf("CRY_SHELL_PACKET_END");
                                //外部消息
                                if (startindex != 0)
                                {
                                    // Text before the start marker goes to ExternReceived, and
                                    // endindex is shifted by the same amount so it still points at
                                    // the end marker; a missing end marker stays negative.
                                    if (startindex > 0)
                                    {
                                        string outside_text = TextBuilder.Substring(0, startindex);
                                        TextBuilder = TextBuilder.Remove(0, startindex > 0 ? startindex : TextBuilder.Length);//splitstart已经删除，补回
                                        this.ExternReceived?.Invoke(this, new ReceiveEventArgs() { ReceiveText = outside_text });
                                        endindex -= startindex;
                                        startindex = 0;
                                    }
                                    else
                                    {
                                        // A tail that may begin a start marker cut by the read
                                        // stays for the next chunk.
                                        int keep = Math.Min(TextBuilder.Length, "CRY_SHELL_PACKET_START".Length - 1);
                                        while (keep > 0 && !"CRY_SHELL_PACKET_START".StartsWith(TextBuilder.ToString(TextBuilder.Length - keep, keep), StringComparison.Ordinal)) keep--;
                                        // Example: buffer "abcCRY_SH" has no start marker; keep
                                        // shrinks to 6 because "CRY_SH" begins the marker, so
                                        // "abc" is raised and "CRY_SH" waits for the rest.
                                        string outside_text = TextBuilder.ToString(0, TextBuilder.Length - keep);
                                        TextBuilder.Remove(0, outside_text.Length);
                                        this.ExternReceived?.Invoke(this, new ReceiveEventArgs() { ReceiveText = outside_text });
                                    }
                                }

                                // A packet exists only when both markers are present and the end
                                // comes after the start; an end marker before the start is dropped
                                // together with the text in front of it.
                                if (startindex >= 0 && endindex >= 0)
                                {
                                    if (endindex > startindex)
                                    {
                                        // The packet text begins with the start marker itself, so
                                        // its first line reads like "CRY_SHELL_PACKET_START ls"
                                        // and the method is the second word.
                                        string single_packet = TextBuilder.Substring(startindex, endindex - startindex);
                                        TextBuilder = TextBuilder.Remove(0, endindex + "CRY_SHELL_PACKET_END".Length);//END包去除
                                        ProcessHeader p = new ProcessHeader();
                                        // Example: "…START ls\r\nState: EXECUTE_PROCESS\r\n\r\nhi"
                                        // gives method "ls", header State = "EXECUTE_PROCESS" and
                                        // body "hi". Any line that does not fit this layout makes
                                        // the rest of the packet the body.
                                        while (true)
                                        {
                                            int slt = single_packet.IndexOf("\r\n");
                                            // A packet with no CRLF left has the rest of its text
                                            // taken as the body.
                                            if (slt == -1)
                                            {
                                                p.RequestBody = single_packet;//无数据由body收集
                                                break;
                                            }
                                            else if (IsStreamEmpty(p.RequestMethod) && slt == 0)//首行
                                            {
                                                p.RequestBody = single_packet;
                                                break;
                                            }
                                            else if (IsStreamEmpty(p.RequestMethod))//方法
                                            {
                                                string[] method_line = single_packet.Substring(0, slt).Split(new char[] { ' ' });
                                                // A first line with no space leaves RequestMethod
                                                // empty; handle names are never empty, so this
                                                // packet reaches no handle.
                                                if (method_line.Length < 2)
                                                {
                                                    p.RequestBody = single_packet;
                                                    break;
                                                }
                                                single_packet = single_packet.Remove(0, slt + 2);//留下下一行
                                                p.RequestMethod = method_line[1];
                                                continue;
                                            }
                                            else//batch请求头信息
                                            {
                                                // The blank line ends the headers; the two CRLF
                                                // characters are removed and the rest is the body.
                                                if (slt == 0)//头结束
                                                {
                                                    single_packet = single_packet.Remove(0, 2);//去body头空行
                                                    p.RequestBody = single_packet;
                                                    break;
                                                }
                                                // This looks for ':' in all the remaining text, not
                                                // only in the current line.
                                                if (single_packet.IndexOf(":") < 0)//头中没有冒号方式解析
                                                {
                                                    p.RequestBody = single_packet;
                                                    break;
                                                }
                                                // Only "Key: value" lines with exactly one colon
                                                // count as headers; a value such as "12:30" yields
                                                // three parts, and the rest becomes the body.
                                                string[] request_line = single_packet.Substring(0, slt).Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                                                if (request_line.Length != 2)
                                                {
                                                    p.RequestBody = single_packet;
                                                    break;
                                                }
                                                single_packet = single_packet.Remove(0, slt + 2);//留下下一行
                                                // The leading space after the colon is trimmed from
                                                // the value; the key keeps its text as written.
                                                p.RequestHeader.Add(request_line[0], request_line[1].TrimStart(new char[] { }));
                                            }
                                        }
                                        //do event
                                        lock (ObjLocker)
                                        {
                                            // The packet is routed under ObjLocker. CallBack waits
                                            // for any user callback, so the lock is held while
                                            // that callback runs.
                                            if (ProcessHandles.ContainsKey(p.RequestMethod))
                                            {
                                                //异步防止处理瓶颈
                                                ProcessHandles[p.RequestMethod].Request.Add(p);
                                                ProcessHandles[p.RequestMethod].CallBack();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Drops everything up to and including an end marker that
                                        // has no start marker before it.
                                        TextBuilder = TextBuilder.Remove(0, endindex + "CRY_SHELL_PACKET_END".Length);//END包去除
                                    }
                                }
                            } while (
                                startindex >= 0
                                && endindex >= 0
                                && endindex > startindex
                                );
                            //解析状态
                            this.check_command();

                        }
                    } while (read_length > 0 && client.Connected);
                }
                // Cleanup for every way out of the loop: the writer is disposed and each pending
                // handle is ended before the waiter and event are signalled.
                IsConnect = false;
                this.w_strem.Dispose();
                //完成后清理未状态资源
                lock (ObjLocker)
                {
                    foreach (var v in this.ProcessHandles)
                    {
                        // Same "UNKNOW" completion packet as in Connect, so blocked callers and
                        // callbacks see the session end instead of waiting out their timeout.
                        ProcessHeader p = new ProcessHeader();
                        p.RequestHeader.Add("State", "UNKNOW");
                        v.Value.Request.Add(p);
                        v.Value.CallBack();
                    }
                }
                this.ProcessHandles.Clear();
                // DisconnectWaiter is set before DisConnected is raised, so Close and
                // WaitForDisrConnect can return while the event handlers are still running.
                this.DisconnectWaiter.Set();
                this.DisConnected?.Invoke(this, new EventArgs());

            }, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Runs after each chunk is read. It collects finished handles first and removes them
        /// afterwards, because removing entries while enumerating the Dictionary would throw.
        /// </summary>
        private void check_command()
        {
            List<string> deletelist = new List<string>();
            lock (ObjLocker)
            {
                foreach (var v in this.ProcessHandles)
                {
                    if (v.Value.isDeleting)
                    {
                        deletelist.Add(v.Key);
                    }
                }
                for (int i = 0; i < deletelist.Count; i++)
                {
                    ProcessHandles.Remove(deletelist[i]);
                }
            }
        }
        /// <summary>
        /// Returns true for null or "", like string.IsNullOrEmpty; the three tests check only those
        /// two cases.
        /// </summary>
        private bool IsStreamEmpty(string s)
        {
            if (s == null || s == String.Empty || s == "")
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Matches by substring, so "ls" removes "ls", "ls#1" and also "als". Removed handles get
        /// no final packet, so their waits run until their timeout.
        /// </summary>
        public void removeProcess(string process)
        {
            foreach (var v in ProcessHandles.Keys.ToList())
            {
                if (v.Contains(process))
                {
                    ProcessHandles.Remove(v);
                }
            }
        }
        /// <summary>
        /// Empties the table without ending its handles; their waits run until their timeout.
        /// </summary>
        public void clearProcess()
        {
            ProcessHandles.Clear();
        }
    }
}
