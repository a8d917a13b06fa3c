using System;
using System.IO.Ports;
using System.Threading;
using System.Globalization;

namespace Keithley
{
	public class KeithleyControl
	{
		private SerialPort _serialport;
		public KeithleyControl(){}
		#region === Events ===
		public class ReadEventArgs : EventArgs
		{
			public double Value { get; set; }
		}
		public delegate void ReadCompletedEventHandler(object sender, ReadEventArgs e);
		public event ReadCompletedEventHandler ReadCompleted;
		protected virtual void OnReadCompleted(ReadEventArgs e)
		{
			if (ReadCompleted != null) { ReadCompleted(this, e); }
		}
		#endregion

		#region === Connection ===
		/// <summary>
		/// Must be called before any other member, because _serialport is only created here.
		/// </summary>
		public void Connect(string Port, int BaudRate)
		{
			_serialport = new SerialPort(Port, BaudRate, Parity.None, 8, StopBits.One);
			_serialport.DataReceived +=_serialport_DataReceived;
			_serialport.Handshake = Handshake.None;
			_serialport.Close(); _serialport.Open();
			MonoDataReceived.Start(_serialport);
			//Reset the device to the default State
            _serialport.WriteLine("*RST");
            //Adjust the Function
            _serialport.WriteLine(":SENSE:FUNC 'VOLT:AC'");//VOLT:AC,RES,FRES etc.
		}
		public void Disconnect()
		{
			_serialport.Close();
		}
		#endregion

		#region === Read ===
		/// <summary>
		/// Returns right after sending READ?; the value arrives later through ReadCompleted.
		/// </summary>
		public void ReadValue()
		{ 
			Thread.Sleep(1000);
			_serialport.WriteLine("READ?");
		}

		public void ReadId(ref int id)
		{
			// Unhook the reading handler so it cannot consume the identification reply and try to
			// parse it as a number.
			_serialport.DataReceived -= _serialport_DataReceived;
			try
			{
			SerialPortWatcher watcher = new SerialPortWatcher(_serialport);

			_serialport.WriteLine("*IDN?");

			// Waits for up to 58 bytes of reply, giving up after 2000 ms.
			watcher.WaitForBytes(58, 2000);

			// Only the exact pair "\n\r" is removed, not "\r\n" or a lone "\n".
			string[] result =_serialport.ReadExisting().Replace("\n\r", "").Split(',');
			if (result != null && result.Length != 0)
			{
				// Four comma-separated fields are expected; the third is taken as the serial
				// number. If it is not an integer, id keeps the value passed in.
				if (result.Length == 4) // Keithley
				{
					if (int.TryParse(result[2], out _))
						id = int.Parse(result[2]);
				}
				else
					throw new Exception("Error reading Keithley ID");
			}
			else
				throw new Exception("Error reading Keithley ID");

			}
			finally
			{
				_serialport.DataReceived += _serialport_DataReceived;
			}
		}

		private void _serialport_DataReceived(object sender, EventArgs e)
		{
			//Force en-US culture
			System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");

			// Give the device time to send the complete response
			System.Threading.Thread.Sleep(100);
			string result =_serialport.ReadExisting();
			result = result.Replace("\n\r", "");
			// These styles accept replies like "+1.234E-03", which gives 0.001234. Under en-US,
			// "1,234" parses as 1234.
			NumberStyles styles = 	NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite |
									NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign |
									NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent;
			// DataReceived runs on a thread-pool thread, so subscribers are called there and a
			// FormatException surfaces on that thread.
			OnReadCompleted(new ReadEventArgs() { Value = ConvertValue(result, styles) });
		}

		private static double ConvertValue(string value, NumberStyles styles)
		{
			try
			{
				return double.Parse(value, styles);
			}
			catch (FormatException)
			{
				throw;
			}
		}
		#endregion
	}

	public static class SerialPortExtensions
	{
		/// <summary>
		/// Waits for a number of bytes to arrive on the specified <paramref name="port"/>.  This method blocks the calling thread
		/// until the condition is satisfied or the <paramref name="millisecondsTimeout"/> is exceeded,
		/// in which case it throws an <see cref="TimeoutException"/>.
		/// </summary>
		/// <param name="port">The <see cref="SerialPort"/> to monitor.</param>
		/// <param name="count">The number of bytes to wait for.</param>
		/// <param name="millisecondsTimeout">The number of milliseconds to wait for the specified characters to arrive before timing out.</param>
		/// <exception cref="ArgumentNullException">If <paramref name="port"/> is null.</exception>
		public static void WaitForBytes(this SerialPort port, int count, int millisecondsTimeout)
		{
			if (port == null) throw new ArgumentNullException("port");

			// If we already have enough data, no need to wait for more.
			if (port.BytesToRead >= count) return;

			using (var watcher = new SerialPortWatcher(port))
			{
				watcher.WaitForBytes(count, millisecondsTimeout);
			}
		}

		/// <summary>
		/// Waits for a number of bytes to arrive on the specified <paramref name="port"/>.  This method blocks the calling thread
		/// until the condition is satisfied or <see cref="SerialPort.ReadTimeout"/> is exceeded, in which case
		/// it throws an <see cref="TimeoutException"/>.
		/// </summary>
		/// <param name="port">The <see cref="SerialPort"/> to monitor.</param>
		/// <param name="count">The number of bytes to wait for before returning.</param>
		/// <exception cref="ArgumentNullException">If <paramref name="port"/> is null.</exception>
		public static void WaitForBytes(this SerialPort port, int count)
		{
			if (port == null) throw new ArgumentNullException("port");

			port.WaitForBytes(count, port.ReadTimeout);
		}
	}
}
