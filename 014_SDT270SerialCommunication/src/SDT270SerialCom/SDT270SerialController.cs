/*
 * Drives a device over a serial port through scripted console sessions: network and boot settings
 * at the boot-loader prompt, downloading and flashing images, interrupting the automatic boot,
 * setting a runtime address from the login shell, and waiting for the system to finish starting.
 * Each public entry point stores its parameters in fields, builds a new SerialAction for the
 * chosen port, hands it the status delegate and the two stop events, resets those events and
 * starts a worker thread. The worker opens the port, queues SerialCommand objects through the
 * Load...Commands methods, runs the queue with RunCommands, closes the port and reports Done or
 * Failed through the finished delegate. StopThread is the counterpart: it signals the stop event
 * and waits, pumping window messages, until the worker confirms or ends.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SDT270SerialCommunication.Logger;

namespace SDT270SerialCommunication.SDT270SerialCom
{
    /// <summary>
    /// Holds at most one running operation. Every entry point overwrites m_SyncThread and
    /// m_serialAction, and the worker reads those fields while it runs. So before starting another
    /// operation, wait for the finished callback or call StopThread.
    /// </summary>
    public class SDT270SerialController
    {
        private DelegateSetupProgressBar   m_DelegateSetupProgressBar;   // Using a delegate to update the UI for a progress bar
        private DelegateUpdateProgressBar  m_DelegateUpdateProgressBar;  // Using a delegate to update the UI for a progress bar
        private DelegateUpdateStatus       m_DelegateUpdateStatus;       // Using a delegate to update the UI for a status bar window
        private DelegateThreadFinished     m_DelegateThreadFinished;     // Using a delegate to subscribe to a event (the background thread is finished

        /// <summary>
        /// Manual-reset event that StopThread signals to ask the running operation to stop. It is
        /// handed to each new SerialAction, and every threaded entry point resets it before
        /// starting its thread.
        /// </summary>
        private ManualResetEvent m_EventStopThread;
        /// <summary>
        /// StopThread waits on this event. Nothing in this class sets it, so the only signal
        /// StopThread can receive comes from the SerialAction it is handed to, or from the thread
        /// ending.
        /// </summary>
        private ManualResetEvent m_EventThreadStopped;
        /// <summary>
        /// The most recently started worker. StopThread checks and waits only for this one.
        /// </summary>
        private Thread m_SyncThread;

        /// <summary>
        /// Written by each entry point before its thread starts, and read by the worker when it
        /// opens the port and reports the port name.
        /// </summary>
        private String m_serialPort;
        /// <summary>
        /// Created in the constructor so that AvailableSystemPorts works before any operation runs.
        /// Each entry point replaces it with an instance bound to the chosen port.
        /// </summary>
        private SerialAction m_serialAction;
        /// <summary>
        /// Substituted into the boot-loader server address setting by LoadEthernetSettingCommands.
        /// ProgramDevice overwrites the constructor's default.
        /// </summary>
        private String m_tftpServerIP;
        /// <summary>
        /// Used as the boot-loader device address by LoadEthernetSettingCommands and as the
        /// interface address by LoadEthernetIPConfigCommands.
        /// </summary>
        private String m_deviceIP;
        /// <summary>
        /// Assigned only by ProgramDevice and read only by LoadEthernetSettingCommands, which only
        /// the ProgramDevice worker reaches.
        /// </summary>
        private string m_gatewayIP;

        /// <summary>
        /// Codes passed as an int to the finished delegate. The workers in this class pass only
        /// Successfull or Exception.
        /// </summary>
        public enum ThreadResult
        {
            Successfull = 300,
            Exception = 301,
            Unknown = 302,
        }

        /// <summary>
        /// Points the four delegates at this class's own handlers, so status messages go to the log
        /// and the progress and finished callbacks do nothing until a caller replaces them through
        /// the properties. It then derives default addresses from the host.
        /// </summary>
        public SDT270SerialController()
        {
            m_DelegateSetupProgressBar   = new DelegateSetupProgressBar(SetupProgressBar);
            m_DelegateUpdateProgressBar  = new DelegateUpdateProgressBar(UpdateProgressBar);
            m_DelegateUpdateStatus       = new DelegateUpdateStatus(UpdateStatus);
            m_DelegateThreadFinished     = new DelegateThreadFinished(ThreadFinished);

            // Both events start unsignalled, so a StopThread before any operation finds no thread
            // and returns at once.
            m_EventStopThread = new ManualResetEvent(false);
            m_EventThreadStopped = new ManualResetEvent(false);

            // The port name here only matters for AvailableSystemPorts; every operation builds its
            // own SerialAction from its serial argument.
            m_serialAction = new SerialAction( "COM1" );

            // dynamic ip address selection.
            String strHostName = System.Net.Dns.GetHostName();
            Console.WriteLine("Host Name: " + strHostName);

            // Every address of the host is visited and each one overwrites both fields. The values
            // left at the end come from the last address in the list.
            IPHostEntry ipHosts = System.Net.Dns.GetHostByName(strHostName);
            int nIP = 0;
            foreach (IPAddress ip in ipHosts.AddressList)
            {
                Console.WriteLine("IP #" + ++nIP + ": " + ip.ToString());
                // This host-based value is replaced at once by the fixed value on the next line,
                // so the server default does not follow the host.
                m_tftpServerIP = ip.ToString();
                m_tftpServerIP = "192.168.1.1";
                

                // This uses the handler assigned a few lines above, because no caller can have
                // replaced it yet. These messages therefore go to the log only.
                m_DelegateUpdateStatus("Using tftp server IP address " + m_tftpServerIP);
                Byte[] deviceIP = ip.GetAddressBytes();
                deviceIP[3] = 250;
                m_deviceIP = String.Format("{0}.{1}.{2}.{3}",
                                            deviceIP[0], deviceIP[1], deviceIP[2], deviceIP[3]);
                m_DelegateUpdateStatus("Using device IP address " + m_deviceIP);
            }
        }

        /// <summary>
        /// Starts the full flashing run and returns immediately; the result arrives through the
        /// finished delegate. The parameters override the constructor defaults. They are stored in
        /// fields before the thread starts because the worker reads them while building its
        /// commands.
        /// </summary>
        public void ProgramDevice( string serial, 
                                   string IPAddress,
                                   string GatewayIP,
                                   string TftpServer)
        {
            m_serialPort = serial; 
            m_deviceIP = IPAddress;
            m_gatewayIP = GatewayIP;
            m_tftpServerIP = TftpServer;

            // A fresh SerialAction per run, bound to the requested port. The previous instance is
            // dropped along with any queued commands it held.
            m_serialAction = new SerialAction( m_serialPort );
            // Delegate.Combine keeps whatever status handler the new SerialAction already has and
            // appends this controller's handler, so both receive messages. If the existing one is
            // null, the result is just the controller's handler. The other entry points overwrite
            // it instead.
            m_serialAction.p_DelegateUpdateStatus = 
                (DelegateUpdateStatus) System.Delegate.Combine
                  (m_serialAction.p_DelegateUpdateStatus, m_DelegateUpdateStatus);
            m_serialAction.p_EventStopThread = m_EventStopThread;
            m_serialAction.p_EventThreadStopped = m_EventThreadStopped;
            // Both events are reset before the thread starts. Because they are manual-reset, a
            // stop request left signalled by an earlier StopThread would otherwise still be set
            // when the new run begins.
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset(); // needed for inquiring of the sync-thread has stopped
            // All threaded entry points share the thread name, so a debugger cannot tell them
            // apart by name.
            m_SyncThread = new Thread(new ThreadStart(ProgramDeviceThread));
            m_SyncThread.Name = "Synchronisation Thread";
            m_SyncThread.Start();
        }

        /// <summary>
        /// Starts HaltMonitorDeviceThread on the given port. The status handler is assigned rather
        /// than combined, unlike ProgramDevice.
        /// </summary>
        public void HaltMonitorOnDevice( string serial)
        {
            m_serialPort = serial;
            m_serialAction = new SerialAction( serial );
            m_serialAction.p_DelegateUpdateStatus = m_DelegateUpdateStatus;
            m_serialAction.p_EventStopThread = m_EventStopThread;
            m_serialAction.p_EventThreadStopped = m_EventThreadStopped;
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset(); // needed for inquiring of the sync-thread has stopped
            m_SyncThread = new Thread(new ThreadStart(HaltMonitorDeviceThread));
            m_SyncThread.Name = "Synchronisation Thread";
            m_SyncThread.Start();
        }

        /// <summary>
        /// Starts SetupIPAddressDeviceThread. This path talks to the running system's login shell
        /// rather than the boot-loader prompt, so the device has to be booted already.
        /// </summary>
        public void SetupIPAddressDevice( string serial,
                                          string IPAddress)
        {
            m_serialPort = serial;
            m_deviceIP = IPAddress;
            m_serialAction = new SerialAction(serial);
            m_serialAction.p_DelegateUpdateStatus = m_DelegateUpdateStatus;
            m_serialAction.p_EventStopThread = m_EventStopThread;
            m_serialAction.p_EventThreadStopped = m_EventThreadStopped;
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset(); // needed for inquiring of the sync-thread has stopped
            m_SyncThread = new Thread(new ThreadStart(SetupIPAddressDeviceThread));
            m_SyncThread.Name = "Synchronisation Thread";
            m_SyncThread.Start();
        }

        /// <summary>
        /// Threaded form of FollowDeviceStartup. It runs DeviceStartupThread, which, unlike
        /// DeviceStartup, reports through the finished delegate.
        /// </summary>
        public void FollowDeviceStartupThread( string serial)
        {
            this.m_serialPort = serial;
            m_serialAction = new SerialAction(serial);
            m_serialAction.p_DelegateUpdateStatus = m_DelegateUpdateStatus;
            m_serialAction.p_EventStopThread = m_EventStopThread;
            m_serialAction.p_EventThreadStopped = m_EventThreadStopped;
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset(); // needed for inquiring of the sync-thread has stopped
            m_SyncThread = new Thread(new ThreadStart(this.DeviceStartupThread));
            m_SyncThread.Name = "Synchronisation Thread";
            m_SyncThread.Start();
        }

        /// <summary>
        /// Runs DeviceStartup on the caller's thread and blocks until the login prompt arrives or
        /// the command fails. The stop events are neither reset nor handed to the SerialAction
        /// here, and the finished delegate is never called.
        /// </summary>
        public void FollowDeviceStartup( string serial )
        {
            m_serialPort = serial;
            m_serialAction = new SerialAction(serial);
            m_serialAction.p_DelegateUpdateStatus = m_DelegateUpdateStatus;
            // DeviceStartup catches its own exceptions, so this method returns normally on failure
            // as well. The status messages are the only sign of the outcome.
            DeviceStartup();
        }

        /// <summary>
        /// Asks the current worker to stop and blocks the caller until it confirms. Does nothing if
        /// no worker was started or it has already ended.
        /// </summary>
        public void StopThread()
        {
            if (m_SyncThread != null)
            {
                // Only a live thread is signalled, so calling this twice, or after the work has
                // finished, leaves the stop event untouched.
                if (m_SyncThread.IsAlive == true)
                {
                    // set the event to do the thread something to do!
                    m_EventStopThread.Set();

                    // we have to hurry there, if processgin begins, we have to wait too long to reset the stop thread event
                    while (m_SyncThread.IsAlive)
                    {
                        // we have to stop really fast to ensure the the event is not reset while the thread is running

                        WaitHandle[] waitHandles = new ManualResetEvent [1] { m_EventThreadStopped };

                        // Block current thread until all wait handles get signaled.
                        bool waitSuccessfull = WaitHandle.WaitAll(waitHandles, 100, true);

                        // Each wait lasts at most 100 ms. The loop leaves as soon as the stopped
                        // event is set. Otherwise it re-checks IsAlive, so a thread that ends
                        // without setting the event also ends the wait. Application.DoEvents
                        // between slices keeps the window processing messages meanwhile. A thread
                        // that neither ends nor signals keeps this loop running indefinitely.
                        if (waitSuccessfull == true)
                        {
                            break;
                        }
                        
                        // seems like this one is slowing
                        Application.DoEvents();
                    }
                }
            }
        }

        /// <summary>
        /// Runs six stages in a fixed order: network settings, boot settings, FPGA image, kernel,
        /// boot file system, root file system. The order matters. The downloads in stages 3 to 6
        /// use the server and device addresses set in stage 1, and the saveenv at the end of stage
        /// 2 writes the stage 1 settings to flash too. If a stage fails all its tries, the
        /// remaining stages are skipped, the port is closed and Failed is reported.
        /// </summary>
        public void ProgramDeviceThread()
        {
            DateTime start = DateTime.Now;
            TimeSpan timedone = new TimeSpan(0);
            TimeSpan timestep = new TimeSpan(0);

            // Total attempts per stage, including the first.
            int retrycounter = 3;

            try
            {
                m_DelegateUpdateStatus(String.Format("Opening serial port {0}.", m_serialPort));
                m_serialAction.OpenPort(m_serialPort);

                // 1. SDT270 U-Boot Console: Ethernet Settings
                // first some strings we are waiting for. If we do not get them, we might have bad luck with our cables
                // we re-adjust some parameters to work with each setup, with each ip-address
                // we have to place the information in the flash!
                for (int counter = 0; counter < retrycounter; ++counter)
                {
                    try
                    {
                        // Each try clears the queue and reloads the stage's commands before
                        // running them, so a retry sends the whole stage again from its first
                        // command.
                        m_serialAction.ClearCommands();
                        this.LoadEthernetSettingCommands();
                        RunCommands();

                        timedone = DateTime.Now - start; // How did we do?
                        // timedone is measured from the start of the whole run, not from the start
                        // of this stage, and timestep adds up these running totals. For example,
                        // stages ending at 1, 2 and 4 minutes leave timestep at 7 minutes.
                        timestep += timedone;

                        m_DelegateUpdateStatus(String.Format("Ethernet settings done.({0:0.0}min)", timedone.TotalMinutes));
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        // On the last try (counter 2) the exception goes to the outer handler.
                        // Earlier failures are reported and the loop tries again. The counter is
                        // zero-based, so the first retry message reads "Retry 0".
                        if (counter == (retrycounter - 1))
                        {
                            throw ex;
                        }
                        else
                        {
                            m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                            m_DelegateUpdateStatus(String.Format("Retry {0} ethernet settings", counter));
                        }
                    }
                }

                // 2. SDT270 U-Boot Console: Linux Startup Parameters
                for (int counter = 0; counter < retrycounter; ++counter)
                {
                    try
                    {
                        m_serialAction.ClearCommands();
                        this.LoadSystemBootCommands();
                        // Stage 2 writes the boot settings and ends with saveenv, so stage 1's
                        // values persist only if this stage succeeds.
                        RunCommands();

                        timedone = DateTime.Now - start; // How did we do?
                        timestep += timedone;

                        m_DelegateUpdateStatus(String.Format("System startup parameters done.({0:0.0}min)", timedone.TotalMinutes));
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        if (counter == (retrycounter - 1))
                        {
                            throw ex;
                        }
                        else
                        {
                            m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                            m_DelegateUpdateStatus(String.Format("Retry {0} System startup parameters", counter));
                        }
                    }
                }

                // 3. SDT270 U-Boot Console: Fpga Flash
                for (int counter = 0; counter < retrycounter; ++counter)
                {
                    try
                    {
                        m_serialAction.ClearCommands();
                        this.LoadFpgaBitStreamFlashCommands();
                        // Stage 3 writes the FPGA image. A failed try repeats the download as well
                        // as the erase and copy.
                        RunCommands();

                        timedone = DateTime.Now - start; // How did we do?
                        timestep += timedone;

                        m_DelegateUpdateStatus(String.Format("Fpga flash done.({0:0.0}min)", timedone.TotalMinutes));
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        if (counter == (retrycounter - 1))
                        {
                            throw ex;
                        }
                        else
                        {
                            m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                            m_DelegateUpdateStatus(String.Format("Retry {0} Fpga flash step", counter));
                        }
                    }
                }

                // 4. SDT270 U-Boot Console: Kernel Image Flash
                for (int counter = 0; counter < retrycounter; ++counter)
                {
                    try
                    {
                        m_serialAction.ClearCommands();
                        this.LoadKernelFlashCommands();
                        RunCommands();

                        timedone = DateTime.Now - start; // How did we do?
                        timestep += timedone;

                        m_DelegateUpdateStatus(String.Format("Kernel flash done.({0:0.0}min)", timedone.TotalMinutes));
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        if (counter == (retrycounter - 1))
                        {
                            throw ex;
                        }
                        else
                        {
                            m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                            m_DelegateUpdateStatus(String.Format("Retry {0} Kernel flash step", counter));
                        }
                    }
                }

                // 5. SDT270 U-Boot Console: Boot File System Flash
                for (int counter = 0; counter < retrycounter; ++counter)
                {
                    try
                    {
                        m_serialAction.ClearCommands();
                        this.LoadBootFileSystemFlashCommands();
                        RunCommands();

                        timedone = DateTime.Now - start; // How did we do?
                        timestep += timedone;

                        m_DelegateUpdateStatus(String.Format("Boot system flash done.({0:0.0}min)", timedone.TotalMinutes));
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        if (counter == (retrycounter - 1))
                        {
                            throw ex;
                        }
                        else
                        {
                            m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                            m_DelegateUpdateStatus(String.Format("Retry {0} Boot system step", counter));
                        }
                    }
                }

                // 6. SDT270 U-Boot Conosle: File System Flash
                for (int counter = 0; counter < retrycounter; ++counter)
                {
                    // Stage 6 has no ClearCommands or RunCommands of its own because
                    // LoadFileSystemFlashCommands clears, loads and runs its own batches, with
                    // retries inside. An exception escaping it makes this loop call it again from
                    // the download. A single erase range can therefore be attempted up to 3 × 3 =
                    // 9 times.
                    try
                    {
                        this.LoadFileSystemFlashCommands();

                        timedone = DateTime.Now - start; // How did we do?
                        timestep += timedone;

                        m_DelegateUpdateStatus(String.Format("File system flash done.({0:0.0}min)", timedone.TotalMinutes));
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        if (counter == (retrycounter - 1))
                        {
                            throw ex;
                        }
                        else
                        {
                            m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                            m_DelegateUpdateStatus(String.Format("Retry {0} File system flash step", counter));
                        }
                    }
                }

                Thread.Sleep(500);

                // Reports timestep, the sum of the stages' running totals described above, not the
                // wall-clock time of the run.
                m_DelegateUpdateStatus(String.Format("Device flash done.({0:0.0}min)", timestep.TotalMinutes));
                m_serialAction.ClosePort();
                m_DelegateThreadFinished("Done.", (int)ThreadResult.Successfull);
            }
            catch (System.Exception ex)
            {
                // The failure path closes the port as well, so the next operation is not left with
                // it still open.
                this.m_DelegateUpdateStatus("Exception: " + ex.Message);
                m_serialAction.ClosePort();
                m_DelegateThreadFinished("Failed.", (int)SDT270SerialController.ThreadResult.Exception);
            }
        }

        /// <summary>
        /// Sets a runtime address on the device's network interface through the login shell. It is
        /// a single pass with no retries, and it reports through the finished delegate.
        /// </summary>
        private void SetupIPAddressDeviceThread()
        {
            DateTime start = DateTime.Now;
            TimeSpan timedone = new TimeSpan(0);
            TimeSpan timestep = new TimeSpan(0);

            try
            {
                m_DelegateUpdateStatus(String.Format("Opening serial port {0}.", m_serialPort));
                m_serialAction.OpenPort(m_serialPort);

                m_serialAction.ClearCommands();
                // LoadEthernetIPConfigCommands reads m_deviceIP, which SetupIPAddressDevice stored
                // before starting this thread.
                LoadEthernetIPConfigCommands();
                RunCommands();

                timedone = DateTime.Now - start; // How did we do?
                timestep += timedone;
                m_serialAction.ClosePort();
                m_DelegateUpdateStatus(String.Format("Ethernet IP settings done.({0:0.0}min)", timedone.TotalMinutes));
                m_DelegateThreadFinished("Done.", (int) ThreadResult.Successfull);
            }
            catch (System.Exception ex)
            {
                this.m_DelegateUpdateStatus("Exception: " + ex.Message);
                m_serialAction.ClosePort();
                // The hint is sent as a separate status message after the exception text, so a log
                // shows two lines per failure.
                m_DelegateUpdateStatus( "(Check the ethernet connection!): " );

                m_DelegateThreadFinished("Failed.", (int)SDT270SerialController.ThreadResult.Exception);
            }
        }

        /// <summary>
        /// Synchronous body used by FollowDeviceStartup. It is the same sequence as
        /// DeviceStartupThread without the finished callback. Exceptions are turned into status
        /// messages and never propagate to the caller.
        /// </summary>
        public void DeviceStartup()
        {
            DateTime start = DateTime.Now;
            TimeSpan timedone = new TimeSpan(0);
            TimeSpan timestep = new TimeSpan(0);

            try
            {
                m_DelegateUpdateStatus(String.Format("Opening serial port {0}.", m_serialPort));
                // Opening the port is inside the try, so a busy or missing port ends up in the
                // same handler as a missing login prompt.
                m_serialAction.OpenPort(m_serialPort);

                m_serialAction.ClearCommands();
                this.LoadSystemStartupCommands();
                RunCommands();

                timedone = DateTime.Now - start; // How did we do?
                timestep += timedone;
                m_serialAction.ClosePort();
                m_DelegateUpdateStatus(String.Format("System started up.({0:0.0}min)", timestep.TotalMinutes));
            }
            catch (System.Exception ex)
            {
                this.m_DelegateUpdateStatus("Exception: " + ex.Message);
                m_serialAction.ClosePort();
                this.m_DelegateUpdateStatus( "(is the firmware already flashed?)" );
            }
        }

        /// <summary>
        /// Threaded copy of DeviceStartup. It adds Done or Failed through the finished delegate,
        /// which runs on this worker thread.
        /// </summary>
        public void DeviceStartupThread()
        {
            DateTime start = DateTime.Now;
            TimeSpan timedone = new TimeSpan(0);
            TimeSpan timestep = new TimeSpan(0);

            try
            {
                m_DelegateUpdateStatus(String.Format("Opening serial port {0}.", m_serialPort));
                m_serialAction.OpenPort(m_serialPort);

                m_serialAction.ClearCommands();
                this.LoadSystemStartupCommands();
                RunCommands();

                timedone = DateTime.Now - start; // How did we do?
                timestep += timedone;
                m_serialAction.ClosePort();
                m_DelegateUpdateStatus(String.Format("System started up.({0:0.0}min)", timestep.TotalMinutes));
                m_DelegateThreadFinished("Done.", (int)ThreadResult.Successfull);
            }
            catch (System.Exception ex)
            {
                this.m_DelegateUpdateStatus("Exception: " + ex.Message);
                m_serialAction.ClosePort();
                m_DelegateUpdateStatus("(is the firmware already flashed?)");

                m_DelegateThreadFinished("Failed.", (int)SDT270SerialController.ThreadResult.Exception);
            }
        }

        /// <summary>
        /// Queues a single command that succeeds only once the output shows the shell's login
        /// prompt, which appears after the system has finished booting. Its last numeric argument
        /// is far larger than any other command's in this class.
        /// </summary>
        public void LoadSystemStartupCommands()
        {
            Model.SerialCommand comm2 =
                  new Model.SerialCommand("(login)\n",
                                                        "login:",
                                                        "someErrorString", 1000, 400000);
            m_serialAction.AddCommand(comm2);
        }


        /// <summary>
        /// Logs in to the running system's shell, restarts eth0 with m_deviceIP and logs out again.
        /// Each command waits for the prompt of the next state, so the sequence fails at the first
        /// step whose prompt does not arrive. The address is applied with ifconfig, so it lasts
        /// only until the next reboot.
        /// </summary>
        public void LoadEthernetIPConfigCommands()
        {

            Model.SerialCommand comm;
            // A bare newline has to bring back the login prompt first. This confirms the device is
            // at a logged-out shell rather than at the boot-loader prompt.
            comm = new Model.SerialCommand("\n",
                                                                  "sdt270 login",
                                                                  "error", 100, 2000);
                comm.AddBadReplyString("unknown");
                m_serialAction.AddCommand(comm);

 
            comm = new Model.SerialCommand("root\n",
                                                                  "Password:",
                                                                  "error", 100, 2000);
                comm.AddBadReplyString("unknown");
                m_serialAction.AddCommand(comm);

            comm = new Model.SerialCommand("ROOT_PASSWORD\n",
                                                                  "#",
                                                                  "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            comm = new Model.SerialCommand("ifconfig eth0 down\n",
                                                                  "#",
                                                                  "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);


            // The bring-up waits for the driver's link-up message rather than the shell prompt, so
            // the step succeeds only when the interface reports a link.
            comm = new Model.SerialCommand("ifconfig eth0 " + m_deviceIP + " up\n",
                                                                  "eth0: link up,",
                                                                  "error", 100, 5000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            // safe boot up
            comm = new Model.SerialCommand("exit\n",
                                                                  "sdt270 login",
                                                                  "error", 1000, 4000);
            // Logging out returns the device to the login prompt this method starts from, so it
            // can run again without manual steps.
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);
        }

        /// <summary>
        /// Sets the boot-loader network values: hardware address, server, gateway, device address
        /// and netmask. They live in the boot-loader's working environment until saveenv in
        /// LoadSystemBootCommands writes them to flash. The tftp downloads of the later stages
        /// depend on them.
        /// </summary>
        public void LoadEthernetSettingCommands()
        {
            Model.SerialCommand comm;

            // console add return
            comm = new Model.SerialCommand(" \n",
                                                                    "sdt270 u-boot>",
                                                                    "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            comm = new Model.SerialCommand("setenv ethaddr '00:00:00:00:00:01'\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);


            // m_tftpServerIP, m_gatewayIP and m_deviceIP are placed between single quotes inside
            // the command text, taken as given from ProgramDevice's arguments.
            comm = new Model.SerialCommand("setenv serverip '" + m_tftpServerIP + "'\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            // gatewayip, otherwise connection problems
            comm = new Model.SerialCommand("setenv gatewayip '" + m_gatewayIP + "'\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            // ipaddress
            comm = new Model.SerialCommand("setenv ipaddr '" + m_deviceIP + "'\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 100, 2000);
            // Each setting waits only for the prompt and fails on "unknown", so a mistyped
            // variable name passes if the boot loader answers without that word.
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            // subnetmask, otherwise connection problems
            comm = new Model.SerialCommand("setenv netmask '255.255.255.0'\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);
        }

        /// <summary>
        /// Queues 50 identical commands that each send a blank line and wait for the boot-loader
        /// prompt. The boot loader stops its automatic boot when it receives input during the boot
        /// delay, which LoadSystemBootCommands sets to one second. The repeated lines keep input
        /// flowing across that window while the device powers up.
        /// </summary>
        public void LoadMonitorHaltCommands()
        {
            Model.SerialCommand comm;

            // The count is fixed; HaltMonitorDeviceThread sets p_loop on the SerialAction before
            // running this batch.
            for (int i = 0; i < 50; ++i)
            {
                comm = new Model.SerialCommand(" \n",
                                                                    "sdt270 u-boot>",
                                                                    "error", 300, 500);
                    comm.AddBadReplyString("unknown");
                    m_serialAction.AddCommand(comm);
            }
        }

        /// <summary>
        /// Same three-step pattern as the other image stages. First the image is downloaded into
        /// RAM at a0000000, then the target flash sectors are erased, then the RAM copy is written
        /// to flash. Flash is erased only after the download, so a failed transfer leaves the
        /// kernel already in flash untouched.
        /// </summary>
        public void LoadKernelFlashCommands()
        {
            Model.SerialCommand comm;

            // make sure we can continue
            comm = new Model.SerialCommand(" \n",
                                                                    "sdt270 u-boot>",
                                                                    "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);


            // download kernel image from computer to device
            comm = new Model.SerialCommand("tftp a0000000 jdoe/uImage.r819\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 5000, 15000);
            // Success also requires the transfer summary, not just the prompt that comes back
            // after any tftp attempt.
            comm.AddReplyString("Bytes transferred");
            m_serialAction.AddCommand(comm);

            // delete part of the flash
            comm = new Model.SerialCommand("erase 1:5-12\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 500, 30000);
            // Both the erase banner and "done" are required, so an erase that prints the banner
            // but stops early fails the command.
            comm.AddReplyString("Erase Flash Sectors");
            comm.AddReplyString("done");
            m_serialAction.AddCommand(comm);

            // copy flash
            comm = new Model.SerialCommand("cp.b a0000000 A0000 ${filesize}\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 15000, 25000);
            // The boot loader expands ${filesize} to the size of the last download, so the copy
            // length always matches the image just fetched. The destination offset and the erased
            // sector range belong together: changing one needs a matching change to the other.
            comm.AddReplyString("Copy to Flash...");
            comm.AddReplyString("done");
            m_serialAction.AddCommand(comm);
        }

        /// <summary>
        /// Writes the FPGA image with the same download, erase, copy sequence. The dynamicboot
        /// script set in LoadSystemBootCommands later loads it by name from the flash file system.
        /// </summary>
        public void LoadFpgaBitStreamFlashCommands()
        {
            Model.SerialCommand comm;

            // make sure we can continue
            comm = new Model.SerialCommand(" \n",
                                                                    "sdt270 u-boot>",
                                                                    "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            // download fpga.bit file
            comm = new Model.SerialCommand("tftp a0000000 jdoe/sdt270.bit.r366\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 5000, 25000);
            comm.AddReplyString("Bytes transferred");
            m_serialAction.AddCommand(comm);

            // remove the flash partition for the fpga image
            comm = new Model.SerialCommand("erase 1:3-4\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 500, 30000);
            // The sectors erased here are separate from those of the kernel and file system
            // stages, so each stage can be retried without touching the others' flash.
            comm.AddReplyString("Erase Flash Sectors");
            comm.AddReplyString("done");
            m_serialAction.AddCommand(comm);

            // copy flash
            comm = new Model.SerialCommand("cp.b a0000000 60000 ${filesize}\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 9000, 20000);
            comm.AddReplyString("Copy to Flash...");
            comm.AddReplyString("done");
            m_serialAction.AddCommand(comm);
        }

        /// <summary>
        /// Writes the boot file system image with the same sequence. Its copy command gets the
        /// largest numeric arguments of the three image stages.
        /// </summary>
        public void LoadBootFileSystemFlashCommands()
        {
            Model.SerialCommand comm;

            comm = new Model.SerialCommand(" \n",
                                                                    "sdt270 u-boot>",
                                                                    "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);


            comm = new Model.SerialCommand("tftp a0000000 jdoe/bootfs.arm_nofpu.jffs2.r819\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 5000, 15000);
            comm.AddReplyString("Bytes transferred");
            m_serialAction.AddCommand(comm);

            comm = new Model.SerialCommand("erase 1:13-36\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 500, 30000);
            comm.AddReplyString("Erase Flash Sectors");
            comm.AddReplyString("done");
            m_serialAction.AddCommand(comm);

            // copy flash
            comm = new Model.SerialCommand("cp.b a0000000 1A0000 ${filesize}\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 29000, 40000);
            comm.AddReplyString("Copy to Flash...");
            comm.AddReplyString("done");
            m_serialAction.AddCommand(comm);
        }

        /// <summary>
        /// Writes the root file system. Unlike the other image stages, it clears, loads and runs
        /// its own batches instead of leaving the queue for the caller, and it splits the long
        /// erase into separately retried pieces.
        /// </summary>
        public void LoadFileSystemFlashCommands()
        {
            Model.SerialCommand comm;

            // Attempts per sub-step, counted separately for each erase range and for the copy.
            const int TRYTIMES = 3;

            // make sure we can continue
            m_serialAction.ClearCommands();
            comm = new Model.SerialCommand(" \n",
                                                                    "sdt270 u-boot>",
                                                                    "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            // download root file system image
            comm = new Model.SerialCommand("tftp a0000000 jdoe/rootfs.arm_nofpu.jffs2.r824\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 5000, 40000);
            // Downloaded once. Every erase and copy retry below reuses the image still in RAM at
            // a0000000; only an exception escaping this method makes ProgramDeviceThread download
            // it again.
            comm.AddReplyString("Bytes transferred");
            m_serialAction.AddCommand(comm);

            // make sure we can continue
            comm = new Model.SerialCommand(" \n",
                                                                    "sdt270 u-boot>",
                                                                    "error", 500, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);
            // Runs the download batch immediately, outside any retry loop, so a failed download
            // leaves this method at once.
            RunCommands();

            // The erase is split into five consecutive ranges, 37-100, 101-200, 201-300, 301-400
            // and 401-511, each with its own command and retry loop. A failing range is repeated
            // on its own, without erasing the earlier ranges again.
            for (int counter = 0; counter < TRYTIMES; ++counter)
            {
                try
                {
                    // flash part 1 flash
                    this.m_serialAction.ClearCommands();
                    comm = new Model.SerialCommand("erase 1:37-100\n",
                                                                               "sdt270 u-boot>",
                                                                               "error", 500, 70000);

                    comm.AddBadReplyString("Unknown");
                    comm.AddReplyString("Erase Flash Sectors");
                    comm.AddReplyString("done");
                    m_serialAction.AddCommand(comm);
                    RunCommands();
                    break;
                }
                catch (System.Exception ex)
                {
                    // Unlike ProgramDeviceThread, earlier failures here report only the retry
                    // number. The exception text appears only on the final attempt, just before it
                    // is rethrown.
                    if (counter == TRYTIMES - 1)
                    {
                        this.m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                        throw ex;
                    }
                    else
                    {
                        this.m_DelegateUpdateStatus(String.Format("Retry {0} File system flash step", counter));
                    }
                }
            }

            // The second erase range. Each later loop runs only if every earlier range succeeded,
            // because a final failure throws out of the method.
            for (int counter = 0; counter < TRYTIMES; ++counter)
            {
                try
                {
                    this.m_serialAction.ClearCommands();
                    comm = new Model.SerialCommand("erase 1:101-200\n",
                                                                           "sdt270 u-boot>",
                                                                           "error", 500, 80000);

                    comm.AddBadReplyString("Unknown");
                    comm.AddReplyString("Erase Flash Sectors");
                    comm.AddReplyString("done");
                    m_serialAction.AddCommand(comm);
                    RunCommands();
                    break;
                }
                catch (System.Exception ex)
                {
                    if (counter == TRYTIMES - 1)
                    {
                        this.m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                        throw ex;
                    }
                    else
                    {
                        this.m_DelegateUpdateStatus(String.Format("Retry {0} File system flash step", counter));
                    }
                }
            }

            for (int counter = 0; counter < TRYTIMES; ++counter)
            {
                try
                {
                    m_serialAction.ClearCommands();
                    comm = new Model.SerialCommand("erase 1:201-300\n",
                                                                              "sdt270 u-boot>",
                                                                              "error", 500, 80000);

                    comm.AddBadReplyString("Unknown");
                    comm.AddReplyString("Erase Flash Sectors");
                    comm.AddReplyString("done");
                    m_serialAction.AddCommand(comm);
                    RunCommands();
                    break;
                }
                catch (System.Exception ex)
                {
                    if (counter == TRYTIMES - 1)
                    {
                        this.m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                        throw ex;
                    }
                    else
                    {
                        this.m_DelegateUpdateStatus(String.Format("Retry {0} File system flash step", counter));
                    }
                }
            }

            for (int counter = 0; counter < TRYTIMES; ++counter)
            {
                try
                {
                    m_serialAction.ClearCommands();
                    comm = new Model.SerialCommand("erase 1:301-400\n",
                                                                              "sdt270 u-boot>",
                                                                              "error", 500, 80000);

                    comm.AddBadReplyString("Unknown");
                    comm.AddReplyString("Erase Flash Sectors");
                    comm.AddReplyString("done");
                    m_serialAction.AddCommand(comm);
                    RunCommands();
                    break;
                }
                catch (System.Exception ex)
                {
                    if (counter == TRYTIMES - 1)
                    {
                        this.m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                        throw ex;
                    }
                    else
                    {
                        this.m_DelegateUpdateStatus(String.Format("Retry {0} File system flash step", counter));
                    }
                }
            }

            // The last range has the largest final numeric argument of the five erase commands.
            for (int counter = 0; counter < TRYTIMES; ++counter)
            {
                try
                {
                    m_serialAction.ClearCommands();
                    comm = new Model.SerialCommand("erase 1:401-511\n",
                                                                              "sdt270 u-boot>",
                                                                              "error", 500, 90000);

                    comm.AddBadReplyString("Unknown");
                    comm.AddReplyString("Erase Flash Sectors");
                    comm.AddReplyString("done");
                    m_serialAction.AddCommand(comm);
                    RunCommands();
                    break;
                }
                catch (System.Exception ex)
                {
                    if (counter == TRYTIMES - 1)
                    {
                        this.m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                        throw ex;
                    }
                    else
                    {
                        this.m_DelegateUpdateStatus(String.Format("Retry {0} File system flash step", counter));
                    }
                }
            }

            // The copy starts only after all five ranges have been erased, and it is retried like
            // them. Its two numeric arguments are equal, unlike every other command in this class.
            for (int counter = 0; counter < TRYTIMES; ++counter)
            {
                try
                {
                    m_serialAction.ClearCommands();
                    comm = new Model.SerialCommand("cp.b a0000000 4A0000 ${filesize}\n",
                                                                           "sdt270 u-boot>",
                                                                           "error", 110000, 110000);

                    comm.AddReplyString("Copy to Flash...");
                    comm.AddReplyString("done");
                    m_serialAction.AddCommand(comm);
                    RunCommands();

                    break; // gets us out of the for-loop.
                }
                catch (System.Exception ex)
                {
                    if (counter == TRYTIMES - 1)
                    {
                        this.m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                        throw ex;
                    }
                    else
                    {
                        this.m_DelegateUpdateStatus(String.Format("Retry {0} File system flash step", counter));
                    }
                }
            }
        }

        /// <summary>
        /// Queues the boot settings and saves them. Besides the variables set here, saveenv also
        /// writes the network values from LoadEthernetSettingCommands, which is why
        /// ProgramDeviceThread runs this as stage 2 right after them.
        /// </summary>
        public void LoadSystemBootCommands()
        {
            Model.SerialCommand comm;

            // make sure we can continue
            comm = new Model.SerialCommand(" \n",
                                                           "sdt270 u-boot>",
                                                           "error", 100, 2000);
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            // load the kernel from the flash, privide a root file system from the flash
            comm = new Model.SerialCommand("setenv bootargs 'mem=26M root=/dev/mtdblock4 rootfstype=jffs2 console=ttyS0,115200'\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 100, 2000);
            // The console setting in these kernel arguments names the serial line the device is
            // driven through, so later shell sessions on the same port see the kernel's and
            // shell's output.
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            // wait one second for device to stop
            comm = new Model.SerialCommand("setenv bootdelay 1\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 100, 2000);
            // A one-second delay is the window LoadMonitorHaltCommands relies on to stop the
            // automatic boot.
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            // init the fpga
	         comm = new Model.SerialCommand("setenv dynamicboot 'chpart 3; fsload a0000000 sdt270.bit; fpga loadb 0 a0000000 33df9; mw.l 0x80000EC 0xff00ff01;fsload a0000000 uImage; bootm a0000000'\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 100, 2000);
            // The boot sequence is stored as a script in its own variable and is only run at boot
            // through bootcmd. Setting it does not execute it.
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

	         // combine the commands to one
            comm = new Model.SerialCommand("setenv bootcmd 'run dynamicboot'\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 100, 2000);
            // bootcmd refers to dynamicboot by name, so the script can be changed later without
            // touching bootcmd.
            comm.AddBadReplyString("unknown");
            m_serialAction.AddCommand(comm);

            // save the environment to the flash
            comm = new Model.SerialCommand("saveenv\n",
                                                                   "sdt270 u-boot>",
                                                                   "error", 1000, 3000);
            // saveenv has to come last so that every setenv of this batch and of the earlier
            // network stage is included. Success requires the "done" line, not just the prompt.
            comm.AddReplyString("done");
            m_serialAction.AddCommand(comm);
        }


        /// <summary>
        /// Runs whatever is queued on the current m_serialAction. Every worker path goes through
        /// here, and exceptions from Run reach the caller's retry loop or catch block.
        /// </summary>
        public void RunCommands()
        {
            m_serialAction.Run();
        }

        /// <summary>
        /// Sends the halt batch while the device is started, leaving it at the boot-loader prompt.
        /// It reports through the finished delegate.
        /// </summary>
        public void HaltMonitorDeviceThread()
        {
            DateTime start = DateTime.Now;
            TimeSpan timedone = new TimeSpan(0);
            TimeSpan timestep = new TimeSpan(0);

            try
            {
                m_DelegateUpdateStatus(String.Format("Opening serial port {0}.", m_serialPort));
                m_serialAction.OpenPort(m_serialPort);

                m_serialAction.ClearCommands();
                this.LoadMonitorHaltCommands();
                // p_loop is set only for this batch. The finally block clears it again after
                // success or failure, so the flag does not stay set on this SerialAction.
                m_serialAction.p_loop = true;
                RunCommands();

                timedone = DateTime.Now - start; // How did we do?
                timestep += timedone;
                m_serialAction.ClosePort();
                m_DelegateUpdateStatus(String.Format("Monitor halt done.({0:0.0}min)", timestep.TotalMinutes));

                m_DelegateThreadFinished("Done.", (int)ThreadResult.Successfull);
            }
            catch (System.Exception ex)
            {
                m_DelegateUpdateStatus("Exception: " + ex.Message);
                m_serialAction.ClosePort();
                m_DelegateThreadFinished("Failed.", (int)SDT270SerialController.ThreadResult.Exception);
            }
            finally
            {
                m_serialAction.p_loop = false;
            }
        }

        /// <summary>
        /// Read from whichever SerialAction is current. The constructor's instance makes this
        /// usable before any operation has run.
        /// </summary>
        public StringCollection AvailableSystemPorts
        {
            get
            {
                return this.m_serialAction.AvailableSystemPorts;
            }
        }

        /// <summary>
        /// Nothing in this class calls the progress delegates, so a handler set here is only stored
        /// and returned.
        /// </summary>
        public DelegateSetupProgressBar  p_DelegateSetupProgressBar
        {
            get
            {
                return m_DelegateSetupProgressBar;
            }
            set
            {
                m_DelegateSetupProgressBar = value;
            }
        }

        public DelegateUpdateProgressBar p_DelegateUpdateProgressBar
        {
            get
            {
                return m_DelegateUpdateProgressBar;
            }
            set
            {
                m_DelegateUpdateProgressBar = value;
            }
        }

        /// <summary>
        /// A handler set here is copied into the SerialAction by the next entry point. An operation
        /// already running keeps sending the SerialAction's messages to the old handler, while the
        /// controller's own messages use the new one, because the worker reads this field on each
        /// call.
        /// </summary>
        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            get
            {
                return m_DelegateUpdateStatus;
            }
            set
            {
                m_DelegateUpdateStatus = value;
            }
        }

        /// <summary>
        /// The handler is called on the worker thread, not the UI thread. A Windows Forms handler
        /// has to marshal to the UI thread before touching controls.
        /// </summary>
        public DelegateThreadFinished p_DelegateThreadFinished
        {
            get
            {
                return m_DelegateThreadFinished;
            }
            set
            {
                m_DelegateThreadFinished = value;
            }
        }

        /// <summary>
        /// Entry points copy the current event into the SerialAction. Replacing an event while an
        /// operation runs leaves the SerialAction with the old one, while StopThread uses the new
        /// one.
        /// </summary>
        public ManualResetEvent p_EventStopThread
        {
            get
            {
                return this.m_EventStopThread;
            }
            set
            {
                this.m_EventStopThread = value;
            }
        }

        public ManualResetEvent p_EventThreadStopped
        {
            get
            {
                return this.m_EventThreadStopped;
            }
            set
            {
                this.m_EventThreadStopped = value;
            }
        }

        /// <summary>
        /// Default finished handler; it does nothing until a caller assigns its own through
        /// p_DelegateThreadFinished.
        /// </summary>
        public void ThreadFinished(string msg, int code)
        {
        }

        /// <summary>
        /// Default status handler. It writes each message to the log at Verbose level, on whichever
        /// thread reported it, worker threads included.
        /// </summary>
        public void UpdateStatus(String msg)
        {
            Log.Instance.LogMsg(msg, Log.Level.Verbose);
        }

        /// <summary>
        /// Default progress handler; it does nothing.
        /// </summary>
        public void UpdateProgressBar(int value)
        {
        }

        /// <summary>
        /// Default progress setup handler; it does nothing.
        /// </summary>
        public void SetupProgressBar(int min, int max, int value)
        {
        }
    }

}
