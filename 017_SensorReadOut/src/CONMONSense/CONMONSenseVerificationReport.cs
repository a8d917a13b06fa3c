/*
 * Builds a verification report for one sensor. The sensor-only constructor makes sure the template
 * and report folders exist, picks a procedure reference from the sensor type and creates a
 * multimeter device. The session constructor runs that first and then copies the measured values
 * from a verification session. Callers can set or adjust the operator, devices, measurements and
 * conclusion through the properties. Generate writes the embedded template to storage, builds the
 * report path from the repository path and a name made of sensor type, equipment number and report
 * number, and passes both to the five-argument Generate overload.
 */
using System;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Helpers;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using GARRALIA.SharedClasses.Enums;
using Enums = GARRALIA.SharedClasses.Enums;

namespace SensorReadout.CONMONSense
{
    public partial class CONMONSenseVerificationReport
    {
        /// <summary>
        /// Signature for a logger supplied by the caller, which receives a line of text with a
        /// colour and an optional bold flag; the public field delegateDisplayLog holds the
        /// instance.
        /// </summary>
        public delegate void DelegateDisplayLog(string text, Color color, bool bold = false);

        #region Class Properties
        private string m_ReportNumber;
        private string m_ProcedureRef;
        /// <summary>
        /// Neither constructor sets the operator, so it stays null until p_Operator is assigned.
        /// </summary>
        private ExtranetContact m_Operator;
        private SensorInfo m_SensorInfo;
        private MeasuringDevice m_MultimeterDevice;
        /// <summary>
        /// Unlike the multimeter, the microphone device is not created in either constructor, so it
        /// is null until p_MicrophoneDevice is set.
        /// </summary>
        private MeasuringDevice m_MicrophoneDevice;
        private float m_HeterodynedResFrequenceInput;
        private float m_BackgroundNoiseInput;
        private float m_BackgroundNoiseMaximum;
        private float m_MeasSignalInput;
        private float m_MeasSignalMinValue;
        private float m_MeasSignalMaxValue;
        private bool m_Conclusion;
        public DelegateDisplayLog delegateDisplayLog;

        /// <summary>
        /// Field initialisers run before either constructor body, so these paths are ready when the
        /// constructor checks and creates the folders. The strings are joined directly, so the
        /// storage folder value must end in a separator.
        /// </summary>
        private string m_TemplateFolder = General.GetSaveStorageFolder() + @"Templates\";
        private string m_ReportsFolder = General.GetSaveStorageFolder() + @"Reports\";

        private string m_ReportDocPath;

        #endregion

        #region Methods

        /// <summary>
        /// Chains to the sensor-only constructor first, so the folders, procedure reference and
        /// multimeter exist before the session values are copied.
        /// </summary>
        public CONMONSenseVerificationReport(SensorInfo _sensorInfo, VerificationDataSensor verifSession)
            : this(_sensorInfo)
        {
            // The session id becomes the report number, which also appears in p_ReportDocName.
            this.m_ReportNumber = verifSession.p_SessionId.ToString();
            this.m_HeterodynedResFrequenceInput = verifSession.p_HeterodynedResFrequency;
            this.m_BackgroundNoiseInput = verifSession.p_BackgroundNoise;
            this.m_BackgroundNoiseMaximum = verifSession.p_BackgroundNoiseMax;
            this.m_MeasSignalInput = verifSession.p_MeasSignalInput;
            this.m_MeasSignalMinValue = verifSession.p_MeasSignalMinValue;
            this.m_MeasSignalMaxValue = verifSession.p_MeasSignalMaxValue;
        }

        /// <summary>
        /// Used on its own, this leaves the report number null and every measurement value at 0
        /// until the properties are set.
        /// </summary>
        public CONMONSenseVerificationReport(SensorInfo _sensorInfo)
        {
            if (!Directory.Exists(m_TemplateFolder))
                Directory.CreateDirectory(m_TemplateFolder);
            if (!Directory.Exists(m_ReportsFolder))
                Directory.CreateDirectory(m_ReportsFolder);

            this.m_SensorInfo = _sensorInfo;
            // Depends on m_SensorInfo being assigned on the line before; a null sensor info fails
            // here.
            m_ProcedureRef = this.SetProcedureReference(this.m_SensorInfo.p_SensorType);
            this.m_MultimeterDevice = new MeasuringDevice(MeasuringDeviceType.FLUKE117_MULTIMETER);
        }

        public string p_ReportNumber
        {
            get { return m_ReportNumber; }
            set { m_ReportNumber = value; }
        }

        public ExtranetContact p_Operator
        {
            get { return m_Operator; }
            set { m_Operator = value; }
        }

        public MeasuringDevice p_MultimeterDevice
        {
            get { return m_MultimeterDevice; }
            set { m_MultimeterDevice = value; }
        }

        public MeasuringDevice p_MicrophoneDevice
        {
            get { return m_MicrophoneDevice; }
            set { m_MicrophoneDevice = value; }
        }

        public float p_HeterodynedResFrequence
        {
            get { return m_HeterodynedResFrequenceInput; }
            set { m_HeterodynedResFrequenceInput = value; }
        }

        public float p_BackgroundNoise
        {
            get { return m_BackgroundNoiseInput; }
            set { m_BackgroundNoiseInput = value; }
        }

        public float p_MeasSignalInput
        {
            get { return m_MeasSignalInput; }
            set { m_MeasSignalInput = value; }
        }

