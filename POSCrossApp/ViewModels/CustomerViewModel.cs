/*
 * Lists, pages, searches, adds, edits and deactivates customers, and sets which customer the sale
 * uses. ActionCommand sends each CustomerPageActions value through PerformAction to a private
 * async method, while MenuCommand, CreateInvoiceCommand and SelCustomerCommand act on a tapped
 * customer. The shared IsBusy flag guards the server calls, so a call made while another is
 * running returns at once and is not queued. currentIndex and IsEndedPagination hold the paging
 * position: GetDataFromServer resets them and LoadMoreCustomers advances them. AddEditCustomer and
 * IsCustomerEdit carry the form from the moment a pop-up opens until Save, which adds or updates
 * and then quietly reloads the first page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using POSCrossApp.Views.PopUps;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// Customers page, customer pop-ups and the sale's customer. A null Customer is the cash
    /// customer.
    /// </summary>
    public class CustomerViewModel : CrudVMBase
    {
        /// <summary>
        /// Page number sent to GetCustomers as a string; 0 is the first page. GetDataFromServer
        /// resets it, LoadMoreCustomers moves it forward, and a failed load moves it back.
        /// </summary>
        private int currentIndex;
        /// <summary>
        /// Number of customers asked for per page, sent together with currentIndex.
        /// </summary>
        private int batchSize = 20;
        /// <summary>
        /// Set when a page comes back empty, and cleared only by a full reload in
        /// GetDataFromServer.
        /// </summary>
        private bool _isEndedPagination;
        private CRSCustomers _customer;
        private CRSCustomers _selectedCustomer;
        private string _searchString;
        private SearchCustomerType _selectedSearchBy = SearchCustomerType.Phone;
        /// <summary>
        /// Backs the add/edit pop-up. A new instance is made each time the form opens, so values
        /// and errors from the last use do not carry over.
        /// </summary>
        private CustomerForm _addEditCustomer = new CustomerForm();
        private bool _isCustomerEdit;
        private ObservableCollection<CRSCustomers> _customers = new ObservableCollection<CRSCustomers>();
        /// <summary>
        /// Built once in the constructor, so the binding always holds the same command instance.
        /// </summary>
        private readonly Command<CustomerPageActions> _actionCommand;

        public CustomerViewModel()
        {
            _actionCommand = new Command<CustomerPageActions>(PerformAction);
        }

        public Command<CustomerPageActions> ActionCommand => _actionCommand;
        /// <summary>
        /// Each get builds a new Command. The parameter is the tapped item, and each target method
        /// ignores anything that is not a CRSCustomers.
        /// </summary>
        public ICommand MenuCommand => new Command((s) => Action(s));
        public ICommand CreateInvoiceCommand => new Command((s) => CreateInvoice(s));
        public ICommand SelCustomerCommand => new Command((s) => SelectCustomer(s));

        public EditAddCustomerPopUp AddEditCustomerPopUp { get; set; }

        public CRSCustomers Customer
        {
            get => _customer;
            set { _customer = value; OnPropertyChanged(nameof(Customer)); }
        }

        public CRSCustomers SelectedCustomer
        {
            get => _selectedCustomer;
            set { _selectedCustomer = value; OnPropertyChanged(nameof(SelectedCustomer)); }
        }

        public ObservableCollection<CRSCustomers> Customers
        {
            get => _customers;
            set { _customers = value; OnPropertyChanged(nameof(Customers)); }
        }

        public string SearchString
        {
            get => _searchString;
            set { _searchString = value; OnPropertyChanged(nameof(SearchString)); }
        }

        public SearchCustomerType SelectedSearchBy
        {
            get => _selectedSearchBy;
            set { _selectedSearchBy = value; OnPropertyChanged(nameof(SelectedSearchBy)); }
        }

        public CustomerForm AddEditCustomer
        {
            get => _addEditCustomer;
            set { _addEditCustomer = value; OnPropertyChanged(nameof(AddEditCustomer)); }
        }

        public bool IsCustomerEdit
        {
            get => _isCustomerEdit;
            set { _isCustomerEdit = value; OnPropertyChanged(nameof(IsCustomerEdit)); }
        }

        /// <summary>
        /// async void because Command calls it directly. Search and SearchCustomer take the same
        /// path. ShowAddEditCustomerPopUp and AddCustomer both start a blank form in add mode, but
        /// the first shows the pop-up and the second opens the modal page. Any value not listed
        /// does nothing.
        /// </summary>
        public async void PerformAction(CustomerPageActions action)
        {
            switch (action)
            {
                case CustomerPageActions.GetDataFromServer:
                    await GetDataFromServer(true, true);
                    break;
                case CustomerPageActions.SelectCashCustomer:
                    SelectCashCustomer();
                    break;
                case CustomerPageActions.ShowAddEditCustomerPopUp:
                    // Clearing the edit flag before the form opens makes Save call AddCustomer
                    // instead of UpdateCustomer.
                    IsCustomerEdit = false;
                    AddEditCustomer = new CustomerForm();
                    _dialogService.ShowPopUp(AddEditCustomerPopUp);
                    break;
                case CustomerPageActions.AddCustomer:
                    IsCustomerEdit = false;
                    AddEditCustomer = new CustomerForm();
                    await _navigationService.NavigateModal(AppPages.AddEditCustomerModel);
                    break;
                case CustomerPageActions.Search:
                case CustomerPageActions.SearchCustomer:
                    await SearchCustomer();
                    break;
                case CustomerPageActions.OpenSearchTypes:
                    await OpenSearchTypes();
                    break;
                case CustomerPageActions.LoadMoreCustomers:
                    await LoadMoreCustomers();
                    break;
                case CustomerPageActions.OpenCustomerModal:
                    MessagingCenter.Send(this, "CloseCustomerInfoPopUp");
                    await _navigationService.NavigateModal(AppPages.SelectCustomerModel);
                    break;
                case CustomerPageActions.Close:
                    await _navigationService.GoBackModal(false);
                    break;
                case CustomerPageActions.Save:
                    await Save();
                    break;
                case CustomerPageActions.GetZipInfoService:
                    await GetZipInfo();
                    break;
                case CustomerPageActions.SelectCustomer:
                    // When SelectedCustomer is null, the type check in SelectCustomer fails and
                    // nothing changes.
                    SelectCustomer(SelectedCustomer);
                    break;
            }
        }

        /// <summary>
        /// The sale goes back to the cash customer.
        /// </summary>
        public void SelectCashCustomer()
        {
            Customer = null;
        }

        /// <summary>
        /// Loads the first page and replaces Customers with it. Save passes false and false to
        /// refresh without a spinner and without error reports, but an UnAuthorized response still
        /// logs out. While IsBusy is true the call returns at once.
        /// </summary>
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (isSpinner)
                    IsSpinnerLoading = true;
                // Resets paging, so the next LoadMoreCustomers asks for page "1".
                currentIndex = 0;
                IsEndedPagination = false;
                var result = await DependencyService.Get<ICustomerService>().GetCustomers(CustomerType.Activate, currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                // UnAuthorized opens the logout flow and returns; the finally block still clears
                // the busy flag and the spinner.
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success)
                    Customers = new ObservableCollection<CRSCustomers>(result.Item1);
                else if (isError)
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
            }
            catch (Exception ex)
            {
                // Any exception only goes to debug output, and Customers keeps its earlier
                // contents.
                Debug.WriteLine(ex);
            }
            finally
            {
                IsSpinnerLoading = false;
                IsBusy = false;
            }
        }

        public bool IsEndedPagination
        {
            get => _isEndedPagination;
            set { _isEndedPagination = value; OnPropertyChanged(nameof(IsEndedPagination)); }
        }

        /// <summary>
        /// Appends the next page. After a reload currentIndex is 0, so the first call asks for "1".
        /// If that page has no items, IsEndedPagination is set and later calls return early until
        /// the next full reload.
        /// </summary>
        private async Task LoadMoreCustomers()
        {
            // A search returns one list; only the full list is paged.
            if (IsBusy || IsEndedPagination || !string.IsNullOrWhiteSpace(SearchString))
                return;
            try
            {
                IsBusy = true;
                IsLoading = true;
                // Moves forward before the request. A failed response moves it back so the same
                // page is asked for again next time.
                currentIndex += 1;
                var result = await DependencyService.Get<ICustomerService>().GetCustomers(CustomerType.Activate, currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    if (result.Item1.Count == 0)
                    {
                        // An empty page marks the end; currentIndex stays on the empty page
                        // number.
                        IsEndedPagination = true;
                        return;
                    }
                    // Adds the page to the existing collection instead of replacing it, so items
                    // already shown keep their place.
                    Customers.AddRange(result.Item1);
                }
                else
                {
                    // Rolls back the advance, so a retry asks for the same page.
                    currentIndex -= 1;
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                IsLoading = false;
                IsBusy = false;
            }
        }

        /// <summary>
        /// An empty or whitespace search falls back to a full reload. That check comes before the
        /// IsBusy test, so GetDataFromServer applies its own busy check. Otherwise one request is
        /// made with the chosen search type, and LoadMoreCustomers does not page the result.
        /// </summary>
        private async Task SearchCustomer()
        {
            if (string.IsNullOrWhiteSpace(SearchString))
            {
                await GetDataFromServer(true, true);
                return;
            }
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                IsSpinnerLoading = true;
                var result = await DependencyService.Get<ICustomerService>().SearchCustomer(CustomerType.Activate, SelectedSearchBy, SearchString, false, _cancellationTokenSource.Token);
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success)
                    Customers = new ObservableCollection<CRSCustomers>(result.Item1);
                else
                {
                    // A failed search empties the list, so earlier rows are not shown under the
                    // new query.
                    Customers = new ObservableCollection<CRSCustomers>();
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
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
            }
        }

        /// <summary>
        /// The popup returns the index in the SearchCustomerType order; -1 keeps the current one.
        /// </summary>
        private async Task OpenSearchTypes()
        {
            // The order of this array must match the indices the pop-up returns, because the
            // chosen index is read back from this array. The pop-up lists each type's
            // ToDescription text.
            var types = new[] { SearchCustomerType.Phone, SearchCustomerType.Name, SearchCustomerType.ZipCode };
            int type = await _navigationService.NavigateToSelectPopUpModal<int>(types.Select(x => x.ToDescription()).ToArray());
            // Example: index 1 selects Name. -1 and any index outside 0..2 leave the current type
            // as it is.
            if (type >= 0 && type < types.Length)
                SelectedSearchBy = types[type];
        }

        /// <summary>
        /// Shows the customer's action sheet and switches on the chosen index: 0 and 1 open the
        /// detail, 2 opens the edit pop-up, 3 deactivates, and any other index does nothing. The
        /// whole body sits in a catch-all because this async void runs from a Command.
        /// </summary>
        private async void Action(object s)
        {
            try
            {
                if (!(s is CRSCustomers customer))
                    return;
                var action = await _navigationService.NavigateToActionSheetPopUpModal<int>(customer.Actions);
                switch (action)
                {
                    case 0:
                    case 1:
                        // The detail shows the customer as the server keeps them, with their sales.
                        IsSpinner = true;
                        // Searches by the tapped customer's phone and takes the match with the
                        // same CustID. If there is none, the tapped customer is used as it is.
                        var found = await DependencyService.Get<ICustomerService>().SearchCustomer(CustomerType.Activate, SearchCustomerType.Phone, customer.Phone, true, _cancellationTokenSource.Token);
                        IsSpinner = false;
                        SelectedCustomer = found.Item1.FirstOrDefault(x => x.CustID == customer.CustID) ?? customer;
                        await _navigationService.NavigateModal(AppPages.CustomerDetailModel);
                        break;
                    case 2:
                        // Edit mode makes Save call UpdateCustomer. The keys and the fields
                        // without validation are copied to the form so Save can build the full
                        // record again.
                        IsCustomerEdit = true;
                        AddEditCustomer = new CustomerForm
                        {
                            PartitionKey = customer.PartitionKey,
                            AddedBy = customer.AddedBy,
                            LocationID = customer.LocationID,
                            CustID = customer.CustID,
                            UserID = customer.UserID,
                            Street = customer.Street,
                            Country = customer.Country,
                            NotificationSettings = customer.NotificationSettings
                        };
                        AddEditCustomer.FirstName.Value = customer.FirstName;
                        AddEditCustomer.LastName.Value = customer.LastName;
                        // The phone field gets the formatted phone, and Save sends whatever this
                        // field holds as Phone.
                        AddEditCustomer.Phone.Value = customer.FormattedPhone;
                        AddEditCustomer.Email.Value = customer.Email;
                        AddEditCustomer.PostalCode.Value = customer.PostalCode;
                        AddEditCustomer.City.Value = customer.City;
                        AddEditCustomer.State.Value = customer.State;
                        // The Value fields were changed on the form after it was assigned, so the
                        // form is announced again for the pop-up to read them.
                        OnPropertyChanged(nameof(AddEditCustomer));
                        _dialogService.ShowPopUp(AddEditCustomerPopUp);
                        break;
                    case 3:
                        // Choosing "No" leaves both the server and the list untouched.
                        if (!await _dialogService.DisplayConfirm("Alert", "Deactivate " + customer.FullName + "?", "Yes", "No"))
                            break;
                        var result = await DependencyService.Get<ICustomerService>().DeleteCustomer(customer.CustID, _cancellationTokenSource.Token);
                        if (result.ResponseCode == ResponseCode.UnAuthorized)
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        else if (result.ResponseCode == ResponseCode.Success)
                            Customers.Remove(customer);
                        else
                            await DependencyService.Get<IErrorReportingService>().GetError(result);
                        break;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
        }

        /// <summary>
        /// Validates the form, builds a CRSCustomers from it, and updates or adds it depending on
        /// IsCustomerEdit. On success it hides the pop-ups, makes a newly added customer the sale's
        /// customer, and reloads the list without a spinner.
        /// </summary>
        private async Task Save()
        {
            if (IsBusy)
                return;
            var form = AddEditCustomer;
            // Every field is validated so each one shows its own errors.
            var valid = new[] { form.FirstName.Validate(), form.LastName.Validate(), form.Phone.Validate(), form.Email.Validate(), form.PostalCode.Validate(), form.City.Validate(), form.State.Validate() }.All(x => x);
            // Raised before the validity check, so the error messages show even when Save stops
            // here.
            OnPropertyChanged(nameof(AddEditCustomer));
            if (!valid)
                return;
            try
            {
                IsBusy = true;
                IsSpinner = true;
                var customer = new CRSCustomers
                {
                    PartitionKey = form.PartitionKey,
                    AddedBy = form.AddedBy,
                    LocationID = form.LocationID ?? GlobalVariables.Instance.LocationId,
                    CustID = form.CustID,
                    UserID = form.UserID,
                    FirstName = form.FirstName.Value,
                    LastName = form.LastName.Value,
                    Phone = form.Phone.Value,
                    Email = form.Email.Value,
                    PostalCode = form.PostalCode.Value,
                    City = form.City.Value,
                    State = form.State.Value,
                    Street = form.Street,
                    Country = form.Country,
                    NotificationSettings = form.NotificationSettings
                };
                CustomResponse response;
                if (IsCustomerEdit)
                {
                    response = await DependencyService.Get<ICustomerService>().UpdateCustomer(customer, _cancellationTokenSource.Token);
                }
                else
                {
                    var added = await DependencyService.Get<ICustomerService>().AddCustomer(customer, _cancellationTokenSource.Token);
                    response = added.Item2;
                    // When the add call returns a customer, that customer replaces the local
                    // object, so Customer below receives the server's values.
                    if (added.Item1 != null)
                        customer = added.Item1;
                }
                if (response.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (response.ResponseCode != ResponseCode.Success)
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(response);
                    return;
                }
                // Hides this view model's pop-up when it is open, and also the pop-up held by
                // DashboardViewModel when that one is set.
                if (AddEditCustomerPopUp != null && _dialogService.IsPopUpExist())
                    _dialogService.HidePopup(AddEditCustomerPopUp);
                var dashboardPopUp = DependencyService.Get<DashboardViewModel>().EditAddCustomerPopUp;
                if (dashboardPopUp != null)
                    _dialogService.HidePopup(dashboardPopUp);
                // Only a newly added customer is put on the sale; an edit leaves Customer
                // unchanged.
                if (!IsCustomerEdit)
                    Customer = customer;
                IsCustomerEdit = false;
                // Cleared before the reload because GetDataFromServer returns at once while IsBusy
                // is true; without this the list would not refresh.
                IsBusy = false;
                await GetDataFromServer(false, false);
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                IsSpinner = false;
                IsBusy = false;
            }
        }

        /// <summary>
        /// Fills City and State from the postal code. int.Parse throws on an empty or non-numeric
        /// code; the catch logs it and the form stays as it was. City and State are changed only
        /// when the lookup returns a non-empty city.
        /// </summary>
        private async Task GetZipInfo()
        {
            if (IsBusy)
                return;
            try
            {
                IsSpinner = true;
                IsBusy = true;
                var res = await DependencyService.Get<IConfigurationService>().ZipInfoService(int.Parse(AddEditCustomer.PostalCode.Value), _cancellationTokenSource.Token);
                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    if (!string.IsNullOrEmpty(res.Item1.City))
                    {
                        AddEditCustomer.City.Value = res.Item1.City;
                        AddEditCustomer.State.Value = res.Item1.State_fullname;
                    }
                }
                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                // Raised in finally so the view reads the form again whatever the outcome.
                OnPropertyChanged(nameof(AddEditCustomer));
                IsBusy = false;
                IsSpinner = false;
            }
        }

        /// <summary>
        /// The customers page's "Create Invoice": the customer goes on the sale and the sale
        /// screen opens.
        /// </summary>
        private async void CreateInvoice(object s)
        {
            // Anything that is not a customer is ignored, and the sale screen does not open.
            if (!(s is CRSCustomers customer))
                return;
            Customer = customer;
            await _navigationService.NavigateShell(AppPages.DashboardPage);
        }

        /// <summary>
        /// Picks the customer for the sale from the select modal.
        /// </summary>
        private async void SelectCustomer(object s)
        {
            if (!(s is CRSCustomers customer))
                return;
            Customer = customer;
            // The modal is closed only when one is open. Without a modal, only Customer changes.
            if (Application.Current.MainPage.Navigation.ModalStack.Any())
                await _navigationService.GoBackModal(false);
        }
    }
}
