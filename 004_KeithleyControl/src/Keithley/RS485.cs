using System;
using System.Threading;
using System.Collections.Specialized;
using SciCom;

namespace KeithleyControl.Keithley
{
	/// <summary>
	/// Serial link to the meter; every transfer is logged to the traffic log form.
	/// </summary>
	internal class RS485 
	{
		private PortController pC = new PortController();
		private ComLogForm logForm = new ComLogForm();
		/// <summary>
		/// Milliseconds to wait for the echo of a just-sent packet when not in RS232 mode.
		/// </summary>
		private int FlushDelay =100; 
		/// <summary>
		/// Milliseconds ReceivePacket waits for a reply; p_AnswerTimeout reads and sets it.
		/// </summary>
		private int AnswerDelay = 1000; 
		/// <summary>
		/// 1 while a foreground receive is in progress, so ThreadReceivePacket leaves the port
		/// alone.
		/// </summary>
		private int ExpectRx;
		private bool RS232_mode;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="RS232_mode">True to skip the transmission echo check.</param>
		public RS485(bool RS232_mode)
		{
			// Line settings are 8N1 at 9600 baud; OpenPort overrides the baud rate with its speed
			// argument.
			pC.Parity = PortController.ParityValue.None;
			pC.StopBits = PortController.StopBitsValue.OneStopBit;
			pC.DataBits = 8 ;
			pC.BaudRate = 9600;
			pC.OnDataReceived +=new System.EventHandler(OnDataReceived);
			this.RS232_mode=RS232_mode;
		}
		/// <summary>
		/// Serial port opening function.
		/// </summary>
		/// <returns>Return -1 if error else 0.</returns>
		public int OpenPort(string PortName, int speed)
		{
			try
			{
				// The speed must be set before Open so the port opens at that rate.
				pC.BaudRate = speed;
				pC.Open(PortName);
			}
			catch(Exception e)
			{	logForm.Show();
				logForm.LogText(e.Message);
				return -1;
			}
			return 0;
		}
		/// <summary>
		/// Serial port closing function.
		/// </summary>
		/// <returns>Return -1 if error else 0.</returns>
		public int ClosePort()
		{
			try
			{
				pC.Close();
			}
			catch(Exception e)
			{	logForm.LogText(e.Message);
				return -1;
			}
			return 0;
		}
		
		/// <summary>
		/// Packet transmission function.
		/// </summary>
		/// <param name="txpacket">Packet to transmit.</param>
		/// <returns>Return -1 if error else 0.</returns>
		public int TransmitPacket(byte[] txpacket)
		{
			int RxLen = 0; 
			int Count;
			int TxLen = txpacket.GetLength(0);
			byte[] RxPacket = new byte[TxLen];

			//Clear the existing data in the buffer
			RxPacket = pC.ReadBinary(0,0,ref RxLen);
			if(RxLen>0)
			{
				for(Count=0; Count<RxLen; Count++)
				{
					logForm.LogError("0x"+RxPacket[Count].ToString("x")+" ");
				}
				logForm.LogError("This data was allready in the Rx buffer before sending packets (" + RxLen + "bytes).\r\b");
			}

			//Transmit packet
			DateTime time = DateTime.Now;
			pC.WriteBinary(txpacket,TxLen,-1);
			logForm.LogText( time.ToString() + ":" + String.Format("{0:d3}",DateTime.Now.Millisecond) + " Send: ");

			for(Count=0; Count<TxLen; Count++)
			{
				logForm.LogText("0x"+(string.Format("{0:X2}", txpacket[Count]))+" ");
			}
			logForm.LogText("\r\n");
			logForm.TxPackets++;

			// On a shared two-wire bus the sender hears its own bytes, so the echo must be read
			// back and compared before any reply is expected.
			if(!RS232_mode)
			{
				//Flush to check transmission completion			
				RxPacket = pC.ReadBinary(TxLen, FlushDelay, ref RxLen);			
				// No echo at all within FlushDelay is reported as a possible bus collision.
				if(RxLen == 0) 
				{
					logForm.LogError("Flush length error, could be a collision\r\n");
					return -1;
				}
				for(Count=0; Count<TxLen; Count++)
				{
					if(txpacket[Count]!=RxPacket[Count])
					{
						logForm.LogError("The flush content of the TX packet was not correctly: ");
						for(Count=0; Count<RxLen; Count++)
						{
							logForm.LogText("0x"+RxPacket[Count].ToString("x")+" ");
						}
						logForm.LogText("\r\n");
						return -1;
					}
				}
			}

			return 0;

		}

