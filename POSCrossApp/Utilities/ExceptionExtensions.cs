using System;
using LoggerHelper;

namespace POSCrossApp.Utilities
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Writes the exception to the app's log file (LoggerHelper.Logger).
        /// </summary>
        public static void Log(this Exception ex)
        {
            GlobalVariables.Instance.Logger.Log(ex, LogType.Exception);
        }
    }
}
