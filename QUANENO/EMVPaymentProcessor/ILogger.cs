/*
 * Contract for a logger with a settable LogText and a WriteLog method taking one string.
 */
namespace EMVPaymentProcessor
{
    public interface ILogger
    {
        string LogText { get; set; }
        void WriteLog(string Log);
    }
}
