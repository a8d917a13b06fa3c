/*
 * Fills a Word calibration report template with operator, device, probe and measurement data, then
 * saves it and optionally prints or opens it. The public Generate picks embedded template bytes by
 * tsonic and operator company and writes them to disk. It then passes that path to the private
 * Generate, which replaces $ placeholders, fills numbered bookmarks per measurement position and
 * marks values against the tolerance band. It finally adds the signature, protects and saves the
 * document, falling back to a Reports folder if saving fails. Members read here, such as Operator,
 * Device, Probe, QCDevice, Tolerance, IsConform and ReportDocPath, must be set before Generate is
 * called. CreateVerificationList builds a separate per-level record list from the same kind of
 * arrays.
 */
using System;
using System.Collections.Generic;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA.SharedClasses;
using SensorReadout.Properties;
using System.IO;
using System.Runtime.InteropServices;

namespace SensorReadout
{
    public partial class ReportGenerator : GenericReportGenerator
    {
        /// <summary>
        /// Chooses and extracts the template, then delegates the filling to the private overload. A
        /// tsonic of 1 selects the T1 template and any other value selects T9. A matching company
        /// then overrides that choice. Returns the message built by the private Generate.
        /// </summary>
        public string Generate(byte tsonic, byte[] level_value, float[] before, float[] after,
            float[] refValue, byte[] functionnal_status, bool[] sensor_test, bool _openDocument, bool _printDocument, string _printer)
        {
            string reportDocPath = ReportDocPath;
            // Templates are written under the save storage folder, in the subfolder named by the
            // ReportTemplate_Calibration_Location setting, rather than read from resources
            // directly by Word.
            string pathToResources = Path.Combine(General.GetSaveStorageFolder(), Properties.SensorReadOut.Default.ReportTemplate_Calibration_Location);
            string templateFileName = null;
            byte[] templateSourceBytes = null;
            // Only the exact value 1 picks T1; for example tsonic 9 and tsonic 0 both end up on
            // the T9 template.
            if (tsonic == 1)
            {
                templateFileName = Properties.SensorReadOut.Default.ReportTemplate_Calibration_T1_EN;
                templateSourceBytes = Properties.Resources.CalibrationT1Report;
            }
            else
            {
                templateFileName = Properties.SensorReadOut.Default.ReportTemplate_Calibration_T9_EN;
                templateSourceBytes = Properties.Resources.CalibrationT9Report;
            }
            int prisavioId = Properties.SensorReadOut.Default.ReportTemplate_CompanyIdPrisavio;
            // The override replaces both the file name and the bytes, so the file written always
            // carries the name that matches its content.
            if (Operator.Company.Id == prisavioId)
            {
                if (tsonic == 1)
                {
                    templateFileName = Properties.SensorReadOut.Default.ReportTemplate_Calibration_T1_PRISAVIO_EN;
                    templateSourceBytes = Properties.Resources.CalibrationT1ReportPRISAVIO;
                }
                else
                {
                    templateFileName = Properties.SensorReadOut.Default.ReportTemplate_Calibration_T9_PRISAVIO_EN;
                    templateSourceBytes = Properties.Resources.CalibrationT9ReportPRISAVIO;
                }
            }

            string templateFullName = Path.Combine(pathToResources, templateFileName);

            // Both the output folder and the template folder are created up front, so neither the
            // template write nor the later save hits a missing directory.
            if (!Directory.Exists(ReportDocDir))
            {
                Directory.CreateDirectory(ReportDocDir);
            }

            if (!Directory.Exists(pathToResources))
            {
                Directory.CreateDirectory(pathToResources);
            }

            try
            {
                if (templateFileName == null)
                {
                    return string.Empty;
                }
                // The template is rewritten on every call, overwriting any earlier copy. A failed
                // write is swallowed, and generation then goes on with whatever file already sits
                // at that path.
                File.WriteAllBytes(templateFullName, templateSourceBytes);
            }
            catch
            {
            }

            return Generate(reportDocPath, templateFullName, level_value, before, after,
                refValue, functionnal_status, sensor_test, _openDocument, _printDocument, _printer);
        }

