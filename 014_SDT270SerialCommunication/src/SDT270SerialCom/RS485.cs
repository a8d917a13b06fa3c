/*
 * Drives a serial port through a SciCom PortController for two kinds of work: byte-packet
 * exchanges and XModem file transfers. Packet exchanges run synchronously. TransmitPacket reads
 * and logs leftover input, writes the packet and, unless the object was built in RS232 mode, reads
 * the echoed bytes back and compares them. ReceivePacket or ReceiveUnsizedPacket then hands the
 * reply back through the caller's array. File transfers run asynchronously: ReceiveFile and
 * SendFile record direction and state and start the transfer, and the controller's status and
 * completion events then call the progress and completion delegates.
 */
using System;
using SciCom;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Specialized;

namespace SDT270SerialCommunication.SDT270SerialCom
{
    class RS485
    {
        /// <summary>
        /// Set to 1 when ReceivePacket or ReceiveUnsizedPacket starts reading, and reset to 0
        /// before ReceivePacket returns.
        /// </summary>
        private Int32 ExpectRx = 0;
        private TransferState m_TransferState;
        private string transferMsg;
        /// <summary>
        /// When true, TransmitPacket skips reading back and checking the echo of the bytes it sent.
        /// </summary>
        private Boolean RS232_mode;
        private string m_File; // The path and filename of the file to send or receive

        // Delegates to update progress
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        public DelegateSetupProgressBar m_DelegateSetupProgressBar;
        public DelegateTransferCompleted m_DelegateTransferCompleted;
        public DelegateNeedReturnCommand m_DelegateNeedReturnCommand;
        public enum TransferDirection { Download, Upload };
        public enum TransferState { InProgress, Completed };

        public RS485(Boolean RS232_mode)
        {
            // The port defaults to 8 data bits, no parity, one stop bit and 9600 baud. OpenPort
            // overwrites only the baud rate.
            pC.Parity = PortController.ParityValue.PV_NONE;
            pC.StopBits = PortController.StopBitsValue.SBV_ONE;
            pC.DataBits = 8;
            pC.BaudRate = 9600;
            // Routes the controller's XModem completion and progress events to this object, which
            // is how ReceiveFile and SendFile report back after they return.
            pC.OnFileTransferComplete += new PortController.FileTransferCompleteEventHandler(this.OnFileTransferComplete);
            pC.OnFileTransferStatusUpdate += new PortController.FileTransferStatusEventHandler(this.OnFileTransferStatusUpdate);
            
            this.RS232_mode = RS232_mode;

            // Setup delegate
            m_DelegateSetupProgressBar = new DelegateSetupProgressBar(SetupProgressBar);
            m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(UpdateProgressBar);
            m_DelegateTransferCompleted = new DelegateTransferCompleted(TransferCompleted);
            m_DelegateNeedReturnCommand = new DelegateNeedReturnCommand(NeedReturnCommand);

            // Default file name, used by ReceiveFile when it is given a null name.
            m_File = "sdt170.bin";
        }

        //! Delegates to update progress
        private void SetupProgressBar(int min, int max, int value)
        {
        }
        
        private void UpdateProgressBar(int value)
        {
        }

        private void TransferCompleted(string msg)
        {
        }

        private void NeedReturnCommand()
        {
        }

        #region SDT270 Service Commands

        // Receive file using xmodem-CRC port from RS232
        public void ReceiveFile(string a_filename, int length) 
        {
            pC.TraceOutput = true;
            string f = m_File;
            if (a_filename != null)
            {
                f = a_filename;
            }
            m_DelegateSetupProgressBar(0, length, 0); 
            m_current = 0;
            // Clears the message from any earlier transfer, so p_TransferMsg stays null unless
            // this transfer fails.
            transferMsg = null;
            m_TransferDirection = TransferDirection.Download;
            p_TransferState = TransferState.InProgress;

            pC.ReceiveFileXModemCRC(f, true);
        }

        // Send file via xmodem port to RS232
        public void SendFile(string a_fileName, int length)
        {
            m_DelegateSetupProgressBar(0, length, 0); 
            m_current = 0;
            m_TransferDirection = TransferDirection.Upload;
            p_TransferState = TransferState.InProgress;
            
            pC.SendFileXModem(a_fileName);
        }

        //! Update progress bar
        int m_current;
        /// <summary>
        /// Raised by the controller during a transfer. During a download each event counts as one
        /// 128-byte XModem block, so after three events the bar shows 384. During an upload the
        /// controller's own byte count is used.
        /// </summary>
        private void OnFileTransferStatusUpdate(object sender, PortController.FileTransferStatusEventArgs e)
        {
            if (m_TransferDirection == TransferDirection.Download)
                m_DelegateUpdateProgressBar(m_current += 128); // 128 is block size
            else
                m_DelegateUpdateProgressBar((Int32)e.BytesTransferred);
        }

