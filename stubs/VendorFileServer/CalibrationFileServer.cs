// Stand-in for the vendor's file server of Vigilant calibration reports (used by
// 018_VigilantManagement): under /pub/Products/VIGILANT/Vigilant/Calibration/<full_serial>/ it
// serves, for each device it knows (full serial, serial, calibration date), the calibration
// report "VGL_<serial>_report.json" ([{"date": ...}]) and the certificate
// "Test Report <full_serial> Certificate.pdf", both made from that device's record; anything
// else is 404. Other products: CalibrationFileServer.<Product>.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Text;
using System.Threading;

namespace VendorFileServer
{
    public partial class CalibrationFileServer : IDisposable
    {
        private const string BASE = "/pub/Products/VIGILANT/Vigilant/Calibration/";

        private readonly HttpListener m_listener = new HttpListener();
        private readonly Dictionary<int, Tuple<int, DateTime>> m_devices = new Dictionary<int, Tuple<int, DateTime>>();
        private Thread m_thread;

        public string Prefix { get; private set; }

        public CalibrationFileServer(string prefix)
        {
            Prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            m_listener.Prefixes.Add(Prefix);
        }

        /// <summary>Records the calibration of a device (its full serial, serial and calibration date).</summary>
        public void AddCalibration(int fullSerial, int serial, DateTime date)
        {
            lock (m_devices) m_devices[fullSerial] = Tuple.Create(serial, date);
        }

        public void Start()
        {
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true, Name = "VendorFileServer" };
            m_thread.Start();
        }

        public void Dispose()
        {
            try { m_listener.Stop(); m_listener.Close(); } catch (Exception) { }
        }

        private void Serve()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_listener.GetContext(); }
                catch (Exception) { return; }
                try { Answer(ctx); }
                catch (Exception ex) { Console.Error.WriteLine("VendorFileServer: " + ex.Message); }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
            Console.WriteLine("VendorFileServer: " + ctx.Request.HttpMethod + " " + path);
            if (path.StartsWith(BASE))
            {
                string[] parts = path.Substring(BASE.Length).Split('/');
                int fullSerial;
                Tuple<int, DateTime> device = null;
                if (parts.Length == 2 && int.TryParse(parts[0], out fullSerial))
                    lock (m_devices) m_devices.TryGetValue(fullSerial, out device);
                if (device != null)
                {
                    int serial = device.Item1;
                    DateTime date = device.Item2;
                    if (parts[1] == "VGL_" + serial + "_report.json")
                    {
                        Write(ctx, "application/json", Encoding.UTF8.GetBytes(
                            "[{\"serial\": " + serial + ", \"full_serial\": " + parts[0] + ", \"date\": \"" + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "\"}]"));
                        return;
                    }
                    if (parts[1] == "Test Report " + parts[0] + " Certificate.pdf")
                    {
                        Write(ctx, "application/pdf", Certificate(parts[0], date));
                        return;
                    }
                }
            }
            bool answered = false;
            AnswerMore(ctx, path, ref answered);   // other products' reports (CalibrationFileServer.<Product>.cs)
            if (answered) return;
            ctx.Response.StatusCode = 404;
        }

        partial void AnswerMore(HttpListenerContext ctx, string path, ref bool answered);

        /// <summary>A one-page PDF naming the device and its calibration date.</summary>
        private static byte[] Certificate(string fullSerial, DateTime date)
        {
            string text = "Calibration certificate - Vigilant " + fullSerial + " - calibrated on " + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            return Pdf(text);
        }

        /// <summary>A one-page PDF showing one line of text.</summary>
        private static byte[] Pdf(string text)
        {
            string stream = "BT /F1 14 Tf 50 750 Td (" + text + ") Tj ET";
            string[] objects =
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                "<< /Length " + stream.Length + " >>\nstream\n" + stream + "\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
            };
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Length; i++)
            {
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            pdf.Append("xref\n0 ").Append(objects.Length + 1).Append("\n0000000000 65535 f \n");
            foreach (int o in offsets) pdf.Append(o.ToString("D10")).Append(" 00000 n \n");
            pdf.Append("trailer\n<< /Size ").Append(objects.Length + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }

        private static void Write(HttpListenerContext ctx, string contentType, byte[] body)
        {
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
