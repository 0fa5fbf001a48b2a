/*
 * Names two logging destinations, a file or an API, held in Logger.LogFileType.
 */
namespace LoggerHelper
{
	public enum LoggingType
	{
		File,
		API
	}
}
