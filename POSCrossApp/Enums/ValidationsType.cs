namespace POSCrossApp.Enums
{
    /// <summary>
    /// Rule sets of BusinessSetupViewModel.AddValidations; Other (0) adds every set.
    /// </summary>
    public enum ValidationsType
    {
        Other
    }
}
