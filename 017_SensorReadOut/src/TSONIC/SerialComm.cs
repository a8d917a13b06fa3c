/*
 * Wraps a System.IO.Ports.SerialPort set to 115200 baud, 8 data bits and no parity, and uses it to
 * send command bytes and collect the replies. When the proxy flag is on, the DataReceived handler
 * pulses a shared monitor object. Write then sends a message, waits on that monitor up to a
 * timeout, and drains the buffered bytes into the FOnNewMessage delegate. A separate polling Read
 * loop can also drain the port every 100 ms unless BlockThread has paused it. SetPortCom must run
 * before Open, because Open uses whatever port name is already set.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace SensorReadOut.TSONIC
{
    public class SerialComm
    {
        protected SerialPort FSerialPort;
        protected Thread FReadThread;
        protected bool Fcontinue = true;

        /// <summary>
        /// Receives every chunk of bytes drained by either Read overload, one call per chunk.
        /// </summary>
        public OnNewMessage FOnNewMessage;

        /// <summary>
        /// Checked by the polling Read loop on each pass; while true the loop leaves incoming bytes
        /// in the buffer.
        /// </summary>
        bool FThreadBlocked;
        /// <summary>
        /// Monitor object shared by Proxy, which pulses it, and WaitForData, which waits on it.
        /// </summary>
        object SerialIncoming;


        public string PortName => FSerialPort.PortName;
        /// <summary>
        /// When true, Write waits for a DataReceived pulse after sending and then drains the reply.
        /// </summary>
        private bool FUseProxy = false;
        public SerialComm()
        {
            FSerialPort = new System.IO.Ports.SerialPort();
            FSerialPort.BaudRate = 115200;
            FSerialPort.Parity = System.IO.Ports.Parity.None;
            FSerialPort.DataBits = 8;
            FSerialPort.RtsEnable = false;
            FSerialPort.DtrEnable = false;
            // Both timeouts are 500 ms, so a blocked SerialPort read or write throws
            // TimeoutException after half a second.
            FSerialPort.ReadTimeout = 500;
            FSerialPort.WriteTimeout = 500;
            FThreadBlocked = false;
            SerialIncoming = new object();
            FUseProxy = false;
        }

        /// <summary>
        /// SerialPort refuses a PortName change while open, so an open port has both buffers
        /// discarded and is closed first; the caller must Open again afterwards.
        /// </summary>
        public void SetPortCom(string PortName)
        {
            if (FSerialPort.IsOpen)
            {
                FSerialPort.DiscardInBuffer();
                FSerialPort.DiscardOutBuffer();
                FSerialPort.Close();
            }
            FSerialPort.PortName = PortName;
        }
        /// <exception cref="System.UnauthorizedAccessException" />
        public void Open()
        {
            // The proxy flag is set before the port opens, so Write waits for replies from the
            // first command on. The -= before += keeps exactly one handler subscribed when Open is
            // called more than once. An IOException is swallowed, so callers must check ISOpen to
            // learn whether opening worked.
            try
            {
                FUseProxy = true;
                Thread.Sleep(500);
                FSerialPort.Open();
                FSerialPort.DataReceived -= Proxy;
                FSerialPort.DataReceived += Proxy;
            }
            catch (System.UnauthorizedAccessException)
            {
                // Rethrown with the port name in the message so the caller can tell which port is
                // held by another process.
                throw new System.UnauthorizedAccessException("Serial Port " + FSerialPort.PortName + " is busy !");
            }
            catch (System.IO.IOException)
            { }

        }
        public bool ISOpen()
        {
            return FSerialPort.IsOpen;
        }
        public void Close()
        {
            // The handler is detached before closing, so a later Open starts with exactly one
            // subscription.
            FSerialPort.DataReceived -= Proxy;
            FSerialPort.Close();
        }
        /// <summary>
        /// This function is used to block the serial com thread
        /// during reading and writing to avoid blocking thread
        /// </summary>
        public void BlockThread(bool value)
        {

            FThreadBlocked = value;

        }

        /// <summary>
        /// Enabling adds the handler only when the flag was off, which avoids a double
        /// subscription. Disabling always removes it; removing a handler that is not attached has
        /// no effect.
        /// </summary>
        public void UseProxy(bool value)
        {
            if (value)
            {
                if (!FUseProxy)
                {
                    FUseProxy = true;
                    FSerialPort.DataReceived += Proxy;
                }
            }
            else
            {
                FUseProxy = false;
                FSerialPort.DataReceived -= Proxy;
            }
        }

        /// <summary>
        /// Called each time a data is avalaible on serial port
        /// </summary>

        private void Proxy(object unused1, SerialDataReceivedEventArgs unused2)
        {
            lock (SerialIncoming)
            {

                // Monitor.Pulse wakes only a thread that is already inside WaitForData; a pulse
                // with no waiter is not stored.
                Monitor.Pulse(SerialIncoming);

            }
        }

  
        /// <summary>
        /// Returns true if Proxy pulsed within Timeout milliseconds and false if the wait timed
        /// out. Monitor.Wait releases the lock while waiting, which lets Proxy enter and pulse.
        /// </summary>
        private bool WaitForData(int Timeout)
        {
            lock (SerialIncoming)
            {
                if (!Monitor.Wait(SerialIncoming, Timeout))
                {
                    return false;
                }
                return true;
            }
        }


        public void Write(byte[] message)
        {

            // Defaults to waiting up to 300 ms for the first reply bytes.
            Write(message, 300);

        }
        public void Write(byte[] message, int ms_wait)
        {
            try
            {
                if (FSerialPort != null && FSerialPort.IsOpen)
                {
                    // Both buffers are emptied before sending, so bytes left from an earlier
                    // exchange are dropped and are not taken for the reply to this message.
                    FSerialPort.DiscardOutBuffer();
                    FSerialPort.DiscardInBuffer();
                    FSerialPort.Write(message, 0, message.Length);

                    if (FUseProxy)
                    {
                        // The wait result is ignored; after a timeout, Read still drains whatever
                        // has arrived, possibly nothing. With ms_wait 0 the wait returns at once.
                        WaitForData(ms_wait);
                        byte[] TempoReceive = null;
                        Read(TempoReceive);
                    }


                }
            }
            catch (System.IO.IOException)
            { }
        }

        /// <summary>
        /// Reads every byte buffered at that moment as one chunk and hands it to FOnNewMessage; the
        /// data reaches callers only through that delegate. Returns the number of bytes that
        /// arrived during the read, not the number read, and returns 0 when the port is closed or
        /// empty.
        /// </summary>
        public int Read(byte[] message)
        {
            if (FSerialPort.IsOpen && FSerialPort.BytesToRead > 0)
            {
                message = new byte[FSerialPort.BytesToRead];

                FSerialPort.Read(message, 0, message.Length);
                if (FOnNewMessage != null)
                    FOnNewMessage(message);


                return FSerialPort.BytesToRead;
            }
            else
                return 0;
        }

        /// <summary>
        /// Polling loop that drains the port into FOnNewMessage every 100 ms while it is not
        /// blocked. It ends only when a ThreadAbortException reaches it.
        /// </summary>
        protected void Read()
        {
            try
            {
                while (true)
                {
                    if ((FThreadBlocked == false) && (FSerialPort.IsOpen) && (FSerialPort.BytesToRead > 0))
                    {
                        byte[] message;
                        message = new byte[FSerialPort.BytesToRead];

                        FSerialPort.Read(message, 0, message.Length);
                        if (FOnNewMessage != null)
                            FOnNewMessage(message);
                    }
                    Thread.Sleep(100);
                }
            }
            catch (ThreadAbortException)
            { }
        }
    }
}
