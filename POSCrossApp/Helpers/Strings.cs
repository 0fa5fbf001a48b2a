namespace POSCrossApp.Helpers
{
    /// <summary>
    /// Storage keys.
    /// </summary>
    public static class Strings
    {
        public const string AccessToken = "AccessToken";
    }
}
