/*
 * Runs an amplifier verification on an SDT270 device fed by a SinuTest source, both handed in by
 * the caller. VerifyAmplifiers starts the device's analog mode and checks that a SinuTest resistor
 * is seen on channels 3 and 2. It then runs Verification_StandardBand, which for eleven input
 * levels sweeps the amplification from 0 to 90 dB on channels 2 and 3 through
 * DynamicAmplificationTest. Each RMS reading is corrected with the device's compensation info and
 * written into the two standard-band data objects. Progress goes out through the update-status
 * delegate and the outcome, as a ThreadResult code, through the finished delegate;
 * SDT270Verification appends its handlers to both.
 */
namespace ObmeRex.Business
{
    using System;
    using System.Threading;
    using AldeRen;
    using SinuTestCommunication = global::SinuTestCommunication.SinuTestCommunicationClass;
    using CompensationInfo = GARRALIA.SharedClasses.CompensationInfo;
    using SDT.SharedClasses;
    using internalSDT270 = CyriRia.SDT270SocketControl.ObmeRexCommunication.SDT270Communication;
    using CyriRia.SDT270SocketControl.ObmeRexCommunication;
    using RenlaLix.Persistency.Controller;
    using RenlaLix.Persistency.Model;
    using RenlaLix.Persistency.DataAccess;
    using RenlaLix.Persistency;

    public class AmplifierVerification
    {
        /// <summary>
        /// Outcome codes passed as plain ints to the finished delegate. They run from 201 to 207,
        /// apart from SDT270Verification.ThreadResult's 500 to 503, which reach the same handler
        /// chain, so a handler can tell them apart by value. VerifyAmplifiers itself sends only
        /// Exception_US and Successful_Audio.
        /// </summary>
        public enum ThreadResult
        {
            // general results
            Cancelled = 201,
            OutOfRange = 202,

            // ultrasound results
            Exception_US = 203,

            // audio results
            Exception_Audio = 204,

            Successful_US = 205,
            Successful_Audio = 206,

            Cancelled_Audio = 207,
        }

        private ManualResetEvent m_EventStopThread;          // Event to stop the thread
        private ManualResetEvent m_EventThreadStopped;       // Event active when thread has stopped
        private DelegateThreadFinished m_DelegateThreadFinished;   // Delegate to inform form that thread has finished

        /// <summary>
        /// Invoked with plain strings as well as AmplifierCalibrationStatus objects, so every
        /// handler must cope with either type.
        /// </summary>
        private DelegateUpdateStatus m_DelegateUpdateStatus;   // used to update state during measurment
        /// <summary>
        /// Both instrument objects are supplied by the caller and shared with it;
        /// SDT270Verification opens and closes the SinuTest port, while this class only sends
        /// commands.
        /// </summary>
        private SinuTestCommunication m_sinutest;
        private internalSDT270 m_sdt270;

        private AmplifierVerificationData m_AmpVeriData_Base_Band_Channel2;
        /// <summary>
        /// Created once in the constructor and overwritten on every input level, so after a run
        /// they hold the results for input level 100.
        /// </summary>
        private AmplifierVerificationData m_AmpVeriData_Standard_Band_Channel2;
        private AmplifierVerificationData m_AmpVeriData_Standard_Band_Channel3;

        /// <summary>
        /// Set from outside through p_Session; SDT270Verification stores a session and puts the
        /// read-back copy here.
        /// </summary>
        VerificationSession m_session;

        /// <summary>
        /// Starts with the class's own empty UpdateStatus and ThreadFinished as delegates, so
        /// invoking them never meets null before a caller subscribes. Both events start
        /// unsignalled. The two standard-band data objects are allocated here because
        /// Verification_StandardBand writes into them without creating them.
        /// </summary>
        public AmplifierVerification(SinuTestCommunication sinutest, internalSDT270 sdt270)
        {
            this.m_sinutest = sinutest;
            this.m_sdt270 = sdt270;

            m_DelegateUpdateStatus = new DelegateUpdateStatus(UpdateStatus);
            this.m_DelegateThreadFinished = new DelegateThreadFinished(ThreadFinished);
            m_EventStopThread = new ManualResetEvent(false);
            m_EventThreadStopped = new ManualResetEvent(false);

            m_AmpVeriData_Standard_Band_Channel2 = new AmplifierVerificationData();
            m_AmpVeriData_Standard_Band_Channel3 = new AmplifierVerificationData();
        }