        /// <summary>
        /// Order matters here. Placeholders and bookmarks are filled first, and bookmarks are
        /// removed only after the last one is written. The document is protected only after all
        /// edits, then saved, printed, and finally shown or closed. On any exception Word is made
        /// visible and quit, and the exception is thrown again to the caller. Returns a multi-line
        /// status text describing what was done.
        /// </summary>
        private string Generate(string _docPath, string _templatePath, byte[] level_value, float[] before, float[] after,
                float[] refValue, byte[] functionnal_status, bool[] sensor_test, bool _openDocAfterGeneration, bool _printDocument, string _printer)

        {
            string conform;
            string valueStyle;
            string message = string.Empty;
            WordDoc wordDoc = new WordDoc();
            try
            {
                wordDoc.CreateNew(_templatePath);
                wordDoc.FindAndReplace("$ReportNo", ReportNo.ToString());
                wordDoc.FindAndReplace("$IssueDate", GeneratedOn.ToString("yyyy-MM-dd"));
                wordDoc.FindAndReplace("$Operator", Operator.FullName);
                wordDoc.FindAndReplace("$DeviceName", Device.p_DeviceType.ToString());
                wordDoc.FindAndReplace("$DeviceNo", Device.p_EquipmentNr.ToString());
                wordDoc.FindAndReplace("$ProbeNo", Probe.DeviceNo);
                wordDoc.FindAndReplace("$ProbeCalibratedOn", Probe.CalibratedOn.ToString("yyyy-MM-dd"));
                wordDoc.FindAndReplace("$ProbeCalibratedTill", Probe.CalibratedTill.ToString("yyyy-MM-dd"));
                wordDoc.FindAndReplace("$DeviceQCType ", QCDevice.p_DeviceType.ToString());
                wordDoc.FindAndReplace("$DeviceQCNo", QCDevice.p_EquipmentNr.ToString());
                wordDoc.FindAndReplace("$DeviceQCCalibratedOn", QCDevice.p_CalibratedOn.ToString("yyyy-MM-dd"));
                wordDoc.FindAndReplace("$DeviceQCCalibratedTill", QCDevice.p_CalibrationDueDate.ToString("yyyy-MM-dd"));
                wordDoc.FindAndReplace("$DeliveredByCompanyName ", Operator.Company.Name); 
                // Company Id 1 gets a fixed legal-form suffix and a "BE-" country prefix. Every
                // other company gets empty strings, so the placeholders never remain visible in
                // the report.
                if (Operator.Company.Id == 1)
                {
                    wordDoc.FindAndReplace("$DeliveredByCompanySocialReason", " n.v. s.a.");
                    wordDoc.FindAndReplace("$DeliveredByCodeIsoCountry", "BE-");
                }
                else
                {
                    wordDoc.FindAndReplace("$DeliveredByCompanySocialReason", string.Empty);
                    wordDoc.FindAndReplace("$DeliveredByCodeIsoCountry", string.Empty);
                }
                wordDoc.FindAndReplace("$DeliveredByCompanyAddressLine1_2", Operator.Company.AddressLine1And2);
                wordDoc.FindAndReplace("$DeliveredByCompanyZip", Operator.Company.Zip);
                wordDoc.FindAndReplace("$DeliveredByCompanyCity", Operator.Company.City);

                // Uses the same company setting that chose the template. That company gets a fixed
                // "USA" region line instead of its stored RegionAndCountry.
                if (Operator.Company.Id == Properties.SensorReadOut.Default.ReportTemplate_CompanyIdPrisavio)
                {
                    wordDoc.FindAndReplace("$DeliveredByCompanyRegion_Country", "USA");
                }
                else
                {
                    wordDoc.FindAndReplace("$DeliveredByCompanyRegion_Country", Operator.Company.RegionAndCountry);
                }
                wordDoc.FindAndReplace("$DeliveredByCompanyTelephone", Operator.Company.Phone);
                wordDoc.FindAndReplace("$DeliveredByCompanyEmail", Operator.Company.SupportEmail);
                // The number of positions comes from level_value alone. The before, after and
                // refValue arrays must be at least as long, or an IndexOutOfRangeException reaches
                // the outer catch.
                int nbPositions = level_value.Length;
                for (int i = 0; i < nbPositions; i++)
                {
                    // Bookmark names are 1-based: index 0 fills LevelValue1, BeforeValue1 and so
                    // on.
                    string levelValueBookmark = "LevelValue" + Convert.ToString(i + 1);
                    string beforeValueBookmark = "BeforeValue" + Convert.ToString(i + 1);
                    string afterValueBookmark = "AfterValue" + Convert.ToString(i + 1);
                    string minValueBookmark = "MinValue" + Convert.ToString(i + 1);
                    string maxValueBookmark = "MaxValue" + Convert.ToString(i + 1);

                    // Worked example: refValue 50.0 with Tolerance 2 gives a band of 48.0 to 52.0.
                    // An after value of 52.3 falls outside, so the NOK style is used. Only the
                    // after value decides, and the before cell gets the same style.
                    double refVal_min = refValue[i] - this.Tolerance;
                    double refVal_max = refValue[i] + this.Tolerance;

                    if (after[i] < refVal_min || after[i] > refVal_max)
                    {
                        valueStyle = "TableValueNOK";
                    }
                    else
                    {
                        valueStyle = "TableValueOK";
                    }

                    wordDoc.SetBookmarkText(levelValueBookmark, Convert.ToString(level_value[i]));
                    // "{0:0.0}" rounds to one decimal and uses the current culture's separator, so
                    // 47.96 prints as "48.0".
                    wordDoc.SetBookmarkText(beforeValueBookmark, string.Format("{0:0.0}", before[i]), valueStyle);
                    wordDoc.SetBookmarkText(afterValueBookmark, string.Format("{0:0.0}", after[i]), valueStyle);
                    wordDoc.SetBookmarkText(minValueBookmark, string.Format("{0:0.0}", refVal_min));
                    wordDoc.SetBookmarkText(maxValueBookmark, string.Format("{0:0.0}", refVal_max));
                }

                // Status byte 1 prints "OK" and 0 prints "NOK". Any other byte, such as 255,
                // prints "-" with the OK style.
                for (int i = 0; i < functionnal_status.Length; i++)
                {
                    string valueStatusBookmark = "StatusValue" + Convert.ToString(i + 1);

                    if(functionnal_status[i] == 1)
                        wordDoc.SetBookmarkText(valueStatusBookmark, "OK", "ValueOK");
                    else if (functionnal_status[i] == 0)
                        wordDoc.SetBookmarkText(valueStatusBookmark, "NOK", "ValueNOK");
                    else
                        wordDoc.SetBookmarkText(valueStatusBookmark, "-", "ValueOK");
                }

                for (int i = 0; i < sensor_test.Length; i++)
                {
                    string valueStatusBookmark = "SensorTestValue" + Convert.ToString(i + 1);

                    if (sensor_test[i])
                        wordDoc.SetBookmarkText(valueStatusBookmark, "OK", "ValueOK");
                    else
                        wordDoc.SetBookmarkText(valueStatusBookmark, "NOK", "ValueNOK");
                }

                // The overall verdict comes from IsConform, not from the per-position styles
                // computed above.
                if (IsConform)
                {
                    conform = "YES";
                    valueStyle = "ValueOK";
                }
                else
                {
                    conform = "NO";
                    valueStyle = "ValueNOK";
                }
                // This overload writes the text across the range between a start and an end
                // bookmark.
                wordDoc.SetBookmarkText("ConformYesNo", "ConformYesNo_end", conform, valueStyle);

                //set signature picture
                string signatureFile = Path.Combine(General.GetSignaturesFolder(), Operator.Id.ToString() + ".jpg");
                // The signature image is looked up as the operator Id plus ".jpg" in the
                // signatures folder. If the file is absent, the bookmark is simply left empty.
                if (!string.IsNullOrWhiteSpace(signatureFile) && File.Exists(signatureFile))
                {
                    wordDoc.SetBookmarkPicture("OperatorSignature", signatureFile);
                }

                // Runs only after every bookmark has been written, since all writes above address
                // bookmarks by name.
                wordDoc.RemoveBookmarks();
                wordDoc.SetLanguage();
                wordDoc.ProtectDocument("<document-protection-password>");
                //try to save the document to given path
                try
                {
                    // A COMException from Word on save switches to the fallback location below.
                    wordDoc.SaveAs(_docPath);
                }
                catch (COMException ex)
                {
                    //change save path
                    ReportDocDir = General.GetSaveStorageFolder() + @"Reports\";
                    // Fallback path: ReportDocDir becomes the storage folder's Reports subfolder,
                    // and only the file name after the last backslash is kept. For example
                    // "D:\Out\R12.docx" becomes "<storage>Reports\R12.docx". ReportDocPath is
                    // updated as well, so callers see the path actually used. A second failure
                    // falls through to the outer catch.
                    SharedMethods.CreateDirectory(ReportDocDir);
                    //call invalid path MessageDialog
                    SharedMethods.InvokeDelegate(m_delegateInvalidPath);
                    //calculate new path to be used to save the report
                    ReportDocPath = General.GetSaveStorageFolder() + @"Reports\" + ReportDocPath.Substring(ReportDocPath.LastIndexOf(@"\") + 1);
                    _docPath = ReportDocPath;
                    wordDoc.SaveAs(_docPath);
                }

                message = "Report generated: " + _docPath;

                //print report with current printer
                if (_printDocument)
                {
                    // Printing happens before the document is shown or closed, while it is still
                    // open in Word.
                    wordDoc.Print(_printer);
                    message += Environment.NewLine + "Document sent to printer " + _printer;
                }

                //launch word and show the report
                if (_openDocAfterGeneration)
                {
                    // Leaving Word visible hands the open document to the user; otherwise it is
                    // closed here.
                    wordDoc.SetWordVisible(true);
                    message += Environment.NewLine + "Document opening " + _docPath;
                }
                else
                {
                    wordDoc.CloseDocument();
                }
            }
            catch (Exception ex)
            {
                // Word is shown and then quit so no hidden instance stays behind after a failure.
                wordDoc.SetWordVisible(true);
                wordDoc.QuitDoc();

                throw ex;
            }
            return message;
        }

        /// <summary>
        /// Builds one record per entry of level_values, with LevelNumber counted from 1. The before
        /// and after arrays must be at least as long. An empty level_values array yields an empty
        /// list.
        /// </summary>
        public List<VerificationDataTransmitter> CreateVerificationList(byte[] level_values, float[] before, float[] after)
        {
            List<VerificationDataTransmitter> verificationResultTransmitter = new List<VerificationDataTransmitter>();
            int nbPositions = level_values.Length;
            for (int i = 0; i < nbPositions; i++)
            {
                VerificationDataTransmitter verificationRecordResult = new VerificationDataTransmitter();

                verificationRecordResult.LevelNumber = i + 1;
                verificationRecordResult.LevelValue = level_values[i];
                verificationRecordResult.BeforeIntervention = before[i];
                verificationRecordResult.AfterIntervention = after[i];

                verificationResultTransmitter.Add(verificationRecordResult);
            }
            return verificationResultTransmitter;
        }
    }
}
