/*
 * Runs a microphone calibration sweep by driving a signal source through
 * SinuTestCommunicationClass and reading levels back from a device over TCP. Each command goes out
 * as a small JSON object on a new connection, and its JSON reply is parsed for one field.
 * CheckThread picks the channel and mixer, then starts a worker thread (_CheckThread) and a
 * countdown thread (WaitTimeout). It pumps UI messages until one of two completion sources
 * finishes. The worker raises signal from 40 to 100 in steps of 10 and asks OnCalibrationCheck to
 * accept each RMS reading. StopAction and Error are flags shared between the caller and the
 * worker.
 */
using SinuTestCommunication;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using static SinuTestCommunication.SinuTestCommunicationClass;

namespace MimeLia
{

    public class CalibrationHelper
    {

        /// <summary>
        /// nbRetry receives the attempt number, 1 for the first reading and up to 3 after two
        /// retries, not the retries left.
        /// </summary>
        public delegate bool CalibrationHelperCheck(Channel channel, int signal_idx,int signal, int gain, float rms, float compensation, int nbRetry);
        public delegate void CalibrationHelperGetTemperature(float temperature);
        public delegate void CalibrationHelperBeforeAction(Channel channel, int signal_idx);
        public delegate void CalibrationHelperAction();

        /// <summary>
        /// A missing handler makes Convert.ToBoolean(null) return false, so every step then fails
        /// and sets Error.
        /// </summary>
        public CalibrationHelperCheck OnCalibrationCheck;
        public CalibrationHelperBeforeAction OnCalibrationBeforeAction;
        public CalibrationHelperAction OnCalibrationAction;

     
        
        /// <summary>
        /// The worker reads this after each completed or failed step; setting it true ends the
        /// sweep with both completion sources false.
        /// </summary>
        public bool StopAction;
        /// <summary>
        /// Set true when a step is rejected; only the constructor sets it false.
        /// </summary>
        public bool Error;

        /// <summary>
        /// Rejected readings are retried only in CalibrationMode or CalculationMode; other modes
        /// fail on the first rejection.
        /// </summary>
        public CalibrationStepMode calibrationStep;

        
        private SinuTestCommunicationClass m_sinutest;

        /// <summary>
        /// Only one connection at a time; RunCommand opens it and CloseClient discards it for every
        /// command.
        /// </summary>
        private Socket FSocketClient = null;

        /// <summary>
        /// Seconds passed to WaitTimeout, so a sweep is abandoned after about 60 s.
        /// </summary>
        private const int time_out = 60;



        public CalibrationHelper(SinuTestCommunicationClass sinutest)
        {
            m_sinutest = sinutest;
            StopAction = false;
            Error = false;
        }

        /// <summary>
        /// Polls tsc once a second and returns quietly once the worker has completed it. After
        /// `second` sleeps it completes tscTimer with true, which the worker and CheckThread treat
        /// as a timeout.
        /// </summary>
        private void WaitTimeout(uint second, TaskCompletionSource<bool> tsc, TaskCompletionSource<bool> tscTimer)
        {
            uint i = second;
            while (Thread.CurrentThread.IsAlive)
            {
                
                if (tsc.Task.IsCompleted)
                {
                    Console.WriteLine("WaitTimeout: break on tsc task "+i);
                    return;
                }
                Thread.Sleep(1000);
                i--;
                if (i == 0)
                {
                    tscTimer?.TrySetResult(true);
                    Console.WriteLine("WaitTimeout: break on tscTimer task "+i);
                    return;
                }
            }
        }

