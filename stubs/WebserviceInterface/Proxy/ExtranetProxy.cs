// Stand-in for WebserviceInterface.ExtranetProxy, the client of the Extranet web service: signs
// in a user listed in the local data file (ExtranetStore) and builds the responses the callers
// read (objects, XML documents /response/output/data/..., action log). Calls live in
// ExtranetProxy.<Area>.cs files.
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GARRALIA.SharedClasses;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>Kinds of keys the Extranet makes.</summary>
        public enum KeyType { Calibration, Unrestricted, Installation, Restricted,
            KT_TS270 = Calibration,
            SINUTEST_INTERFACE_UNLOCK_CODE = 10,
        }

        /// <summary>Kinds of documents the Extranet stores.</summary>
        public enum DocumentType { Certificate, Report, CalibrationReport, DevicePdfReport,
            DT_TS270Report = CalibrationReport,
            SENSORVERIFICATIONREPORT = DevicePdfReport + 1,
            InitTest,
            Recalibration,
            Mankement,
            PDF_REPORT = DevicePdfReport,
            DEVICE_SESSION_REPORT_SIGNED = DevicePdfReport + 2,
        }

        private readonly string m_login;
        private readonly string m_appName;
        private readonly int m_userId;

        /// <summary>Signs in; a login not listed in the data file or a wrong password is refused.</summary>
        public ExtranetProxy(string login, string password, string appName, bool useTestServer = false)
        {
            XElement user = ExtranetStore.Use(false, root =>
            {
                foreach (XElement u in ExtranetStore.Table(root, "users").Elements())
                    if (string.Equals(ExtranetStore.Str(u, "login"), login, StringComparison.OrdinalIgnoreCase))
                        return u;
                return null;
            });
            if (user == null || ExtranetStore.Str(user, "password") != (password ?? string.Empty))
                throw new UnauthorizedAccessException("Sign-in refused: wrong user name or password.");

            m_login = ExtranetStore.Str(user, "login");
            m_userId = ExtranetStore.Int(user, "id");
            m_appName = appName;
            p_Host = Forms.ExtranetLogin.GetExtranetHost();
        }

        /// <summary>Host the Extranet's pages are on (for the links).</summary>
        public string p_Host { get; set; }

        /// <summary>Login of the signed-in user.</summary>
        public string p_Login { get { return m_login; } }

        public string GetBaseUrl() { return "http://" + p_Host + "/"; }
        public string GetCompanyUrl(int companyId) { return companyId >= 0 ? GetBaseUrl() + "companies/" + companyId : GetBaseUrl() + "companies/"; }
        public string GetDeviceUrl(int deviceId) { return deviceId >= 0 ? GetBaseUrl() + "devices/" + deviceId : GetBaseUrl() + "devices/"; }
        public string GetContactUrl(int contactId) { return contactId >= 0 ? GetBaseUrl() + "contacts/" + contactId : GetBaseUrl() + "contacts/"; }

        /// <summary>An XML document /response/output/data holding the given elements.</summary>
        internal static XmlDocument XmlResponse(params XElement[] data)
        {
            XElement r = new XElement("response", new XElement("status", "ok"), new XElement("output", new XElement("data", data)));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(r.ToString());
            return doc;
        }

        internal static SDT.SharedClasses.ExtranetResponse Ok(string message, params string[] actions)
        {
            SDT.SharedClasses.ExtranetResponse r = new SDT.SharedClasses.ExtranetResponse();
            r.status = ExtranetResponse.Status.OK;
            r.message = message;
            r.actions.AddRange(actions);
            return r;
        }

        internal static SDT.SharedClasses.ExtranetResponse Error(string message, params string[] actions)
        {
            SDT.SharedClasses.ExtranetResponse r = new SDT.SharedClasses.ExtranetResponse();
            r.status = ExtranetResponse.Status.ERROR;
            r.message = message;
            r.actions.AddRange(actions);
            return r;
        }

        internal static Helpers.Result OkResult(string message, int newId, params string[] actions)
        {
            Helpers.Result r = new Helpers.Result();
            r.status = Helpers.Result.ResultStatus.OK;
            r.message = message;
            r.newId = newId;
            r.actions.AddRange(actions);
            return r;
        }

        internal static Helpers.Result ErrorResult(string message, params string[] actions)
        {
            Helpers.Result r = new Helpers.Result();
            r.status = Helpers.Result.ResultStatus.ERROR;
            r.message = message;
            r.actions.AddRange(actions);
            return r;
        }
    }
}
