using LoggerHelper;
using POSCrossApp.Utilities;

namespace POSCrossApp.Helpers
{
    /// <summary>
    /// Writes exception text to the app's log file (LoggerHelper.Logger).
    /// </summary>
    public static class MethodHelper
    {
        public static void AddExceptionToLogFile(string text)
        {
            GlobalVariables.Instance.Logger.Log(text, LogType.Exception);
        }

        public static void AddExceptionReportToLogFile(string text)
        {
            GlobalVariables.Instance.Logger.Log(text, LogType.Error);
        }
    }
}