        public  void CheckThread(Channel channel)
        {
            // Right_microphone uses channel 2 with mixer 38800; every other channel uses channel 3
            // with mixer 0. The 500 ms pause follows that setup.
            if (channel == Channel.Right_microphone)
            {
                setChannel(2);
                setMixer(38800);
            }
            else
            {
                setChannel(3);
                setMixer(0);
            }
            Thread.Sleep(500);
        
            TaskCompletionSource<bool> tsc = new TaskCompletionSource<bool>();
            TaskCompletionSource<bool> tscTimer = new TaskCompletionSource<bool>();
            Thread t = new Thread(() =>
            {
                WaitTimeout(time_out,tsc,tscTimer);
            });
            Thread r = new Thread(() =>
            {
               _CheckThread(channel, tsc, tscTimer);
            });
            r.Start();

            t.Start();
            // Busy loop on the calling thread; DoEvents keeps the UI responsive. It returns on
            // success, rejection, stop or timeout without a result, so the caller reads Error.
            while (!tsc.Task.IsCompleted && !tscTimer.Task.IsCompleted)
            {
                System.Windows.Forms.Application.DoEvents();
            }

            
            
        }

        private void _CheckThread(Channel channel, TaskCompletionSource<bool> tsc, TaskCompletionSource<bool> tscTimer)
        {


            
   
            // Steps are signal 40, 50, … 100 (seven steps, i = 0..6); i is the index passed to the
            // callbacks.
            int signal = 40;
            int i = 0;
            while (Thread.CurrentThread.IsAlive)
            {
                try
                {

                   
                    OnCalibrationBeforeAction?.Invoke(channel, i);


                    m_sinutest.SetupSDT270Signal(channel, signal, SDT.SharedClasses.Enums.DeviceFamilyType.SDT340);

                    // Gain moves opposite to the signal so the two always sum to 100: signal 40
                    // gives gain 60, signal 100 gives gain 0.
                    int gain = 100 - signal;

                    

                    setAmplification(gain, 0);
                    // One-second wait so the new level settles before the RMS reading.
                    Thread.Sleep(1000);
                    float previous_rms = getRms();

                    // Gap between requested and measured level, e.g. signal 50 and RMS 48.5 give
                    // 1.5. A failed read returns 0, making it equal to signal.
                    float compensation = signal - previous_rms;

                    int nbRetry = 2;

                    bool res = Convert.ToBoolean(OnCalibrationCheck?.Invoke(channel, i, signal, gain, previous_rms, compensation, 3 - nbRetry));
                    if ((calibrationStep == CalibrationStepMode.CalibrationMode) ||(calibrationStep == CalibrationStepMode.CalculationMode))
                    {
                        // Retries only re-read RMS after 1.5 s; signal and gain are not sent
                        // again.
                        while (!res && nbRetry > 0)
                        {
                            Thread.Sleep(1500);
                            previous_rms = getRms();
                            compensation = signal - previous_rms;
                            nbRetry--;
                            res = Convert.ToBoolean(OnCalibrationCheck?.Invoke(channel, i, signal, gain, previous_rms, compensation, 3 - nbRetry));

                        }
                       
                    }

                    // A rejected step completes both sources with false, which ends CheckThread's
                    // wait.
                    if (!res)
                    {
                        Error = true;
                        tsc?.TrySetResult(false);
                        tscTimer?.TrySetResult(false);
                        break;
                    }


                    signal = signal + 10;
                    i++;

                    // After the 100 step signal becomes 110, so tsc completes true and the sweep
                    // succeeds.
                    if (signal > 100)
                    {
                        tsc?.TrySetResult(true);
                        tscTimer?.TrySetResult(false);
                        break;

                    }

                    // Timeout: WaitTimeout already completed tscTimer, so the worker just exits
                    // and tsc stays incomplete.
                    if (tscTimer.Task.IsCompleted)
                    {
                        break;
                    }
                    if (StopAction)
                    {
                        tsc?.SetResult(false);
                        tscTimer?.SetResult(false);
                        break;
                    }
                    Thread.Sleep(500);
                }
                catch (Exception e)
                {
                    // An exception leaves signal and i unchanged, so the same step is retried
                    // after 500 ms until timeout or StopAction.
                    Console.WriteLine(e.Message);
                    if (tscTimer.Task.IsCompleted)
                    {
                        break;
                    }
                    if (StopAction)
                    {
                        tsc?.TrySetResult(false);
                        tscTimer?.TrySetResult(false);
                        break;
                    }
                    Thread.Sleep(500);
                }

            }

        }

