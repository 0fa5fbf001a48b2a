using LoggerHelper;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;

namespace POSCrossApp.Services
{
    /// <summary>
    /// ILoggingService on the app's log file (LoggerHelper.Logger).
    /// </summary>
    public class LoggingService : ILoggingService
    {
        public void Log(string message, string stackTrace)
        {
            GlobalVariables.Instance.Logger.Log(message + System.Environment.NewLine + stackTrace, LogType.Error);
        }
    }
}
