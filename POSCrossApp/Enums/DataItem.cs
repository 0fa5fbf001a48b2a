namespace POSCrossApp.Enums
{
    /// <summary>
    /// Data sets the server versions (VersionInfo.DataItem); the server sends the name.
    /// </summary>
    public enum DataItem
    {
        Discounts,
        UnitClass,
        Unit,
        RolesRights,
        FunctionButtons,
        AppLanguageResource,
        MainMenuPageConfiguration,
        Business,
        Location,
        Register
    }
}
