using System;
using SciCom;
using System.Threading;

namespace AldeRen
{
	/// <summary>
	/// Wraps a PortController and logs all traffic to a ComLogForm. Methods return 0 on success and
	/// a negative value on failure or timeout.
	/// </summary>
	class RS485
	{
		private PortController pC;
		private ComLogForm logForm;
		private int ExpectRx;
		private int FlushDelay = 100;		// How long to wait for the receive buffer to be filled
		private int AnswerDelay = 1000;		// How long to wait for an answer from the device
		private bool RS232_mode;

		/********************************************************************************
		 * RS485 constructor
		 * Creates a new PortController and logform instance
		 *******************************************************************************/
		public RS485(bool RS232_mode)
		{
			pC = new PortController();
			// The log form lives as long as this object, because closing it only hides it.
			logForm = new ComLogForm();

			pC.Parity = PortController.ParityValue.None;
			pC.StopBits = PortController.StopBitsValue.None;
			pC.DataBits = 8;			// Set the DataBits of the port to 8.
			pC.BaudRate = 9600;			// Set the BaudRate of the port to 9600.

			pC.OnDataReceived += new EventHandler(OnDataReceived);
			this.RS232_mode = RS232_mode;
		}

		/********************************************************************************
		 * OpenPort
		 * Takes the portnumber and speed as input and tries to open the selected commport
		 *******************************************************************************/
		public int OpenPort(string PortName, int speed)
		{
			return OpenPort(PortName, speed, true);
		}
		public int OpenPort(string PortName, int speed, bool _showComLogOnError)
		{
			try
			{
				// Setting the speed here overrides the 9600 baud chosen in the constructor.
				pC.BaudRate = speed;
				pC.Open(PortName);
			}
			catch (Exception e)
			{
				if (_showComLogOnError)
				{
					// Shows the log window so the open error becomes visible.
					logForm.Show();
					logForm.LogText(e.Message);
				}
				return -1;
			}
			return (0);
		}

		/********************************************************************************
		 * ClosePort
		 * Closes the opened COMport
		 *******************************************************************************/
		public int ClosePort()
		{
			try
			{
				pC.Close();
			}
			catch (Exception e)
			{
				logForm.LogText(e.Message);
				return -1;
			}
			return (0);
		}

		/********************************************************************************
		 * TransmitPacket
		 * Sends a packet from the *packet and readbacks the transmitted packet from the
		 * receive buffer
		 *******************************************************************************/
		public int TransmitPacket(byte[] txpacket)
		{
			int RxLenght, Count;
			int length = txpacket.GetLength(0);
			byte[] txflush = new byte[length];

			//Checks how many bytes are present in the receive buffer
			txflush = pC.ReadBinary(0, 0, out RxLenght);
			// These bytes arrived before this packet was sent. They are logged in red.
			if (RxLenght > 0)
			{
				for (Count = 0; Count < RxLenght; Count++)
				{
					logForm.LogError("0x" + txflush[Count].ToString("x") + " ");
				}
				logForm.LogError("This data was allready in the Rx buffer before sending packets (" + RxLenght.ToString() + "bytes).\r\n");
			}

			//Send the length bytes from *packet over RS485 and log the packet to the logfile
			DateTime now = System.DateTime.Now;
			pC.WriteBinary(txpacket, length, -1);
			logForm.LogText(now.ToString() + ":" + string.Format("{0:d3}", System.DateTime.Now.Millisecond) + " Send: ");
			for (Count = 0; Count < length; Count++)
			{
				logForm.LogText(string.Format("0x{0:X2} ", txpacket[Count]));
			}
			logForm.LogText("\r\n");
			// The ++ goes through the setter, which updates every transmit counter and the total
			// label.
			logForm.TxPackets++;

			// In RS485 mode the port hears its own transmission. That echo is read back and
			// compared byte by byte; RS232 mode skips this step.
			if (!RS232_mode)
			{
				// Read back the transmitted packet
				txflush = pC.ReadBinary(length, FlushDelay, out RxLenght);

				//Checks if the flush event time out and returns an error 
				if (RxLenght == 0)
				{
					// No echo arrived within FlushDelay.
					logForm.LogError("Flush length error, could be a collision\r\n");
					return (-1);
				}

				//Checks if the transmitted packet is the same as is received in the receive buffer
				for (Count = 0; Count < length; Count++)
				{
					if (txpacket[Count] != txflush[Count])
					{
						// Any mismatched byte fails the send, and the whole echo is logged.
						logForm.LogError("The flush content of the TX packet was not correctly: ");

						// The transmitted packet was not correctly flushed from the receive buffer
						// A collision was probebly occurring so log the flush buffer
						for (Count = 0; Count < RxLenght; Count++)
						{
							logForm.LogText("0x" + txflush[Count].ToString("x") + " ");
						}
						logForm.LogText("\r\n");
						return (-1);
					}
				}
			}

			return (0);
		}

