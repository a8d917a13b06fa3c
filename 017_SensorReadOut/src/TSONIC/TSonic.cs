using FSM.Serial;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses;
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;

namespace SensorReadOut.TSONIC
{
    public abstract class TSonic
    {
        #region Enums

        protected enum SDTTCommand
        {
            cmReset = 0x00,
            cmGetId = 0x01,
            cmGetFirmwareRev = 0x02,
            cmGetSerialId = 0x03,
            cmGetMAC = 0x04,
            GetPcbIssue = 0x08,
            cmWriteEeprom = 0xC1,
            cmReadEeprom = 0xC2,
            cmGetMeasure = 0xB2,
            cmTestMode = 0x05,
            cmRGBControl = 0x20,
            cm7SegmentsControl = 0x21,
            cmSetDutyPMW = 0xA3,
            cmSelectVBoost = 0xA6,
            cmGetButton = 0x09,
            cmBuzzerControl = 0x16,
            cmBLE = 0x12,
            cmBLEPower = 0x14,
            cmBLEOnUSB = 0x15,
        }

        #endregion
        #region Calibration
        /// <summary>
        /// this the callback to control the test led
        /// </summary>
        public TSonicTestLed   FTestLedCallback = null;

        /// <summary>
        /// acces to abort method during calibration
        /// </summary>
        public DelegateStopCalibrationThread delegateStopCalibrationThread = null;

        #endregion

        #region Protected fields
        /// <summary>
        /// This byte array is the PCB Chip ID.
        /// </summary>
        public byte[] PCBIdArray;

        /// <summary>
        /// This 32-bit integer is the PCB Chip ID of row 1 of 4.
        /// </summary>
        public UInt32 PCBId1;

        /// <summary>
        /// This 32-bit integer is the PCB Chip ID of row 2 of 4.
        /// </summary>
        public UInt32 PCBId2;

        /// <summary>
        /// This 32-bit integer is the PCB Chip ID of row 3 of 4.
        /// </summary>
        public UInt32 PCBId3;

        /// <summary>
        /// This 32-bit integer is the PCB Chip ID of row 4 of 4.
        /// </summary>
        public UInt32 PCBId4;


        /// <summary>
        /// This string is the firmware revision read from the PCB.
        /// </summary>
        public string FirmwareRev;

        /// <summary>
        /// This string is the MAC address read from the PCB, used for one device to identify another.
        /// </summary>
        public string MacAddress;

        /// <summary>
        /// This 32 bit integer identifies the Equipment number (i.e Model number).
        /// </summary>
        public UInt32 EquipmentNumber;

        /// <summary>
        /// This 32 bit integer identifies the PCB number.
        /// </summary>
        public UInt32 PcbNumber;

        /// <summary>
        /// This 8 bit byte signals if a device has been calibrated.  
        /// </summary>
        public byte signature;

        /// <summary>
        /// This 8 bit byte identifies the PCB board version (i.e. version 1.0, 2,0, etc)
        /// </summary>
        public byte PCBissue;

        /// <summary>
        /// This 8-bit byte identifies the calibrated day of a device.
        /// </summary>
        public byte CalibratedDay;

        /// <summary>
        /// This 8-bit byte identifies the calibrated month of a device.
        /// </summary>
        public byte CalibratedMonth;

        /// <summary>
        /// This 8-bit byte identifies the calibrated year of a device.
        /// </summary>
        public byte CalibratedYear;

        /// <summary>
        /// This 8 bit byte identifies the batch number of the calibrated device (i.e.its serial number)
        /// </summary>
        public byte BatchNr;

        /// <summary>
        /// This 8 bit byte identifies the batch the month (i.e. its serial number)
        /// </summary>
        public byte BatchMonth;

        /// <summary>
        /// This 8 bit byte identifies the batch year (i.e. its serial number)
        /// </summary>
        public byte BatchYear;

        /// <summary>
        /// This information is used to export the date on which the unit was calibrated.
        /// </summary>
        public DateTime calibrated_date;
        #endregion

