namespace POSCrossApp.Enums
{
    /// <summary>
    /// Steps of the business setup wizard by their Order; the electronic tender step is the ninth.
    /// </summary>
    public enum BusinessSetUpSteps
    {
        ElectronicTenderScreenSetup = 9
    }
}
