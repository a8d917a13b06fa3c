// Stand-in for the Extranet web service client: contact calls.
using System.Xml.Linq;
using GARRALIA.SharedClasses.Enums;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>The signed-in contact (objects[0] is an ExtranetContact).</summary>
        public SDT.SharedClasses.ExtranetResponse LookupContact(bool loggedOnUser)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement u = ExtranetStore.ById(root, "users", m_userId);
                if (u == null) return Error("Contact not found.", "Lookup contact " + m_login + ": not found.");
                XElement c = ExtranetStore.ById(root, "companies", ExtranetStore.Int(u, "company_id"));

                SDT.SharedClasses.ExtranetContact contact = new SDT.SharedClasses.ExtranetContact();
                contact.Id = ExtranetStore.Int(u, "id");
                contact.FullName = ExtranetStore.Str(u, "full_name");
                contact.Email = ExtranetStore.Str(u, "email");
                contact.Company.Id = ExtranetStore.Int(c, "id");
                contact.Company.Name = ExtranetStore.Str(c, "name");
                contact.Company.AdminEmail = ExtranetStore.Str(c, "admin_email");
                contact.User.Login = ExtranetStore.Str(u, "login");
                ExtranetUserGroup group;
                System.Enum.TryParse(ExtranetStore.Str(u, "group"), out group);
                ((GARRALIA.SharedClasses.ExtranetUser)contact.User).UserGroup = group;

                SDT.SharedClasses.ExtranetResponse r = Ok("Contact found.", "Lookup contact " + contact.User.Login + ": found.");
                r.objects.Add(contact);
                r.xmlDocs.Add(XmlResponse(new XElement("contact", System.Linq.Enumerable.Where(u.Attributes(), a => a.Name != "password"))));
                return r;
            });
        }
    }
}