        #region Protected fields
        /// <summary>
        /// This creates an instance of the SerialComm class.
        /// </summary>
        protected SerialComm FCommPort;

        /// <summary>
        /// Frame transmitted  to the PCB.
        /// </summary>
        protected Byte[] FMessage;

        /// <summary>
        /// Response frame received from the PCB.
        /// </summary>
        protected Byte[] FResponse;

        /// <summary>
        /// This is to create a callback so the response from the PCB can be processed.
        /// </summary>
        public OnSDTTResponse FResponseCallback;

        /// <summary>
        /// This is to create a callback to log the request sent to the PCB.
        /// </summary>
        public OnSDTTResponse FSendCallback;

        /// <summary>
        /// This is to create a method to allow the message to be passed across different forms.
        /// </summary>
        public DelegateDisplayLog FLogCallback;

        /// <summary>
        /// This method sets the variable detected to true or false. 
        /// If the detected variable is false, the welcome screen pop up will appear. If the variable is true, a different pop up for the device will appear.
        /// </summary>
        public bool Detected;

        /// <summary>
        /// This method sets a variable to determine if the PCB is registered.
        /// </summary>
        public bool PCBRegistered;

        /// <summary>
        /// This method sets a variable to determine if the device is registered.  
        /// If it is not registered, the calibration department will not check or calibrate the device.
        /// </summary>
        public bool DeviceRegistered;
        #endregion

        #region Public fields

        public byte[] EquipmentNumberArray = new byte[4];
        public byte[] PCBNumberArray = new byte[4];

        public PcbType PcbType;
        #endregion

        #region Constructor
        /// <summary>
        /// This is the constructor to implement the serial common port
        /// </summary>
        public TSonic()
        {
            FCommPort = new SerialComm();
            FCommPort.FOnNewMessage += SDDT1Response;

            m_deviceInfo = new GARRALIADeviceInfo();
        }

        private GARRALIADeviceInfo m_deviceInfo;

        public GARRALIADeviceInfo DeviceInfo
        {
            get { return m_deviceInfo; }
        }

        #endregion

        #region Abstract methods

        public abstract bool DetectTSonic(string portName);

        #region overrides
        public abstract bool FromCSV(string csv);

        public abstract string ToCSV();

        protected abstract int DataSize();
        #endregion

        public abstract string CalibrationMessage();
        public abstract void TestButton(byte button);
        public abstract string ButtonName(byte button);
        public abstract string Name();

        /// <summary>
        /// get the number of test button
        /// </summary>
        /// <returns>number of button</returns>
        public abstract byte NbButton();

        /// <summary>
        /// set the v-boost level
        /// </summary>
        /// <param name="level">1 ~ 4 </param>
        /// <returns>true if the comamnd succeeds</returns>
        public abstract bool SetVBoost(byte level);

        /// <summary>
        /// Return the default value on the v-boost
        /// </summary>
        public abstract byte GetDefaultPWMLevel(byte level);

        /// <summary>
        /// After calibration, save the information used for reporting
        /// </summary>
        public abstract void GetPWMInfo(byte level, ref float pwm_ref_signal, ref byte pwm_min, ref byte pwm_max, ref byte pwm_ref, ref byte gain);

        /// <param name="level_nr">2-4</param>
        /// <param name="pwm_value">pwm value, percentage x 10</param>
        /// <param name="rmsBefore">is the rms before gain calibration</param>
        /// <param name="rmsAfter">is the rms after gain calibration</param>
        public abstract void SetLevelPWMValue(byte level_nr, byte pwm_value, float rmsBefore, float rmsAfter);
        public abstract byte GetLevelPWMValue(byte level_nr);
        public abstract float GetRmsAfter(byte level_nr);
        public abstract float GetRmsBefore(byte level_nr);

        #endregion

        #region Virtual methods

