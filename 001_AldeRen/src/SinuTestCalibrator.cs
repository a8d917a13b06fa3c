/*
 * Searches the device's potentiometer positions for the setting whose Keithley reading best
 * matches a reference voltage, using a bisection driven by meter callbacks. Calibrate moves the
 * pots and requests one reading. When it completes, _keithley_ReadCompleted hands it to
 * SetReturnValue, which files it in the current CalibrationRange, lets the range narrow itself,
 * and calls Calibrate again. The tune pot is searched first, then the fine pot alone over 0 to
 * 1023, and Calibrated is raised after both.
 */
using System;
using Keithley;

namespace AldeRen
{
	using KeithleyControl = Keithley.KeithleyControl;
	public class SinuTestCalibrator
	{
		#region Helper Classes

		/// <summary>
		/// Holds one bisection interval from Low to High, its midpoint Check and up to four
		/// readings. A reading of exactly zero counts as not yet taken, and every reading setter
		/// re-runs SetRanges.
		/// </summary>
		public class CalibrationRange
		{
			public enum CalibrationMode { Unknown, Tune, FineTune };
			public enum CalibrationState { Unknown, InitLow, InitHigh, CheckLow, CheckHigh };

			int _initlow;
			int _inithigh;
			int _low;
			int _high;
			int _check;
			double _lowValue;
			double _highValue;
			double _checkLowValue;
			double _checkHighValue;
			double _referenceValue;
			CalibrationMode _mode;
			bool _rangeCalibrated;

			public bool RangeCalibrated
			{
				get { return _rangeCalibrated; }
			}

			public CalibrationMode Mode
			{
				get { return _mode; }
				set { _mode = value; }
			}

			public int Low
			{
				get { return _low; }
			}
			public int High
			{
				get { return _high; }
			}
			public double ReferenceValue
			{
				get { return _referenceValue; }
			}
			public int Check
			{
				get { return _check; }
			}

			public double LowValue
			{
				get { return _lowValue; }
				set { _lowValue = value; SetRanges(); }
			}
			public double HighValue
			{
				get { return _highValue; }
				set { _highValue = value; SetRanges(); }
			}
			public double CheckLowValue
			{
				get { return _checkLowValue; }
				set { _checkLowValue = value; SetRanges(); }
			}
			public double CheckHighValue
			{
				get { return _checkHighValue; }
				set { _checkHighValue = value; SetRanges(); }
			}

			public CalibrationRange(int low, int high, double referenceValue)
			{
				_initlow = low;
				_inithigh = high;
				_low = _initlow;
				_high = _inithigh;
				_referenceValue = referenceValue;
			}
			public void Log(string _title)
			{
				Console.WriteLine(string.Format("******************* {0}", _title));
				Console.WriteLine(string.Format("** State          : {0}", State));
				Console.WriteLine(string.Format("** Ref value      : {0}", _referenceValue));
				Console.WriteLine(string.Format("** Low            : {0}", _low));
				Console.WriteLine(string.Format("** High           : {0}", _high));
				Console.WriteLine(string.Format("** LowValue       : {0}", _lowValue));
				Console.WriteLine(string.Format("** HighValue      : {0}", _highValue));
				Console.WriteLine(string.Format("** CheckLowValue  : {0}", _checkLowValue));
				Console.WriteLine(string.Format("** CheckHighValue : {0}", _checkHighValue));
				Console.WriteLine(string.Format("** Check          : {0}", _check));
				Console.WriteLine();
			}
			/// <summary>
			/// The first empty reading decides the next measurement, in the order low end, high
			/// end, check at low, check at high. The result is Unknown only while all four are
			/// filled.
			/// </summary>
			public CalibrationState State
			{
				get
				{
					if (_lowValue == 0) return CalibrationState.InitLow;
					if (_highValue == 0) return CalibrationState.InitHigh;
					if (_checkLowValue == 0) return CalibrationState.CheckLow;
					if (_checkHighValue == 0) return CalibrationState.CheckHigh;

					return CalibrationState.Unknown;
				}
			}
			private CalibrationRange SetRanges()
			{
				Log("SetRanges - START");
				// Narrowing happens only once all four readings exist. The branches are written
				// for readings that fall as the position rises, so LowValue sits above the
				// reference and HighValue below it.
				if (_lowValue != 0 && _highValue != 0 && _checkLowValue != 0 && _checkHighValue != 0)
				{
					if (_high == _low)
					{
						_rangeCalibrated = true;
					}
					else if (_high - _low == 1)
					{
						// With adjacent bounds, the end whose reading is nearer the reference is
						// kept. For example, low 500 at 2.10 V, high 501 at 1.90 V and a reference
						// of 2.05 give 0.05 against 0.15, so High becomes 500.
						if (_lowValue - _referenceValue > _referenceValue - _highValue)
							_low = _high;
						else
							_high = _low;
					}
					else if (_referenceValue < _checkLowValue && _referenceValue > _checkHighValue)
					{
						// Here the reference lies between the two readings taken at Check. One
						// bound moves to Check, keeping the half on the side of the nearer
						// reading.
						if (_checkLowValue - _referenceValue > _referenceValue - _checkHighValue)
							_low = _check;
						else
							_high = _check;
					}
					else if (_referenceValue < _lowValue && _referenceValue > _checkLowValue)
					{
						// The reference lies between the low-end and check readings, so the lower
						// half is kept and the check-at-low reading becomes the new high-end
						// reading.
						_high = _check;
						_highValue = _checkLowValue;
					}
					else if (_referenceValue > _highValue && _referenceValue < _checkLowValue)
					{
						// The reference lies between the high-end and check readings, so the upper
						// half is kept and the check-at-low reading becomes the new low-end
						// reading.
						_low = _check;
						_lowValue = _checkLowValue;
					}

					// Clearing both check readings makes State ask for CheckLow again at the new
					// midpoint. If no branch matched, the bounds stay put and the same Check is
					// measured again.
					_checkLowValue = 0;
					_checkHighValue = 0;
				}

				// Integer midpoint, recomputed on every setter call; bounds 0 and 1023 give 511.
				_check = _low + (_high - _low) / 2;

				Log("SetRanges - END");

				return this;
			}
		}

