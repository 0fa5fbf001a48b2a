/*
 * Runs the home screen of a point-of-sale app. Two button collections each carry a command that
 * routes into one dispatcher, PerformAction, which switches on a HomePageActions value to
 * navigate, open modals, toggle time attendance, check the day's cash total or reload the user.
 * Shared state sits in base-class members such as IsBusy, IsSpinner, the navigation service and
 * the Realm database, and in singletons reached through DependencyService and GlobalVariables. The
 * constructor fills both lists before it asks PerformAction to load their localized labels,
 * because the lookup only covers buttons already present.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace POSCrossApp.ViewModels
{
    public class HomeViewModel : CrudVMBase
    {
        #region Globals
        #region Properties

        /// <summary>
        /// Initial attendance state is check-in. CheckInCheckOut sends Time.Type to the server, so
        /// this value decides what the first press records.
        /// </summary>
        TimeModal _time = new TimeModal()
        {
            Type = TAType.Checkin,
            Color = Color.Red,
            Icon = "\uDB82\uDD54",
            Text = "Check In"
        };


        string _logo = "http://logo.example/crs/connect.png";
        #region Data
        /// <summary>
        /// Each read of these three properties fetches the current value from the registered view
        /// model, so nothing is cached. This class raises no change notification for them.
        /// </summary>
        public BusinessSetup Business => DependencyService.Get<SettingViewModel>().BusinessInfo.Business;
        public POSCrossApp.Models.RealmModels.User User => DependencyService.Get<UserViewModel>().User;
        public string Roles => DependencyService.Get<UserViewModel>().Roles;

        /// <summary>
        /// The setter always raises PropertyChanged, even when the same instance is assigned again.
        /// </summary>
        public TimeModal Time
        {
            get => _time;
            set
            {
                _time = value;
                OnPropertyChanged(nameof(Time));
            }
        }

        private TodayMoney _todayMoney;

        public TodayMoney TodayMoney
        {
            get => _todayMoney;
            set
            {
                _todayMoney = value;
                OnPropertyChanged(nameof(TodayMoney));
            }
        }
        #endregion
        #region Navigation
        /// <summary>
        /// Built once in the constructor and exposed read-only. It wraps PerformAction, so binding
        /// to it behaves exactly like tapping a list button with the same parameter.
        /// </summary>
        private readonly Command<HomePageActions> _actionCommand;
        public Command<HomePageActions> ActionCommand => _actionCommand;
        #endregion
        #region ListView sources
        /// <summary>
        /// Backing list for the white-background buttons. Each button holds its own command and
        /// HomePageActions parameter, and its Text is filled later from TextResourceKey.
        /// </summary>
        public ObservableCollection<CustomButton> _ButtonList = new ObservableCollection<CustomButton>();

        public ObservableCollection<CustomButton> ButtonList
        {
            get => _ButtonList;
            set
            {
                _ButtonList = value;
                OnPropertyChanged(nameof(ButtonList));
            }
        }

        /// <summary>
        /// Backing list for the coloured primary tiles. The tiles are filled the same way as
        /// ButtonList and relabelled by the same lookup.
        /// </summary>
        public ObservableCollection<CustomButton> _ButtonListA = new ObservableCollection<CustomButton>();
        public ObservableCollection<CustomButton> ButtonListA
        {
            get => _ButtonListA;
            set
            {
                _ButtonListA = value;
                OnPropertyChanged(nameof(ButtonListA));
            }
        }

        #endregion
        #endregion
        #endregion

        #region Ctor
        public HomeViewModel() : base()
        {
            _actionCommand = new Command<HomePageActions>(PerformAction);
            // Each button gets a new Command over PerformAction instead of sharing _actionCommand.
            // The effect is identical, and the CommandParameter alone selects the switch branch.
            ButtonList.Add(new CustomButton()
            {
                Icon = "\uDB80\uDC0E",
                BackgroundColor = Color.White,
                TextColor = Color.FromHex("A8CB21"),
                ACommand = new Command<HomePageActions>(PerformAction),
                CommandParameter = HomePageActions.GoToCustomersPage,
                TextResourceKey = ResourceKey.CUSTOMERSTXTHOME
            });
            ButtonList.Add(new CustomButton()
            {
                Icon = "\uDB81\uDC49",
                BackgroundColor = Color.White,
                TextColor = Color.FromHex("A8CB21"),
                ACommand = new Command<HomePageActions>(PerformAction),
                CommandParameter = HomePageActions.GoToInvoicesPage,
                TextResourceKey = ResourceKey.INVOICESTXTHOME
            });

            ButtonList.Add(new CustomButton()
            {
                Icon = "\uDB81\uDC6F",
                BackgroundColor = Color.White,
                TextColor = Color.FromHex("A8CB21"),
                ACommand = new Command<HomePageActions>(PerformAction),
                CommandParameter = HomePageActions.GoToDiscountsPage,
                TextResourceKey = ResourceKey.DISCOUNTSTXTHOME
            });
            ButtonList.Add(new CustomButton()
            {
                Icon = "\uDB84\uDE61",
                BackgroundColor = Color.White,
                TextColor = Color.FromHex("A8CB21"),
                ACommand = new Command<HomePageActions>(PerformAction),
                CommandParameter = HomePageActions.DropCash,
                TextResourceKey = ResourceKey.DROPCASHTXTHOME
            });

            ButtonList.Add(new CustomButton()
            {
                Icon = "\uDB84\uDE60",
                BackgroundColor = Color.White,
                TextColor = Color.FromHex("A8CB21"),
                ACommand = new Command<HomePageActions>(PerformAction),
                CommandParameter = HomePageActions.PayOut,
                TextResourceKey = ResourceKey.PAYOUTTXTHOME
            });


            ButtonList.Add(new CustomButton()
            {
                Icon = "\uDB81\uDC93",
                BackgroundColor = Color.White,
                TextColor = Color.FromHex("A8CB21"),
                ACommand = new Command<HomePageActions>(PerformAction),
                CommandParameter = HomePageActions.GoToSettingsPage,
                TextResourceKey = ResourceKey.SETTINGSTXTHOME
            });

            ButtonListA.Add(new CustomButton()
            {
                Icon = "\uDB83\uDC4E",
                BackgroundColor = Color.FromHex("358A35"),
                TextColor = Color.White,
                ACommand = new Command<HomePageActions>(PerformAction),
                CommandParameter = HomePageActions.GoToDashboardPage,
                TextResourceKey = ResourceKey.CREATEINVOICETXTHOME
            });
            ButtonListA.Add(new CustomButton()
            {
                Icon = "\uDB81\uDF56",
                BackgroundColor = Color.FromHex("00A8FF"),
                TextColor = Color.White,
                ACommand = new Command<HomePageActions>(PerformAction),
                CommandParameter = HomePageActions.GoToInventoryPage,
                TextResourceKey = ResourceKey.INVENTORYTXTHOME
            });

            // The background comes from the base class's PrimaryColor, so this tile follows
            // whatever colour the base class supplies.
            ButtonListA.Add(new CustomButton()
            {
                Icon = "\uDB82\uDC43",
                BackgroundColor = PrimaryColor,
                TextColor = Color.White,
                ACommand = new Command<HomePageActions>(PerformAction),
                CommandParameter = HomePageActions.GoToBusinessDashboardPage,
                TextResourceKey = ResourceKey.GOTODASHBOARDTXTHOME
            });


            // This call must stay after every Add. GetHomeButtonsTextResource iterates only the
            // items present at call time, so buttons added later would keep an empty Text.
            PerformAction(HomePageActions.GetHomeButtonsTextResource);
        }
        #endregion
        #region Methods
        /// <summary>
        /// Because the method is async void, callers, including the constructor and the commands,
        /// cannot await it. Control returns to them at the first await that does not complete at
        /// once.
        /// </summary>
        public async void PerformAction(HomePageActions homeActions)
        {
            GlobalVariables.Instance.Logger.Log("Test");
            switch (homeActions)
            {
                case HomePageActions.GoToBusinessDashboardPage:
                    // Browser.OpenAsync throws when no browser can handle the link. That case is
                    // turned into an alert instead of escaping the async void method.
                    try
                    {
                        await Browser.OpenAsync(GlobalVariables.Instance.GetHost(Hosts.DashboardLink));
                    }
                    catch (Exception e)
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert",
                            "Currently there is no browser install on your device.", "Ok");
                    }
                    break;

                case HomePageActions.GoToCustomersPage:
                    await _navigationService.NavigateShell(AppPages.CustomersPage);
                    break;

                case HomePageActions.GoToInventoryPage:
                    await _navigationService.NavigateShell(AppPages.InventoryPage);
                    break;

                case HomePageActions.GoToInvoicesPage:
                    await _navigationService.NavigateShell(AppPages.InvoicePage);
                    break;
                case HomePageActions.GoToDiscountsPage:
                    await _navigationService.NavigateShell(AppPages.DiscountPage);
                    break;

                case HomePageActions.GoToDashboardPage:
                    await _navigationService.NavigateShell(AppPages.DashboardPage);
                    break;

                case HomePageActions.DropCash:
                    // The IsBusy guard stops a double tap from opening two cash-drop modals. The
                    // finally block resets the flag even if navigation throws, so the button
                    // cannot stay locked.
                    if (IsBusy)
                    {
                        return;
                    }

                    try
                    {
                        IsBusy = true;
                        // A line naming the current clerk goes to the COM-port device before the
                        // modal opens. If sending throws, the modal is skipped.
                        VTIClient.SendDataOnComPort("Cash drop window open -Clerk( " + GlobalVariables.Instance.User.DisplayName + " )", "");
                        await _navigationService.NavigateModal(AppPages.DropCashModel);
                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                    break;


                case HomePageActions.PayOut:
                    // PayOut uses the same IsBusy guard as DropCash and RefreshUser. While any of
                    // the three is running, the others return at once.
                    if (IsBusy)
                    {
                        return;
                    }

                    try
                    {
                        IsBusy = true;
                        // Both the device message and the modal depend on CheckRight for Payout
                        // returning true. When it returns false, nothing further happens apart
                        // from clearing IsBusy.
                        if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.Payout, true))
                        {
                            VTIClient.SendDataOnComPort("Paid out window open -Clerk( " + GlobalVariables.Instance.User.DisplayName + " )", "");
                            await _navigationService.NavigateModal(AppPages.PayOutModel);
                        }

                    }
                    catch (Exception e)
                    {
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                    break;

                case HomePageActions.GoToBusinessSetupModel:
                    // State is set on the shared BusinessSetupViewModel before navigating, so the
                    // modal opens on its first tab with a close button. Setting it afterwards
                    // could let the page render with the old values.
                    DependencyService.Get<BusinessSetupViewModel>().IsShowCloseButton = true;
                    DependencyService.Get<BusinessSetupViewModel>().SelectedTab = 0;
                    await _navigationService.NavigateModal(AppPages.BusinessSetupModel);
                    break;

                case HomePageActions.GoToSettingsPage:
                    await _navigationService.NavigateShell(AppPages.SettingPage);
                    break;

                case HomePageActions.ChangePassword:
                    await _navigationService.NavigateModal(AppPages.ChangePasswordModel);
                    break;

                case HomePageActions.LogOut:

                    // Logging out is handed to MainShellViewModel, so this class performs no
                    // log-out steps of its own.
                    DependencyService.Get<MainShellViewModel>().PerformAction(MainShellPageActions.LogOut);
                    break;

                case HomePageActions.GetHomeButtonsTextResource:

                    GetHomeButtonsTextResource();
                    break;

                case HomePageActions.CheckInCheckOut:

                    // Check-in and check-out has no IsBusy guard. Only the spinner flag is set, so
                    // rapid repeated taps can send several attendance requests.
                    try
                    {
                        IsSpinner = true;
                        // The call returns a tuple, and only Item2, which holds the response code
                        // and message, is read here.
                        var pr = await DependencyService.Get<IUserService>().SetTimeAttendance(Time.Type, GlobalVariables.Instance.User.UserID, CancellationToken.None);


                        // An unauthorized response shows the server message and opens the log-out
                        // flow. The return skips the state toggle, while finally still clears the
                        // spinner.
                        if (pr.Item2.ResponseCode == Enums.ResponseCode.UnAuthorized)
                        {
                            await DependencyService
                                .Get<IDialogService>()
                                .DisplayAlert("Alert", pr.Item2.Message, "Ok");
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            return;
                        }


                        // On success the state flips. For example, Checkin becomes a green "Check
                        // Out" state and Checkout becomes a red "Check In" state. For any other
                        // code the error goes to the reporting service and Time is left as it was,
                        // so the next press retries the same type.
                        if (pr.Item2.ResponseCode == Enums.ResponseCode.Success)
                        {
                            if (Time.Type == TAType.Checkin)
                            {
                                SetTime(new TimeModal()
                                {
                                    Type = TAType.Checkout,
                                    Color = Color.Green,
                                    Icon = "\uDB82\uDD54",
                                    Text = "Check Out"
                                });
                            }
                            else
                            {
                                SetTime(new TimeModal()
                                {
                                    Type = TAType.Checkin,
                                    Color = Color.Red,
                                    Icon = "\uDB82\uDD54",
                                    Text = "Check In"
                                });
                            }
                        }
                        else
                        {
                            await DependencyService.Get<IErrorReportingService>().GetError(pr.Item2);
                        }
                    }
                    catch (Exception e)
                    {


                    }
                    finally
                    {
                        IsSpinner = false;
                    }



                    break;

                case HomePageActions.CheckTodayMoney:
                    CheckTodayMoney();
                    break;

                case HomePageActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;

                case HomePageActions.RefreshUser:
                    await RefreshUser();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The Time setter already raises PropertyChanged, so this raises it a second time for the
        /// same value.
        /// </summary>
        internal void SetTime(TimeModal timeModal)
        {
            Time = timeModal;
            OnPropertyChanged(nameof(Time));
        }

        /// <summary>
        /// Reads the first stored TodayMoney record. A record from an earlier calendar day is
        /// deleted and replaced in memory by a zero total. For a same-day record with warnings
        /// enabled, the stored amount is compared against two configured limits. With no stored
        /// record, a zero total is created. Neither zero total is added to Realm by this method.
        /// </summary>
        private async void CheckTodayMoney()
        {

            try
            {
                var t = _realmDb.All<TodayMoney>().FirstOrDefault();
                if (t != null)
                {
                    TodayMoney = t;
                    var dt = TodayMoney.LastUpdateDate.Date;
                    // Only dates are compared. A record stamped yesterday at 23:59 is therefore
                    // reset at any time today, and one from earlier today is kept.
                    if (DateTime.Now.Date > dt)
                    {
                        using (var trans = _realmDb.BeginWrite())
                        {
                            // RemoveAll must run inside the write transaction and be committed.
                            // TodayMoney is then replaced because the record it referred to has
                            // been deleted.
                            _realmDb.RemoveAll<TodayMoney>();
                            trans.Commit();
                        }

                        TodayMoney = new TodayMoney()
                        {
                            Money = 0,
                            LastUpdateDate = DateTime.Now
                        };
                    }
                    else
                    {
                        if (GlobalVariables.Instance.Business.Register.CashDropConfig.UseCashDropWarningLimit)
                        {
                            // The hard threshold is checked before the warning limit. For example,
                            // with a threshold of 500 and a warning limit of 300, a total of 520
                            // opens the cash-drop modal directly, 350 asks for confirmation first,
                            // and 200 does nothing. If converting either configured value throws,
                            // the method ends in the catch.
                            if (t.Money >= Convert.ToInt32(GlobalVariables.Instance.Business.Register.CashDropConfig
                                    .CashDropThreshhold))
                            {
                                await _navigationService.NavigateModal(AppPages.DropCashModel);
                            }

                            else if (t.Money >= Convert.ToInt32(GlobalVariables.Instance.Business.Register.CashDropConfig
                                    .CashDropWarningLimit))
                            {
                                var s = await DependencyService.Get<IDialogService>()
                                    .DisplayConfirm(ResourceKey.ALERTALERT, ResourceKey.DOCASHDROPALERT,
                                        ResourceKey.OKALERT, ResourceKey.CANCELALERT);
                                if (s)
                                {
                                    await _navigationService.NavigateModal(AppPages.DropCashModel);
                                }
                            }
                        }
                    }
                }
                else
                {
                    TodayMoney = new TodayMoney()
                    {
                        Money = 0,
                        LastUpdateDate = DateTime.Now
                    };
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Resolves each button's TextResourceKey through the language service and stores the
        /// result in Text.
        /// </summary>
        void GetHomeButtonsTextResource()
        {
            try
            {
                // ForEach with an async lambda starts every lookup and returns without waiting for
                // them. The finally notifications can therefore fire before any Text is set.
                // Exceptions raised after an await inside a lambda are also not caught by this try
                // block.
                ButtonListA.ForEach(async i =>
                {

                    var p = await DependencyService.Get<ILanguageService>().GetResource(i.TextResourceKey);

                    i.Text = p;

                });
                ButtonList.ForEach(async i =>
                {

                    var p = await DependencyService.Get<ILanguageService>().GetResource(i.TextResourceKey);

                    i.Text = p;

                });
            }
            catch (Exception e)
            {
            }
            finally
            {
                OnPropertyChanged(nameof(ButtonList));
                OnPropertyChanged(nameof(ButtonListA));
            }
        }

        /// <summary>
        /// Reloads the signed-in user from the server using the stored e-mail address and replaces
        /// the locally stored user. It then refreshes the global user and asks UserViewModel to
        /// fetch business information.
        /// </summary>
        public async Task RefreshUser()
        {
            // The method returns immediately while IsBusy is set, so a refresh started during a
            // cash-drop or payout action is skipped without notice.
            if (IsBusy) return;
            try
            {
                IsSpinner = true;
                IsBusy = true;
                IsLoading = true;
                var res1 = await DependencyService.Get<IUserService>().GetUserInfo(Utilities.GlobalVariables.Instance.UserEmail, _cancellationTokenSource.Token);



                // An unauthorized response shows the server message and opens the log-out flow.
                // The return still runs finally, so the flags are cleared.
                if (res1.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    await DependencyService
                        .Get<IDialogService>()
                        .DisplayAlert("Alert", res1.Item2.Message, "Ok");
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }

                if (res1.Item2.ResponseCode == Enums.ResponseCode.Success)
                {
                    // A success response with a blank UserID is treated as a failure and only
                    // shows the generic alert. The stored user is left untouched in that case.
                    if (!string.IsNullOrWhiteSpace(res1.Item1.UserID))
                    {
                        using (var trans = _realmDb.BeginWrite())
                        {
                            // Every stored User is removed in one committed transaction. The new
                            // user is then written in a second one, so between the two writes no
                            // user is stored. Add with update set to true overwrites any object
                            // with the same primary key.
                            _realmDb.RemoveAll<Models.RealmModels.User>();
                            trans.Commit();
                        }

                        _realmDb.Write(() => _realmDb.Add(res1.Item1, true));
                        // The global user is set only after the Realm write succeeds. If the write
                        // throws, the global user is left unchanged.
                        Utilities.GlobalVariables.Instance.User = res1.Item1;
                        DependencyService.Get<UserViewModel>().PerformAction(UserPageActions.GetBusinessInfo);
                    }

                    else
                    {
                        await DependencyService.Get<IDialogService>()
                            .DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.WENTWRONGALERT, ResourceKey.OKALERT);
                    }
                }


                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(res1.Item2);
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                // All three busy flags are reset together on every path, including the early
                // unauthorized return and any caught exception.
                IsSpinner = false;
                IsBusy = false;
                IsLoading = false;
                RaiseAllMembers();
            }
        }

        void RaiseAllMembers()
        {

        }

        #endregion
    }
}
