/*
 * Reads a device's identification data, such as firmware, kernel and FPGA versions and board
 * numbers, from a DeviceInformation XML file into string properties. LoadDeviceInfo opens the file
 * through an OpenDocument override that, unlike the base, never creates a file and reports a
 * missing one as an exception. It then copies each tag found directly under the root into its
 * property. The properties can also be set directly, and ToString formats them as one summary line
 * for logging.
 */
using System;
using System.IO;
using CyriRia.Helpers;

using SL = SingletonLogger.Logger;

namespace CyriRia.XML
{
    public class XMLDeviceInfo : XML
    {
        private static string m_MyDocFolder = General.GetAllUsersPublicFolder() + "\\Documents\\SDT\\SDT2XX";

        private string m_infoVersion = null;
        private string m_firmwareVersion = null;
        private string m_kernelVersion = null;
        private string m_fpgaVersion = null;
        private string m_PCBId = null;
        private string m_PCBNr = null;
        private string m_eqNr = null;
        private string m_PCBIssue = null;
        private string m_procesId = null;
        private SDT.SharedClasses.Enums.SoftwareCode m_softwareCode;


        private string m_infoVersionTag = "InfoVersion";
        private string m_firmwareVersionTag = "FirmwareVersion";
        private string m_kernelVersionTag = "KernelVersion";
        private string m_fpgaVersionTag = "FpgaVersion";
        /// <summary>
        /// The PCB id is read from the SerialNr tag.
        /// </summary>
        private string m_PCBIdTag = "SerialNr";
        private string m_PCBIssueTag = "PcbIssue";
        private string m_procesIdTag = "ProcesID";
        private string m_PCBNrTag = "PcbNr";
        private string m_eqNrTag = "EqNr";

        /// <summary>
        /// This constructor leaves m_softwareCode at the enum's default value; only the file-name
        /// constructor sets SDT270.
        /// </summary>
        public XMLDeviceInfo() : base(m_MyDocFolder + "\\device.xml", "DeviceInformation")
        {
        }

        public XMLDeviceInfo(string filename) : base(filename, "DeviceInformation")
        {
            m_softwareCode = SDT.SharedClasses.Enums.SoftwareCode.SDT270;
        }

        public override void OpenDocument()
        {
            try
            {
                // There is no stream-mode branch; p_FileName is always loaded.
                m_xmlDoc.Load(p_FileName);
                SL.Log.Instance.LogMsg("Opening XML config file " + p_FileName, SingletonLogger.Logger.Log.Level.DEBUG);
            }
            catch (DirectoryNotFoundException e)
            {
                SL.Log.Instance.LogMsg("XML config file " + p_FileName + "not found", SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
            catch (FileNotFoundException e)
            {
                SL.Log.Instance.LogMsg("XML config file " + p_FileName + "not found", SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
        }




        private void DownloadDeviceInfoXml()
        {
        }

        public void LoadDeviceInfo()
        {
            try
            {
                // An exception from OpenDocument or any read is logged and swallowed; properties
                // assigned before it keep their new values and the rest keep what they held.
                OpenDocument();
                // ReadElement returns null for a tag the file lacks, so a missing tag clears its
                // property rather than keeping an older value.
                p_infoVersion = ReadElement(m_infoVersionTag);
                p_firmwareVersion = ReadElement(m_firmwareVersionTag);
                p_kernelVersion = ReadElement(m_kernelVersionTag);
                p_fpgaVersion = ReadElement(m_fpgaVersionTag);
                p_PCBId = ReadElement(m_PCBIdTag);
                p_PCBIssue = ReadElement(m_PCBIssueTag);
                p_procesId = ReadElement(m_procesIdTag);
                p_PCBNr = ReadElement(m_PCBNrTag);
                p_eqNr = ReadElement(m_eqNrTag);
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error reading database configuration parameters: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
            }
            // Logged even after a failure, so the debug line may show partial or earlier values.
            SL.Log.Instance.LogMsg("Loading: " + ToString(), SingletonLogger.Logger.Log.Level.DEBUG);
        }

        /// <summary>
        /// Replaces the base XML serialization, so base-class code that calls ToString, including
        /// stream-mode saves, gets this summary instead.
        /// </summary>
        public override string ToString()
        {
            return "XMLDeviceInfo " + "infoVersion "+ this.p_infoVersion +
                ", firmwareVersion " + this.p_firmwareVersion +
                ", kernelVersion " + this.p_kernelVersion +
                ", fpgaVersion " + this.p_fpgaVersion +
                ", PCBId " + this.p_PCBId +
                ", PCBNr " + this.p_PCBNr +
                ", eqNr " + this.p_eqNr +
                ", PCBIssue " + this.p_PCBIssue +
                ", procesId " + this.p_procesId;
        }

        public string p_infoVersion
        {
            get { return m_infoVersion; }
            set { m_infoVersion = value; }
        }

        public string p_firmwareVersion
        {
            get { return m_firmwareVersion; }
            set { m_firmwareVersion = value; }
        }
        public string p_kernelVersion
        {
            get { return m_kernelVersion; }
            set { m_kernelVersion = value; }
        }
        public string p_fpgaVersion
        {
            get { return m_fpgaVersion; }
            set { m_fpgaVersion = value; }
        }

        public string p_PCBId
        {
            get { return m_PCBId; }
            set { m_PCBId = value; }
        }
        public string p_PCBNr
        {
            get { return m_PCBNr; }
            set { m_PCBNr = value; }
        }
        public string p_eqNr
        {
            get { return m_eqNr; }
            set { m_eqNr = value; }
        }
        public string p_PCBIssue
        {
            get { return m_PCBIssue; }
            set { m_PCBIssue = value; }
        }
        public string p_procesId
        {
            get { return m_procesId; }
            set { m_procesId = value; }
        }

        /// <summary>
        /// Not read from the XML; only a constructor or this setter assigns it.
        /// </summary>
        public SDT.SharedClasses.Enums.SoftwareCode softwareCode
        {
            get { return m_softwareCode; }
            set { m_softwareCode = value; }
        }
    }
}
