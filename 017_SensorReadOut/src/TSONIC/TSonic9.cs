/*
 * Driver for the board that answers GetId with 2, built on the TSonic base. Each device operation
 * follows the same order: BuildCommand fills FMessage, FCommPort.Write sends it and waits for the
 * reply, and the result comes from comparing FResponse with FMessage, either byte for byte or
 * through ResponseValid. Six PWM levels, indexed by level minus one, hold calibration values; they
 * come from the device data in SetData, from a CSV line, or from SetLevelPWMValue. Calibrate
 * writes them back together with signature 85, which WriteLevel also checks to choose its payload
 * layout. Reference tables and GetPWMInfo supply per-level targets, and the self-tests and BLE
 * helpers drive individual peripherals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;

namespace SensorReadOut.TSONIC
{
    public class TSonic9 : TSonic
    {
        /// <summary>
        /// These fields are filled from device bytes 21 to 29 by SetData and from CSV fields 10 to
        /// 18 by FromCSV.
        /// </summary>
        public byte PairingStatus = 0;
        public byte EnableAutoPowerDown = 0;
        public byte EnableBuzzer = 0;
        public TSonic9TestSegment FTestSegmentCallback = null;
        public delegate void TSonic9TestSegment(int digit1, int digit2);
        /// <summary>
        /// Index is level minus one, so level 1 is PWMLevel[0] and level 6 is PWMLevel[5].
        /// </summary>
        public byte[] PWMLevel = new byte[6];
        /// <summary>
        /// Set only through SetLevelPWMValue; neither SetData nor FromCSV touches RmsBefore or
        /// RmsAfter.
        /// </summary>
        public float[] RmsBefore = new float[6];
        public float[] RmsAfter = new float[6];

        /// <summary>
        /// An empty string means no version has been read yet or the last read failed;
        /// MustUpdateBLE relies on this to decide whether to query the board.
        /// </summary>
        public string BLEStrVersion = string.Empty;
        public TSonic9()
        {
            PcbType = GARRALIA.SharedClasses.Enums.PcbType.TSONIC9;
        }

        public DelegateDisplayLog delegateDisplayMessageInForm;

        public string portName = null;
        int i = 0;
        /// <summary>
        /// On success the port stays open, and the device data and BLE version are read right away.
        /// A port that opens but answers with another id is closed again. Detected is updated in
        /// every branch.
        /// </summary>
        public override bool DetectTSonic(string portName)
        {
            bool result = false;
            PortNameChange(portName);
            delegateDisplayMessageInForm?.Invoke("Trying to open " + portName, GARRALIA.SharedClasses.Enums.LogLevel.Info, false);
            if (IsConnected())
            {
                delegateDisplayMessageInForm?.Invoke("Port " + portName + " opened", GARRALIA.SharedClasses.Enums.LogLevel.Info, false);
                if (GetId(portName) == 2)
                {
                    Detected = true;
                    ReadData();
                    //تست اضافه شده
                    ReadBLEVersion();
                    LogMessage("TSonic connected on port " + portName, false);
                    this.portName = portName;
                    result = true;
                    i++;
                }
                else
                {
                    Detected = false;
                    FCommPort.Close();
                }
            }
            else
                Detected = false;

            return result;
        }

        /// <summary>
        /// Probe only: the finally block disconnects even when an exception escapes, so the port is
        /// always released afterwards.
        /// </summary>
        public bool IsTSonic9(string portName)
        {
            bool result = false;
            try
            {
                PortNameChange(portName);
                if (IsConnected())
                {
                    if (GetId(portName) == 2)
                    {
                        result = true;
                    }
                }


            }
            finally
            {
                Disconnect();
            }

            return result;
        }

        /// <summary>
        /// Reconnects on the current port, checks the id, and always disconnects. An
        /// UnauthorizedAccessException is rethrown as a new exception carrying the same message.
        /// </summary>
        public bool IsTSonicConnected()
        {
            bool result = false;
            try
            {
                if (Reconnect())
                {
                    if (GetId(FCommPort.PortName) == 2)
                    {
                        result = true;
                    }
                }

            }
            catch (System.UnauthorizedAccessException ex)
            {
                throw new System.UnauthorizedAccessException(ex.Message);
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
                FCommPort.Close();
        }

        /// <summary>
        /// Opens only a closed port and returns the open state afterwards. Open swallows
        /// IOException, so false here is the only sign that opening failed.
        /// </summary>
        public bool OpenPort()
        {
            if (FCommPort != null && !FCommPort.ISOpen())
                FCommPort.Open();
            return FCommPort.ISOpen();
        }
        public override string Name()
        {
            return "T-Sonic9";
        }

        protected override int DataSize()
        {
            return 25;
        }


        public override byte NbButton()
        {
            return 3;
        }

        public override string ButtonName(byte button)
        {
            if (button == 0) return "On/Off";
            if (button == 1) return "Up";
            if (button == 2) return "Down";
            return string.Empty;
        }

        /// <summary>
        /// Each level gets a target signal, an allowed PWM window, a reference PWM and a gain. Each
        /// window runs from the previous level's default PWM to the next level's default, with 0
        /// and 90 at the ends. Level 3 gives signal 76, window 20 to 36, gain 20, and a reference
        /// of PWMLevel[2] if calibrated, otherwise 28. Any level outside 1 to 6 zeroes every
        /// output.
        /// </summary>
        public override void GetPWMInfo(byte level, ref float pwm_ref_signal, ref byte pwm_min, ref byte pwm_max, ref byte pwm_ref, ref byte gain)
        {
            if (level == 1)
            {
                pwm_ref_signal = 60;
                pwm_min = 0; pwm_max = 20;
                pwm_ref = GetLevelPWMValue(1);
                gain = 40;
            }
            else if (level == 2)
            {
                pwm_ref_signal = 70;
                pwm_min = 11; pwm_max = 28;
                pwm_ref = GetLevelPWMValue(2);
                gain = 30;
            }
            else if (level == 3)
            {
                pwm_ref_signal = 76;
                pwm_min = 20; pwm_max = 36;
                pwm_ref = GetLevelPWMValue(3);
                gain = 20;
            }
            else if (level == 4)
            {
                pwm_ref_signal = 80;
                pwm_min = 28; pwm_max = 52;
                pwm_ref = GetLevelPWMValue(4);
                gain = 20;
            }
            else if (level == 5)
            {
                pwm_ref_signal = 86;
                pwm_min = 36; pwm_max = 75;
                pwm_ref = GetLevelPWMValue(5);
                gain = 10;
            }
            else if (level == 6)
            {
                pwm_ref_signal = 92;
                pwm_min = 52; pwm_max = 90;
                pwm_ref = GetLevelPWMValue(6);
                gain = 0;
            }
            else
            {
                pwm_ref_signal = 0;
                pwm_min = 0; pwm_max = 0; pwm_ref = 0;
                gain = 0;
            }
        }

        /// <summary>
        /// Fallback values that GetLevelPWMValue returns while the board is uncalibrated; levels
        /// outside 1 to 6 give 0.
        /// </summary>
        public override byte GetDefaultPWMLevel(byte level)
        {
            if (level == 1) return 11;
            if (level == 2) return 20;
            if (level == 3) return 28;
            if (level == 4) return 36;
            if (level == 5) return 52;
            if (level == 6) return 75;
            return 0;
        }

        /// <summary>
        /// The base reads the earlier bytes. This override needs at least 30 bytes in value, since
        /// it reads up to index 29; a shorter array throws IndexOutOfRangeException after
        /// base.SetData has already run.
        /// </summary>
        public override void SetData(byte[] value)
        {
            base.SetData(value);
            PairingStatus = value[21];
            PWMLevel[0] = value[22];
            PWMLevel[1] = value[23];
            PWMLevel[2] = value[24];
            PWMLevel[3] = value[25];
            PWMLevel[4] = value[26];
            PWMLevel[5] = value[27];
            EnableAutoPowerDown = value[28];
            EnableBuzzer = value[29];
        }

        /// <summary>
        /// Each getter returns a new array, so callers cannot change the stored values through it.
        /// </summary>
        public byte[] GetLevelValues()
        {
            return new byte[] { PWMLevel[0], PWMLevel[1], PWMLevel[2], PWMLevel[3], PWMLevel[4], PWMLevel[5] };
        }

        public float[] GetBeforeValues()
        {
            return new float[] { RmsBefore[0], RmsBefore[1], RmsBefore[2], RmsBefore[3], RmsBefore[4], RmsBefore[5] };
        }

        public float[] GetAfterValues()
        {
            return new float[] { RmsAfter[0], RmsAfter[1], RmsAfter[2], RmsAfter[3], RmsAfter[4], RmsAfter[5] };
        }

        public float[] GetRefValues()
        {
            // Same numbers as GetDefaultRefValues and the pwm_ref_signal values in GetPWMInfo,
            // listed in level order.
            return new float[] { 60, 70, 76, 80, 86, 92 };
        }
        public float GetDefaultRefValues(byte level)
        {
            if (level == 1) return 60;
            if (level == 2) return 70;
            if (level == 3) return 76;
            if (level == 4) return 80;
            if (level == 5) return 86;
            if (level == 6) return 92;
            return 0;
        }


        /// <summary>
        /// Targets are offsets from the level 5 reference. With Level5RMSRef 86, levels 1 to 6 give
        /// 60, 70, 76, 80, 86 and 92, the default table; with 90 they give 64, 74, 80, 84, 90 and
        /// 96. Any other level gives 0.
        /// </summary>
        public float GetRefValues(byte level, float Level5RMSRef)
        {
            if (level == 1)
                return Level5RMSRef - 26;
            if (level == 2)
                return Level5RMSRef - 16;
            if (level == 3)
                return Level5RMSRef - 10;
            if (level == 4)
                return Level5RMSRef - 6;
            if (level == 5)
                return Level5RMSRef;
            if (level == 6)
                return Level5RMSRef + 6;
            return 0;
        }

        public override bool FromCSV(string csv)
        {
            string[] values = csv.Split(';');
            // Fewer than 19 fields returns false with nothing changed. A non-numeric or
            // out-of-range field throws from Convert after the earlier fields are already
            // assigned. Extra fields, such as the Operator field that ToCSV appends at index 19,
            // are ignored.
            if (values.Length >= 19)
            {
                EquipmentNumber = Convert.ToUInt32(values[0]);
                PcbNumber = Convert.ToUInt32(values[1]);

                // Field 2 holds the PCB id as hex, matching the concatenated X2 bytes that ToCSV
                // writes.
                SetPCBIdFromHex(values[2]);

                FirmwareRev = values[3];
                CalibratedDay = Convert.ToByte(values[4]);
                CalibratedMonth = Convert.ToByte(values[5]);
                CalibratedYear = Convert.ToByte(values[6]);
                BatchNr = Convert.ToByte(values[7]);
                BatchMonth = Convert.ToByte(values[8]);
                BatchYear = Convert.ToByte(values[9]);

                PairingStatus = Convert.ToByte(values[10]);
                PWMLevel[0] = Convert.ToByte(values[11]);
                PWMLevel[1] = Convert.ToByte(values[12]);
                PWMLevel[2] = Convert.ToByte(values[13]);
                PWMLevel[3] = Convert.ToByte(values[14]);
                PWMLevel[4] = Convert.ToByte(values[15]);
                PWMLevel[5] = Convert.ToByte(values[16]);
                EnableAutoPowerDown = Convert.ToByte(values[17]);
                EnableBuzzer = Convert.ToByte(values[18]);
                return true;
            }
            return false;
        }

        public override string ToCSV()
        {
            // Each id byte becomes two uppercase hex digits, so bytes 0x0A and 0xFF give "0AFF".
            string pcblist = string.Concat(PCBIdArray.Select(b => b.ToString("X2")));
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("EquipmentNr", EquipmentNumber.ToString());
            dict.Add("PcbNr", PcbNumber.ToString());
            dict.Add("PcbId", pcblist);
            dict.Add("Firmware", FirmwareRev);
            dict.Add("CalibrationDay", CalibratedDay.ToString());
            dict.Add("CalibrationMonth", CalibratedMonth.ToString());
            dict.Add("CalibrationYear", CalibratedYear.ToString());
            dict.Add("BatchNr", BatchNr.ToString());
            dict.Add("BatchMonth", BatchMonth.ToString());
            dict.Add("BatchYear", BatchYear.ToString());

            dict.Add("PairingStatus", PairingStatus.ToString());
            dict.Add("Level1", PWMLevel[0].ToString());
            dict.Add("Level2", PWMLevel[1].ToString());
            dict.Add("Level3", PWMLevel[2].ToString());
            dict.Add("Level4", PWMLevel[3].ToString());
            dict.Add("Level5", PWMLevel[4].ToString());
            dict.Add("Level6", PWMLevel[5].ToString());
            dict.Add("EnableAutoPowerDown", EnableAutoPowerDown.ToString());
            dict.Add("EnableBuzzer", EnableBuzzer.ToString());
            dict.Add("Operator", Environment.MachineName + "\\" + Environment.UserName);
            // Only the values are written, joined by semicolons in the dictionary's enumeration
            // order. That order must match the field positions FromCSV reads; the keys never
            // appear in the output.
            return string.Join(";", dict.Select(x => x.Value).ToArray());
        }

        public override bool SetVBoost(byte level)
        {
            byte param = 0;
            // Only level 6 selects parameter 1; every other level sends 0.
            if (level == 6) param = 1; else param = 0;
            BuildCommand(SDTTCommand.cmSelectVBoost, new byte[] { param });

            SendCallback(FMessage);
           
            FCommPort.Write(FMessage);
            // Success means the reply held in FResponse matches the sent frame byte for byte.
            if (StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage))
                return true;
            else
                return false;
        }

        public override void TestButton(byte button)
        {
            BuildCommand(SDTTCommand.cmGetButton, new byte[] { button });
            SendCallback(FMessage);
            // With a wait of 0, Write does not wait for a reply, and the result of the command is
            // not checked here.
            FCommPort.Write(FMessage, 0);
        }

        /// <summary>
        /// Test LED RGB
        /// Prüfen die LED-Kontrollfunktion
        /// Die LED wird nacheinander angesteuert: rot, blau und grün.
        /// Jede Farbe wird für 2400 ms angesteuert und dann wird der nächste Farbe angesteuert
        /// </summary>
        public bool TestLed()
        {
            // The response callback is saved and cleared so replies during the test are not
            // forwarded. The finally block restores it even after an early return false. Parameter
            // 3 is sent alongside a gray indication before and after the colour steps 0 red, 1
            // blue and 2 green, each held for 2400 ms, so a passing run lasts about 9.6 seconds.
            // The closing write is not checked.
            OnSDTTResponse _FResponseCallback = FResponseCallback;
            try
            {
                LogMessage("Led test started.", false);
                FResponseCallback = null;
                FTestLedCallback?.Invoke(Color.Gray);
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 3 });
                FCommPort.Write(FMessage);
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage))
                    return false;
                Thread.Sleep(2400);

                //Test Red LED
                FTestLedCallback?.Invoke(Color.Red);
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 0 });
                FCommPort.Write(FMessage);
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage))
                    return false;
                Thread.Sleep(2400);

                FTestLedCallback?.Invoke(Color.Blue);
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 1 });
                FCommPort.Write(FMessage);
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage))
                    return false;
                Thread.Sleep(2400);

                //Test Green LED
                FTestLedCallback?.Invoke(Color.LightGreen);
                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 2 });
                FCommPort.Write(FMessage);
                if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage))
                    return false;
                Thread.Sleep(2400);
                LogMessage("Led test finished.", false);
                FTestLedCallback?.Invoke(Color.Gray);

                BuildCommand(SDTTCommand.cmRGBControl, new byte[] { 3 });
                FCommPort.Write(FMessage);

            }
            finally
            {
                FResponseCallback = _FResponseCallback;
            }
            return true;
        }

        /// <summary>
        /// Returns true whatever the board replies, because the response is never compared.
        /// </summary>
        public bool TestBuzzer()
        {
            OnSDTTResponse _FResponseCallback = FResponseCallback;
            try
            {
                FResponseCallback = null;
                BuildCommand(SDTTCommand.cmBuzzerControl, new byte[] { 0 });
                FCommPort.Write(FMessage);
            }
            finally
            {
                FResponseCallback = _FResponseCallback;
            }
            return true;
        }

        public bool Test7Segments()
        {
            OnSDTTResponse _FResponseCallback = FResponseCallback;
            try
            {
                FResponseCallback = null;
                // Sends values 0 to 8 with one second per step, so a full pass takes about 9
                // seconds. The callback receives each value for both digits, and the first reply
                // that does not echo the frame stops the test with false.
                for (int i = 0; i <= 8; i++)
                {
                    FTestSegmentCallback?.Invoke(i, i);
                    BuildCommand(SDTTCommand.cm7SegmentsControl, new byte[] { (byte)i });
                    FCommPort.Write(FMessage);
                    if (!StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage))
                        return false;
                    Thread.Sleep(1000);
                }
                LogMessage("Display test finished.", false);

                // After the loop, value 9 is sent unchecked while the callback receives 10 and 11.
                FTestSegmentCallback?.Invoke(10, 11);
                BuildCommand(SDTTCommand.cm7SegmentsControl, new byte[] { 9 });
                FCommPort.Write(FMessage);
            }
            finally
            {
                FResponseCallback = _FResponseCallback;
            }
            return true;
        }

        /// <summary>
        /// When calibrated, the stored value for levels 1 to 6 is returned and other levels give 0;
        /// when uncalibrated, the default table is used, so level 4 gives 36.
        /// </summary>
        public override byte GetLevelPWMValue(byte level_nr)
        {
            if (Calibrated())
            {
                if ((level_nr >= 1) && (level_nr <= 6))
                    return PWMLevel[level_nr - 1];
                return 0;
            }
            else
                return GetDefaultPWMLevel(level_nr);
        }

        /// <summary>
        /// Levels outside 1 to 6 are ignored without error, and all three arrays stay unchanged.
        /// </summary>
        public override void SetLevelPWMValue(byte level_nr, byte pwm_value, float rmsBefore, float rmsAfter)
        {
            if ((level_nr >= 1) && (level_nr <= 6))
            {
                PWMLevel[level_nr - 1] = pwm_value;
                RmsBefore[level_nr - 1] = rmsBefore;
                RmsAfter[level_nr - 1] = rmsAfter;
            }
        }

        public override float GetRmsAfter(byte level_nr)
        {
            if ((level_nr >= 1) && (level_nr <= 6))
                return RmsAfter[level_nr - 1];
            return 0;
        }

        public override float GetRmsBefore(byte level_nr)
        {
            if ((level_nr >= 1) && (level_nr <= 6))
                return RmsBefore[level_nr - 1];
            return 0;
        }

        private bool WriteLevel(byte level1, byte level2, byte level3, byte level4, byte level5, byte level6)
        {

            // The payload layout depends on the signature currently stored: 85, the value
            // Calibrate writes, selects the shorter frame. Unlike the self-tests, success is
            // judged by ResponseValid rather than byte equality.
            if (signature == 85)
                BuildCommand(SDTTCommand.cmWriteEeprom, new byte[] { 17, 6, level1, level2, level3, level4, level5, level6 });
            else
            {
                BuildCommand(SDTTCommand.cmWriteEeprom, new byte[] { 16, 9, 0, level1, level2, level3, level4, level5, level6, 1, 1 });
            }

            SendCallback(FMessage);

            FCommPort.Write(FMessage);
            if (ResponseValid(FMessage, FResponse))
                return true;
            else
                return false;
        }

        public bool Calibrate()
        {
            // The signature and date are written only after the levels are accepted, so a rejected
            // level write leaves the signature as it was. The results of those two later writes
            // are not checked.
            if (WriteLevel(PWMLevel[0], PWMLevel[1], PWMLevel[2], PWMLevel[3], PWMLevel[4], PWMLevel[5]))
            {
                WriteSignature(85);
                WriteCalibrationDate();
                return true;
            }
            return false;
        }

        public bool DummyCalibrate()
        {
            // Writes fixed levels 10, 20, 30, 40, 50 and 60 instead of the measured PWMLevel
            // values, then marks the board exactly as Calibrate does.
            if (WriteLevel(10, 20, 30, 40, 50, 60))
            {
                WriteSignature(85);
                WriteCalibrationDate();
                return true;
            }
            return false;
        }

        public override string CalibrationMessage()
        {
            // calibrated_date is formatted as year-month-day, for example a four-digit year, then
            // two-digit month and day.
            if (Calibrated())
                return calibrated_date.ToString("yyyy-MM-dd");
            else
                return "NO CALIBRATE";
        }

        public bool EnableBLE(bool value)
        {
            {
                BuildCommand(SDTTCommand.cmBLEPower, new byte[] { (byte)(value ? 1 : 0) });
                SendCallback(FMessage);
                FCommPort.Write(FMessage);
                if (ResponseValid(FMessage, FResponse))
                    return true;
                else
                    return false;
            }
        }
        public void ReadBLEVersion()
        {

            // If BLE power-up fails, nothing is sent and BLEStrVersion keeps its earlier value.
            if (EnableBLE(true))
            {

                BLEStrVersion = string.Empty;
                Thread.Sleep(1000);
                //ATV?\r
                BuildCommand(SDTTCommand.cmBLE, new byte[] {(byte)'A', (byte)'T',(byte)'V',(byte)'?' , 13});
                FCommPort.Write(FMessage);
                SendCallback(FMessage);
                FCommPort.Write(FMessage);
                if (ResponseValid(FMessage, FResponse))
                {
                    // The reply is decoded with the system default encoding and split into
                    // non-empty lines. The version is the text of the last line before its first
                    // '-', so a last line "1.2.3-abc" gives "1.2.3".
                    string[] strs = System.Text.Encoding.Default.GetString(FResponse).Split(new string[]{ "\n", "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (strs.Length > 0)
                    {
                        var substrs = strs[strs.Length - 1].Split('-');
                        if (substrs.Length > 0)
                            BLEStrVersion = substrs[0];
                    }

                }
            }
        }

        public bool BLEOnUSB(bool value)
        {
            bool result = false;
            BuildCommand(SDTTCommand.cmBLEOnUSB, new byte[] { (byte)(value ? 1 : 0) });
            SendCallback(FMessage);
            FCommPort.Write(FMessage);
            if (ResponseValid(FMessage, FResponse))
                result = true;

            return result;
        }
        /// <summary>
        /// Compares the digit runs of both strings numerically, pair by pair, and stops at the
        /// first difference: "1.10" against "1.9" gives 1. Components past the shorter list are
        /// ignored, so "1.2" and "1.2.5" count as equal. A digit run larger than Int32 throws
        /// OverflowException.
        /// </summary>
        int ComparetBLEVersion( string Version1, string Version2)
        {
            Regex Version = new Regex("([\\d]+)");
            MatchCollection V1 = Version.Matches(Version1);
            MatchCollection V2 = Version.Matches(Version2);

            int nbMatch = Math.Min(V1.Count, V2.Count);
            for (int i=0;i<nbMatch;i++)
            {
                if (Convert.ToInt32(V1[i].Value) > Convert.ToInt32(V2[i].Value))
                    return 1;
                if (Convert.ToInt32(V1[i].Value) < Convert.ToInt32(V2[i].Value))
                    return -1;
            }

            return 0;

        }
        /// <summary>
        /// Reads the version only if it is still empty. Returns true only when the board reports a
        /// version older than last_version; if the board gives no version, the answer is false.
        /// </summary>
        public bool MustUpdateBLE(string last_version)
        {
            if (BLEStrVersion.Length == 0)
                ReadBLEVersion();//Update BLEStrVersion
            if (BLEStrVersion.Length == 0)
                return false;//No version BLE on board
            else
                return (ComparetBLEVersion(BLEStrVersion, last_version) < 0);
        }



    }
}
