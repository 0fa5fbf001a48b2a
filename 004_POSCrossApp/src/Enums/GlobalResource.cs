namespace POSCrossApp.Enums
{
    /// <summary>
    /// Messages read with GetLocalizeValue.
    /// </summary>
    public enum GlobalResource
    {
        App_Language_Updated,
        Something_went_Wrong
    }
}