        public float p_MeasSignalMinValue
        {
            get { return m_MeasSignalMinValue; }
            set { m_MeasSignalMinValue = value; }
        }

        public float p_MeasSignalMaxValue
        {
            get { return m_MeasSignalMaxValue; }
            set { m_MeasSignalMaxValue = value; }
        }

        public bool p_Conclusion
        {
            get { return m_Conclusion; }
            set { m_Conclusion = value; }
        }

        public string p_ReportDocName
        {
            // Example: sensor type TSONIC, equipment number 1234 and report number 42 give
            // TSONIC_1234_Verif_42.doc. With a null report number the name becomes
            // TSONIC_1234_Verif_.doc, because string concatenation treats null as empty.
            get { return m_SensorInfo.p_SensorType.ToString() + "_" + m_SensorInfo.p_EquipmentNr + "_Verif_" + m_ReportNumber + ".doc"; }
        }

        public string p_ReportDocPath
        {
            get { return m_ReportDocPath; }
        }

        /// <summary>
        /// return the procedure reference corresponding to the selected argin
        /// </summary>
        /// <param name="_sensorType">selected type </param>
        /// <returns></returns>
        private string SetProcedureReference(Enums.SensorType _sensorType)
        {
            // Sensor types not listed in the switch match no case and return this empty string.
            string procRef = string.Empty;

            switch (_sensorType)
            {
                case Enums.SensorType.RS232:
                case Enums.SensorType.TSD:
                case Enums.SensorType.N2K:
                case Enums.SensorType.CONMONSENSE_CABLE:
                case Enums.SensorType.VERIPOS:
                    procRef = "TI.RSC.PC.004";
                    break;
                case Enums.SensorType.RS485:
                case Enums.SensorType.RS422:
                case Enums.SensorType.ETHERNET:
                case Enums.SensorType.USB:
                case Enums.SensorType.BUOY_RADIO_GPS:
                case Enums.SensorType.PRECONTAINER:
                    procRef = " TI.RSC.PC.003";
                    break;
                case Enums.SensorType.TSONIC:
                case Enums.SensorType.TSONIC_CLUSTER:
                    procRef = " TI.RSC.PC.005";
                    break;
            }
            return procRef;
        }


        /// <summary>
        /// Method to determine if the sensor is an RSx00X or not
        /// </summary>
        /// <param name="sensorType">Sensor type</param>
        /// <returns>True: is RSx00X; False: not RSx00X</returns>
        private bool IsRSx00XSensor(Enums.SensorType sensorType)
        {
            switch (sensorType)
            {
                case Enums.SensorType.RS232:
                case Enums.SensorType.RS485:
                case Enums.SensorType.RS422:
                case Enums.SensorType.N2K:
                case Enums.SensorType.ETHERNET:
                case Enums.SensorType.USB:
                    return true;
                case Enums.SensorType.TSD:
                case Enums.SensorType.TSONIC:
                case Enums.SensorType.TSONIC_CLUSTER:
                    return false;
                case Enums.SensorType.BUOY_RADIO_GPS:
                case Enums.SensorType.VERIPOS:
                case Enums.SensorType.PRECONTAINER:
                    return false;
            }
            // Reached for any type absent from the switch, such as CONMONSENSE_CABLE, so callers
            // must pass only the listed types.
            throw new Exception("No sensor type indicated");
        }

        /// <summary>
        /// Main function of the class to generate the verification report if the input data are correct
        /// Ask the operator to choose a printer and print the report if the parameter is set to true
        /// </summary>
        /// <param name="openDoc">True: open the report in word, False: do not open the report in word</param>
        /// <param name="printDoc">True: print the report, False: do not print the report</param>
        /// <param name="printer">Use a specific printer</param>
        public string Generate(bool openDoc, bool printDoc, string printer, string repositoryPath)
        {

            #region Prepare documents to Export

            //Report calibration files
            string reportPath = repositoryPath + p_ReportDocName;

            // The template goes under the storage folder plus a configured subfolder, and
            // Path.Combine inserts the separator here.
            string templateLocation = Path.Combine(SDT.SharedClasses.Helpers.General.GetSaveStorageFolder(), Properties.SensorReadOut.Default.ReportTemplate_Calibration_Location);
            string templateName;
            byte[] templateFile = null;
           // Initialize the name of the template file
            templateName = Properties.SensorReadOut.Default.ReportTemplate_Calibration_CONMONSENSE_EN;
            // The template bytes come from an embedded resource, so the file on disk is
            // overwritten with that copy on every call.
            templateFile = Properties.Resources.CheckingCONMONSenseReport;

            var fileFullPath = Path.Combine(templateLocation, templateName);

            // Any write failure, such as a locked file or a missing folder, is swallowed, and
            // generation continues with whatever template file is already on disk.
            try
            {

                // create file
                if (templateName == null) return string.Empty;
                // Reached only when the configured template name is not null; otherwise Generate
                // returns an empty string and writes nothing.
                File.WriteAllBytes(fileFullPath, templateFile);

            }
            catch { }

            #endregion

            // reportPath is repositoryPath joined directly to p_ReportDocName, so repositoryPath
            // needs a trailing separator. The overload receives the template name, not its full
            // path.
            return this.Generate(openDoc, printDoc, printer, reportPath, templateName);
        }

        #endregion
    }

}