        private bool isConnected()
        {
            if (FSocketClient != null && FSocketClient.Connected)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Connects to port 3492 at the address from settings and waits up to `timeout` ms. On
        /// success it sets non-blocking mode, a 16 KB receive buffer and 3 s timeouts; on expiry it
        /// closes the socket. Exceptions are swallowed, and the result comes only from isConnected.
        /// </summary>
        private bool OpenClient(int timeout)
        {
            if (FSocketClient == null)
            {
                FSocketClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            }
            if (!FSocketClient.Connected)
            {
                try
                {
                    FSocketClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    IPEndPoint localEndPoint = new IPEndPoint(IPAddress.Parse(Properties.MimeLia.Default.SDT340_IPAddress), 3492);
                    IAsyncResult result = FSocketClient.BeginConnect(localEndPoint, null, null);
                    if (result.AsyncWaitHandle.WaitOne(TimeSpan.FromMilliseconds(timeout), true))
                    {
                        FSocketClient.Blocking = false;
                        FSocketClient.ReceiveBufferSize = 16384;
                        FSocketClient.ReceiveTimeout = 3000;
                        FSocketClient.SendTimeout = 3000;
                        FSocketClient.EndConnect(result);
                    }
                    else
                    {
                        FSocketClient.Close();
                    }
                }
                catch (SocketException)
                {
                }
                catch (Exception)
                {
                }
            }
            return isConnected();
        }




        /// <summary>
        /// Nulls the field so the next OpenClient starts from a new socket.
        /// </summary>
        private void CloseClient()
        {
            if (FSocketClient != null)
            {
                FSocketClient.Close();
                FSocketClient = null;
            }
        }

        private void Send(byte[] data)
        {
            int total = data.Length;
            int total_sent = 0;
            while ((total_sent = FSocketClient.Send(data, total_sent, total, SocketFlags.None)) > 0)
            {
                total -= total_sent;
            }
        }

        /// <summary>
        /// Reads one byte at a time only while bytes are already buffered, so it returns whatever
        /// has arrived so far, possibly part of a reply.
        /// </summary>
        private byte[] Receive()
        {
            List<byte> response = new List<byte>();
            int read = 0;
            int bytes;
            byte[] oneBuf = new byte[1];

            while (FSocketClient.Available > 0)
            {
                bytes = FSocketClient.Receive(oneBuf, 1, SocketFlags.None);

                if (bytes <= 0)
                    break;

                read += bytes;
                for (int i = 0; i < bytes; i++)
                {
                    response.Add(oneBuf[i]);
                }
            }

            return response.ToArray();
        }

        /// <summary>
        /// Polls every 100 ms for up to about 10 s until the first byte arrives; true only if data
        /// is waiting.
        /// </summary>
        private bool WaitResponse()
        {
            Stopwatch sw = new Stopwatch();
            try
            {
                sw.Start();
                while (FSocketClient.Available == 0)
                {
                    Thread.Sleep(100);
                    if (sw.ElapsedMilliseconds > 10000)
                        break;
                }
            }
            finally
            {
                sw.Stop();
            }

            return FSocketClient.Available > 0;
        }

        /// <summary>
        /// Returns an empty string when the connection fails, no reply arrives within
        /// WaitResponse's limit, or a SocketException occurs. Callers then fail to parse it and
        /// fall back to their defaults.
        /// </summary>
        public string RunCommand(string cmd)
        {
            string response = string.Empty;
            try
            {

                if (OpenClient(2000))
                {
                    Send(Encoding.ASCII.GetBytes(cmd));
                    if (WaitResponse())
                    {
                        byte[] buff = Receive();


                        response = Encoding.Default.GetString(buff);
                    }
                    CloseClient();
                }
            }
            catch (SocketException sc)
            {
                CloseClient();
                Console.WriteLine(sc.Message);
            }
            return response;
        }


        /// <summary>
        /// Sends {"gettemperature": ""} and reads "temperature"; any parse failure, including an
        /// empty reply, yields 0.
        /// </summary>
        public float getTemperature()
        {
            float temperature=0;
            Newtonsoft.Json.Linq.JObject cmd = new Newtonsoft.Json.Linq.JObject();
            cmd["gettemperature"] = string.Empty;

            String msg = RunCommand(cmd.ToString());

            try
            {
                temperature = Convert.ToSingle(Newtonsoft.Json.Linq.JObject.Parse(msg)["temperature"]);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return temperature;
        }

        /// <summary>
        /// Reads the "rms" field and echoes it to the console; returns 0 when the reply is missing
        /// or unparsable.
        /// </summary>
        public float getRms()
        {
            float rms = 0;
            Newtonsoft.Json.Linq.JObject cmd = new Newtonsoft.Json.Linq.JObject();
            cmd["getrms"] = string.Empty;

       
            String msg = RunCommand(cmd.ToString());

            try
            {
                rms = Convert.ToSingle(Newtonsoft.Json.Linq.JObject.Parse(msg)["rms"]);
                Console.Write(rms + " ");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return rms;
        }

        /// <summary>
        /// Asks the device to average `count` readings itself and returns its "rms" field, or 0 on
        /// failure.
        /// </summary>
        public float getRmsAverage(int count)
        {
            float rms = 0;
            Newtonsoft.Json.Linq.JObject cmd = new Newtonsoft.Json.Linq.JObject();
            cmd["getrmsaverage"] = count;


            String msg = RunCommand(cmd.ToString());

            try
            {
                rms = Convert.ToSingle(Newtonsoft.Json.Linq.JObject.Parse(msg)["rms"]);
               
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return rms;
        }

        /// <summary>
        /// Pre-amp and amplification go in one command. True only if the reported "amplification"
        /// equals amp; a reply over 255 fails Convert.ToByte and returns false.
        /// </summary>
        public bool setAmplification(int amp,int pre_amp)
        {
            Newtonsoft.Json.Linq.JObject cmd = new Newtonsoft.Json.Linq.JObject();
            cmd["setpreamp"] = pre_amp;
            cmd["setamplification"] = amp;

            String msg = RunCommand(cmd.ToString());

            try
            {
                Byte curren_amp= Convert.ToByte(Newtonsoft.Json.Linq.JObject.Parse(msg)["amplification"]);
                if (curren_amp == amp) return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        /// True only if the reply's "mixer" field equals the requested value.
        /// </summary>
        public bool setMixer(int frequency)
        {
            Newtonsoft.Json.Linq.JObject cmd = new Newtonsoft.Json.Linq.JObject();
            cmd["setmixer"] = frequency;

            String msg = RunCommand(cmd.ToString());

            try
            {
                int current_channel = Convert.ToInt32(Newtonsoft.Json.Linq.JObject.Parse(msg)["mixer"]);
                if (current_channel == frequency) return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
        }

        /// <summary>
        /// True only if the reply's "channel" field equals the request; values over 255 fail
        /// Convert.ToByte and return false.
        /// </summary>
        public bool setChannel(int channel)
        {
            Newtonsoft.Json.Linq.JObject cmd = new Newtonsoft.Json.Linq.JObject();
            cmd["setchannel"] = channel;

            String msg = RunCommand(cmd.ToString());

            try
            {
                byte current_channel = Convert.ToByte(Newtonsoft.Json.Linq.JObject.Parse(msg)["channel"]);
                if (current_channel == channel) return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
            return false;
        }


    }
}
