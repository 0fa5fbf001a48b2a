/*
 * Declares page navigation keyed by AppPages values, with optional parameters; the popup methods
 * return a result of the caller's chosen type T through their task.
 */
using System.Threading.Tasks;
using POSCrossApp.Enums;
using Xamarin.Forms;

namespace POSCrossApp.Interfaces
{
    public interface INavigationService
    {
        Task NavigateModal(AppPages pages, object parameter = null);

        Task NavigateShell(AppPages pages);

        Task NavigatePage(AppPages pages, object parameter = null);

        Task ReplaceMainPage(AppPages pages);

        /// <summary>
        /// GoBack and GoBackModal default to no animation when isAnimated is omitted.
        /// </summary>
        Task GoBack(bool isAnimated = false);

        Task GoBackModal(bool isAnimated = false);

        Task PopUpPage();

        Task<T> NavigateToActionSheetPopUpModal<T>(string[] items);

        Task<T> NavigateToSelectPopUpModal<T>(string[] items);

        Task<T> NavigateToSignaturePopUpModal<T>();

        /// <summary>
        /// Unlike the other popup calls, this one takes an arbitrary Page rather than a list of
        /// items.
        /// </summary>
        Task<T> NavigateToPopUpModal<T>(Page page);

        Task NavigateBusinessSetupPage(Page page);
    }
}
