// Stand-in for WebserviceInterface.Forms.ExtranetLogin: the password helpers 006 calls to keep
// the user's password in its settings (encrypted for the current user).
using System;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace WebserviceInterface.Forms
{
    public partial class ExtranetLogin
    {
        /// <summary>The password the user signed in with (006 keeps it in its settings).</summary>
        public string p_Password { get { return tbPassword.Text; } }

        public static SecureString ToSecureString(string input)
        {
            SecureString secure = new SecureString();
            foreach (char c in input ?? string.Empty)
                secure.AppendChar(c);
            secure.MakeReadOnly();
            return secure;
        }

        /// <summary>The text encrypted for the current user (DPAPI), as base64.</summary>
        public static string EncryptString(SecureString input)
        {
            IntPtr p = System.Runtime.InteropServices.Marshal.SecureStringToGlobalAllocUnicode(input);
            try
            {
                string plain = System.Runtime.InteropServices.Marshal.PtrToStringUni(p);
                byte[] encrypted = ProtectedData.Protect(Encoding.Unicode.GetBytes(plain), Encoding.Unicode.GetBytes("ExtranetLogin"), DataProtectionScope.CurrentUser);
                return Convert.ToBase64String(encrypted);
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.ZeroFreeGlobalAllocUnicode(p);
            }
        }
    }
}
