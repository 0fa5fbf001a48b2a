/*
 * Tracks at most one popup page as the current one and forwards confirm, alert, action sheet and
 * prompt requests to the application's main page. The overloads that take resource keys turn each
 * key into text through the language service, which is fetched from the dependency service when
 * the object is built. Back presses go to the tracked popup, which is dropped only when its own
 * BackPressed returns true. IsPopUpExist reports whether a popup is tracked, and ShowPopUp,
 * HidePopup and BackPressed keep that state up to date.
 */
using POSCrossApp.CustomControls;
using POSCrossApp.Interfaces;
using System.Threading.Tasks;
using Xamarin.Forms;
using POSCrossApp.Enums;
using System;

namespace POSCrossApp.Services
{
    public class DialogService : IDialogService
    {
        /// <summary>
        /// The popup shown last, or null when none is tracked. Only one is held, so showing a
        /// second popup replaces the first in this field without hiding it.
        /// </summary>
        PopUpPage _currentPage;

        private readonly ILanguageService _langService;

        public DialogService()
        {
            _langService = DependencyService.Get<ILanguageService>();
        }

        public bool IsPopUpExist()
        {
            return  _currentPage != null ? true : false;
        }

        public void ShowPopUp(PopUpPage page)
        {
            _currentPage = page;
            page.ShowPopUp();
        }

        public void HidePopup(PopUpPage page)
        {
            // Clears the tracked popup whatever page is passed, so hiding some other page also
            // leaves no popup tracked.
            _currentPage = null;
            page.HidePopUp();
        }

        public void BackPressed()
        {
            if (_currentPage != null)
            {
                // The popup decides whether the back press closed it; on false it stays tracked
                // and the next back press goes to it again.
                if (_currentPage.BackPressed())
                    _currentPage = null;
            }
            return;
        }

        public async Task<bool> DisplayConfirm(string title, string detail, string ok, string cancel)
        {
            return await Application.Current.MainPage.DisplayAlert(title, detail, ok, cancel);
        }

        public async Task<bool> DisplayConfirm(ResourceKey titleCode, ResourceKey detailCode, ResourceKey okCode, ResourceKey cancelCode)
        {
            // Each key is resolved in turn, blocking until its text is ready, and only then is the
            // alert shown.
            var title = _langService.GetResource(titleCode).Result;
            var detail = _langService.GetResource(detailCode).Result;
            var ok = _langService.GetResource(okCode).Result;
            var cancel = _langService.GetResource(cancelCode).Result;

            return await Application.Current.MainPage.DisplayAlert(title, detail, ok, cancel);
        }

        public async Task DisplayAlert(ResourceKey titleCode, ResourceKey detailCode, ResourceKey okCode)
        {
            var title = _langService.GetResource(titleCode).Result;
            var detail = _langService.GetResource(detailCode).Result;
            var ok = _langService.GetResource(okCode).Result;

            await Application.Current.MainPage.DisplayAlert(title, detail, ok);
        }

        public async Task DisplayAlert(string title, string detail, string cancel)
        {
            await Application.Current.MainPage.DisplayAlert(title, detail, cancel);
        }

        public Task<string> DisplayActionSheet(string title, string cancel, string destruction, params string[] buttons)
        {
            return Application.Current.MainPage.DisplayActionSheet(title, cancel, destruction, buttons);
        }

        /// <summary>
        /// Explicit interface implementation, so it can be called only through an IDialogService
        /// reference, not through a DialogService variable.
        /// </summary>
        Task<string> IDialogService.ShowInputPopUp(string title, string message, string accept, string cancel, string placeholder,
            int maxLength, Keyboard keyboard, string initialValue)
        {
            return Application.Current.MainPage.DisplayPromptAsync(title, message, accept, cancel, placeholder, maxLength, keyboard, initialValue);
        }
    }
}
