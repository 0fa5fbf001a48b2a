/*
 * Loads vendors from IProductService into the bound Vendors collection, either the full list or a
 * text search, and lets a vendor's action sheet open a product search filtered by that vendor.
 * PerformAction is the entry point for page actions bound through ActionCommand, and it starts the
 * loaders without awaiting them. SearchVendor and GetVendors share the IsBusy flag as a guard
 * against overlapping loads. Both reset the pagination state and replace Vendors rather than
 * editing it in place. An unauthorized response in any loader triggers logout, and other failures
 * go to IErrorReportingService.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Input;
using POSCrossApp.Enums;
using POSCrossApp.Helpers;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Utilities;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace POSCrossApp.ViewModels
{
    public class VendorViewModel : CrudVMBase
    {
        

        /// <summary>
        /// A new Command is built on each read of the property. It forwards the bound parameter,
        /// expected to be a Vendor, to Action.
        /// </summary>
        public ICommand MenuCommand => new Command((s) => Action(s));

        /// <summary>
        /// Shows the vendor's Actions as an action sheet and awaits the index of the chosen entry.
        /// Index 0 switches the inventory view to tab 0 and runs a product search limited to this
        /// vendor. Any other index clears GlobalVariables.IsSetTab. The method is async void, so
        /// exceptions are caught here and written to debug output.
        /// </summary>
        private async void Action(object s)
        {
            try
            {
                if (s == null)
                    return;

                var vendor = s as Vendor;

                // The inventory refresh flag is cleared before the popup opens.
                DependencyService.Get<InventoryViewModel>().IsRefresh = false;

                var Action = await DependencyService.Get<INavigationService>().NavigateToActionSheetPopUpModal<int>(vendor.Actions.ToArray());

                if (Action == 0)
                {
                    DependencyService.Get<InventoryViewModel>().SetTab(new NavButton
                    {
                        CommandParam = 0,
                    });

                    // The product view model gets a search string of the form "Vendor/<name>" and
                    // the vendor id before the search runs. The search itself uses isVendSearch
                    // true and isAddToCart false.
                    DependencyService.Get<ProductViewModel>().SearchString = "Vendor/" + vendor.VendorName;
                    DependencyService.Get<ProductViewModel>().VendorId = vendor.Id;

                    await DependencyService.Get<ProductViewModel>().SearchProducts
                    (
                        isAddToCart: false,
                        vendtId: vendor.Id,
                        isVendSearch: true
                    );
                }
                else
                {
                    GlobalVariables.Instance.IsSetTab = false;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }


        /// <summary>
        /// The page position is reset to 0 whenever SearchVendor or GetVendors starts a new load.
        /// </summary>
        private int currentIndex;
        private bool _isEndedPagination;
        public bool IsEndedPagination
        {
            get => _isEndedPagination;
            set
            {
                _isEndedPagination = value;
                OnPropertyChanged(nameof(IsEndedPagination));
            }
        }
        private int batchSize = 20;
        private readonly Command<VendorPageActions> _actionCommand;


        private string _searchString = null;
        private string _selectedSearchBy;
        private ObservableCollection<Vendor> _vendors = new ObservableCollection<Vendor>();

        /// <summary>
        /// Only one search mode exists, and the constructor selects it as the default.
        /// </summary>
        private readonly string[] _searchBys =
        {
            "By Name",
        };

        public string SelectedSearchBy
        {
            get => _selectedSearchBy;

            set
            {
                _selectedSearchBy = value;
                OnPropertyChanged(nameof(SelectedSearchBy));
            }
        }
        public string SearchString
        {
            get => _searchString;
            set
            {
                _searchString = value;
                OnPropertyChanged(nameof(SearchString));
            }
        }

        public ObservableCollection<Vendor> Vendors
        {
            get => _vendors;

            set
            {
                _vendors = value;
                OnPropertyChanged(nameof(Vendors));
            }
        }

        public Command<VendorPageActions> ActionCommand => _actionCommand;


        public VendorViewModel()
        {
            SelectedSearchBy = _searchBys[0];
            // The command forwards the enum value to PerformAction.
            _actionCommand = new Command<VendorPageActions>(PerformAction);
        }

        /// <summary>
        /// Clears the list and pagination first, then takes one of two paths. A blank search string
        /// falls back to the full list; otherwise the text is sent to SearchVendor on the service.
        /// The finally block always resets the spinner and IsBusy, including after an early return.
        /// </summary>
        private async void SearchVendor()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                Vendors = new ObservableCollection<Vendor>();
                currentIndex = 0;
                IsEndedPagination = false;

                // IsBusy is released before calling GetVendors because GetVendors returns
                // immediately when busy. Without this, a blank search would leave the list empty.
                if (string.IsNullOrWhiteSpace(SearchString))
                {
                    IsBusy = false;
                    await GetVendors();
                    return;
                }

                IsSpinnerLoading = true;

                var customResponse = await DependencyService.Get<IProductService>().SearchVendor(SearchString,
                    _cancellationTokenSource.Token);

                // On logout the method returns early, but the finally block still clears IsBusy
                // and the spinner.
                if (customResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }

                if (customResponse.Item2.ResponseCode != ResponseCode.Success)
                {
                    await DependencyService
                        .Get<IErrorReportingService>()
                        .GetError(customResponse.Item2);
                }
                else
                {
                    // On any failure other than unauthorized, Vendors stays the empty collection
                    // assigned at the start.
                    Vendors = new ObservableCollection<Vendor>(customResponse.Item1);
                }

            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                IsSpinnerLoading = false;
                IsBusy = false;
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// Shows the spinner only when isSpinner is true. In finally it hides the spinner, calls
        /// OnLoadingCompleted and raises property changes. It does not check or set IsBusy.
        /// </summary>
        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
            {
                IsSpinnerLoading = true;
            }

            try
            {   
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
                OnLoadingCompleted();
                RaiseAllMembers();
            }

        }
        /// <summary>
        /// Fetches all vendors without the IsBusy guard or pagination reset. When isError is false,
        /// failures are not reported, which lets callers load quietly. The spinner is hidden in
        /// finally only if it was shown.
        /// </summary>
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
            {
                IsSpinnerLoading = true;
            }

            try
            {
                var vendorDtos = new List<Vendor>();

                var customResponse = await DependencyService.Get<IProductService>().GetVendors(_cancellationTokenSource.Token);

                if (customResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }

                if (customResponse.Item2.ResponseCode != ResponseCode.Success)
                {
                    if (isError)
                    {
                        await DependencyService.Get<IErrorReportingService>().GetError(customResponse.Item2);
                    }

                }
                else
                {
                    vendorDtos = new List<Vendor>(customResponse.Item1);
                }

                // Runs after both a success and a reported failure. A failed request therefore
                // replaces the list with an empty one, whereas an unauthorized response returns
                // before this line and keeps the old list.
                Vendors = new ObservableCollection<Vendor>(vendorDtos);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
            }
        }

        /// <summary>
        /// Maps each VendorPageActions value to its handler. The async loaders are started without
        /// awaiting, so this returns before loading finishes. The server load passes isSpinner
        /// false, so no spinner appears.
        /// </summary>
        public async void PerformAction(VendorPageActions action)
        {
            switch (action)
            {
                case VendorPageActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;
                case VendorPageActions.SearchVendor:
                    SearchVendor();
                    break;
                case VendorPageActions.GetDataFromLocal:
                    GetDataFromLocal();
                    break;
                case VendorPageActions.GetDataFromServer:
                    GetDataFromServer(false);
                    break;
            }
        }
        public ICommand AddVendorCommand => new ActionCommand((p) => AddVendor(p));

        private async void AddVendor(object p)
        {
            var addVendor = p as Vendor;
        }

        /// <summary>
        /// Full-list load guarded by IsBusy, so a call made while another load runs does nothing.
        /// Spinner, busy state and property notifications are restored in finally whatever the
        /// outcome.
        /// </summary>
        public async Task GetVendors()
        {
            if (IsBusy)
                return;

            try
            {
                IsSpinnerLoading = true;
                IsEndedPagination = false;
                currentIndex = 0;

                IsBusy = true;
                // The list is emptied before the request, so the view shows no vendors while the
                // request is in progress.
                Vendors = new ObservableCollection<Vendor>();

                var customResponse = await DependencyService.Get<IProductService>().GetVendors(_cancellationTokenSource.Token);

                if (customResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }

                if (customResponse.Item2.ResponseCode != ResponseCode.Success)
                {
                    await DependencyService
                        .Get<IErrorReportingService>()
                        .GetError(customResponse.Item2);
                }
                else
                {
                    Vendors = new ObservableCollection<Vendor>(customResponse.Item1);
                }
            }
            catch (Exception exception)
            {
                Debug.WriteLine(exception);
            }
            finally
            {
                IsSpinnerLoading = false;
                IsBusy = false;
                RaiseAllMembers();
            }
        }

        private void RaiseAllMembers()
        {
        }



    }
}
