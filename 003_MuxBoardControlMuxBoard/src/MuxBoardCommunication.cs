/*
 * Controls one mux board over a serial line through a fixed request/reply exchange keyed by the
 * slave id chosen in Open. Each operation builds a request packet carrying that id and sends its
 * bytes through the RS485 wrapper. It then reads a reply of the fixed size declared by the
 * matching reply class and checks the reply's ack flag. A transmit error or a missing ack throws;
 * success is logged or returned through a ref parameter or return value. Open must run before any
 * operation, and each call sends and then waits for its own reply before returning, so calls run
 * one after another.
 */
using System;
using MuxBoardControl.MuxBoard.Entity;
using MuxBoardControl.MuxBoard.Packet;
using System.Collections.Specialized;
using SingletonLogger.Logger;

namespace MuxBoardControl.MuxBoard
{
    public class MuxBoardCommunication
    {
        /// <summary>
        /// Serial wrapper shared by every operation; it is built in RS232 mode, so its
        /// TransmitPacket skips the echo read-back comparison.
        /// </summary>
        private RS485 m_rs485;
        /// <summary>
        /// Address placed in every request; it is cast to byte where used, so only its low 8 bits
        /// reach the line (0x1BB would be sent as 0xBB).
        /// </summary>
        private int m_slaveId;
        private string m_port;

        /// <summary>
        /// Creates the wrapper with RS232 mode on and calls its ShowLog, which shows the log form
        /// and hides it again; no port is opened yet.
        /// </summary>
        public MuxBoardCommunication()
        {
            m_rs485 = new RS485(true);
            m_rs485.ShowLog();
        }

        /// <summary>
        /// Opens the port at 19200 baud, which overrides the wrapper's 9600 default, and uses the
        /// default slave id 0xbb. Returns the wrapper's code: 0 on success, -1 if opening threw, in
        /// which case the wrapper shows its log form with the error text.
        /// </summary>
        public int Open(string port)
        {
            m_port = port;
            m_slaveId = 0xbb;
            return m_rs485.OpenPort(port, 19200);
        }

        /// <summary>
        /// Same as the one-argument overload but with a caller-chosen slave id; the id and port
        /// name are stored before opening, so they are kept even when opening fails.
        /// </summary>
        public int Open(string port, int slaveId)
        {
            m_port = port;
            m_slaveId = slaveId;
            return m_rs485.OpenPort(port, 19200);
        }

        /// <summary>
        /// Errors thrown while closing are written to the wrapper's log form and not passed on, so
        /// this call itself never signals failure.
        /// </summary>
        public void Close()
        {
            m_rs485.ClosePort();
        }

        /// <summary>
        /// Writes the voltage register; the value goes into the packet as given, with no range
        /// check at this level, and the only proof of success is the reply's ack flag.
        /// </summary>
        public void SetupVoltage(int voltage)
        {
            #region Create voltage reg packet

            MuxBoardVoltageRegWritePacket packet = new MuxBoardVoltageRegWritePacket((byte)m_slaveId, voltage);
            // The wrapper returns nonzero only from its echo check, which runs outside RS232 mode;
            // any nonzero code is turned into an exception that carries it.
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit setup voltage packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardVoltageRegWriteReply.p_MINSIZE];
            // ReceivePacket waits for exactly p_MINSIZE bytes and on success replaces rxPacket
            // with the array it read; on a timeout it returns -2 and leaves the zero-filled buffer
            // in place, and that buffer is what gets parsed below.
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a write reg ack
            MuxBoardVoltageRegWriteReply setupVoltagePacket = new MuxBoardVoltageRegWriteReply(rxPacket);
            // The value logged is the one that was requested, not one read back from the board.
            if (setupVoltagePacket.p_ack)
            {
                Log.Instance.LogMsg(String.Format("Setup voltage: {0}", voltage), Log.Level.INFO);
            }
            else
            {
                // p_ack is false in this branch, so the message always ends in False.
                throw new Exception(String.Format("Error: mode error, trying to set voltage on device {0} but returned {1}.",
                    m_slaveId, setupVoltagePacket.p_ack.ToString()));
            }

            #endregion
        }

