using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace SDT280Server
{
    /// <summary>Shows a message box owned by the caller's form.</summary>
    public delegate DialogResult DelegateDisplayMsgBox(string text, string caption);

    /// <summary>
    /// Client of the SDT340's command server: TCP port 3492 of the device, one connection a
    /// command, the command a JSON object ({"gettemperature":""}), the reply a JSON object
    /// ({"temperature":24.5}). A command the device does not answer gives an empty reply.
    /// </summary>
    public class SDT280Communication
    {
        /// <summary>Address of the device on its USB network link (the program's setting sets it).</summary>
        public static string DeviceAddress = "192.168.210.1";
        public const int Port = 3492;

        private int m_timeout = 2000;

        /// <summary>True when the device's command server accepts a connection.</summary>
        public bool IsDeviceConnected()
        {
            try
            {
                using (Socket s = Open(m_timeout))
                    return s != null;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>True when the server answers a command (the device may be up with its server not yet running).</summary>
        public bool ServerRunning()
        {
            return RunCommand(Command("getserverstatus", string.Empty))["server"] != null;
        }

        /// <summary>Waits up to the given seconds for the device to accept connections again.</summary>
        public bool WaitForDevicePowerOn(int seconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.Elapsed.TotalSeconds < seconds)
            {
                if (IsDeviceConnected())
                    return true;
                Thread.Sleep(1000);
            }
            return false;
        }

        /// <summary>Nothing stays open between commands; this only forgets the device.</summary>
        public void Disconnect()
        {
        }

        /// <summary>Reads the device info into info; false when the device does not answer.</summary>
        public bool GetDeviceInfo(ref SDT340DeviceInfo info)
        {
            JObject reply = RunCommand(Command("getdeviceinfo", string.Empty));
            JObject dev = reply["deviceinfo"] as JObject;
            if (dev == null)
                return false;
            if (info == null)
                info = new SDT340DeviceInfo();
            info.p_PcbSerialId = (string)dev["pcbserialid"] ?? string.Empty;
            info.p_PcbIssue = (int?)dev["pcbissue"] ?? 0;
            info.p_PcbNr = (int?)dev["pcbnr"] ?? 0;
            info.p_BatchNr = (int?)dev["batchnr"] ?? 0;
            info.p_BatchMonth = (int?)dev["batchmonth"] ?? 0;
            info.p_BatchYear = (int?)dev["batchyear"] ?? 0;
            info.p_EquipmentNr = (long?)dev["equipmentnr"] ?? 0;
            info.p_Is_bluetooth_enabled = (int?)dev["bluetooth"] ?? 0;
            info.p_FirmwareVersionAsString = (string)dev["firmware"] ?? string.Empty;
            info.p_UpdatePackageVersionAsString = (string)dev["updatepackage"] ?? string.Empty;
            info.p_KernelVersionNo = (int?)dev["kernel"] ?? 0;
            info.p_FpgaVersionNo = (int?)dev["fpga"] ?? 0;
            info.p_UbootVersionNo = (int?)dev["uboot"] ?? 0;
            info.p_ServerVersionAsString = (string)dev["server"] ?? string.Empty;
            info.p_LibVersionAsString = (string)dev["lib"] ?? string.Empty;
            JArray mode = dev["mode"] as JArray;
            if (mode != null)
            {
                info.p_SDT340Mode = new bool[16];
                for (int i = 0; i < mode.Count && i < 16; i++)
                    info.p_SDT340Mode[i] = (bool)mode[i];
            }
            return true;
        }

        /// <summary>Writes the PCB and equipment info (number, batch, equipment number) into the device; true when it echoes them.</summary>
        public bool UpdateExtranetInfo(SDT340DeviceInfo info)
        {
            JObject values = new JObject();
            values["pcbnr"] = info.p_PcbNr;
            values["batchnr"] = info.p_BatchNr;
            values["batchmonth"] = info.p_BatchMonth;
            values["batchyear"] = info.p_BatchYear;
            values["equipmentnr"] = info.p_EquipmentNr;
            JObject dev = RunCommand(Command("setextranetinfo", values))["deviceinfo"] as JObject;
            return dev != null
                && (int?)dev["pcbnr"] == info.p_PcbNr && (int?)dev["batchnr"] == info.p_BatchNr
                && (int?)dev["batchmonth"] == info.p_BatchMonth && (int?)dev["batchyear"] == info.p_BatchYear
                && (long?)dev["equipmentnr"] == info.p_EquipmentNr;
        }

        /// <summary>Sets the 16 mode flags; true when the device echoes them.</summary>
        public bool SetDeviceMode(bool[] flags)
        {
            JArray values = new JArray();
            foreach (bool f in flags)
                values.Add(f);
            JArray echo = RunCommand(Command("setdevicemode", values))["mode"] as JArray;
            if (echo == null || echo.Count != flags.Length)
                return false;
            for (int i = 0; i < flags.Length; i++)
                if ((bool)echo[i] != flags[i])
                    return false;
            return true;
        }

        /// <summary>Switches the Bluetooth module on or off; true when the device reports the asked state.</summary>
        public bool EnableBluetooth(bool enable)
        {
            JToken state = RunCommand(Command("setbluetooth", enable ? 1 : 0))["bluetooth"];
            return state != null && (int)state == (enable ? 1 : 0);
        }

        /// <summary>The compensations (dB) the device adds to its readings, per signal row (7) of the US and Audio channels.</summary>
        public bool GetCalibration(out float[] us, out float[] audio)
        {
            us = new float[7];
            audio = new float[7];
            JObject cal = RunCommand(Command("getcalibration", string.Empty))["calibration"] as JObject;
            if (cal == null || !(cal["us"] is JArray) || !(cal["audio"] is JArray))
                return false;
            for (int i = 0; i < 7 && i < ((JArray)cal["us"]).Count; i++)
                us[i] = (float)cal["us"][i];
            for (int i = 0; i < 7 && i < ((JArray)cal["audio"]).Count; i++)
                audio[i] = (float)cal["audio"][i];
            return true;
        }

        /// <summary>Writes the compensations into the device; true when it echoes them (zeros uncalibrate it).</summary>
        public bool SetCalibration(float[] us, float[] audio)
        {
            JObject values = new JObject();
            values["us"] = new JArray(us);
            values["audio"] = new JArray(audio);
            JObject cal = RunCommand(Command("setcalibration", values))["calibration"] as JObject;
            if (cal == null || !(cal["us"] is JArray) || !(cal["audio"] is JArray) || ((JArray)cal["us"]).Count != us.Length || ((JArray)cal["audio"]).Count != audio.Length)
                return false;
            for (int i = 0; i < us.Length; i++)
                if (Math.Abs((float)cal["us"][i] - us[i]) > 0.001f)
                    return false;
            for (int i = 0; i < audio.Length; i++)
                if (Math.Abs((float)cal["audio"][i] - audio[i]) > 0.001f)
                    return false;
            return true;
        }

        /// <summary>Restarts the device; true when it took the command (it is away for a while then).</summary>
        public bool Reboot()
        {
            return RunCommand(Command("reboot", string.Empty))["reboot"] != null;
        }

        /// <summary>Board temperature in °C (0 when the device does not answer).</summary>
        public float GetTemperature()
        {
            JToken t = RunCommand(Command("gettemperature", string.Empty))["temperature"];
            return t == null ? 0 : (float)t;
        }

        /// <summary>Rotation measured by the laser tachometer in revolutions a minute (0 when none).</summary>
        public float GetRPMTest()
        {
            JToken t = RunCommand(Command("getrpm", string.Empty))["rpm"];
            return t == null ? 0 : (float)t;
        }

        /// <summary>The device's application versions as the JSON text the Extranet keeps for it.</summary>
        public string GetSDT340AppsInfoToJSONString(SDT340DeviceInfo info)
        {
            JObject apps = new JObject();
            apps["firmware"] = info.p_FirmwareVersionAsString;
            apps["updatepackage"] = info.p_UpdatePackageVersionAsString;
            apps["server"] = info.p_ServerVersionAsString;
            apps["lib"] = info.p_LibVersionAsString;
            return apps.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>The mode flags from their JSON text (an array of 16 booleans); all off when none or unreadable.</summary>
        public static bool[] ConvertSDT340ModeToArray(string json)
        {
            bool[] flags = new bool[16];
            try
            {
                JArray values = string.IsNullOrEmpty(json) ? new JArray() : JArray.Parse(json);
                for (int i = 0; i < values.Count && i < flags.Length; i++)
                    flags[i] = (bool)values[i];
            }
            catch (Newtonsoft.Json.JsonException)
            {
            }
            return flags;
        }

        private static JObject Command(string name, JToken value)
        {
            JObject cmd = new JObject();
            cmd[name] = value;
            return cmd;
        }

        private Socket Open(int timeout)
        {
            Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IAsyncResult result = s.BeginConnect(new IPEndPoint(IPAddress.Parse(DeviceAddress), Port), null, null);
            if (!result.AsyncWaitHandle.WaitOne(timeout, true))
            {
                s.Close();
                return null;
            }
            try
            {
                s.EndConnect(result);
            }
            catch (SocketException)
            {
                s.Close();
                return null;
            }
            s.ReceiveTimeout = 3000;
            s.SendTimeout = 3000;
            return s;
        }

        /// <summary>
        /// One command: connect, send the JSON text, read the reply until the device stops sending
        /// (3 s for the first byte), close. An empty object when nothing or no JSON came back.
        /// </summary>
        public JObject RunCommand(JObject cmd)
        {
            try
            {
                using (Socket s = Open(m_timeout))
                {
                    if (s == null)
                        return new JObject();
                    s.Send(Encoding.ASCII.GetBytes(cmd.ToString(Newtonsoft.Json.Formatting.None)));
                    List<byte> reply = new List<byte>();
                    byte[] buf = new byte[4096];
                    Stopwatch sw = Stopwatch.StartNew();
                    while (s.Available == 0 && sw.ElapsedMilliseconds < 3000)
                        Thread.Sleep(20);
                    while (s.Available > 0)
                    {
                        int n = s.Receive(buf);
                        if (n <= 0)
                            break;
                        for (int i = 0; i < n; i++)
                            reply.Add(buf[i]);
                        if (s.Available == 0)
                            Thread.Sleep(50);
                    }
                    string text = Encoding.ASCII.GetString(reply.ToArray());
                    return text.Trim().StartsWith("{") ? JObject.Parse(text) : new JObject();
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return new JObject();
            }
        }
    }
}
