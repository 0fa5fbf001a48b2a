/*
 * Backs the main shell page with a logout flow and a dispatcher for page actions. PerformAction
 * sends Back to dashboard navigation and LogOut to OpenLogOutCommand, which LogOutCommand also
 * calls. Logout asks for confirmation unless forced, reports the user on the COM port, resets
 * global state, restores default settings and then installs a fresh MainShellPage.
 */
using System;
using System.Windows.Input;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using POSCrossApp.Views;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public class MainShellViewModel : CrudVMBase
    {
        #region Command
        private Command<MainShellPageActions> _actionCommand;

        #endregion

        #region Constructor
        /// <summary>
        /// A new command is built on every read. Its parameter is ignored and logout runs unforced,
        /// so the confirmation dialog is always shown.
        /// </summary>
        public ICommand LogOutCommand => new ActionCommand(p => OpenLogOutCommand(), p => CanOpenLogOutCommandExecute());
        public MainShellViewModel()
        {
            _actionCommand = new Command<MainShellPageActions>(PerformAction);
            RaiseAllMembers();
        }
        #endregion
        #region Default Method
        public void RaiseAllMembers()
        {
        }
        #endregion
        #region Command Methods
        private bool CanOpenLogOutCommandExecute()
        {
            return true;
        }
        /// <summary>
        /// force skips the confirmation. Because the method is async void, callers cannot await it.
        /// </summary>
        public async void OpenLogOutCommand(bool force = false)
        {
            try
            {
                if (!force && !await DependencyService.Get<IDialogService>().DisplayConfirm(ResourceKey.SIGNOUTALERT, ResourceKey.SURESIGNOUTALERT, ResourceKey.YESALERT, ResourceKey.NOALERT))
                    return;
                // The message needs the username, so it is sent before Reset runs.
                if (GlobalVariables.Instance.User != null)
                {
                    VTIClient.SendDataOnComPort($"Logout by ({GlobalVariables.Instance.User.Username})", "");
                }

                GlobalVariables.Instance.Reset();
                await DependencyService.Get<ISettingService>().DefaultSettings(true);
                
                // The new shell page is created only after the reset and the default settings have
                // completed.
                Application.Current.MainPage = new MainShellPage();
            }
            catch (Exception err)
            {
                return;
            }
        }
        #endregion
        /// <summary>
        /// Back does nothing while logged out. Values with no case fall through the switch with no
        /// effect.
        /// </summary>
        public void PerformAction(MainShellPageActions obj)
        {            
            switch (obj)
            {
                case MainShellPageActions.Back:
                    if (GlobalVariables.Instance.IsLoggedIn)
                        _navigationService.NavigateShell(AppPages.DashboardPage);
                    break;
                case MainShellPageActions.LogOut:
                    OpenLogOutCommand();
                    break;
            }
        }
        private void GoBack()
        {
        }
    }
}
