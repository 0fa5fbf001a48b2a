/*
 * Declares calls to show and hide the on-screen keyboard.
 */
namespace POSCrossApp.Interfaces
{
    public interface IVirtualKeyboard
    {
        void ShowKeyboard();

        void HideKeyboard();
    }
}
