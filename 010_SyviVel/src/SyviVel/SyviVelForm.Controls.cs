/*
 * Declares the form's controls, grouped by page: the connection page with its text and picture
 * status pairs, the equipment page that sets the Extranet's copy of the device record beside the
 * editable one, the assigned-company and status group boxes, the log page, and the top panel with
 * the address box and the connect buttons. The device code writes progress into these controls in
 * fixed pairs, one text box and one picture box per step, and clears them again when the form
 * resets. Two read-only properties at the end return the SDT-named order number boxes under their
 * GARRALIA names, so either name reaches the same instance.
 */
namespace SyviVel
{
    // The controls of SyviVelForm.designer.cs (its InitializeComponent creates them; their
    // declarations were not in the tree). Order as they are created.
    public partial class SyviVelForm
    {
        private System.ComponentModel.IContainer components = null;

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlConnection;
        /// <summary>
        /// tbReadingReportInfo and pbReadingReportInfo report the certificate download as it
        /// happens: a loading image first, then the certificate's file name, or "No calibration
        /// certificate found".
        /// </summary>
        private System.Windows.Forms.TextBox tbReadingReportInfo;
        /// <summary>
        /// tbReadingInfo shows the equipment number, firmware and calibration date after a
        /// successful read, with "-" in place of an empty date.
        /// </summary>
        private System.Windows.Forms.TextBox tbReadingInfo;
        private System.Windows.Forms.PictureBox pbReadingReportInfo;
        private System.Windows.Forms.PictureBox pbReadingInfo;
        /// <summary>
        /// pbConnectionInfo and tbConnectionInfo show the connection attempt: the loading image
        /// while connecting, then checked or unchecked with the matching text.
        /// </summary>
        private System.Windows.Forms.PictureBox pbConnectionInfo;
        private System.Windows.Forms.TextBox tbConnectionInfo;
        /// <summary>
        /// picComDevicePC shows success only after the device has answered; both a failure and a
        /// reset set it to the error image.
        /// </summary>
        private System.Windows.Forms.PictureBox picComDevicePC;
        /// <summary>
        /// picComPCWWW reflects the Extranet side instead: a reset sets success whenever a contact
        /// is logged on, whatever state the device is in.
        /// </summary>
        private System.Windows.Forms.PictureBox picComPCWWW;
        /// <summary>
        /// pictureBoxTestConnection gets one image per known device type (2620, 2623, 2624) and the
        /// no-connection-test image for any other type or after a reset.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxTestConnection;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlEquipment;
        /// <summary>
        /// Hidden by a reset and shown only once a device has been read, so the equipment fields
        /// are never visible with a half-filled record.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutEquipmentInfo;
        /// <summary>
        /// Holds the Extranet's copy of the device record. The reset loop does not clear these
        /// boxes; the ClearExtranetInfo call in the reset does.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxExtranetDeviceInfo;
        private System.Windows.Forms.TextBox tbExtranetFirmware;
        private System.Windows.Forms.Label labelExtranetFirmware;
        private System.Windows.Forms.TextBox tbExtranetBatchYear;
        private System.Windows.Forms.TextBox tbExtranetBatchMonth;
        private System.Windows.Forms.TextBox tbExtranetBatchNo;
        private System.Windows.Forms.TextBox tbExtranetIssue;
        private System.Windows.Forms.TextBox tbExtranetPcbSerialId;
        private System.Windows.Forms.TextBox tbExtranetDeviceComment;
        private System.Windows.Forms.Label labelExtranetDeviceComment;
        private System.Windows.Forms.TextBox tbExtranetDeviceCalibDate;
        private System.Windows.Forms.TextBox tbExtranetDeviceType;
        private System.Windows.Forms.TextBox tbExtranetSDTOrderNo;
        private System.Windows.Forms.TextBox tbExtranetDealerPoNo;
        private System.Windows.Forms.TextBox tbExtranetAssignedCompanyID;
        private System.Windows.Forms.TextBox tbExtranetTPEqNo;
        private System.Windows.Forms.CheckBox cbExtranetDemo;
        private System.Windows.Forms.Label labelExtranetDemo;
        private System.Windows.Forms.Label labelExtranetBatchYear;
        private System.Windows.Forms.Label labelExtranetBatchMonth;
        private System.Windows.Forms.Label labelExtranetAssignInfo;
        private System.Windows.Forms.Label labelExtranetIssue;
        private System.Windows.Forms.Label labelExtranetBatchNo;
        private System.Windows.Forms.Label labelExtranetDeviceType;
        private System.Windows.Forms.Label labelExtranetAssignedCompany;
        private System.Windows.Forms.Label labelExtranetPcbSerialId;
        private System.Windows.Forms.Label labelExtranetCalibDate;
        private System.Windows.Forms.Label labelExtranetEqNo;
        private System.Windows.Forms.Label labelExtranetDealerPo;
        private System.Windows.Forms.Label labelExtranetSDTOrder;
        private System.Windows.Forms.Button btnRefreshDeviceInfo;
        private System.Windows.Forms.Label icoLnkExtranetDevice;
        private System.Windows.Forms.LinkLabel lnkExtranetDevice;
        /// <summary>
        /// Holds the editable device record. Every text box and masked box in this group is in the
        /// list that the reset empties, and cbDemo is unchecked beside them.
        /// </summary>
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxDeviceInfo;
        private System.Windows.Forms.TextBox tbDeviceCalibDate;
        private System.Windows.Forms.Button btnViewReport;
        private System.Windows.Forms.TextBox tbIssue;
        private System.Windows.Forms.TextBox tbFirmware;
        private System.Windows.Forms.Label labelFirmware;
        private System.Windows.Forms.Label labelDeviceCommentInfo;
        private System.Windows.Forms.Label labelDemoInfo;
        private System.Windows.Forms.Label labelSDTPoInfo;
        private System.Windows.Forms.Label labelDealerPoNoInfo;
        private System.Windows.Forms.TextBox tbPcbSerialId;
        private System.Windows.Forms.TextBox tbDeviceType;
        private System.Windows.Forms.TextBox tbDeviceComment;
        private System.Windows.Forms.Label labelDeviceComment;
        private System.Windows.Forms.CheckBox cbDemo;
        private System.Windows.Forms.Label labelDemo;
        /// <summary>
        /// The batch, equipment, company and order boxes are MaskedTextBox controls while the rest
        /// are TextBox; the reset clears both kinds in one loop because both derive from
        /// TextBoxBase.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox tbBatchYear;
        private System.Windows.Forms.MaskedTextBox tbTPEqNo;
        private System.Windows.Forms.MaskedTextBox tbBatchMonth;
        private System.Windows.Forms.Label labelBatchYear;
        private System.Windows.Forms.Label labelBatchMonth;
        private System.Windows.Forms.TextBox tbBatchNo;
        private System.Windows.Forms.TextBox tbDealerPoNo;
        private System.Windows.Forms.Label labelAssignInfo;
        private System.Windows.Forms.Label labelIssue;
        private System.Windows.Forms.MaskedTextBox tbAssignedCompanyID;
        private System.Windows.Forms.Label labelBatchNo;
        /// <summary>
        /// The designer's name for the order number box; tbGARRALIAOrderNo at the end returns this
        /// same instance.
        /// </summary>
        private System.Windows.Forms.MaskedTextBox tbSDTOrderNo;
        private System.Windows.Forms.Label labelDeviceType;
        private System.Windows.Forms.Label labelAssignedCompany;
        private System.Windows.Forms.Label labelPcbSerialId;
        private System.Windows.Forms.Label labelCalibDate;
        private System.Windows.Forms.Label labelTPEqNo;
        private System.Windows.Forms.Label labelDealerPo;
        private System.Windows.Forms.Label labelSDTOrder;
        private System.Windows.Forms.Label labelPcbInfo;
        private System.Windows.Forms.Label labelDeviceInfoText;
        private System.Windows.Forms.Panel panelLineDeviceInfo;
        private System.Windows.Forms.Button btnSaveDeviceInfo;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxAssignedTo;
        private System.Windows.Forms.Label icoLnkExtranetAssignedTo;
        private System.Windows.Forms.Button btnRefreshAssignmentInfo;
        private System.Windows.Forms.LinkLabel lnkExtranetCompanies;
        private System.Windows.Forms.TextBox txtLblContactEmail;
        private System.Windows.Forms.Label labelContactEmail;
        private System.Windows.Forms.TextBox txtLblCompanyCountry;
        private System.Windows.Forms.TextBox txtLblCompanyRegion;
        private System.Windows.Forms.Label labelCompanyCountry;
        private System.Windows.Forms.Label labelCompanyRegion;
        private System.Windows.Forms.TextBox txtLblCompanyCity;
        private System.Windows.Forms.TextBox txtLblCompanyZip;
        private System.Windows.Forms.Label labelCompanyCity;
        private System.Windows.Forms.TextBox txtLblCompanyAdminEmail;
        private System.Windows.Forms.Label labelCompanyEmail;
        private System.Windows.Forms.TextBox txtLblCompanyAddressLine2;
        private System.Windows.Forms.TextBox txtLblCompanyAddressLine1;
        private System.Windows.Forms.Label labelCompanyAddress;
        private System.Windows.Forms.TextBox txtLblAssignedToTitle;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBoxStatus;
        /// <summary>
        /// These three picture boxes show the LTW, calibration and registration status of the
        /// device in the status group.
        /// </summary>
        private System.Windows.Forms.PictureBox picBoxDeviceLTWStatusValue;
        private System.Windows.Forms.Label labelDeviceLTWStatus;
        private System.Windows.Forms.PictureBox picBoxDeviceCalibStatusValue;
        private System.Windows.Forms.Label labelDeviceCalibratedStatus;
        private System.Windows.Forms.PictureBox picBoxDeviceRegisteredStatusValue;
        private System.Windows.Forms.Label labelDeviceRegisteredStaus;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        /// <summary>
        /// Receives every log line, from connection progress to the start-up hints, through
        /// TextBoxLogger.
        /// </summary>
        private System.Windows.Forms.RichTextBox rtboxLog;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// The device code selects this control's tabs by index: tab 0 on a reset and tab 1 after a
        /// read. Reordering the tabs therefore changes which page each of those steps shows.
        /// </summary>
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlCenter;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlLog;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.Misc.UltraPanel ultraPanelTop;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblIPAddress;
        /// <summary>
        /// The connection reads this box and trims it, and the start-up hints show its text as the
        /// device address.
        /// </summary>
        private System.Windows.Forms.TextBox tbIPAddress;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnDisconnect;
        /// <summary>
        /// This label and pbDeviceConnectedStatus give the summary at the top: "MIDATRO
        /// &lt;number&gt; connected" with the checked image, or DEVICE_NOT_CONNECTED_TEXT with the
        /// unchecked image after a reset.
        /// </summary>
        private System.Windows.Forms.Label labelDeviceConnectedStatus;
        private System.Windows.Forms.PictureBox pbDeviceConnectedStatus;

        // The GARRALIA-named code (SyviVelForm.Extranet.cs) calls the order number boxes by their newer
        // names; the designer keeps the SDT names.
        private System.Windows.Forms.MaskedTextBox tbGARRALIAOrderNo { get { return tbSDTOrderNo; } }
        /// <summary>
        /// Both aliases are read-only and return the designer's boxes themselves, so setting Text
        /// through the GARRALIA name changes the box on screen.
        /// </summary>
        private System.Windows.Forms.TextBox tbExtranetGARRALIAOrderNo { get { return tbExtranetSDTOrderNo; } }
    }
}
