/*
 * Builds a Word calibration report for a checker device from a template, then saves it and
 * optionally prints or opens it. The public Generate picks the template, using a separate one when
 * the operator's company id equals a configured id. It makes sure the report and template folders
 * exist, rewrites the template from embedded resources, and passes everything to the private
 * Generate. That method fills $-placeholders with report, device, reference-instrument and company
 * data, writes one table row of bookmarks per input signal, and sets an overall conformity
 * verdict. It then adds the operator's signature, protects the document and saves it. Report path,
 * number, operator, devices and tolerance come from inherited members.
 */
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Helpers;
using SelbeNor.Properties;
using System;
using System.IO;
using System.Runtime.InteropServices;
using Settings = SelbeNor.Properties.SelbeNor;

namespace WordGenerator.Generators
{
    public class ReportGenerator : GenericReportGenerator
    {
        /// <summary>
        /// Generates the report
        /// </summary>
        /// <param name="_printDocument">if true, the doc is sent to printer</param>
        /// <returns>A description of the result</returns>
        public string Generate(double[] inputSignal, double[] before, double[] after,
                                bool _openDocument, bool _printDocument, String _printer)
        {
            String docPath = ReportDocPath;
            String templateFolder = Path.Combine(General.GetSaveStorageFolder(null), Settings.Default.ReportTemplate_Calibration_Location);
            String templateFile = Settings.Default.ReportTemplate_Calibration_Checker_EN;

            int companyPrisavio = Settings.Default.ReportTemplate_CompanyIdPrisavio;

            if (Operator.Company.Id == companyPrisavio)
            {
                templateFile = Settings.Default.ReportTemplate_Calibration_Checker_PRISAVIO_EN;
            }

            String templatePath = Path.Combine(templateFolder, templateFile);

            if (!Directory.Exists(ReportDocDir))
            {
                Directory.CreateDirectory(ReportDocDir);
            }
            if (!Directory.Exists(templateFolder))
            {
                Directory.CreateDirectory(templateFolder);
            }

            //Refresh the template from the embedded resources; if that fails, the existing one is used
            try
            {
                // The resource key is the template file name with ".dot" removed, so "Checker.dot"
                // is looked up as "Checker".
                File.WriteAllBytes(templatePath, ((byte[])(Resources.ResourceManager.GetObject(templateFile.Replace(".dot", "")))));
            }
            catch { }

            // Returns the status text built by the private overload, which lists the saved path
            // and any print or open action.
            return Generate(docPath, templatePath, inputSignal, before, after, _openDocument, _printDocument, _printer);
        }

