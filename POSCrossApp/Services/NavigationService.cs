/*
 * Moves between screens through the current main page's navigation stacks and through Shell
 * routes. GetPage maps an AppPages value to a new page instance, and NavigateModal, NavigatePage
 * and ReplaceMainPage build on it. The pop-up methods push a modal and return a task that
 * completes only when the pushed page raises PageDisapearing. Most of them convert that result to
 * T along the way. Every method goes through Application.Current.MainPage, so a main page must be
 * set first; only NavigatePage and ReplaceMainPage check for its absence.
 */
using System;
using POSCrossApp.Interfaces;
using POSCrossApp.Views;
using Xamarin.Forms;
using POSCrossApp.Views.PopUpModels;
using POSCrossApp.Enums;
using System.Threading.Tasks;
using System.Linq.Expressions;
using System.Linq;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using POSCrossApp.Views.CustomViews;

namespace POSCrossApp.Services
{
    public class NavigationService : INavigationService
    {
        /// <summary>
        /// NavigateModal
        /// </summary>
        /// <param name="pages"></param>
        /// <returns></returns>
        public Task NavigateModal(AppPages pages, object parameter = null)
        {
            // GetPage gives null for an AppPages value it does not map; this method then returns a
            // null Task, not a completed one, and awaiting it throws NullReferenceException.
            var modal = GetPage(pages, parameter);
            if (modal != null)
                return Application.Current.MainPage.Navigation.PushModalAsync(modal);
            return null;
        }

        public async Task<T> NavigateToSignaturePopUpModal<T>()
        {
            // The task completes only from the PageDisapearing handler, so the caller's await
            // lasts as long as the pop-up stays open.
            var taskCompletionSource = new TaskCompletionSource<T>();
            var modal = new SignaturePopUpModal();
            modal.PageDisapearing += (result) =>
            {
                // Convert.ChangeType needs a result convertible to T; otherwise it throws inside
                // the handler and the task is never completed.
                var resultConvertedType = (T)Convert.ChangeType(result, typeof(T));
                // A TaskCompletionSource completes once, so a second PageDisapearing would make
                // SetResult throw.
                taskCompletionSource.SetResult(resultConvertedType);
            };
            // The modal is pushed without animation, and the method then waits on the pop-up's
            // result rather than on the push alone.
            await Application.Current.MainPage.Navigation.PushModalAsync(modal, false);
            return await taskCompletionSource.Task;
        }