		/********************************************************************************
		 * ReceivePacket
		 * Tries to receive a packet from the slave to the receive buffer
		 *******************************************************************************/
		public int ReceivePacket(ref byte[] txpacket)
		{
			// Waits up to AnswerDelay for an answer of the caller's array length. Returns -2 on
			// timeout. On success the caller's reference points to the received array.
			int RxLenght, Count;
			int length = txpacket.GetLength(0);
			byte[] rxpacket = new byte[length];

			// While ExpectRx is 1, ThreadReceivePacket leaves incoming bytes for this reader.
			ExpectRx = 1;
			// Read back the received packet
			rxpacket = pC.ReadBinary(length, AnswerDelay, out RxLenght);
			DateTime now = System.DateTime.Now;
			logForm.LogText(now.ToString() + ":" + string.Format("{0:d3}", System.DateTime.Now.Millisecond) + " Read ");
			
			//Checks if the flush event time out and returns an error 
			if (RxLenght == 0)
			{
				logForm.LogError("Timeout\r\n");
				ExpectRx = 0;
				return (-2);
			}

			//Shows all the received bytes on the log form
			for (Count = 0; Count < RxLenght; Count++)
			{
				logForm.LogText("0x" + rxpacket[Count].ToString("x") + " ");
			}
			logForm.LogText("\r\n");

			if (RxLenght < length)
			{
				logForm.LogError("Timeout, incomplete answer (" + RxLenght.ToString() + " of " + length.ToString() + " bytes)\r\n");
				ExpectRx = 0;
				return (-2);
			}

			//Checks if the transmitted packet is the same as is received in the receive buffer
			for (Count = 0; Count < length; Count++)
			{
				ExpectRx = 0;
				if (txpacket[Count] != rxpacket[Count])
				{
					txpacket = rxpacket;
				}
			}
			System.Threading.Thread.Sleep(10);
			ExpectRx = 0;
			txpacket = rxpacket;
			return (0);
		}

		/********************************************************************************
		 * ReceiveUnsizedPacket
		 * No size packet received. Waits for the answer of the slave
		 *******************************************************************************/

		public int ReceiveUnsizedPacket(ref byte[] txpacket)
		{
			// Takes whatever ReadBinary() returns without a length or a wait. Returns -2 when it
			// returns null.
			int Count;
			byte[] rxpacket = new byte[txpacket.GetLength(0)];

			ExpectRx = 1;
			DateTime now = System.DateTime.Now; // Read back the received packet
			rxpacket = pC.ReadBinary();
			if (rxpacket == null)
			{
				return -2;
			}
			logForm.LogText(now.ToString() + ":" + string.Format("{0:d3}", System.DateTime.Now.Millisecond) + " Read ");

			if (rxpacket.GetLength(0) > 0)
			{
				//Shows all the received bytes on the log form
				for (Count = 0; Count < rxpacket.GetLength(0); Count++)
				{
					logForm.LogText("0x" + rxpacket[Count].ToString("x") + " ");
				}
				logForm.LogText("\r\n");
			}

			System.Threading.Thread.Sleep(10);
			ExpectRx = 0;
			txpacket = rxpacket;
			return (0);
		}

		/// <summary>
		/// Reads and logs unsolicited data only when no Receive call is waiting. Returns -1 when
		/// nothing was read, and 0 otherwise, including when the read is skipped.
		/// </summary>
		public int ThreadReceivePacket()
		{
			int Count;

			if (ExpectRx == 0)
			{
				byte[] rxpacket = pC.ReadBinary();
				if (rxpacket == null)
				{
					return -1;
				}
				DateTime now = System.DateTime.Now;
				logForm.LogText(now.ToString() + ":" + string.Format("{0:d3}", System.DateTime.Now.Millisecond) + " Read ");

				if (rxpacket != null)
				{
					for (Count = 0; Count < rxpacket.GetLength(0); Count++)
					{
						logForm.LogText("0x" + rxpacket[Count].ToString("x") + " ");
					}
				}
				logForm.LogText("\r\n");
			}

			return (0);
		}

		private void OnDataReceived(object sender, EventArgs e)
		{
			// Not used
			return;
		}

		/********************************************************************************
		 * ShowLog
		 * Shows the logform which shows all the transmitted and received packets
		 *******************************************************************************/
		public void ShowLog()
		{
			// Show creates the window handle, then the form is hidden again. LogText drops text
			// until that handle exists, so this lets it log while hidden.
			logForm.Show();
			logForm.Visible = false;
		}

		/********************************************************************************
		 * Properties
		 *******************************************************************************/
		public bool PortState { get { return pC.IsOpen; } }

		public System.Collections.Specialized.StringCollection AvailableSystemPorts
		{
			get { return pC.AvailableSystemPorts; }
		}
	}
}
