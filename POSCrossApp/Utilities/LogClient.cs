using System;
using System.Threading.Tasks;
using LoggerHelper;

namespace POSCrossApp.Utilities
{
    /// <summary>
    /// Writes an error to the app's log file (LoggerHelper.Logger); the write is queued.
    /// </summary>
    public static class LogClient
    {
        public static Task Error(Exception ex)
        {
            GlobalVariables.Instance.Logger.Log(ex, LogType.Error);
            return Task.CompletedTask;
        }
    }
}
