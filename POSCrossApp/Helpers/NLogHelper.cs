using LoggerHelper;
using POSCrossApp.Utilities;

namespace POSCrossApp.Helpers
{
    /// <summary>
    /// Formats a message and writes it as an error to the app's log file (LoggerHelper.Logger).
    /// </summary>
    public static class NLogHelper
    {
        public static void Error(string format, params object[] args)
        {
            GlobalVariables.Instance.Logger.Log(string.Format(format, args), LogType.Error);
        }
    }
}
