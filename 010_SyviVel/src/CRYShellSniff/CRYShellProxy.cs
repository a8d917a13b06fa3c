/*
 * Wraps a CRYShellClient link to a device, exposing its address, identity and certificate folders
 * as properties and sending text commands to read host info and login state, or to download
 * certificate files. While the client is connected, identity properties read through to it and
 * cache what they read; otherwise they return the cached copy, so the last values seen survive a
 * disconnect. The query methods other than Login and Logout lock on the proxy instance. They
 * return an empty string or false when not connected, on timeout or on any exception, and block
 * the caller until the reply or process ends. The constructor's client must be non-null before
 * Connect, DisConnect or any query is called.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using MidaTro;

namespace CRYShellSniff
{
    public class CRYShellProxy
    {
        /// <summary>
        /// Id handed to Connect; it is replaced on every HardId read made while connected, or by
        /// the HardId setter.
        /// </summary>
        private string _hardId = "00000000-0000-0000-0000-000000000000";
        private string _productId;
        private string _version = "0.0.0.0";
        private CRYDeviceType _deviceType;
        /// <summary>
        /// May be null: the forwarding properties below check for that, but none of the methods do.
        /// </summary>
        public CRYShellClient Shell { get; set; }
        public bool IsConnected
        {
            get { return Shell == null ? false : Shell.IsConnect; }
        }

        public string IPAddress
        {
            get { return Shell != null ? Shell.IPAddress : "0.0.0.0"; }
            set { if (Shell != null) { Shell.IPAddress = value; } }
        }
        public int Port
        {
            get { return Shell == null ? 0 : Shell.Port; }
            set { if (Shell != null) { Shell.Port = value; } }
        }

        public string QualityCertificationPath
        {
            get { return Shell == null ? "" : Shell.QualityCertificationPath; }
            set { if (Shell != null) { Shell.QualityCertificationPath = value; } }
        }

        public string QualityCertificationFilenamePath
        {
            get { return Shell == null ? "" : Shell.QualityCertificationFilenamePath; }
            set { if (Shell != null) { Shell.QualityCertificationFilenamePath = value; } }
        }

        public string CalibrationCertificationPath
        {
            get { return Shell == null ? "" : Shell.CalibrationCertificationPath; }
            set { if (Shell != null) { Shell.CalibrationCertificationPath = value; } }
        }

        public string CalibrationCertificationFilenamePath
        {
            get { return Shell == null ? "" : Shell.CalibrationCertificationFilenamePath; }
            set { if (Shell != null) { Shell.CalibrationCertificationFilenamePath = value; } }
        }

        /// <summary>
        /// While connected, the live value overwrites the cache, so a value assigned through the
        /// setter lasts only until the next connected read. FirmwareVersion, DeviceType and HardId
        /// follow the same pattern.
        /// </summary>
        public string ProductId
        {
            get
            {
                if (Shell != null && Shell.IsConnect)
                {
                    _productId = Shell.ProductId;
                    return Shell.ProductId;
                }
                else return _productId;
            }
            set { _productId = value; }
        }

        public string FirmwareVersion
        {
            get
            {
                if (Shell != null && Shell.IsConnect)
                {
                    _version = Shell.Version;
                    return Shell.Version;
                }
                else return _version;
            }

            set { _version = value; }
        }

        /// <summary>
        /// Until the first connected read or an explicit set, this returns the enum's default
        /// value.
        /// </summary>
        public CRYDeviceType DeviceType
        {
            get
            {
                if (Shell != null && Shell.IsConnect)
                {
                    _deviceType = Shell.DeviceType;
                    return Shell.DeviceType;
                }
                else return _deviceType;
            }
            set { _deviceType = value; }
        }

        public string HardId
        {
            get
            {
                if (Shell != null && Shell.IsConnect)
                {
                    _hardId = Shell.HardId;
                    return Shell.HardId;
                }
                else return _hardId;
            }

            set { _hardId = value; }
        }
        public CRYShellProxy(CRYShellClient shell)
        {
            Shell = shell;
        }
        public void Connect()
        {
            // An id made only of '0' and '-' characters is sent as the canonical all-zero GUID
            // string; any other id is sent unchanged.
            if (_hardId.IsZeroId())
            {
                Shell.Connect("00000000-0000-0000-0000-000000000000");
            }
            else
            {
                Shell.Connect(_hardId);
            }
        }

        public void DisConnect()
        {
            Shell.Close();
        }

        public string GetHostInfo()
        {
            lock (this)
            {
                if (!Shell.IsConnect) return "";
                try
                {
                    System.Version verNumber = new System.Version("6.0.0.6");
                    // A version string System.Version cannot parse throws here, and the catch
                    // below turns that into "".
                    System.Version verNumberDevice = new System.Version(Shell.Version);
                    if (verNumberDevice > verNumber)
                    {
                        // GetResult waits at most 3000 ms and yields null on timeout; the
                        // null-conditional Trim keeps that null, which the whitespace check then
                        // maps to "".
                        string content = Shell.SendLineSync("sys hostnamectl", false).GetResult()?.Trim();
                        if (!string.IsNullOrWhiteSpace(content))
                        {
                            return FiltrationInfo(content);
                        }
                        else return "";
                    }
                    else
                    {
                        string result = "";
                        // Older firmware is driven as a process whose progress is reported through
                        // a callback.
                        CRYShellClient.ProcessBase p1 = Shell.SendLineProcess("sys hostnamectl", false, false);
                        // Only a completed head supplies the body; any partial heads are ignored.
                        p1.SetProcess((head) =>
                        {
                            if (head.IsComplete)
                            {
                                result = head.RequestBody;
                            }
                        }, true);
                        // Blocks until the process ends; if no completed head arrived, result is
                        // still "" and the filter returns "".
                        p1.wait();
                        return FiltrationInfo(result);
                    }
                }
                catch
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Keeps the lines that mention "Operating System" or "Kernel", each followed by "\n". For
        /// input "OS line\nKernel: x\nArch: y", where only the first line holds "Operating System",
        /// it returns both of those two lines. Splitting only on "\n" leaves any "\r" at the end of
        /// a kept line.
        /// </summary>
        private static string FiltrationInfo(string result)
        {
            string[] sArray = result.Split(new string[] { "\n" }, StringSplitOptions.None);
            string ret = "";
            foreach (string s in sArray)
            {
                if (s.Contains("Operating System") || s.Contains("Kernel"))
                {
                    ret += s + "\n";
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns the trimmed raw command output, as GetUName and GetCalibrationDate also do.
        /// </summary>
        public string GetLsbRelease()
        {
            lock (this)
            {
                if (!Shell.IsConnect) return "";
                try
                {
                    string content = Shell.SendLineSync("sys lsb_release -a", false).GetResult()?.Trim();
                    if (!string.IsNullOrWhiteSpace(content))
                    {
                        return content;
                    }
                    else return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        public string GetUName()
        {
            lock (this)
            {
                if (!Shell.IsConnect) return "";
                try
                {
                    string content = Shell.SendLineSync("sys uname -a", false).GetResult()?.Trim();
                    if (!string.IsNullOrWhiteSpace(content))
                    {
                        return content;
                    }
                    else return "";
                }
                catch
                {
                    return "";
                }
            }
        }
        public string GetCalibrationDate()
        {
            lock (this)
            {
                if (!Shell.IsConnect) return "";
                try
                {
                    string content = Shell.SendLineSync("/Calibration/Date",false).GetResult()?.Trim();
                    if (!string.IsNullOrWhiteSpace(content))
                    {
                        return content;
                    }
                    else return "";
                }
                catch
                {
                    return "";
                }
            }
        }

        public bool Login(string user,string password)
        {
            // Any non-empty reply within GetResult's 3000 ms default counts as success; a timeout
            // yields null and so false.
            string content = Shell.SendLineSync($"/User/login --user {user}  --password {password}", false).GetResult();
            if (!string.IsNullOrEmpty(content)) return true;
            else return false;
        }

        public void Logout()
        {
            // Sends without waiting for a reply.
            Shell.SendLine("/User/logout", false);
        }

        public bool IsLogin()
        {
            lock (this)
            {
                if (!Shell.IsConnect) return false;
                try
                {
                    string content = Shell.SendLineSync("/User/islogin", false).GetResult()?.Trim();
                    if (!string.IsNullOrWhiteSpace(content))
                    {
                        // The test is case-insensitive and matches a substring, so "YES" or "yes,
                        // admin" both count as logged in.
                        if(content.ToLower().Contains("yes"))
                        {
                            return true;
                        }else
                        {
                            return false;
                        }
                    }
                    else return false;
                }
                catch
                {
                    return false;
                }
            }

        }

        public bool GetQualityCertification()
        {
            lock (this)
            {
                if (!Shell.IsConnect) return false;
                try
                {
                    CRYShellClient.ProcessBase p1 = Shell.SendLineProcess("Cref/getQualityCref", false, false);
                    // No process object means the command could not be started, so the download is
                    // reported as failed.
                    if (p1 == null) return false;
                    p1.SetProcess((head) =>
                    {
                        // Only stream chunks received before completion carry file data; the
                        // completion notice itself writes nothing.
                        if (!head.IsComplete)
                        {
                            if (head.Accept == CRYShellClient.AcceptType.ACCEPT_STREAM)
                            {
                                // A body of the form "<device path> <base64 data>" is split on
                                // spaces. For example, with "/data/cert.pdf" as the first token,
                                // the file is saved as "Q_cert.pdf" in the client's
                                // quality-certificate folder.
                                string[] strs = head.RequestBody.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                if(strs.Length>1)
                                {
                                    string sf = "Q_" + Path.GetFileName(strs[0]);
                                    QualityCertificationFilenamePath = Path.Combine(Shell.QualityCertificationPath, sf);
                                    // Each qualifying chunk rewrites the whole file and repoints
                                    // QualityCertificationFilenamePath, so when several chunks
                                    // arrive the last one wins.
                                    File.WriteAllBytes(QualityCertificationFilenamePath, Convert.FromBase64String(strs[1]));
                                }
                            }
                        }
                    }, true);
                    p1.wait();
                    // Returns true once the process ends, even if no chunk was saved, so true does
                    // not prove a file was written.
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Mirrors GetQualityCertification, but uses the calibration command, the "C_" prefix and
        /// the calibration folder and filename properties.
        /// </summary>
        public bool GetCalibrationCertification()
        {
            lock (this)
            {
                if (!Shell.IsConnect) return false;
                try
                {
                    CRYShellClient.ProcessBase p1 = Shell.SendLineProcess("Cref/getCalibrationCref", false, false);
                    if (p1 == null) return false;
                    p1.SetProcess((head) =>
                    {
                        if (!head.IsComplete)
                        {
                            if (head.Accept == CRYShellClient.AcceptType.ACCEPT_STREAM)
                            {
                                string[] strs = head.RequestBody.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                                if (strs.Length > 1)
                                {
                                    string sf = "C_" + Path.GetFileName(strs[0]);
                                    CalibrationCertificationFilenamePath = Path.Combine(Shell.CalibrationCertificationPath, sf);
                                    File.WriteAllBytes(CalibrationCertificationFilenamePath, Convert.FromBase64String(strs[1]));
                                }
                            }
                        }
                    }, true);
                    p1.wait();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }
    }
    public static class CommonExtensions
    {
        /// <summary>
        /// Waits up to time milliseconds and returns default(T), which is null for strings, if the
        /// task is unfinished. A faulted task makes Wait throw an AggregateException, which the
        /// callers' catch blocks absorb.
        /// </summary>
        public static T GetResult<T>(this Task<T> task, int time = 3000)
        {
            if (task.Wait(time))
            {
                return task.Result;
            }
            else return default(T);
        }
    }
}
