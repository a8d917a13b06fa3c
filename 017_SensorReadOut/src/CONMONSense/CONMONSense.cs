namespace SensorReadout.CONMONSense
{
   using System;
   using System.IO.Ports;
	using System.Numerics;
	using System.Text;
   using System.Threading;
	internal class CONMONSense
	{
		#region CLASS VARIABLE
		/// <summary>
		/// This port is static, so every new instance replaces the one that all existing instances
		/// use.
		/// </summary>
		private static SerialPort _serialPort;	// The serial port which is being used for programming
		/// <summary>
		/// Indicates the lock state of the data field.
		/// </summary>
		public enum LockState
		{
			/// <summary>
			/// Unit is locked.
			/// </summary>
			Locked,
			/// <summary>
			/// Unit is unlocked.
			/// </summary>
			Unlocked,
			/// <summary>
			/// Unknown eq so assume unsure.
			/// </summary>
			Unknown
		}
		public enum PortState
		{
			Closed, 
			Opened
		}

		private LockState m_LockState;  
		private PortState m_PortState;	
		private bool unauthorizedAccessComPort;
		
        /// <summary>
        /// Gets a value indicating whether get unauthorized com port.
        /// </summary>
        public bool UnauthorizedAccessComPort
		{

			get 
			{ 
				return unauthorizedAccessComPort; 
			}

		}

		#endregion CLASS VARIABLE

		#region CLASS CONSTRUCTOR

		/// <summary>
		/// 9600 baud, 8 data bits, even parity, one stop bit. The 400 ms timeouts bound each Read
		/// or Write, so a silent unit fails one try instead of blocking.
		/// </summary>
		public CONMONSense()
		{
			_serialPort = new SerialPort();
			_serialPort.BaudRate = 9600; 
			_serialPort.Parity = Parity.Even;
			_serialPort.DataBits = 8;
			_serialPort.StopBits = System.IO.Ports.StopBits.One; 
			_serialPort.Handshake = Handshake.None;
			_serialPort.ReadTimeout = 400;
			_serialPort.WriteTimeout = 400;
		}//end constructor

		#endregion CLASS CONSTRUCTOR

		#region PROPERTIES

		public string PortName
		{
			get    { return _serialPort.PortName; }
			set    { _serialPort.PortName = value; }
		}//end PortName

		public int PortBaudRate
		{
			get { return (_serialPort.BaudRate); }
		}//end PortBaudRate

		internal PortState p_PortState
		{
			get { return (m_PortState); }
		}//end p_PortState

		internal LockState p_LockState
		{
			get
			{ 
				return (m_LockState); 
			}
			set
			{
				m_LockState = value;
			}
		}//end Lockstate
		#endregion PROPERTIES

		#region PUBLIC METHODS

		/// <summary>
		/// Returns 0 on success and -1 on any failure. UnauthorizedAccessComPort is set only for
		/// UnauthorizedAccessException, which usually means another program holds the port.
		/// </summary>
		public int OpenPort(string portName)
		{
			try 
			{
				// Close comes first so that changing PortName works even if the port is still
				// open.
				_serialPort.Close();
				_serialPort.PortName = portName;
				_serialPort.Open();
				unauthorizedAccessComPort = false;
				return 0;
			} 
			catch(Exception ex) 
			{
				if(ex.GetType() == typeof(UnauthorizedAccessException)) 
				{
					unauthorizedAccessComPort = true;
				}
				return -1; //anything but 1
			}
		}//end OpenPort
		public int OpenPort()
		{
			try 
			{
				_serialPort.Close();
				_serialPort.Open();
				return 0;
			} 
			catch (Exception) 
			{
				return -1;
			}
		}//end OpenPort

		public void ClosePort()
		{
			if (_serialPort.IsOpen)
			{
				_serialPort.Close();
			}
		}//end close Port

		/// <summary>
		/// Sends a read frame for address 0 and returns reply byte 5. If anything throws, it
		/// returns 255.
		/// </summary>
		public byte Dummy()
		{
			byte[] data = new byte[6];
			data[5] = 255;
			try
			{
				byte checksum = 0;

				OpenPort(); 
				_serialPort.DiscardInBuffer();
				_serialPort.DiscardOutBuffer();

				// The checksum is the byte sum of the preceding frame bytes and wraps modulo 256.
				checksum += data[0] = 0xAA;
				checksum += data[1] = 0x00;     // Read operation
				checksum += data[2] = 0x00;  
				checksum += data[3] = 0x55;    // Dummy Once there
				data[4] = checksum;
				_serialPort.Write(data, 0, 5);
				Thread.Sleep(100);
				_serialPort.Read(data, 0, 6);
			} 
			catch (Exception) 
			{
				data[5] = 255;
			}
			finally 
			{
				if (_serialPort.IsOpen)
				{
					_serialPort.Close();
				}
			} 
			return data[5];
		}//end Dummy

		private byte[] ReadValue(byte address, byte length)
		{
			byte[] data = new byte[length];
			for (int i = 0; i < length; i++)
			{
				data[i] = ReadData((byte)(address + i));
			}
			return data;
		} //ReadValue

		private void WriteValue(byte address, byte[] data)
		{
			for (int i = 0; i < data.Length; i++)
			{
				WriteData((byte)(0x10 + i), data[i]);
			}
		}

		/// <summary>
		/// Reads one register with a 5-byte frame: 0xAA, 0x00 (read), address, 0x55, checksum. For
		/// address 0x10 the checksum is 0xAA+0x10+0x55 = 0x10F, which becomes 0x0F. The reply is 6
		/// bytes, and the value is the last one. The port is opened and closed around every try.
		/// </summary>
		public byte ReadData(byte address)
		{
			byte[] data = new byte[6];
			int i = 3; //try three times to read
			// This allows at most three tries. If all fail, the method returns whatever data[5]
			// last held: 255 once a frame was written, or 0 if no write ever succeeded.
			while (i-- > 0) 
			{
				try
				{
					byte checksum = 0;

					OpenPort(); 
					// Gives the unit time after the port opens before stale input is discarded.
					Thread.Sleep(25); //1-25-2013 add this to allow time for Monitor to process it's ports

					_serialPort.DiscardInBuffer();
					_serialPort.DiscardOutBuffer();
					// Mono's ReadExisting waits for a byte (and times out) when none is pending.
					if (_serialPort.BytesToRead > 0) _serialPort.ReadExisting();


					checksum += data[0] = 0xAA;
					checksum += data[1] = 0x00;     // Read operation
					checksum += data[2] = address;  // address  
					checksum += data[3] = 0x55;     // Dummy Once there
					data[4] = checksum;
					_serialPort.Write(data, 0, 5);
					data[5] = 255;
					// The unit needs time to answer. Read must not start before the reply can
					// arrive, or it may return a partial frame.
					Thread.Sleep(200);  //wait before trying to read just written data
					_serialPort.Read(data, 0, 6);
					break; //If we made it here we didn't timeout :)
				}
				catch (Exception) 
				{
					//continue while loop if we timed out
				}
				finally 
				{
					if (_serialPort.IsOpen)
					{
						_serialPort.Close();
					}
				} 
			} //end while loop
			return data[5];
		}//end ReadData

		private sbyte ReadData(sbyte address)
		{
			byte[] data = new byte[6];
			int i = 3; //try three times to read
			while (i-- > 0) //try three times to read
			{
				try 
				{
					byte checksum = 0;

					OpenPort(); 
					_serialPort.DiscardInBuffer();
					_serialPort.DiscardOutBuffer();
					_serialPort.ReadExisting();

					checksum += data[0] = 0xAA;
					checksum += data[1] = 0x00;                 // Read operation
					checksum += data[2] = (byte)address;  // address  
					checksum += data[3] = 0x55;                 // Dummy Once there
					data[4] = checksum;
					_serialPort.Write(data, 0, 5);
					data[5] = 255;
					Thread.Sleep(100); //wait before trying to read just written data
					_serialPort.Read(data, 0, 6);
					break; //If we made it here we didn't timeout :)
				} 
				catch (Exception)
				{
					//continue while loop if we timed out
				}
				finally 
				{
					if (_serialPort.IsOpen)
					{
						_serialPort.Close();
					}
				} 
			} //end while loop
			return (sbyte)data[5];
		}//end ReadData

		public Byte[] ReadRaw()
		{
			Byte[] inputByte = null;

			try
			{
				inputByte = new Byte[_serialPort.BytesToRead];
				_serialPort.Read(inputByte, 0, inputByte.Length);
			}
			catch (Exception) { }

			return inputByte;
		}

		/// <summary>
		/// Writes one register with a 6-byte frame: 0xAA, 0x01 (write), address, 0xAA, data,
		/// checksum. No reply is read, so a try counts as successful as soon as Write does not
		/// throw.
		/// </summary>
		public void WriteData(byte address, byte data)
		{
			int i = 3; //try three times to write
			byte[] dataStream = new byte[6];
			byte checksum = 0;

			checksum += dataStream[0] = 0xAA;
			checksum += dataStream[1] = 0x01;    // Write operation
			checksum += dataStream[2] = address; // address
			checksum += dataStream[3] = 0xAA;    // Always
			checksum += dataStream[4] = data;    // data byte
			dataStream[5] = checksum;

			while (i-- > 0) 
			{
				try 
				{
					OpenPort();
					_serialPort.Write(dataStream, 0, 6);
					// Allows the unit time to store the byte before the port closes or the next
					// frame is sent.
					Thread.Sleep(250);
					break; //If we made it here we didn't timeout :)
				} 
				catch (Exception) 
				{
					//continue while loop if we timed out
				}
				finally 
				{
					if (_serialPort.IsOpen)
					{
						_serialPort.Close();
					}
				} 
			} //end while loop
		}

		public void WriteData(byte address, sbyte data)
		{
			int i = 3; //try three times to write
			byte[] dataStream = new byte[6];
			byte checksum = 0;

			checksum += dataStream[0] = 0xAA;
			checksum += dataStream[1] = 0x01;    // Write operation
			checksum += dataStream[2] = (byte)address; // address
			checksum += dataStream[3] = 0xAA;    // Always
			checksum += dataStream[4] = (byte)data;    // data byte
			dataStream[5] = checksum;

			while (i-- > 0)
			{
				try 
				{
					OpenPort();
					//Write into Data line
					_serialPort.Write(dataStream, 0, 6);
					Thread.Sleep(250);
					break; //If we made it here we didn't timeout :)
				}
				catch (Exception)
				{
					//continue while loop if we timed out
				}
				finally 
				{
					if (_serialPort.IsOpen)
					{
						_serialPort.Close();
					}
				}
			} //end while loop
		} //end WriteData

		public int ReadMode()
		{
			return (Convert.ToInt16(ReadData((byte)0x62)));
		}

		public int ReadGain()
		{
			return (Convert.ToInt16(ReadData((byte)0x61)));
		}

		/// <summary>
		/// The 24-bit register value n is stored little-endian across 0x6C..0x6E. The frequency is
		/// 4,000,000 × n / 1,048,576 / 2. For example, n = 524,288 (0x080000) gives 1,000,000.
		/// </summary>
		public double ReadMixer()
		{
			double f_xo = 4000000;
			double fPCon = 1048576;

			uint iMixer = Convert.ToUInt32(ReadData((byte)0x6C));
			iMixer = iMixer + (Convert.ToUInt32(ReadData((byte)0x6D) * 0x100));
			iMixer = iMixer + (Convert.ToUInt32(ReadData((byte)0x6E) * 0x10000));

			return (f_xo * iMixer / fPCon / 2);
		}

		/// <summary>
		/// The four bytes at 0x90..0x93 form a float gain, returned in decibels as 20·log10. A
		/// stored 1.0 gives 0 dB, 0 gives negative infinity, and a negative value gives NaN.
		/// </summary>
		public double ReadSensorComp()
		{
			byte[] byteArray = new byte[4];
			byteArray[0] = ReadData((byte)0x90);
			byteArray[1] = ReadData((byte)0x91);
			byteArray[2] = ReadData((byte)0x92);
			byteArray[3] = ReadData((byte)0x93);
			return 20 * Math.Log10(Convert.ToDouble(BitConverter.ToSingle(byteArray, 0)));
		}

		public bool ReadCONMONSense()
		{
			bool result = false;
			byte[] bytelist = ReadValue(0x00, 1);
			if ((bytelist != null) && (bytelist.Length > 0))
			{
				result = (bytelist[0] == 0xAA);
			}
			return result;
		}

		public int ReadVersion()
		{
			return (BitConverter.ToInt32(ReadValue(0x68, 4), 0));
		}

		/// <summary>
		/// Byte i comes from address 0xFF - i, so address 0xFF becomes the least significant byte
		/// of the BigInteger. The result is padded to 32 hex digits.
		/// </summary>
		public string ReadSerialID()
		{
			byte[] Sernum = new byte[16];
			BigInteger result;
			for (int i = 0; i < 16; i++)
				Sernum[i] = ReadData((byte)(0xFF - i));
			
			result = new BigInteger(Sernum);
			return result.ToString("X16").PadLeft(32, '0');
		}

		public int ReadEqNo()
		{
			return (BitConverter.ToInt32(ReadValue(0x01, 4), 0));
		}

		public int ReadPcbNo()
		{
			return (BitConverter.ToInt32(ReadValue(0x10, 4), 0));
		}

		public Byte ReadIssue()
		{
			return (ReadData((byte)0x20));
		}

		public Byte ReadSensorType()
		{
			return (ReadData((byte)0x30));
		}

		/// <summary>
		/// Each field is a single byte, so the year holds only its low 8 bits.
		/// </summary>
		public void ReadCalibrationDate(ref int calibYear, ref int calibMonth, ref int calibDay)
		{
			byte[] bytelist = ReadValue(0x40, 3);
			calibYear = (int)bytelist[0];
			calibMonth = (int)bytelist[1];
			calibDay = (int)bytelist[2];
		}

		public Byte[] ReadBatch()
		{
			return (ReadValue(0x50, 3));
		}

		public void ReadBatch(ref int batchNo, ref int batchMonth, ref int batchYear)
		{
			byte[] bytelist = ReadValue(0x50, 3);
			batchNo = (int)bytelist[0];
			batchMonth = (int)bytelist[1];
			batchYear = (int)bytelist[2];
		}

		/// <summary>
		/// Mode 1 (static) uses registers 0x80 + amp, and mode 2 (dynamic) uses 0x70 + amp. Any
		/// other mode returns 0 without any port traffic.
		/// </summary>
		public Byte ReadComp(int amp, int mode)
		{
			if (mode == 1) return (ReadData((byte)(0x80 + amp)));
			if (mode == 2) return (ReadData((byte)(0x70 + amp)));
			return 0x00;
		}

		public Byte ReadDynamicComp(int amp)
		{
			return (ReadComp(amp, 2));
		}

		public Byte ReadStaticComp(int amp)
		{
			return (ReadComp(amp, 1));
		}

		public void WritePcbInfo(int pcbNo, int batchNo, int batchMonth, int batchYear)
		{
			WritePcbNo(pcbNo);
			WriteBatch(batchNo, batchMonth, batchYear);
		}

		public void WriteSensorInfo(int eqNo, int sensorType, int calibYear, int calibMonth, int calibDay)
		{
			WriteEqNo(eqNo);
			WriteSensorType(sensorType);
			WriteCalibrationDate(calibYear, calibMonth, calibDay);
		}

		/// <summary>
		/// The int is split little-endian by BitConverter, matching ReadEqNo's BitConverter.ToInt32
		/// on the same addresses.
		/// </summary>
		public void WriteEqNo(int eqNo)
		{
			byte[] bytes = BitConverter.GetBytes(eqNo);
			WriteData(0x01, bytes[0]);
			WriteData(0x02, bytes[1]);
			WriteData(0x03, bytes[2]);
			WriteData(0x04, bytes[3]);
		}

		public void WritePcbNo(int pcbNo)
		{
			byte[] bytes = BitConverter.GetBytes(pcbNo);
			WriteData(0x10, bytes[0]);
			WriteData(0x11, bytes[1]);
			WriteData(0x12, bytes[2]);
			WriteData(0x13, bytes[3]);
		}

		public void WriteSensorType(int sensorType)
		{
			WriteData(0x30, (byte)sensorType);
		}

		/// <summary>
		/// The casts keep only the low byte. For example, a year of 2024 is stored as 232.
		/// </summary>
		public void WriteCalibrationDate(int calibYear, int calibMonth, int calibDay)
		{
			WriteData(0x40, (byte)calibYear);
			WriteData(0x41, (byte)calibMonth);
			WriteData(0x42, (byte)calibDay);
		}

		public void WriteBatch(int batchNo, int batchMonth, int batchYear)
		{
			WriteData(0x50, (byte)batchNo);
			WriteData(0x51, (byte)batchMonth);
			WriteData(0x52, (byte)batchYear);
		}

		public void WriteRaw(Byte[] data)
		{
			try
			{
				_serialPort.Write(data, 0, data.Length);
			}
			catch (Exception) { }
		}

		/// <summary>
		/// This is the inverse of ReadMixer. 1,000,000 × 2 × 1,048,576 / 4,000,000 = 524,288, which
		/// is sent as 0x00, 0x00, 0x08. A negative frequency makes Convert.ToUInt32 throw. A value
		/// whose top byte exceeds 255 makes Convert.ToByte throw before that byte is written.
		/// </summary>
		public void WriteMixer(double mixer)
		{
			double f_xo = 4000000;
			double fPCon = 1048576;
			uint iMixer;
			iMixer = Convert.ToUInt32(Math.Round(mixer * 2 * fPCon / f_xo));
			WriteData(0x6C, Convert.ToByte((iMixer % 0x100)));
			WriteData(0x6D, Convert.ToByte((iMixer % 0x10000) / 0x100));
			WriteData(0x6E, Convert.ToByte((iMixer / 0x10000)));
		}

		/// <summary>
		/// This is the inverse of ReadSensorComp. For example, 6 dB becomes about 1.995, which is
		/// sent as the four bytes of a float.
		/// </summary>
		public void WriteSensorComp(double comp)
		{
			comp = (float)Math.Pow(10, ((double)comp / 20));
			byte[] bytesToSend = BitConverter.GetBytes((float)comp);
			WriteData(0x90, bytesToSend[0]);
			WriteData(0x91, bytesToSend[1]);
			WriteData(0x92, bytesToSend[2]);
			WriteData(0x93, bytesToSend[3]);
		}

		/// <summary>
		/// Any mode other than 1 or 2 writes nothing.
		/// </summary>
		public void WriteComp(int amp, int mode, byte comp)
		{
			if (mode == 1) WriteData((byte)(0x80 + amp), comp);
			if (mode == 2) WriteData((byte)(0x70 + amp), comp);
		}

		public void WriteComp(int amp, int mode, sbyte comp)
		{
			if (mode == 1) WriteData((byte)(0x80 + amp), comp);
			if (mode == 2) WriteData((byte)(0x70 + amp), comp);
		}

		public void WriteDynamicComp(int amp, byte comp)
		{
			WriteComp(amp, 2, comp);
		}

		public void WriteStaticComp(int amp, byte comp)
		{
			WriteComp(amp, 1, comp);
		}

		/// <summary>
		/// Amplifier 0 is reset to 4 and amplifiers 1 to 3 are reset to 0. Any mode other than 1 or
		/// 2 writes nothing.
		/// </summary>
		public void ResetComp(int mode)
		{
			if (mode == 1) // 1= static, 2=dynamic
			{
				WriteStaticComp(0, 4);
				WriteStaticComp(1, 0);
				WriteStaticComp(2, 0);
				WriteStaticComp(3, 0);
			}
			if (mode == 2)
			{
				WriteDynamicComp(0, 4);
				WriteDynamicComp(1, 0);
				WriteDynamicComp(2, 0);
				WriteDynamicComp(3, 0);
			}
		}

		public void WriteDynamicComp(int amp, sbyte comp)
		{
			WriteComp(amp, 2, comp);
		}

		public void WriteStaticComp(int amp, sbyte comp)
		{
			WriteComp(amp, 1, comp);
		}

		/// <summary>
		/// Only the low byte of gain is sent.
		/// </summary>
		public void WriteGain(int gain)
		{
			WriteData(0x61, (byte)gain);
		}

		public void WriteMode(int mode)
		{
			WriteData(0x62, (byte)mode);
		}

		#endregion PUPLIC METHODS

	}//end Class

}//end namespace
