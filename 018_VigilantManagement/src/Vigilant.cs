/*
 * Represents one networked device reached over HTTP and the calibration files kept about it on a
 * configured server. VigilantConnection must run first: it finds the device ID from the URL the
 * landing page ends on, reads the system-info REST endpoint with Basic authentication, and fills
 * this instance's identity fields from the JSON. VigilantGetCalibrationDate and VigilantGetReport
 * then build server URLs from FullSerial and Serial, so they rely on those values being set. Each
 * async operation reports through a TaskResult instead of throwing, and the remaining methods only
 * read the stored fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VigilantManagement
{
    /// <summary>
    /// Defines a class for Vigilant instance.
    /// </summary>
    internal class Vigilant
    {
        private const string HTTP_PROTOCOL = "http://";
        private const string URL_SYSTEM_INFO = "rest/info/system";
        /// <summary>
        /// Read once, when the type is first used, from application settings; HTTP_PROTOCOL is
        /// prepended later, so this only forms a valid URL if the setting holds a host and path
        /// without a scheme.
        /// </summary>
        private static readonly string URL_CALIB = Properties.VigilantManagement.Default.Vigilant_CalibrationServer + "/pub/Products/VIGILANT/Vigilant/Calibration/";

        private string m_linkAPI;
        private string m_vigilantID;
        private string m_vigilantPassword;
        private string m_host;
        /// <summary>
        /// FullSerial and Serial come from the device JSON and are the only inputs to the
        /// calibration URLs and file names below.
        /// </summary>
        private int m_fullSerial;
        private int m_serial;
        private int m_boardRevision;
        private string m_boardModel;
        private string m_license;
        private int m_cpuSerial;
        private string m_firmwareVersion;
        /// <summary>
        /// Set only by VigilantGetCalibrationDate; until then it keeps the DateTime.MinValue value
        /// from the constructor.
        /// </summary>
        private DateTime m_CalibrationDate;
        private string m_CalibrationReportPath;

        /// <summary>
        /// Starts every string as empty and every number as zero, so callers can read any property
        /// before a connection without meeting null.
        /// </summary>
        public Vigilant()
        {
            LinkAPI = string.Empty;
            VigilantID = string.Empty;
            VigilantPassword = string.Empty;
            Host = string.Empty;
            FullSerial = 0;
            Serial = 0;
            BoardRevision = 0;
            BoardModel = string.Empty;
            License = string.Empty;
            CPUSerial = 0;
            FirmwareVersion = string.Empty;
            CalibrationDate = new DateTime();
            CalibrationReportPath = string.Empty;
        }

        public string LinkAPI
        {
            get { return m_linkAPI; }
            set { m_linkAPI = value; }
        }

        public string VigilantID 
        { 
            get { return m_vigilantID; }
            set { m_vigilantID = value; }
        }

        public string VigilantPassword
        {
            get { return m_vigilantPassword; }
            set { m_vigilantPassword = value; }
        }

        public int FullSerial 
        {
            get { return m_fullSerial; }
            set { m_fullSerial = value; }
        }

        public int Serial 
        {
            get { return m_serial; }
            set { m_serial = value; }
        }

        public string Host 
        { 
            get { return m_host; }
            set { m_host = value; }
        }

        public int BoardRevision
        {
            get { return m_boardRevision; }
            set { m_boardRevision = value; }
        }

        public string BoardModel
        {
            get { return m_boardModel; }
            set { m_boardModel = value; }
        }

        public string License
        {
            get { return m_license; }
            set { m_license = value; }
        }

        public int CPUSerial
        {
            get { return m_cpuSerial; }
            set { m_cpuSerial = value; }
        }

        public string FirmwareVersion
        {
            get { return m_firmwareVersion; }
            set { m_firmwareVersion = value; }
        }

        public DateTime CalibrationDate
        {
            get { return m_CalibrationDate; }
            set { m_CalibrationDate = value; }
        }

        public string CalibrationReportPath
        {
            get { return m_CalibrationReportPath; }
            set { m_CalibrationReportPath = value; }
        }
        /// <summary>
        /// Task result class.
        /// </summary>
        public class TaskResult
        {
            /// <summary>
            /// Outcome returned by every async operation: Status is true only when the whole
            /// operation finished, and Message carries the caught exception text otherwise, staying
            /// empty on success.
            /// </summary>
            private bool m_status;
            private string m_message;
            public bool Status
            {
                get { return m_status; }
                set { m_status = value; }
            }
            public string Message
            {
                get { return m_message; }
                set { m_message = value; }
            }

            public TaskResult()
            {
                Status = false;
                Message = string.Empty;
            }
            public TaskResult(bool result, string message)
            {
                Status = result;
                Message = message;
            }
        }

        /// <summary>
        /// Performs two GETs on one client: the first, unauthenticated, finds the device ID, and
        /// the second, with credentials, reads the system info; any failure ends up in the returned
        /// Message rather than propagating.
        /// </summary>
        public async Task<TaskResult> VigilantConnection(string ipAddress, string login, string password)
        {
            TaskResult tResult = new TaskResult(false,string.Empty);
            try
            {
                // The trailing slash matters because the ID segment and URL_SYSTEM_INFO are
                // appended with no separator of their own.
                string urlBase = HTTP_PROTOCOL + ipAddress + "/";

                using (HttpClient client = new HttpClient())
                {
                    string vigilantID;

                    client.Timeout = TimeSpan.FromSeconds(30.0);
                    client.BaseAddress = new Uri(urlBase);

                    // The default handler follows redirects, so RequestMessage.RequestUri is the
                    // address the device finally served, not necessarily urlBase.
                    using (HttpResponseMessage response = await client.GetAsync(urlBase))
                    {
                        if (response.IsSuccessStatusCode == true)
                        {
                            string[] uri = response.RequestMessage.RequestUri.Segments;

                            if (uri.Length > 1)
                            {
                                vigilantID = uri[1];
                                string urlApi = urlBase;

                                if (vigilantID != string.Empty)
                                    urlApi = urlBase + vigilantID + URL_SYSTEM_INFO;

                                // Builds the Basic scheme value: login and password joined by a
                                // colon, then Base64-encoded.
                                byte[] byteArray = Encoding.ASCII.GetBytes(login + ":" + password);

                                // Authentication header
                                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                                // Accept header
                                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                                using (HttpResponseMessage responseApi = await client.GetAsync(urlApi))
                                {
                                    if (responseApi.IsSuccessStatusCode == true)
                                    {
                                        using (HttpContent contentApi = responseApi.Content)
                                        {
                                            string contentResult = await contentApi.ReadAsStringAsync();

                                            // Malformed text throws a JsonException subclass,
                                            // caught below with the "Invalid JSON." prefix.
                                            JObject rjson = JObject.Parse(contentResult);

                                            // Fields are assigned one by one, so if a later key
                                            // fails, the earlier ones keep their new values while
                                            // Status stays false.
                                            VigilantPassword = password;
                                            LinkAPI = urlApi;
                                            // Drops the last character, the trailing slash of the
                                            // segment, so "ABC/" is stored as "ABC".
                                            VigilantID = vigilantID.Remove(vigilantID.Length - 1);
                                            // A missing string key yields a null token and
                                            // ToString throws, landing in the general catch; a
                                            // missing numeric key passes null to Convert.ToInt32,
                                            // which gives 0.
                                            Host = rjson["host"].ToString();
                                            FullSerial = Convert.ToInt32(rjson["full_serial"]);
                                            Serial = Convert.ToInt32(rjson["serial"]);
                                            BoardRevision = Convert.ToInt32(rjson["board_revision"]);
                                            BoardModel = rjson["board_model"].ToString();
                                            License = rjson["lic_enabled"].ToString();
                                            CPUSerial = Convert.ToInt32(rjson["cpu_serial"]);
                                            FirmwareVersion = rjson["version"].ToString();

                                            // Reached only after every field has been read, so
                                            // Status true means all of them were refreshed.
                                            tResult.Status = true;
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("Vigilant information could not be retrieved from the API.");
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("The Vigilant ID is not retrieved!");
                            }
                        }
                    }
                }
            }
            catch (HttpRequestException e)
            {
                tResult.Message = "An error occurred. " + e.Message;
            }
            catch (NotSupportedException e)
            {
                tResult.Message = "The content type is not supported. " + e.Message;
            }
            catch (JsonException e)
            {
                tResult.Message = "Invalid JSON. " + e.Message;
            }
            catch (Exception e)
            {
                tResult.Message = "An error occured. " + e.Message;
            }

            return tResult;
        }

        /// <summary>
        /// Tries three report names in a fixed order under the FullSerial folder and stores the
        /// date from the first one the server returns.
        /// </summary>
        public async Task<TaskResult> VigilantGetCalibrationDate()
        {
            TaskResult tResult = new TaskResult();
            try
            {
                string urlBase = HTTP_PROTOCOL + URL_CALIB + FullSerial.ToString() + "/";
                // With Serial 123 the names are T8_123_report.json, VGL_123_report.json and
                // PCM-VGL_123_report.json.
                string[] possibleJsonFileNames = { $"T8_{Serial}_report.json", $"VGL_{Serial}_report.json", $"PCM-VGL_{Serial}_report.json" };

                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(30.0);
                    HttpResponseMessage responseApi = null;
                    string urlJSON = string.Empty;

                    // After the loop, responseApi and urlJSON hold the last attempt, so when all
                    // three fail the error message names the third URL.
                    foreach (var jsonFileName in possibleJsonFileNames)
                    {
                        urlJSON = urlBase + jsonFileName;
                        responseApi = await client.GetAsync(urlJSON);
                        if (responseApi.IsSuccessStatusCode)
                        {
                            break; // Stop checking if a valid JSON file is found
                        }
                    }

                    if (responseApi != null && responseApi.IsSuccessStatusCode)
                    {
                        using (HttpContent contentApi = responseApi.Content)
                        {
                            string contentResult = await contentApi.ReadAsStringAsync();
                            // Strips every leading '[' and trailing ']' so a one-element JSON
                            // array parses as a single object; an array of several objects still
                            // fails to parse and reports invalid JSON.
                            string jsonResult = contentResult.TrimStart('[').TrimEnd(']');
                            JObject rjson = JObject.Parse(jsonResult);
                            string date = rjson["date"].ToString();

                            // Convert.ToDateTime parses with the current culture, so the date text
                            // must match it.
                            CalibrationDate = Convert.ToDateTime(date);

                            tResult.Status = true;
                        }
                    }
                    else
                    {
                        throw new Exception("Error to read calibration date in the file at the following path: " + urlJSON.ToString());
                    }
                }
            }
            catch (HttpRequestException e)
            {
                tResult.Message = "An error occurred. " + e.Message;
            }
            catch (NotSupportedException e)
            {
                tResult.Message = "The content type is not supported. " + e.Message;
            }
            catch (JsonException e)
            {
                tResult.Message = "Invalid JSON. " + e.Message;
            }
            catch (Exception e)
            {
                tResult.Message = "An error occured. " + e.Message;
            }

            return tResult;
        }

        /// <summary>
        /// Saves the certificate PDF for FullSerial into the given folder and records the local
        /// path.
        /// </summary>
        public async Task<TaskResult> VigilantGetReport(string vigilantReportFolder)
        {
            TaskResult tResult = new TaskResult();
            try
            {
                // With FullSerial 4567 the name is "Test Report 4567 Certificate.pdf", used both
                // on the server and on disk.
                string pdfFileName = "Test Report " + FullSerial.ToString() + " Certificate.pdf";
                string urlBase = HTTP_PROTOCOL + URL_CALIB + FullSerial.ToString() + "/";
                string urlPDF = urlBase + pdfFileName;

                using (HttpClient client = new HttpClient())
                {
                    client.Timeout = TimeSpan.FromSeconds(30.0);
                    using (HttpResponseMessage responseApi = await client.GetAsync(urlPDF))
                    {
                        if (responseApi.IsSuccessStatusCode == true)
                        {
                            // GetStreamAsync sends its own request for the same URL, and that
                            // stream is what gets saved.
                            using (Stream stream = await client.GetStreamAsync(urlPDF))
                            {
                                // Set before the file is written, so it holds the new path even if
                                // the copy then fails.
                                CalibrationReportPath = Path.Combine(vigilantReportFolder, pdfFileName);

                                // FileMode.Create replaces any existing file with the same name.
                                using (FileStream fileStream = new FileStream(CalibrationReportPath, FileMode.Create))
                                {
                                    await stream.CopyToAsync(fileStream);
                                    tResult.Status = true;
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("Unable to download the certificate at the following path: " + urlPDF.ToString());
                        }
                    }
                }
            }
            catch (HttpRequestException e)
            {
                tResult.Message = "An error occurred. " + e.Message;
            }
            catch (NotSupportedException e)
            {
                tResult.Message = "The content type is not supported. " + e.Message;
            }
            catch (Exception e)
            {
                tResult.Message = "An error occured. " + e.Message;
            }

            return tResult;
        }

        /// <summary>
        /// Uses the version read by VigilantConnection, so it throws if no connection has filled
        /// FirmwareVersion.
        /// </summary>
        public int ParseFirmwareVersionToInt()
        {
            return ParseFirmwareVersionToInt(FirmwareVersion);
        }

        /// <summary>
        /// Keeps the text before the first '-', removes the dots and parses the digits:
        /// "1.2.3-beta" gives "1.2.3", then "123", then 123.
        /// </summary>
        public int ParseFirmwareVersionToInt(string firmwareVersion)
        {
            if (string.IsNullOrWhiteSpace(firmwareVersion))
            {
                throw new Exception("The version of firmware is empty.");
            }

            string[] firmwareVersionTab = firmwareVersion.Split('-');
            string firmwareVersionNoSuffix = firmwareVersionTab[0];
            string s = firmwareVersionNoSuffix.Replace(".", "");

            int i;
            // Letters, spaces or a value above Int32.MaxValue make TryParse fail and raise the
            // exception below.
            if (!Int32.TryParse(s, out i))
            {
                throw new Exception("The version of firmware is not retrieved correctly.");
            }

            return i;
        }

        /// <summary>
        /// Writes each field as "Label: value" followed by a newline, the last line included; Host,
        /// BoardRevision and FirmwareVersion are not shown.
        /// </summary>
        public string VigilantSystemInfo()
        {
            return "Vigilant ID: " + VigilantID + System.Environment.NewLine +
                   "Password: " + VigilantPassword + System.Environment.NewLine +
                   "Full Serial: " + FullSerial.ToString() + System.Environment.NewLine +
                   "Serial: " + Serial.ToString() + System.Environment.NewLine +
                   "Board Model: " + BoardModel + System.Environment.NewLine +
                   "License: " + License + System.Environment.NewLine +
                   "CPU Serial: " + CPUSerial.ToString() + System.Environment.NewLine;
        }
    }
}
