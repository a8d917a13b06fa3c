// Stand-in for the Vigilant device's HTTP interface (used by 018_VigilantManagement): "/" redirects
// to "/<id>/", and "/<id>/rest/info/system" answers the device's system info as JSON to a request
// carrying Basic authentication with the device's login and password (401 otherwise). The answer
// is made from the device's own state (its id, serials, board, licence, firmware version).
using System;
using System.Net;
using System.Text;
using System.Threading;

namespace VigilantDevice
{
    public class VigilantDeviceServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private Thread m_thread;

        public string Prefix { get; private set; }
        public string Id { get; set; } = "vgl0001";
        public string Login { get; set; } = "admin";
        public string Password { get; set; } = "vigilant";
        public string Host { get; set; } = "vigilant-0001";
        public int FullSerial { get; set; } = 20240117;
        public int Serial { get; set; } = 117;
        public int BoardRevision { get; set; } = 3;
        public string BoardModel { get; set; } = "VGL-MB";
        public bool LicenceEnabled { get; set; } = true;
        public int CpuSerial { get; set; } = 305419896;
        public string Version { get; set; } = "2.4.1-release";

        /// <summary>Number of system-info requests refused for a wrong login or password.</summary>
        public int RefusedRequests { get; private set; }

        public VigilantDeviceServer(string prefix)
        {
            Prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            m_listener.Prefixes.Add(Prefix);
        }

        public void Start()
        {
            m_listener.Start();
            m_thread = new Thread(Serve) { IsBackground = true, Name = "VigilantDevice" };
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
                catch (Exception ex) { Console.Error.WriteLine("VigilantDevice: " + ex.Message); }
                finally { try { ctx.Response.Close(); } catch (Exception) { } }
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath;
            Console.WriteLine("VigilantDevice: " + ctx.Request.HttpMethod + " " + path);
            if (path == "/")
            {
                ctx.Response.StatusCode = 302;
                ctx.Response.RedirectLocation = "/" + Id + "/";
                return;
            }
            if (path == "/" + Id + "/")
            {
                Write(ctx, 200, "text/html", "<html><body>Vigilant " + Host + "</body></html>");
                return;
            }
            if (path == "/" + Id + "/rest/info/system")
            {
                if (!Authorized(ctx.Request.Headers["Authorization"]))
                {
                    RefusedRequests++;
                    ctx.Response.AddHeader("WWW-Authenticate", "Basic realm=\"Vigilant\"");
                    Write(ctx, 401, "application/json", "{\"error\":\"unauthorized\"}");
                    return;
                }
                string json = "{"
                    + "\"host\":\"" + Host + "\","
                    + "\"full_serial\":" + FullSerial + ","
                    + "\"serial\":" + Serial + ","
                    + "\"board_revision\":" + BoardRevision + ","
                    + "\"board_model\":\"" + BoardModel + "\","
                    + "\"lic_enabled\":" + (LicenceEnabled ? "true" : "false") + ","
                    + "\"cpu_serial\":" + CpuSerial + ","
                    + "\"version\":\"" + Version + "\""
                    + "}";
                Write(ctx, 200, "application/json", json);
                return;
            }
            Write(ctx, 404, "text/plain", "Not found: " + path);
        }

        private bool Authorized(string header)
        {
            if (string.IsNullOrEmpty(header) || !header.StartsWith("Basic ")) return false;
            string pair;
            try { pair = Encoding.ASCII.GetString(Convert.FromBase64String(header.Substring(6).Trim())); }
            catch (FormatException) { return false; }
            return pair == Login + ":" + Password;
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