        /// <summary>
        /// Only sensors 2 and 3 are accepted; anything else throws before the switch, so the switch
        /// never leaves resistor untouched for an unknown sensor. Sensor 2 reads DC channel 34 and
        /// sensor 3 reads channel 53 into resistor.
        /// </summary>
        public void ReadResistor(int sensor, ref float resistor)
        {
            if ((sensor != 2) && (sensor != 3))
                throw new Exception(string.Format("Unknown sensor {0} during ReadResistor.", sensor));

            switch (sensor)
            {
                case 2:
                    m_sdt270.ReadDCChannel(34, ref resistor);
                    break;
                case 3:
                    m_sdt270.ReadDCChannel(53, ref resistor);
                    break;
            }
        }

        /// <summary>
        /// Sets the SinuTest up on the channel, reads its resistor and reports the value before
        /// checking it, so even a failing reading reaches the status handler. A value above 13000
        /// or below 0 throws: 12500 passes, while 13000.5 and -1 fail. The exception ends
        /// VerifyAmplifiers before any sweep.
        /// </summary>
        public void CheckIfSinuTestConnected(int channel)
        {
            float compensation_resistor = 0;
            m_sinutest.SetupSinuTest(channel, false);

            ReadResistor(channel, ref compensation_resistor);
            m_DelegateUpdateStatus.Invoke(new AmplifierCalibrationStatus
            {
                msg = string.Format("channel{0} I2C resistance {1}", channel, compensation_resistor)
            });
            if ((compensation_resistor > 13000.0) || (compensation_resistor < 0))
                throw new Exception(string.Format("Sinutest resistor not detected on channel {0}.", channel));
        }

        /// <summary>
        /// Entry point of a run, used as the worker thread's body by SDT270Verification or called
        /// directly. Any exception in setup or in the sweep is reported once as Exception_US with
        /// its message, and the method returns. Only a run that gets through both try blocks
        /// reports Successful_Audio, the code SDT270Verification.ThreadFinished needs before it
        /// stores results. All delegates run on the calling thread.
        /// </summary>
        public void VerifyAmplifiers()
        {
            try
            {
                m_sdt270.ReadAnalogModeDevice();
                m_sdt270.StartAnalogModeDevice();

                m_DelegateUpdateStatus.Invoke("Verification in progress");

                // check current sense channels available
                CheckIfSinuTestConnected(3);
                CheckIfSinuTestConnected(2);

                float baseTemperature = -1000;
                m_sdt270.ReadTemperature(out baseTemperature);
             
            }
            catch(Exception e)
            {
                m_DelegateThreadFinished(e.Message, (int)ThreadResult.Exception_US);
                return;
            }

            try
            {
                // Runs only after the setup block succeeded, because that block's catch returns.
                Verification_StandardBand();
            }
            catch(Exception e)
            {
                m_DelegateThreadFinished(e.Message, (int)ThreadResult.Exception_US);
                return;
            }
            m_DelegateThreadFinished(" Verify Amplifiers done", (int)ThreadResult.Successful_Audio);
        }

        /// <summary>
        /// Sets up the SinuTest and the SDT270 on the channel and tunes the SinuTest to mixer +
        /// 1200 (38400 gives 39600). It applies the input signal on channel 2 or 3; for other
        /// channels no signal is set, but the sweep still runs. rms is always replaced by a new
        /// 10-element array, so the caller may pass null.
        /// </summary>
        public void DynamicAmplificationTest(int channel, int mixer, internalSDT270.Filter filter, int signal, ref float[] rms)
        {
            rms = new float[10];
            m_sinutest.SetupSinuTest(channel, false);
            SetupSDT270(channel, mixer, filter);
            m_sinutest.UpdateFrequency(false, mixer + 1200);

            if (channel == 2)
            {
                m_sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Channel2, signal);
            }

            if (channel == 3)
            {
                m_sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Channel3, signal);
            }

