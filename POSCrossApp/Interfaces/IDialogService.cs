/*
 * Contract for pop-ups and alerts. It covers showing, hiding and checking for pop-up pages, an
 * input prompt that returns text, confirm dialogs that return a bool, plain alerts, and action
 * sheets that return a string.
 */
using POSCrossApp.CustomControls;
using POSCrossApp.Enums;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace POSCrossApp.Interfaces
{
    /// <summary>
    /// Dialog service to display popup and alerts
    /// </summary>
    public interface IDialogService
    {
        bool IsPopUpExist();
        void ShowPopUp(PopUpPage page);
        Task<string> ShowInputPopUp(string title, string message, string accept, string cancel, string placeholder, int maxLength, Keyboard keyboard, string initialValue);
        void HidePopup(PopUpPage page);
        void BackPressed();
        Task<bool> DisplayConfirm(string title, string detail, string ok, string cancel);
        /// <summary>
        /// Same as the string overload, but the titles and button texts are given as ResourceKey
        /// values, the same keys ILanguageService resolves to text.
        /// </summary>
        Task<bool> DisplayConfirm(ResourceKey title, ResourceKey detail, ResourceKey ok, ResourceKey cancel);
        Task DisplayAlert(string title, string detail, string cancel);
        Task DisplayAlert(ResourceKey title, ResourceKey detail, ResourceKey ok);
        Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons);
    }
}