		#endregion

		#region Events & delegates

		public delegate void SendMessageEventHandler(object sender, SendMessageEventArgs e);
		public event SendMessageEventHandler SendMessage;

		public class SendMessageEventArgs : EventArgs
		{
			public string Message { get; set; }
		}

		protected virtual void OnSendMessage(SendMessageEventArgs e)
		{
			if (SendMessage != null) SendMessage(this, e);
		}

		public delegate void CalibratedEventHandler(object sender, EventArgs e);

		public event CalibratedEventHandler Calibrated;

		protected virtual void OnCalibrated(EventArgs e)
		{
			if (Calibrated != null) Calibrated(this, e);
		}

		#endregion

		#region private fields

		SinuTestCommunication _sinutest;
		CalibrationRange _calibrationRange;
		KeithleyControl _keithley = new KeithleyControl();
		int _tunePotValue;
		int _finetunePotValue;

		#endregion

		/// <summary>
		/// Each get queries the meter through ReadId.
		/// </summary>
		public int KeitleyId
		{
			get
			{
				int Id = 0;
				_keithley.ReadId(ref Id);
				return Id;
			}
		}
		public int TunePot { get; set; }
		public int FinetunePot { get; set; }

		public int TunePotValue
		{
			get { return _tunePotValue; }
		}
		public int FinetunePotValue
		{
			get { return _finetunePotValue; }
		}
		public int CheckValue
		{
			get { return _calibrationRange.Check; }
		}
		public CalibrationRange Range
		{
			get { return _calibrationRange; }
			set { _calibrationRange = value; }
		}