            // rms[i] holds the reading at amplification i * 10 dB, so rms[4] is the 40 dB reading;
            // the correction in Verification_StandardBand depends on this index-to-gain mapping.
            for (int i = 0; i < 10; i++)
            {
                // set new SDT270 amplification
                int amplification = i * 10;
                m_sdt270.UpdateAmplificationLevel(amplification);
                // The one-second pause before each read makes every call take at least 10 seconds;
                // a full standard-band run makes 22 calls (11 levels, 2 channels), so it takes
                // over 220 seconds.
                System.Threading.Thread.Sleep(1000);
                m_sdt270.RMSRead(amplification, ref rms[i]);
                Log(string.Format("SDT270 input {0}db, amplification {1}dB, output {2,5:0.00} dB", signal, amplification, rms[i]));
            }
        }

        /// <summary>
        /// Reads the device's compensation info for 38400 and tunes the SinuTest to 39600. For
        /// input levels 0, 10, ... 100 it sweeps channel 2 and then channel 3, writing corrected
        /// outputs into the matching data object; the objects are overwritten each level, not
        /// appended to.
        /// </summary>
        private void Verification_StandardBand()
        {
            int upperFrequency = 38400;
            float mixerCalibration = 0.0f;

            m_DelegateUpdateStatus.Invoke("Verification in progress");

            CompensationInfo compInfo = new CompensationInfo();
            compInfo.p_upperFrequency = upperFrequency;

            // compInfo supplies the per-stage offsets and the mixer term added to every corrected
            // output below.
            m_sdt270.ReadCompensationInfo(ref compInfo);
            mixerCalibration = compInfo.p_mixer;
            
            // start sinutest output for channel 2
            m_sinutest.SetSinuTestFrequency(38400 + 1200); 

            for (int inputLevel = 0; inputLevel <= 100; inputLevel += 10)
            {
                // null is enough because DynamicAmplificationTest allocates the array; the channel
                // 3 call reallocates it too, after channel 2's values have been copied into their
                // object.
                float[] rms = null;
                DynamicAmplificationTest(2, upperFrequency, internalSDT270.Filter.Standard, inputLevel, ref rms);
                m_AmpVeriData_Standard_Band_Channel2.m_inputChannel = 2;
                m_AmpVeriData_Standard_Band_Channel2.m_timestamp = DateTime.Now;
                m_AmpVeriData_Standard_Band_Channel2.m_temperature = 23.1f;
                m_AmpVeriData_Standard_Band_Channel2.m_type = (int)AmplifierVerificationSession.AmplifierVerificationType.MixerSignal; // Standard Band
                m_AmpVeriData_Standard_Band_Channel2.m_active = true;
                m_AmpVeriData_Standard_Band_Channel2.m_inputFreqDown = upperFrequency;
                m_AmpVeriData_Standard_Band_Channel2.m_inputFreqTop = upperFrequency;
                m_AmpVeriData_Standard_Band_Channel2.m_inputLevel = inputLevel;
                // Each output of k dB adds to rms[k / 10] the offsets of the stage settings whose
                // gains sum to k, plus the mixer term. Stage 1 stays at 0 dB below 30 dB and at 30
                // dB from there on, stage 2 fills up to 30 and stage 3 takes the rest: 70 dB uses
                // stage 1 at 30, stage 2 at 30 and stage 3 at 10.
                m_AmpVeriData_Standard_Band_Channel2.m_output0dB = rms[0] + compInfo.p_stage1Ch2Amp0dB + compInfo.p_stage2Amp0dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel2.m_output10dB = rms[1] + compInfo.p_stage1Ch2Amp0dB + compInfo.p_stage2Amp10dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel2.m_output20dB = rms[2] + compInfo.p_stage1Ch2Amp0dB + compInfo.p_stage2Amp20dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel2.m_output30dB = rms[3] + compInfo.p_stage1Ch2Amp30dB + compInfo.p_stage2Amp0dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel2.m_output40dB = rms[4] + compInfo.p_stage1Ch2Amp30dB + compInfo.p_stage2Amp10dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel2.m_output50dB = rms[5] + compInfo.p_stage1Ch2Amp30dB + compInfo.p_stage2Amp20dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel2.m_output60dB = rms[6] + compInfo.p_stage1Ch2Amp30dB + compInfo.p_stage2Amp30dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel2.m_output70dB = rms[7] + compInfo.p_stage1Ch2Amp30dB + compInfo.p_stage2Amp30dB + compInfo.p_stage3Amp10dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel2.m_output80dB = rms[8] + compInfo.p_stage1Ch2Amp30dB + compInfo.p_stage2Amp30dB + compInfo.p_stage3Amp20dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel2.m_output90dB = rms[9] + compInfo.p_stage1Ch2Amp30dB + compInfo.p_stage2Amp30dB + compInfo.p_stage3Amp30dB + mixerCalibration;

                // A sum of negative infinity is stored as -30 so the row holds a finite number;
                // NaN and positive infinity are left as they are.
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel2.m_output0dB)) { m_AmpVeriData_Standard_Band_Channel2.m_output0dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel2.m_output10dB)) { m_AmpVeriData_Standard_Band_Channel2.m_output10dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel2.m_output20dB)) { m_AmpVeriData_Standard_Band_Channel2.m_output20dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel2.m_output30dB)) { m_AmpVeriData_Standard_Band_Channel2.m_output30dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel2.m_output40dB)) { m_AmpVeriData_Standard_Band_Channel2.m_output40dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel2.m_output50dB)) { m_AmpVeriData_Standard_Band_Channel2.m_output50dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel2.m_output60dB)) { m_AmpVeriData_Standard_Band_Channel2.m_output60dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel2.m_output70dB)) { m_AmpVeriData_Standard_Band_Channel2.m_output70dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel2.m_output80dB)) { m_AmpVeriData_Standard_Band_Channel2.m_output80dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel2.m_output90dB)) { m_AmpVeriData_Standard_Band_Channel2.m_output90dB = -30; }

                // Same input level on channel 3; its outputs use the channel 3 stage-1 offsets,
                // and the other terms match channel 2.
                DynamicAmplificationTest(3, upperFrequency, internalSDT270.Filter.Standard, inputLevel, ref rms);

                m_AmpVeriData_Standard_Band_Channel3.m_inputChannel = 3;
                m_AmpVeriData_Standard_Band_Channel3.m_timestamp = DateTime.Now;
                m_AmpVeriData_Standard_Band_Channel3.m_temperature = 23.1f;
                m_AmpVeriData_Standard_Band_Channel3.m_type = (int)AmplifierVerificationSession.AmplifierVerificationType.MixerSignal; // Standard Band
                m_AmpVeriData_Standard_Band_Channel3.m_active = true;
                // Channel 3 records upperFrequency + 1200, that is 39600, as its input frequency,
                // while channel 2 records 38400.
                m_AmpVeriData_Standard_Band_Channel3.m_inputFreqDown = upperFrequency + 1200;
                m_AmpVeriData_Standard_Band_Channel3.m_inputFreqTop = upperFrequency + 1200;
                m_AmpVeriData_Standard_Band_Channel3.m_inputLevel = inputLevel;
                m_AmpVeriData_Standard_Band_Channel3.m_output0dB = rms[0] + compInfo.p_stage1Ch3Amp0dB + compInfo.p_stage2Amp0dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel3.m_output10dB = rms[1] + compInfo.p_stage1Ch3Amp0dB + compInfo.p_stage2Amp10dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel3.m_output20dB = rms[2] + compInfo.p_stage1Ch3Amp0dB + compInfo.p_stage2Amp20dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel3.m_output30dB = rms[3] + compInfo.p_stage1Ch3Amp30dB + compInfo.p_stage2Amp0dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel3.m_output40dB = rms[4] + compInfo.p_stage1Ch3Amp30dB + compInfo.p_stage2Amp10dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel3.m_output50dB = rms[5] + compInfo.p_stage1Ch3Amp30dB + compInfo.p_stage2Amp20dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel3.m_output60dB = rms[6] + compInfo.p_stage1Ch3Amp30dB + compInfo.p_stage2Amp30dB + compInfo.p_stage3Amp0dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel3.m_output70dB = rms[7] + compInfo.p_stage1Ch3Amp30dB + compInfo.p_stage2Amp30dB + compInfo.p_stage3Amp10dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel3.m_output80dB = rms[8] + compInfo.p_stage1Ch3Amp30dB + compInfo.p_stage2Amp30dB + compInfo.p_stage3Amp20dB + mixerCalibration;
                m_AmpVeriData_Standard_Band_Channel3.m_output90dB = rms[9] + compInfo.p_stage1Ch3Amp30dB + compInfo.p_stage2Amp30dB + compInfo.p_stage3Amp30dB + mixerCalibration;

                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel3.m_output0dB)) { m_AmpVeriData_Standard_Band_Channel3.m_output0dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel3.m_output10dB)) { m_AmpVeriData_Standard_Band_Channel3.m_output10dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel3.m_output20dB)) { m_AmpVeriData_Standard_Band_Channel3.m_output20dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel3.m_output30dB)) { m_AmpVeriData_Standard_Band_Channel3.m_output30dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel3.m_output40dB)) { m_AmpVeriData_Standard_Band_Channel3.m_output40dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel3.m_output50dB)) { m_AmpVeriData_Standard_Band_Channel3.m_output50dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel3.m_output60dB)) { m_AmpVeriData_Standard_Band_Channel3.m_output60dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel3.m_output70dB)) { m_AmpVeriData_Standard_Band_Channel3.m_output70dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel3.m_output80dB)) { m_AmpVeriData_Standard_Band_Channel3.m_output80dB = -30; }
                if (float.IsNegativeInfinity(m_AmpVeriData_Standard_Band_Channel3.m_output90dB)) { m_AmpVeriData_Standard_Band_Channel3.m_output90dB = -30; }

            }
        }


        /// <summary>
        /// Forwards channel, mixer and filter to SetupDevice, with 0 and 65535 fixed as the two
        /// middle arguments.
        /// </summary>
        public void SetupSDT270(int channel, int mixer, internalSDT270.Filter filter)
        {
            m_sdt270.SetupDevice(channel, mixer, 0, 65535, filter);
        }

        /// <summary>
        /// Writes msg to the shared singleton logger at Info level.
        /// </summary>
        public void Log(string msg)
        {
            SingletonLogger.Logger.Log.Instance.LogMsg(msg, SingletonLogger.Logger.Log.Level.Info);
        }

        #region Events
        /// <summary>
        /// Empty default kept at the head of the finished chain; SDT270Verification appends its own
        /// ThreadFinished and any other subscriber after it.
        /// </summary>
        public void ThreadFinished(string msg, int code)
        {          
        }

        public void UpdateStatus(Object obj)
        {
        }

        #endregion


        #region Properties
        /// <summary>
        /// Replaces the whole delegate; SDT270Verification reads this property and adds to it,
        /// which keeps the existing handlers.
        /// </summary>
        public DelegateThreadFinished p_DelegateThreadFinished
        {
            get { return m_DelegateThreadFinished; }
            set { m_DelegateThreadFinished = value; }
        }

        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            get { return m_DelegateUpdateStatus; }
            set { m_DelegateUpdateStatus = value; }
        }

        /// <summary>
        /// SDT270Verification assigns its own events here, so both classes hold the same instances
        /// and its resets before a thread start apply to these.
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

        #endregion

        #region Verification and Calibration
        public AmplifierVerificationData p_AmpVeriData_Base_Band_Channel2
        {
            get { return m_AmpVeriData_Base_Band_Channel2; }
            set { m_AmpVeriData_Base_Band_Channel2 = value; }
        }

        public VerificationSession p_Session
        {
            get { return this.m_session; }
            set { this.m_session = value; }
        }
        /// <summary>
        /// Read by SDT270Verification, which copies the object into a stored row after a successful
        /// run.
        /// </summary>
        public AmplifierVerificationData p_AmpVeriData_Standard_Band_Channel3
        {
            get { return m_AmpVeriData_Standard_Band_Channel3; }
            set { m_AmpVeriData_Standard_Band_Channel3 = value; }
        }

        public AmplifierVerificationData p_AmpVeriData_Standard_Band_Channel2
        {
            get { return m_AmpVeriData_Standard_Band_Channel2; }
            set { m_AmpVeriData_Standard_Band_Channel2 = value; }
        }
        #endregion
    }
}
