using System;
using System.IO.Ports;
using System.Threading;

namespace Keithley
{
	/// <summary>
	/// Watches a serial port's receive buffer: WaitForBytes blocks until the given number of bytes
	/// is waiting or the timeout passes (TimeoutException).
	/// </summary>
	public sealed class SerialPortWatcher : IDisposable
	{
		private SerialPort _port;

		public SerialPortWatcher(SerialPort port)
		{
			if (port == null) throw new ArgumentNullException("port");
			_port = port;
		}

		public void WaitForBytes(int count, int millisecondsTimeout)
		{
			DateTime end = DateTime.Now.AddMilliseconds(millisecondsTimeout);
			while (_port.BytesToRead < count)
			{
				if (DateTime.Now >= end)
					throw new TimeoutException(string.Format("{0} bytes did not arrive within {1} ms.", count, millisecondsTimeout));
				Thread.Sleep(10);
			}
		}

		public void Dispose()
		{
			_port = null;
		}
	}
}
