/*
 * Updates the RAPsodyBox firmware from the Extranet over SSH. Update gets the newest version from
 * ExtranetProxy, compares it with the box's version, runs the box's update script with it and
 * sends a reboot. Both the normal start and RAPsodyBoxOnlineUpdater run Update on a background
 * thread of their own. Progress leaves only through the constructor's callbacks, any of which may
 * be null. The finished callback fires once per run, telling whether the reboot was sent.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Xml;
using SDT270Updater.RAPSODY;
using WebserviceInterface;

namespace SDTUpdater
{
    /// <summary>
    /// Firmware updater of the RAPsodyBox: takes the newest RAPsodyBox firmware the Extranet
    /// offers and installs it on the box over SSH (the box's update script, then a restart). Runs
    /// on UpdateThread and reports through the callbacks the form gives.
    /// </summary>
    public partial class RAPsodyBoxUpdater
    {
        /// <summary>
        /// Serves both as the product key of the Extranet firmware lookup and as the device name in
        /// every message, so changing it changes what is looked up.
        /// </summary>
        public const string PRODUCT = "RAPsodyBox";

        public delegate void MessageBoxCallback(string text, string caption);
        public delegate void LogCallback(string text, Color textColor, bool bold);
        public delegate void FinishedCallback(bool deviceHasRestart);
        public delegate void StatusCallback(object msg);

        private readonly ExtranetProxy m_extranet;
        private readonly MessageBoxCallback m_displayMessageBox;
        private readonly LogCallback m_displayLog;
        private readonly FinishedCallback m_updateFinished;
        private readonly StatusCallback m_updateStatus;

        public RAPsodyBoxUpdater(ExtranetProxy extranet, MessageBoxCallback displayMessageBox, LogCallback displayLog, FinishedCallback updateFinished, StatusCallback updateStatus)
        {
            m_extranet = extranet;
            m_displayMessageBox = displayMessageBox;
            m_displayLog = displayLog;
            m_updateFinished = updateFinished;
            m_updateStatus = updateStatus;
            // Built with this updater so the forced path reuses Update, its callbacks and
            // p_InstalledVersion.
            Online = new RAPsodyBoxOnlineUpdater(this);
        }

        /// <summary>Thread of the running (or last) update.</summary>
        public Thread UpdateThread { get; private set; }

        /// <summary>Forced update of a box the Extranet does not know yet.</summary>
        public RAPsodyBoxOnlineUpdater Online { get; private set; }

        /// <summary>Version installed by the last update ("" when none).</summary>
        public string p_InstalledVersion { get; private set; } = string.Empty;

        /// <summary>
        /// Starts the update on UpdateThread: the box gets the newest firmware, or, when force is
        /// false, only when it runs another version.
        /// </summary>
        public void UpdateFirmwareRAPsodyBox(bool force, GARRALIA.SharedClasses.GARRALIADeviceInfo deviceInfo)
        {
            // Each call starts a new thread and replaces UpdateThread. A run already going keeps
            // running, and as background threads none of them keeps the process alive.
            UpdateThread = new Thread(() => Update(force)) { IsBackground = true, Name = "UpdateThread" };
            UpdateThread.Start();
        }

        internal void Update(bool force)
        {
            // Stays false on every path except after the reboot command returns. The finally block
            // hands it to the finished callback, also after the early up-to-date return and after
            // a failure.
            bool restarted = false;
            try
            {
                Status("Looking up the newest " + PRODUCT + " firmware on the Extranet...");
                SDT.SharedClasses.ExtranetResponse response = m_extranet.LookupLatestFirmware(PRODUCT);
                if (response.status != GARRALIA.SharedClasses.ExtranetResponse.Status.OK)
                {
                    throw new Exception("No firmware on the Extranet: " + response.message);
                }
                // If the response lacks this node or its version attribute, a
                // NullReferenceException is thrown here, and the catch below reports it as a
                // failed update.
                XmlNode node = response.xmlDocs[0].SelectSingleNode("/response/output/data/firmware");
                string latest = node.Attributes.GetNamedItem("version").Value;

                using (SDTRapsodyCommunicationSSH box = new SDTRapsodyCommunicationSSH(false, false))
                {
                    if (!box.p_IsConnected)
                    {
                        throw new Exception("No connection with the " + PRODUCT + ": " + box.p_LastError);
                    }
                    string current = box.GetVersion();
                    // Plain string equality: "1.2" and "1.2.0" count as different and lead to an
                    // install, and force installs even an equal version.
                    if (!force && current == latest)
                    {
                        Status(PRODUCT + " firmware " + current + " is up to date.");
                        return;
                    }
                    Status("Installing firmware " + latest + " on the " + PRODUCT + " (installed: " + current + ")...");
                    string output = string.Empty;
                    // The version is the script's argument. The script's text comes back in output
                    // and is only shown as status.
                    box.RunCommandSimple("sudo /home/pi/SDT/update.sh " + latest, ref output);
                    if (output.Trim() != string.Empty) Status(output.Trim());
                    p_InstalledVersion = latest;
                    Log(PRODUCT + " updated to firmware " + latest + "; it restarts.", Color.Green, true);
                    box.RunCommandSimple("sudo reboot");
                    restarted = true;
                }
            }
            catch (Exception ex)
            {
                // Errors go to the log in red and, when that callback is set, to a message box
                // titled after the product.
                Log("Update failed: " + ex.Message, Color.Red, false);
                if (m_displayMessageBox != null) m_displayMessageBox(ex.Message, PRODUCT + " update");
            }
            finally
            {
                if (m_updateFinished != null) m_updateFinished(restarted);
            }
        }

        internal void Status(string text)
        {
            // Callbacks run on the update thread, not on the caller's thread, so a form receiving
            // them must marshal to its own thread before touching controls.
            if (m_updateStatus != null) m_updateStatus(text);
        }

        internal void Log(string text, Color color, bool bold)
        {
            if (m_displayLog != null) m_displayLog(text, color, bold);
        }
    }

    /// <summary>The forced update, which needs the Internet (the Extranet) to be reached.</summary>
    public partial class RAPsodyBoxOnlineUpdater
    {
        private readonly RAPsodyBoxUpdater m_owner;

        internal RAPsodyBoxOnlineUpdater(RAPsodyBoxUpdater owner)
        {
            m_owner = owner;
        }

        /// <summary>True while the forced update runs.</summary>
        public bool p_waitUpdateDevice { get; private set; }

        /// <summary>
        /// The caller decides internetAvailable. With false, only a log line is written and no
        /// thread starts.
        /// </summary>
        public void ForceUpdateFirmwareRAPsodyBox(bool internetAvailable)
        {
            if (!internetAvailable)
            {
                m_owner.Log("No Internet connection: the " + RAPsodyBoxUpdater.PRODUCT + " can't be updated.", Color.Red, false);
                return;
            }
            // Set before the thread starts so a caller polling it sees true at once; the finally
            // clears it even if Update throws.
            p_waitUpdateDevice = true;
            // This thread is not stored in UpdateThread, so UpdateThread does not show a forced
            // run. Update(true) installs even when the box already has the newest version.
            Thread thread = new Thread(() =>
            {
                try { m_owner.Update(true); }
                finally { p_waitUpdateDevice = false; }
            }) { IsBackground = true, Name = "ForceUpdateThread" };
            thread.Start();
        }
    }
}

namespace SDT270Updater.SDTDevice
{
    internal static class NamespaceMarker { }
}

namespace GARRALIAUpdater.UpdateSharedClasses
{
    internal static class NamespaceMarker { }
}
