// Stand-in for the SonaVu camera's HTTP interface (used by 002_SonaVuManagement): GET /caminfo
// answers the camera's info as JSON (serial number "SVyy-<8 digits>", model, board number and
// revision, software versions) to a request that accepts JSON (406 otherwise); the answer is made
// from the camera's own state. Anything else is 404.
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace SonaVuCamera
{
    public class SonaVuCameraServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private Thread m_thread;

        public string Prefix { get; private set; }
        public string SerialNumber { get; set; } = "SV20-21150042";
        public string ModelName { get; set; } = "SonaVu";
        public string BoardNumber { get; set; } = "SVB-0042";
        public string BoardRevision { get; set; } = "C";
        public string MainControllerVersion { get; set; } = "1.4.2";
        public string DspVersion { get; set; } = "2.0.7";

        /// <summary>Number of /caminfo requests answered.</summary>
        public int InfoRequests { get; private set; }

        public SonaVuCameraServer(string prefix)
        {
            Prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            m_listener.Prefixes.Add(Prefix);
        }

        public void Start()
        {
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true, Name = "SonaVuCamera" };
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
                catch (Exception ex) { Console.Error.WriteLine("SonaVuCamera: " + ex.Message); }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            Console.WriteLine("SonaVuCamera: " + ctx.Request.HttpMethod + " " + path);
            if (path == "/caminfo" && ctx.Request.HttpMethod == "GET")
            {
                string accept = ctx.Request.Headers["Accept"] ?? "*/*";
                if (accept.IndexOf("application/json", StringComparison.OrdinalIgnoreCase) < 0 && accept.IndexOf("*/*", StringComparison.Ordinal) < 0)
                {
                    Write(ctx, 406, "text/plain", "Only application/json is served.");
                    return;
                }
                InfoRequests++;
                string json = "{"
                    + "\"serialNumber\":\"" + SerialNumber + "\","
                    + "\"modelName\":\"" + ModelName + "\","
                    + "\"boardNumber\":\"" + BoardNumber + "\","
                    + "\"boardRevision\":\"" + BoardRevision + "\","
                    + "\"softwareVersion\":{\"mainController\":\"" + MainControllerVersion + "\",\"dsp\":\"" + DspVersion + "\"}"
                    + "}";
                Write(ctx, 200, "application/json", json);
                return;
            }
            Write(ctx, 404, "text/plain", "Not found: " + path);
        }

        private static void Write(HttpListenerContext ctx, int status, string contentType, string body)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
