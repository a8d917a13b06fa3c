/*
 * Every test wires the same chain: socat links two pseudo-terminals, an Sdt270Device answers on
 * one end from a shared TFTP folder, and an SDT270SerialController runs a job on the other end.
 * The job's status and finished delegates feed a locked list and an event. WaitFor and
 * WaitFinished block on these, so a test starts a job, acts on the device or calls StopThread,
 * then waits for the finished code. Two tests drive a SerialAction directly, and one calls a Form1
 * click handler through reflection. The eleven benches use eleven different port numbers, so their
 * pairs never share a link.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Sdt270Console;
using SDT270SerialCommunication.SDT270SerialCom;
using SDT270SerialCommunication.SDT270SerialCom.Model;
using Xunit;

namespace SDT270SerialCommunication.Tests
{
    /// <summary>
    /// The controller's jobs as Form1 starts them, each on its own serial kit port (/dev/ttyUSB140..150)
    /// with the console stand-in at the other end.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Built once by the static initializer before the type is first used, and shared by every
        /// Bench; tests that need another folder set Device.TftpRoot instead.
        /// </summary>
        private static readonly string TftpRoot = MakeTftpRoot();

        private static string MakeTftpRoot()
        {
            // The folder sits under the test binaries; CreateDirectory makes the root and its
            // subfolder and does nothing if they already exist.
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "tftpboot");
            Directory.CreateDirectory(Path.Combine(root, "jdoe"));
            // File.Create truncates a file left by an earlier run, and SetLength gives it the
            // listed byte count; the file names are what ProgramDevice later expects at the flash
            // addresses.
            foreach (var file in new[] { Tuple.Create("sdt270.bit.r366", 200000), Tuple.Create("uImage.r819", 900000),
                Tuple.Create("bootfs.arm_nofpu.jffs2.r819", 2000000), Tuple.Create("rootfs.arm_nofpu.jffs2.r824", 12000000) })
                using (FileStream stream = File.Create(Path.Combine(root, "jdoe", file.Item1)))
                    stream.SetLength(file.Item2);
            return root;
        }

        /// <summary>
        /// A socat null-modem pair, the console stand-in on its device end and a controller whose
        /// delegates are watched as Form1's.
        /// </summary>
        private sealed class Bench : IDisposable
        {
            /// <summary>
            /// The controller's end of the pair, /dev/ttyUSB plus the bench number; the device
            /// opens the /tmp/vport end.
            /// </summary>
            public readonly string Port;
            public readonly Sdt270Device Device;
            public readonly SDT270SerialController Controller = new SDT270SerialController();
            /// <summary>
            /// Written from the job's thread through the status delegate, so every read and write
            /// locks the list.
            /// </summary>
            public readonly List<string> Status = new List<string>();
            /// <summary>
            /// FinishedMsg and FinishedCode are set before m_finished is signalled, so read them
            /// only after WaitFinished has returned.
            /// </summary>
            public string FinishedMsg;
            public int FinishedCode;
            private readonly ManualResetEvent m_finished = new ManualResetEvent(false);
            private readonly Process m_socat;

            public Bench(int n)
            {
                Port = "/dev/ttyUSB" + n;
                // Two raw pty endpoints with echo off, so bytes pass unchanged in both directions;
                // link= creates the two symlinks that the rest of the bench opens and later
                // deletes.
                m_socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=/tmp/vport" + n) { UseShellExecute = false });
                // Polls for up to 50 × 100 ms = 5 s until both symlinks exist; if they never
                // appear the loop just ends and the device open below is what fails.
                for (int i = 0; i < 50 && !(File.Exists(Port) && File.Exists("/tmp/vport" + n)); i++)
                    Thread.Sleep(100);
                Device = new Sdt270Device("/tmp/vport" + n, TftpRoot);
                // The same lambda shape is installed again by ShortenCharGaps, which replaces this
                // one.
                Controller.p_DelegateUpdateStatus = msg => { lock (Status) Status.Add(msg); };
                Controller.p_DelegateThreadFinished = (msg, code) => { FinishedMsg = msg; FinishedCode = code; m_finished.Set(); };
            }

            public bool Has(string text)
            {
                // Substring match on any message so far, for example "No correct reply" inside a
                // longer retry line.
                lock (Status) return Status.Any(s => s.Contains(text));
            }

            public void WaitFor(Func<bool> condition, int seconds)
            {
                // Checks every 50 ms, seconds × 20 times, so 5 s gives 100 checks; the final
                // assert re-evaluates the condition once more.
                for (int i = 0; i < seconds * 20 && !condition(); i++)
                    Thread.Sleep(50);
                Assert.True(condition());
            }

            public void WaitFinished(int seconds, int code)
            {
                // WaitOne takes milliseconds; on a timeout the message carries the last status so
                // the stuck step can be seen.
                Assert.True(m_finished.WaitOne(seconds * 1000), "job did not finish; last status: " + Status.LastOrDefault());
                Assert.Equal(code, FinishedCode);
            }

            /// <summary>
            /// The flash steps wait for seconds of silence after the device's answer (up to 110 s for
            /// the root fs copy); the stand-in answers at once, so the tests shorten those gaps of the
            /// queued commands as each one starts.
            /// </summary>
            public void ShortenCharGaps()
            {
                // On every status message this reaches into the controller's private
                // m_serialAction and its m_commandList and caps each command's
                // p_MaxTimeBetweenChars at 300 ms, so 110000 becomes 300 while 100 stays 100.
                // Commands queued after the call are capped when the next status arrives. Renaming
                // either private field breaks this reflection at run time.
                Controller.p_DelegateUpdateStatus = msg =>
                {
                    lock (Status) Status.Add(msg);
                    object action = typeof(SDT270SerialController).GetField("m_serialAction", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Controller);
                    var commands = (List<SerialCommand>)typeof(SerialAction).GetField("m_commandList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(action);
                    foreach (SerialCommand command in commands)
                        command.p_MaxTimeBetweenChars = Math.Min(command.p_MaxTimeBetweenChars, 300);
                };
            }

            public void Dispose()
            {
                // The device releases its end first, then socat is killed and given up to 2 s to
                // exit, and any symlinks it left behind are removed by name.
                Device.Dispose();
                m_socat.Kill();
                m_socat.WaitForExit(2000);
                File.Delete(Port);
                // Derives /tmp/vportN from /dev/ttyUSBN, the same naming the constructor used.
                File.Delete(Port.Replace("/dev/ttyUSB", "/tmp/vport"));
            }
        }

        [Fact]
        public void HaltBootup_CatchesTheUBootPromptWhenTheDeviceIsSwitchedOn()
        {
            using (Bench bench = new Bench(141))
            {
                // The device was never power cycled, so the job keeps retrying against silence
                // until PowerCycle lets it catch the prompt.
                bench.Controller.HaltMonitorOnDevice(bench.Port);
                bench.WaitFor(() => bench.Has("No correct reply"), 5);   // nothing answers while the device is off
                bench.Device.PowerCycle();
                // The finished code is an int, so the enum is cast for the comparison.
                bench.WaitFinished(20, (int)SDT270SerialController.ThreadResult.Successfull);
                Assert.Equal("Done.", bench.FinishedMsg);
                Assert.True(bench.Has("Monitor halt done"));
                Assert.Equal(Sdt270Device.DeviceState.UBoot, bench.Device.State);
            }
        }

        [Fact]
        public void ProgramDevice_FlashesTheImagesAndSavesTheBootEnvironment()
        {
            using (Bench bench = new Bench(142))
            {
                bench.Device.PowerCycle();
                // Installed before the job starts, so the first status message already caps the
                // queued commands.
                bench.ShortenCharGaps();
                bench.Controller.ProgramDevice(bench.Port, "192.168.1.50", "192.168.1.1", "192.168.1.1");
                bench.WaitFinished(90, (int)SDT270SerialController.ThreadResult.Successfull);
                Assert.True(bench.Has("Device flash done"));
                // FlashImageAt returns the TFTP-relative path that was written at that flash
                // address, one file per address.
                Assert.Equal("jdoe/sdt270.bit.r366", bench.Device.FlashImageAt(0x60000));
                Assert.Equal("jdoe/uImage.r819", bench.Device.FlashImageAt(0xA0000));
                Assert.Equal("jdoe/bootfs.arm_nofpu.jffs2.r819", bench.Device.FlashImageAt(0x1A0000));
                Assert.Equal("jdoe/rootfs.arm_nofpu.jffs2.r824", bench.Device.FlashImageAt(0x4A0000));
                Assert.Equal("192.168.1.50", bench.Device.SavedEnv["ipaddr"]);
                Assert.Equal("192.168.1.1", bench.Device.SavedEnv["serverip"]);
                Assert.Equal("run dynamicboot", bench.Device.SavedEnv["bootcmd"]);

                // The saved environment and the flashed images boot the device into Linux.
                bench.Device.PowerCycle();
                bench.WaitFor(() => bench.Device.State == Sdt270Device.DeviceState.Login, 5);
            }
        }

        [Fact]
        public void StopThread_EndsTheRunningFlashAsFailed()
        {
            using (Bench bench = new Bench(143))
            {
                bench.Device.PowerCycle();
                bench.Controller.ProgramDevice(bench.Port, "192.168.1.50", "192.168.1.1", "192.168.1.1");
                // Waits until the job has reached the environment step, so it is stopped partway
                // through; the absent bootcmd below shows that saveenv was never reached.
                bench.WaitFor(() => bench.Has("setenv ethaddr"), 5);
                bench.Controller.StopThread();
                bench.WaitFinished(10, (int)SDT270SerialController.ThreadResult.Exception);
                Assert.Equal("Failed.", bench.FinishedMsg);
                Assert.True(bench.Has("Exception: User cancelled."));
                Assert.False(bench.Device.SavedEnv.ContainsKey("bootcmd"));
            }
        }

        [Fact]
        public void StopThread_EndsTheHaltBootupAsFailed()
        {
            using (Bench bench = new Bench(140))
            {
                bench.Controller.HaltMonitorOnDevice(bench.Port);
                bench.WaitFor(() => bench.Has("No correct reply"), 5);   // nothing answers while the device is off
                bench.Controller.StopThread();
                bench.WaitFinished(20, (int)SDT270SerialController.ThreadResult.Exception);
                Assert.Equal("Failed.", bench.FinishedMsg);
                Assert.True(bench.Has("Exception: User cancelled."));
                Assert.False(bench.Has("Monitor halt done"));
            }
        }

        [Fact]
        public void FollowDeviceStartupThread_WaitsForTheLinuxLogin()
        {
            using (Bench bench = new Bench(144))
            {
                // Prepares the device as already flashed with that address, so a power cycle boots
                // it to the Linux login.
                bench.Device.Flashed("192.168.1.50");
                bench.Controller.FollowDeviceStartupThread(bench.Port);
                bench.WaitFor(() => bench.Has("Executing command: (login)"), 5);
                Thread.Sleep(300);   // "(login)" reaches the device while it is still off
                bench.Device.PowerCycle();
                bench.WaitFinished(20, (int)SDT270SerialController.ThreadResult.Successfull);
                Assert.True(bench.Has("System started up."));
                Assert.Equal(Sdt270Device.DeviceState.Login, bench.Device.State);
            }
        }

        [Fact]
        public void SetupIPAddressDevice_LogsInAndChangesTheAddressOfEth0()
        {
            using (Bench bench = new Bench(145))
            {
                bench.Device.Flashed("192.168.1.50");
                bench.Device.PowerCycle();
                // The flashed address becomes eth0's address on boot, checked before the job
                // changes it.
                bench.WaitFor(() => bench.Device.State == Sdt270Device.DeviceState.Login, 10);
                Assert.Equal("192.168.1.50", bench.Device.Eth0Address);
                bench.Controller.SetupIPAddressDevice(bench.Port, "192.168.3.150");
                bench.WaitFinished(20, (int)SDT270SerialController.ThreadResult.Successfull);
                Assert.True(bench.Has("Ethernet IP settings done."));
                Assert.Equal("192.168.3.150", bench.Device.Eth0Address);
                Assert.True(bench.Device.Eth0Up);
                Assert.Equal(Sdt270Device.DeviceState.Login, bench.Device.State);   // "exit" logged out
            }
        }

        [Fact]
        public void SetupIPAddressDevice_WithoutLinkFailsWithTheCableHint()
        {
            using (Bench bench = new Bench(146))
            {
                bench.Device.Flashed("192.168.1.50");
                // No link partner, so the job's check of the Ethernet link gets no accepted reply
                // and the job ends in Exception, still logged into the shell.
                bench.Device.LinkPartner = false;
                bench.Device.PowerCycle();
                bench.WaitFor(() => bench.Device.State == Sdt270Device.DeviceState.Login, 10);
                bench.Controller.SetupIPAddressDevice(bench.Port, "192.168.3.150");
                bench.WaitFinished(20, (int)SDT270SerialController.ThreadResult.Exception);
                Assert.True(bench.Has("No correct reply"));
                Assert.True(bench.Has("(Check the ethernet connection!)"));
                Assert.Equal(Sdt270Device.DeviceState.Shell, bench.Device.State);
            }
        }

        [Fact]
        public void IPChange_WithoutAPortShowsTheErrorWithoutEndingTheProgram()
        {
            // SelectedIndex -1 leaves no port chosen when the click handler runs.
            using (Form1 form = new Form1())
            {
                ((ComboBox)typeof(Form1).GetField("combo_SerialPorts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).SelectedIndex = -1;
                bool shown = false;
                // The handler shows a modal box, so Invoke below does not return until this
                // background thread finds a form whose type name contains "MessageBox" and closes
                // it on that form's own thread through BeginInvoke; polling is every 200 ms.
                Thread answer = new Thread(() =>
                {
                    while (!shown)
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                            if (f.GetType().Name.Contains("MessageBox")) try { shown = true; f.BeginInvoke(new MethodInvoker(f.Close)); } catch (Exception) { }
                        Thread.Sleep(200);
                    }
                }) { IsBackground = true };
                answer.Start();
                // Called with a null sender, as Bench-style clicks are; the test passes only if
                // the handler returns instead of ending the program.
                typeof(Form1).GetMethod("btn_IPChange_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.True(shown);
            }
        }

        [Fact]
        public void ProgramDevice_FailsWhenTheTftpServerLacksTheFpgaImage()
        {
            using (Bench bench = new Bench(147))
            {
                // A folder that MakeTftpRoot never fills, so the device finds no FPGA image; the
                // job retries that step once and then ends on a bad reply.
                bench.Device.TftpRoot = Path.Combine(TftpRoot, "empty");
                bench.Device.PowerCycle();
                bench.ShortenCharGaps();
                bench.Controller.ProgramDevice(bench.Port, "192.168.1.50", "192.168.1.1", "192.168.1.1");
                bench.WaitFinished(60, (int)SDT270SerialController.ThreadResult.Exception);
                Assert.True(bench.Has("System startup parameters done."));
                Assert.True(bench.Has("Retry 1 Fpga flash step"));
                Assert.True(bench.Has("Bad reply"));
                Assert.Null(bench.Device.FlashImageAt(0x60000));
            }
        }

        [Fact]
        public void ProgramDevice_OnAPortThatIsNotThereFails()
        {
            using (Bench bench = new Bench(148))
            {
                // A port name with no device behind it; the bench still provides the delegates
                // that report the failure.
                bench.Controller.ProgramDevice("/dev/ttyUSB14x", "192.168.1.50", "192.168.1.1", "192.168.1.1");
                bench.WaitFinished(20, (int)SDT270SerialController.ThreadResult.Exception);
                Assert.Equal("Failed.", bench.FinishedMsg);
                Assert.False(bench.Has("Ethernet settings done"));
            }
        }

        [Fact]
        public void Run_TakesABadReplyBeforeAnAcceptedOne()
        {
            using (Bench bench = new Bench(149))
            {
                bench.Device.PowerCycle();
                // Uses the serial layer without a controller; OpenPort returns 0 when the port
                // opened.
                SerialAction action = new SerialAction(bench.Port);
                action.p_DelegateUpdateStatus = msg => { };
                Assert.Equal(0, action.OpenPort(bench.Port));
                // Sends a blank line and waits for the U-Boot prompt, so the device is known to be
                // at its prompt before the tested command.
                action.AddCommand(new SerialCommand(" \n", "sdt270 u-boot>", "error", 100, 10000));
                action.AddCommand(new SerialCommand("bogus\n", "sdt270 u-boot>", "unknown", 100, 2000));
                // The device's reply to "bogus" carries both the error text and a fresh prompt;
                // Run must throw with "Bad reply" rather than accept the prompt. Throws<Exception>
                // matches only that exact type.
                Exception ex = Assert.Throws<Exception>(() => action.Run());
                action.ClosePort();
                Assert.StartsWith("Bad reply", ex.Message);
                Assert.Contains("Unknown command 'bogus'", ex.Message);
            }
        }

        [Fact]
        public void Run_TakesALaterAcceptedReplyOnTheLastTick()
        {
            using (Bench bench = new Bench(150))
            {
                bench.Device.PowerCycle();
                SerialAction action = new SerialAction(bench.Port);
                action.p_DelegateUpdateStatus = msg => { };
                Assert.Equal(0, action.OpenPort(bench.Port));
                action.AddCommand(new SerialCommand(" \n", "sdt270 u-boot>", "error", 100, 10000));
                // the prompt answers at once; with the long char gap the reply is checked on the last tick
                SerialCommand command = new SerialCommand(" \n", "Bytes transferred", "error", 5000, 2000);
                command.AddReplyString("sdt270 u-boot>");
                action.AddCommand(command);
                // The finally block closes the port even when Run throws, so the Dispose that
                // follows still finds it released.
                try { action.Run(); }
                finally { action.ClosePort(); }
                Assert.True(command.p_Ack);
            }
        }
    }
}
