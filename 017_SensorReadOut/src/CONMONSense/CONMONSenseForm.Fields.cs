using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using SharedFormsClasses.Controls;
using WebserviceInterface;
using SensorReadOut.TSONIC;

namespace SensorReadout.CONMONSense
{
    /// <summary>
    /// Fields of the form: its controls (created in InitializeComponent) and its state.
    /// </summary>
    public partial class CONMONSenseForm
    {
        #region Controls
        /// <summary>
        /// Designer fields are sorted by name, so their order says nothing about layout or tab
        /// order. The Infragistics and PowerPacks types among them need those assemblies at run
        /// time.
        /// </summary>
        private System.Windows.Forms.Button btnGenerateReport;
        private System.Windows.Forms.Button btnRefreshAssignmentInfo;
        private System.Windows.Forms.Button btnRefreshSensorInfo;
        private System.Windows.Forms.Button btnReportPathBrowse;
        private System.Windows.Forms.Button btnSaveSensorInfo;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.Button buttonEquipmentNoMinus;
        private System.Windows.Forms.Button buttonEquipmentNoPlus;
        private System.Windows.Forms.Button buttonScan;
        /// <summary>
        /// The cb prefix does not tell the type: cbDemo and cbExtranetDemo are check boxes, while
        /// the next three cb fields are combo boxes.
        /// </summary>
        private System.Windows.Forms.CheckBox cbDemo;
        private System.Windows.Forms.CheckBox cbExtranetDemo;
        private System.Windows.Forms.ComboBox cbMicrophoneDAQEqNo;
        private System.Windows.Forms.ComboBox cbMultimeterEqNo;
        private System.Windows.Forms.ComboBox cbPortCom;
        private System.Windows.Forms.CheckBox checkBoxDocOpen;
        private System.Windows.Forms.CheckBox checkBoxDocPrint;
        private System.Windows.Forms.ComboBox comboBoxPrinter;
        private System.Windows.Forms.PictureBox connectionPictureBox;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Infragistics.Win.Misc.UltraGroupBox gbReportOptions;
        private Infragistics.Win.Misc.UltraGroupBox gbVerification;
        /// <summary>
        /// Despite the Lnk in their names these two are plain Labels; the clickable LinkLabels are
        /// lnkExtranetCompanies and lnkExtranetSensor further down.
        /// </summary>
        private System.Windows.Forms.Label icoLnkExtranetAssignedTo;
        private System.Windows.Forms.Label icoLnkExtranetSensor;
        private System.Windows.Forms.Label labelAssignInfo;
        private System.Windows.Forms.Label labelAssignedCompany;
        private System.Windows.Forms.Label labelBatchMonth;
        private System.Windows.Forms.Label labelBatchNo;
        private System.Windows.Forms.Label labelBatchYear;
        private System.Windows.Forms.Label labelCalibDate;
        private System.Windows.Forms.Label labelCompanyAddress;
        private System.Windows.Forms.Label labelCompanyCity;
        private System.Windows.Forms.Label labelCompanyCountry;
        private System.Windows.Forms.Label labelCompanyEmail;
        private System.Windows.Forms.Label labelCompanyRegion;
        private System.Windows.Forms.Label labelContactEmail;
        private System.Windows.Forms.Label labelDealerPo;
        private System.Windows.Forms.Label labelDealerPoNoInfo;
        private System.Windows.Forms.Label labelDemo;
        private System.Windows.Forms.Label labelDemoInfo;
        private System.Windows.Forms.Label labelEqNo;
        private System.Windows.Forms.Label labelExtranetAssignInfo;
        private System.Windows.Forms.Label labelExtranetAssignedCompany;
        private System.Windows.Forms.Label labelExtranetBatchMonth;
        private System.Windows.Forms.Label labelExtranetBatchNo;
        private System.Windows.Forms.Label labelExtranetBatchYear;
        private System.Windows.Forms.Label labelExtranetCalibDate;
        private System.Windows.Forms.Label labelExtranetDealerPo;
        private System.Windows.Forms.Label labelExtranetDemo;
        private System.Windows.Forms.Label labelExtranetEqNo;
        private System.Windows.Forms.Label labelExtranetFirmware;
        private System.Windows.Forms.Label labelExtranetGARRALIAOrder;
        private System.Windows.Forms.Label labelExtranetIssue;
        private System.Windows.Forms.Label labelExtranetPcbComment;
        private System.Windows.Forms.Label labelExtranetPcbNo;
        private System.Windows.Forms.Label labelExtranetPcbSerialId;
        private System.Windows.Forms.Label labelExtranetSensorComment;
        private System.Windows.Forms.Label labelExtranetSensorType;
        private System.Windows.Forms.Label labelExtranetVerifDate;
        private System.Windows.Forms.Label labelFirmware;
        private System.Windows.Forms.Label labelGARRALIAOrder;
        private System.Windows.Forms.Label labelGARRALIAPoInfo;
        private System.Windows.Forms.Label labelIssue;
        private System.Windows.Forms.Label labelPcbComment;
        private System.Windows.Forms.Label labelPcbCommentInfo;
        private System.Windows.Forms.Label labelPcbInfo;
        private System.Windows.Forms.Label labelPcbNo;
        private System.Windows.Forms.Label labelPcbRegisteredStaus;
        private System.Windows.Forms.Label labelPcbSerialId;
        /// <summary>
        /// Each status label here has a matching picture box in the picBox* and
        /// pbSensorConnectedStatus fields below.
        /// </summary>
        private System.Windows.Forms.Label labelSensorCalibratedStatus;
        private System.Windows.Forms.Label labelSensorComPort;
        private System.Windows.Forms.Label labelSensorComment;
        private System.Windows.Forms.Label labelSensorCommentInfo;
        private System.Windows.Forms.Label labelSensorConnectedStatus;
        private System.Windows.Forms.Label labelSensorInfoText;
        private System.Windows.Forms.Label labelSensorLTWStatus;
        private System.Windows.Forms.Label labelSensorRegisteredStaus;
        private System.Windows.Forms.Label labelSensorType;
        private System.Windows.Forms.Label labelSensorVerifiedStatus;
        private System.Windows.Forms.Label labelTopPcbNo;
        private System.Windows.Forms.Label labelTopSensorEqNo;
        private System.Windows.Forms.Label labelVerifDate;
        private System.Windows.Forms.Label lblActionsAfterReport;
        private System.Windows.Forms.Label lblActionsPrinter;
        private System.Windows.Forms.Label lblActionsSaveReport;
        /// <summary>
        /// Limit labels come in min/max groups per signal, lblBackNoise*, lblHeterRes* and
        /// lblMeasSignal*, each with a NumericUpDown of the same topic below.
        /// </summary>
        private System.Windows.Forms.Label lblBackNoiseMaxValues;
        private System.Windows.Forms.Label lblBackNoiseMinValues;
        private System.Windows.Forms.Label lblBackgroundNoise;
        private System.Windows.Forms.Label lblHetResFeqNotNecess;
        private System.Windows.Forms.Label lblHeterResMaxValues;
        private System.Windows.Forms.Label lblHeterResMinValues;
        private System.Windows.Forms.Label lblHeterodynedRes;
        private System.Windows.Forms.Label lblLimitValues;
        private System.Windows.Forms.Label lblMaxValues;
        private System.Windows.Forms.Label lblMeasSignalMaxValues;
        private System.Windows.Forms.Label lblMeasSignalMinValues;
        private System.Windows.Forms.Label lblMeasuredSignal;
        private System.Windows.Forms.Label lblMicroCalibDueDate;
        private System.Windows.Forms.Label lblMicroCalibOnDate;
        private System.Windows.Forms.Label lblMicroEqNo;
        private System.Windows.Forms.Label lblMinValues;
        private System.Windows.Forms.Label lblMultimeterEqNo;
        private System.Windows.Forms.Label lblQCDeviceInfo;
        private System.Windows.Forms.Label lblReadingValues;
        private System.Windows.Forms.Label lblReport;
        private System.Windows.Forms.Label lblSignalType;
        private System.Windows.Forms.Label lblVerifValuesUsed;
        private System.Windows.Forms.LinkLabel lnkExtranetCompanies;
        private System.Windows.Forms.LinkLabel lnkExtranetSensor;
        /// <summary>
        /// NumericUpDown.Value is a decimal, so storing it in the float fields
        /// backgroundNoiseMaxValue, measSignalMaxValue or measSignalMinValue needs an explicit
        /// conversion.
        /// </summary>
        private System.Windows.Forms.NumericUpDown numUpDownBackgroundNoise;
        private System.Windows.Forms.NumericUpDown numUpDownHeterodResFrequ;
        private System.Windows.Forms.NumericUpDown numUpDownMeasSignal;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelLineSensorInfo;
        private System.Windows.Forms.PictureBox pbSensorConnectedStatus;
        private System.Windows.Forms.PictureBox picBoxPcbRegisteredStausValue;
        private System.Windows.Forms.PictureBox picBoxSensorCalibStatusValue;
        private System.Windows.Forms.PictureBox picBoxSensorLTWStatusValue;
        private System.Windows.Forms.PictureBox picBoxSensorRegisteredStatusValue;
        private System.Windows.Forms.PictureBox picBoxSensorVerifStatusValue;
        private System.Windows.Forms.RichTextBox richTextBoxLog;
        private System.Windows.Forms.Panel separatorLineVerification;
        /// <summary>
        /// ShapeContainer comes from the Visual Basic PowerPacks library, which hosts line and
        /// shape drawings on a form.
        /// </summary>
        private Microsoft.VisualBasic.PowerPacks.ShapeContainer shapeContainer1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCONMONSenseInfo;
        private System.Windows.Forms.TableLayoutPanel tableVerification;
        private System.Windows.Forms.TableLayoutPanel tableVerificationValues;
        /// <summary>
        /// tbAssignedCompanyID, tbBatchMonth, tbBatchYear, tbEqNo and tbGARRALIAOrderNo are
        /// MaskedTextBox controls. Their Text can differ from what is shown, depending on the
        /// TextMaskFormat, unlike the plain TextBox fields.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox tbAssignedCompanyID;
        private System.Windows.Forms.MaskedTextBox tbBatchMonth;
        private System.Windows.Forms.TextBox tbBatchNo;
        private System.Windows.Forms.MaskedTextBox tbBatchYear;
        private System.Windows.Forms.TextBox tbDealerPoNo;
        private System.Windows.Forms.MaskedTextBox tbEqNo;
        /// <summary>
        /// All the Extranet boxes are plain TextBoxes, so the masks on their counterparts above do
        /// not apply here.
        /// </summary>
        private System.Windows.Forms.TextBox tbExtranetAssignedCompanyID;
        private System.Windows.Forms.TextBox tbExtranetBatchMonth;
        private System.Windows.Forms.TextBox tbExtranetBatchNo;
        private System.Windows.Forms.TextBox tbExtranetBatchYear;
        private System.Windows.Forms.TextBox tbExtranetDealerPoNo;
        private System.Windows.Forms.TextBox tbExtranetEqNo;
        private System.Windows.Forms.TextBox tbExtranetFirmware;
        private System.Windows.Forms.TextBox tbExtranetGARRALIAOrderNo;
        private System.Windows.Forms.TextBox tbExtranetIssue;
        private System.Windows.Forms.TextBox tbExtranetPcbComment;
        private System.Windows.Forms.TextBox tbExtranetPcbNo;
        private System.Windows.Forms.TextBox tbExtranetPcbSerialId;
        private System.Windows.Forms.TextBox tbExtranetSensorCalibDate;
        private System.Windows.Forms.TextBox tbExtranetSensorComment;
        private System.Windows.Forms.TextBox tbExtranetSensorType;
        private System.Windows.Forms.TextBox tbExtranetSensorVerifDate;
        private System.Windows.Forms.TextBox tbFirmware;
        private System.Windows.Forms.MaskedTextBox tbGARRALIAOrderNo;
        private System.Windows.Forms.TextBox tbIssue;
        private System.Windows.Forms.TextBox tbMicrophoneCalibDueDate;
        private System.Windows.Forms.TextBox tbMultimeterCalibDueDate;
        private System.Windows.Forms.TextBox tbPcbComment;
        private System.Windows.Forms.TextBox tbPcbNo;
        private System.Windows.Forms.TextBox tbPcbSerialId;
        private System.Windows.Forms.TextBox tbReportDir;
        private System.Windows.Forms.TextBox tbSensorCalibDate;
        private System.Windows.Forms.TextBox tbSensorComment;
        private System.Windows.Forms.TextBox tbSensorType;
        private System.Windows.Forms.TextBox tbSensorVerifDate;
        private System.Windows.Forms.TextBox tbTopEqNo;
        private System.Windows.Forms.TextBox tbTopPcbNo;
        /// <summary>
        /// Despite the txtLbl prefix these are TextBox controls, not Labels.
        /// </summary>
        private System.Windows.Forms.TextBox txtLblAssignedToTitle;
        private System.Windows.Forms.TextBox txtLblCompanyAddressLine1;
        private System.Windows.Forms.TextBox txtLblCompanyAddressLine2;
        private System.Windows.Forms.TextBox txtLblCompanyAdminEmail;
        private System.Windows.Forms.TextBox txtLblCompanyCity;
        private System.Windows.Forms.TextBox txtLblCompanyCountry;
        private System.Windows.Forms.TextBox txtLblCompanyRegion;
        private System.Windows.Forms.TextBox txtLblCompanyZip;
        private System.Windows.Forms.TextBox txtLblContactEmail;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxAssignedTo;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxExtranetSensorInfo;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxSensorInfo;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxStatus;
        private Infragistics.Win.Misc.UltraPanel ultraPanelTop;
        /// <summary>
        /// Three tab controls each own an UltraTabSharedControlsPage, and the UltraTabPageControl
        /// fields are the pages placed in them.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlCenter;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageCONMONSenseInfo;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageCalibration;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageVerification;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageWelcome;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage4;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage5;
        #endregion Controls