        TransferDirection m_TransferDirection;
        

        //! When transfer is complete, update progress bar and allow new uploads/downloads
        private void OnFileTransferComplete(object sender, PortController.FileTransferCompleteEventArgs e)
        {
            // A result not listed here leaves transferMsg as it was. RESULT_OK sets it to null,
            // and the other cases set text that p_TransferMsg exposes.
            switch (e.Result)
            {
                case (PortController.FileTransferResult.ERR_CONNECTION_TIMEOUT):
                    transferMsg = "File transfer timed out trying to contact the remote machine";
                    break;
                case (PortController.FileTransferResult.ERR_MAX_ERRORS_EXCEEDED):
                    transferMsg = "An error has occurred and the maximum number of retries has been exceeded.";
                    break;
                case (PortController.FileTransferResult.ERR_NO_FILE):
                    // Takes the first name in the event's file list.
                    transferMsg = e.FileNames[0] + " was not found";
                    break;
                case (PortController.FileTransferResult.ERR_TRANSFER_CANCELLED):
                    transferMsg = "Transfer cancelled";
                    break;
                case (PortController.FileTransferResult.RESULT_OK):
                    transferMsg = null;
                    break;
            }

            // Restore form
            p_TransferState = TransferState.Completed;
            m_DelegateTransferCompleted(transferMsg);
            m_DelegateNeedReturnCommand();
        }
        #endregion

        /// <summary>
        /// FlushDelay is the timeout for reading back the echo in TransmitPacket. AnswerDelay is
        /// the reply timeout in ReceivePacket, which callers can change through p_AnswerTimeout.
        /// </summary>
        int FlushDelay = 100; //delay time in ms for flush data
        int AnswerDelay = 1000; //delay time in ms waiting for correct answer data

        SciCom.PortController pC = new SciCom.PortController();
        ComLogForm logForm = new ComLogForm();
        /// <summary>
        /// Reports whether the underlying controller's port is open.
        /// </summary>
        public Boolean PortState
        {
            get { return pC.IsOpen; }
        }

        /// <summary>
        /// return all available communication port from the port of controller
        /// </summary>
        public StringCollection AvailableSystemPorts
        {
            get { return pC.AvailableSystemPorts; }
        }

        public int p_AnswerTimeout
        {
            get { return AnswerDelay; }
            set { AnswerDelay = value; }
        }

        /// <summary>
        /// Set to InProgress by ReceiveFile and SendFile and to Completed by
        /// OnFileTransferComplete, so callers can poll it while a transfer runs.
        /// </summary>
        public TransferState p_TransferState
        {
            get { return m_TransferState; }
            set { m_TransferState = value; }
        }

        public TransferDirection p_TransferDirection
        {
            get { return m_TransferDirection; }
            set { m_TransferDirection = value; }
        }

