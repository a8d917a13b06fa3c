/*
 * Fills a Word template with one CONMONSense verification's identifiers, device calibration data,
 * measured values and verdict, then saves it to the given path and logs that. After saving it
 * optionally prints the document and then either shows it in Word or closes it. The returned text
 * is the log line, plus a printer line when printing was asked for.
 */
using System;
using System.Drawing;
using System.IO;
using GARRALIA.SharedClasses.Helpers;

namespace SensorReadout.CONMONSense
{
    public partial class CONMONSenseVerificationReport
    {
        /// <summary>
        /// Fills the template (found in the template folder by its name) with the report's values,
        /// saves it as reportPath, then prints and/or leaves it open as asked. Returns what was done.
        /// </summary>
        private string Generate(bool openDoc, bool printDoc, string printer, string reportPath, string templateName)
        {
            WordDoc wordDoc = new WordDoc();
            wordDoc.CreateNew(Path.Combine(m_TemplateFolder, templateName));
            wordDoc.FindAndReplace("$ReportNo", m_ReportNumber);
            wordDoc.FindAndReplace("$IssueDate", DateTime.Now.ToString("yyyy-MM-dd"));
            wordDoc.FindAndReplace("$ProcedureRef", m_ProcedureRef);
            // A missing operator becomes empty text and a missing measuring device becomes "-", so
            // neither is dereferenced when null.
            wordDoc.FindAndReplace("$Operator", m_Operator != null ? m_Operator.FullName : string.Empty);
            wordDoc.FindAndReplace("$SensorType", m_SensorInfo.p_SensorType);
            wordDoc.FindAndReplace("$SensorEqNo", m_SensorInfo.p_EquipmentNr);
            wordDoc.FindAndReplace("$PcbSerialId", m_SensorInfo.p_PcbSerialId);
            wordDoc.FindAndReplace("$MultimeterNo", m_MultimeterDevice != null ? m_MultimeterDevice.DeviceNoString : "-");
            wordDoc.FindAndReplace("$MultimeterCalibratedTill", m_MultimeterDevice != null ? m_MultimeterDevice.CalibratedTill.ToString("yyyy-MM-dd") : "-");
            wordDoc.FindAndReplace("$MicrophoneNo", m_MicrophoneDevice != null ? m_MicrophoneDevice.DeviceNoString : "-");
            wordDoc.FindAndReplace("$MicrophoneCalibratedTill", m_MicrophoneDevice != null ? m_MicrophoneDevice.CalibratedTill.ToString("yyyy-MM-dd") : "-");
            // -1 stands for "not measured" (sensor types without a heterodyned frequency).
            wordDoc.FindAndReplace("$HeterodynedResFrequency", m_HeterodynedResFrequenceInput < 0 ? "-" : m_HeterodynedResFrequenceInput.ToString());
            // Order matters if FindAndReplace replaces substrings. $BackgroundNoise starts
            // $BackgroundNoiseMax and $MeasSignal starts $MeasSignalMin and $MeasSignalMax, so the
            // longer placeholders must go first or they would be left as the value plus a suffix.
            wordDoc.FindAndReplace("$BackgroundNoiseMax", m_BackgroundNoiseMaximum);
            wordDoc.FindAndReplace("$BackgroundNoise", m_BackgroundNoiseInput);
            wordDoc.FindAndReplace("$MeasSignalMin", m_MeasSignalMinValue);
            wordDoc.FindAndReplace("$MeasSignalMax", m_MeasSignalMaxValue);
            wordDoc.FindAndReplace("$MeasSignal", m_MeasSignalInput);
            wordDoc.FindAndReplace("$Conclusion", m_Conclusion ? "CONFORM" : "NOT CONFORM");
            // m_ReportDocPath is set only after SaveAs has returned, so a save that throws leaves
            // the previous path in place.
            wordDoc.SaveAs(reportPath);
            m_ReportDocPath = reportPath;
            string message = "Report generated: " + reportPath;
            // The log line goes out before printing, so a failed print still leaves the report
            // saved and logged.
            delegateDisplayLog?.Invoke(message, Color.Green);
            if (printDoc)
            {
                wordDoc.Print(printer);
                message += Environment.NewLine + "Document sent to printer " + printer;
            }
            // Printing comes first because the document must still be open; after that it is
            // either handed to the user in Word or closed.
            if (openDoc)
                wordDoc.SetWordVisible(true);
            else
                wordDoc.CloseDocument();
            return message;
        }
    }
}
