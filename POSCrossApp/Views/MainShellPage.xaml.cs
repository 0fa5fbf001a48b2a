/*
 * Builds the app's Shell flyout from one of four fixed menus, picked by the login and setup flags
 * in GlobalVariables, and on Android rebuilds a main-menu page after the user leaves it. The
 * constructor reads the flags in order (client login, user login, setup) and stops at the first
 * one that is false, turning each NavigationItem of the matching menu into a FlyoutItem holding
 * one ShellContent. OnNavigated uses GetPageType to map a left page's route to its page type and
 * its index in the main menu, then swaps a fresh FlyoutItem into that slot. Initialize starts a
 * background refresh of the shell view model.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.ViewModels;
using POSCrossApp.Views.CustomViews;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using POSCrossApp.Utilities;
using POSCrossApp.Models.RealmModels;

namespace POSCrossApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainShellPage : Shell
    {
        /// <summary>
        /// Taken from the BindingContext that InitializeComponent sets up, so it is only valid
        /// after that call.
        /// </summary>
        private MainShellViewModel _shellViewModel;
        /// <summary>
        /// Resolved through DependencyService in the constructor.
        /// </summary>
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Menu shown while no client is logged in: a single entry for the client login page.
        /// </summary>
        private ObservableCollection<NavigationItem> _clientMenuItems = new ObservableCollection<NavigationItem>
            {
                new NavigationItem
                {
                    Title = "Title 1",
                    Image = "home",
                    Route = AppPages.ClientLogIn.ToString(),
                    Template = new DataTemplate(typeof(ClientLogInPage))
                }
            };

        public ObservableCollection<NavigationItem> ClientMenuItems
        {
            get { return _clientMenuItems; }
            set
            {
                _clientMenuItems = value;
                OnPropertyChanged(nameof(ClientMenuItems));
            }
        }

        /// <summary>
        /// Menu shown after client login but before user login: a single entry for the login page.
        /// </summary>
        private ObservableCollection<NavigationItem> _loginMenuItems = new ObservableCollection<NavigationItem>
            {
                new NavigationItem
                {
                    Title = "Title 1",
                    Image = "home",
                    Route = AppPages.LogInPage.ToString(),
                    Template = new DataTemplate(typeof(LogInPage))
                }
            };

        public ObservableCollection<NavigationItem> LoginMenuItems
        {
            get { return _loginMenuItems; }
            set
            {
                _loginMenuItems = value;
                OnPropertyChanged(nameof(LoginMenuItems));
            }
        }

        /// <summary>
        /// Menu shown after login while setup is not complete: a single entry for the setup page.
        /// </summary>
        private ObservableCollection<NavigationItem> _setupMenuItems = new ObservableCollection<NavigationItem>
            {
                new NavigationItem
                {
                    Title = "Title 1",
                    Image = "home",
                    Route = AppPages.SetupPage.ToString(),
                    Template = new DataTemplate(typeof(SetupPage))
                }
            };

        public ObservableCollection<NavigationItem> SetupMenuItems
        {
            get { return _setupMenuItems; }
            set
            {
                _setupMenuItems = value;
                OnPropertyChanged(nameof(SetupMenuItems));
            }
        }

        /// <summary>
        /// Full menu shown once every flag is set. The order of these entries is the order of the
        /// flyout items, and GetPageType's indices depend on it: StartUpPage is 0, HomePage 1, and
        /// so on up to InventoryPage at 7.
        /// </summary>
        private ObservableCollection<NavigationItem> _mainMenuItems = new ObservableCollection<NavigationItem>
            {
                new NavigationItem
                {
                    Title = "Title 1",
                    Image = "home",
                    Route = AppPages.StartUpPage.ToString(),
                    Template = new DataTemplate(typeof(StartUpPage))
                },
                  new NavigationItem
                {
                    Title = "Title 1",
                    Image = "home",
                    Route = AppPages.HomePage.ToString(),
                    Template = new DataTemplate(typeof(HomePage))
                },
             
               new NavigationItem
               {
                   Title = "Title 1",
                   Image = "home",
                   Route = AppPages.CustomersPage.ToString(),
                   Template = new DataTemplate(typeof(CustomersPage))
               },
               new NavigationItem
               {
                   Title = "Title 1",
                   Image = "home",
                   Route = AppPages.DashboardPage.ToString(),
                   Template = new DataTemplate(typeof(DashboardPage))
               },
               new NavigationItem
               {
                   Title = "Title 1",
                   Image = "home",
                   Route = AppPages.DiscountPage.ToString(),
                   Template = new DataTemplate(typeof(DiscountPage))
               },
               new NavigationItem
               {
                   Title = "Title 1",
                   Image = "home",
                   Route = AppPages.SettingPage.ToString(),
                   Template = new DataTemplate(typeof(SettingPage))
               },
               new NavigationItem
               {
                   Title = "Title 1",
                   Image = "home",
                   Route = AppPages.InvoicePage.ToString(),
                   Template = new DataTemplate(typeof(InvoicePage))
               },
                new NavigationItem
               {
                   Title = "Title 1",
                   Image = "home",
                   Route = AppPages.InventoryPage.ToString(),
                   Template = new DataTemplate(typeof(InventoryPage))
               }
            };

        /// <summary>
        /// The constructor reads these collections once, so assigning a new one later raises
        /// PropertyChanged but does not rebuild the flyout items already added.
        /// </summary>
        public ObservableCollection<NavigationItem> MainMenuItems
        {
            get { return _mainMenuItems; }
            set
            {
                _mainMenuItems = value;
                OnPropertyChanged(nameof(MainMenuItems));
            }
        }
        /// <summary>
        /// Only one menu is ever added per construction: each branch returns after adding its
        /// items, and the main menu is reached only when all three flags are true.
        /// </summary>
        public MainShellPage()
        {
            InitializeComponent();

            // The direct cast throws if the XAML sets a BindingContext of another type.
            _shellViewModel = (MainShellViewModel)BindingContext;

            _navigationService = DependencyService.Get<INavigationService>();

            // Starts the view model refresh before the flyout items exist; it is not awaited.
            Initialize();
  
            // Example: with IsClientLoggedIn false, only the client login item is added, whatever
            // IsLoggedIn or IsSetupComplete hold.
            if (!GlobalVariables.Instance.IsClientLoggedIn)
            {
                // Every FlyoutItem gets the same route "Flyout", and the page's own route goes on
                // its ShellContent, so pages are told apart by the ShellContent route.
                ClientMenuItems.Select(x => new FlyoutItem
                {
                    Title=x.Title,
                    Route = "Flyout",
                    Icon = x.Image,
                    Items =
                        {
                            new ShellContent
                            {
                                Title=x.Title,
                                Route=x.Route,
                                ContentTemplate = x.Template,
                            }
                        }
                }).ForEach(Items.Add);
                return;
            }

            // Reached only when a client is logged in.
            if (!GlobalVariables.Instance.IsLoggedIn)
            {
                LoginMenuItems.Select(x => new FlyoutItem
                {
                    Title = x.Title,
                    Route = "Flyout",
                    Icon = x.Image,
                    Items =
                        {
                            new ShellContent
                            {
                                Title=x.Title,
                                Route=x.Route,
                                ContentTemplate = x.Template,
                            }
                        }
                }).ForEach(Items.Add);

                return;
            }

            // Reached only when both client and user are logged in.
            if (!GlobalVariables.Instance.IsSetupComplete)
            {

                SetupMenuItems.Select(x => new FlyoutItem
                {
                    Title = x.Title,
                    Route = "Flyout",
                    Icon = x.Image,
                    Items =
                        {
                            new ShellContent
                            {
                                Title=x.Title,
                                Route=x.Route,
                                ContentTemplate = x.Template,
                            }
                        }
                }).ForEach(Items.Add);

                return;
            }

            // Each of the eight main entries becomes its own FlyoutItem, added in list order.
            MainMenuItems.Select(x => new FlyoutItem
            {
                Title = x.Title,
                Route="Flyout",
                Icon = x.Image,
                Items =
                        {
                            new ShellContent
                            {
                                Title=x.Title,
                                Route=x.Route,
                                ContentTemplate = x.Template,
                            }
                        }
            }).ForEach(Items.Add);

           
        }

        /// <summary>
        /// Only Android does anything here; other platforms just run the base handler.
        /// </summary>
        protected override void OnNavigated(ShellNavigatedEventArgs args)
        {
            base.OnNavigated(args);

            switch (Device.RuntimePlatform)
            {
                case "Android":
                    try
                    {
                        // Args with no previous or current location are skipped, since there is no
                        // page to rebuild; a page pushed over the current one does not leave it.
                        if (GlobalVariables.Instance.IsLoggedIn && args.Current != null && args.Previous != null && args.Source != ShellNavigationSource.Push)
                        {
                            // Drops the first nine characters of each location and keeps the rest,
                            // whose first '/' segment is compared below and which is also used as
                            // the key for GetPageType.
                            var previousView = args.Previous.Location.ToString().Remove(0, 9);

                            var currentView = args.Current.Location.ToString().Remove(0, 9);

                            // Navigation inside the same flyout item keeps the page that is shown.
                            if (currentView.Split('/')[0] == previousView.Split('/')[0])
                                return;

                            // Finds the first flyout section whose route contains the previous
                            // view's string, then takes its first ShellContent. If nothing
                            // matches, FirstOrDefault gives null and the resulting exception is
                            // caught and ignored below.
                            ShellContent view = Shell.Current.Items
                                                    .SelectMany(x => x.Items
                                                        .Where(a => a.Route.Contains(previousView)).ToList())
                                                    .FirstOrDefault().Items[0];

                            // Gives the page type to rebuild and the flyout index to overwrite;
                            // for example, "CustomersPage" gives CustomersPage at index 2.
                            Tuple<Type, int> type = GetPageType(previousView);

                            // The replacement is queued on the main thread and not awaited, so the
                            // try block covers only the lookup before it.
                            _ = Device.InvokeOnMainThreadAsync(() =>
                            {
                                // Swapping in a new FlyoutItem with a new DataTemplate makes Shell
                                // create a fresh instance of the left page the next time it is
                                // shown. It keeps the old title and icon, and the ShellContent
                                // keeps the old route.
                                Items[type.Item2] = new FlyoutItem
                                {
                                    Title = view.Title,
                                    Route = "Flyout",
                                    Icon = view.Icon,
                                    Items =
                                            {
                                                new ShellContent
                                                {
                                                    Title=view.Title,
                                                    Route= view.Route,
                                                    ContentTemplate = new DataTemplate( type.Item1),
                                                }
                                            }
                                };
                            }
                            );
                        }

                    }
                    catch (Exception)
                    {


                    }
                    // Any error in the Android branch is swallowed, so a failed lookup leaves the
                    // flyout unchanged.
                    return;
            }
        }
        /// <summary>
        /// Matches the whole string exactly, so a value with extra segments, such as
        /// "CustomersPage/x", hits no case and falls through to the default.
        /// </summary>
        private Tuple<Type, int> GetPageType(string r)
        {
            // Default for unknown routes: HomePage at index 1, so an unmatched route overwrites
            // the HomePage slot.
            Tuple<Type, int> type = Tuple.Create(typeof(HomePage), 1);
            switch(r)
            {
                case  "HomePage":
                    return Tuple.Create(typeof(HomePage), 1);

                case  "StartUpPage":
                    return Tuple.Create(typeof(StartUpPage), 0);

                case  "CustomersPage":
                    return Tuple.Create(typeof(CustomersPage), 2);

                case  "DashboardPage":
                    return Tuple.Create(typeof(DashboardPage), 3);

                case  "DiscountPage":
                    return Tuple.Create(typeof(DiscountPage), 4);

                case  "SettingPage":
                    return Tuple.Create(typeof(SettingPage), 5);

                case  "InvoicePage":
                    return Tuple.Create(typeof(InvoicePage), 6);

                case  "InventoryPage":
                    return Tuple.Create(typeof(InventoryPage), 7);
            }
            return type;
        }

        protected override void OnNavigating(ShellNavigatingEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            {


            }

        }

        /// <summary>
        /// Always returns true, which tells the platform the back press is handled, so the hardware
        /// back button never pops Shell navigation. It only closes the flyout when the flyout is
        /// open.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Shell.Current.FlyoutIsPresented)
            {
                Shell.Current.FlyoutIsPresented = false;
            }

            return true;
        }

        #region Private methods

        /// <summary>
        /// The view model comes from DependencyService and is not taken from BindingContext.
        /// </summary>
        private void Initialize()
        {
            // Runs on a thread-pool thread without being awaited, so the constructor goes on
            // building the flyout while RaiseAllMembers runs, and its exceptions are not observed
            // here.
            _ = Task.Run(() =>
              {
                  DependencyService.Get<MainShellViewModel>().RaiseAllMembers();
              });
        }

        #endregion
    }
}