        /// <summary>
        /// Null after a successful transfer, otherwise the text chosen in OnFileTransferComplete.
        /// </summary>
        public string p_TransferMsg { get { return transferMsg; } }
        /// <summary>
        /// Open communication port
        /// </summary>
        /// <param name="PortName">e.g. "COM1"</param>
        /// <param name="speed">command speed</param>
        /// <returns></returns>
        public int OpenPort(string PortName, int speed)
        {
            try
            {
                pC.BaudRate = speed;
                pC.Open(PortName);
            }
            catch (System.Exception exep)
            {
                logForm.Show();
                logForm.LogText(exep.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Close communication port
        /// </summary>
        /// <returns></returns>
        public int ClosePort()
        {
            try
            {
                pC.Close();
            }
            catch (System.Exception exep)
            {
                logForm.LogText(exep.Message);
                return -1;
            }
            return 0;
        }

        /// <summary>
        ///  Transmit Tx packet and TxEcho packet to port
        /// </summary>
        /// <param name="txpacket">Tx packet array, can reference all Tx packet including command</param>
        /// <returns></returns>
        public int TransmitPacket(Byte[] txpacket)
        {
            int RxLength = 0;
            int index;
            Byte[] RxData;
            int txbyte = txpacket.GetLength(0);
            RxData = new Byte[txbyte];
            // Reads with zero length and zero timeout before sending. Any bytes it reports are
            // logged as data left over from earlier, then discarded.
            RxData = pC.ReadBinary(0, 0, ref RxLength);
            if (RxLength > 0)
            {
                for (index = 0; index < RxLength; index++)
                {
                    logForm.LogError("0x" + RxData[index].ToString("x") + " ");
                }
                logForm.LogError("This data was allready in the Rx buffer before sending packets (" + RxLength.ToString() + "bytes).\r" + (char)8);
            }
            DateTime datetime = DateTime.Now;
            pC.WriteBinary(txpacket, txbyte, -1);
            // The millisecond field is padded to three digits, so 7 ms is logged as "007".
            logForm.LogText(datetime.ToString() + ":" + String.Format("{0:d3}", DateTime.Now.Millisecond) + " " + "Send: ");
            for (index = 0; index < txbyte; index++)
            {
                logForm.LogText(String.Format("0x{0:X2} ", txpacket[index]));
            }
            logForm.LogText("\r\n");
            logForm.TxPackets++;
            if (!RS232_mode)
            {
                //Receive for echo data
                RxData = pC.ReadBinary(txbyte, this.FlushDelay, ref RxLength);
                if (RxLength == 0)
                {
                    logForm.LogError("Flush length error, could be a collision\r\n");
                    return -1;
                }
                // At the first byte that differs, everything received is logged and the method
                // returns -1.
                for (index = 0; index < txbyte; index++)
                {
                    if (txpacket[index] != RxData[index])
                    {
                        logForm.LogError("The flush content of the TX packet was not correctly: ");
                        for (index = 0; index < RxLength; index++)
                        {
                            logForm.LogText("0x" + RxData[index].ToString("x") + " ");
                        }
                        logForm.LogText("\r\n");
                        return -1;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Receive response data to port, clear RX buffer before receive data
        /// </summary>
        /// <param name="txpacket">it is an array, repare to store response data, 
        ///                        the array length would be used to indicate the expect data length</param>
        /// <returns></returns>
        public int ReceivePacket(ref Byte[] txpacket)
        {
            int RxLength = 0;
            int index;
            int txbyte = txpacket.GetLength(0);
            Byte[] RxData;
            RxData = new Byte[txbyte];
            ExpectRx = 1;
            // Asks for exactly txbyte bytes and waits up to AnswerDelay, 1000 ms by default.
            RxData = pC.ReadBinary(txbyte, this.AnswerDelay, ref RxLength);
            DateTime datetime = DateTime.Now;
            logForm.LogText(datetime.ToString() + ":" + String.Format("{0,000}", DateTime.Now.Millisecond) + " " + "Read ");
            if (RxLength == 0)
            {
                logForm.LogError("Timeout\r\n");
                ExpectRx = 0;
                return -2;
            }
            for (index = 0; index < RxLength; index++)
            {
                logForm.LogText("0x" + RxData[index].ToString("x") + " ");
            }
            logForm.LogText("\r\n");
            // Whatever this comparison finds, txpacket ends up referring to RxData at the end of
            // the method.
            for (index = 0; index < txbyte; index++)
            {
                ExpectRx = 0;
                if (txpacket[index] != RxData[index])
                {
                    txpacket = RxData;
                }
            }
            // Holds the caller for 10 ms before returning.
            Thread.Sleep(10);
            ExpectRx = 0;
            txpacket = RxData;
            return 0;
        }

        /// <summary>
        /// Receive response data until no new character is received for 100 ms to port.
        /// Clear RX buffer before receive data.
        /// Use this method to support variable return length.
        /// </summary>
        /// <param name="txpacket"></param>
        /// <returns></returns>

        public int ReceiveUnsizedPacket(ref Byte[] txpacket)
        {
            int RxLength = 0;
            int index;
            int txbyte = txpacket.GetLength(0);
            Byte[] RxData;
            RxData = new Byte[txbyte];
            ExpectRx = 1;
            DateTime datetime = DateTime.Now;
            
            RxData = pC.ReadBinary();
            if (RxData is null) 
            {
                return -2;
            }
            // The length comes from the returned array, not from the caller's array.
            RxLength = RxData.GetLength(0);
            logForm.LogText(datetime.ToString() + ":" + String.Format("{0,000}",
                    DateTime.Now.Millisecond) + " " + "Read ");
            if (RxLength > 0)
            {
                for (index = 0; index < RxLength; index++)
                {
                    logForm.LogText("0x" + RxData[index].ToString("x") + " ");
                }
                logForm.LogText("\r\n");
            }
            Thread.Sleep(10);
            ExpectRx = 0;
            txpacket = RxData;
            return 0;
        }

        /// <summary>
        /// Passes through the controller's BytesUsedRQ value.
        /// </summary>
        public int GetQueuedBytesCount()
        {
            return pC.BytesUsedRQ;
        }
        /// <summary>
        /// Asks the controller to stop the XModem transfer started by ReceiveFile or SendFile.
        /// </summary>
        public void CancelTransfer()
        {
            pC.CancelFileTransfer();
        }

        public void ShowLog()
        {
            // Calling Show and then hiding the window creates the log form without leaving it on
            // screen.
            logForm.Show();
            logForm.Visible = false;
        }
    }
}
