namespace POSCrossApp.Utilities
{
    /// <summary>
    /// Printer choices in the order the settings picker lists them; 0 is Default.
    /// </summary>
    public enum PrinterTypeNew
    {
        Bluetooth = 1,
        Network,
        USB
    }
}