        /// <summary>
        /// SetData method specifies the size of the Response in the PCB, and a range to copy the EquipmentNumbers and the value of the PCBNumber. 
        /// It also indicats the calibration date in day, month, year code.
        /// </summary>
        public virtual void SetData(byte[] value)
        {
            //put in protected variable
            signature = value[5];
            // The response is the raw frame, so EEPROM address N sits at frame index 5 + N:
            // signature at address 0, equipment number at 1 to 4, PCB number at 5 to 8.
            Array.Copy(value, 6, EquipmentNumberArray, 0, 4);
            Array.Copy(value, 10, PCBNumberArray, 0, 4);

            // Calibration date bytes are EEPROM addresses 0x0A to 0x0C, matching
            // WriteCalibrationDate; address 9 (frame index 14) is skipped.
            CalibratedDay = value[15];
            CalibratedMonth = value[16];
            CalibratedYear = value[17];

            // Batch bytes are EEPROM addresses 0x0D to 0x0F, matching the third write in
            // WriteExtranetInfo.
            BatchNr = value[18];
            BatchMonth = value[19];
            BatchYear = value[20];

            // DaysInMonth receives the raw two-digit year, which is fine for leap-year checks only
            // because years 1 to 99 share the same leap rule as their four-digit counterparts in
            // the same century window.
            if (CalibratedYear > 0 && CalibratedMonth >= 1 && CalibratedMonth <= 12)
            {
                // A day outside the month leaves calibrated_date unchanged rather than resetting
                // it, so a previous value survives an invalid stored date.
                if (CalibratedDay >= 1 && DateTime.DaysInMonth(CalibratedYear, CalibratedMonth) >= CalibratedDay)
                {
                    // CalibratedYear is two digits; ToFourDigitYear expands it using the current
                    // calendar's two-digit-year window, so 19 becomes 2019.
                    calibrated_date = new DateTime(
                        System.Globalization.CultureInfo.CurrentCulture.Calendar.ToFourDigitYear(CalibratedYear),
                        CalibratedMonth, CalibratedDay);
                }
            }
            else
            {
                // Year zero or a month outside 1 to 12 marks the device as never calibrated with
                // DateTime(1,1,1).
                calibrated_date = new DateTime(1, 1, 1);
            }
        }

        #endregion

        #region GetId

        /// <summary>
        /// Gets the id of the device.
        /// </summary>
        protected byte GetId(string portName)
        {
            byte Result = 0;

            try
            {
                // The result is read from FResponse right after Write, so this relies on Write
                // returning only after SDDT1Response has stored the reply; otherwise FResponse
                // still holds the previous frame.
                BuildCommand(SDTTCommand.cmGetId, new Byte[] { 0x01 });
                FCommPort.Write(FMessage);
                // Payload byte 0 is a status that must be zero before the id byte at index 6 is
                // taken; any failure or exception returns 0.
                if (ResponseValid(FMessage, FResponse) && (FResponse[5] == 0x00))
                {
                    Result = FResponse[6];
                }
            }
            catch (Exception)
            {
            }
            return Result;
        }

        /// <summary>
        /// Checks that the response answers the command sent and that its length and checksum are correct.
        /// </summary>
        protected bool ResponseValid(Byte[] message, Byte[] response)
        {
            if (response == null || response.Length < 6)
                return false;

            // A reply must echo the start byte and command code of the request, so a stale reply
            // to an earlier command is rejected.
            if (response[0] != message[0] || response[1] != message[1])
                return false;

            // Byte 2 holds the payload length; the frame is a 5-byte header (start, command,
            // length, checksum high, checksum low) plus payload.
            if (response[2] != response.Length - 5)
                return false;

            int checkSum = 0;
            // The checksum is the plain sum of payload bytes, compared as a 16-bit big-endian
            // value in bytes 3 and 4, the same layout BuildCommand produces.
            for (int i = 0; i < response[2]; i++)
                checkSum += response[5 + i];

            if (response[3] != (byte)((checkSum & 0xFF00) >> 8) || response[4] != (byte)(checkSum & 0xFF))
                return false;

            return true;
        }
        #endregion


