// Stands in for the QC reference unit (a GARRALIA270 or QC200 with its T-Probe) that hears the
// T-Sonic transmitters: the server mode of its measuring application (garralia270app -server,
// TCP 5001, ASCII commands hello, getequimpentnr, getrms, setamp:<gain>) and its device records
// (DeviceInfo on the digital channel, TCP 3493, by the GARRALIA270 stand-in). The RMS it reads is
// the level of the loudest transmitter it hears, as its amplifier (gain 0..90 dB) can show it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using GARRALIA270Stub;

namespace TSonicDeviceStandIn
{
    public class QCUnit : IDisposable
    {
        public const int SERVER_PORT = 5001;

        public uint EquipmentNr;
        public uint Id = 17;
        public uint ProbeEquipmentNr;
        public int Amplitude;
        public readonly List<TSonicTransmitter> Heard = new List<TSonicTransmitter>();
        public readonly List<string> Commands = new List<string>();
        public readonly GARRALIA270Device Records;

        private readonly TcpListener m_listener;
        private volatile bool m_running = true;

        public QCUnit(string address, uint equipmentNr, uint probeEquipmentNr, int port = SERVER_PORT)
        {
            EquipmentNr = equipmentNr;
            ProbeEquipmentNr = probeEquipmentNr;
            Records = new GARRALIA270Device(address);
            GARRALIA.SharedClasses.GARRALIADeviceInfo info = new GARRALIA.SharedClasses.GARRALIADeviceInfo { p_EquipmentNr = equipmentNr };
            StringWriter xml = new StringWriter();
            new XmlSerializer(info.GetType()).Serialize(xml, info);
            Records.Records["DeviceInfo"] = xml.ToString();
            Records.Start();
            m_listener = new TcpListener(IPAddress.Parse(address), port);
            m_listener.Start();
            new Thread(AcceptLoop) { IsBackground = true, Name = "QC server" }.Start();
        }

        /// <summary>What the unit reads (dB): the loudest transmitter, cut at the top of the amplifier's range.</summary>
        public float Rms
        {
            get
            {
                double db = 0;
                lock (Heard)
                    foreach (TSonicTransmitter t in Heard)
                        db = Math.Max(db, t.OutputDb);
                return (float)Math.Round(Math.Min(db, 130 - Amplitude), 2);
            }
        }

        private void AcceptLoop()
        {
            while (m_running)
            {
                TcpClient c;
                try { c = m_listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(c)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient c)
        {
            using (c)
            using (NetworkStream s = c.GetStream())
            {
                byte[] buf = new byte[256];
                try
                {
                    int n;
                    while (m_running && (n = s.Read(buf, 0, buf.Length)) > 0)
                    {
                        string reply = Answer(Encoding.ASCII.GetString(buf, 0, n).Trim());
                        if (reply != null)
                        {
                            byte[] b = Encoding.ASCII.GetBytes(reply);
                            s.Write(b, 0, b.Length);
                        }
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        /// <summary>The answer to one command (null: none).</summary>
        public string Answer(string command)
        {
            lock (Commands)
                Commands.Add(command);
            if (command == "hello")
                return "hello";
            if (command == "getequimpentnr")
                return string.Format("{0},{1},{2}", EquipmentNr, Id, ProbeEquipmentNr);
            if (command == "getrms")
                return Rms.ToString("0.00", CultureInfo.InvariantCulture);
            if (command.StartsWith("setamp:"))
            {
                int amp;
                if (!int.TryParse(command.Substring(7), out amp) || amp < 0 || amp > 90)
                    return "error";
                Amplitude = amp;
                return "ok";
            }
            return "unknown";
        }

        public void Dispose()
        {
            m_running = false;
            m_listener.Stop();
            Records.Dispose();
        }
    }
}
