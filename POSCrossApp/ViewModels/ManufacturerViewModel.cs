/*
 * Drives a manufacturer list page: it loads every manufacturer, or a name search, from
 * IProductService into the bindable Manufacturers collection, and turns a tapped manufacturer's
 * action-sheet choice into a product search on the inventory tab. Page requests arrive through
 * ActionCommand as ManufacturerPageActions values, which PerformAction dispatches.
 * SearchManufacturer and GetManufacturers share the IsBusy guard, replace the collection and reset
 * currentIndex and IsEndedPagination before each request. An unauthorized response triggers logout
 * through MainShellViewModel, other failed responses go to IErrorReportingService, and exceptions
 * caught in the loading methods are written to debug output by SetError.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public class ManufacturerViewModel : CrudVMBase
    {
        /// <summary>
        /// Paging position; every fresh load or search sets it back to 0.
        /// </summary>
        private int currentIndex;
        private ObservableCollection<Manufacturer> _manufacturers = new ObservableCollection<Manufacturer>();
        private bool _isEndedPagination;
        private readonly Command<ManufacturerPageActions> _actionCommand;
        private string _searchString;
        /// <summary>
        /// Only one search mode is offered, and the constructor selects it as the default.
        /// </summary>
        private readonly string[] _searchBys = new string[] { "By Name" };
        private string _selectedSearchBy;

        /// <summary>
        /// A new ActionCommand is built each time the property is read, and it forwards the tapped
        /// item to Action.
        /// </summary>
        public ICommand MenuCommand => new ActionCommand((s) => Action(s));

        public bool IsEndedPagination
        {
            get { return _isEndedPagination; }
            set
            {
                _isEndedPagination = value;
                OnPropertyChanged(nameof(IsEndedPagination));
            }
        }

        public string SelectedSearchBy
        {
            get { return _selectedSearchBy; }
            set
            {
                _selectedSearchBy = value;
                OnPropertyChanged(nameof(SelectedSearchBy));
            }
        }

        public string SearchString
        {
            get { return _searchString; }
            set
            {
                _searchString = value;
                OnPropertyChanged(nameof(SearchString));
            }
        }

        public ObservableCollection<Manufacturer> Manufacturers
        {
            get => _manufacturers;
            set
            {
                _manufacturers = value;
                OnPropertyChanged(nameof(Manufacturers));
            }
        }

        public Command<ManufacturerPageActions> ActionCommand => _actionCommand;

        public ICommand AddManufacturerCommand => new ActionCommand((p) => AddManufacturer(p));

        int batchSize = 20;

        public ManufacturerViewModel()
        {
            SelectedSearchBy = _searchBys[0];
            _actionCommand = new Command<ManufacturerPageActions>(PerformAction);
        }

        /// <summary>
        /// Runs when a manufacturer row's menu is tapped; a null parameter is ignored, and any
        /// exception inside is swallowed without reporting.
        /// </summary>
        async void Action(object s)
        {
            if (s == null)
                return;

            try
            {
                // A parameter that is not a Manufacturer leaves this null, so reading Actions
                // throws and the empty catch ends the method.
                var manufacturer = s as Manufacturer;

                DependencyService.Get<InventoryViewModel>().IsRefresh = false;

                // The popup lists the manufacturer's Actions and returns the chosen index, so case
                // 0 is the first entry.
                int action = await DependencyService.Get<INavigationService>().NavigateToActionSheetPopUpModal<int>(manufacturer.Actions.ToArray());

                switch (action)
                {
                    case 0:
                        // Switches to inventory tab 0 and preloads ProductViewModel with a
                        // manufacturer filter; for a manufacturer named Delta the search text
                        // becomes "Manufacturer/Delta". The product search then runs by Id,
                        // without adding to the cart.
                        DependencyService.Get<InventoryViewModel>().SetTab(new NavButton { CommandParam = 0 });
                        DependencyService.Get<ProductViewModel>().SearchString = "Manufacturer/" + manufacturer.ManufacturerName;
                        DependencyService.Get<ProductViewModel>().ManufacturerId = manufacturer.Id;
                        await DependencyService.Get<ProductViewModel>().SearchProducts(isAddToCart: false, manId: manufacturer.Id, isManSearch: true);
                        break;
                    default:
                        {
                            // Any index other than 0 only clears the global IsSetTab flag.
                            GlobalVariables.Instance.IsSetTab = false;
                        }
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows the spinner only when isSpinner is true. The finally block always hides it again,
        /// reports completion through OnLoadingCompleted(true) and raises member notifications;
        /// isError is not read.
        /// </summary>
        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
                IsSpinnerLoading = true;

            try { }
            finally
            {
                if (isSpinner)
                    IsSpinnerLoading = false;

                OnLoadingCompleted(true);

                RaiseAllMembers();
            }
        }

        async void SearchManufacturer()
        {
            // Drops the request while another load holds IsBusy, so overlapping taps cannot
            // interleave results.
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                IsSpinnerLoading = true;

                // The list is cleared before the request, so it stays empty if the call fails or
                // throws.
                Manufacturers = new ObservableCollection<Manufacturer>();
                currentIndex = 0;
                IsEndedPagination = false;

                if (string.IsNullOrWhiteSpace(SearchString))
                {
                    // IsBusy must be released first, because GetManufacturers returns at once
                    // while IsBusy is true; a blank or whitespace search therefore reloads the
                    // full list.
                    IsBusy = false;
                    await GetManufacturers();
                    return;
                }

                var (manufacturerTask, result) = await DependencyService.Get<IProductService>().SearchManufacturer(SearchString, _cancellationTokenSource.Token);

                if (result.ResponseCode == ResponseCode.UnAuthorized)
                {
                    // Returning here still runs the finally block, which resets the spinner and
                    // IsBusy.
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }

                if (result.ResponseCode == ResponseCode.Success)
                {
                    Manufacturers = new ObservableCollection<Manufacturer>(manufacturerTask);
                }
                else
                    await DependencyService.Get<IErrorReportingService>().GetError(result);
            }
            catch (Exception e)
            {
                SetError(e);
            }
            finally
            {
                IsSpinnerLoading = false;
                IsBusy = false;
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Unlike GetManufacturers, this path takes no IsBusy guard and leaves paging state alone.
        /// Passing isError false silences error reporting for failed responses, but an unauthorized
        /// response still logs out.
        /// </summary>
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                    IsSpinnerLoading = true;

                List<Manufacturer> manufacturers = new List<Manufacturer>();

                var (manufacturerTask, result) = await DependencyService.Get<IProductService>().GetManufacturers(_cancellationTokenSource.Token);

                if (result.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }

                if (result.ResponseCode == ResponseCode.Success)
                    manufacturers = new List<Manufacturer>(manufacturerTask);
                else if (isError)
                    await DependencyService.Get<IErrorReportingService>().GetError(result);

                // On any non-success response the collection is replaced with an empty one.
                Manufacturers = new ObservableCollection<Manufacturer>(manufacturers);
            }
            catch (Exception e)
            {
                SetError(e);
            }
            finally
            {
                if (isSpinner)
                    IsSpinnerLoading = false;
            }
        }

        /// <summary>
        /// The parameter is cast to Manufacturer when the add command fires.
        /// </summary>
        async void AddManufacturer(object p)
        {
            var item = p as Manufacturer;
        }

        /// <summary>
        /// Maps each page action to its method without awaiting, so the command returns before
        /// loading finishes; values not listed are ignored.
        /// </summary>
        public async void PerformAction(ManufacturerPageActions action)
        {
            switch (action)
            {
                case ManufacturerPageActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;
                case ManufacturerPageActions.SearchManufacturer:
                    SearchManufacturer();
                    break;
                case ManufacturerPageActions.GetDataFromLocal:
                    GetDataFromLocal();
                    break;
                case ManufacturerPageActions.GetDataFromServer:
                    // Server reloads from a page action run without the spinner.
                    GetDataFromServer(false);
                    break;
            }
        }

        /// <summary>
        /// Loads the full manufacturer list, guarded by IsBusy; SearchManufacturer also falls back
        /// to it for blank search text.
        /// </summary>
        public async Task GetManufacturers()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                IsSpinnerLoading = true;

                Manufacturers = new ObservableCollection<Manufacturer>();
                currentIndex = 0;
                IsEndedPagination = false;
                // The cancellation token comes from the base class, so cancelling it aborts this
                // request too.
                var (manufacturerTask, result) = await DependencyService.Get<IProductService>().GetManufacturers(_cancellationTokenSource.Token);

                if (result.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }

                if (result.ResponseCode == ResponseCode.Success)
                    Manufacturers = new ObservableCollection<Manufacturer>(manufacturerTask);
                else
                    await DependencyService.Get<IErrorReportingService>().GetError(result);
            }
            catch (Exception e)
            {
                SetError(e);
            }
            finally
            {
                IsSpinnerLoading = false;
                IsBusy = false;
                RaiseAllMembers();
            }
        }

        void RaiseAllMembers()
        {
        }

        /// <summary>
        /// Writes the exception to debug output only; the user sees no message.
        /// </summary>
        void SetError(Exception e) => System.Diagnostics.Debug.WriteLine(e);
    }
}
