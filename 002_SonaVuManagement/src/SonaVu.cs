/*
 * Holds one SonaVu device's identity and version data, read over HTTP. SonaVuConnection asks the
 * device's info endpoint on port 8008 for JSON and fills the properties. It takes the serial
 * number from the caller and derives batch year, week and month from it. SonaVuGetReport must come
 * after that, because it names the calibration PDF from the prefix and serial number set there,
 * then downloads it into a given folder. Both async operations catch their own errors and report
 * through a TaskResult rather than throwing. Helper methods turn serial numbers and firmware
 * strings into numbers.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Globalization;
using System.Xml.Serialization;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using System.IO;

namespace SonaVuManagement
{
    class SonaVu
    {
        private const string HTTP_PROTOCOL = "http://";
        private const string HTTP_PORT = "8008";
        private const string URL_SYSTEM_INFO = "/caminfo";
        private const string URL_CALIB = "ftp.vendor.example/pub/Products/SonaVu/SonaVu/Calibration/";
        private string m_linkAPI;
        private string m_fullSerialNumber;
        private string m_prefixSerialNumber;
        private string m_serialNumber;
        private long m_extranetSerialNumber;
        private string m_modelName;
        private string m_boardNumber;
        private string m_boardRevision;
        private string m_softwareVersion;
        private string m_firmwareVersion;
        private DateTime m_calibrationDate;
        private string m_calibrationReportPath;
        private int m_batchYear;
        private int m_batchWeek;
        private int m_batchMonth;
        private int m_batchNo;
        private int m_pcbIssue;

        public SonaVu() 
        {
            LinkAPI = string.Empty;
            FullSerialNumber = string.Empty;
            PrefixSerialNumber = string.Empty;
            SerialNumber = string.Empty;
            ExtranetSerialNumber = 0;
            ModelName = string.Empty;
            BoardNumber = string.Empty;
            BoardRevision = string.Empty;
            SoftwareVersion = string.Empty;
            FirmwareVersion = string.Empty;
            CalibrationDate = new DateTime();
            CalibrationReportPath = string.Empty;
            // Defaults before any connection are batch year 20 and 1 for the other batch fields.
            // Strings start empty rather than null, so Split and ToCharArray in the helpers do not
            // meet null.
            BatchYear = 20;
            BatchWeek = 1;
            BatchMonth = 1;
            BatchNo = 1;
            PcbIssue = 1;
        }

        public string LinkAPI
        {
            get => m_linkAPI;
            set => m_linkAPI = value;
        }

        public string FullSerialNumber
        {
            get => m_fullSerialNumber;
            set => m_fullSerialNumber = value;
        }

        public string PrefixSerialNumber
        {
            get => m_prefixSerialNumber;
            set => m_prefixSerialNumber = value;
        }

        public string SerialNumber
        {
            get => m_serialNumber;
            set => m_serialNumber = value;
        }

        public long ExtranetSerialNumber
        {
            get => m_extranetSerialNumber;
            set => m_extranetSerialNumber = value;
        }

        public string ModelName
        {
            get => m_modelName;
            set => m_modelName = value;
        }

        public string BoardNumber
        {
            get => m_boardNumber;
            set => m_boardNumber = value;
        }

        public string BoardRevision
        {
            get => m_boardRevision;
            set => m_boardRevision = value;
        }

        public string SoftwareVersion
        {
            get => m_softwareVersion;
            set => m_softwareVersion = value;
        }

        public string FirmwareVersion
        {
            get => m_firmwareVersion;
            set => m_firmwareVersion = value;
        }

        public DateTime CalibrationDate
        {
            get => m_calibrationDate;
            set => m_calibrationDate = value;
        }

        public string CalibrationReportPath
        {
            get => m_calibrationReportPath;
            set => m_calibrationReportPath = value;
        }

        public int BatchYear
        {
            get => m_batchYear;
            set => m_batchYear = value;
        }

        public int BatchWeek
        {
            get => m_batchWeek;
            set => m_batchWeek = value;
        }

        public int BatchMonth
        {
            get => m_batchMonth;
            set => m_batchMonth = value;
        }

        public int BatchNo
        {
            get => m_batchNo;
            set => m_batchNo = value;
        }

        public int PcbIssue
        {
            get => m_pcbIssue;
            set => m_pcbIssue = value;
        }

        public async Task<TaskResult> SonaVuConnection(string ipAddress, string serialNumber)
        {
            // Starts as a failure with an empty message. Only a fully parsed response sets Status
            // to true; every caught exception leaves it false and fills Message.
            TaskResult tResult = new TaskResult(false, string.Empty);
            
            try
            {
                // Connection
                string sonaVuBaseAddress = HTTP_PROTOCOL + ipAddress;
                
                using (HttpClient client = new HttpClient())
                {
                    // Define the connection timeout
                    client.Timeout = TimeSpan.FromSeconds(30);
                    
                    // Connection to the SonaVu API
                    client.BaseAddress = new Uri(sonaVuBaseAddress);
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                    string urlApi = sonaVuBaseAddress + ":" + HTTP_PORT + URL_SYSTEM_INFO;

                    using (HttpResponseMessage responseApi = await client.GetAsync(urlApi))
                    {
                        if (responseApi.IsSuccessStatusCode)
                        {
                            using (HttpContent contentApi = responseApi.Content)
                            {
                                string apiJsonObj = await contentApi.ReadAsStringAsync();
                                // Malformed text makes JObject.Parse throw a JsonException, caught
                                // below. A missing key makes the indexer return null, so the
                                // ToString calls below throw NullReferenceException, which reaches
                                // the general catch.
                                JObject vigilantData = JObject.Parse(apiJsonObj);

                                // SonaVu received the following parameters from the API
                                LinkAPI = urlApi;
                                FullSerialNumber = vigilantData["serialNumber"].ToString();
                                // Order matters here. The prefix is read from FullSerialNumber,
                                // assigned just above, and ExtranetSerialNumber needs both the
                                // prefix and SerialNumber already set.
                                PrefixSerialNumber = GetSerialNumberPrefix(); // Added to dissociate extra characters
                                SerialNumber = serialNumber;
                                ExtranetSerialNumber = GetExtranetSerialNumber();
                                ModelName = vigilantData["modelName"].ToString();
                                BoardNumber = vigilantData["boardNumber"].ToString();
                                BoardRevision = vigilantData["boardRevision"].ToString();
                                SoftwareVersion = vigilantData["softwareVersion"].ToString();
                                // The firmware version is the mainController entry nested inside
                                // softwareVersion, while SoftwareVersion keeps the JSON text of
                                // the whole object.
                                FirmwareVersion = vigilantData["softwareVersion"]["mainController"].ToString();
                                // The first two characters of the caller's serial number give the
                                // batch year and the next two the week. A serial shorter than four
                                // characters throws ArgumentOutOfRangeException, and non-digits
                                // throw FormatException; both end in the general catch.
                                BatchYear = GetBatchYearFromSerialNumber(serialNumber);
                                BatchWeek = GetBatchWeekFromSerialNumber(serialNumber);
                                BatchNo = 1; // For now fixed at 1 until properly analyzed if needed to retrieve from serial number
                                PcbIssue = 1; // For now fixed at 1 until properly analyzed if needed to retrieve from serial number
                                // ToFourDigitYear expands the two-digit year through the
                                // calendar's two-digit-year window, for example 23 becomes 2023
                                // under the usual Gregorian setting.
                                int batchFourDigitYear = CultureInfo.CurrentCulture.Calendar.ToFourDigitYear(BatchYear);
                                BatchMonth = GetWeekNumberOfMonth(batchFourDigitYear, BatchWeek); // Retrieved a month based on the batch year and the batch week

                                tResult.Status = true;
                            }
                        }
                        else
                        {
                            // The general handler below catches this too, so callers only see its
                            // text in the Message of a failed result.
                            throw new Exception("Vigilant information could not be retrieved from the API.");
                        }
                    }
                }
            }
            catch (HttpRequestException hre)
            {
                tResult.Message = "An error occurred. " + hre.Message;
            }
            catch (NotSupportedException nse)
            {
                tResult.Message = "The content type is not supported. " + nse.Message;
            }
            catch (JsonException je)
            {
                tResult.Message = "Invalid JSON. " + je.Message;
            }
            catch (Exception ex)
            {
                tResult.Message = "An error occured. " + ex.Message;
            }

            return tResult;
        }

        public async Task<TaskResult> SonaVuGetReport(string sonavuReportFolder)
        {
            TaskResult tResult = new TaskResult(false, string.Empty);
            // Check the calibration report

            try
            {
                // The file name is prefix plus serial, for example SV23- and 12345678 give
                // SV23-12345678.pdf. Without a prior connection both are empty and the name is
                // just .pdf.
                string pdfFileName = PrefixSerialNumber + SerialNumber + ".pdf";
                string reportPath = Path.Combine(sonavuReportFolder, pdfFileName);
                // Rejects a name that, once combined and resolved, lands outside the chosen
                // folder, such as one holding .. segments or a rooted path built from device data.
                if (!IsPathInsideFolder(sonavuReportFolder, reportPath))
                {
                    throw new Exception("Invalid calibration report file name: " + pdfFileName);
                }
                
                // The host comes from application settings, and the remote folder path is fixed.
                string calibrationUrl = HTTP_PROTOCOL + Properties.SonaVuManagement.Default.SonaVu_CalibrationServer + "/pub/Products/SonaVu/SonaVu/Calibration/";
                string urlPDF = calibrationUrl + pdfFileName;
                using (HttpClient client = new HttpClient())
                {
                    // Define the connection timeout
                    client.Timeout = TimeSpan.FromSeconds(30);

                    // This first request only checks the status code; the file body is then
                    // fetched by a second request through GetStreamAsync.
                    using (HttpResponseMessage responseApi = await client.GetAsync(urlPDF))
                    {
                        if (responseApi.IsSuccessStatusCode)
                        {
                            using (Stream stream = await client.GetStreamAsync(urlPDF))
                            {
                                // CalibrationReportPath is set before the copy starts, so it names
                                // the target even if writing then fails. FileMode.Create
                                // overwrites an existing report with the same name.
                                CalibrationReportPath = reportPath;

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
            catch (HttpRequestException hre)
            {
                tResult.Message = "An error occurred. " + hre.Message;
            }
            catch (NotSupportedException nse)
            {
                tResult.Message = "The content type is not supported. " + nse.Message;
            }
            catch (Exception ex)
            {
                tResult.Message = "An error occured. " + ex.Message;
            }
            return tResult;
        }

        private static bool IsPathInsideFolder(string folder, string path)
        {
            // Both paths are made absolute, and the base gets exactly one trailing separator, so a
            // sibling folder such as Reports2 does not match the base Reports. An empty or null
            // folder stands for the current directory, and the comparison ignores case.
            string baseFull = Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(path);
            return fullPath.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns true when SerialNumber has at least one character other than '0', and the loop
        /// stops at the first such character. An empty serial or one of all zeros, such as
        /// 00000000, gives false.
        /// </summary>
        public bool SerialNumberIsValid()
        {
            char[] cphr;
            cphr = SerialNumber.ToCharArray();
            bool blnSN = false;


            for (int i = 0; i < cphr.Length && blnSN==false; i++)
            {
                if (cphr[i] != '0') blnSN = true;
            }

            return blnSN;
        }

        /// <summary>
        /// Does the same split as GetSerialNumberPrefix, but also takes the part after the first
        /// '-' as SerialNumber and reads the batch year and week from it. Its Substring and Convert
        /// calls throw on a part shorter than four characters or one with non-digits.
        /// </summary>
        private void SplitFullSerialNumber()
        {
            char splitChar = '-';
            string[] LotCode;
            LotCode = FullSerialNumber.Split(splitChar);
            if (LotCode.Length >= 1) 
            { 
                PrefixSerialNumber = LotCode[0]; 
                PrefixSerialNumber += splitChar.ToString(); 
            }
            if (LotCode.Length >= 2)
            {
                SerialNumber = LotCode[1];
                BatchYear = Convert.ToInt32(SerialNumber.Substring(0, 2));
                BatchWeek = Convert.ToInt32(SerialNumber.Substring(2, 2));
            }
        }

        int  GetBatchYearFromSerialNumber(string serialNumber)
        {
            return Convert.ToInt32(serialNumber.Substring(0, 2));
        }

        int GetBatchWeekFromSerialNumber(string serialNumber)
        {
            return Convert.ToInt32(serialNumber.Substring(2, 2));
        }

        /// <summary>
        /// Returns a month, not a week: it adds whole weeks to January 1. For year 2023 and week
        /// 10, 1 Jan plus 63 days is 5 Mar, giving 3. Week 0 steps back to 25 Dec and gives 12, and
        /// a week past 53 rolls into the next January.
        /// </summary>
        int GetWeekNumberOfMonth(int year, int week)
        {
            DateTime startOfYear = new DateTime(year, 1, 1);
            startOfYear = startOfYear.AddDays(7 * (week - 1));
            return startOfYear.Month;
        }

        /// <summary>
        /// Keeps the text before the first '-' and puts the dash back, so SV23-12345678 gives
        /// SV23-. Split always returns at least one element, so a value with no dash gives the
        /// whole string plus '-'.
        /// </summary>
        string GetSerialNumberPrefix()
        {
            char splitChar = '-';
            string[] LotCode;
            string serialNumberPrefix = string.Empty;
            LotCode = FullSerialNumber.Split(splitChar);
            if (LotCode.Length >= 1)
            {
                serialNumberPrefix = LotCode[0];
                serialNumberPrefix += splitChar.ToString();
            }
            return serialNumberPrefix;
        }

        private long GetExtranetSerialNumber()
        {
            // This is the same prefix-plus-serial combination used for the report file name.
            string extranetSerialNumber = PrefixSerialNumber + SerialNumber;
            return ParseFullSerialNumberToInt(extranetSerialNumber);
        }

        private long ParseFullSerialNumberToInt(string fullSerialNumber)
        {
            // Removes every SV and '-' so only digits should remain, for example SV23- plus
            // 12345678 becomes 2312345678. Any other character, or an empty result, makes
            // Convert.ToInt64 throw FormatException. Inside SonaVuConnection that lands in its
            // general catch.
            fullSerialNumber = fullSerialNumber.Replace("SV","").Replace("-", "");
            // "SVyy-" and 8 digits make 10 digits: from yy = 22 on they pass int.MaxValue.
            return Convert.ToInt64(fullSerialNumber);
        }

        public int ParseFirmwareVersionToInt()
        {
            // Keeps digits and dots, then drops the dots, so v1.2.3-beta becomes 123. An empty
            // result, or one too large for int, fails TryParse and raises an exception.
            string version = Regex.Replace(FirmwareVersion, @"[^0-9.]", "").Replace(".", "");
            if (!int.TryParse(version, out int firmwareVersion))
            {
                firmwareVersion = 0;
                throw new Exception("The version of firmware is not retrieved correctly.");
            }

            return firmwareVersion;
        }

        /// <summary>
        /// Applies the same conversion to a string passed in by the caller instead of
        /// FirmwareVersion. A null argument makes Regex.Replace throw ArgumentNullException.
        /// </summary>
        public int ParseFirmwareVersionToInt(string firmwareVersion)
        {
            string version = Regex.Replace(firmwareVersion, @"[^0-9.]", "").Replace(".", "");
            if (!int.TryParse(version, out int firmwareVersionSaved))
            {
                firmwareVersionSaved = 0;
                throw new Exception("The version of firmware is not retrieved correctly.");
            }

            return firmwareVersionSaved;
        }

        public string SonaVuSystemInfo()
        {
            // The serial number is shown as prefix plus number, matching the report file name and
            // the extranet number.
            string systemInfo = "Serial Number: " + PrefixSerialNumber + SerialNumber + Environment.NewLine +
                                "Model: " + ModelName + Environment.NewLine +
                                "Board Number: " + BoardNumber + Environment.NewLine +
                                "Board Revision: " + BoardRevision + Environment.NewLine;
            return systemInfo;
        }

        /// <summary>
        /// Result object that the async operations return in place of exceptions. Status tells
        /// whether the work succeeded, and Message holds the failure text, which stays empty on
        /// success.
        /// </summary>
        public class TaskResult
        {
            private bool m_status = default;
            private string m_message = default;

            public bool Status
            {
                get => m_status;
                set => m_status = value;
            }

            public string Message
            {
                get => m_message;
                set => m_message = value;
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
    }
}