        private String Generate(String _docPath, String _templatePath,
                                double[] inputSignal, double[] before, double[] after,
                                bool _openDocAfterGeneration, bool _printDocument, String _printer)
        {
            double minVal, maxVal;
            bool bOK = true;
            string strConfirm;
            String status;
            String strScript, strClass;

            // All work on the document runs inside the try. On any failure Word is made visible
            // and quit, and the exception is rethrown to the caller.
            WordDoc wordDoc = new WordDoc();
            try
            {
                int index;

                // The new document must be created from the template first, because every
                // replacement and bookmark below acts on it.
                wordDoc.CreateNew(_templatePath);

                wordDoc.FindAndReplace("$ReportNo", ReportNo.ToString());
                wordDoc.FindAndReplace("$IssueDate", GeneratedOn.ToString("yyyy-MM-dd"));
                wordDoc.FindAndReplace("$Operator", Operator.FullName);
                wordDoc.FindAndReplace("$DeviceName", Device.p_DeviceType.ToString());

                wordDoc.FindAndReplace("$DeviceNo", ((EquipmentInfo)Device).p_EquipmentNr.ToString());
                wordDoc.FindAndReplace("$SinutestNo", SinutestDevice.DeviceNo);
                wordDoc.FindAndReplace("$SinutestCalibratedOn", SinutestDevice.CalibratedOn.ToString("yyyy-MM-dd"));
                wordDoc.FindAndReplace("$SinutestCalibratedTill", SinutestDevice.CalibratedTill.ToString("yyyy-MM-dd"));

                wordDoc.FindAndReplace("$MultimeterType", MultimeterDevice.DeviceTypeDescription);
                wordDoc.FindAndReplace("$MultimeterNo", MultimeterDevice.DeviceNo.ToString());
                wordDoc.FindAndReplace("$MultimeterCalibratedOn", MultimeterDevice.CalibratedOn.ToString("yyyy-MM-dd"));
                wordDoc.FindAndReplace("$MultimeterCalibratedTill", MultimeterDevice.CalibratedTill.ToString("yyyy-MM-dd"));

                // The search text includes a trailing space, so it only matches where the template
                // has that space after the placeholder.
                wordDoc.FindAndReplace("$DeliveredByCompanyName ", Operator.Company.Name);
                // Only company id 1 gets the fixed legal suffix and the "BE-" country prefix. For
                // other companies both placeholders are replaced with empty text so they vanish.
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
                // The configured company gets a fixed region text, and other companies get their
                // stored region and country.
                if (Operator.Company.Id == Settings.Default.ReportTemplate_CompanyIdPrisavio)
                {
                    wordDoc.FindAndReplace("$DeliveredByCompanyRegion_Country", "USA");
                }
                else
                {
                    wordDoc.FindAndReplace("$DeliveredByCompanyRegion_Country", Operator.Company.RegionAndCountry);
                }
                wordDoc.FindAndReplace("$DeliveredByCompanyTelephone", Operator.Company.Phone);
                wordDoc.FindAndReplace("$DeliveredByCompanyEmail", Operator.Company.SupportEmail);

                // do the bookmarks for the table
                int number = inputSignal.Length;
                // The loop reads before[i] and after[i] for every input index, so both arrays must
                // be at least as long as inputSignal. Otherwise the index error ends up in the
                // outer catch.
                for (int i = 0; i < number; i++)
                {
                    // Each row's bookmark suffix steps by 6, so rows 0, 1 and 2 use suffixes 0, 6
                    // and 12. The template's bookmark names must follow that numbering.
                    index = 6 * i;
                    // Both bounds count as in range. For example, signal 20 with tolerance 0.5
                    // gives 19.5 to 20.5, so 20.5 is OK and 20.6 is NOK.
                    minVal = inputSignal[i] - Tolerance;
                    maxVal = inputSignal[i] + Tolerance;
                    // previous value
                    if (before[i] < minVal || before[i] > maxVal) strClass = "TableValueNOK";
                    else strClass = "TableValueOK";
                    // The previous value is only styled and never changes the overall verdict.
                    wordDoc.SetBookmarkText("PrevValueOut" + index, string.Format("{0:0.0}", before[i]), strClass);

                    // new value
                    if (after[i] < minVal || after[i] > maxVal)
                    {
                        strClass = "TableValueNOK";
                        // A single out-of-range new value makes the whole report non-conforming.
                        // With no input signals the verdict stays YES.
                        bOK = false;
                    }
                    else strClass = "TableValueOK";
                    strScript = "TABLE_SIGNAL";
                    // The signal is written with no decimals, and the measured, minimum and
                    // maximum values with one decimal.
                    wordDoc.SetBookmarkText("Signal" + index, string.Format("{0:0}", inputSignal[i]), strScript);
                    wordDoc.SetBookmarkText("ValueOut" + index, string.Format("{0:0.0}", after[i]), strClass);
                    wordDoc.SetBookmarkText("ValueMin" + index, string.Format("{0:0.0}", minVal));
                    wordDoc.SetBookmarkText("ValueMax" + index, string.Format("{0:0.0}", maxVal));
                }

                if (bOK)
                {
                    strConfirm = "YES";
                    strClass = "ValueOK";
                }
                else
                {
                    strConfirm = "NO";
                    strClass = "ValueNOK";
                }
                // The verdict text replaces the range between the two named bookmarks, not a
                // single bookmark.
                wordDoc.SetBookmarkText("ConformYesNo", "ConformYesNo_end", strConfirm, strClass);

                // The signature is expected as the operator id plus ".jpg" in the signatures
                // folder, and it is inserted only when that file exists.
                String signatureLocation = Path.Combine(General.GetSignaturesFolder(), Operator.Id + ".jpg");
                if (!String.IsNullOrWhiteSpace(signatureLocation))
                    if (File.Exists(signatureLocation))
                        wordDoc.SetBookmarkPicture("OperatorSignature", signatureLocation);

                // Bookmarks are removed only after every bookmark has been filled, since they are
                // looked up by name above.
                wordDoc.RemoveBookmarks();

                //avoid exceptions because it allows language spefic characters
                wordDoc.SetLanguage();

                //Protect the file
                wordDoc.ProtectDocument("<document-protection-password>");

                // If saving fails with a COM error, the report goes to a "Reports" subfolder of
                // the storage folder instead. The listener is notified, and ReportDocPath is
                // rebuilt with the text after the last backslash, so a name "R1.doc" ends up as
                // storage folder plus "Reports\R1.doc". A second failure reaches the outer catch.
                try
                {
                    wordDoc.SaveAs(_docPath);
                }
                catch (COMException)
                {
                    //GARRALIA-102 Attempting to save on a path that is not valid or does not have the proper credentials
                    ReportDocDir = General.GetSaveStorageFolder(null) + "Reports\\";

                    //make sure the folder is available
                    SharedMethods.CreateDirectory(ReportDocDir);

                    SharedMethods.InvokeDelegate(m_delegateInvalidPath);

                    //Correction made to ensure accuracy of the documents added to database, relative to their physical presence
                    ReportDocPath = General.GetSaveStorageFolder(null) + "Reports\\" + ReportDocPath.Substring(ReportDocPath.LastIndexOf("\\") + 1);

                    _docPath = ReportDocPath;
                    wordDoc.SaveAs(_docPath);
                }

                // The status uses _docPath, which holds the fallback path when the first save
                // failed.
                status = "Report generated: " + _docPath;

                // printer document if needed
                if (_printDocument)
                {
                    // Printing happens after the save, so the saved file and the printed copy
                    // match.
                    wordDoc.Print(_printer);
                    status += Environment.NewLine + "Document sent to printer " + _printer;
                }

                // open document if needed
                if (_openDocAfterGeneration)
                {
                    // When the document is opened it stays open in a visible Word window;
                    // otherwise it is closed here.
                    wordDoc.SetWordVisible(true);
                    status += Environment.NewLine + "Document opening " + _docPath;
                }
                else
                {
                    wordDoc.CloseDocument();
                }
            }
            catch (Exception e)
            {
                wordDoc.SetWordVisible(true);
                wordDoc.QuitDoc();
                throw e;
            }

            return status;
        }
    }
}
