/*
 * Part of the checker calibration window: it writes progress and status text to the log box, finds
 * serial ports by device family, and drives the progress bar. It also sets up the form's state,
 * reacts to Windows device arrival and removal messages by rescanning ports, and turns a shared
 * set of flags into status icons, tab visibility and enabled panels and buttons. Those flags
 * include m_deviceChecker, m_deviceSinutest, m_pcbRegistered, m_deviceRegistered and
 * sinutestGARRALIADeviceConnected. Control updates go through SafeThread helpers so they can be
 * called from worker threads and tasks. InitMember creates the status images that
 * InitDeviceStatusPanel and the connection-info methods use, so it has to run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading.Tasks;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;

using SinuTestCommunication;

using SharedFormsClasses.Controls;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;

namespace SelbeNor
{
	public partial class CheckerCalibrationForm : Form
	{
		void CheckerCalibrationForm_Shown(object sender, EventArgs e)
		{
			// The splitter distance comes from the saved log size setting and the container's
			// height at the moment the form is shown.
			splitContainerCenterLog.SplitterDistance = FormsMethods.GetSplitterDistance(Properties.SelbeNor.Default.Size_Log_Checker, splitContainerCenterLog.Size.Height);
		}
		
		void CheckerUpdateLog(object msg)
		{
			// Only string messages are logged; any other object is ignored silently.
			if (msg is string)
				TextBoxLogger.AppendText(tboxLog, (string)msg, Color.Black, false, true);
		}
		
		string GetPortComByDeviceTypeFamily(Dictionary<string, DeviceFamilyType> _connectedDeviceList, DeviceFamilyType devType)
		{
			// Stays empty when the dictionary is empty or no entry has the requested family, so
			// callers get an empty string rather than null.
			string comPortName = string.Empty;
			if(_connectedDeviceList.Count > 0)
			{
				int i = 0;
				bool port = false;
    			// Walks keys and values by the same index and stops at the first match. For
    			// example, with {"COM3": A, "COM5": B} and devType B, it returns "COM5" after two
    			// passes.
    			while(i < _connectedDeviceList.Count && !port)
    			{
					if (_connectedDeviceList.Values.ElementAt(i) == devType)
					{
						port = true;
						comPortName = _connectedDeviceList.Keys.ElementAt(i);
					}
					i++;
   				}
			}
   			
			return comPortName;
		}
		
		void ShowUnauthrorizedPortComException(string message, bool status)
		{
			// Nothing is logged when status is false.
			if(status)
				TextBoxLogger.AppendText(tboxLog, message, Color.Red, true, true);
		}
		
		void UpdateStatus(object msg)
		{
			// A direct cast, so a message that is not a string throws InvalidCastException, unlike
			// CheckerUpdateLog.
			string strMessage = (string) msg;
			TextBoxLogger.AppendText(tboxLog, strMessage, Color.Black, false, true);
		}
		
		void PortComBusy(string msg, bool status)
		{
			string txtMsg = msg;

			TextBoxLogger.AppendText(tboxLog, txtMsg, Color.Red, false, true);
			
			// Refreshes the whole form through SafeThread so the red message appears at once, even
			// when this is called off the UI thread.
			SafeThread.InvokeMethod(this, this.Refresh, false);
		}

		/// <summary>
		/// Change the progress bar value
		/// </summary>
		/// <param name="_value">Progress bar value</param>
		void ChangeValueProgressBar(int _value)
		{
			// The bar is shown on the first progress report only while a firmware update exists
			// and is waiting to finish. Otherwise its visibility is left as it is.
			if(!progressBar1.Visible && updater.p_updateFirmwareChecker != null &&
				updater.p_updateFirmwareChecker.p_waitUpdateFinish)
			{
				SafeThread.SetVisibility(progressBar1, true);
			}
			
			// Values above Maximum are dropped instead of clamped: with Maximum 100, a value of
			// 120 leaves the bar where it was.
			if(_value <= progressBar1.Maximum)
			{
				SafeThread.SetValue(progressBar1, _value);
			}
			
			SafeThread.InvokeMethod(this, this.Refresh, formIsClosed);
		}

		/// <summary>
		/// Setup the progress bar
		/// </summary>
		/// <param name="min">Minimum integer value to set</param>
		/// <param name="max">Maximum integer value to set</param>
		void SetupProgressBar(int min, int max, int value)
		{
			// The range is set before the value because ProgressBar.Value throws when it lies
			// outside Minimum and Maximum. Setting the value last keeps it inside the new range.
			SafeThread.SetMaximumValue(progressBar1, max);
			SafeThread.SetMinimumValue(progressBar1, min);
			SafeThread.SetValue(progressBar1, value);

		}
		
		void FlushMouseMessages()
		{
 			NativeMessage msg;
    		// Keeps calling PeekMessage for the given message range on any window of this thread
    		// until it returns false. The empty loop body is intended.
    		while (PeekMessage(out msg, System.IntPtr.Zero, 
        	                   0x200, 0x20D, 
        	                   1)) ;
		}
		
		void InitMember(WebserviceInterface.ExtranetProxy extranet)
		{
			// Resets every per-session field, so calling this again starts a fresh session with no
			// device, calibration or report state.
			m_sinutest = new SinuTestCommunicationClass();
			_pcbSerialId = string.Empty;
			
			// Must be assigned before LookupContactInfo runs below, because that method queries
			// m_Extranet.
			m_Extranet = extranet;
			
			m_deviceInfoExtranetResponse = null;
			m_deviceInfo = null;
			m_devInfoExtranet = null;
			m_sinuTestInfoExtranet = null;

			// for communication with the connected measuring device
			m_MultimeterDevice = new MeasuringDevice(MeasuringDeviceType.Multimeter34401A);
			m_SinutestDevice = new MeasuringDevice(MeasuringDeviceType.SinutestDevice);
			
			m_CalibrationSession = null;
			
			m_reportGenerator = null;
			
			// Needs the log box and m_Extranet already in place. It returns null when the Extranet
			// lookup fails, which later code checks before using the contact.
			m_LoggedOnContact = LookupContactInfo();
			
			waitCursor = false;
			
			// Adds the worker's event handlers. Each call subscribes them again, so this should
			// run only once per form.
			BackgroundWorker();
			
			m_deviceChecker = false;
			m_deviceSinutest = false;
			m_pcbRegistered = false;
			m_deviceRegistered = false;
			m_sinutestReady = false;
			m_reportDirDialog = new FolderBrowserDialog();
			listThreads = new List<Thread>();
			
			waitConnection = false;
			waitScan = false;
			waitUpdateDevice = false;
			sinutestIsDisconnect = false;
			
			// Copies the checkbox state once, at initialization time.
			m_forceUpdate = cbForceUpdate.Checked;
			
			// disable Calib key listener
			buttonCalibKeyClicked = false;
			
			// Status images 
			checkImage = Properties.Resources.check;
			// These images are shared by the status-panel and connection-info methods, which all
			// run after this assignment.
			errorImage = Properties.Resources.error;
			checkStatusImage = Properties.Resources.status_checked;
			uncheckStatusImage = Properties.Resources.status_unchecked;
			questionStatusImage = Properties.Resources.status_question;
			loadingStatusImage = Properties.Resources.icoLoading;
		}
		
		void InitDeviceStatusPanel()
		{
			// All three registration and calibration indicators start as unknown until device
			// information has been read.
			SafeThread.SetImage(picBoxPcbRegisteredStatusValue, questionStatusImage);
			SafeThread.SetImage(picBoxDeviceRegisteredStatusValue, questionStatusImage);
			SafeThread.SetImage(picBoxDeviceCalibratedStatusValue, questionStatusImage);
		}
		
		/// <summary>
		/// init BackgroundWorker
		/// </summary>
		void BackgroundWorker()
		{
			// Cancellation and progress reporting are switched on here, so DoWork can report
			// progress and can be cancelled.
			backgroundWorker.WorkerSupportsCancellation = true;
			backgroundWorker.WorkerReportsProgress = true; 

			backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
    		backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
			backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
		}
		
		/// <summary>
		/// In WindowsForms PictureBox does not support transparent images, to achieve visual transparency
		/// picture boxes, buttons and other visual elements can be embedded in a container with a visible background.
		/// </summary>
		void ChangeParentControls()
		{
			// Setting Parent keeps each control's Location value, which is now measured from the
			// connection picture box.
			picComDevicePC.Parent = pictureBoxSinutestCheckerConnection;
			picComSinutestPC.Parent = pictureBoxSinutestCheckerConnection;
			picComSinutestDevice.Parent = pictureBoxSinutestCheckerConnection;
			picComPCWWW.Parent = pictureBoxSinutestCheckerConnection;
			lblConnectionNavigate.Parent = pictureBoxSinutestCheckerConnection;
			lnkExtranet.Parent = pictureBoxSinutestCheckerConnection;
			picLoadingChecker.Parent = pictureBoxSinutestCheckerConnection;
			picLoadingSinutest.Parent = pictureBoxSinutestCheckerConnection;
			
			pbCheckerDeviceConnectionInfo.Parent = pictureBoxSinutestCheckerConnection;
			pbSinutestConnectionInfo.Parent = pictureBoxSinutestCheckerConnection;
			pbLemoConnectionInfo.Parent = pictureBoxSinutestCheckerConnection;
			tbCheckerDeviceConnectionInfo.Parent = pictureBoxSinutestCheckerConnection;
			tbSinutestConnectionInfo.Parent = pictureBoxSinutestCheckerConnection;
			tbLemoConnectionInfo.Parent = pictureBoxSinutestCheckerConnection;
		}
		
		/// <summary>
		/// Check Windows Message to manage==>Connect/Disconnect event on port COM!
		/// </summary>
		/// <param name="m">Windows Message</param>
		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.LinkDemand, Name="FullTrust")]
		protected override void WndProc(ref System.Windows.Forms.Message m)
		{
			// Check connect/disconnect device event!
			int id = m.WParam.ToInt32();
			// Only an arrival counts as plugged in. Every other device event that passes
			// CheckDeviceEvent is handled as a removal.
			bool pluggedIn = (m.WParam.ToInt32() == DBT_DEVICEARRIVAL);
			
			if(FormsMethods.CheckDeviceEvent(m))
			{
				if(pluggedIn)
				{
					// On arrival, the checker indicator first goes back to unknown and then shows
					// the loading image while the scan runs.
					InitializeConnectionInfo(pbCheckerDeviceConnectionInfo);
					ChangeStatusPictureBox(loadingStatusImage, pbCheckerDeviceConnectionInfo);
				}
				
				ScanPortCom(pluggedIn);
			}

			// The base handler always runs, so ordinary window messages are still processed.
			base.WndProc(ref m);
		}
		
		/// <summary>
		/// Initialize program to communicate with Checker or/and GARRALIA device already connected on port com
		/// </summary>
		public void ScanPortCom(bool plugged)
		{
			// Any scan, device update, calibration or connection already in progress makes this
			// call do nothing. Events arriving during that work are dropped, not queued.
			if(!waitScan && !waitUpdateDevice && !calibratingProgress && !checkerOnConnection && !sinutestOnConnection)
			{
				if(plugged)
				{
					Task.Factory.StartNew(() => 
					                      {
												ManagePortComPlugged();
					                      })
						.ContinueWith((completedTask) =>
										  {
											// The continuation runs after the scan task ends, even
											// if it faulted, and usually on a pool thread. It
											// refreshes the connection texts, tabs and buttons
											// from the flags the scan set.
											ManageConnectionInfo(pbCheckerDeviceConnectionInfo, m_deviceChecker);
											ManageConnectionInfo(pbSinutestConnectionInfo, m_deviceSinutest);
											SetTabStatus();
											SetCursorAndEnabledButtonsAndPanels(true, false);
										  });

				}
				else
				{
					// Removal handling runs on a dedicated thread that is tracked in listThreads
					// and kept in connectionThread.
					connectionThread = SharedMethods.StartThread(ManagePortComRemoved, true, ref listThreads, "connectThread");
				}
			}
		}
		
		/// <summary>
		/// find contact info for the currently logged on user
		/// </summary>
		ExtranetContact LookupContactInfo()
		{
			TextBoxLogger.AppendText(tboxLog, "Lookup contact info", TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
			
			ExtranetContact userInfo = new ExtranetContact();
			ExtranetResponse extranetResponse = new ExtranetResponse();
			
			// get device info from GARRALIA Extranet
			extranetResponse = m_Extranet.LookupContact(true);
			// On failure the Extranet message and its joined action log are written as an error,
			// and null is returned.
			if(extranetResponse.status != ExtranetResponse.Status.SUCCESS)
			{
				TextBoxLogger.AppendText(tboxLog, "Could not find contact info on GARRALIA Extranet." + 
				                                            "Message: " + extranetResponse.message + "." +
				                                            "Action log: " + string.Join(".. ", extranetResponse.actions.ToArray()),
				                                            TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
				userInfo = null;
			}
			else
			{
				// Takes the first returned object as the contact. The cast yields null if that
				// object is some other type.
				userInfo = ((List<object>)extranetResponse.objects).FirstOrDefault() as ExtranetContact;
				
				TextBoxLogger.AppendText(tboxLog, "Welcome, " + userInfo.FullNameWithCompany, TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
				TextBoxLogger.AppendText(tboxLog, string.Empty, TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
			}
			
			return userInfo;
		}

		/// <summary>
		/// link to web site
		/// </summary>
		void InitExtranetLinkUrl()
		{
			string urlLink = m_Extranet.GetBaseUrl();
			// Removes the trailing slashes and then everything up to and including the first "//".
			// A base URL of scheme, "//" and host with a trailing slash therefore shows as just
			// the host.
			urlLink = urlLink.TrimEnd(new char[] {'/'});
			urlLink = urlLink.Substring(urlLink.IndexOf("//") + 2);
			lnkExtranet.Text = urlLink;
		}
		
		void LogStartupMessage()
		{
			TextBoxLogger.AppendText(tboxLog, " How to proceed: ", TextBoxLogger.GetLogColor(LogLevel.Tip), false, false);
			TextBoxLogger.AppendText(tboxLog, " 1. Power on the GARRALIA Checker and the Sinutest device", TextBoxLogger.GetLogColor(LogLevel.Tip), false, false);
			TextBoxLogger.AppendText(tboxLog, " 2. Connect both devices to each other", TextBoxLogger.GetLogColor(LogLevel.Tip), false, false);
			TextBoxLogger.AppendText(tboxLog, " 3. Connect both devices to your pc", TextBoxLogger.GetLogColor(LogLevel.Tip), false, false);
			TextBoxLogger.AppendText(tboxLog, " 4. Click on Scan to start", TextBoxLogger.GetLogColor(LogLevel.Tip), false, false);
			
			TextBoxLogger.AppendText(tboxLog, string.Empty, TextBoxLogger.GetLogColor(LogLevel.Critical), false, false);

			TextBoxLogger.AppendText(tboxLog, "Important: ", TextBoxLogger.GetLogColor(LogLevel.Warning), false, false);
			TextBoxLogger.AppendText(tboxLog, " - to calibrate correctly, the device's POWER CABLE should be UNPLUGGED.", TextBoxLogger.GetLogColor(LogLevel.Warning), false, false);
			TextBoxLogger.AppendText(tboxLog, " - always power down your GARRALIA Checker & Sinutest device BEFORE disconnecting.", TextBoxLogger.GetLogColor(LogLevel.Warning), false, false);

			TextBoxLogger.AppendText(tboxLog, string.Empty, TextBoxLogger.GetLogColor(LogLevel.Critical), false, false);

			TextBoxLogger.AppendText(tboxLog, "Other hints: ", TextBoxLogger.GetLogColor(LogLevel.Info), false, false);
			TextBoxLogger.AppendText(tboxLog, " - you can use the hyperlinks in this application to navigate to GARRALIA Extranet.", TextBoxLogger.GetLogColor(LogLevel.Info), false, false);
			
			TextBoxLogger.AppendText(tboxLog, string.Empty, TextBoxLogger.GetLogColor(LogLevel.Info), false, false);

			// The signature hint and the user name in the title appear only when a contact was
			// found at startup.
			if(m_LoggedOnContact != null)
			{
				// The signature file name is the contact Id followed by ".jpg", inside the shared
				// signatures folder.
				string signatureFile = Path.Combine(General.GetSignaturesFolder(), m_LoggedOnContact.Id.ToString() + ".jpg");
				if(File.Exists(signatureFile) == false)
					TextBoxLogger.AppendText(tboxLog,
					                         System.Environment.NewLine +
					                         "HINT" + System.Environment.NewLine +
					                         "If you want calibration certificates to be signed automatically:" + System.Environment.NewLine +
					                         "- scan your signature into a JPG file called \"" + Path.GetFileName(signatureFile) + "\"" + System.Environment.NewLine +
					                         "- and put it in directory \"" + Path.GetDirectoryName(signatureFile) + "\"" + System.Environment.NewLine,
					                         TextBoxLogger.GetLogColor(LogLevel.Info), false, false);

				this.Text = APPNAME + " [" + m_LoggedOnContact.FullName + "]";
			}
		}
		
		/// <summary>
		/// Set color connection panel image
		/// </summary>
		void ResetConnectionStatus()
		{
			// Each link icon is a check or an error image, chosen from the matching flag. The
			// internet link is checked live against the Extranet base URL every time this runs.
			SafeThread.SetImage(picComSinutestDevice, sinutestGARRALIADeviceConnected ? checkImage : errorImage);
			SafeThread.SetImage(picComSinutestPC, m_deviceSinutest ? checkImage : errorImage);
			SafeThread.SetImage(picComDevicePC, m_deviceChecker ? checkImage : errorImage);
			SafeThread.SetImage(picComPCWWW, SharedMethods.CheckInternetConnection(m_Extranet.GetBaseUrl()) ? checkImage : errorImage);

			// If device connected -> deviceImage, else -> SinutestBLANKConnectionTest
			Image image = m_deviceChecker ? pictureBoxSinutestCheckerConnection.Image : Properties.Resources.SinutestBLANKConnectionTest; 
			// With the checker connected, the current picture is set back unchanged. Otherwise the
			// blank connection drawing is shown.
			RefreshPictureBoxSinutestCheckerConnection(image);
		}
		
		void RefreshPictureBoxSinutestCheckerConnection(Image image)
		{
			SafeThread.SetImage(pictureBoxSinutestCheckerConnection, image);
		}
		
		/// <summary>
		/// Disable or enable panels depending on user connected type!
		/// </summary>
		void SetTabStatus()
		{
			// The calibration tab is shown only when both devices are connected and the Checker
			// has an app. It stays enabled with both devices even without an app, so the user can
			// still be told why calibration is not possible.
			SafeThread.SetTabVisibility(ultraTabPageControlCalibration, (m_deviceSinutest && m_deviceChecker && !m_Checker.IsNoApp));
			
			//not necessary for a calibration, but allow an interaction with the user if the calibration is not possible !
			SafeThread.SetTabEnability(ultraTabPageControlCalibration, (m_deviceSinutest && m_deviceChecker));
			
			SafeThread.SetTabVisibility(ultraTabPageControlEquInfo, (m_deviceChecker && !m_Checker.IsNoApp));
			SafeThread.SetVisibility(tableLayoutEquipInfo, (m_deviceChecker && !m_Checker.IsNoApp));
			SafeThread.SetVisibility(tableLayoutCalibration, (m_deviceSinutest && m_deviceChecker));
			SafeThread.SetTabEnability(ultraTabPageControlEquInfo, (m_deviceChecker && !m_Checker.IsNoApp));
			
			// The actions tab is changed only for internal users. For other users, or with no
			// contact, its visibility is left untouched.
			if(m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.GARRALIA_Internal_Users)
			{
				SafeThread.SetTabVisibility(ultraTabPageActions, m_deviceChecker);
				SafeThread.SetVisibility(tableLayoutAction, m_deviceChecker);
			}
		}
		
		/// <summary>
		/// Change ico connection status 
		/// </summary>
		/// <param name="image">Image to set picturebox</param>
		/// <param name="picBox">Picture box control to change</param>
		void ChangeStatusPictureBox(Image image, PictureBox picBox)
		{
			// A null picture box is ignored.
			if(picBox != null)
			{
				SafeThread.SetImage(picBox, image);
			}
		}
		
		void InitializeConnectionInfo(PictureBox pb)
		{
			TextBox tb = new TextBox();
			// The picture box is reset to the unknown image before its label text is chosen.
			ChangeStatusPictureBox(questionStatusImage, pb);

			// The text box is chosen by comparing the picture box against the three known
			// connection-info picture boxes.
			if(pb == pbCheckerDeviceConnectionInfo)
			{
				tb = tbCheckerDeviceConnectionInfo;
				SafeThread.SetText(tb, "Connection to the Checker");
			}
			else if(pb == pbSinutestConnectionInfo)
			{
				tb = tbSinutestConnectionInfo;
				SafeThread.SetText(tb, "Connection to the SinuTest");
			}
			else if(pb == pbLemoConnectionInfo)
			{
				tb = tbLemoConnectionInfo;
				SafeThread.SetText(tb, "Connection to the black lemo");
			}
			
			SafeThread.SetVisibility(pb, true);
			SafeThread.SetVisibility(tb, true);
		}
		
		void ManageConnectionInfo(PictureBox pb, bool connectionEstablished)
		{
			// The picture box gets a checked or unchecked icon, and the label text below matches
			// the same flag.
			ChangeStatusPictureBox(connectionEstablished? checkStatusImage : uncheckStatusImage, pb);

			if(pb == pbCheckerDeviceConnectionInfo)
			{
				SafeThread.SetText(tbCheckerDeviceConnectionInfo, connectionEstablished ? "Checker connected" : "Checker not connected");
			}
			else if(pb == pbSinutestConnectionInfo)
			{
				SafeThread.SetText(tbSinutestConnectionInfo, connectionEstablished ? "SinuTest connected" : "SinuTest not connected");
				
				// A lost SinuTest connection also marks the black lemo as not connected. A working
				// SinuTest connection leaves the lemo indicator as it was.
				if(!connectionEstablished)
				{
					ManageConnectionInfo(pbLemoConnectionInfo, connectionEstablished);
				}
			}
			else if(pb == pbLemoConnectionInfo)
			{
				SafeThread.SetText(tbLemoConnectionInfo, connectionEstablished ? "Black lemo connected" : "Black lemo not connected");
			}
		}
		
		/// <summary>
		/// Manage  access for calibration actions
		/// </summary>
		/// <param name="status">enable or disable calibration panels</param>
		void SetCalibActionStatus(bool status)
		{
			// While the wait cursor is active the enabled state is left alone, so a later call can
			// restore it.
			if(!waitCursor)
			{
				SafeThread.SetEnability(gbDealerActions, status);
				SafeThread.SetEnability(gbCalibration, status);
				SafeThread.SetEnability(cbCalibrationTest, status);
				SafeThread.SetEnability(buttonCalib, status);

				SafeThread.InvokeMethod(this, this.Refresh, formIsClosed);
			}

			// A checked test box stays checked only when the SinuTest is ready and connected to
			// the device, and the Checker is present and registered. This call can clear the box
			// but never checks it.
			if(SafeThread.GetChecked(cbCalibrationTest))
				SafeThread.SetCheckedValue(cbCalibrationTest, (m_sinutestReady && sinutestGARRALIADeviceConnected && m_deviceChecker && m_deviceRegistered));
		}
		
		void EnablePanels(bool status, bool beginInvoke = false)
		{
			// Dealer actions and calibration need the SinuTest ready and connected to the device,
			// and both the PCB and the device registered.
			bool checkerSinutestReady = m_sinutestReady && sinutestGARRALIADeviceConnected && m_pcbRegistered && m_deviceRegistered;
			
			// update checker tab
			SafeThread.SetEnability(panelPortCom, status);
			SafeThread.SetEnability(gbInitPcbInfo, status);
			// Device info can be edited only after the PCB is registered.
			SafeThread.SetEnability(gbInitDeviceInfo, (status && m_pcbRegistered));

			// update calibration panels
			SafeThread.SetEnability(gbGARRALIAActions, status);
			// When status is false everything is disabled. When it is true, dealer actions follow
			// checkerSinutestReady.
			SafeThread.SetEnability(gbDealerActions, (status ? checkerSinutestReady : status));
			// The calibration group copies whatever Enabled value the dealer group has when this
			// line runs.
			SafeThread.SetEnability(gbCalibration, gbDealerActions.Enabled);

			// The warning is shown only while panels are enabled and dealer actions are not.
			SafeThread.SetVisibility(lblWarningActions, (status ? !gbDealerActions.Enabled : status));

			SafeThread.SetEnability(cbCalibrationTest, (status ? (m_sinutestReady && sinutestGARRALIADeviceConnected) : status));
			
			if(status)
			{
				// GARRALIA actions need both the PCB and the device to be registered.
				if(m_pcbRegistered == false || m_deviceRegistered == false)
				{
					SafeThread.SetEnability(gbGARRALIAActions, false);
				}
			}
			
				if(status)
				{
					
					// A Checker with no app overrides the registration rule above: GARRALIA
					// actions are re-enabled and the equipment and calibration tabs are hidden.
					// This block must stay after that rule.
					if(m_Checker.IsNoApp == true)
					{
						SafeThread.SetEnability(gbGARRALIAActions, status);
						SafeThread.SetTabVisibility(ultraTabPageControlEquInfo, false);
						SafeThread.SetTabVisibility(ultraTabPageControlCalibration, false);
					}
				}
		}
		
		void EnableButtons(bool status, bool beginInvoke = false)
		{
			SafeThread.SetEnability(lnkExtranetDevice, status);
			SafeThread.SetEnability(lnkExtranet, status);
			SafeThread.SetEnability(lnkExtranetCompanies, status);
			SafeThread.SetEnability(btnRefreshAssignementInfo, status);
			SafeThread.SetEnability(btnRefreshDeviceInfo, status);

			//buttons panel
			SafeThread.SetEnability(buttonDisconnect, status);
			SafeThread.SetEnability(buttonScan, status);
			
			//button to save device info
			SafeThread.SetEnability(buttonSavePcb, status);
			SafeThread.SetEnability(btnForceWriteDevice, status);
			SafeThread.SetEnability(btnForceWritePcb, status);
			SafeThread.SetEnability(buttonSaveDevice, status);

			SafeThread.SetEnability(buttonReportPathBrowse, status);
			SafeThread.SetEnability(bStart, status);
			SafeThread.SetEnability(buttonConnect, status);
			// The calibration button also needs the SinuTest to be connected to the device, even
			// when status is true.
			SafeThread.SetEnability(buttonCalib, (status ? sinutestGARRALIADeviceConnected : status));
		}
		
		/// <summary>
		/// Init button connection on GARRALIAChecker
		/// </summary>
		void ShowConnectButton()
		{
			// Connect is shown only when neither device is connected. Scan and Disconnect are
			// shown as soon as either one is.
			SafeThread.SetVisibility(buttonConnect, (!m_deviceChecker && !m_deviceSinutest));
			SafeThread.SetVisibility(buttonScan, (m_deviceChecker || m_deviceSinutest));
			SafeThread.SetVisibility(buttonDisconnect, (m_deviceChecker || m_deviceSinutest));
			SafeThread.InvokeMethod(this, ultraPanelTop.Refresh, formIsClosed);
		}
		
		void ClearAllExtranetDeviceInfo()
		{
			try
			{
				// Nothing is cleared once the form is closed. Any exception raised while clearing,
				// including disposal of controls, is caught and ignored.
				if(formIsClosed == false)
				{
					ClearExtranetInfo();
					ClearExtranetAssignmentInfo();
					DeviceInfoActions(false);
				}
			}
			catch(ObjectDisposedException)
			{
			
			}
			catch (Exception)
			{
			}
		}
		
		void ClearExtranetInfo()
		{
			// Only direct children of the group box are visited. Nested controls and controls that
			// are neither text boxes nor checkboxes are left as they are.
			foreach (Control c in gbInitExtranetInfo.Controls)
			{
				if(c is TextBox)
				{
					// The two comment boxes are emptied, while every other text box shows "-" as a
					// placeholder.
					if(c.Name == txtLblExtraPcbComment.Name || c.Name == txtLblExtraDeviceComment.Name)
					{
						SafeThread.SetText((c as TextBox), string.Empty);
					}
					else
					{
						SafeThread.SetText((c as TextBox), "-");
					}
				}
				else if(c is CheckBox)
				{
					SafeThread.SetCheckedValue((c as CheckBox), false);
				}
			}
		}
		
		void ClearExtranetDeviceInfo()
		{
			// The connection picture goes back to the blank drawing, so it no longer shows the
			// last device.
			RefreshPictureBoxSinutestCheckerConnection(Properties.Resources.SinutestBLANKConnectionTest);
			SetTxtLblEquipmentNo("-");
			SafeThread.SetText(txtLblExtraEqNo, "-");
			SafeThread.SetText(txtLblExtraGARRALIAOrder, "-");
			SafeThread.SetText(txtLblExtraCalibEndDt, "-");
			SafeThread.SetText(txtLblExtraFirmware, "-");
			SafeThread.SetText(txtLblExtraDeviceType, "-");
			SafeThread.SetText(txtLblExtraCompanyID, "-");
			SafeThread.SetText(txtLblExtraCusPO, "-");
			SafeThread.SetText(txtLblExtraDeviceComment, string.Empty);
			
			// The calibration end date colour is reset to the critical log colour, whatever colour
			// the last device gave it.
			SafeThread.SetForeColor(txtLblExtraCalibEndDt, TextBoxLogger.GetLogColor(LogLevel.Critical));
			
			SafeThread.SetCheckedValue(cbExtraDemo, false);
			DeviceInfoActions(false);
		}
		
		void ClearExtranetAssignmentInfo()
		{
			SafeThread.SetText(txtLblCompanyAddressLine1, "-");
			SafeThread.SetText(txtLblCompanyAddressLine2, "-");
			SafeThread.SetText(txtLblContactEmail, "-");
			SafeThread.SetText(txtLblCompanyCity, "-");
			SafeThread.SetText(txtLblCompanyZip, "-");
			SafeThread.SetText(txtLblCompanyCountry, "-");
			SafeThread.SetText(txtLblAssignedToTitle, "-");
			// The region and email rows are hidden as well as cleared, so they appear only after
			// new assignment info is loaded.
			SafeThread.SetVisibility(lblCompanyRegion, false);
			SafeThread.SetVisibility(txtLblCompanyRegion, false);
			SafeThread.SetVisibility(lblContactEmail, false);
			SafeThread.SetVisibility(txtLblContactEmail, false);
			
			// Finally switches off the assignment-related actions, in the same way the device
			// clear calls DeviceInfoActions(false).
			AssignementInfoActions(false);
		}
	}
}
