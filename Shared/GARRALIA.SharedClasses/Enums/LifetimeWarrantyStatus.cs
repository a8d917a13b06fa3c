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
        UnknownOrNoCalculatedFormula = LW_UNKNOWN,
        Undefined = LW_UNKNOWN,
        History = LW_UNKNOWN,
        NoWarranty = LTW_NOT_POSSIBLE,
        InLifeTimeWarrantyLimitOverCannotCalibrate = LTW_NOT_POSSIBLE,
        Full = LW_ACTIVE,
        InWarrantyRestricted = LW_ACTIVE,
        Limited = LW_ENDING_IN_90_DAYS,
        WarningBackupTodo = LW_ENDING_IN_90_DAYS,
        Reduced = LW_ENDING_IN_30_DAYS,
        WarningWarrantyPartialExpired = LW_ENDING_IN_30_DAYS,
        InLifeTimeWarrantyLimitOver = LW_ENDING_IN_30_DAYS,
        Void = LW_EXPIRED,
        WarrantyExpired = LW_EXPIRED,
        OutOfLifeTime = LW_EXPIRED,
        Unknown = LW_UNKNOWN,
        NotRegistered = LTW_NOT_POSSIBLE,
        InProgress = LW_ACTIVE,
        InTime = LW_ENDING_IN_90_DAYS,
        Expired = LW_EXPIRED,
    }
}