        public async Task<T> NavigateToActionSheetPopUpModal<T>(string[] items)
        {
            // A null items array makes Any throw ArgumentNullException before anything is pushed.
            var taskCompletionSource = new TaskCompletionSource<T>();
            // With an empty array nothing is shown and the task completes at once with -1, the
            // result of a pop-up closed without a pick.
            if (!items.Any())
                taskCompletionSource.SetResult((T)Convert.ChangeType(-1, typeof(T)));
            if (items.Any())
            {
                // The items are handed to the modal, and its result is converted to T the same way
                // as the signature pop-up's.
                var modal = new ActionSheetPopUpModal(items);
                modal.PageDisapearing += (result) =>
                {
                    var resultConvertedType = (T)Convert.ChangeType(result, typeof(T));
                    taskCompletionSource.SetResult(resultConvertedType);
                };
                await Application.Current.MainPage.Navigation.PushModalAsync(modal, false);
            }
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Pushes the page; a BasePage&lt;T&gt; completes the task with its result when it
        /// disappears.
        /// </summary>
        public async Task<T> NavigateToPopUpModal<T>(Page page)
        {
            var taskCompletionSource = new TaskCompletionSource<T>();
            if (page is BasePage<T> modal)
                modal.PageDisapearing += (result) => taskCompletionSource.SetResult(result);
            await Application.Current.MainPage.Navigation.PushModalAsync(page, false);
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// Pushes an already built page modally with the default animation, bypassing GetPage and
        /// returning no result.
        /// </summary>
        public Task NavigateBusinessSetupPage(Page page) => Application.Current.MainPage.Navigation.PushModalAsync(page);

        public async Task<T> NavigateToSelectPopUpModal<T>(string[] items)
        {
            var taskCompletionSource = new TaskCompletionSource<T>();

            // Same as the action sheet: an empty array completes the task at once with -1.
            if (!items.Any())
                taskCompletionSource.SetResult((T)Convert.ChangeType(-1, typeof(T)));
            if (items.Any())
            {
                // This mirrors the action sheet, but with a SelectPopUpModal in place of the
                // action sheet.
                var modal = new SelectPopUpModal(items);
                modal.PageDisapearing += (result) =>
                {
                    var resultConvertedType = (T)Convert.ChangeType(result, typeof(T));
                    taskCompletionSource.SetResult(resultConvertedType);
                };
                await Application.Current.MainPage.Navigation.PushModalAsync(modal, false);
            }
            return await taskCompletionSource.Task;
        }

        /// <summary>
        /// NavigateShell
        /// </summary>
        /// <param name="pages"></param>
        /// <returns></returns>
        public Task NavigateShell(AppPages pages)
        {
            if (Application.Current.MainPage.Navigation.NavigationStack.Any())
            {
                // PopToRootAsync is started but not awaited, so the Shell route below begins
                // without waiting for the pops to finish.
                var poptoRoot = Application.Current.MainPage.Navigation.PopToRootAsync();
            }
            // The route is absolute under Flyout and its last segment is the enum name, e.g.
            // AppPages.HomePage gives "//Flyout/HomePage".
            return Shell.Current.GoToAsync("//Flyout/" + pages);
        }

        /// <summary>
        /// NavigatePage
        /// </summary>
        /// <param name="pages"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public Task NavigatePage(AppPages pages, object parameter = null)
        {
            // With no main page there is nothing to push onto, so a completed task is returned
            // instead.
            if(Application.Current.MainPage == null)
            {
                return Task.CompletedTask;
            }
            var page = GetPage(pages, parameter);
            // An unmapped page gets past the main page check but still yields a null Task, as in
            // NavigateModal.
            if (page != null)
                return Application.Current.MainPage.Navigation.PushAsync(page);
            return null;
        }

        /// <summary>
        /// ReplaceMainPage
        /// </summary>
        /// <param name="pages"></param>
        /// <returns></returns>
        public Task ReplaceMainPage(AppPages pages)
        {
            try
            {
                if (Application.Current.MainPage == null)
                {
                    return Task.CompletedTask;
                }
                // The page built here is installed as the new main page when pages has a
                // mapped value.
                var newMainPage = GetPage(pages, null);

                // For an AppPages value that GetPage does not map, the current main page stays in
                // place.
                if (newMainPage != null)
                {
                    // Pops run only when either stack holds pages; the pop is not awaited, and the
                    // main page is swapped right after, replacing the navigation root.
                    if (Application.Current.MainPage.Navigation.NavigationStack.Any() || Application.Current.MainPage.Navigation.ModalStack.Any())
                    {
                        Application.Current.MainPage.Navigation.PopToRootAsync();
                    }

                    Application.Current.MainPage = newMainPage;
                }
            }
            catch (Exception ex)
            {
                
            }
            // This returns a completed task on every path, including after an exception taken by
            // the empty catch.
            return Task.CompletedTask;
        }

        /// <summary>
        ///  GoBack
        /// </summary>
        /// <param name="isAnimated"></param>
        /// <returns></returns>
        public Task GoBack(bool isAnimated = false)
        {
            // This pops the main page's navigation stack; isAnimated defaults to false, so going
            // back is instant unless asked otherwise.
            return Application.Current.MainPage.Navigation.PopAsync(isAnimated);
        }

        public Task GoBackModal(bool isAnimated = false)
        {
            // This pops the modal stack instead, with the same animation default as GoBack.
            return Application.Current.MainPage.Navigation.PopModalAsync(isAnimated);
        }

        /// <summary>
        /// PopUpPage
        /// </summary>
        /// <returns></returns>
        public Task PopUpPage()
        {
            // This is the same pop as GoBack but calls the parameterless PopAsync, which animates
            // by default.
            return Application.Current.MainPage.Navigation.PopAsync();
        }

        /// <summary>
        /// GetPage
        /// </summary>
        /// <param name="pages"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        Page GetPage(AppPages pages, object parameter = null)
        {
            // Each call builds a fresh instance and nothing is cached, so navigating to the same
            // value twice creates two pages.
            Page newMainPage = null;
            switch (pages)
            {
                case AppPages.MainPage:
                    newMainPage = new MainShellPage();
                    break;
                case AppPages.InventoryPage:
                    newMainPage = new InventoryPage();
                    break;
                case AppPages.LogInPage:
                    newMainPage = new LogInPage();
                    break;
                case AppPages.DashboardPage:
                    newMainPage = new DashboardPage();
                    break;
                case AppPages.StartUpPage:
                    newMainPage = new StartUpPage();
                    break;
                case AppPages.HomePage:
                    newMainPage = new HomePage();
                    break;
                case AppPages.CustomersPage:
                    newMainPage = new CustomersPage();
                    break;
                case AppPages.SetupPage:
                    newMainPage = new SetupPage();
                    break;
                case AppPages.CheckOutModel:
                    newMainPage = new CheckOutModel();
                    break;
                case AppPages.AddDiscountModel:
                    newMainPage = new AddDiscountModel();
                    break;
                case AppPages.AddProductModel:
                    newMainPage = new AddProductModel();
                    break;
                case AppPages.AddEditDiscountModel:
                    newMainPage = new AddEditDiscountModel();
                    break;
                case AppPages.DropCashModel:
                    newMainPage = new DropCashModel();
                    break;
                case AppPages.PayOutModel:
                    newMainPage = new PayOutModel();
                    break;
                case AppPages.DetailInvoiceModel:
                    newMainPage = new DetailInvoiceModel();
                    break;
                case AppPages.AddDepartmentModel:
                    newMainPage = new AddDepartmentModel();
                    break;
                case AppPages.CustomerDetailModel:
                    newMainPage = new CustomerDetailModel();
                    break;
                case AppPages.BluetoothDevicesModel:
                    newMainPage = new BluetoothDevicesModel();
                    break;
                case AppPages.SelectCustomerModel:
                    newMainPage = new SelectCustomerModel();
                    break;
                case AppPages.AddEditCustomerModel:
                    newMainPage = new AddEditCustomerModel();
                    break;
                case AppPages.SetupDeviceModel:
                    newMainPage = new SetupDeviceModel();
                    break;
                case AppPages.PrintPreviewModal:
                    newMainPage = new PrintPreviewModal();
                    break;
                case AppPages.BusinessSetupModel:
                    // BusinessSetupModel builds the same SetupPage class as AppPages.SetupPage.
                    newMainPage = new SetupPage();
                    break;
                case AppPages.ChangePasswordModel:
                    // The view is wrapped in a plain ContentPage bound to the view model from
                    // DependencyService, so it shares that instance's state with every other
                    // screen that gets it there.
                    newMainPage = new ContentPage { BindingContext = DependencyService.Get<SettingViewModel>(), Content = new SettChangePassView() };
                    break;
                case AppPages.AddEditLocationModel:
                    newMainPage = new ContentPage { BindingContext = DependencyService.Get<BusinessSetupViewModel>(), Content = new SetAddLocationInfoView() };
                    break;
                case AppPages.AddEditRegisterModel:
                    newMainPage = new AddEditRegisterModel();
                    break;
            }
            // The result is null when pages matches no case above.
            return newMainPage;
        }
    }
}
