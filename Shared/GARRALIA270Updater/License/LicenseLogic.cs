using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using SDT.SharedClasses.Enums;

namespace SDT270Updater.License
{
    /// <summary>
    /// The updater's licence: a file (lines serial=, licence=, signature=) whose signature the
    /// maker made over "serial|licence|software code" with its private key; only the public key
    /// is here. The serial and licence number count only when the signature holds; otherwise
    /// p_Valid is false and p_Message says why. (No licence file ships with this code.)
    /// </summary>
    public class LicenseLogic
    {
        private const string PublicModulus = "vzKQcyrB2ps/M43HxgAcT4evOM9xxbU26AWeBKPUIDaZylSmZwbnKgXPQPyXf/XSBXyeKsUoBZte0xcGdww6HaEYPydsCng5wh/1rxLM2vgchEwogMkZMvNUH1+GXEGTYrEMj8IYazYh3CfKhvZh4zGBCKm6n54VWUnQGEYGWUs=";

        public static long p_Serial { get; private set; }
        public static string p_UpdateLicenceNumber { get; private set; }
        public static bool p_Valid { get; private set; }
        public static string p_Message { get; private set; } = string.Empty;

        /// <summary>Reads and checks the licence file at path for the given software.</summary>
        public LicenseLogic(string path, SoftwareCode softwareCode)
        {
            p_Valid = false;
            p_Serial = 0;
            p_UpdateLicenceNumber = null;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                p_Message = "No licence file (" + path + ").";
                return;
            }
            string serial = null, licence = null, signature = null;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (eq <= 0)
                    continue;
                string key = line.Substring(0, eq).Trim().ToLowerInvariant();
                string value = line.Substring(eq + 1).Trim();
                if (key == "serial") serial = value;
                else if (key == "licence" || key == "license") licence = value;
                else if (key == "signature") signature = value;
            }
            long serialNo;
            if (serial == null || licence == null || signature == null || !long.TryParse(serial, out serialNo))
            {
                p_Message = "The licence file is incomplete.";
                return;
            }
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.ImportParameters(new RSAParameters { Modulus = Convert.FromBase64String(PublicModulus), Exponent = new byte[] { 1, 0, 1 } });
                    byte[] data = Encoding.UTF8.GetBytes(serial + "|" + licence + "|" + softwareCode);
                    if (!rsa.VerifyData(data, new SHA256CryptoServiceProvider(), Convert.FromBase64String(signature)))
                    {
                        p_Message = "The licence's signature does not hold.";
                        return;
                    }
                }
            }
            catch (FormatException)
            {
                p_Message = "The licence's signature is not readable.";
                return;
            }
            p_Serial = serialNo;
            p_UpdateLicenceNumber = licence;
            p_Valid = true;
            p_Message = "Licence " + licence + " of serial " + serial + ".";
        }
    }
}
