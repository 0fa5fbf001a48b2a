using System;
using LoggerHelper;
using POSCrossApp.Utilities;

namespace POSCrossApp.Logging
{
    /// <summary>
    /// Writes exceptions the services catch to the app's log file (LoggerHelper.Logger).
    /// </summary>
    public static class LogService
    {
        public static void LogException(Exception ex)
        {
            GlobalVariables.Instance.Logger.Log(ex, LogType.Exception);
        }
    }
}
