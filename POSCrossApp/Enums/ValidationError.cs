namespace POSCrossApp.Enums
{
    /// <summary>
    /// ValidatorError
    /// </summary>
    public enum ValidationError
    {
        /// <summary>
        /// Phone number error
        /// </summary>
        Phone
    }
}
