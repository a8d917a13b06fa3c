using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace Keithley
{
	/// <summary>
	/// Mono's SerialPort never raises DataReceived (the .NET Framework does). Under Mono, Start
	/// watches the open port and raises DataReceived each time more bytes wait in its receive buffer;
	/// under the .NET Framework it does nothing.
	/// </summary>
	static class MonoDataReceived
	{
		public static void Start(SerialPort port)
		{
			if (Type.GetType("Mono.Runtime") == null)
				return;
			MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
			ConstructorInfo args = typeof(SerialDataReceivedEventArgs).GetConstructor(BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(SerialData) }, null);
			if (raise == null || args == null)
				return;
			Thread thread = new Thread(() =>
			{
				int seen = 0;
				try
				{
					while (port.IsOpen)
					{
						// as the .NET Framework does, the event is raised on a thread-pool thread, one at
						// a time, and only while bytes still wait (a reader may have taken them; Mono has no
						// ReceivedBytesThreshold, the default 1 is meant)
						int waiting = port.BytesToRead;
						if (waiting > seen)
							ThreadPool.QueueUserWorkItem(_ =>
							{
								lock (port)
									if (port.IsOpen && port.BytesToRead > 0)
										raise.Invoke(port, new[] { args.Invoke(new object[] { SerialData.Chars }) });
							});
						seen = waiting;
						Thread.Sleep(20);
					}
				}
				catch (Exception) { }
			}) { IsBackground = true, Name = "DataReceived (Mono)" };
			thread.Start();
		}
	}
}
