/*
 * Categories of log entry; the logger picks line layout and file name from these.
 */
using System;
namespace LoggerHelper
{
	public enum LogType
	{
		Exception,
		Error,
		Info,
		Log,
		Transaction,
		Warning,
		Alert,
		Debug,
		Traffic,
		USB
	}
}
