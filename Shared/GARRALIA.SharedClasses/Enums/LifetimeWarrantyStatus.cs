namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Lifetime warranty state of a device as the Extranet reports it.</summary>
    public enum LifetimeWarrantyStatus
    {
        LW_UNKNOWN = 0,
        LTW_NOT_POSSIBLE = 1,
        MY_INSTALLATION = 2, LW_ACTIVE = MY_INSTALLATION,
        OLD_INSTALLATION = 3, LW_ENDING_IN_90_DAYS = OLD_INSTALLATION,
        OTHER_INSTALLATION = 4, LW_ENDING_IN_30_DAYS = OTHER_INSTALLATION,
        NOT_ALLOWED = 5, LW_EXPIRED = NOT_ALLOWED,
        Default = LW_UNKNOWN,
        Green = LW_ACTIVE,
        Yellow = LW_ENDING_IN_90_DAYS,
        Orange = LW_ENDING_IN_30_DAYS,
        Red = LW_EXPIRED,
        Unknown = LW_UNKNOWN,
        NotRegistered = LTW_NOT_POSSIBLE,
        InProgress = LW_ACTIVE,
        InTime = LW_ENDING_IN_90_DAYS,
        Expired = LW_EXPIRED,
        LIFETIMEWARRSTAT_DOESNTEXIST = LTW_NOT_POSSIBLE,
        LIFETIMEWARRSTAT_ACTIVE = LW_ACTIVE,
        LIFETIMEWARRSTAT_LOSTCALIBINTERVAL = LW_ENDING_IN_90_DAYS,
        LIFETIMEWARRSTAT_REGULARWARRINVOLVED = LW_ENDING_IN_30_DAYS,
        LIFETIMEWARRSTAT_CANCELLED = LW_EXPIRED,
        Valid = LW_ACTIVE,
        ExpiresLessThan3Months = LW_ENDING_IN_90_DAYS,
        ExpiresLessThan1Month = LW_ENDING_IN_30_DAYS,
    }
}
