/*
 * Drives a measuring meter through one RS485 object by sending command packets built from the
 * Packet classes and, for queries, reading and parsing the reply. Every command follows one
 * pattern: build a packet, transmit its bytes, and throw if TransmitPacket returns non-zero.
 * Queries then wait or raise the answer timeout, receive into a fixed-size buffer, wrap the buffer
 * in the matching reply class, and throw unless its p_ack is true. Results go back to the caller
 * through ref parameters, and every call uses the same m_rs485 opened by OpenPort.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using KeithleyControl.Keithley.Packet;

namespace KeithleyControl.Keithley
{
    /// <summary>
    /// Holds the three strings that ReadDeviceInformation fills; each stays null until its own read
    /// succeeds.
    /// </summary>
    public class KeithleyDeviceInformation
    {
        public string ID;
        public string CalibrationDate;
        public string CalibrationDueDate;

        public KeithleyDeviceInformation()
        {

        }
    }

    public class KeithleyCommunication
    {
        /// <summary>
        /// The two aliases share the numeric values of Range100mV and Range1V, so they select the
        /// same switch cases in SetACVoltageRange and SetDCVoltageRange.
        /// </summary>
        public enum Range
        {
            Range100mV = 0,
            Range1V = 1,
            Range10V = 10,
            Range100V = 100,
            Range750V = 750,
            oneHundredMilliVolts = Range100mV,
            oneVolt = Range1V
        }

        /// <summary>
        /// The one link that every command in this class transmits and receives through.
        /// </summary>
        private RS485 m_rs485;

        /// <summary>
        /// Creates the RS485 link and calls its ShowLog straight away, before any port is opened.
        /// </summary>
        public KeithleyCommunication()
        {
            m_rs485 = new RS485(true);
            m_rs485.ShowLog();
        }

        /// <summary>
        /// Opens the port at 9600 baud and returns RS485's result code unchanged; the caller
        /// decides what a non-zero code means.
        /// </summary>
        public int OpenPort(string port)
        {
            return m_rs485.OpenPort(port, 9600);
        }

        public void ClosePort()
        {
            m_rs485.ClosePort();
        }


        /// <summary>
        /// After the reset is sent, the calling thread blocks for 500 ms before returning, so a
        /// following command is not sent straight after it.
        /// </summary>
        public void Reset()
        {
            KeithleyResetPacket pkt = new KeithleyResetPacket();
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit reset packet did not succeed (rc = {0})", rc));
            }
            System.Threading.Thread.Sleep(500);
        }

        public void ReadDeviceInformation(ref KeithleyDeviceInformation devInfo)
        {
            // devInfo is replaced before any read, so if ReadID or a later read throws, the caller
            // already holds the new object with the remaining fields still null.
            devInfo = new KeithleyDeviceInformation();
            
            // The reads run in the order ID, calibration date, due date; the first one that throws
            // stops the rest.
            ReadID(ref devInfo.ID);
            ReadCalibrationDate(ref devInfo.CalibrationDate);
            ReadCalibrationDueDate(ref devInfo.CalibrationDueDate);
        }

        public void ReadID(ref string ID)
        {
            KeithleyReadIDPacket pkt = new KeithleyReadIDPacket();
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit read ID packet did not succeed (rc = {0})", rc));
            }
            // Waits 100 ms after transmitting before reading, and gives ReceiveUnsizedPacket a
            // 15-byte buffer instead of using the sized ReceivePacket of the voltage queries.
            System.Threading.Thread.Sleep(100);
            byte[] readBuffer = new byte[15];
            this.m_rs485.ReceiveUnsizedPacket(ref readBuffer);
            KeithleyReadIDReply reply = new KeithleyReadIDReply(readBuffer);

            // A reply without acknowledgement throws; ID is written only on success, so on failure
            // the caller's string is left as it was.
            if (reply.p_ack == true)
            {
                ID = reply.p_ID;
                return;
            }
            else
            {
                throw new Exception(string.Format("Error: mode error, trying to read ID but returned {0}.", reply.p_ack.ToString()));
            }
      }

        /// <summary>
        /// Uses the same transmit, 100 ms wait, 15-byte unsized receive and ack check as ReadID,
        /// with the reply parsed as a calibration date.
        /// </summary>
        public void ReadCalibrationDate( ref string date)
        {
            KeithleyReadCalibDatePacket pkt = new KeithleyReadCalibDatePacket();
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit read calib date packet did not succeed (rc = {0})", rc));
            }
            System.Threading.Thread.Sleep(100);
            byte[] readBuffer = new byte[15];
            this.m_rs485.ReceiveUnsizedPacket(ref readBuffer);
            KeithleyReadCalibDateReply reply = new KeithleyReadCalibDateReply(readBuffer);

            if (reply.p_ack == true)
            {
                date = reply.p_Date;
                return;
            }
            else
            {
                throw new Exception(string.Format("Error: mode error, trying to read calib date but returned {0}.", reply.p_ack.ToString()));
            }
        }

        /// <summary>
        /// Uses the same sequence as ReadCalibrationDate, with a reply class that yields the due
        /// date.
        /// </summary>
        public void ReadCalibrationDueDate(ref string date)
        {
            KeithleyReadCalibDueDatePacket pkt = new KeithleyReadCalibDueDatePacket();
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit read calib Due date packet did not succeed (rc = {0})", rc));
            }
            System.Threading.Thread.Sleep(100);
            byte[] readBuffer = new byte[15];
            this.m_rs485.ReceiveUnsizedPacket(ref readBuffer);
            KeithleyReadCalibDueDateReply reply = new KeithleyReadCalibDueDateReply(readBuffer);

            if (reply.p_ack == true)
            {
                date = reply.p_DueDate;
                return;
            }
            else
            {
                throw new Exception(string.Format("Error: mode error, trying to read calib Due date but returned {0}.", reply.p_ack.ToString()));
            }
        }

        /// <summary>
        /// Reads a 17-byte reply right after transmitting, with no wait, and checks only the
        /// acknowledgement; no value is returned.
        /// </summary>
        public void SetACVoltageToDBM()
        {
            KeithleyVoltageToDBMReadPacket pkt = new KeithleyVoltageToDBMReadPacket(VoltageType.AC);
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit set attenuation packet did not succeed (rc = {0})", rc));
            }
            byte[] readBuffer = new byte[17];
            this.m_rs485.ReceivePacket(ref readBuffer);
            KeithleyVoltageToDBMReadReply reply = new KeithleyVoltageToDBMReadReply(readBuffer);

            if (reply.p_ack == false)
            {
                throw new Exception(string.Format("Error: mode error, trying to set AC voltage unit to DBM but returned {0}.", reply.p_ack.ToString()));
            }
         }

        /// <summary>
        /// Unlike ReadValue and ReadACVoltageAutoRange, this keeps the default answer timeout; it
        /// uses a 17-byte sized receive.
        /// </summary>
        public void ReadDCVoltageAutoRange(ref float dc)
        {
            KeithleyVoltageAutoRangeReadPacket pkt = new KeithleyVoltageAutoRangeReadPacket(VoltageType.DC);
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit set attenuation packet did not succeed (rc = {0})", rc));
            }
            byte[] readBuffer = new byte[17];
            this.m_rs485.ReceivePacket(ref readBuffer);
            KeithleyVoltageAutoRangeReadReply reply = new KeithleyVoltageAutoRangeReadReply(readBuffer);

            if (reply.p_ack == true)
            {
                dc = reply.p_value;
                return;
            }
            else
            {
                throw new Exception(string.Format("Error: mode error, trying to read AC voltage but returned {0}.", reply.p_ack.ToString()));
            }
        }

        public void ReadValue( ref float value)
        {
            // Reads the current measurement, waiting longer for the answer than the other queries
            // do.
            KeithleyReadValuePacket pkt = new KeithleyReadValuePacket();
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit set attenuation packet did not succeed (rc = {0})", rc));
            }
            byte[] readBuffer = new byte[17];
            // The timeout is raised to 6000 for this receive only; the finally block restores the
            // saved value whether the receive succeeds or throws.
            int backupTimeOut = this.m_rs485.p_AnswerTimeout;
            this.m_rs485.p_AnswerTimeout = 6000;
            try
            {
                this.m_rs485.ReceivePacket(ref readBuffer);
            }
            catch (Exception err)
            {
                // The receive error is rethrown with a hint about the meter's RS232 transmit
                // terminator added to its message.
                throw new Exception(err.Message + " (if a new keithley is used, check the RS232 KEITHLEY config: TX TERM => CRLF)");
            }
            finally
            {
                this.m_rs485.p_AnswerTimeout = backupTimeOut;
            }

            KeithleyReadValueReply reply = new KeithleyReadValueReply(readBuffer);

            if (reply.p_ack == true)
            {
                value = reply.p_value;
                return;
            }
            else
            {
                throw new Exception(string.Format("Error: mode error, trying to read AC voltage but returned {0}.", reply.p_ack.ToString()));
            }
        }

        public void ReadACVoltageAutoRange(ref float ac)
        {
            KeithleyVoltageAutoRangeReadPacket pkt = new KeithleyVoltageAutoRangeReadPacket(VoltageType.AC);
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit set attenuation packet did not succeed (rc = {0})", rc));
            }
            // Uses a 15-byte buffer here, against 17 bytes for the DC read built from the same
            // packet type.
            byte[] readBuffer = new byte[15];
            int backupTimeOut = this.m_rs485.p_AnswerTimeout;
            this.m_rs485.p_AnswerTimeout = 6000;
            try
            {
                this.m_rs485.ReceivePacket(ref readBuffer);
            }
            catch (Exception err)
            {
                // Rethrows a new exception that carries only the original message; the finally
                // block still restores the timeout.
                throw new Exception(err.Message);
            }
            finally
            {
                this.m_rs485.p_AnswerTimeout = backupTimeOut;
            }

            KeithleyVoltageAutoRangeReadReply reply = new KeithleyVoltageAutoRangeReadReply(readBuffer);

            if (reply.p_ack == true)
            {
                  ac = reply.p_value;
                  return;
            }
            else
            {
                throw new Exception(string.Format("Error: mode error, trying to read AC voltage but returned {0}.", reply.p_ack.ToString()));
            }
        }

        /// <summary>
        /// Maps the enum to the range text sent to the meter; for example, Range100mV becomes
        /// "0.1". This method only transmits and reads no reply.
        /// </summary>
        public void SetACVoltageRange(Range range)
        {
            string val = "";
            switch (range)
            {
                case Range.Range100mV:
                    val = "0.1"; break;
                case Range.Range1V:
                    val = "1"; break;
                case Range.Range10V:
                    val = "10"; break;
                case Range.Range100V:
                    val = "100"; break;
                case Range.Range750V:
                    val = "750"; break;
            }
            KeithleyVoltageRangePacket pkt = new KeithleyVoltageRangePacket(VoltageType.AC, val);
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit set attenuation packet did not succeed (rc = {0})", rc));
            }
        }

        /// <summary>
        /// The DC counterpart of SetACVoltageRange, with the same value mapping.
        /// </summary>
        public void SetDCVoltageRange(Range range)
        {
            string val = "";
            switch (range)
            {
                case Range.Range100mV:
                    val = "0.1"; break;
                case Range.Range1V:
                    val = "1"; break;
                case Range.Range10V:
                    val = "10"; break;
                case Range.Range100V:
                    val = "100"; break;
                case Range.Range750V:
                    val = "750"; break;
            }
            KeithleyVoltageRangePacket pkt = new KeithleyVoltageRangePacket(VoltageType.DC, val);
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit set attenuation packet did not succeed (rc = {0})", rc));
            }
        }

        /// <summary>
        /// Selects AC voltage as the measurement function; it only transmits and reads no reply.
        /// </summary>
        public void SetACVoltageFunction()
        {
            KeithleyVoltageFunctionPacket pkt = new KeithleyVoltageFunctionPacket(VoltageType.AC);
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit set attenuation packet did not succeed (rc = {0})", rc));
            }
        }

        public void SetDCVoltageFunction()
        {
            KeithleyVoltageFunctionPacket pkt = new KeithleyVoltageFunctionPacket(VoltageType.DC);
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit set attenuation packet did not succeed (rc = {0})", rc));
            }
        }

        /// <summary>
        /// Like the function and range setters, this only transmits, so the caller learns only
        /// whether sending succeeded.
        /// </summary>
        public void Init()
        {
            KeithleyInitPacket pkt = new KeithleyInitPacket();
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit init packet did not succeed (rc = {0})", rc));
            }
        }

        /// <summary>
        /// msg goes into the packet unchanged here, and no reply is read.
        /// </summary>
        public void DisplayMessage(string msg)
        {
            KeithleyMessagePacket pkt = new KeithleyMessagePacket(msg);
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit message packet did not succeed (rc = {0})", rc));
            }
        }

        /// <summary>
        /// active is passed straight to KeithleyMessageStatePacket; the method only transmits.
        /// </summary>
        public void DisplayMessageState(bool active)
        {
            KeithleyMessageStatePacket pkt = new KeithleyMessageStatePacket(active);
            int rc = this.m_rs485.TransmitPacket(pkt.ToByte());
            if (rc != 0)
            {
                throw new Exception(string.Format("Transmit message state packet did not succeed (rc = {0})", rc));
            }
        }

        public void ShowLog()
        {
            m_rs485.ShowLog();
        }

        /// <summary>
        /// Passes through the port names that RS485 reports; MainForm fills its port list from this
        /// at startup.
        /// </summary>
        public System.Collections.Specialized.StringCollection AvailableSystemPorts
        {
            get
            {
                return m_rs485.AvailableSystemPorts;
            }
        }
    }
}
