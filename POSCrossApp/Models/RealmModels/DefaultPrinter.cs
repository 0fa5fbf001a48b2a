namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// A register's default printer; it is the register's PrinterInfo.
    /// </summary>
    public class DefaultPrinter : PrinterInfo
    {
    }
}