        #region Methods
        /// <summary>
        ///  This method leaves test mode and closes the COM port to which the device is connected.
        /// </summary>
        public void Disconnect()
        {
            // Test mode is left only while the port is open; the pause gives the board time to act
            // on the command before the port closes.
            if (FCommPort.ISOpen())
            {
                LeaveTestMode();
                Thread.Sleep(200);
                FCommPort.Close();
            }
            Detected = false;
        }

        /// <summary>
        /// Closes without leaving test mode, so the board stays in whatever mode it was in.
        /// </summary>
        public void DisconnectTemporary()
        {
            FCommPort.Close();
            Detected = false;
        }
        /// <summary>
        /// this method connects the FCommPort to the last port used. It defines the reconnect and defines if the port is open.
        /// </summary>
        /// <returns>true if the method succeeds </returns>
        public bool Reconnect()
        {
            try
            {
                if (!FCommPort.ISOpen())
                    FCommPort.Open();
                
            }
            catch (UnauthorizedAccessException e)
            {
                // Rethrowing keeps only the message; the original stack trace is lost.
                throw new UnauthorizedAccessException(e.Message);
            }
            return FCommPort.ISOpen();
        }
        /// <summary>
        /// this method changes the port name for reconnecting
        /// </summary>
        /// <param name="portName">the new port name</param>
        /// <returns>return true if the new port connected</returns>
        public bool PortNameChange(string portName)
        {
            try
            {
                FCommPort.SetPortCom(portName);
                // The proxy is turned on after a new port opens; BeginTestBtn and EndTestBtn
                // toggle it around button testing.
                FCommPort.Open();
                FCommPort.UseProxy(true);
            }
            catch (Exception)
            {
                return false;
            }
            return true;   
        }
        /// <summary>
        /// This method defines if the port is connected.
        /// </summary>
        /// <returns>true if the method success</returns>
        public bool IsConnected()
        {
            return FCommPort.ISOpen();
        }

        #region PCB ID

        /// <summary>
        /// This method sets the PCB id using a 12 digit combination of hex numbers. 
        /// It also provides the decimal value for each of the four rows of hex numbers. 
        /// These values are used to set PCB abd they are read when the device is connected.
        /// </summary>
        public void SetPCBIdFromHex(string str_pcbid)
        {
            // The hex string is taken two characters at a time, so it must have even length and at
            // least 32 characters for the four 4-byte reads below; "0A1B" gives { 0x0A, 0x1B }.
            PCBIdArray = Enumerable.Range(0, str_pcbid.Length)
                 .Where(x => x % 2 == 0)
                 .Select(x => Convert.ToByte(str_pcbid.Substring(x, 2), 16))
                 .ToArray();
            // Each group of four is read most significant byte first, as in BuildSerialIds, so
            // the same bytes give the same PCBId values from both methods.
            var reversedPCBArray = (byte[])PCBIdArray.Clone();
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(reversedPCBArray, 0, 4);
                Array.Reverse(reversedPCBArray, 4, 4);
                Array.Reverse(reversedPCBArray, 8, 4);
                Array.Reverse(reversedPCBArray, 12, 4);
            }
            PCBId1 = BitConverter.ToUInt32(reversedPCBArray, 0);
            PCBId2 = BitConverter.ToUInt32(reversedPCBArray, 4);
            PCBId3 = BitConverter.ToUInt32(reversedPCBArray, 8);
            PCBId4 = BitConverter.ToUInt32(reversedPCBArray, 12);
        }
        /// <summary>
        /// Convert the PCB into four 32-bit serial number
        /// </summary>
        private void BuildSerialIds()
        {
            // reverse the serials on little-endeian platform
            var reveredPCBArray = new byte[PCBIdArray.Length];
            // The copy keeps PCBIdArray in board order for later use; it must be at least 16 bytes
            // or the reverses throw.
            Array.Copy(PCBIdArray, reveredPCBArray, PCBIdArray.Length);
            // The board sends each 32-bit id word most significant byte first; reversing each
            // 4-byte group on little-endian hosts lets BitConverter read it as sent.
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(reveredPCBArray, 0, 4);
                Array.Reverse(reveredPCBArray, 4, 4);
                Array.Reverse(reveredPCBArray, 8, 4);
                Array.Reverse(reveredPCBArray, 12, 4);
            }

