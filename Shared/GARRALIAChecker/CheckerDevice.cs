using System;
using System.Collections.Generic;
using SDT.SharedClasses;

namespace GARRALIA270Updater.GARRALIAChecker
{
    /// <summary>
    /// A Checker as the tools see it: the port it answers on, its application (or only its boot
    /// loader), its firmware, and the data stored in it (PCB, equipment, type, calibration date).
    /// </summary>
    public class CheckerDevice
    {
        public CheckerDevice()
        {
            p_checkerCommunication = new CheckerCommunication();
            p_firmware = string.Empty;
        }

        public CheckerCommunication p_checkerCommunication { get; set; }
        public SDTDeviceInfo p_deviceInfo { get; set; }
        public string p_firmware { get; set; }
        public int p_FirmwareRevision { get; set; }
        public bool p_OldFirmware { get; set; }

        /// <summary>Set by DetectChecker when the port could not be opened because another program holds it.</summary>
        public bool p_UnauthorizedAccessPortCom { get; private set; }

        /// <summary>The device answers from its boot loader only: it has no application.</summary>
        public bool IsNoApp { get { return p_checkerCommunication.IsNoApp; } }

        /// <summary>
        /// Looks for a Checker on the port. When one answers, its port is kept and (readInfo) its
        /// firmware and stored data are read into p_firmware and p_deviceInfo. The port is closed
        /// afterwards. Returns whether a Checker answered.
        /// </summary>
        public bool DetectChecker(string portName, bool readInfo = true, bool detectChecker = true)
        {
            p_UnauthorizedAccessPortCom = false;
            CheckerCommunication com = p_checkerCommunication;
            string previousPort = com.PortName;
            try
            {
                com.Close();
                com.PortName = portName;
                string id = null;
                if (!com.IdentifySensor(ref id))
                {
                    com.PortName = previousPort;
                    return false;
                }
                if (readInfo)
                {
                    InitOldfirmware();
                    SDTDeviceInfo info = new SDTDeviceInfo();
                    info.p_PcbSerialId = id;
                    if (!IsNoApp)
                    {
                        long eq = 0;
                        int pcb = 0, batchNr = 0, batchYear = 0, batchMonth = 0, count = 0, minP = 0, zeroP = 0;
                        byte type = 0;
                        com.ReadAllData(ref eq, ref pcb, ref batchNr, ref batchYear, ref batchMonth, ref type, ref count, ref minP, ref zeroP, p_OldFirmware);
                        info.p_EquipmentNr = eq;
                        info.p_PcbNr = pcb;
                        info.p_BatchNr = batchNr;
                        info.p_BatchYear = batchYear;
                        info.p_BatchMonth = batchMonth;
                        info.p_DeviceType = (SDT.SharedClasses.Enums.DeviceType)type;
                        info.p_PcbIssue = com.readIssue(p_OldFirmware);
                        List<int> cal = GetCalibrationDateChecker();
                        if (cal.Count == 3 && cal[0] != 255)
                            info.p_CalibratedOn = new DateTime(2000 + cal[0], cal[1], cal[2]);
                    }
                    info.p_FirmwareVersionNo = p_FirmwareRevision;
                    p_deviceInfo = info;
                }
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                p_UnauthorizedAccessPortCom = true;
                com.PortName = previousPort;
                return false;
            }
            catch (Exception)
            {
                com.PortName = previousPort;
                return false;
            }
            finally
            {
                com.Close();
            }
        }

        /// <summary>
        /// True when the port is set and a Checker answers on it; the port is left open for the
        /// commands that follow. A port held by another program throws UnauthorizedAccessException
        /// when throwOnUnauthorizedAccess, else counts as no Checker.
        /// </summary>
        public bool IsDeviceChecker(string portName, bool throwOnUnauthorizedAccess)
        {
            if (string.IsNullOrEmpty(portName))
                return false;
            try
            {
                return p_checkerCommunication.IsConnected(portName);
            }
            catch (UnauthorizedAccessException)
            {
                if (throwOnUnauthorizedAccess)
                    throw;
                return false;
            }
        }

        public bool IsCheckerConnected()
        {
            return IsDeviceChecker(p_checkerCommunication.PortName, false);
        }

        public bool OpenCheckerPort(string portName)
        {
            try
            {
                if (string.IsNullOrEmpty(portName))
                    return false;
                if (p_checkerCommunication.PortName != portName)
                    p_checkerCommunication.Close();
                p_checkerCommunication.PortName = portName;
                p_checkerCommunication.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void CloseCheckerPort()
        {
            p_checkerCommunication.Close();
        }

        /// <summary>Reads the firmware version and revision, and whether it is the old generation.</summary>
        public void InitOldfirmware()
        {
            bool app;
            string firmware;
            int revision;
            p_checkerCommunication.ReadVersion(out app, out firmware, out revision);
            p_firmware = app ? firmware : string.Empty;
            p_FirmwareRevision = app ? revision : 0;
            p_OldFirmware = p_checkerCommunication.OldDevice;
        }

        /// <summary>The calibration date stored in the device: year (2 digits), month, day; empty when it cannot be read.</summary>
        public List<int> GetCalibrationDateChecker()
        {
            try
            {
                return new List<int>(p_checkerCommunication.ReadCalibrationDate());
            }
            catch (Exception)
            {
                return new List<int>();
            }
        }
    }
}