		/// <summary>
		/// Connects the meter at 9600 baud and subscribes the read callback that advances the
		/// search.
		/// </summary>
		public SinuTestCalibrator(SinuTestCommunication sinutest, string keitleyComPort)
		{
			_sinutest = sinutest;
			_keithley = new KeithleyControl();
			_keithley.Connect(keitleyComPort, 9600);
			_keithley.ReadCompleted += _keithley_ReadCompleted;
		}
		/// <summary>
		/// Runs once per completed reading. It reports the reading, files it by State, then either
		/// requests the next reading or closes the current phase.
		/// </summary>
		private void SetReturnValue(double value)
		{
			_calibrationRange.Log("SetReturnValue - START");
			switch (_calibrationRange.Mode)
			{
				case CalibrationRange.CalibrationMode.Tune:
					SendMessage(this, new SendMessageEventArgs() { Message = string.Format("Pot{0}: {1}  -  Keithley:{2} V ", TunePot, _calibrationRange.Check, value) });
					break;

				case CalibrationRange.CalibrationMode.FineTune:
					SendMessage(this, new SendMessageEventArgs() { Message = string.Format("Pot{0}: {1}  -  Keithley:{2} V ", FinetunePot, _calibrationRange.Check, value) });
					break;
			}

			// State is read before the store, so the value fills exactly the slot the pending
			// measurement was taken for.
			switch (_calibrationRange.State)
			{
				case CalibrationRange.CalibrationState.InitLow: _calibrationRange.LowValue = value; break;
				case CalibrationRange.CalibrationState.InitHigh: _calibrationRange.HighValue = value; break;
				case CalibrationRange.CalibrationState.CheckLow: _calibrationRange.CheckLowValue = value; break;
				case CalibrationRange.CalibrationState.CheckHigh: _calibrationRange.CheckHighValue = value; break;
			}

			if (_calibrationRange.Mode == CalibrationRange.CalibrationMode.Tune && !_calibrationRange.RangeCalibrated)
			{
				Calibrate(TunePot, FinetunePot, _calibrationRange);
			}
			else if (_calibrationRange.Mode == CalibrationRange.CalibrationMode.Tune && _calibrationRange.RangeCalibrated)
			{
				_tunePotValue = _calibrationRange.Check;
				SendMessage(this, new SendMessageEventArgs() { Message = string.Format("Pot{0}: Calibrated", TunePot) });

				SendMessage(this, new SendMessageEventArgs() { Message = string.Format("Pot{0}: Calibration Started", FinetunePot) });
				// The fine phase starts from a fresh full range with the same reference. Its empty
				// readings restart the state at InitLow, and the tune pot is not moved again.
				_calibrationRange = new CalibrationRange(0, 1023, _calibrationRange.ReferenceValue);
				_calibrationRange.Mode = CalibrationRange.CalibrationMode.FineTune;
				Calibrate(TunePot, FinetunePot, _calibrationRange);
			}
			else if (_calibrationRange.Mode == CalibrationRange.CalibrationMode.FineTune && !_calibrationRange.RangeCalibrated)
			{
				Calibrate(TunePot, FinetunePot, _calibrationRange);
			}
			else if (_calibrationRange.Mode == CalibrationRange.CalibrationMode.FineTune && _calibrationRange.RangeCalibrated)
			{
				_finetunePotValue = _calibrationRange.Check;
				SendMessage(this, new SendMessageEventArgs() { Message = string.Format("Pot{0}: Calibrated", FinetunePot) });

				Calibrated(this, new EventArgs());
			}

		}
		/// <summary>
		/// Range must be set and TunePot and FinetunePot chosen before calling this. It starts the
		/// tune phase, and every later step comes from meter callbacks.
		/// </summary>
		public void Calibrate()
		{
            SendMessage(this, new SendMessageEventArgs() { Message = string.Format("Pot{0}: Calibration Started", TunePot) });
			_calibrationRange.Mode = CalibrationRange.CalibrationMode.Tune;
			Calibrate(TunePot, FinetunePot, _calibrationRange);
		}
		/// <summary>
		/// Sets the pots for the measurement that State asks for and triggers one reading; the
		/// result arrives later through ReadCompleted.
		/// </summary>
		private void Calibrate(int TunePot, int FinetunePot, CalibrationRange range)
		{
			switch (range.Mode)
			{
				case CalibrationRange.CalibrationMode.Tune:
					// In the tune phase the fine pot is parked at 0 or 1023, so each tune position
					// is read at both ends of the fine span.
					if (range.State == CalibrationRange.CalibrationState.InitLow)
					{
						_sinutest.UpdatePotmeter(false, TunePot, range.Low);
						_sinutest.UpdatePotmeter(false, FinetunePot, 0);
						_keithley.ReadValue();
					}
					else if (range.State == CalibrationRange.CalibrationState.InitHigh)
					{
						_sinutest.UpdatePotmeter(false, TunePot, range.High);
						_sinutest.UpdatePotmeter(false, FinetunePot, 1023);
						_keithley.ReadValue();
					}
					else if (range.State == CalibrationRange.CalibrationState.CheckLow)
					{
						_sinutest.UpdatePotmeter(false, TunePot, range.Check);
						_sinutest.UpdatePotmeter(false, FinetunePot, 0);
						_keithley.ReadValue();
					}
					else if (range.State == CalibrationRange.CalibrationState.CheckHigh)
					{
						_sinutest.UpdatePotmeter(false, TunePot, range.Check);
						_sinutest.UpdatePotmeter(false, FinetunePot, 1023);
						_keithley.ReadValue();
					}
					else
						throw new Exception("Now What??");
					break;

				// In the fine phase only the fine pot moves, and both check readings are taken at
				// the same Check position.
				case CalibrationRange.CalibrationMode.FineTune:
					if (range.State == CalibrationRange.CalibrationState.InitLow)
					{
						_sinutest.UpdatePotmeter(false, FinetunePot, 0);
						_keithley.ReadValue();
					}
					else if (range.State == CalibrationRange.CalibrationState.InitHigh)
					{
						_sinutest.UpdatePotmeter(false, FinetunePot, 1023);
						_keithley.ReadValue();
					}
					else if (range.State == CalibrationRange.CalibrationState.CheckLow)
					{
						_sinutest.UpdatePotmeter(false, FinetunePot, range.Check);
						_keithley.ReadValue();
					}
					else if (range.State == CalibrationRange.CalibrationState.CheckHigh)
					{
						_sinutest.UpdatePotmeter(false, FinetunePot, range.Check);
						_keithley.ReadValue();
					}
					else
						throw new Exception("Now What??");
					break;
			}
		}

		/// <summary>
		/// Every completed read goes straight into SetReturnValue, so each reading advances the
		/// search by one step.
		/// </summary>
		private void _keithley_ReadCompleted(object sender, KeithleyControl.ReadEventArgs e)
		{
			Console.WriteLine(string.Format("Result for {0} : {1}", _calibrationRange.Check, e.Value));
			SetReturnValue(e.Value);
		}
	}
}
