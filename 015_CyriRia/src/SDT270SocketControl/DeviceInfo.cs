/*
 * Fetches the device's information XML through a transfer dialog into the local storage folder and
 * parses it into an SDTDeviceInfo. The remote file's existence is checked first; when it is absent
 * nothing is downloaded and a default-constructed object is returned.
 */
using System;
using System.IO;
using System.Windows.Forms;
using CyriRia.Helpers;
using FSM.DotNetSSH;
using SL = SingletonLogger.Logger;
using CyriRia.SDT270SocketControl.Synchronisation;

namespace CyriRia.SDT270SocketControl
{
    public static class DeviceInfo
    {

        /// <summary>
        /// Transfer The Device Information XML file from device to the current storage folder
        /// </summary>
        /// <param name="_ip">The IP address of the device.</param>
        /// <returns>The "SDTDeviceInfo" type data of the device loaded from the transferred file.</returns>
        public static SDT.SharedClasses.SDTDeviceInfo ReadFromXml(string _ip)
        {
            SDT.SharedClasses.SDTDeviceInfo _info = new SDT.SharedClasses.SDTDeviceInfo();
            bool fileExists;

            // The same local path is used on every call, and it is the path parsed at the end.
            string saveFile = Path.Combine(General.GetSaveStorageFolder(), "device.xml");
            try
            {
                TransferForm _syncForm = new TransferForm(_ip, false, (FileTransferEvent)null, (FileTransferEvent)null, (FileTransferEvent)null);


                string deviceXmlFile = "/var/lock/sdt270appInfo.xml";
                fileExists = _syncForm.FileExistsOnLinux(deviceXmlFile);
                if (fileExists)
                {
                    _syncForm.AddDownloadScpFile(saveFile, deviceXmlFile);
                    _syncForm.ShowDialog();
                    // A false result after the modal dialog closes is reported as a timeout; that
                    // exception is caught just below and rewrapped with the device address.
                    if (!_syncForm.p_result)
                    {
                        _syncForm.ClearFiles();
                        throw new Exception("Transfer timeout.");
                    }
                    _syncForm.ClearFiles();
                }
                _syncForm.Close();
                _syncForm = null;
            }
            catch (Exception ex)
            {
                throw new Exception("Error transferring identification file from device at address " + _ip + " exception: " + ex.Message);
            }

            // fileExists is always assigned here because any failure above is rethrown; parsing
            // sits outside the try, so errors from LoadFromDeviceXml reach the caller unwrapped.
            if (fileExists)
            {
                _info.LoadFromDeviceXml(saveFile);
            }

            return _info;
        }
    }
}
