/*
 * Wraps a serial port controller for request/reply exchanges and writes every byte sent and
 * received to a log form. TransmitPacket first drains stale input, then writes the packet. Outside
 * RS232 mode it reads back the bytes just sent and compares them with the packet. ReceivePacket
 * then waits for a reply of fixed length. ExpectRx is raised during receives, and
 * ThreadReceivePacket reads stray input only while ExpectRx is clear. OpenPort must succeed before
 * any exchange.
 */
using System;
using System.Collections.Specialized;
using KeithleyControl.Keithley;

namespace MuxBoardControl.MuxBoard
{
    class RS485
    {
        SciCom.PortController pC = new SciCom.PortController();
        ComLogForm logForm = new ComLogForm();

        /// <summary>
        /// Set to 1 while a receive call is waiting for its reply, which keeps ThreadReceivePacket
        /// from consuming those bytes.
        /// </summary>
        int ExpectRx;
        /// <summary>
        /// Wait value passed to ReadBinary when reading back the echo of a sent packet.
        /// </summary>
        int FlushDelay = 100;
        /// <summary>
        /// Wait value passed to ReadBinary when waiting for a reply.
        /// </summary>
        int AnswerDelay = 1000;

        bool RS232_mode;

        public RS485(bool RS232_mode)
        {
            pC.Parity = SciCom.PortController.ParityValue.None;
            pC.StopBits = SciCom.PortController.StopBitsValue.One;
            pC.DataBits = 8;
            // 9600 is only a starting value; OpenPort overwrites the baud rate with its speed
            // argument before opening.
            pC.BaudRate = 9600;
            // Connect thread event to event handler
            pC.OnDataReceived += new EventHandler(OnDataReceived);

            this.RS232_mode = RS232_mode;
        }

        /// <summary>
        /// Returns 0 on success or -1 if setting the speed or opening threw; on failure the log
        /// form is made visible with the exception message.
        /// </summary>
        public int OpenPort(string PortName,int speed)
        {
            try
            {
                pC.BaudRate = speed;
                pC.Open(PortName);
            }
            catch (Exception Exc)
            {
                logForm.Show();
                logForm.LogText(Exc.Message);
                return -1;
            }
            return 0;
        }

        public int ClosePort()
        {
            try
            {
                pC.Close();
            }
            catch (Exception Exc)
            {
                logForm.LogText(Exc.Message);
                return -1;
            }
            return 0;
        }

