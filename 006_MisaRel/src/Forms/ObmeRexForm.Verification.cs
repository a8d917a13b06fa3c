using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using MisaRel.Entity;

namespace MisaRel.Forms
{
    public partial class ObmeRexForm
    {
        private delegate void DelegateAddMesure(int gain, string mesure, TableCalibColumn tableColumn, int channel);
        private delegate void DelegateOnCalibrationBeforeAction(int gain, TableCalibColumn tableCol, int channel);
        private delegate void DelegateVerificationStatus(object value);

        /// <summary>
        /// The verification of a device's amplifier channels: for each level of the table (10 to
        /// 100 dBµV) the SinuTest puts the signal on the channel and the device reads it back at
        /// the amplification suited to the level; a reading within 0.5 dB of the level (1.5 dB at
        /// 10 dBµV) is conform. Each reading goes to the form's calibration table; the report holds
        /// the readings and the verdict. The virtual ground, the standard band and the audio band
        /// are measured as ticked (p_VerifyVGND, p_VerifyStandardBand, p_VerifyAudioBand); the
        /// virtual ground also when the caller asks (verifyVgnd), into the report's Vgnd0db.
        /// </summary>
        private class VerificationForm : Form
        {
            private static readonly int[] LEVELS = { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
            private const int MIXER = 38400;
            private const int FILTER_BAND_PASS = 2;
            private const int FILTER_LOW_PASS = 1;

            private readonly string m_sinutestPort;
            private readonly string m_ipAddress;
            private readonly ExtranetContact m_contact;
            private MisaRel.Communication.GARRALIA270.ObmeRex m_device;

            public DelegateAddMesure p_DelegateAddMesure;
            public DelegateOnCalibrationBeforeAction p_DelegateOnCalibrationBeforeAction;
            public DelegateDisplayLog p_DelegateDisplayLog;
            public DelegateVerificationStatus p_DelegateUpdateStatus;
            public string p_ExtranetUsername;
            public string p_ExtranetPassword;
            public string p_AppName;
            public MeasuringDevice p_MultimeterDevice;
            public MeasuringDevice p_SinutestDevice;
            public SDT.SharedClasses.SDTDeviceInfo SDT270devInfo;
            public GARRALIADeviceInfo GARRALIA270devInfo { get { return SDT270devInfo; } set { SDT270devInfo = value as SDT.SharedClasses.SDTDeviceInfo; } }
            public int p_retryOnError = 1;
            public int p_retryOnOK;
            public int p_retryDelayMs;
            public bool p_gatherAllData;
            public LogLevel p_LogMeasurementOKLevel = LogLevel.Info;
            public int p_LogRetryNoStart;
            public bool p_VerifyStandardBand = true;
            public bool p_VerifyAudioBand;
            public bool p_VerifyChannel2 = true;
            public bool p_VerifyChannel3 = true;
            public bool p_VerifyVGND;
            public int p_VerifyRangeMin = 10;
            public int p_VerifyRangeMax = 100;
            public VerificationDataCollection p_data = new VerificationDataCollection();
            public List<VgndMeasurement> p_dataVgnd = new List<VgndMeasurement>();
            public bool m_sdt270_appStarted;
            public bool m_garralia270_appStarted { get { return m_sdt270_appStarted; } set { m_sdt270_appStarted = value; } }
            public CalibrationSession m_calibrationSession;
            public VerificationReport m_report;
            public DateTime DueDate;
            public bool OpenDocument;
            public bool StoreDocOnDb;

            public VerificationForm(string sinutestPort, string ipAddress, bool showForm, ExtranetContact contact, CalibrationSession session, bool finalVerification)
            {
                m_sinutestPort = sinutestPort;
                m_ipAddress = ipAddress;
                m_contact = contact;
                m_calibrationSession = session;
                Text = finalVerification ? "Final verification" : "Verification";
                ShowInTaskbar = false;
            }

            private void Log(string text, Color color)
            {
                if (p_DelegateDisplayLog != null)
                    p_DelegateDisplayLog(text, color);
            }

            /// <summary>
            /// Verifies the chosen channels and returns the report (its ValuesOut: one reading per
            /// level and channel). A long verification retries a non-conform reading.
            /// </summary>
            public VerificationReport StartVerification(bool isLongVerification, List<float> prevValuesOut, string reportDir, bool channel2, bool channel3, bool compensateMixer, int sensorType, bool verifyVgnd)
            {
                VerificationReport report = new VerificationReport();
                report.PrevValuesOut = prevValuesOut;
                report.ReportDocDir = reportDir ?? string.Empty;
                report.Operator = m_contact;
                report.Device = SDT270devInfo;
                report.SinutestDevice = p_SinutestDevice;
                report.MultimeterDevice = p_MultimeterDevice;
                if (DueDate != DateTime.MinValue)
                    report.DueDate = DueDate;
                bool conform = true;

                m_device = new MisaRel.Communication.GARRALIA270.ObmeRex(m_sinutestPort, m_ipAddress);
                m_device.OpenSinuTestConnection();
                GARRALIADeviceInfo info = SDT270devInfo;
                m_device.SetupGARRALIA270Connection(ref info, false);
                try
                {
                    // ticked in the ad hoc verification, or asked by a calibration, which decides on its
                    // VGND calibration from Vgnd0db apart from the verdict (its AMP calibration's)
                    if (p_VerifyVGND || verifyVgnd)
                    {
                        VgndMeasurement vgnd = MeasureVgnd();
                        p_dataVgnd.Add(vgnd);
                        report.Vgnd0db = vgnd.Value;
                        conform &= !p_VerifyVGND || vgnd.IsConform();
                        Log("Virtual ground: " + vgnd.Value.ToString("0.00") + " dBµV" + (vgnd.IsConform() ? " OK" : " NOK"), vgnd.IsConform() ? Color.Green : Color.Red);
                    }
                    List<int> channels = new List<int>();
                    if (channel2 && p_VerifyChannel2) channels.Add(2);
                    if (channel3 && p_VerifyChannel3) channels.Add(3);
                    List<bool> bands = new List<bool>();
                    if (p_VerifyStandardBand) bands.Add(true);
                    if (p_VerifyAudioBand) bands.Add(false);
                    foreach (bool standardBand in bands)
                    foreach (int channel in channels)
                    {
                        TableCalibColumn column = channel == 2 ? (standardBand ? TableCalibColumn.STANDARD_MS_CH2 : TableCalibColumn.AUDIO_MS_CH2) : (standardBand ? TableCalibColumn.STANDARD_MS_CH3 : TableCalibColumn.AUDIO_MS_CH3);
                        foreach (int level in LEVELS)
                        {
                            if (level < p_VerifyRangeMin || level > p_VerifyRangeMax)
                                continue;
                            p_DelegateOnCalibrationBeforeAction?.Invoke(level, column, channel);
                            VerificationData data = Measure(channel, level, compensateMixer, standardBand);
                            int tries = 1;
                            float criteria = level == 10 ? 1.5f : 0.5f;
                            while (!data.IsConform(criteria) && isLongVerification && tries <= p_retryOnError)
                            {
                                System.Threading.Thread.Sleep(p_retryDelayMs);
                                data = Measure(channel, level, compensateMixer, standardBand);
                                data.m_retry = tries++;
                            }
                            p_data.Add(data);
                            report.ValuesOut.Add(data.OutputAtOptimateAmp);
                            p_DelegateAddMesure?.Invoke(level, data.OutputAtOptimateAmp.ToString("0.00"), column, channel);
                            bool ok = data.IsConform(criteria);
                            conform &= ok;
                            Log("Channel " + channel + (standardBand ? ", " : " audio, ") + level + " dBµV at " + data.OptimateAmp + " dB: " + data.OutputAtOptimateAmp.ToString("0.00") + (ok ? " OK" : " NOK"), ok ? Color.Green : Color.Red);
                        }
                    }
                }
                finally
                {
                    CloseConnections();
                }
                report.IsConform = conform && report.ValuesOut.Count > 0;
                m_report = report;
                // a calibration's final verification (given the report folder) leaves its Word
                // document there: the functional test appends to it
                if (reportDir != null)
                    report.Generate(OpenDocument);
                p_DelegateUpdateStatus?.Invoke("Verification " + (report.IsConform ? "conform" : "not conform") + " (" + report.ValuesOut.Count + " readings).");
                return report;
            }

            /// <summary>The amplification keeping the output in range: 90 dB for 10 dBµV down to 0 dB from 100 dBµV.</summary>
            private static int OptimalAmplification(int level)
            {
                return Math.Max(0, Math.Min(90, 100 - level));
            }

            /// <summary>
            /// A level on a channel: the standard band through the band-pass filter at the mixer,
            /// the audio band (as 011's calibration) through the low-pass filter without mixer, at 1200 Hz.
            /// </summary>
            private VerificationData Measure(int channel, int level, bool compensateMixer, bool standardBand)
            {
                float[] rms = new float[10];
                int amp = OptimalAmplification(level);
                int mixer = standardBand ? MIXER : 0;
                m_device.DynamicAmplificationTest(channel, mixer, standardBand ? FILTER_BAND_PASS : FILTER_LOW_PASS, level, ref rms, amp, compensateMixer);
                return new VerificationData
                {
                    m_timestamp = DateTime.Now,
                    m_standardBand = standardBand,
                    m_inputChannel = channel,
                    m_inputFreqDown = mixer + 1200,
                    m_inputLevel = level,
                    OptimateAmp = amp,
                    OutputAtOptimateAmp = rms[amp / 10],
                };
            }

            /// <summary>
            /// The virtual ground as 011's calibration reads it: the internal input (sensor 1) at
            /// mixer 38400 through the low-pass filter, 10000 subsamples, 0 dB, in dBµV.
            /// </summary>
            private VgndMeasurement MeasureVgnd()
            {
                float rms = 0;
                m_device.GARRALIA270.SetupDevice(1, MIXER, 0, 10000, CyriRia.GARRALIA270SocketControl.ObmeRexCommunication.GARRALIA270Communication.Filter.ENABLED);
                m_device.GARRALIA270.UpdateAmplificationLevel(0);
                System.Threading.Thread.Sleep(100);
                m_device.GARRALIA270.RMSRead(0, ref rms);
                return new VgndMeasurement(DateTime.Now, rms, 0);
            }

            /// <summary>The report of the last verification as a Word document in reportDir.</summary>
            public VerificationReport GenerateDoc(List<float> prevValuesOut, string reportDir)
            {
                VerificationReport report = m_report ?? new VerificationReport();
                report.PrevValuesOut = prevValuesOut;
                report.ReportDocDir = reportDir ?? string.Empty;
                report.Generate(OpenDocument);
                return report;
            }

            public void CloseConnections()
            {
                if (m_device == null)
                    return;
                try { m_device.CloseSinuTestConnection(); } catch (Exception) { }
                try { m_device.CloseGARRALIA270Connection(); } catch (Exception) { }
                m_device = null;
            }
        }
    }
}