            PCBId1 = BitConverter.ToUInt32(reveredPCBArray, 0);
            PCBId2 = BitConverter.ToUInt32(reveredPCBArray, 4);
            PCBId3 = BitConverter.ToUInt32(reveredPCBArray, 8);
            PCBId4 = BitConverter.ToUInt32(reveredPCBArray, 12);
            // Equipment and PCB numbers are read in host order, matching how BitConverter.GetBytes
            // builds the arrays before they are written.
            EquipmentNumber = BitConverter.ToUInt32(EquipmentNumberArray, 0);
            PcbNumber = BitConverter.ToUInt32(PCBNumberArray, 0);

            m_deviceInfo.p_EquipmentNr = EquipmentNumber;
            m_deviceInfo.p_PcbNr = (int)PcbNumber;
        }
        #endregion

        #region Read Data

        /// <summary>
        /// ReadData and GetData are two simular methods which gets the values.
        /// This method specifies what is sent to the device and the expected response (using FCommport.Write(FMessage))
        /// and it calls SetData() to put the values response into the correct locations.
        /// It also indicates when the response was valid and when it was not.
        /// </summary>
        public bool ReadData()
        {
            if (IsConnected())
            {
                // The response callback is saved and restored so a caller's handler survives the
                // exchanges below, even if one throws.
                OnSDTTResponse lHndlr = FResponseCallback;
                try
                {
                    // Identity queries go first because each overwrites FMessage and FResponse;
                    // the EEPROM read below must be the last exchange before SetData uses
                    // FResponse.
                    PCBIdArray = GetPCBId();
                    MacAddress = GetMacAddress();
                    FirmwareRev = GetFirmwareRev();
                    PCBissue = GetPCBIssue();

                    //load using serial data
                    BuildCommand(SDTTCommand.cmReadEeprom, new Byte[] { 0x0, (byte)DataSize() });
                    SendCallback(FMessage);
                    FCommPort.Write(FMessage);

                    if (ResponseValid(FMessage, FResponse))
                    {
                        SetData(FResponse);
                        BuildSerialIds();

                        return true;
                    }
                }
                finally
                {
                    FResponseCallback = lHndlr;
                }
            }
            return false;
        }
        #endregion

        #region Write Data

        public bool UpdateExtranetInfo()
        {
            // Arrays are rebuilt from the numeric fields in host byte order so the next write
            // sends the current values.
            EquipmentNumberArray = BitConverter.GetBytes(EquipmentNumber);

            PCBNumberArray = BitConverter.GetBytes(PcbNumber);

            return WriteExtranetInfo();
        }

        public bool WriteExtranetInfo(UInt32 equipmentnr, UInt32 pcbnr)
        {
            EquipmentNumber = equipmentnr;
            EquipmentNumberArray = BitConverter.GetBytes(EquipmentNumber);

            PcbNumber = pcbnr;
            PCBNumberArray = BitConverter.GetBytes(PcbNumber);

            return WriteExtranetInfo();
        }

        public bool WriteExtranetInfo()
        {
            OnSDTTResponse lHndlr = FResponseCallback;   
            try
            {
                //write 
                BuildCommand(SDTTCommand.cmWriteEeprom, 
                    new Byte[] { 0x01, 0x04, EquipmentNumberArray[0], EquipmentNumberArray[1], EquipmentNumberArray[2], EquipmentNumberArray[3] });
                SendCallback(FMessage);
                FCommPort.Write(FMessage);
                if (ResponseValid(FMessage, FResponse))
                {
                    BuildCommand(SDTTCommand.cmWriteEeprom, 
                        new Byte[] { 0x05, 0x04, PCBNumberArray[0], PCBNumberArray[1], PCBNumberArray[2], PCBNumberArray[3] });
                    SendCallback(FMessage);
                    FCommPort.Write(FMessage);
                    if (ResponseValid(FMessage, FResponse))
                    {
                        //add batch number (ex: 1/29/19 becomes 12919)
                        BuildCommand(SDTTCommand.cmWriteEeprom,
                            new Byte[] { 0x0D, 0x03, BatchNr, BatchMonth, BatchYear });
                        SendCallback(FMessage);
                        FCommPort.Write(FMessage);
                        if (ResponseValid(FMessage, FResponse))
                        {
                            return true;
                        }
                    }
                }
            }
            finally
            {
                FResponseCallback = lHndlr;
            }

            return false;
        }

        #endregion

        #region Callback

        protected void LogMessage(string message, bool bold = false)
        {
            if (FLogCallback != null)
                FLogCallback(message, LogLevel.All, false);
        }
        protected void ResponseCallback(Byte[] message)
        {
            if (FResponseCallback != null)
                FResponseCallback(message);
        }

        protected void SendCallback(Byte[] message)
        {
            if (FSendCallback != null)
                FSendCallback(message);
        }

        /// <summary>
        /// The 7GarraliaTest form uses callback (unnecessarily in some instances, but different forms use it differently) to do some actions. 
        /// SDDT1Response is used to implement this in the T-Sonic library.
        /// </summary>
        protected void SDDT1Response(Byte[] message)
        {
            // The incoming frame is copied so later changes to the caller's buffer do not alter
            // FResponse.
            FResponse = new byte[message.Length];
            var i = 0;
            foreach (Byte lValue in message)
                FResponse[i++] = lValue;
            ResponseCallback(FResponse);
        }

        #endregion

        #region TestMode

        /// <summary>
        /// Test mode also uses BuildCommand and sends an expected response to and from the URB660 for the physical buttons. (It is called from garraliaTest in the form library.)
        /// </summary>
        public bool EnterTestMode()
        {
            if (IsConnected())
            {
                BuildCommand(SDTTCommand.cmTestMode, new Byte[] { 0x01 });
                SendCallback(FMessage);
                FCommPort.Write(FMessage);
                // Test mode succeeds only if the board echoes the request byte for byte, not via
                // ResponseValid.
                if (StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// This method takes the COM port out of test mode so other applications can be run. 
        /// If the URB660 device able to leave test mode and write the correct numbers to the URB660 device, then this method returns true; otherwise, it returns false. 
        /// It also calls BuildCommand which returns to the buffer the commands that a URB660 device can use.
        /// </summary>
        public bool LeaveTestMode()
        {
            if (IsConnected())
            {
                BuildCommand(SDTTCommand.cmTestMode, new Byte[] { 0x00 });
                SendCallback(FMessage);
                FCommPort.Write(FMessage);
                if (StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Build command

        /// <summary>
        /// This method is used by ReadData and TestMode for instructing the URB660 device. 
        /// First, FMessage is set to the correct numerical value for ReadData and TestMode. 
        /// Next, a validity checking array is provided for both ReadData and TestMode. 
        /// Finally, the checksum is called and FMessage byte arrays are returned.
        /// </summary>
        protected byte[] BuildCommand(SDTTCommand cmd, Byte[] data)
        {
            // Frame layout is 0xAA, command, payload length, checksum high, checksum low, then
            // payload; data longer than 255 bytes would truncate the length byte.
            FMessage = new byte[5 + data.Length];
            Int16 checkSum = 0;
            
            FMessage[0] = 0xAA;
            FMessage[1] = (byte)cmd;
            FMessage[2] = (byte)data.Length;
            
            for (int i = 0; i < data.Length; i++)
            {
                FMessage[5 + i] = (byte)data[i];
                // The sum is kept in an Int16, so 128 payload bytes of 0xFF would wrap negative;
                // the ushort cast keeps the transmitted bits the same either way.
                checkSum += (byte)data[i];
            }
            
            // Checksum is sent high byte first; for payload { 0x00, 0x15 } the bytes are 0x00,
            // 0x15.
            FMessage[3] = (byte)(((ushort)checkSum) >> 8);
            FMessage[4] = (byte)(checkSum & 0xFF);

            return FMessage;
        }

        #endregion

        #region Serial ID
        public byte[] GetPCBId()
        {
            // If the port is closed or the reply fails validation, 16 zero bytes are returned.
            var pcbArray = new Byte[16];              // Byte.MaxValue

            if (IsConnected())
            {
                OnSDTTResponse lHndlr = FResponseCallback;
                try
                {
                    BuildCommand(SDTTCommand.cmGetSerialId, new Byte[] { 0x00 });
                    FCommPort.Write(FMessage);
                    if (ResponseValid(FMessage, FResponse))
                    {
                        // The array takes the length the board reports, so BuildSerialIds needs
                        // the board to send at least 16 bytes.
                        pcbArray = new Byte[FResponse[2]];
                        for (int i = 0; (i < FResponse[2]) && (i < FResponse.Length); i++)
                        {
                            pcbArray[i] = (Byte)FResponse[5 + i];
                        }
                    }
                }
                finally
                {
                    FResponseCallback = lHndlr;
                }
            }

            return pcbArray;
        }

        /// <summary>
        /// This method gets the MacAddress and converts it to a string.
        /// </summary>
        public string GetMacAddress()
        {
            string mac = string.Empty;
            
            if (IsConnected())
            {
                Byte[] keys = null;
                OnSDTTResponse lHndlr = FResponseCallback;
                try
                {
                    BuildCommand(SDTTCommand.cmGetMAC, new Byte[] { 0x00 });
                    SendCallback(FMessage);
                    FCommPort.Write(FMessage);
                    if (ResponseValid(FMessage, FResponse))
                    {
                        keys = new Byte[FResponse[2]];
                        for (int i = 0; (i < FResponse[2]) && (i < FResponse.Length); i++)
                        {
                            keys[i] = (byte)FResponse[5 + i];
                        }

                        // Bytes become upper-case hex pairs joined by dashes, e.g. { 0x01, 0xAB }
                        // gives "01-AB"; the last dash is removed below.
                        mac = string.Concat(keys.Select(b => b.ToString("X2") + "-"));
                        mac = mac.Remove(mac.Length - 1);
                    }
                }
                finally
                {
                    FResponseCallback = lHndlr;
                }
            }
            return mac;
        }
        #endregion

        #region Firmware

        /// <summary>
        /// This method gets the firmware revision and converts it to a string.
        /// </summary>
        public string GetFirmwareRev()
        {
            string firmware = string.Empty;
            if (IsConnected())
            {
                Byte[] keys = null;
                OnSDTTResponse lHndlr = FResponseCallback;
                try
                {
                    BuildCommand(SDTTCommand.cmGetFirmwareRev, new Byte[] { 0x00 });
                    SendCallback(FMessage);
                    FCommPort.Write(FMessage);
                    if (ResponseValid(FMessage, FResponse))
                    {
                        keys = new Byte[FResponse[2]];
                        for (int i = 0; (i < FResponse[2]) && (i < FResponse.Length); i++)
                            keys[i] = (Byte)FResponse[5 + i];

                        // The revision comes most significant byte first; reversing the whole
                        // payload and reading the first two bytes assumes a two-byte payload.
                        if (BitConverter.IsLittleEndian)
                            Array.Reverse(keys);

                        UInt16 version = BitConverter.ToUInt16(keys, 0);
                        firmware = version.ToString();
                    }
                }
                finally
                {
                    FResponseCallback = lHndlr;
                }
            }
            return firmware;
        }

        public byte GetPCBIssue()
        {
            if (IsConnected())
            {
                BuildCommand(SDTTCommand.GetPcbIssue, new Byte[] { 0x01 });
                SendCallback(FMessage);
                FCommPort.Write(FMessage);
                if (ResponseValid(FMessage, FResponse))
                {
                    // Index 4 is the low checksum byte; with a one-byte payload it equals that
                    // byte.
                    return (Byte)FResponse[4];
                }
            }
            return 0xFF;
        }

        #endregion
        #region PWM

        // Sends SetDutyPWM Command and keep the potentiometer  
        // between 0% to 100% on a scale of 0-255.
        public bool SetDutyPWM(Byte potentiometer)
        {
            OnSDTTResponse lHndlr = FResponseCallback;
            try
            {
                // The response callback is muted during the PWM exchange and restored after, so
                // PWM replies are not passed on.
                FResponseCallback = null;
                BuildCommand(SDTTCommand.cmSetDutyPMW, new Byte[] { potentiometer });
                FCommPort.Write(FMessage);
                if (StructuralComparisons.StructuralEqualityComparer.Equals(FResponse, FMessage))
                {
                    return true;
                }
            }
            finally
            {
                FResponseCallback = lHndlr;
            }
            return false;
        }
        #endregion PWM

        #region signature
        /// <summary>
        /// Reads the Data from EEPROM of the T-Sonic
        /// </summary>
        public byte GetSignature()
        {
            OnSDTTResponse lHndlr = FResponseCallback;
            try
            {
                BuildCommand(SDTTCommand.cmReadEeprom, new Byte[] { 0x00, 0x01 });
                FCommPort.Write(FMessage);
                if (ResponseValid(FMessage, FResponse))
                {
                    // As with GetPCBIssue, index 4 equals the single payload byte for a one-byte
                    // read.
                    return (byte)FResponse[4];
                }
            }
            finally
            {
                FResponseCallback = lHndlr;
            }
            return 0x00;
        }

        /// <summary>
        /// Writes a 8 bit number to "Address 0" in the EEPROM and displays it as a hex.
        /// </summary>
        public bool WriteSignature(byte value)
        {
            // Writes one byte to EEPROM address 0; the cached signature changes only if the write
            // is acknowledged.
            BuildCommand(SDTTCommand.cmWriteEeprom, new Byte[] { 0x00, 0x01, value });
            SendCallback(FMessage);
            FCommPort.Write(FMessage);
            if (ResponseValid(FMessage, FResponse))
            {

                signature = value;
                return true;
            }
            return false;
        }

        public bool WriteCalibrationDate()
        {
            // The year is stored as two digits and read back through ToFourDigitYear in SetData.
            BuildCommand(SDTTCommand.cmWriteEeprom, new Byte[] { 0x0A, 0x03, (byte)DateTime.Today.Day, (byte)DateTime.Today.Month, (byte)(DateTime.Today.Year % 100) });
            SendCallback(FMessage);
            FCommPort.Write(FMessage);
            if (ResponseValid(FMessage, FResponse))
            {
                calibrated_date = DateTime.Today;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Erase the serial number and equipcode number
        /// Change the user signature to setup
        /// </summary>
        public bool UnCalibrate()
        {
            // Reset equipment number and pcb number
            EquipmentNumberArray = Enumerable.Repeat((byte)0, EquipmentNumberArray.Length).ToArray();
            PCBNumberArray = Enumerable.Repeat((byte)0, PCBNumberArray.Length).ToArray();
            BatchNr = 0;
            BatchMonth = 0;
            BatchYear = 0;

            // Signature 0xAA marks setup; Calibrated checks for 0x55. Write results are ignored
            // and the method always returns true.
            WriteSignature(170);  // 0xaa = Setup
            WriteExtranetInfo();

            // Reload from the board so the fields reflect what was actually stored.
            ReadData();

            return true;
        }

        public bool Calibrated()
        {
            return this.signature == 85;  // 0x55 = Calibrated
        }
        #endregion
        
        /// <summary>
        /// This method reads the device currently being used.
        /// </summary>
        public void ReadSerialData()
        {
            FCommPort.Read(FResponse);
        }


        public void BeginTestBtn()
        {
            FCommPort.UseProxy(false);
        }

        //read key board data from a GARRALIA test buttons (doc #4057-0329)
        public void EndTestBtn()
        {
            FCommPort.UseProxy(true);
        }
        #endregion
    }
}