        #region State
        private const int FACTORY_VALUE1 = 999999999;
        /// <summary>
        /// Equipment/PCB number prefix of the extended CONMONSense with old firmware (574xxx), also
        /// the lowest firmware version a CONMONfMAX/CONMON2L may be saved with.
        /// </summary>
        private const int OLD_FIRMWARE_EXTENDED_RANGE = 574;
        /// <summary>
        /// Folder of new reports, as shown in (and typed into) the report path box; none saved:
        /// the Reports folder of the program's storage folder.
        /// </summary>
        private string ReportDir
        {
            // Returns whatever the box holds, including an empty string if the user cleared it;
            // only the setter applies the default.
            get { return tbReportDir.SafeGetText(); }
            // Null or empty is replaced by the storage folder plus "Reports\", so after ReportDir
            // = "" the getter returns that default path. The plain concatenation gives a path that
            // ends in a backslash.
            set { tbReportDir.SafeSetTextValue(string.IsNullOrEmpty(value) ? GARRALIA.SharedClasses.Helpers.General.GetSaveStorageFolder() + @"Reports\" : value); }
        }
        private float backgroundNoiseMaxValue;
        private bool commonSenseIsDisconnect;
        /// <summary>
        /// Thread handles start null and stay so until a thread is assigned, so code that checks
        /// IsAlive or calls Join must test for null first.
        /// </summary>
        private System.Threading.Thread connectionThread;
        private string currentComPort;
        private bool find;
        /// <summary>
        /// The only flag that starts true; every other bool here starts false.
        /// </summary>
        private bool firstConnection = true;
        private bool isRS00X;
        /// <summary>
        /// Created with the form and starts empty; it is a separate list from the three named
        /// thread fields.
        /// </summary>
        private List<System.Threading.Thread> listThreads = new List<System.Threading.Thread>();
        /// <summary>
        /// These references start null and need a null check before use until they are assigned.
        /// </summary>
        private ExtranetContact m_LoggedOnContact;
        private CONMONSense m_conmonsense;
        private bool m_deviceRegistered;
        private ExtranetProxy m_extranet;
        private bool m_inputFieldIsOk;
        private bool m_pcbRegistered;
        /// <summary>
        /// One dialog is kept per form, so its SelectedPath survives between openings for as long
        /// as the form lives.
        /// </summary>
        private FolderBrowserDialog m_reportDirDialog = new FolderBrowserDialog();
        /// <summary>
        /// Two distinct SensorInfo objects are created with the form, so neither is null at start
        /// and changing one does not change the other.
        /// </summary>
        private SensorInfo m_sensorInfo = new SensorInfo();
        private SensorInfo m_sensorInfoExtranet = new SensorInfo();
        private ExtranetResponse m_sensorInfoExtranetResponse;
        /// <summary>
        /// The m_tmpInput* numbers start at 0 and the strings at string.Empty, so string methods on
        /// them need no null check unless null is stored later.
        /// </summary>
        private bool m_tmpCheckBoxDemo;
        private int m_tmpInputAssignCompanyId;
        private int m_tmpInputBatchMonth;
        private int m_tmpInputBatchNo;
        private int m_tmpInputBatchYear;
        private int m_tmpInputEqNo;
        private int m_tmpInputGARRALIAOrderNo;
        private string m_tmpInputPOno = string.Empty;
        private string m_tmpInputPcbComment = string.Empty;
        private string m_tmpInputSensorComment = string.Empty;
        private float measSignalMaxValue;
        private float measSignalMinValue;
        /// <summary>
        /// The measuring device type is Microphone until it is changed.
        /// </summary>
        private MeasuringDeviceType measuringDeviceType = MeasuringDeviceType.Microphone;
        private string portComSelected;
        private System.Threading.Thread reportThread;
        private System.Threading.Thread saveProcessThread;
        /// <summary>
        /// Fixed texts in parentheses, held as instance fields rather than constants; editing them
        /// changes the wording wherever they are used.
        /// </summary>
        private string sensorInfoFromExtranet = "(from Extranet)";
        private string sensorInfoFromPreviousValue = "(previous value)";
        private bool showVerifTab;
        private bool userIsGARRALIAAdmin;
        private bool waitConnect;
        private bool waitCursor;
        private bool waitSaveProcess;
        private bool waitScanProcess;
        #endregion State
    }
}
