using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    /// <summary>Company of an Extranet contact.</summary>
    public partial class ExtranetCompany
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string AdminEmail { get; set; } = string.Empty;
    }

    /// <summary>Sign-in account of an Extranet contact.</summary>
    public partial class ExtranetUser
    {
        public string Login { get; set; } = string.Empty;
        public ExtranetUserGroup UserGroup { get; set; }
    }

    /// <summary>A contact (person) on the Extranet, e.g. the signed-in user.</summary>
    public partial class ExtranetContact
    {
        public int Id { get; set; }
        public string FullName { get; set; } = string.Empty;
        public string Email { get; set; } = string.Empty;
        public ExtranetCompany Company { get; set; } = new ExtranetCompany();
        public ExtranetUser User { get; set; } = new ExtranetUser();

        public string FullNameWithCompany
        {
            get { return FullName + " (" + Company.Name + ")"; }
        }
    }
}