        /// <summary>
        /// Reads the voltage register; voltage receives the board's p_value only on ack, and on any
        /// failure an exception is thrown before voltage is touched, so it keeps the caller's
        /// value.
        /// </summary>
        public void ReadVoltage(ref int voltage)
        {
            #region Create voltage reg read packet

            MuxBoardVoltageRegRead voltageRegReadPacket = new MuxBoardVoltageRegRead((byte)m_slaveId);
            int rc = m_rs485.TransmitPacket(voltageRegReadPacket.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit read voltage packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardVoltageRegReadReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a read reg ack and return with value
            MuxBoardVoltageRegReadReply voltageRegReadReplyPacket = new MuxBoardVoltageRegReadReply(rxPacket);
            if (voltageRegReadReplyPacket.p_ack)
            {
                Log.Instance.LogMsg(String.Format("Read voltage: {0}", voltageRegReadReplyPacket.p_value), Log.Level.INFO);
                voltage = voltageRegReadReplyPacket.p_value;
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to read voltage on device {0} but returned {1}.",
                    m_slaveId, voltageRegReadReplyPacket.p_ack.ToString()));
            }

            #endregion
        }

        /// <summary>
        /// Same exchange as SetupVoltage, aimed at the current register with its own packet and
        /// reply classes.
        /// </summary>
        public void SetupCurrent(int current)
        {
            #region Create current reg packet

            MuxBoardCurrentRegWritePacket packet = new MuxBoardCurrentRegWritePacket((byte)m_slaveId, current);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit setup voltage packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardCurrentRegWritePacketReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a current reg ack
            MuxBoardCurrentRegWritePacketReply setupCurrentPacket = new MuxBoardCurrentRegWritePacketReply(rxPacket);
            if (setupCurrentPacket.p_ack)
            {
                Log.Instance.LogMsg(String.Format("Setup current: {0}", current), Log.Level.INFO);
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to set voltage on device {0} but returned {1}.",
                    m_slaveId, setupCurrentPacket.p_ack.ToString()));
            }
            #endregion
        }

        /// <summary>
        /// Same pattern as ReadVoltage: current is assigned from p_value only after an ack and is
        /// otherwise left as the caller passed it.
        /// </summary>
        public void ReadCurrent(ref int current)
        {
            #region Create current reg read packet

            MuxBoardCurrentRegReadPacket currentRegReadPacket = new MuxBoardCurrentRegReadPacket((byte)m_slaveId);
            int rc = m_rs485.TransmitPacket(currentRegReadPacket.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit read voltage packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardCurrentRegReadPacketReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a read reg ack and return with value
            MuxBoardCurrentRegReadPacketReply currentRegReadReplyPacket = new MuxBoardCurrentRegReadPacketReply(rxPacket);
            if (currentRegReadReplyPacket.p_ack)
            {
                Log.Instance.LogMsg(String.Format("Read current: {0}", currentRegReadReplyPacket.p_value), Log.Level.INFO);
                current = currentRegReadReplyPacket.p_value;
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to read voltage on device {0} but returned {1}.",
                    m_slaveId, currentRegReadReplyPacket.p_ack.ToString()));
            }

            #endregion
        }


        /// <summary>
        /// status is replaced with a new object only on ack. p_value is cast to byte first, so only
        /// its low 8 bits are decoded into the status flags.
        /// </summary>
        public void ReadStatus(ref MuxBoardStatusInfo status)
        {
            #region Create status read packet

            MuxBoardStatusRead packet = new MuxBoardStatusRead((byte)m_slaveId);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit read status packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardStatusReadReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a read status ack and return with value
            MuxBoardStatusReadReply replyPacket = new MuxBoardStatusReadReply(rxPacket);
            if (replyPacket.p_ack)
            {
                status = new MuxBoardStatusInfo((byte)replyPacket.p_value);
                Log.Instance.LogMsg(String.Format("Status: {0}", status.ToString()), Log.Level.INFO);
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to read status on device {0} but returned {1}.",
                    m_slaveId, replyPacket.p_ack.ToString()));
            }
            #endregion
        }
        /// <summary>
        /// deviceNo is used twice, once in the request and again as an argument to the reply parser
        /// together with the bytes, so the same number decides what is asked for and how
        /// p_powerSupply is built. Error messages name deviceNo rather than the slave id.
        /// </summary>
        public SDT270PowerSupply ReadPowerSupply(Int16 deviceNo)
        {
            SDT270PowerSupply powerSupply;

            #region Create power supply read packet
            MuxBoardPowerSupplyADCRead packet = new MuxBoardPowerSupplyADCRead((byte)m_slaveId, deviceNo);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit read power supply packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardPowerSupplyADCReadReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a read status ack and return with value
            MuxBoardPowerSupplyADCReadReply replyPacket = new MuxBoardPowerSupplyADCReadReply(rxPacket, deviceNo);
            if (replyPacket.p_ack)
            {
                powerSupply = replyPacket.p_powerSupply;
                Log.Instance.LogMsg(String.Format("Power supply for device {0} retrieved.", deviceNo), Log.Level.INFO);
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to read power supply on device {0} but returned {1}.",
                    deviceNo, replyPacket.p_ack.ToString()));
            }
            #endregion

            return powerSupply;
        }

        /// <summary>
        /// Reads device 1 and casts the general power supply result to the device-1 type.
        /// </summary>
        public SDT270PowerSupplyDevice1 ReadPowerSupplyDevice1()
        {
            return (SDT270PowerSupplyDevice1)ReadPowerSupply(1);
        }
        /// <summary>
        /// Device-0 counterpart of ReadPowerSupplyDevice1, casting the result of
        /// ReadPowerSupply(0).
        /// </summary>
        public SDT270PowerSupplyDevice0 ReadPowerSupplyDevice0()
        {
            return (SDT270PowerSupplyDevice0)ReadPowerSupply(0);
        }

        /// <summary>
        /// Both flags travel in a single register write, so from here one flag cannot be changed
        /// without sending the other as well.
        /// </summary>
        public void SetupPowerSupply(bool powerOn, bool powerConnected)
        {
            #region Create power supply setup packet
            MuxBoardPowerSupplyRegWritePacket packet = new MuxBoardPowerSupplyRegWritePacket(
                (byte)m_slaveId, powerOn, powerConnected);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit read status packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardPowerSupplyWriteReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a write reg ack
            MuxBoardPowerSupplyWriteReply replyPacket = new MuxBoardPowerSupplyWriteReply(rxPacket);
            if (replyPacket.p_ack)
            {
                Log.Instance.LogMsg(String.Format("Power supply: powerOn {0}, connected to device {1}", powerOn, powerConnected), Log.Level.INFO);
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to read status on device {0} but returned {1}.",
                    m_slaveId, replyPacket.p_ack.ToString()));
            }
            #endregion
        }

        /// <summary>
        /// Pin numbers for SetupMux start at 1 and count up in declaration order, so VBat is 14 and
        /// Unknown is 25.
        /// </summary>
        public enum SDT170PinSelection
        {
            pos12V = 1,
            neg12V,
            negVccA,
            VBack,
            AmpOut,
            PSU1,
            VccA_FT,
            VccA,
            RMS_In,
            Kopt_Out,
            DBOut,
            RMS_Buf_Out,
            Vcc,
            VBat,
            PSU2,
            SHDN,
            negVccA1,
            Vccd,
            CurBatt,
            Signal_Out,
            Vref1,
            Vref,
            Vcca1,
            ContrLcd,
            Unknown,
        }

        /// <summary>
        /// Numbered the same way as SDT170PinSelection: Vbat is 5, AudioDACOut is 32 and Unknown is
        /// 33.
        /// </summary>
        public enum SDT270PinSelection
        {
            pos12V = 1,
            neg12V,
            Vbat1,
            Vbat2,
            Vbat,
            DcADCRef,
            pos5VRef,
            HeadPhone,
            pos5VExtern,
            pos5VAnalog,
            neg5VTEDS,
            DcOut,
            I2CRef,
            VGND,
            VGNDCalibrated,
            DCBufOut,
            TriggerLevel,
            PLLResistor,
            RPMLevel,
            LedPower,
            AcceleroIn,
            AcceleroOut,
            VBatExtern,
            AudioClock,
            AmpStage2Out,
            AmpStage3Out,
            FilterOut,
            AmpStage1Out,
            VCharger,
            BacklightPWM1,
            BacklightPWM2,
            AudioDACOut,
            Unknown,
        }

        /// <summary>
        /// The enum is cast to byte, and byte converts implicitly to int but not to char, so this
        /// call resolves to SetupMux(int); for example SDT170PinSelection.VBat sends pin 14.
        /// </summary>
        public void SetupMux(SDT170PinSelection pin)
        {
            SetupMux((byte)pin);
        }

        /// <summary>
        /// Takes the same route through SetupMux(int); SDT270PinSelection.Vbat sends pin 5.
        /// </summary>
        public void SetupMux(SDT270PinSelection pin)
        {
            SetupMux((byte)pin);
        }

        public void SetupMux(Char pin)
        {
            #region Create setup mux packet
            // The pin value sent is the char's GetHashCode result, while the log line below prints
            // the char itself.
            MuxBoardAnalogSwitchWritePacket packet = new MuxBoardAnalogSwitchWritePacket((byte)m_slaveId, pin.GetHashCode());
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit setup mux packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardAnalogSwitchWritePacketReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a write reg ack
            MuxBoardAnalogSwitchWritePacketReply replyPacket = new MuxBoardAnalogSwitchWritePacketReply(rxPacket);
            if (replyPacket.p_ack)
            {
                Log.Instance.LogMsg(String.Format("Setup mux: pin {0}", pin), Log.Level.INFO);
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to set voltage on device {0} but returned {1}.",
                    m_slaveId, replyPacket.p_ack.ToString()));
            }
            #endregion
        }

        /// <summary>
        /// Sends pin unchanged as the analog switch setting; both enum overloads end up here.
        /// </summary>
        public void SetupMux(int pin)
        {
            #region Create setup mux packet
            MuxBoardAnalogSwitchWritePacket packet = new MuxBoardAnalogSwitchWritePacket((byte)m_slaveId, pin);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit setup mux packet did not succeed (rc = {0})", rc));
            }
            
            // Receive sized
            byte[] rxPacket = new byte[MuxBoardAnalogSwitchWritePacketReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a write reg ack
            MuxBoardAnalogSwitchWritePacketReply replyPacket = new MuxBoardAnalogSwitchWritePacketReply(rxPacket);
            if (replyPacket.p_ack)
            {
                Log.Instance.LogMsg(String.Format("Setup mux: pin {0}", pin), Log.Level.INFO);
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to set voltage on device {0} but returned {1}.",
                    m_slaveId, replyPacket.p_ack.ToString()));
            }
            #endregion
        }

        /// <summary>
        /// Each named key is a single bit, so keys can be OR-ed into the int that WriteKeyboardCode
        /// takes, for example Key0 | Key2 = 0x05. Unknown follows ByPass and therefore gets 0x81.
        /// </summary>
        public enum KeyboardCode
        {
            Key0 = 0x01,
            Key1 = 0x02,
            Key2 = 0x04,
            Key3 = 0x08,
            Key4 = 0x10,
            Key5 = 0x20,
            OnOff = 0x40,
            ByPass = 0x80,
            Unknown
        }

        /// <summary>
        /// Sends code unchanged in one keyboard write; on ack it is logged in decimal, so 0x05
        /// appears as 5.
        /// </summary>
        public void WriteKeyboardCode(int code)
        {
            #region Create write keyboard packet
            MuxBoardKeyboardWritePacket packet = new MuxBoardKeyboardWritePacket((byte)m_slaveId, code);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit setup mux packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardKeyboardWritePacketReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a write reg ack
            MuxBoardKeyboardWritePacketReply replyPacket = new MuxBoardKeyboardWritePacketReply(rxPacket);
            if (replyPacket.p_ack)
            {
                Log.Instance.LogMsg(String.Format("Wrote keyboard code: {0}", code), Log.Level.INFO);
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to set voltage on device {0} but returned {1}.",
                    m_slaveId, replyPacket.p_ack.ToString()));
            }
            #endregion
        }

        /// <summary>
        /// Switches the buzzer with one write; only the board's ack confirms that the setting was
        /// applied.
        /// </summary>
        public void SetupBuzzer(bool on)
        {
            #region Create setup buzzer packet
            MuxBoardBuzzerWritePacket packet = new MuxBoardBuzzerWritePacket((byte)m_slaveId, on);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit setup buzzer packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardBuzzerWritePacketReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a write reg ack
            MuxBoardBuzzerWritePacketReply replyPacket = new MuxBoardBuzzerWritePacketReply(rxPacket);
            if (replyPacket.p_ack)
            {
                Log.Instance.LogMsg(String.Format("Setup buzzer: {0}", on), Log.Level.INFO);
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to set buzzer on device {0} but returned {1}.",
                    m_slaveId, replyPacket.p_ack.ToString()));
            }
            #endregion
        }

        /// <summary>
        /// On ack, info is replaced by a new object holding only the 64-bit serial id taken from
        /// the reply; on failure the exception leaves the caller's info untouched.
        /// </summary>
        public void ReadDeviceInformation(ref MuxBoardDeviceInfo info)
        {
            #region Create device information packet (serial id)
            MuxBoardSerialIDReadPacket packet = new MuxBoardSerialIDReadPacket((byte)m_slaveId);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit read serial ID packet did not succeed (rc = {0})", rc));
            }

            // Receive sized (id is size of long)
            byte[] rxPacket = new byte[MuxBoardSerialIDReadReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // Must be a read serial id ack
            MuxBoardSerialIDReadReply replyPacket = new MuxBoardSerialIDReadReply(rxPacket);
            if (replyPacket.p_ack)
            {
                info = new MuxBoardDeviceInfo();
                info.p_id = replyPacket.p_id;
            }
            else
            {
                throw new Exception(String.Format("Error: mode error, trying to read serial id on device {0} but returned {1}.",
                    m_slaveId, replyPacket.p_ack.ToString()));
            }

            #endregion
        }

        /// <summary>
        /// Logs the requested IO state before sending, so the line appears even when the exchange
        /// then throws; nothing more is logged on success.
        /// </summary>
        public void WriteIO(SDT270IOExtendWrite io)
        {
            Log.Instance.LogMsg(String.Format("Power supply IOs {0}.", io), Log.Level.INFO);

            #region Create extended IO packet

            MuxBoardIOExtendWrite packet = new MuxBoardIOExtendWrite((byte)m_slaveId, io);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit extended IO packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardIOExtendWriteReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            MuxBoardIOExtendWriteReply replyPacket = new MuxBoardIOExtendWriteReply(rxPacket);
            if (!replyPacket.p_ack)
            {
                throw new Exception(String.Format("Error: mode error, trying extended IO packet on device {0} but returned {1}.",
                    m_slaveId, replyPacket.p_ack.ToString()));
            }

            #endregion
        }

        public void ReadIO(ref SDT270IOExtendRead io)
        {
            #region Create extended IO packet

            MuxBoardExtendIORead packet = new MuxBoardExtendIORead((byte)m_slaveId);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit extended IO packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardExtendIOReadReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            // io is passed by ref to the reply parser, which is where its new contents come from;
            // the ack is checked only after parsing.
            MuxBoardExtendIOReadReply replyPacket = new MuxBoardExtendIOReadReply(rxPacket, ref io);
            if (!replyPacket.p_ack)
            {
                throw new Exception(String.Format("Error: mode error, trying extended IO packet on device {0} but returned {1}.",
                    m_slaveId, replyPacket.p_ack.ToString()));
            }

            #endregion
        }

        /// <summary>
        /// Like WriteIO, this logs the requested state before the exchange and stays silent on
        /// success.
        /// </summary>
        public void WriteUSBSwitch(bool _enable)
        {
            Log.Instance.LogMsg(String.Format("USB Switch {0}.", _enable), Log.Level.INFO);

            #region Create USB enable packet

            MuxBoardUSBSwitchPacket packet = new MuxBoardUSBSwitchPacket((byte)m_slaveId, _enable);
            int rc = m_rs485.TransmitPacket(packet.ToByte());
            if (rc != 0)
            {
                throw new Exception(String.Format("Transmit USB switch packet did not succeed (rc = {0})", rc));
            }

            // Receive sized
            byte[] rxPacket = new byte[MuxBoardUSBSwitchWriteReply.p_MINSIZE];
            m_rs485.ReceivePacket(ref rxPacket);

            MuxBoardUSBSwitchWriteReply replyPacket = new MuxBoardUSBSwitchWriteReply(rxPacket);
            if (!replyPacket.p_ack)
            {
                throw new Exception(String.Format("Error: mode error, trying USB switch packet on device {0} but returned {1}.",
                    m_slaveId, replyPacket.p_ack.ToString()));
            }

            #endregion
        }

        /// <summary>
        /// Shows the wrapper's log form and hides it again, the same call the constructor makes.
        /// </summary>
        public void ShowLog()
        {
            m_rs485.ShowLog();
        }

        /// <summary>
        /// Port names as reported by the wrapper's port controller, usable as the argument to Open.
        /// </summary>
        public StringCollection AvailableSystemPorts
        {
            get { return m_rs485.AvailableSystemPorts; }
        }
        /// <summary>
        /// True while the wrapper's port is open; this is how to confirm that Open worked without
        /// its return code.
        /// </summary>
        public bool p_PortState
        {
            get { return m_rs485.PortState; }
        }
    }
}