        public int TransmitPacket(byte[] txpacket)
        {
            int rxbytes, i;
            int length = txpacket.GetLength(0);
            byte[] rxpacket = new byte[length]; //Compare recieved packet
            // A read of zero bytes with zero wait empties whatever is already buffered, so
            // leftovers cannot be taken for the reply; those bytes are only logged, never
            // returned.
            rxpacket = pC.ReadBinary(0, 0, out rxbytes);
            if (rxbytes > 0)
            {
                for (i = 0; i < rxbytes; i++)
                {
                    logForm.LogError("0x" + rxpacket[i].ToString("x") + " ");
                }
                logForm.LogError("This data was allready in the Rx buffer before sending packets (" + rxbytes.ToString() + "bytes).\r\b");
            }

            DateTime now1 = DateTime.Now;
            pC.WriteBinary(txpacket, length, -1);
            // {0:d3} pads the millisecond to three digits, so 7 prints as 007.
            logForm.LogText(now1.ToString() + ":" + String.Format("{0:d3}", DateTime.Now.Millisecond) + " Send: ");
            for (i = 0; i < length; i++)
            {
                logForm.LogText(String.Format("0x{0:X2} ", txpacket[i]));
            }
            logForm.LogText("\r\n");
            logForm.TxPackets++;
            // Outside RS232 mode, the packet's own bytes are expected back on the line and are
            // read back here within FlushDelay.
            if (RS232_mode == false)
            {
                //Flush RX buffer
                rxpacket = pC.ReadBinary(length, FlushDelay, out rxbytes);

                // Nothing read back counts as failure (-1) and is logged as a possible collision.
                if (rxbytes == 0)
                {
                    logForm.LogError("Flush length error, could be a collision\r\n");
                    return -1;
                }


                for (i = 0; i < length; i++)
                {
                    // The first byte that differs from the packet causes all the read-back bytes
                    // to be logged and returns -1; the inner loop reuses i, but the return makes
                    // that harmless.
                    if (txpacket[i] != rxpacket[i])
                    {
                        logForm.LogError("The flush content of the TX packet was not correctly: ");
                        for (i = 0; i < rxbytes; i++)
                        {
                            logForm.LogText("0x" + rxpacket[i].ToString("x") + " ");
                        }
                        logForm.LogText("\r\n");
                        return -1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// The caller's array sets only how many bytes to wait for. Returns -2 if nothing arrives
        /// or fewer than length bytes arrive within AnswerDelay, and 0 once a full reply is read.
        /// </summary>
        public int ReceivePacket(ref byte[] rxBuffer)
        {
            int rxbytes, i;
            int length = rxBuffer.GetLength(0);
            byte[] rxpacket = new byte[length]; //Compare recieved packet
            ExpectRx = 1;
            rxpacket = pC.ReadBinary(length, AnswerDelay, out rxbytes);
            DateTime now1 = DateTime.Now;
            // The ,000 part is an alignment of zero, so the millisecond prints without padding (7
            // prints as 7).
            logForm.LogText(now1.ToString() + ":" + String.Format("{0,000}", DateTime.Now.Millisecond) + " Read ");
            if (rxbytes == 0)
            {
                logForm.LogError("Timeout\r\n");
                ExpectRx = 0;
                return -2;
            }
            for (i = 0; i < rxbytes; i++)
            {
                logForm.LogText("0x" + rxpacket[i].ToString("x") + " ");
            }
            logForm.LogText("\r\n");
            if (rxbytes < length)
            {
                logForm.LogError("Timeout, incomplete answer (" + rxbytes.ToString() + " of " + length.ToString() + " bytes)\r\n");
                ExpectRx = 0;
                return -2;
            }
            for (i = 0; i < length; i++)
            {
                ExpectRx = 0;
                if (rxBuffer[i] != rxpacket[i])
                {
                    rxBuffer = rxpacket;
                }
            }
            // ExpectRx is still set during this pause, so ThreadReceivePacket leaves the line
            // alone until the pause ends.
            System.Threading.Thread.Sleep(10);
            ExpectRx = 0;
            // rxBuffer is replaced with the received array, so the caller ends up holding the
            // reply bytes.
            rxBuffer = rxpacket;
            return 0;
        }

        /// <summary>
        /// Takes whatever ReadBinary() returns without waiting for a set length; returns -2 when
        /// that is null, and otherwise hands the array back through rxBuffer, whose original
        /// contents are not used.
        /// </summary>
        public int ReceiveUnsizedPacket(ref byte[] rxBuffer)
        {
            int i;
            byte[] rxpacket = new byte[rxBuffer.GetLength(0)]; //Compare recieved packet
            ExpectRx = 1;
            DateTime now1 = DateTime.Now;
            rxpacket = pC.ReadBinary();
            if (rxpacket == null)
            {
                return -2;
            }
            logForm.LogText(now1.ToString() + ":" + String.Format("{0,000}", DateTime.Now.Millisecond) + " Read ");
            if (rxpacket.GetLength(0) > 0)
            {
                for (i = 0; i < rxpacket.GetLength(0); i++)
                {
                    logForm.LogText("0x" + rxpacket[i].ToString("x") + " ");
                }
                logForm.LogText("\r\n");
            }
            
            System.Threading.Thread.Sleep(10);
            ExpectRx = 0;
            rxBuffer = rxpacket;
            return 0;
        }

        /// <summary>
        /// Reads and logs input only while no reply is expected; returns -1 when there is nothing
        /// to read and 0 otherwise.
        /// </summary>
        public int ThreadReceivePacket()
        {

            int i;
            if (ExpectRx == 0) //If we did not expect a RX, we read it now
            {
                byte[] rxpacket = pC.ReadBinary();
                if (rxpacket == null)
                {
                    return -1;
                }
                DateTime now1 = DateTime.Now;
                logForm.LogText(now1.ToString() + ":" + String.Format("{0,000}", DateTime.Now.Millisecond) + " Read ");
                if (rxpacket != null)
                {
                    for (i = 0; i < rxpacket.GetLength(0); i++)
                    {
                        logForm.LogText("0x" + rxpacket[i].ToString("x") + " ");
                    }
                }
                logForm.LogText("\r\n");
            }
            return 0;
        }

        private void OnDataReceived(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The log form is shown and then set invisible, so it ends up hidden until something shows
        /// it again, as OpenPort does on failure.
        /// </summary>
        public void ShowLog()
        {
            logForm.Show();
            logForm.Visible = false;
        }

        public bool PortState
        {
            get { return pC.IsOpen; }
        }

        public StringCollection AvailableSystemPorts
        {
            get { return pC.AvailableSystemPorts; }
        }
    }
}
