/*
 * Models the first-generation T-Sonic sensor board over a serial port: it detects and identifies
 * the board, reads and writes its two PWM calibration levels with their before/after RMS readings,
 * and runs button, LED and boost commands. Detection and identity checks go through
 * PortNameChange, IsConnected and GetId, and only a matching product id marks the board as
 * detected. Command methods build a frame with BuildCommand into FMessage, write it, and judge
 * success by comparing FResponse with what was sent. The level fields are shared by SetData,
 * FromCSV, SetLevelPWMValue and Calibrate, so whichever ran last decides what ToCSV and
 * CalibrationMessage report.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using GARRALIA.SharedClasses.Enums;
using SingletonLogger;
using WebserviceInterface.Struct;

namespace SensorReadOut.TSONIC
{
    /// <summary>
    /// Board-specific subclass of TSonic; the constructor fixes PcbType to the first-generation
    /// type, and the overrides supply its name, data size, two buttons and two PWM levels.
    /// </summary>
    public class TSonic1 : TSonic
    {
        /// <summary>
        /// Optional sink for progress text during detection; every call uses ?.Invoke, so leaving
        /// it null just silences those messages.
        /// </summary>
        public DelegateDisplayLog delegateDisplayMessageInForm;

        /// <summary>
        /// Level 1 is written to the CSV as "LowLevel" and level 2 as "HighLevel"; both are also
        /// sent to the EEPROM by Calibrate in that order.
        /// </summary>
        public byte PWMLevel1;
        public byte PWMLevel2;
        /// <summary>
        /// RMS readings taken before and after calibration for each level, stored by
        /// SetLevelPWMValue and round-tripped through the CSV columns 12 to 15.
        /// </summary>
        public float Level1Before;
        public float Level1After;
        public float Level2Before;
        public float Level2After;
        /// <summary>
        /// Set only after a successful DetectTSonic, so it keeps the last port on which the board
        /// was found.
        /// </summary>
        public string portName;
        /// <summary>
        /// Counts successful detections; it is used only to log the "connected" message on the
        /// first one.
        /// </summary>
        private int i;
        public TSonic1()
        {
            PcbType = PcbType.TSonic1st;
        }

        /// <summary>
        /// Switches to the given port and keeps the port open when the board answers with the
        /// TS_1ST id; otherwise it closes the port and clears Detected. The device type is set on
        /// every path, including failure.
        /// </summary>
        public override bool DetectTSonic(string portName)
        {
            var result = false;
            PortNameChange(portName);

            delegateDisplayMessageInForm?.Invoke("Trying to open " + portName, LogLevel.Info, false);

            if (IsConnected())
            {
                delegateDisplayMessageInForm?.Invoke("Port " + portName + " opened", LogLevel.Info, false);

                // ReadData runs only after the id matches, so data is never read from a different
                // product.
                if (GetId(portName) == (byte)GarraliaTProduct.TS_1ST)
                {
                    Detected = true;
                    ReadData();
                    // With i at 0 the message is logged; i is then raised, so later re-detections
                    // on any port stay quiet.
                    if (i == 0)
                    {
                        LogMessage("TSonic connected on port " + portName, false);
                    }

                    this.portName = portName;
                    result = true;
                    i++;

                }
                else
                {
                    Detected = false;
                    // Port is closed only here; when IsConnected failed there is nothing to close.
                    FCommPort.Close();
                }
            }
            else
            {
                Detected = false;
            }

            DeviceInfo.p_DeviceType = DeviceType.SensorReadOut;
            return result;
        }
        /// <summary>
        /// Unlike DetectTSonic, this probe changes no state on the object apart from the port name,
        /// and it always disconnects, even when an exception escapes.
        /// </summary>
        public bool IsTSonic1(string portName)
        {
            var result = false;
            try
            {
                PortNameChange(portName);
                if (IsConnected())
                {
                    if (GetId(portName) == (byte)GarraliaTProduct.TS_1ST)
                    {
                        result = true;
                    }
                }
            }
            finally
            {
                // Disconnect in finally leaves the port closed whatever the id check returned.
                Disconnect();
            }
            return result;
        }
        /// <summary>
        /// Reuses the current port name through Reconnect, checks the id, and always disconnects
        /// afterwards, so callers must reopen the port before sending more commands.
        /// </summary>
        public bool IsTSonicConnected()
        {
            var result = false;
            try
            {
                if (Reconnect())
                {
                    if (GetId(FCommPort.PortName) == (byte)GarraliaTProduct.TS_1ST)
                    {
                        result = true;
                    }
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // Access errors are rethrown as a new exception with the same message; any other
                // exception still passes through the finally block and disconnects.
                throw new UnauthorizedAccessException(ex.Message);
            }
            finally
            {
                Disconnect();
            }
            return result;
        }

        public void ClosePort()
        {
            if (FCommPort != null)
            {
                FCommPort.Close();
            }
        }

        /// <summary>
        /// Opens only if the port object exists and is not already open, then reports the resulting
        /// open state.
        /// </summary>
        public bool OpenPort()
        {
            if (FCommPort != null)
            {
                if (!FCommPort.ISOpen())
                {
                    FCommPort.Open();
                }
            }
            return FCommPort.ISOpen();
        }

        public override string Name()
        {
            return "T-Sonic1";
        }

        /// <summary>
        /// Size in bytes of the board's data block, used by the base class.
        /// </summary>
        protected override int DataSize()
        {
            return 18;
        }
        public override byte NbButton()
        {
            return 2;
        }

        public override string ButtonName(byte button)
        {
            if (button == 0)
                return "On/Off";
            if (button == 1)
                return "Boost";
            return string.Empty;
        }

        /// <summary>
        /// Fills the reference signal, PWM range, default PWM value and gain for level 1 or 2; any
        /// other level gets all zeros. For example, level 2 gives reference 90, range 0 to 90,
        /// default 43 and gain 0.
        /// </summary>
        public override void GetPWMInfo(byte level, ref float pwm_ref_signal,
            ref byte pwm_min, ref byte pwm_max, ref byte pwm_ref, ref byte gain)
        {
            if (level == 1)
            {
                pwm_ref_signal = 70.0f;
                pwm_min = 0;
                pwm_max = 50;
                // Default comes from GetDefaultPWMLevel, so level 1 gets 23 and level 2 gets 43.
                pwm_ref = GetDefaultPWMLevel(1);
                gain = 30;
            }
            else if (level == 2)
            {
                pwm_ref_signal = 90.0f;
                pwm_min = 0;
                pwm_max = 90;
                pwm_ref = GetDefaultPWMLevel(2);
                gain = 0;
            }
            else
            {
                pwm_ref_signal = 0;
                pwm_min = 0;
                pwm_max = 0;
                pwm_ref = 0;
                gain = 0;
            }
        }

        /// <summary>
        /// The base class parses the shared fields first; this override then takes the two PWM
        /// levels from bytes 21 and 22 of the same buffer.
        /// </summary>
        public override void SetData(byte[] value)
        {
            base.SetData(value);

            // Byte 21 maps to level 1 and byte 22 to level 2, matching the order used by
            // WriteLevel.
            PWMLevel1 = value[21];
            PWMLevel2 = value[22];
        }
        public byte[] GetLevelValues()
        {
            return new byte[] { PWMLevel1, PWMLevel2 };
        }
        public float[] GetBeforeValues()
        {
            return new float[] { Level1Before, Level2Before };
        }
        public float[] GetAfterValues()
        {
            return new float[] { Level1After, Level2After };
        }
        /// <summary>
        /// Same fixed reference signals as GetPWMInfo, with index 0 for level 1 and index 1 for
        /// level 2.
        /// </summary>
        public float[] GetRefValues()
        {
            return new float[] { 70.0f, 90.0f };
        }
        /// <summary>
        /// Any level other than 1, including 0 or 3, falls through to the level 2 default of 43.
        /// </summary>
        public override byte GetDefaultPWMLevel(byte level)
        {
            if (level == 1)
                return 23;
            else
                return 43;
        }
        /// <summary>
        /// Parses a line produced by ToCSV; fields are split on ';' and read by position.
        /// </summary>
        public override bool FromCSV(string csv)
        {
            var splitdata = csv.Split(new[] { ';' });

            // ToCSV writes 17 fields, and the check requires at least that many, although only
            // fields 0 to 15 are read; the operator field at index 16 is ignored. A line with
            // fewer fields returns false without changing anything, but a field that fails to
            // convert throws after earlier fields are already assigned.
            if (splitdata.Length >= 17)
            {
                EquipmentNumber = Convert.ToUInt32(splitdata[0]);
                PcbNumber = Convert.ToUInt32(splitdata[1]);
                SetPCBIdFromHex(splitdata[2]);
                FirmwareRev = splitdata[3];
                CalibratedDay = Convert.ToByte(splitdata[4]);
                CalibratedMonth = Convert.ToByte(splitdata[5]);
                CalibratedYear = Convert.ToByte(splitdata[6]);
                BatchNr = Convert.ToByte(splitdata[7]);
                BatchMonth = Convert.ToByte(splitdata[8]);
                BatchYear = Convert.ToByte(splitdata[9]);
                PWMLevel1 = Convert.ToByte(splitdata[10]);
                PWMLevel2 = Convert.ToByte(splitdata[11]);
                Level1Before = Convert.ToSingle(splitdata[12]);
                Level1After = Convert.ToSingle(splitdata[13]);
                Level2Before = Convert.ToSingle(splitdata[14]);
                Level2After = Convert.ToSingle(splitdata[15]);
                return true;
            }
            else
            {
                return false;
            }
        }

        public override string ToCSV()
        {
            // The PCB id bytes become two uppercase hex digits each, for example bytes 0x0A,0xFF
            // give "0AFF", which SetPCBIdFromHex reads back in FromCSV.
            var idToWrite = string.Concat(PCBIdArray.Select(b => b.ToString("X2")));
            var csv = new Dictionary<string, string>
            {
                {"EquipmentNr", EquipmentNumber.ToString() },
                {"PcbNr", PcbNumber.ToString() },
                {"PcbId", idToWrite },
                {"Firmware", FirmwareRev },
                {"CalibrationDay", CalibratedDay.ToString() },
                {"CalibrationMonth", CalibratedMonth.ToString() },
                {"CalibrationYear", CalibratedYear.ToString() },
                {"BatchNr", BatchNr.ToString() },
                {"BatchMonth", BatchMonth.ToString() },
                {"BatchYear", BatchYear.ToString() },
                {"LowLevel", PWMLevel1.ToString() },
                {"HighLevel", PWMLevel2.ToString() },
                {"LowLevelBefore", Level1Before.ToString() },
                {"LowLevelAfter", Level1After.ToString() },
                {"HighLevelBefore", Level2Before.ToString() },
                {"HighLevelAfter", Level2After.ToString() },
                {"Operator", Environment.MachineName + "\\" + Environment.UserName },
            };

            // Only the values are joined with ';'; the dictionary keys act as labels in the code
            // and are not written out.
            return string.Join(";", csv.Select(x => x.Value).ToArray());
        }

        public override bool SetVBoost(byte level)
        {
            // The board takes 0 for level 1 and 1 for any other level, so level 2 and level 0 both
            // send 1.
            byte levelvolt = (byte)(level == 1 ? 0 : 1);
            var oldCallback = FResponseCallback; // We delete oldCallback method but enable to restore at the end of the method to not break everything.

            try
            {
                FResponseCallback = null; 
                BuildCommand(SDTTCommand.cmSelectVBoost, new byte[] { levelvolt });
                FCommPort.Write(FMessage);
                // Success means the response equals the sent frame byte for byte; any difference,
                // or no response, returns false after the callback is restored.
                if (StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage)) return true;
            }
            finally
            {
                FResponseCallback = oldCallback;
            }
            return false;
        }
        /// <summary>
        /// Registers the frame through SendCallback before writing, so the reply for the button
        /// goes to the normal response handler.
        /// </summary>
        public override void TestButton(byte button)
        {
            BuildCommand(SDTTCommand.cmGetButton, new byte[] { button });
            SendCallback(FMessage);
            FCommPort.Write(FMessage, 0);
        }
        /// <summary>
        /// Walks the RGB LED through gray, red, blue and light green, telling the UI which color to
        /// expect through FTestLedCallback before each step. Every step sends two cmRGBControl
        /// codes and stops with false as soon as a reply differs from the frame sent.
        /// </summary>
        public bool TestLed()
        {
            var oldCallback = FResponseCallback;    // We delete oldCallback method but enable to restore at the end of the method to not break everything.
            try
            {
                LogMessage("Led test started.",false);
                FResponseCallback = null;
                FTestLedCallback?.Invoke(Color.Gray);
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0x03 }); //0
                FCommPort.Write(FMessage);

                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage)) return false;

                // Each step pairs a code with the code 4 higher (3 with 7, 0 with 4, 1 with 5, 2
                // with 6), and both must be echoed.
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0x07 });
                FCommPort.Write(FMessage);

                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage)) return false;

                // Leaves each color on for 2.4 seconds so the operator can compare it with the
                // shown color; the full test takes about 10 seconds.
                Thread.Sleep(2400);

                FTestLedCallback?.Invoke(Color.Red);
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0x00 }); //1
                FCommPort.Write(FMessage);
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage)) return false;
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0x04 }); //2
                FCommPort.Write(FMessage);
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage)) return false;

                Thread.Sleep(2400);

                FTestLedCallback?.Invoke(Color.Blue);
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0x01 }); //3
                FCommPort.Write(FMessage);
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage)) return false;
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0x05 }); //4
                FCommPort.Write(FMessage);
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage)) return false;
                Thread.Sleep(2400);

                FTestLedCallback?.Invoke(Color.LightGreen);
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0x02 }); //5
                FCommPort.Write(FMessage);
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage)) return false;
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0x06 }); //6
                FCommPort.Write(FMessage);
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage)) return false;
                
                Thread.Sleep(2400);
                LogMessage("Led test finished.", false);
                FTestLedCallback?.Invoke(Color.Gray);

                // The closing gray step repeats the first pair but ignores the replies, so the
                // method returns true once all four colors were echoed.
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0x03 }); //0
                FCommPort.Write(FMessage);

                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0x07 });
                FCommPort.Write(FMessage);

            }
            finally
            {
                FResponseCallback = oldCallback; // We restore oldCallback method when the led test is done

            }

            return true;
        }
        /// <summary>
        /// Level numbers other than 1 or 2 are ignored without error.
        /// </summary>
        public override void SetLevelPWMValue(byte level_nr, byte pwm_value, float rmsBefore, float rmsAfter)
        {
            if (level_nr == 1)
            {
                PWMLevel1 = pwm_value;
                Level1Before = rmsBefore;
                Level1After = rmsAfter;
            }
            else if (level_nr == 2)
            {
                PWMLevel2 = pwm_value;
                Level2Before = rmsBefore;
                Level2After = rmsAfter;
            }
        }
        /// <summary>
        /// Returns 0 for an unknown level, the same as an unset level, so callers cannot tell the
        /// two apart.
        /// </summary>
        public override byte GetLevelPWMValue(byte level_nr)
        {
            if (level_nr == 1)
                return PWMLevel1;
            else if (level_nr == 2)
                return PWMLevel2;
            else
                return 0;
        }
        public override float GetRmsAfter(byte level_nr)
        {
            if (level_nr == 1)
                return Level1After;
            else if (level_nr == 2)
                return Level2After;
            else
                return 0.0f;
        }

        public override float GetRmsBefore(byte level_nr)
        {
            if (level_nr == 1)
                return Level1Before;
            else if (level_nr == 2)
                return Level2Before;
            else
                return 0.0f;
        }
        /// <summary>
        /// Writes both levels in one EEPROM command, low value first and then high value, after the
        /// two fixed prefix bytes.
        /// </summary>
        private bool WriteLevel(byte low_value, byte high_value)
        {
            var oldCallback = FResponseCallback;
            try
            {
                BuildCommand(SDTTCommand.cmWriteEeprom, new byte[] { 0x10, 0x02, low_value, high_value });
                SendCallback(FMessage);
                FCommPort.Write(FMessage);
                // ResponseValid decides success here instead of a plain byte comparison with the
                // sent frame.
                if (ResponseValid(FMessage, FResponse)) return true;

            }
            finally
            {
                FResponseCallback = oldCallback;
            }
            return false;
        }
        /// <summary>
        /// The level fields are updated before the write, so they hold the new values even when the
        /// EEPROM write fails and false is returned. The signature and calibration date are written
        /// only after the levels were accepted.
        /// </summary>
        public bool Calibrate(byte low_level, byte high_level)
        {
            PWMLevel1 = low_level;
            PWMLevel2 = high_level;

            if (WriteLevel(low_level, high_level))
            {
                WriteSignature(0x55);
                WriteCalibrationDate();
                return true;
            }
            return false;
        }

        public override string CalibrationMessage()
        {
            if (Calibrated())
            {
                // Shows the calibration date followed by both levels, for example "(23 - 43)" with
                // the default levels.
                return calibrated_date.ToString("yyyy-MM-dd") + $"({PWMLevel1} - {PWMLevel2})";
            }
            return "NO CALIBRATE";
        }
    }
}
