/*
 * Turns edit mode on or off for each settings section and changes the signed-in user's password.
 * OpenRegisterEditing takes a string key and flips the IsEdit flag of one register or location
 * section. It asks UserViewModel for a right only when it turns edit mode on. ChangePassword
 * checks the two entries and the ChangePassword right, then calls the user service; on success it
 * stores the new password and builds fresh entry objects. Both methods are async void, so they
 * catch and log their own exceptions and raise property notifications at the end.
 */
using POSCrossApp.Utilities;
using POSCrossApp.Enums;
using System;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Services;
using Realms;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Views;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace POSCrossApp.ViewModels
{
    public partial class SettingViewModel : CrudVMBase
    {
        #region Command Executions

        /// <summary>
        /// Each of the keys "1" to "8" picks one section. Key "1" needs EditRegister and the others
        /// need Configurations, while turning edit mode off needs no right.
        /// </summary>
        private async void OpenRegisterEditing(object obj)
        {
            try
            {
                // A non-string argument becomes null here and, like any unknown key, falls to
                // default without changing anything.
                switch (obj as string)
                {
                    case "1":
                        if (Register.IsEdit)
                            Register.IsEdit = false;
                        else
                            if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.EditRegister))
                            Register.IsEdit = true;
                        break;
                    case "2":
                        if (Register.CashHandlingConfig.IsEdit)
                            Register.CashHandlingConfig.IsEdit = false;
                        else
                            if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.Configurations))
                            Register.CashHandlingConfig.IsEdit = true;
                        break;
                    case "3":
                        // Key "3" is the only case that changes Location instead of Register,
                        // which is why the finally block raises both properties.
                        if (Location.TaxConfig.IsEdit)
                            Location.TaxConfig.IsEdit = false;
                        else
                            if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.Configurations))
                            Location.TaxConfig.IsEdit = true;
                        break;
                    case "4":
                        if (Register.PrintingConfig.IsEdit)
                            Register.PrintingConfig.IsEdit = false;
                        else if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.Configurations))
                            Register.PrintingConfig.IsEdit = true;
                        break;
                    case "5":
                        if (Register.CashDrawerConfig.IsEdit)
                            Register.CashDrawerConfig.IsEdit = false;
                        else if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.Configurations))
                            Register.CashDrawerConfig.IsEdit = true;
                        break;
                    case "6":
                        if (Register.CashDropConfig.IsEdit)
                            Register.CashDropConfig.IsEdit = false;
                        else if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.Configurations))
                            Register.CashDropConfig.IsEdit = true;
                        break;
                    case "7":
                        if (Register.SecurityConfig.IsEdit)
                            Register.SecurityConfig.IsEdit = false;
                        else if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.Configurations))
                            Register.SecurityConfig.IsEdit = true;
                        break;
                    case "8":
                        if (Register.TenderScreenConfig.IsEdit)
                            Register.TenderScreenConfig.IsEdit = false;
                        else if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.Configurations))
                            Register.TenderScreenConfig.IsEdit = true;
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception, for example from a rights check, is only logged; no alert is shown
                // and the flag keeps its old value.
                DependencyService.Get<ILoggingService>().Log(ex.Message, ex.StackTrace);
            }
            finally
            {
                OnPropertyChanged("Register");
                OnPropertyChanged("Location");
            }
        }
        #endregion

        #region Change Password Method

        /// <summary>
        /// Change Password
        /// </summary>
        private async void ChangePassword()
        {
            try
            {
                // The || stops early, so Password is not checked, and its error state does not
                // update, until OldPassword passes.
                if (!OldPassword.Validate() || !Password.Validate()) return;

                // The new password is read from Item1 of the pair, both here and in the request
                // below.
                if (OldPassword.Value == Password.Item1.Value)
                {
                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Old Password and New Password Can't be same.", "Ok");
                    return;
                }

                // The right is checked only after the local checks pass, so the entries are
                // checked even for a user without the right.
                if (!await DependencyService.Get<UserViewModel>().CheckRight(AppRights.ChangePassword)) return;

                // The early returns above still run the finally block, which sets the spinner to
                // false and raises all members even though no request was sent.
                IsSpinner = true;

                var response = await DependencyService.Get<IUserService>().
                    ChangePassword(new UserInfo
                    {
                        Name = "CHANGEOLDPASSWORD",
                        User = new UserName()
                        {
                             OldPassword = OldPassword.Value,
                             Password = Password.Item1.Value,
                            UserId = GlobalVariables.Instance.User.UserID,
                            Username = GlobalVariables.Instance.User.Username
                        }
                    }, _cancellationTokenSource.Token);
                // OpenLogOutCommand is called without an argument here, and control then falls
                // through to the finally block.
                if (response.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand();                
                }
                else if (response.ResponseCode == ResponseCode.Success)
                {  
                    // This stores the value under the name of SettingKey.Password, so a later read
                    // of that key gets the new password.
                    await Xamarin.Essentials.SecureStorage.SetAsync(SettingKey.Password.ToString(), Password.Item1.Value);

                    VTIClient.SendDataOnComPort(string.Format("Password Changed"), "");
                    // Replacing the objects clears both entries. AddValidations runs after the
                    // reassignment so it works on the new objects, not on the discarded ones.
                    OldPassword = new ValidatableObject<string>();
                    Password = new ValidatablePair<string>();
                    AddValidations();

                    await DependencyService.Get<IDialogService>().DisplayAlert("Success", "Password has been Changed Successfully!", "Ok");
                }
                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(response);
                }
            }
            catch (Exception ex)
            {
                // Any failure, including cancellation, is only logged here and shows no alert.
                DependencyService.Get<ILoggingService>().Log(ex.Message, ex.StackTrace);
            }
            finally
            {
                IsSpinner = false;
                // This runs on every path, so the view picks up the replaced OldPassword and
                // Password objects and the cleared spinner.
                RaiseAllMembers();
            }
        }

        #endregion


    }
}
