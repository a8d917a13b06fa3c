/*
 * Runs the SyviVel form end to end through a Bench, the way a user clicks it. Each test builds a
 * fresh Bench in a using block, calls Open, then Connect, and only then clicks, sets fields or
 * saves. It checks the form's controls, private fields read by name, the log text (b.Log) and the
 * text the Extranet side received (b.Data). Bench.Device and Bench.Settings are static and shared
 * between tests, so tests that change them do so before Open. The last three tests skip the form
 * and drive CRYShellClient directly against the device socket.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using WebserviceInterface.Forms;
using Xunit;

namespace SyviVel.Tests
{
    /// <summary>
    /// SyviVel's jobs as the user clicks them, against the MIDATRO and certificate server stand-ins
    /// and the Extranet stand-in (one class: the MIDATRO's port 6000 is shared).
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Signing in happens before the form exists, so the form starts with that session already
        /// in place.
        /// </summary>
        [Fact]
        public void SignInHandsTheExtranetToTheForm()
        {
            using (Bench b = new Bench())
            {
                // Ui.Run builds the dialog on the UI thread, so its controls belong to that
                // thread, and SignIn runs there too.
                ExtranetLogin login = Ui.Run(() => new ExtranetLogin("SyviVel", ExtranetLogin.GetExtranetHost()));
                Assert.True(Ui.Run(() => login.SignIn("operator", "operator123")));
                // Open comes only after SignIn returned true; the log line and the address box
                // show what the form took from the session.
                b.Open();
                Assert.Contains("Logged on as Olivia Operator (GARRALIA)", b.Log);
                Assert.Equal("127.0.10.1", b.Text("tbIPAddress"));
            }
        }

        /// <summary>
        /// Connect fills the device boxes from the MIDATRO, then fetches the newest certificate
        /// from the download root.
        /// </summary>
        [Fact]
        public void ConnectReadsTheMidatroAndItsNewestCertificate()
        {
            using (Bench b = new Bench())
            {
                b.Open();
                b.Connect();
                Assert.Equal("MIDATRO 23A000123 connected", b.Text("labelDeviceConnectedStatus"));
                Assert.Equal("23A000123", b.Text("tbTPEqNo"));
                // Compared with the device object's HardId rather than a literal, so the test
                // follows whatever id the device carries.
                Assert.Equal(Bench.Device.HardId, b.Text("tbPcbSerialId"));
                Assert.Equal("MIDATRO_22_0_NTAS_7_ARC", b.Text("tbDeviceType"));
                Assert.Equal("6.0.0.7", b.Text("tbFirmware"));
                Assert.Equal("10", b.Text("tbBatchMonth"));
                Assert.Equal("23", b.Text("tbBatchYear"));
                // The newest certificate's date replaces the device's own calibration date.
                Assert.Equal("2025-02-20", b.Text("tbDeviceCalibDate"));
                // The report path is a private field. Its file name carries the certificate's date
                // as yymmdd: 250220 is 2025-02-20, the date shown at the line above.
                string report = b.Get<string>("m_calibReportPath");
                Assert.EndsWith("Certificate_23A000123_250220.pdf", report);
                // The content written for the newest certificate proves that the newest one was
                // chosen over the older files.
                Assert.Equal("%PDF-1.4 newest", File.ReadAllText(report));
                Assert.Contains("Third party device not found", b.Log);
                // After connecting, the device is no longer logged in.
                Assert.False(Bench.Device.LoggedIn);
            }
        }

        /// <summary>
        /// Disconnecting must undo what Connect filled in.
        /// </summary>
        [Fact]
        public void DisconnectResetsTheForm()
        {
            using (Bench b = new Bench())
            {
                b.Open();
                b.Connect();
                b.Click("btnDisconnect_Click");
                Assert.Equal("MIDATRO not connected", b.Text("labelDeviceConnectedStatus"));
                Assert.False(b.Get<bool>("m_deviceConnected"));
                Assert.Equal(string.Empty, b.Text("tbTPEqNo"));
                // After the disconnect, the log begins with the how-to-proceed text.
                Assert.StartsWith("How to proceed:", b.Log);
            }
        }

        /// <summary>
        /// Save registers the connected device, then looks it up again to fill the Extranet boxes.
        /// </summary>
        [Fact]
        public void SaveRegistersTheDeviceWithItsCalibrationAndCertificate()
        {
            using (Bench b = new Bench())
            {
                b.Open();
                b.Connect();
                // Company 2 is the one whose title and region are checked below.
                b.Set("tbAssignedCompanyID", "2");
                b.Set("tbDealerPoNo", "PO-4711");
                b.Save();
                // The checks match attribute text in the requests the Extranet received.
                Assert.Contains("equipment_no=\"23A000123\"", b.Data);
                Assert.Contains("po_no=\"PO-4711\"", b.Data);
                // Registered: the lookup after it creates the calibration of the certificate and stores the PDF.
                Assert.Contains("last_calibration=\"2025-02-20T00:00:00\"", b.Data);
                Assert.Contains("name=\"Certificate_23A000123_250220.pdf\"", b.Data);
                // The Extranet box holds the equipment number only because the lookup after the
                // save found the new record.
                Assert.Equal("23A000123", b.Text("tbExtranetTPEqNo"));
                Assert.Equal("2. Dealer Example, Victor Viewer", b.Text("txtLblAssignedToTitle"));
                Assert.Equal("Hampshire", b.Text("txtLblCompanyRegion"));
                Assert.Contains("Report stored on database", b.Log);
            }
        }

        /// <summary>
        /// Without certificates: false, the only certificate is the one the test writes itself.
        /// </summary>
        [Fact]
        public void ACertificateOfFebruary29IsDueOnFebruary28OfTheNextYear()
        {
            using (Bench b = new Bench(certificates: false))
            {
                // The folder is root/QualityCalibrationCertificate/<equipment no>/ and the name
                // ends in yymmdd. The file must exist before Connect, which picks the certificate.
                File.WriteAllText(Path.Combine(b.Ftp.Root, "QualityCalibrationCertificate", "23A000123", "Certificate_23A000123_240229.pdf"), "%PDF-1.4 leap day");
                b.Open();
                b.Connect();
                b.Save();
                Assert.Contains("last_calibration=\"2024-02-29T00:00:00\"", b.Data);
                // One year after 2024-02-29 falls in a year without February 29, so the due date
                // is the 28th.
                Assert.Contains("next_calibration=\"2025-02-28T00:00:00\"", b.Data);
            }
        }

        /// <summary>
        /// A second Connect of a device that is already registered sends an update request.
        /// </summary>
        [Fact]
        public void LookupOfARegisteredDeviceAsksForTheFirmwareUpdate()
        {
            using (Bench b = new Bench())
            {
                b.Open();
                b.Connect();
                // Company 1 is the one whose device and company pages are 1 in the link test
                // below.
                b.Set("tbAssignedCompanyID", "1");
                b.Save();
                // Changing the version before reconnecting makes the device report a different
                // firmware from the one saved.
                Bench.Device.Version = "6.0.0.8";
                b.Click("btnDisconnect_Click");
                b.Connect();
                Assert.Contains("<updateRequest id=\"1\" equipment_no=\"23A000123\" software=\"PC_Extranet_One\"", b.Data);
                Assert.Contains("Update request 1: PC_Extranet_One version 5 is up to date.", b.Log);
                Assert.Equal("6007", b.Text("tbExtranetFirmware"));
                Assert.Equal("(from Extranet)", b.Text("labelDealerPoNoInfo"));
            }
        }

        [Fact]
        public void LinksAndReportOpenWhatTheExtranetAndTheDownloadGave()
        {
            using (Bench b = new Bench())
            {
                // The record collects what the system opener is asked to open. Opened waits for
                // three entries, one for each action below.
                string record = XdgOpen.Tests.OpenerRecord.Start();
                b.Open();
                b.Connect();
                b.Save();
                // The link handlers are private and take a sender and event args, so they are
                // invoked by name with nulls.
                b.Call("lnkExtranetDevice_LinkClicked", null, null);
                b.Call("lnkExtranetCompanies_LinkClicked", null, null);
                b.Click("btnViewReport_Click");
                // Device 1 and company 1 are the ids the Extranet gave the record created by Save.
                Assert.Contains("Navigating to http://localhost/devices/1", b.Log);
                Assert.Contains("Navigating to http://localhost/companies/1", b.Log);
                Assert.Contains("Open document to " + b.Get<string>("m_calibReportPath"), b.Log);
                string[] opened = XdgOpen.Tests.OpenerRecord.Opened(record, 3);
                Assert.Contains("http://localhost/companies/1", opened);
                Assert.Contains(b.Get<string>("m_calibReportPath"), opened);
            }
        }

        [Fact]
        public void ClosingKeepsTheInputs()
        {
            using (Bench b = new Bench())
            {
                b.Open();
                b.Connect();
                b.Set("tbDealerPoNo", "PO-0815");
                // Close must run on the UI thread. Setting Form to null afterwards leaves the
                // Bench holding no closed form.
                Ui.Run(() => b.Form.Close());
                b.Form = null;
                // Closing writes the inputs into the same Input_ settings that the other tests
                // seed before Open.
                Assert.Equal("23A000123", Bench.Settings["Input_EqNo"]);
                Assert.Equal("PO-0815", Bench.Settings["Input_PONo"]);
            }
        }

        [Fact]
        public void NoDeviceAtTheAddressFailsTheConnection()
        {
            using (Bench b = new Bench())
            {
                // The setting has to be in place before Open, since the form reads its inputs when
                // it opens; nothing answers at this address.
                Bench.Setting("Input_IPAddress", "127.0.10.2");
                b.Open();
                b.Connect();
                Assert.Contains("Connection to the MIDATRO failed", b.Log);
                Assert.Equal("MIDATRO not connected", b.Text("labelDeviceConnectedStatus"));
                // The connect button comes back after the failure, so the user can try again.
                Assert.True(Ui.Run(() => b.Get<Button>("btnConnect").Enabled));
            }
        }

        [Fact]
        public void WrongDevicePasswordIsRefused()
        {
            using (Bench b = new Bench())
            {
                // The device accepts only calib/secret; the form is given the right user with the
                // wrong password.
                Bench.Device.User = "calib";
                Bench.Device.Password = "secret";
                Bench.Setting("Input_Login", "calib");
                Bench.Setting("Input_Password", "wrong");
                b.Open();
                b.Connect();
                Assert.Contains("the MIDATRO refused the login of user 'calib'", b.Log);
                Assert.False(b.Get<bool>("m_deviceConnected"));
            }
        }

        [Fact]
        public void WithoutCertificateTheDeviceDateStays()
        {
            // With no certificate files, Connect keeps the date the device itself holds.
            using (Bench b = new Bench(certificates: false))
            {
                b.Open();
                b.Connect();
                Assert.Contains("Calibration report seems not existing.", b.Log);
                Assert.Equal("No calibration certificate found", b.Text("tbReadingReportInfo"));
                Assert.Equal("2024-03-15", b.Text("tbDeviceCalibDate"));
            }
        }

        [Fact]
        public void SaveListsTheWrongFieldsAndStoresNothing()
        {
            using (Bench b = new Bench())
            {
                b.Open();
                b.Connect();
                // Month 13 is out of range, and the company ID is left empty.
                b.Set("tbBatchMonth", "13");
                b.Set("tbAssignedCompanyID", string.Empty);
                b.Save();
                // Both faults appear in one message, in the order of the fields.
                Assert.Contains("Please enter a correct Batch month! company ID!", b.Log);
                // The trailing space matches only the start of that element, so this proves no
                // registration was sent.
                Assert.DoesNotContain("third_party_device ", b.Data);
            }
        }

        [Fact]
        public void UserWithoutRightsCannotSave()
        {
            // The viewer user lacks the right to save, so the device box stays disabled.
            using (Bench b = new Bench("viewer", "viewer123"))
            {
                b.Open();
                b.Connect();
                Assert.False(Ui.Run(() => b.Get<Control>("ultraGroupBoxDeviceInfo").Enabled));
                // The save click raises a modal message box that would block Click. A helper
                // thread closes dialogs every 200 ms for about five seconds (25 × 200 ms).
                System.Threading.Thread closer = new System.Threading.Thread(() => { for (int i = 0; i < 25; i++) { System.Threading.Thread.Sleep(200); Ui.CloseDialogs(); } });
                closer.Start();
                b.Click("btnSaveDeviceInfo_Click");
                // Joined before the assertion, so no closer thread runs on into the next test.
                closer.Join();
                Assert.Contains("You do not have the necessary right to do this action.", b.Log);
            }
        }

        /// <summary>
        /// While one background command is still running, a second one with the same name is sent
        /// as "sys#1".
        /// </summary>
        [Fact]
        public void ASecondBackgroundCommandOfOneNameGoesOutRenamed()
        {
            Stubs.CRYShellDevice.CRYShellDevice device = Bench.Device;
            // Only the address is set, so the client uses its default port.
            MidaTro.CRYShellClient shell = new MidaTro.CRYShellClient { IPAddress = Bench.Ip };
            System.Threading.ManualResetEvent greeted = new System.Threading.ManualResetEvent(false);
            shell.Connected += (s, e) => greeted.Set();
            shell.Connect();
            // Connected marks the device's greeting; the test waits up to five seconds for it.
            Assert.True(greeted.WaitOne(5000));
            // The first command gets a handler that does nothing and is never waited on, so it is
            // still open when the second is sent.
            shell.SendLineProcess("sys uname -a", true, true).SetProcess(h => { });
            MidaTro.CRYShellClient.ProcessBase second = shell.SendLineProcess("sys uname -a", true, true);
            second.SetProcess(h => { });
            second.wait();
            shell.Close();
            Assert.Equal("sys#1", second.RequestMethod);
            // Received is filled by the device's own thread, so it is read under its lock.
            lock (device.Received) Assert.Contains(device.Received, l => l.StartsWith("sys#1 uname -a "));
        }

        [Fact]
        public void AnAnswerCutInsideItsStartMarkerIsStillRead()
        {
            // A device whose answer to "sys uname -a" reaches the client in two reads, cut inside
            // the first packet's start marker.
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Parse(Bench.Ip), 0);
            // Port 0 lets the system choose a free port, which the client reads back from
            // LocalEndpoint.
            listener.Start();
            Thread device = new Thread(() =>
            {
                using (System.Net.Sockets.TcpClient client = listener.AcceptTcpClient())
                {
                    System.Net.Sockets.NetworkStream stream = client.GetStream();
                    StreamReader reader = new StreamReader(stream);
                    Action<string> write = text => { byte[] b = System.Text.Encoding.UTF8.GetBytes(text); stream.Write(b, 0, b.Length); stream.Flush(); };
                    // The first line is answered in one piece; only the answer to the command is
                    // split.
                    write(Bench.Device.Answer(reader.ReadLine()));
                    string answer = Bench.Device.Answer(reader.ReadLine());
                    // The answer is cut after 10 characters, and the 300 ms pause makes the two
                    // parts arrive in separate reads.
                    write(answer.Substring(0, 10));
                    Thread.Sleep(300);
                    write(answer.Substring(10));
                    // The device waits for one more line before disposing the connection.
                    reader.ReadLine();
                }
            }) { IsBackground = true };
            device.Start();
            MidaTro.CRYShellClient shell = new MidaTro.CRYShellClient { IPAddress = Bench.Ip, Port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port };
            ManualResetEvent greeted = new ManualResetEvent(false);
            shell.Connected += (s, e) => greeted.Set();
            shell.Connect().Wait();
            Assert.True(greeted.WaitOne(5000));
            string output = shell.SendLineSync("sys uname -a").Result;
            shell.Close();
            listener.Stop();
            Assert.StartsWith("Linux midatro-23a000123 ", output);
        }

        [Fact]
        public void CloseWaitsForTheReaderAgainAfterAReconnect()
        {
            // The AutoResetEvent resets after each wait, so every session has to raise Connected
            // anew.
            MidaTro.CRYShellClient shell = new MidaTro.CRYShellClient { IPAddress = Bench.Device.EndPoint.Address.ToString() };
            AutoResetEvent greeted = new AutoResetEvent(false);
            shell.Connected += (s, e) => greeted.Set();
            // A listener that takes its time (as a log on the UI thread does) keeps the reader a
            // moment after the socket is closed.
            shell.ErrorOccurred += (s, e) => Thread.Sleep(300);
            // Three sessions on one client: each Connect after a Close must greet, answer and
            // close again.
            for (int session = 1; session <= 3; session++)
            {
                shell.Connect().Wait();
                Assert.True(greeted.WaitOne(5000));
                Assert.StartsWith("Linux midatro-23a000123 ", shell.SendLineSync("sys uname -a").Result);
                shell.Close();
                Assert.False(shell.IsConnect);
            }
        }
    }
}
