/*
 * Declares a single call that shows a message string as a toast.
 */
namespace POSCrossApp.Interfaces
{
    public interface IToastService
    {
        void Show(string message);
    }
}
