// Stand-in for the vendor's file server of calibration reports: the SonaVu reports (used by
// 002_SonaVuManagement). Under /pub/Products/SonaVu/SonaVu/Calibration/ it serves, for each
// camera it knows (serial number "SVyy-nnnnnnnn", calibration date), the report
// "<serial number>.pdf" made from that camera's record.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;

namespace VendorFileServer
{
    public partial class CalibrationFileServer
    {
        private const string SONAVU_BASE = "/pub/Products/SonaVu/SonaVu/Calibration/";

        private readonly Dictionary<string, DateTime> m_sonavus = new Dictionary<string, DateTime>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Records the calibration of a SonaVu camera (its serial number and calibration date).</summary>
        public void AddSonaVuCalibration(string serialNumber, DateTime date)
        {
            lock (m_sonavus) m_sonavus[serialNumber] = date;
        }

        partial void AnswerMore(HttpListenerContext ctx, string path, ref bool answered)
        {
            if (!path.StartsWith(SONAVU_BASE) || !path.EndsWith(".pdf")) return;
            string serialNumber = path.Substring(SONAVU_BASE.Length, path.Length - SONAVU_BASE.Length - 4);
            DateTime date;
            bool known;
            lock (m_sonavus) known = m_sonavus.TryGetValue(serialNumber, out date);
            if (!known) return;
            Write(ctx, "application/pdf", Pdf("Calibration report - SonaVu " + serialNumber + " - calibrated on " + date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));
            answered = true;
        }
    }
}
