/*
 * Tunes a transmitter level by stepping a potentiometer until the RMS read from the server falls
 * inside a window of reference ± delta. The constructor loads the reference, bounds and start
 * value from the TSonic and sets the server amplitude. StartCalibration or StartVerification
 * starts a worker thread running the stepping loop, arms a one-shot timeout and awaits a shared
 * TaskCompletionSource. The loop completes it with true on a hit and cancels it when the
 * potentiometer reaches a bound. A timeout faults it, and each of these leads the start method to
 * return false.
 */
using SensorReadOut.TSONIC;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SensorReadout
{
    public class TransmitterCalibration
    {
        /// <summary>
        /// Replaced on each start; the worker thread, its abort handler and the timeout timer all
        /// complete it, and only the first completion counts.
        /// </summary>
        TaskCompletionSource<bool> tsc;
        private Thread FTestLevelThread;
        private ServerConnection server;
        private TSonic FTSonic;
        private float FDelta;
        private byte level;
        private byte ceil;
        private byte floor;
        private byte currentPotentiometer;
        private int FTimeout = 15000;
        private float pwm_rms_ref, rmsMin, rmsMax;
        private float currentMeasRms;
        public float RmsBefore { get { return FrmsBefore; } }
        public float RmsAfter { get { return FrmsAfter; } }
        private float FrmsBefore;
        private float FrmsAfter;
        public float p_RmsMin { get { return rmsMin; } }
        public float p_RmsMax { get { return rmsMax; } }
        public float p_CurrentMeasRms { get { return currentMeasRms; } }
        public OnSetTransmitterPotentiometer setTransmitterPotentiometer;
        public OnSetRMS setRMS;
        public DelegateDisplayLog delegateDisplayCalibrationlog;

        public TransmitterCalibration(ServerConnection server, TSonic tsonic, byte level_nr, float delta = 0.5f, float? Level5RMSRef = null, int timeout = 15000)
        {
            this.server = server;
            this.FTSonic = tsonic;
            this.FDelta = delta;
            this.level = level_nr;
            byte f_floor = 0;
            byte f_ceil = 0;
            byte currentPotentiometer = 0;
            byte amp_transmitter = 0;
            // The local currentPotentiometer shadows the field and is copied into it below.
            tsonic.GetPWMInfo(level_nr, ref pwm_rms_ref, ref f_floor, ref f_ceil, ref currentPotentiometer, ref amp_transmitter);
            if (Level5RMSRef != null)
            {
                // A given Level5RMSRef replaces the reference from GetPWMInfo; the cast requires
                // the TSonic to be a TSonic9.
                pwm_rms_ref = ((TSonic9)FTSonic).GetRefValues(level_nr, (float)Level5RMSRef);
            }
            server.Setsdt270Amplitude(amp_transmitter);
            // With a reference of 2.0 and delta 0.5 the accepted window is 1.5 to 2.5, both ends
            // inclusive.
            rmsMin = pwm_rms_ref - delta;
            rmsMax = pwm_rms_ref + delta;
            floor = f_floor;
            ceil = f_ceil;
            this.currentPotentiometer = currentPotentiometer;

            FrmsBefore = 0f;
            FTimeout = timeout;
        }

        public async Task<bool> StartCalibration()
        {
            if (level == 1)   // increase first to level 3 because 270 signal may be too low at level1
            {
                setTransmitterPotentiometer?.Invoke(level, FTSonic.GetDefaultPWMLevel(3));
            }
            // Blocks the calling thread for one second before the loop starts, since this runs
            // before the first await.
            Thread.Sleep(1000);
            tsc = new TaskCompletionSource<bool>();

            FTestLevelThread = new Thread(CalibrateLevel);
            FTestLevelThread.Start();
            // Period -1 makes the timer fire once, after FTimeout milliseconds, faulting the task
            // with a TimeoutException unless it already completed.
            new System.Threading.Timer(s => ((TaskCompletionSource<bool>)s).TrySetException(new TimeoutException()), tsc, FTimeout, -1);
            // WhenAny on one task waits for it to finish without rethrowing its exception, so the
            // state check below decides the result.
            await Task.WhenAny(tsc.Task);

            return !tsc.Task.IsCanceled && !tsc.Task.IsFaulted;
        }

        private void CalibrateLevel()
        {
            float currentMeasRms = 0;
            try
            {
                while (true)
                {

                    setTransmitterPotentiometer?.Invoke(level, currentPotentiometer);
                    Thread.Sleep(200);
                    // Two readings 200 ms apart are taken; only the second one is compared with
                    // the window.
                    currentMeasRms = server.Getsdt270Rms();
                    this.currentMeasRms = currentMeasRms;
                    setRMS?.Invoke(currentMeasRms);
                    Thread.Sleep(200);
                    currentMeasRms = server.Getsdt270Rms();
                    this.currentMeasRms = currentMeasRms;
                    setRMS?.Invoke(currentMeasRms);
                    // FrmsBefore captures the first positive reading and is never reset here.
                    if (FrmsBefore == 0 && currentMeasRms > 0)
                    {
                        FrmsBefore = currentMeasRms;
                    }
                    if (currentMeasRms < rmsMin)
                    {
                        currentPotentiometer++;
                    }
                    else if (currentMeasRms > rmsMax)
                    {
                        currentPotentiometer--;
                    }
                    else
                    {
                        FrmsAfter = currentMeasRms;
                        tsc.TrySetResult(true);
                        // Aborting raises ThreadAbortException on this thread; the handler's
                        // TrySetCanceled then has no effect because the result is already set.
                        FTestLevelThread.Abort();   // must abort here, otherwise thred will lock tread after point comes here!
                    }
                    // The bounds are exclusive: with floor 10, a value decremented from 11 to 10
                    // ends the loop with a cancelled result.
                    if (currentPotentiometer < ceil && currentPotentiometer > floor)
                    {
                        continue;
                    }
                    // potentiometer reached its limits
                    Thread.Sleep(1000);
                    FrmsAfter = currentMeasRms;
                    tsc.TrySetCanceled();
                    FTestLevelThread.Abort();
                }
            }
            catch (ThreadAbortException)
            {   // reset when aborted
                // Also reached through StopCalibrationThread, which turns a pending calibration
                // into a false return.
                Thread.Sleep(1000);
                FrmsAfter = currentMeasRms;
                tsc.TrySetCanceled();
            }
        }

        public void StopCalibrationThread()
        {
            if (FTestLevelThread != null)
            {
                if (FTestLevelThread.IsAlive)
                {
                    FTestLevelThread.Abort();
                }
            }
        }

        public async Task<bool> StartVerification()
        {
            rmsMin = pwm_rms_ref - FDelta;
            rmsMax = pwm_rms_ref + FDelta;
            // Verification starts from the stored level value instead of the constructor's
            // potentiometer value.
            currentPotentiometer = FTSonic.GetLevelPWMValue(level);
            if (level == 1)   // increase first to level 3 because 270 signal may be too low at level1
            {
                setTransmitterPotentiometer?.Invoke(level, FTSonic.GetLevelPWMValue(3));
            }
            Thread.Sleep(1000);
            tsc = new TaskCompletionSource<bool>();
            FTestLevelThread = new Thread(VerificationLevel);
            FTestLevelThread.Start();
            // The timeout ends this call's measurement only (the tab verifies nine piezos with one object).
            new System.Threading.Timer(state => ((TaskCompletionSource<bool>)state).TrySetException(new TimeoutException()), tsc, FTimeout, -1);
            await Task.WhenAny(tsc.Task);
            var success = !tsc.Task.IsCanceled && !tsc.Task.IsFaulted;
            // The thread can still be running here after a timeout, so it is stopped before
            // returning.
            if (FTestLevelThread.IsAlive)
            {
                FTestLevelThread.Abort();
            }
            return success;
        }

        private void VerificationLevel()
        {
            try
            {
                while (true)
                {
                    setTransmitterPotentiometer?.Invoke(level, currentPotentiometer);
                    Thread.Sleep(200);
                    currentMeasRms = server.Getsdt270Rms();
                    setRMS?.Invoke(currentMeasRms);
                    Thread.Sleep(200);
                    currentMeasRms = server.Getsdt270Rms();
                    setRMS?.Invoke(currentMeasRms);
                    // FrmsBefore keeps any value set by an earlier calibration on this object;
                    // only a zero is replaced.
                    if (FrmsBefore == 0 && currentMeasRms > 0)
                    {
                        FrmsBefore = currentMeasRms;
                    }
                    if (currentMeasRms < rmsMin)
                    {
                        currentPotentiometer++;
                    }
                    else if (currentMeasRms > rmsMax)
                    {
                        currentPotentiometer--;
                    }
                    else
                    {
                        // Unlike calibration, a hit here leaves FrmsAfter unchanged.
                        tsc.TrySetResult(true);
                        FTestLevelThread.Abort();
                    }
                    if (currentPotentiometer < ceil && currentPotentiometer > floor)
                    {
                        continue;
                    }
                    // potentiometer reached its limits
                    Thread.Sleep(1000);
                    tsc.TrySetCanceled();
                    FTestLevelThread.Abort();
                }
            }
            catch (ThreadAbortException)
            {   // reset when aborted
                Thread.Sleep(1000);
                tsc.TrySetCanceled();
            }
        }

    }
}