		/// <summary>
		/// Packet reception function.
		/// </summary>
		/// <param name="rxBuffer">Packet to receive.</param>
		/// <returns>Return -2 on timeout else 0.</returns>
		public int ReceivePacket(ref byte[] rxBuffer)
		{
			// The length of the passed array sets how many bytes to wait for; its contents are
			// compared against the reply.
			int RxLen = 0; 
			int Count;
			int TxLen = rxBuffer.GetLength(0);
			byte[] RxPacket = new byte[TxLen];
			ExpectRx=1;

			//Waiting/Reception
			RxPacket = pC.ReadBinary(TxLen, AnswerDelay, ref RxLen);
			DateTime time = DateTime.Now;logForm.LogText( time.ToString() + ":" + String.Format("{0,000}", DateTime.Now.Millisecond) + " Read ");
			if(RxLen == 0) 
			{
				logForm.LogError("Timeout\r\n");
				ExpectRx=0;	
				return -2;
			}
			for(Count=0; Count<RxLen; Count++)
			{
				logForm.LogText("0x"+RxPacket[Count].ToString("x")+" ");
			}
			logForm.LogText("\r\n");
			if(RxLen < TxLen)
			{
				logForm.LogError("Timeout, incomplete answer (" + RxLen.ToString() + " of " + TxLen.ToString() + " bytes)\r\n");
				ExpectRx=0;
				return -2;
			}
						
			for(Count=0; Count<TxLen; Count++)
			{
				ExpectRx=0;
				if(rxBuffer[Count]!=RxPacket[Count])
				{
					rxBuffer = RxPacket;
				}
			}
			Thread.Sleep(10);
			ExpectRx=0;
			// On success the caller's array is always replaced by the received bytes, whatever the
			// comparison found.
			rxBuffer = RxPacket;
			return 0;
		}
		/// <summary>
		/// Packet reception function of unknown length.
		/// </summary>
		/// <param name="rxBuffer">Packet to receive.</param>
		/// <returns>Return -2 if nothing was read else 0.</returns>
		public int ReceiveUnsizedPacket(ref byte[] rxBuffer)
		{
			int Count;
			byte[] RxPacket = new byte[rxBuffer.GetLength(0)];
			ExpectRx=1;

			//Waiting/Reception
			DateTime time = DateTime.Now;
			RxPacket = pC.ReadBinary();
			// A null read means nothing arrived and returns -2 without logging.
			if(RxPacket == null) 
			{				
				return -2;
			}
			logForm.LogText( time.ToString() + ":" + String.Format("{0,000}", DateTime.Now.Millisecond) + " Read ");
			
			if(RxPacket.GetLength(0) > 0 )
			{
				for(Count=0; Count<RxPacket.GetLength(0); Count++)
				{
					logForm.LogText("0x"+RxPacket[Count].ToString("x")+" ");
				}
				logForm.LogText("\r\n");
			}

			Thread.Sleep(10);
			ExpectRx=0;
			rxBuffer = RxPacket;
			return 0;
		}

		/// <summary>
		/// Threaded packet reception function.
		/// </summary>
		/// <returns>Return -1 if error else 0.</returns>
		public int ThreadReceivePacket()
		{
		    if(ExpectRx == 0 ) 
			{
				int Count;
				byte[] RxPacket;
				RxPacket = pC.ReadBinary();
				if(RxPacket == null) 
				{				
					return -1;
				}
				DateTime time = DateTime.Now;logForm.LogText( time.ToString() + ":" + String.Format("{0,000}", DateTime.Now.Millisecond) + " Read ");
				if(RxPacket != null) 
				{
					for(Count=0; Count<RxPacket.GetLength(0); Count++)
					{
						logForm.LogText("0x"+RxPacket[Count].ToString("x")+" ");
					}
				}
				logForm.LogText("\r\n");
					
			}
			return 0;
		}

		private void OnDataReceived(object sender,EventArgs e)
		{
		}
		/// <summary>
		/// Port state value.
		/// </summary>
		public bool PortState
		{
			get{return pC.IsOpen;}
		}
		/// <summary>
		/// Available serial port list.
		/// </summary>
		public StringCollection AvailableSystemPorts
		{
			get{return pC.AvailableSystemPorts;}
		}
		
		public int p_AnswerTimeout
		{
			get
			{
				return AnswerDelay;
			}
			set
			{
				AnswerDelay = value;
			}
		}
		/// <summary>
		/// Creates the log window's handle and then hides it so later Show calls and logging work.
		/// </summary>
		public void ShowLog()
		{
			logForm.Show();
			logForm.Visible = false;
		}
	}
}
