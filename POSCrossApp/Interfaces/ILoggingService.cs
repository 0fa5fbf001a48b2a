namespace POSCrossApp.Interfaces
{
    /// <summary>
    /// Writes a caught error to the app's log file.
    /// </summary>
    public interface ILoggingService
    {
        void Log(string message, string stackTrace);
    }
}
