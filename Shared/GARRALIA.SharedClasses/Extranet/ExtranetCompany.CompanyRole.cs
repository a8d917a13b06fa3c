namespace GARRALIA.SharedClasses
{
    public partial class ExtranetCompany
    {
        /// <summary>The company's role on the Extranet (its callers compare it under the older enum name).</summary>
        public SDT.SharedClasses.Enums.ExtranetCompanyRole CompanyRole { get; set; }
    }
}
