namespace POSCrossApp.Enums
{
    /// <summary>
    /// Screens whose texts come from the language resources (PrefixKey "Name."). No screen is
    /// listed yet.
    /// </summary>
    public enum MyResource
    {
    }
}
