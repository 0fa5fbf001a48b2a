/*
 * Queues log messages and writes them from a background task into daily text files. Log always
 * adds to the static LogInstance's queue, whichever instance it is called on, and that instance's
 * constructor started the task that drains it. Each entry gets a timestamp, plus the caller name
 * for Exception, Warning and Transaction.
 */
using System;
using System.IO;
using System.Collections.Concurrent;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace LoggerHelper
{
	public class LogMessage
	{
		public LogType Ltype { get; set; }
		public string message = string.Empty;
		public string callerName = string.Empty;
	}

	public class Logger
	{
		/// <summary>
		/// Created when the type initializes, so its writer task starts on first use of Logger.
		/// </summary>
		public static Logger LogInstance = new Logger();
		/// <summary>
		/// Nothing calls CompleteAdding, so the consuming loop waits for entries indefinitely.
		/// </summary>
		private readonly BlockingCollection<LogMessage> bc = new BlockingCollection<LogMessage>();
		public string LogPath { get; set; }
		public LoggingType LogFileType { get; set; }
		public void Log(object log, LogType LType = LogType.Log, [CallerMemberName] string callerName = "")
		{
			LogInstance.bc.Add(new LogMessage() { message = (log != null) ? log.ToString() : null, Ltype = LType, callerName = callerName });
		}

		public Logger()
		{
			Task.Factory.StartNew(() =>
			{
				foreach (var v in bc.GetConsumingEnumerable())
				{
					try
					{
						var format = string.Empty;
						switch (v.Ltype)
						{
							case LogType.Info:
								format = "[{0}] {1}";
								format = string.Format(format, DateTime.Now, v.message);
								break;
							case LogType.Exception:
								format = "[{0}] [{1}] {2}";
								format = string.Format(format, DateTime.Now, v.callerName, v.message);
								break;
							case LogType.Warning:
								format = "[{0}] [{1}] {2}";
								format = string.Format(format, DateTime.Now, v.callerName, v.message);
								break;
							case LogType.Transaction:
								format = "[{0}] [{1}] {2}";
								format = string.Format(format, DateTime.Now, v.callerName, v.message);
								break;
							default:
								format = "[{0}] {1}";
								format = string.Format(format, DateTime.Now, v.message);
								break;
						}
						// LogPath is joined without a separator, so it needs a trailing one; for
						// example, logs/ gives logs/Trans_ followed by MMddyyyy.txt.
						var path = LogPath;
						if (v.Ltype == LogType.Transaction)
							path += "Trans_";
						using (StreamWriter w = File.AppendText(path + DateTime.Today.ToString("MMddyyyy") + ".txt"))
						{
							w.WriteLine(format);
						}
					}
					catch (Exception ex)
					{
						// A failed entry is dropped while the loop keeps running.
						Console.WriteLine(ex);
					}
				}
			});
		}
	}
}
