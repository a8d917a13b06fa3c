/*
 * Numbers the Extranet user groups 0 to 10. GarraliaAdmin has four alias names, so a comparison
 * treats GARRALIAAdmin, Admin and the others as one group.
 */
namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>User group of an Extranet contact.</summary>
    public enum ExtranetUserGroup
    {
        StandardUsers = 0,
        GarraliaAdmin = 1, GARRALIAAdmin = GarraliaAdmin, Admin = GarraliaAdmin, EXTRANET_GROUP_SDTADMIN = GarraliaAdmin,
        GARRALIA_Internal_Users = 2,
        Service = 3,
        COMPANYADMIN = 4,
        INVOICEMANAGER = 5,
        SUPPORTENGINEER = 6,
        Trainee = 7,
        test = 8,
        GARRALIAAdministrator = GarraliaAdmin,
        SYSTEM_MANAGER = 9,
        Dealer = 10,
    }
}
