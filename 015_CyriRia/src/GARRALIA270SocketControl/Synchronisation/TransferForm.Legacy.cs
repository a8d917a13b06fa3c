using System;
using System.Windows.Forms;

namespace CyriRia.GARRALIA270SocketControl.Synchronisation
{
    /// <summary>
    /// The call forms of 006's older copy of this form (MisaRel): an owner form and a backup
    /// channel flag in the constructor, an upload by its older name, a copy on the device and a
    /// device restart.
    /// </summary>
    public partial class TransferForm
    {
        /// <summary>
        /// backupChannel chose the device's backup port (3493) for the older transfer; the
        /// transfers here run over SSH, so it changes nothing.
        /// </summary>
        public TransferForm(string ipAddress, bool HideMode, bool backupChannel)
            : this(ipAddress, HideMode)
        {
        }

        public TransferForm(Form ownerForm, string ipAddress, bool HideMode, bool backupChannel)
            : this(ipAddress, HideMode, backupChannel)
        {
            Owner = ownerForm;
        }

        public void AddUploadFile(string localfile, string remotefile)
        {
            m_fileTransfer.AddUploadScpFile(localfile, remotefile);
        }

        public void CopyScpFile(string sourcePath, string targetPath)
        {
            m_fileTransfer.CopyScpFile(sourcePath, targetPath);
        }

        public void RestartDevice()
        {
            m_fileTransfer.RestartDevice();
        }
    }
}
