/*
 * Starts, stops and checks two programs on a remote host over SSH, using pidof's exit status to
 * tell whether a process runs. Each operation opens its own SshShell, which takes typed command
 * lines, and SshExec, which runs a command and returns its exit code, and closes them in finally.
 * The one exception is StartSensorReadout, which borrows the caller's shell. The static flags
 * GARRALIA270appStopped and SensorReadoutRunning are shared by every instance and gate the start
 * and stop methods, so a call only acts when the cached flag says it is needed. Failures are
 * rethrown as plain exceptions carrying only the message.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using SharedClasses.Helpers;
using SharedFormsClasses.CalibratioForms;
using SharedFormsClasses.Devices;
using FSM.DotNetSSH;

namespace SensorReadout
{
    public class GARRALIA270Comm
    {
        private string FHost;
        private string FUserName = "root";
        private String FPwd = "<password>";

        /// <summary>
        /// Starts false, so StartGARRALIA270app does nothing until a stop or a server start that
        /// finds no process sets this true.
        /// </summary>
        public static bool GARRALIA270appStopped;
        public static bool SensorReadoutRunning;

        public GARRALIA270Comm(string host)
        {
            FHost = host;
        }

        /// <summary>
        /// Wraps the value in single quotes and turns each embedded quote into '\'' so the remote
        /// shell sees one literal word; for example ab'c becomes 'ab'\''c' and null becomes ''.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Launches the app in the background only when the flag says it is stopped; if the shell
        /// fails to connect, the flag is unchanged and the result is false.
        /// </summary>
        public bool StartGARRALIA270app()
        {
            if(GARRALIA270appStopped)
            {
                SshShell shell = new SshShell(FHost, FUserName, FPwd);
                shell.Connect();
                if(shell.ShellConnected)
                {
                    try
                    {
                        GARRALIA270appStopped = !StartProcess(shell, "garralia270app", string.Empty, true);
                    }
                    finally    
                    {    
                        if (shell != null)    
                        {    
                            shell.Close();    
                            shell = null;    
                        }    
                    }    
                }
            }
            return !GARRALIA270appStopped;
        }

        public bool StartGARRALIA270appAsServer()
        {
            SshShell shell = new SshShell(FHost, FUserName, FPwd);
            try
            {
                shell.Connect();
                if (shell.ShellConnected)
                {
                    // The result of the start script is not used; the outcome is judged only by
                    // pidof on garralia270app after the wait.
                    StartProcess(shell, "garralia270start", "-server", false);
                    // The start script runs in the foreground, and the app is only checked after
                    // this fixed 3 s pause.
                    Thread.Sleep(3000);
                    GARRALIA270appStopped = !ProcessRunning("garralia270app");
                }
            }
            finally
            {
                if (shell != null)
                {
                    shell.Close();
                    shell = null;
                }
            }
            return !GARRALIA270appStopped;
        }

        public bool StopGARRALIA270app()
        {
            if (!GARRALIA270appStopped)
            {
                // The flag follows KillProcess, so if the process survives the kill the flag stays
                // false and the method reports false.
                GARRALIA270appStopped = KillProcess("garralia270app");
            }
            return GARRALIA270appStopped;
        }

        /// <summary>
        /// The caller supplies and keeps ownership of the connected shell; this method does not
        /// close it.
        /// </summary>
        public bool StartSensorReadout(SshShell shell)
        {
            if(!SensorReadoutRunning)
                SensorReadoutRunning = StartProcess(shell, "sensorReadout", string.Empty, true);
            return SensorReadoutRunning;
        }

        public bool StopSensorReadout()
        {
            if (SensorReadoutRunning)
                SensorReadoutRunning = !KillProcess("sensorReadout");
            return !SensorReadoutRunning;
        }

        /// <summary>
        /// Returns true only when pidof exits with 1, which means no matching process, either
        /// before or after the kill; any other outcome returns false.
        /// </summary>
        public bool KillProcess(string processName)
        {
            SshShell shell = null;
            SshExec sshexec = null;
            bool finalValue = false;
            string stdOut = string.Empty, stdErr = string.Empty;
            try
            {
                string sHeadCmd = string.Empty;
                shell = new SshShell(FHost, FUserName, FPwd);
                shell.Connect();

                if (shell.ShellConnected)
                {
                    Thread.Sleep(100);
                    sshexec = new SshExec(FHost, FUserName, FPwd);
                    sshexec.Connect();
                    stdOut = string.Empty;
                    stdErr = string.Empty;
                    sHeadCmd = "pidof " + QuoteArgument(processName);
                    int exitCode = sshexec.RunCommand(sHeadCmd, ref stdOut, ref stdErr);
                    stdOut = stdOut.Replace("\n", string.Empty);
                    if (exitCode == 1)
                    {
                        finalValue = true;
                        return finalValue;
                    }

                    // After the newlines are stripped, stdOut holds space-separated PIDs. For
                    // "1234 987", a numeric sort picks 987, so only the lowest PID gets a signal.
                    string[] procVect = stdOut.Split(' ');
                    if (procVect.Length > 0)
                    {
                        string orderedProcVect = procVect.OrderBy(str => int.Parse(str)).First();

                        // garralia270app gets signal 3 (SIGQUIT); every other process gets signal
                        // 2 (SIGINT).
                        if (processName == "garralia270app")
                        {
                            shell.WriteLine("kill -3 " + orderedProcVect);
                            shell.WriteLine("\n");
                        }
                        else
                        {
                            shell.WriteLine("kill -2 " + orderedProcVect);
                            shell.WriteLine("\n");
                        }
                        Thread.Sleep(100);
                        stdOut = string.Empty;
                        stdErr = string.Empty;
                        // The second pidof exits 0 if the signalled process is still alive or
                        // other PIDs remain, so the result stays false.
                        exitCode = sshexec.RunCommand(sHeadCmd, ref stdOut, ref stdErr);
                        stdOut = stdOut.Replace("\n", string.Empty);

                        if (exitCode == 1)
                        {
                            finalValue = true;
                            return finalValue;
                        }
                    }
                }
                return finalValue;
            }
            catch (Exception exp)
            {
                // Callers only see the message text; the original exception type is not kept.
                throw new Exception(exp.Message);
            }
            finally
            {
                if (sshexec != null)
                {
                    sshexec.Close();
                    sshexec = null;
                }
                if (shell != null)
                {
                    shell.Close();
                    shell = null;
                }

            }
        }

        /// <summary>
        /// Checks with pidof through its own SshExec and launches by typing into AShell, which it
        /// does not close. It returns true if the process was already running or appears within 100
        /// ms of the launch.
        /// </summary>
        private bool StartProcess(SshShell AShell, string processName, string processCmd, bool runInBackground)
        {
            SshExec sshexec = null;
            bool finalValue = false;
            string stdOut = string.Empty, stdErr = string.Empty;
            string background = string.Empty;

            try
            {
                if(runInBackground)
                {
                    background = " &";
                }

                string sHeadCmd = string.Empty;
                Thread.Sleep(100);
                sshexec = new SshExec(FHost, FUserName, FPwd);
                sshexec.Connect();
                stdOut = string.Empty;
                stdErr = string.Empty;
                // Sends SIGHUP to the parent of every process whose ps state contains z or Z. The
                // 200 ms pause before the pidof check gives this time to take effect.
                sHeadCmd = "kill -HUP $(ps -A -ostat,ppid | grep -e '[zZ]'| awk '{ print $2 }')";
                sshexec.RunCommand(sHeadCmd, ref stdOut, ref stdErr);
                Thread.Sleep(200);
                sHeadCmd = "pidof " + processName;
                int exitCode = sshexec.RunCommand(sHeadCmd, ref stdOut, ref stdErr);
                stdOut = stdOut.Replace("\n", string.Empty);
                // Exit code 0 means the process already runs, so nothing is launched.
                if (exitCode == 0)
                {
                    finalValue = true;
                    return finalValue;
                }
                else
                {
                    // Builds, for example, "sensorReadout  &" for a background start with no
                    // arguments, or "garralia270start -server" for a foreground one.
                    AShell.WriteLine(processName + " " + processCmd + background);
                    AShell.WriteLine("\n");
                    Thread.Sleep(100);
                    stdOut = string.Empty;
                    stdErr = string.Empty;
                    // Reruns the same pidof command after only 100 ms, so a program that starts
                    // slowly is reported as not started.
                    exitCode = sshexec.RunCommand(sHeadCmd, ref stdOut, ref stdErr);
                    stdOut = stdOut.Replace("\n", string.Empty);
                    if (exitCode == 0)
                    {
                        finalValue = true;
                        return finalValue;
                    }
                }
                return finalValue;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
            finally
            {
                if (sshexec != null)
                {
                    sshexec.Close();
                    sshexec = null;
                }
            }
        }


        public bool ProcessRunning(string processName)
        {
            SshShell shell = null;
            SshExec sshexec = null;
            string stdOut = string.Empty, stdErr = string.Empty;

            try
            {
                string sHeadCmd = string.Empty;
                shell = new SshShell(FHost, FUserName, FPwd);
                shell.Connect();
                Thread.Sleep(100);

                sshexec = new SshExec(FHost, FUserName, FPwd);
                sshexec.Connect();
                stdOut = string.Empty;
                stdErr = string.Empty;
                sHeadCmd = "pidof " + QuoteArgument(processName);
                int exitCode = sshexec.RunCommand(sHeadCmd, ref stdOut, ref stdErr);
                stdOut = stdOut.Replace("\n", string.Empty);
                // Any exit code other than 0 from pidof, including errors, counts as not running.
                return (exitCode == 0) ? true : false;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
            finally
            {
                if (sshexec != null)
                {
                    sshexec.Close();
                    sshexec = null;
                }
                if (shell != null)
                {
                    shell.Close();
                    shell = null;
                }
            }
        }

    }
}
