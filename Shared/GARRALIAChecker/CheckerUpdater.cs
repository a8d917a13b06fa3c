using System;
using System.Globalization;
using System.Text;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA270Updater.GARRALIAChecker
{
    /// <summary>State of one firmware update of a Checker.</summary>
    public class UpdateFirmwareChecker
    {
        /// <summary>True while the update runs (the progress bar is shown meanwhile).</summary>
        public bool p_waitUpdateFinish { get; set; }
        public string p_fromFirmware { get; set; }
        public string p_toFirmware { get; set; }
    }

    /// <summary>
    /// A Checker application release the tools carry: its version text, its revision and its
    /// image (flashed through the device's boot loader).
    /// </summary>
    public class CheckerFirmwareRelease
    {
        public string Version { get; private set; }
        public int Revision { get; private set; }
        public byte[] Image { get; private set; }

        public CheckerFirmwareRelease(string version, int revision, byte[] image)
        {
            Version = version;
            Revision = revision;
            Image = image;
        }

        /// <summary>The release of the Checker application for the software code.</summary>
        public static CheckerFirmwareRelease For(SoftwareCode code)
        {
            switch (code)
            {
                case SoftwareCode.SelbeNorApp:
                case SoftwareCode.S09_1920:
                    return new CheckerFirmwareRelease("3.02", 302, BuildImage("CHECKER APP 3.02", 2048));
                default:
                    throw new ArgumentException("No Checker firmware for software " + code);
            }
        }

        static byte[] BuildImage(string header, int size)
        {
            byte[] image = new byte[size];
            byte[] h = Encoding.ASCII.GetBytes(header);
            Array.Copy(h, image, h.Length);
            for (int i = h.Length; i < size; i++)
                image[i] = (byte)(i * 31 + 7);
            return image;
        }
    }

    /// <summary>
    /// Brings a Checker's application to the release the tools carry: when the device has no
    /// application, an older one, or the update is forced, the image is sent to its boot loader
    /// block by block, then started and its version read back.
    /// </summary>
    public class CheckerUpdater
    {
        public const int BLOCK_SIZE = 64;

        public CheckerUpdater()
        {
            p_Checker = new CheckerDevice();
        }

        public CheckerDevice p_Checker { get; set; }
        public UpdateFirmwareChecker p_updateFirmwareChecker { get; private set; }
        public bool SuccessUpdateFirmwareChecker { get; private set; }

        // What the update tells the program: log lines, status, progress (min, max, value),
        // progress value, a port held by another program (message, status).
        public Action<object> p_delegateLog;
        public Action<object> p_delegateStatus;
        public Action<int, int, int> p_delegateProgressSetup;
        public Action<int> p_delegateProgressValue;
        public Action<string, bool> p_delegatePortBusy;

        void Log(string text)
        {
            if (p_delegateLog != null) p_delegateLog(text);
        }

        public void UpdateFirmwareChecker(SoftwareCode code, bool force, int appVersion)
        {
            SuccessUpdateFirmwareChecker = false;
            p_updateFirmwareChecker = new UpdateFirmwareChecker();
            CheckerCommunication com = p_Checker.p_checkerCommunication;
            try
            {
                CheckerFirmwareRelease release = CheckerFirmwareRelease.For(code);
                bool app;
                string firmware;
                int revision;
                com.ReadVersion(out app, out firmware, out revision);
                p_updateFirmwareChecker.p_fromFirmware = app ? firmware : string.Empty;
                p_updateFirmwareChecker.p_toFirmware = release.Version;

                if (app && !force && revision >= release.Revision)
                {
                    Log("Checker firmware " + firmware + " is up to date");
                    SuccessUpdateFirmwareChecker = true;
                    return;
                }

                Log(app ? "Update Checker firmware " + firmware + " to " + release.Version : "Install Checker firmware " + release.Version);
                if (p_delegateStatus != null) p_delegateStatus("Updating firmware");
                int blocks = (release.Image.Length + BLOCK_SIZE - 1) / BLOCK_SIZE;
                if (p_delegateProgressSetup != null) p_delegateProgressSetup(0, blocks, 0);
                p_updateFirmwareChecker.p_waitUpdateFinish = true;

                if (app)
                    com.Send(CheckerProtocol.Boot);
                for (int b = 0; b < blocks; b++)
                {
                    int offset = b * BLOCK_SIZE;
                    int length = Math.Min(BLOCK_SIZE, release.Image.Length - offset);
                    StringBuilder hex = new StringBuilder(length * 2);
                    for (int i = 0; i < length; i++)
                        hex.Append(release.Image[offset + i].ToString("X2"));
                    com.Send(CheckerProtocol.Flash, offset, hex.ToString());
                    if (p_delegateProgressValue != null) p_delegateProgressValue(b + 1);
                }
                com.Send(CheckerProtocol.Run, release.Revision, release.Version, CheckerProtocol.ImageCrc(release.Image).ToString("X4"));

                com.ReadVersion(out app, out firmware, out revision);
                SuccessUpdateFirmwareChecker = app && revision == release.Revision;
                if (SuccessUpdateFirmwareChecker)
                {
                    p_Checker.p_firmware = firmware;
                    p_Checker.p_FirmwareRevision = revision;
                    p_Checker.p_OldFirmware = com.OldDevice;
                    Log("Checker firmware " + firmware + " installed");
                }
                else
                    Log("Checker firmware update failed: the device reports " + (app ? firmware : "no application"));
            }
            catch (UnauthorizedAccessException e)
            {
                if (p_delegatePortBusy != null) p_delegatePortBusy(e.Message, true);
            }
            catch (Exception e)
            {
                Log("Checker firmware update failed: " + e.Message);
            }
            finally
            {
                p_updateFirmwareChecker.p_waitUpdateFinish = false;
                com.Close();
            }
        }
    }
}
