/*
 * Runs an amplifier calibration sequence against the GARRALIA270 device, with the SinuTest device
 * as the signal source, and stores the measured dB compensation values in three
 * AmplifierCompensation records: standard band, standard band with mixer, and base band.
 * CalibrateAmplifiers starts the device's analog mode, runs the 38k4 procedure and then the
 * base-band procedure, stops analog mode, and reports the outcome through the finished delegate.
 * Each procedure calls CompensateAmpStage per channel and stage, and the 38k4 procedure also calls
 * CompensateAnalogMixer. Those methods switch amplification levels, wait one second, read RMS
 * values and take dB differences. The fields m_i and m_localRetry hold shared loop state: the
 * validation helpers decrement m_i to repeat a measurement, so they only work when called inside
 * those loops.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AldeRen;
using SingletonLogger.Logger;
using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;
using ObmeRex.Internet;

namespace ObmeRex.Business
{
    using SinuTestCommunication = global::SinuTestCommunication.SinuTestCommunicationClass;
    /// <summary>
    /// Owns no thread itself; a caller runs CalibrateAmplifiers, watches progress through the two
    /// delegates and cancels by setting the stop event.
    /// </summary>
    public class AmplifierCalibration
    {
        #region enum results
        /// <summary>
        /// Codes handed as int to the finished delegate. CalibrateAmplifiers sends Exception_US,
        /// Exception_Audio, Successful_Audio and Exception.
        /// </summary>
        public enum ThreadResult : int
        {
            Successful_US = 200,

            Cancelled_US = 201,

            OutOfRange_US = 202,

            Exception_US = 203,

            Successful_Audio = 204,

            Cancelled_Audio = 205,

            OutOfRange_Audio = 206,

            Exception_Audio = 207,

            Exception = 208,
        }
        #endregion

        #region attributes

        /// <summary>
        /// True: a failed validation asks the user through a Yes/No message box, with no limit on
        /// retries. False: retries happen automatically, up to three times per level.
        /// </summary>
        public bool m_showRetryMsgBox;
        /// <summary>
        /// Applies once retries are declined or used up: true posts a status message and keeps the
        /// failed value, false throws with the validation text.
        /// </summary>
        public bool m_continueOnValidationError;

        // internal variables
        // thread control attributes
        private ManualResetEvent m_EventStopThread;
        /// <summary>
        /// Both events start unsignalled. The stop event is polled without waiting in the level-30
        /// loops, and either event can be swapped through its p_ property.
        /// </summary>
        private ManualResetEvent m_EventThreadStopped;

        // delegates to pass results back to mainform
        private DelegateThreadFinished m_DelegateThreadFinished;
        /// <summary>
        /// These start bound to this class's empty ThreadFinished and UpdateStatus, so they can be
        /// invoked before a caller assigns its own handlers.
        /// </summary>
        private DelegateUpdateStatus m_DelegateUpdateStatus;

        // instances of controlled device
        private SinuTestCommunication m_sinutest;
        /// <summary>
        /// Both device objects come from the constructor and are used for every setup, gain change
        /// and RMS read below.
        /// </summary>
        private GARRALIA270Communication m_garralia270;

        // verificationdata values
        private AmplifierCompensation m_AmpVeriData_Base_Band;
        private AmplifierCompensation m_AmpVeriData_Standard_Band;
        private AmplifierCompensation m_AmpVeriData_Standard_Band_Mixer;
        /// <summary>
        /// Only reached through p_CurrentTemp; no calibration step reads or writes it.
        /// </summary>
        private float m_currentTemp;
        /// <summary>
        /// Loop counter for the current level block. It is reset to 0 before each block, and the
        /// validation helpers decrement it so that the block runs again.
        /// </summary>
        private int m_i;
        /// <summary>
        /// Retry count for the current level block. It is reset with m_i, raised on every retry,
        /// and shown in the [RETRY n] status prefix.
        /// </summary>
        private int m_localRetry;
        /// <summary>
        /// With a sensor flag off, its connection check and its CompensateAmpStage calls are
        /// skipped, and the matching record fields receive 0 from the zero-filled arrays.
        /// </summary>
        public bool m_sensor2active = true;
        public bool m_sensor3active = true;
        /// <summary>
        /// When false, or when sensor 2 is off, the mixer record's stage2 fields are set to 0
        /// instead of measured.
        /// </summary>
        public bool m_compensateMixer = true;

        #endregion

        #region constructor
        /// <summary>
        /// Stores both devices, binds the default delegates, creates unsignalled events, and fills
        /// every field of the three records with 100. Any field that no procedure later overwrites
        /// keeps that 100.
        /// </summary>
        public AmplifierCalibration(SinuTestCommunication sinutest, GARRALIA270Communication garralia270)
        {
            m_sinutest = sinutest;
            m_garralia270 = garralia270;

            m_DelegateUpdateStatus = new DelegateUpdateStatus(this.UpdateStatus);
            m_DelegateThreadFinished = new DelegateThreadFinished(this.ThreadFinished);

            m_EventStopThread = new ManualResetEvent(false);
            m_EventThreadStopped = new ManualResetEvent(false);
            
            m_AmpVeriData_Standard_Band = new AmplifierCompensation();
            m_AmpVeriData_Standard_Band.mixer = 100;
            m_AmpVeriData_Standard_Band.stage1_sensor1_0dB = 100;
            m_AmpVeriData_Standard_Band.stage1_sensor1_30dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage1_sensor2_0dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage1_sensor2_30dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage1_sensor3_0dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage1_sensor3_30dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage2_0dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage2_10dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage2_20dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage2_30dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage3_0dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage3_10dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage3_20dB = 100.0f;
            m_AmpVeriData_Standard_Band.stage3_30dB = 100.0f;

            // Only the stage2 fields of this record are assigned later, so its mixer, stage1 and
            // stage3 fields keep 100 after a run.
            m_AmpVeriData_Standard_Band_Mixer = new AmplifierCompensation();
            m_AmpVeriData_Standard_Band_Mixer.mixer = 100;
            m_AmpVeriData_Standard_Band_Mixer.stage1_sensor1_0dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage1_sensor1_30dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage1_sensor2_0dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage1_sensor2_30dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage1_sensor3_0dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage1_sensor3_30dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage2_0dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage2_10dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage2_20dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage2_30dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage3_0dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage3_10dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage3_20dB = 100.0f;
            m_AmpVeriData_Standard_Band_Mixer.stage3_30dB = 100.0f;
            
            // Calibrate_Amplifiers_Procedure never assigns mixer or signal on this record, so its
            // mixer stays 100.
            m_AmpVeriData_Base_Band = new AmplifierCompensation();
            m_AmpVeriData_Base_Band.mixer = 100;
            m_AmpVeriData_Base_Band.stage1_sensor1_0dB = 100.0f;
            m_AmpVeriData_Base_Band.stage1_sensor1_0dB = 100.0f;
            m_AmpVeriData_Base_Band.stage1_sensor1_30dB = 100.0f;
            m_AmpVeriData_Base_Band.stage1_sensor2_0dB = 100.0f;
            m_AmpVeriData_Base_Band.stage1_sensor2_30dB = 100.0f;
            m_AmpVeriData_Base_Band.stage1_sensor3_0dB = 100.0f;
            m_AmpVeriData_Base_Band.stage1_sensor3_30dB = 100.0f;
            m_AmpVeriData_Base_Band.stage2_0dB = 100.0f;
            m_AmpVeriData_Base_Band.stage2_10dB = 100.0f;
            m_AmpVeriData_Base_Band.stage2_20dB = 100.0f;
            m_AmpVeriData_Base_Band.stage2_30dB = 100.0f;
            m_AmpVeriData_Base_Band.stage3_0dB = 100.0f;
            m_AmpVeriData_Base_Band.stage3_10dB = 100.0f;
            m_AmpVeriData_Base_Band.stage3_20dB = 100.0f;
            m_AmpVeriData_Base_Band.stage3_30dB = 100.0f;
        }
        #endregion

        #region helper
        /// <summary>
        /// Maps sensor 2 or 3 to the matching DC channel ID and writes the reading into resistor.
        /// Any other number throws before the device is touched.
        /// </summary>
        public void ReadResistor(int sensor, ref float resistor)
        {
            if (sensor != 2 && sensor != 3)
                throw new Exception(string.Format("Unknown sensor {0} during ReadResistor.",sensor));
            switch (sensor)
            {
                case 2: m_garralia270.ReadDCChannel((int)GARRALIA270Communication.ID.R_SENSORT2, ref resistor); break;
                case 3: m_garralia270.ReadDCChannel((int)GARRALIA270Communication.ID.R_SENSORT3, ref resistor); break;
            }
        }
        /// <summary>
        /// The channel number is also passed to ReadResistor as the sensor number, so only 2 and 3
        /// get past that check. A reading from 0 to 13000 inclusive passes: 14000 or -1 throws. The
        /// reading is posted before the check, so it shows in the status even when the check fails.
        /// </summary>
        public void CheckIfSinuTestConnected(int channel)
        {
            float R_test = 0.0f;
            
            m_sinutest.SetupSinuTest(channel, false);
            this.ReadResistor(channel, ref R_test);
            m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("channel{0} I2C resistance {1}",channel,R_test) });
            if (R_test > 13000 || R_test < 0)
            {
                throw new Exception(String.Format("Sinutest resistor not detected on channel {0}.",channel));
            }
        }
        #endregion helper


        #region calibration sequence

        /// <summary>
        /// Same as passing true: both procedures run.
        /// </summary>
        public void CalibrateAmplifiers()
        {
            CalibrateAmplifiers(true);
        }
        /// <summary>
        /// With _doRun false, analog mode is still started and stopped and Successful_Audio is
        /// reported, but no measurement is made. A procedure failure is reported twice: first with
        /// its own code by the inner catch, then with Exception by the outer catch, before it
        /// propagates. StopAnalogModeDevice is only reached when both procedures return normally.
        /// </summary>
        public void CalibrateAmplifiers(bool _doRun)
        {
            try
            {
                // Reads the analog mode and then starts it, before any procedure sets up channels.
                m_garralia270.ReadAnalogModeDevice();
                m_garralia270.StartAnalogModeDevice();

                try
                {
                    if (_doRun) Calibrate_38k4_Procedure(0);
                }
                catch (Exception ex)
                {
                    m_DelegateThreadFinished(ex.Message, (int)ThreadResult.Exception_US);
                    throw ex;
                }

                try
                {
                    if (_doRun)
                    {
                        m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = "*** Calibrate_Amplifiers_Procedure(0)" });
                        Calibrate_Amplifiers_Procedure(0);
                    }
                }
                catch (Exception ex)
                {
                    m_DelegateThreadFinished(ex.Message, (int)ThreadResult.Exception_Audio);
                    throw ex;
                }
                // Runs only after both inner blocks finish without throwing.
                m_garralia270.StopAnalogModeDevice();
                m_DelegateThreadFinished("CalibrateAmplifiers finished", (int)ThreadResult.Successful_Audio);
            }
            catch (Exception ex)
            {
                m_DelegateThreadFinished(ex.Message, (int)ThreadResult.Exception);
                throw ex;
            }
        }

        /// <summary>
        /// Standard-band pass with mixer 0 and US filter at 70 dB input and 39600 from SinuTest.
        /// Stage 1 runs on US1 and US2, stages 2 and 3 run on US1, then one mixer pass runs with
        /// mixer 38400 and AUDIO filter.
        /// </summary>
        private void Calibrate_38k4_Procedure(int sessionId)
        {
            // May start null because CompensateAmpStage assigns a new array to it. The other
            // arrays start as four zeros, which is what gets stored when a sensor is inactive.
            float[] before_rms = null;
            float[] after_rms = new float[4];
            float[] comp_stage1_standband = new float[4]; 
            float[] comp_stage1_standband_sensor3 = new float[4];
            float[] comp_stage2_standband = new float[4];
            float[] comp_stage3_standband = new float[4];
            float[] comp_stage2_standband_mixer = new float[4];
            int mixer = 0;
            int signal = 70; // set input voltage 70dB

            try
            {
                // Each active sensor must pass the resistance check before any measurement,
                // otherwise the whole procedure aborts.
                if (m_sensor2active)CheckIfSinuTestConnected(2);
                if (m_sensor3active)CheckIfSinuTestConnected(3);
                m_sinutest.SetSinuTestFrequency(39600);

                m_AmpVeriData_Standard_Band.mixer = mixer;
                m_AmpVeriData_Standard_Band.signal = signal;
                if (m_sensor2active)
                {
                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("*** CompensateAmpStage: channel {0}, mixer {1}, filter {2}, signal {3}, stage {4}", (int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.US, signal, 1) });
                    CompensateAmpStage((int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.US, signal, 1, ref before_rms, ref comp_stage1_standband, ref after_rms);
                }
                // Stage 1 only measures levels 0 and 30, so indices 0 and 3 feed the 0dB and 30dB
                // fields. Sensors 1 and 2 both take the US1 values.
                m_AmpVeriData_Standard_Band.stage1_sensor1_0dB = comp_stage1_standband[0];
                m_AmpVeriData_Standard_Band.stage1_sensor1_30dB = comp_stage1_standband[3];
                m_AmpVeriData_Standard_Band.stage1_sensor2_0dB = comp_stage1_standband[0];
                m_AmpVeriData_Standard_Band.stage1_sensor2_30dB = comp_stage1_standband[3];
                if (m_sensor3active)
                {
                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("*** CompensateAmpStage: channel {0}, mixer {1}, filter {2}, signal {3}, stage {4}", (int)GARRALIA270Communication.Channel.US2, mixer, GARRALIA270Communication.Filter.US, signal, 1) });
                    // Passes after_rms as comp_stage1; CompensateAmpStage only checks that its
                    // length is 4.
                    CompensateAmpStage((int)GARRALIA270Communication.Channel.US2, mixer, GARRALIA270Communication.Filter.US, signal, 1, ref before_rms, ref comp_stage1_standband_sensor3, ref after_rms);
                }
                m_AmpVeriData_Standard_Band.stage1_sensor3_0dB = comp_stage1_standband_sensor3[0];
                m_AmpVeriData_Standard_Band.stage1_sensor3_30dB = comp_stage1_standband_sensor3[3];

                if (m_sensor2active)
                {
                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("*** CompensateAmpStage: channel {0}, mixer {1}, filter {2}, signal {3}, stage {4}", (int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.US, signal, 2) });
                    // Stage 2 leaves index 0 at 0 and measures indices 1–3 as before-minus-after
                    // differences. The sensor-3 array is passed only to meet the length check on
                    // comp_stage1.
                    CompensateAmpStage((int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.US, signal, 2, ref before_rms, ref comp_stage2_standband, ref comp_stage1_standband_sensor3);
                }
                m_AmpVeriData_Standard_Band.stage2_0dB = comp_stage2_standband[0];
                m_AmpVeriData_Standard_Band.stage2_10dB = comp_stage2_standband[1];
                m_AmpVeriData_Standard_Band.stage2_20dB = comp_stage2_standband[2];
                m_AmpVeriData_Standard_Band.stage2_30dB = comp_stage2_standband[3];

                if (m_sensor2active)
                {
                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("*** CompensateAmpStage: channel {0}, mixer {1}, filter {2}, signal {3}, stage {4}", (int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.US, signal, 3) });
                    CompensateAmpStage((int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.US, signal, 3, ref before_rms, ref comp_stage3_standband, ref comp_stage1_standband_sensor3);
                }
                m_AmpVeriData_Standard_Band.stage3_0dB = comp_stage3_standband[0];
                m_AmpVeriData_Standard_Band.stage3_10dB = comp_stage3_standband[1];
                m_AmpVeriData_Standard_Band.stage3_20dB = comp_stage3_standband[2];
                m_AmpVeriData_Standard_Band.stage3_30dB = comp_stage3_standband[3];

                // From here on, the mixer value 38400 is passed to the mixer compensation.
                mixer = 38400;

                if (m_sensor2active && m_compensateMixer)
                {
                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("*** CompensateAmpStage: channel {0}, mixer {1}, filter {2}, signal {3}, stage {4}", (int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.AUDIO, signal, 3) });
                    // Runs with stage 3, so the codes 11, 21 and 31 select the gains. The results,
                    // including the AUDIO average check, are stored in the mixer record's stage2
                    // fields.
                    CompensateAnalogMixer((int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.AUDIO, signal, 3, ref before_rms, ref comp_stage2_standband_mixer, ref comp_stage1_standband_sensor3);
                    m_AmpVeriData_Standard_Band_Mixer.stage2_0dB = comp_stage2_standband_mixer[0];
                    m_AmpVeriData_Standard_Band_Mixer.stage2_10dB = comp_stage2_standband_mixer[1];
                    m_AmpVeriData_Standard_Band_Mixer.stage2_20dB = comp_stage2_standband_mixer[2];
                    m_AmpVeriData_Standard_Band_Mixer.stage2_30dB = comp_stage2_standband_mixer[3];
                }
                else
                {
                    // Explicit zeros replace the constructor's 100s when mixer compensation is
                    // skipped.
                    m_AmpVeriData_Standard_Band_Mixer.stage2_0dB = 0;
                    m_AmpVeriData_Standard_Band_Mixer.stage2_10dB = 0;
                    m_AmpVeriData_Standard_Band_Mixer.stage2_20dB = 0;
                    m_AmpVeriData_Standard_Band_Mixer.stage2_30dB = 0;
                }
                
            }
            catch (Exception msg)
            {
                // Logs at FATAL and rethrows, so CalibrateAmplifiers can report Exception_US.
                SingletonLogger.Logger.Log.Instance.LogMsg("Error during Calibrate_38k4_Procedure: " + msg.Message, SingletonLogger.Logger.Log.Level.FATAL);
                throw msg;
            }

        }
        
        /// <summary>
        /// Base-band pass: the same stage order as the 38k4 procedure, but with AUDIO filter and no
        /// mixer step. It posts no stage headers.
        /// </summary>
        private void Calibrate_Amplifiers_Procedure(int sessionId)
        {
            float[] before_rms = null;
            float[] after_rms = new float[4];
            float[] comp_stage1_baseband = new float[4];
            float[] comp_stage1_baseband_sensor3 = new float[4];
            float[] comp_stage2_baseband_standband = new float[4];
            float[] comp_stage3_baseband = new float[4];
            int mixer = 0;

            try
            {
                if (m_sensor2active) CheckIfSinuTestConnected(2);
                if (m_sensor3active) CheckIfSinuTestConnected(3);
                // mixer is 0 here, so SinuTest is set to 0 + 1200 = 1200.
                m_sinutest.SetSinuTestFrequency(mixer + 1200);
                mixer = 0;
                
                if (m_sensor2active)
                {
                    // Each call allocates fresh result arrays, so every stage writes into its own
                    // local array, which is then copied into the base-band record.
                    CompensateAmpStage((int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.AUDIO, 70, 1, ref before_rms, ref comp_stage1_baseband, ref after_rms);
                }
                m_AmpVeriData_Base_Band.stage1_sensor1_0dB = comp_stage1_baseband[0];
                m_AmpVeriData_Base_Band.stage1_sensor1_30dB = comp_stage1_baseband[3];
                m_AmpVeriData_Base_Band.stage1_sensor2_0dB = comp_stage1_baseband[0];
                m_AmpVeriData_Base_Band.stage1_sensor2_30dB = comp_stage1_baseband[3];
                if (m_sensor3active)
                {
                    CompensateAmpStage((int)GARRALIA270Communication.Channel.US2, mixer, GARRALIA270Communication.Filter.AUDIO, 70, 1, ref before_rms, ref comp_stage1_baseband_sensor3, ref after_rms);
                }
                m_AmpVeriData_Base_Band.stage1_sensor3_0dB = comp_stage1_baseband_sensor3[0];
                m_AmpVeriData_Base_Band.stage1_sensor3_30dB = comp_stage1_baseband_sensor3[3];

                if (m_sensor2active)
                {
                    CompensateAmpStage((int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.AUDIO, 70, 2, ref before_rms, ref comp_stage2_baseband_standband, ref comp_stage1_baseband_sensor3);
                }
                m_AmpVeriData_Base_Band.stage2_0dB = comp_stage2_baseband_standband[0];
                m_AmpVeriData_Base_Band.stage2_10dB = comp_stage2_baseband_standband[1];
                m_AmpVeriData_Base_Band.stage2_20dB = comp_stage2_baseband_standband[2];
                m_AmpVeriData_Base_Band.stage2_30dB = comp_stage2_baseband_standband[3];
                if (m_sensor2active)
                {
                    // Stage 3 fills indices 1–3 through the gain codes 11, 21 and 31; index 0 is
                    // set to 0.
                    CompensateAmpStage((int)GARRALIA270Communication.Channel.US1, mixer, GARRALIA270Communication.Filter.AUDIO, 70, 3, ref before_rms, ref comp_stage3_baseband, ref comp_stage1_baseband_sensor3);
                }
                m_AmpVeriData_Base_Band.stage3_0dB = comp_stage3_baseband[0];
                m_AmpVeriData_Base_Band.stage3_10dB = comp_stage3_baseband[1];
                m_AmpVeriData_Base_Band.stage3_20dB = comp_stage3_baseband[2];
                m_AmpVeriData_Base_Band.stage3_30dB = comp_stage3_baseband[3];
            }
            catch (Exception msg)
            {
                // Logs at FATAL and rethrows, so CalibrateAmplifiers can report Exception_Audio.
                SingletonLogger.Logger.Log.Instance.LogMsg("Error during Calibrate_Amplifiers_Procedure: " + msg.Message, SingletonLogger.Logger.Log.Level.FATAL);
                throw msg;
            }

        }
        /// <summary>
        /// Measures one stage at four levels and returns the dB compensations in comp_rms: indices
        /// 0–3 stand for levels 0, 10, 20 and 30. New arrays replace the caller's comp_rms and
        /// before_rms. Each level runs in its own while loop that repeats only when validation
        /// decrements m_i.
        /// </summary>
        public void CompensateAmpStage(int channel, int mixer, GARRALIA270Communication.Filter filter, int signal, int stage, ref float[] before_rms, ref float[] comp_rms, ref float[] comp_stage1)
        {
            // One pass per level; repeats come only from the validation helper decrementing m_i.
            int iterations = 1;
            comp_rms = new float[4];
            before_rms = new float[4];
            float[] after_rms = new float[4];
            // True means the level is measured. Stage 1 clears it for levels 10 and 20, so those
            // entries stay 0.
            bool dontSetCompIfStage1 = true;
            int delay = 1000; // timer setting to normalize signals
            int testIteration;
            // localRetry stays 0 in this method, so the [RETRY n] prefix only reflects
            // m_localRetry.
            int localRetry;

            // for each retry log add a description with retry number: [RETRY 1], [RETRY 2], ...
            // this will help the post-analyst to identify where each retry happened
            localRetry = 0;


            // category descriptor used for validation
            string checkCategory = string.Empty;
            // Any filter other than US or AUDIO leaves an empty category for validation.
            if (filter == GARRALIA270Communication.Filter.US)
                checkCategory = "US";
            else if (filter == GARRALIA270Communication.Filter.AUDIO)
                checkCategory = "AUDIO";
            
            // Only the length is checked; the values in comp_stage1 are never read here.
            if (comp_stage1.Length != 4)
                throw new Exception("No correct compensation parameters for preamp stage1.");

            // Channel, mixer and filter are set once for the whole method; later steps only change
            // the amplification level.
            m_garralia270.SetupDevice(channel, mixer, 0, 65535, filter);
            m_sinutest.SetupGARRALIA270Signal((SinuTestCommunication.Channel)channel, signal, true, false);

            m_localRetry = 0;
            m_i = 0;
            // Example: m_i is 0, validation fails and decrements it to -1, m_i++ brings it back to
            // 0, and since 0 < 1 the level is measured again. A pass leaves m_i at 1, which ends
            // the loop.
            while (m_i < iterations)
            {
                testIteration = 0;

                /////**********************
                // amplification level 0
                if (stage == 2 || stage == 3)
                    comp_rms[0] = 0;
                else
                {
                    m_garralia270.UpdateAmplificationLevel(testIteration);
                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("GARRALIA270 amplification level {0}dB",testIteration) });
                    Thread.Sleep(delay);
                    // Example: signal 70 and reading 69.5 give a level-0 compensation of 0.5 dB.
                    m_garralia270.RMSRead(testIteration, ref after_rms[0]);
                    
                    comp_rms[0] = signal - after_rms[0];

                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("{0}GARRALIA270 input {1}dB, amplification {2}dB, after {3,5:0.00} dB, stage {5} compensation {4,5:0.00} dB (CompensateAmpStage, step 1)", (localRetry + m_localRetry == 0 ? "" : "[RETRY " + (localRetry + m_localRetry).ToString() + "]"), signal, testIteration, after_rms[0], comp_rms[0], stage) });

                    // The fourth-from-last argument is the level in dB (0 here) and is passed as
                    // the amplification to validate.
                    validateAmplificationCompensationWithRetry(channel, stage, comp_rms[0], checkCategory, testIteration);
                }
                m_i++;



            }





                /////**********************
                // amplification level 10
            dontSetCompIfStage1 = true;
            m_localRetry = 0;
            m_i = 0;
            while (m_i < iterations)
            {
                testIteration = 0;
                // Each block first measures a reference at level 0, so the compensation is the
                // change caused by the target gain alone.
                m_garralia270.UpdateAmplificationLevel(testIteration);
                Thread.Sleep(delay);
                m_garralia270.RMSRead(testIteration, ref before_rms[1]);
                
                testIteration = 10;
                // The gain codes differ by stage and are sent to the device unchanged, while
                // testIteration keeps the nominal level for RMSRead and the messages.
                switch (stage)
                {
                    case 1: dontSetCompIfStage1 = false; break;

                        // stage 2 workaround
                    case 2: m_garralia270.UpdateAmplificationLevel(101); break;
                        // stage 3 workaround
                    case 3: m_garralia270.UpdateAmplificationLevel(11); break;
                    // A stage outside 1–3 throws here, after level 0 has already been measured and
                    // validated, because the level-0 block treats every stage except 2 and 3 as
                    // measured.
                    default: throw new Exception(String.Format("Unknown amplifing stage {0}.", stage));
                }
                if (dontSetCompIfStage1 == true)
                {
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref after_rms[1]);
                    
                    // Example: before 70.2 dB and after 69.9 dB give 0.3 dB.
                    comp_rms[1] = before_rms[1] - after_rms[1];

                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("{0}GARRALIA270 input {1}db, amplification {2}dB, before {3,5:0.00} dB, after {4,5:0.00} dB, stage {5} compensation {6,5:0.00} dB (CompensateAmpStage, step 2)", (localRetry + m_localRetry == 0 ? "" : "[RETRY " + (localRetry + m_localRetry).ToString() + "]"), signal, testIteration, before_rms[1], after_rms[1], stage, comp_rms[1]) });

                    validateAmplificationCompensationWithRetry(channel, stage, comp_rms[1], checkCategory, testIteration);
                }
                m_i++;




            }


            /////**********************
            // amplification level 20
            dontSetCompIfStage1 = true;
            m_localRetry = 0;
            m_i = 0;
            while (m_i < iterations)
            {
                testIteration = 0;
                m_garralia270.UpdateAmplificationLevel(testIteration);
                Thread.Sleep(delay);
                m_garralia270.RMSRead(testIteration, ref before_rms[2]);
                
                // Same pattern as level 10, with the codes 201 (stage 2) and 21 (stage 3).
                testIteration = 20;
                switch (stage)
                {
                    case 1: dontSetCompIfStage1 = false; break;

                        // stage 2 workaround
                    case 2: m_garralia270.UpdateAmplificationLevel(201); break;
                        // stage 3 workaround
                    case 3: m_garralia270.UpdateAmplificationLevel(21); break;
                    default: throw new Exception(String.Format("Unknown amplifing stage {0}.", stage));
                }
                if (dontSetCompIfStage1 == true)
                {
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref after_rms[2]);
                    
                    comp_rms[2] = before_rms[2] - after_rms[2];

                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("{0}GARRALIA270 input {1}db, amplification {2}dB, before {3,5:0.00} dB, after {4,5:0.00} dB, stage {5} compensation {6,5:0.00} dB (CompensateAmpStage, step 3)", (localRetry + m_localRetry == 0 ? "" : "[RETRY " + (localRetry + m_localRetry).ToString() + "]"), signal, testIteration, before_rms[2], after_rms[2], stage, comp_rms[2]) });

                    validateAmplificationCompensationWithRetry(channel, stage, comp_rms[2], checkCategory, testIteration);
                }
                m_i++;




            }





            /////**********************
            // amplification level 30
            dontSetCompIfStage1 = true;
            m_localRetry = 0;
            m_i = 0;
            while (m_i < iterations)
            {
                testIteration = 0;
                m_garralia270.UpdateAmplificationLevel(testIteration);
                Thread.Sleep(delay);
                m_garralia270.RMSRead(testIteration, ref before_rms[3]);
                
                testIteration = 30;
                switch (stage)
                {
                    // Unlike levels 10 and 20, stage 1 leaves the flag true here, so it is
                    // measured with code 3001.
                    case 1: m_garralia270.UpdateAmplificationLevel(3001); break;
                        // stage 2 workaround
                    case 2: m_garralia270.UpdateAmplificationLevel(301); break;
                        // stage 3 workaround
                    case 3: m_garralia270.UpdateAmplificationLevel(31); break;
                    default: throw new Exception(String.Format("Unknown amplifing stage {0}.", stage));
                }

                if (dontSetCompIfStage1 == true)
                {
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref after_rms[3]);
                    
                    // temporary workaround since testIteration is 30 but GARRALIA attenuation is limited to 15
                    if (stage == 1)
                    {
                        // Stage 1 is referenced to the input signal, as at level 0, instead of to
                        // the level-0 reading; the message shows signal in the before slot.
                        comp_rms[3] = signal - after_rms[3];

                        m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("{0}GARRALIA270 input {1}db, amplification {2}dB, before {3,5:0.00} dB, after {4,5:0.00} dB, stage {5} compensation {6,5:0.00} dB (CompensateAmpStage, step 4)", (localRetry + m_localRetry == 0 ? "" : "[RETRY " + (localRetry + m_localRetry).ToString() + "]"), signal, testIteration, signal, after_rms[3], stage, comp_rms[3]) });
                    }
                    else
                    {
                        comp_rms[3] = before_rms[3] - after_rms[3];

                        m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("{0}GARRALIA270 input {1}db, amplification {2}dB, before {3,5:0.00} dB, after {4,5:0.00} dB, stage {5} compensation {6,5:0.00} dB (CompensateAmpStage, step 4)", (localRetry + m_localRetry == 0 ? "" : "[RETRY " + (localRetry + m_localRetry).ToString() + "]"), signal, testIteration, before_rms[3], after_rms[3], stage, comp_rms[3]) });
                    }

                    validateAmplificationCompensationWithRetry(channel, stage, comp_rms[3], checkCategory, testIteration);
                }
                
                // WaitOne(0, true) returns at once. Cancellation is only checked here, after each
                // level-30 pass including repeats. The exception travels up through the procedure
                // and CalibrateAmplifiers.
                if (m_EventStopThread.WaitOne(0, true))
                {
                    throw new Exception("User request to cancel amplifier calibration.");
                }
                m_i++;
            }
        }

        /// <summary>
        /// Asks a new ObmeRex instance for error strings on one value; an empty list means pass. On
        /// failure it either retries by decrementing m_i and raising m_localRetry, or aborts. An
        /// abort throws, or only posts a status message when m_continueOnValidationError is set.
        /// </summary>
        private void validateAmplificationCompensationWithRetry(int channel, int stage, float comp_rms, string checkCategory, int amplification)
        {
            ObmeRex masterTest = new ObmeRex();

            string errorMessage = string.Empty;
            string difference_information_common_suffix = " Do you want to RETRY this test and continue the process?";
            string difference_information_common_caption = "Validation failure. Retry?";
            List<string> errors;
            bool abortIteration = false;
            // The value is checked against the category, stage, channel and level supplied by the
            // calling loop.
            errors = masterTest.ValidateAmplificationCompensationInformation(checkCategory, stage, channel, amplification, comp_rms, false);
            if (errors.Count > 0)
            {
                errorMessage = "Amplifier compensation validation failed: " + Environment.NewLine + string.Join(Environment.NewLine, errors.ToArray());
                
                if (m_showRetryMsgBox)
                {
                    // Yes schedules a repeat of the current level; No goes to the abort handling.
                    if (MessageBox.Show(errorMessage + difference_information_common_suffix, difference_information_common_caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        m_localRetry++;
                        m_i--;
                    }
                    else
                    {
                        abortIteration = true;
                    }
                }
                else
                {
                    // Example: m_localRetry 0, 1 and 2 each lead to a retry; at 3 the level
                    // aborts, so one level is measured at most four times without the message box.
                    if (m_localRetry < 3)
                    {
                        m_localRetry++;
                        m_i--;
                    }
                    else
                    {
                        abortIteration = true;
                    }
                }
                // On continue, the failed value stays in comp_rms and the loop moves to the next
                // level.
                if (abortIteration)
                {
                    if (!m_continueOnValidationError)
                    {
                        throw new Exception(errorMessage);
                    }
                    else
                    {
                        m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = "CONTINUE OPTION CHECKED --> VALIDATION ERROR IGNORED!" });
                    }
                }
            }
        }
        /// <summary>
        /// Starts with retry count 0.
        /// </summary>
        public void CompensateAnalogMixer(int channel, int mixer, GARRALIA270Communication.Filter filter, int signal, int stage, ref float[] before_rms, ref float[] comp_rms, ref float[] comp_stage1)
        {
            CompensateAnalogMixer(channel, mixer, filter, signal, stage, ref before_rms, ref comp_rms, ref comp_stage1, 0);
        }
        /// <summary>
        /// Measures the mixer's effect at each level. Each reading pair is taken first with mixer 0
        /// and US filter, then with mixer 38400 and AUDIO filter, and the difference is the
        /// compensation. With AUDIO filter, levels 10–30 must also agree within 0.1 dB, otherwise
        /// the whole method runs again recursively.
        /// </summary>
        public void CompensateAnalogMixer(int channel, int mixer, GARRALIA270Communication.Filter filter, int signal, int stage, ref float[] before_rms, ref float[] comp_rms, ref float[] comp_stage1,int retry)
        {
            comp_rms = new float[4];
            before_rms = new float[4];
            float[] after_rms = new float[4];
            bool dontSetCompIfStage1 = true;
            int delay = 1000; // timer setting to normalize signals
            // One pass per level; validation can repeat a level by decrementing m_i.
            int iterations = 1;
            int testIteration;
            // Holds the stage-specific gain code; stage 1 sets it only at level 30, where it
            // becomes 3001.
            int value1 = 0;

            // category descriptor used for validation
            string checkCategory = "MIXER";
            int maxRetry = 3;
            
            if (comp_stage1.Length != 4)
                throw new Exception("No correct compensation parameters for preamp stage1.");

            // Later measurements call SetupGARRALIA270 with fixed values, so the mixer and filter
            // arguments only matter for this first setup, the AUDIO average check and the
            // recursive retry.
            m_garralia270.SetupDevice(channel, mixer, 0, 65535, filter);

            /* 
             * using the 8 bit display and the mixerstage the max. input level is 100db
             * we need to setup different levels on each stage to compensate each stage at the same 
             * level
             */
            int inputlevel = 100 - signal;
            // Unlike CompensateAmpStage, this uses the two-argument SinuTest overload.
            m_sinutest.SetupGARRALIA270Signal((SinuTestCommunication.Channel)channel, signal);
            // inputlevel is 100 minus signal (70 gives 30) and is only shown in this message;
            // SinuTest receives signal itself.
            m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("Sinutest {0}dB attenuation",inputlevel) });
            /////**********************
            // amplification level 0
            dontSetCompIfStage1 = true;
            m_localRetry = 0;
            m_i = 0;
            while (m_i < iterations)
            {
                testIteration = 0;
                // Stages 2 and 3 skip level 0, so no setup or reading happens for them here.
                if (stage == 2 || stage == 3)
                    comp_rms[0] = 0;
                else
                {
                    // The reference reading without the mixer must come before the mixer reading
                    // taken with the same gain.
                    SetupGARRALIA270(channel,0,GARRALIA270Communication.Filter.US);
                    m_garralia270.UpdateAmplificationLevel(0);
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref before_rms[0]);


                    SetupGARRALIA270(channel, 38400, GARRALIA270Communication.Filter.AUDIO);
                    m_garralia270.UpdateAmplificationLevel(0);
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref after_rms[0]);

                    // Example: 68.4 dB without the mixer and 68.1 dB with it give 0.3 dB.
                    comp_rms[0] = before_rms[0] - after_rms[0];

                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("{0}GARRALIA270 input {1}db, amplification {2}dB, before mixer {3,5:0.00} dB, after mixer {4,5:0.00} dB, stage {5} compensation {6,5:0.00} dB (CompensateAnalogMixer, step 1)", (retry + m_localRetry == 0 ? "" : "[RETRY " + (retry + m_localRetry).ToString() + "]"), signal, testIteration, before_rms[0], after_rms[0], stage, comp_rms[0]) });

                    validateAmplificationCompensationWithRetry(channel, stage, comp_rms[0], checkCategory, testIteration);
                }
                m_i++;
            }
            /////**********************
            // amplification level 10
            dontSetCompIfStage1 = true;
            m_localRetry = 0;
            m_i = 0;
            while (m_i < iterations)
            {
                testIteration = 10;
                
                switch (stage)
                {
                    // Stage 1 skips levels 10 and 20, so entries 1 and 2 stay 0.
                    case 1: dontSetCompIfStage1 = false; break;
                    case 2: value1 = 101; break;
                    case 3: value1 = 11; break;
                    default: throw new Exception(String.Format("Unknown amplifying stage {0}.", stage));
                }
                if (dontSetCompIfStage1 == true)
                {
                    SetupGARRALIA270(channel, 0, GARRALIA270Communication.Filter.US);
                    m_garralia270.UpdateAmplificationLevel(value1);
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref before_rms[1]);

                    SetupGARRALIA270(channel, 38400, GARRALIA270Communication.Filter.AUDIO);
                    m_garralia270.UpdateAmplificationLevel(value1);
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref after_rms[1]);

                    comp_rms[1] = before_rms[1] - after_rms[1];

                    // Here the prefix joins retry and m_localRetry as text: retry 1 with
                    // m_localRetry 2 prints [RETRY 12], whereas step 1 adds them and prints [RETRY
                    // 3].
                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("{0}GARRALIA270 input {1}db, amplification {2}dB, before mixer {3,5:0.00} dB, after mixer {4,5:0.00} dB, stage {5} compensation {6,5:0.00} dB (CompensateAnalogMixer, step 2)", (retry + m_localRetry == 0 ? "" : "[RETRY " + (retry + "" + m_localRetry).ToString() + "]"), signal, testIteration, before_rms[1], after_rms[1], stage, comp_rms[1]) });

                    validateAmplificationCompensationWithRetry(channel, stage, comp_rms[1], checkCategory, testIteration);
                }
                m_i++;
            }


            /////**********************
            // amplification level 20
            dontSetCompIfStage1 = true;
            m_localRetry = 0;
            m_i = 0;
            while (m_i < iterations)
            {
                testIteration = 20;

                switch (stage)
                {
                    case 1: dontSetCompIfStage1 = false; break;
                    case 2: value1 = 201; break;
                    case 3: value1 = 21; break;
                    default: throw new Exception(String.Format("Unknown amplifying stage {0}.", stage));
                }
                if (dontSetCompIfStage1 == true)
                {
                    SetupGARRALIA270(channel, 0, GARRALIA270Communication.Filter.US);
                    m_garralia270.UpdateAmplificationLevel(value1);
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref before_rms[2]);

                    SetupGARRALIA270(channel, 38400, GARRALIA270Communication.Filter.AUDIO);
                    m_garralia270.UpdateAmplificationLevel(value1);
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref after_rms[2]);

                    comp_rms[2] = before_rms[2] - after_rms[2];
                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("{0}GARRALIA270 input {1}db, amplification {2}dB, before mixer {3,5:0.00} dB, after mixer {4,5:0.00} dB, stage {5} compensation {6,5:0.00} dB (CompensateAnalogMixer, step 3)", (retry + m_localRetry == 0 ? "" : "[RETRY " + (retry + "" + m_localRetry).ToString() + "]"), signal, testIteration, before_rms[2], after_rms[2], stage, comp_rms[2]) });

                    validateAmplificationCompensationWithRetry(channel, stage, comp_rms[2], checkCategory, testIteration);
                }
                m_i++;
            }
            /////**********************
            // amplification level 30
            dontSetCompIfStage1 = true;
            m_localRetry = 0;
            m_i = 0;


            while (m_i < iterations)
            {
                testIteration = 30;
                switch (stage)
                {
                    // The flag is still true from its reset above, so every stage, stage 1
                    // included, is measured at this level.
                    case 1: value1 = 3001; break;
                        // stage 2 workaround
                    case 2: value1 = 301; break;
                        // stage 3 workaround
                    case 3: value1 = 31; break;
                    default: throw new Exception(String.Format("Unknown amplifying stage {0}.", stage));
                }

                if (dontSetCompIfStage1 == true)
                {
                    SetupGARRALIA270(channel, 0, GARRALIA270Communication.Filter.US);
                    m_garralia270.UpdateAmplificationLevel(value1);
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref before_rms[3]);

                    SetupGARRALIA270(channel, 38400, GARRALIA270Communication.Filter.AUDIO);
                    m_garralia270.UpdateAmplificationLevel(value1);
                    Thread.Sleep(delay);
                    m_garralia270.RMSRead(testIteration, ref after_rms[3]);

                    comp_rms[3] = before_rms[3] - after_rms[3];

                    m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = String.Format("{0}GARRALIA270 input {1}db, amplification {2}dB, before mixer {3,5:0.00} dB, after mixer {4,5:0.00} dB, stage {5} compensation {6,5:0.00} dB (CompensateAnalogMixer, step 4)", (retry + m_localRetry == 0 ? "" : "[RETRY " + retry.ToString() + m_localRetry.ToString() + "]"), signal, testIteration, before_rms[3], after_rms[3], stage, comp_rms[3]) });

                    validateAmplificationCompensationWithRetry(channel, stage, comp_rms[3], checkCategory, testIteration);
                }
                
                // Non-blocking poll of the stop event, done once per level-30 pass.
                if (m_EventStopThread.WaitOne(0, true))
                {
                    throw new Exception("User request to cancel mixer calibration.");
                }
                m_i++;
            }


            // checking if stage is base
            // checking if compensation numbers matches the standard range 
            // if not --> retry
            if(filter==GARRALIA270Communication.Filter.AUDIO)
            {
                // standard range is within 0.1dB 
                float average = (comp_rms[1] + comp_rms[2] +comp_rms[3])/3;
                // The bounds are 0.1 dB either side of the mean of indices 1–3. Example: 0.30,
                // 0.35 and 0.40 average 0.35, giving 0.25–0.45, so all three pass.
                float upper_range = average + 0.1f;
                float lower_range = average - 0.1f;
                // Fails if any of the three falls outside the bounds. On a pass, only index 1 is
                // replaced by the average, while indices 2 and 3 keep their readings.
                if(comp_rms[1] < lower_range || comp_rms[1] > upper_range ||
                    comp_rms[2] < lower_range || comp_rms[2] > upper_range ||
                    comp_rms[3] < lower_range || comp_rms[3] > upper_range)
                {   
                    string errorMessage = string.Empty;
                    string difference_information_common_suffix = " Do you want to RETRY this test and continue the process?";
                    string difference_information_common_caption = "Validation failure. Retry?";
                    bool isRetry = false;
                    errorMessage = "Analog mixer validation failed: one of measured values is beyond the average value! (values: " + comp_rms[1] + ", " + comp_rms[2] + ", " + comp_rms[3] + "; range: " + lower_range + " - " + upper_range +")";
                    
                    if (m_showRetryMsgBox)
                    {
                        isRetry = (MessageBox.Show(errorMessage + difference_information_common_suffix, difference_information_common_caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
                    }
                    else
                    {
                        // Without the message box, retry values 0, 1 and 2 run again, so at most
                        // four runs happen; the message box path has no limit.
                        isRetry = (retry < maxRetry);
                    }

                    if (isRetry)
                    {
                        // The recursive call assigns new arrays to the same ref parameters, so the
                        // caller sees the last run's values; this call then returns without
                        // further work.
                        CompensateAnalogMixer(channel, mixer, filter, signal, stage, ref before_rms, ref comp_rms, ref comp_stage1, retry + 1);
                    }
                    else
                    {
                        if (!m_continueOnValidationError)
                        {
                            throw new Exception(errorMessage);
                        }
                        else
                        {
                            // The values stay as measured and are not averaged.
                            m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = "CONTINUE OPTION CHECKED --> VALIDATION ERROR IGNORED!" });
                        }
                    }
                }
                else
                    comp_rms[1] = average;
            }



        }
        /// <summary>
        /// Same steps as validateAmplificationCompensationWithRetry, including decrementing m_i for
        /// a retry and the limit of three automatic retries.
        /// </summary>
        private void validateAnalogMixerWithRetry(int channel, int stage, float comp_rms, string checkCategory, int amplification)
        {
            ObmeRex masterTest = new ObmeRex();

            string errorMessage = string.Empty;
            string difference_information_common_suffix = " Do you want to RETRY this test and continue the process?";
            string difference_information_common_caption = "Validation failure. Retry?";
            List<string> errors;
            bool abortIteration = false;
            errors = masterTest.ValidateAmplificationCompensationInformation(checkCategory, stage, channel, amplification, comp_rms, false);
            if (errors.Count > 0)
            {
                errorMessage = "Amplifier compensation validation failed: " + Environment.NewLine + string.Join(Environment.NewLine, errors.ToArray());

                if (m_showRetryMsgBox)
                {
                    if (MessageBox.Show(errorMessage + difference_information_common_suffix, difference_information_common_caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        m_localRetry++;
                        m_i--;
                    }
                    else
                    {
                        abortIteration = true;
                    }
                }
                else
                {
                    if (m_localRetry < 3)
                    {
                        m_localRetry++;
                        m_i--;
                    }
                    else
                    {
                        abortIteration = true;
                    }
                }
                if (abortIteration)
                {
                    if (!m_continueOnValidationError)
                    {
                        throw new Exception(errorMessage);
                    }
                    else
                    {
                        m_DelegateUpdateStatus(new AmplifierCalibrationStatus() { msg = "CONTINUE OPTION CHECKED --> VALIDATION ERROR IGNORED!" });
                    }
                }
            }
        }

        /// <summary>
        /// Wraps SetupDevice with the same fixed 0 and 65535 used by the direct calls in this
        /// class.
        /// </summary>
        public void SetupGARRALIA270(int channel, int mixer, GARRALIA270Communication.Filter filter)
        {
            m_garralia270.SetupDevice(channel, mixer, 0, 65535, filter);
        }
        #endregion

        #region logging
        /// <summary>
        /// Writes msg to the shared logger at INFO level.
        /// </summary>
        public void Log(string msg)
        {
            SingletonLogger.Logger.Log.Instance.LogMsg(msg, SingletonLogger.Logger.Log.Level.INFO);
        }
        #endregion

        #region interface methods
        /// <summary>
        /// Empty target bound by the constructor, so finish reports are dropped until another
        /// delegate is assigned through p_DelegateThreadFinished.
        /// </summary>
        public void ThreadFinished(string msg, int code)
        {
            // to be overwritten by mainform
        }
        /// <summary>
        /// Empty target bound by the constructor, so status objects are dropped until another
        /// delegate is assigned through p_DelegateUpdateStatus.
        /// </summary>
        public void UpdateStatus(object obj)
        {
            // to be overwritten by mainform
        }
        #endregion

        /// <summary>
        /// Assigning a handler here routes the finish message and ThreadResult code of
        /// CalibrateAmplifiers to the caller.
        /// </summary>
        public DelegateThreadFinished p_DelegateThreadFinished
        {
            get { return m_DelegateThreadFinished; }
            set { m_DelegateThreadFinished = value; }
        }

        /// <summary>
        /// Receives AmplifierCalibrationStatus objects for every measurement, retry prefix and
        /// ignored validation error.
        /// </summary>
        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            get { return m_DelegateUpdateStatus; }
            set { m_DelegateUpdateStatus = value; }
        }

        /// <summary>
        /// A caller can supply its own event here; setting it makes the next level-30 poll throw.
        /// </summary>
        public ManualResetEvent p_EventStopThread
        {
            get { return m_EventStopThread; }
            set { m_EventStopThread = value; }
        }

        public ManualResetEvent p_EventThreadStopped
        {
            get { return m_EventThreadStopped; }
            set { m_EventThreadStopped = value; }
        }

        /// <summary>
        /// Read after a run to get the base-band compensations, whose unmeasured fields still hold
        /// 100.
        /// </summary>
        public AmplifierCompensation p_AmpComp_Base_Band
        {
            get { return m_AmpVeriData_Base_Band; }
            set { m_AmpVeriData_Base_Band = value; }
        }

        /// <summary>
        /// Its stage2 fields hold the mixer results, or 0 when mixer compensation was skipped.
        /// </summary>
        public AmplifierCompensation p_AmpComp_Standard_Band_Mixer
        {
            get { return m_AmpVeriData_Standard_Band_Mixer; }
            set { m_AmpVeriData_Standard_Band_Mixer = value; }
        }
        /// <summary>
        /// Also carries the mixer value (0) and signal (70) written by the 38k4 procedure.
        /// </summary>
        public AmplifierCompensation p_AmpComp_Standard_Band
        {
            get { return m_AmpVeriData_Standard_Band; }
            set { m_AmpVeriData_Standard_Band = value; }
        }

        /// <summary>
        /// Stored for the caller only; nothing in the calibration reads it.
        /// </summary>
        public float p_CurrentTemp
        {
            get { return m_currentTemp; }
            set { m_currentTemp = value; }
        }
    }
}
