namespace POSCrossApp.Utilities
{
    /// <summary>
    /// Keys of the SQLConfig entries kept per business file.
    /// </summary>
    public static class MagicStrings
    {
        public const string LocationId = "LocationId";
    }
}
