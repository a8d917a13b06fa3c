/*
 * Holds a company's address and contact fields, all starting empty, and two joined lines for
 * printing.
 */
namespace GARRALIA.SharedClasses
{
    /// <summary>Address and contact lines of a company, as the reports print them.</summary>
    public partial class ExtranetCompany
    {
        public string AddressLine1 { get; set; } = string.Empty;
        public string AddressLine2 { get; set; } = string.Empty;
        public string Zip { get; set; } = string.Empty;
        public string City { get; set; } = string.Empty;
        public string Region { get; set; } = string.Empty;
        public string Country { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        public string SupportEmail { get; set; } = string.Empty;
        public string AssignedContact { get; set; } = string.Empty;

        public string AddressLine1And2
        {
            // Adds the second line after a comma only when it has text: "Main St 1" and "Unit 4"
            // give "Main St 1, Unit 4", and an empty second line gives "Main St 1".
            get { return string.IsNullOrEmpty(AddressLine2) ? AddressLine1 : AddressLine1 + ", " + AddressLine2; }
        }

        public string RegionAndCountry
        {
            // An empty Region leaves the country alone. Country itself is not checked, so Region
            // "Ontario" with an empty Country gives "Ontario, ".
            get { return string.IsNullOrEmpty(Region) ? Country : Region + ", " + Country; }
        }
    }
}
