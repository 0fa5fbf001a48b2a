/*
 * Backs the discount list and the add/edit discount modal of a point-of-sale screen, keeping
 * discounts in a local Realm store. Views call PerformAction with a DiscountPageActions value, or
 * use the ICommand properties, and these route to loaders, search, add/edit, delete and the type
 * picker. GetDataFromServer fetches business-level discounts, fills in their display strings and
 * replaces the stored rows, while GetDiscounts and SearchDiscount read the store back into the
 * Discounts collection. The AddEditDiscount form and ValueIcon are state shared by the edit
 * opener, the type picker and EditAddDiscount, and IsBusy keeps most operations from overlapping.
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
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using Realms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using POSCrossApp.Utilities.Validators;
using System.Net.Http;
using Newtonsoft.Json;
using POSCrossApp.Views.PopUps;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// _realmDb, _navigationService, _cancellationTokenSource, IsBusy, IsSpinner and
    /// IsSpinnerLoading are not declared here and come from CrudVMBase. Every read and write of
    /// discounts goes through that Realm instance.
    /// </summary>
    public class DiscountViewModel : CrudVMBase
    {
        /// <summary>
        /// True while the form holds an existing discount. OpenDiscountEdit sets it, and the add
        /// path and both save branches clear it. EditAddDiscount uses it to choose between keeping
        /// the form's Id with an upsert and inserting with a newly made Id.
        /// </summary>
        public bool IsDiscountEdit { get; set; } = false;
        private ObservableCollection<Discount> _discounts;
        private Discount _discount;
        private readonly Command<DiscountPageActions> _actionCommand;
        /// <summary>
        /// SearchDiscount compares SelectedSearchBy against this exact text, so the string here and
        /// the literal there must stay identical for name filtering to work.
        /// </summary>
        private readonly string[] _searchBys = { "By Name" };
        /// <summary>
        /// Labels are in the order of keys 0 to 3 used by both GetDiscountType overloads and
        /// GetDiscountTypeKey. The type picker in PerformAction lists the same four labels in the
        /// same order, and it maps the picked index to a type by position.
        /// </summary>
        private readonly string[] _discountTypes = { "Flat On Specific Item", "Percentage On Specific Item", "Flat On Whole Sale", "Percentage On Whole Sale" };
        private DiscountDetailPopUp _discountDetailPopUp;
        private EditAddDiscountPopUp _addEditDiscountPopUp;
        /// <summary>
        /// Starts as the icon string used by the flat types. Selecting or editing a percentage type
        /// switches it to the other string.
        /// </summary>
        private string _valueIcon = "\uDB80\uDDC1";
        private string _searchString;
        private string _selectedSearchBy;
        private string _selectedDiscountType;
        /// <summary>
        /// Initialised so that bindings have an object to read before any discount has been opened.
        /// </summary>
        private Discount _selectedDiscount = new Discount();
        /// <summary>
        /// Initialised so that bindings have a form to read before the add/edit modal is first
        /// prepared.
        /// </summary>
        private DiscountForm _addEditDiscount = new DiscountForm();

        #region ICommand
        /// <summary>
        /// Each get builds a new ActionCommand that forwards its parameter to Action.
        /// </summary>
        public ICommand MenuCommand => new ActionCommand((s) => Action(s));
        public string[] DiscountTypes => _discountTypes;
        public ICommand OpenDiscountDetailCommand => new ActionCommand((p) => OpenDiscountDetail(p));
        public ICommand AddDiscountCommand => new ActionCommand((p) => AddDiscount(p));
        public ICommand OpenDiscountDeleteCommand => new ActionCommand((p) => OpenDiscountDelete(p));
        public ICommand OpenDiscountEditCommand => new ActionCommand((p) => OpenDiscountEdit(p));
        /// <summary>
        /// Created once in the constructor, unlike the ICommand properties above, and routes every
        /// page action through PerformAction.
        /// </summary>
        public Command<DiscountPageActions> ActionCommand => _actionCommand;
        #endregion

        #region Properties
        //Icons
        public string ValueIcon
        {
            get
            {
                return _valueIcon;
            }
            set
            {
                _valueIcon = value;
                OnPropertyChanged(nameof(ValueIcon));
            }
        }
        public string SelectedDiscountType { get => _selectedDiscountType; set { _selectedDiscountType = value; OnPropertyChanged(nameof(SelectedDiscountType)); } }
        /// <summary>
        /// The setter raises no change notification. OpenDiscountDetail therefore relies on
        /// RaiseAllMembers to refresh bindings after it replaces this value.
        /// </summary>
        public Discount SelectedDiscount { get => _selectedDiscount; set => _selectedDiscount = value; }
        /// <summary>
        /// Replaced as a whole by edit, add and save. Because the setter is silent, callers raise
        /// AddEditDiscount themselves or through RaiseAllMembers.
        /// </summary>
        public DiscountForm AddEditDiscount { get => _addEditDiscount; set => _addEditDiscount = value; }

        //Pop Ups
        public DiscountDetailPopUp DiscountDetailPopUp
        {
            get => _discountDetailPopUp;
            set
            {
                _discountDetailPopUp = value;
                OnPropertyChanged(nameof(DiscountDetailPopUp));
            }
        }
        public EditAddDiscountPopUp AddEditDiscountPopUp
        {
            get => _addEditDiscountPopUp;
            set
            {
                _addEditDiscountPopUp = value;
                OnPropertyChanged(nameof(AddEditDiscountPopUp));
            }
        }

        //SearchBys
        public string SelectedSearchBy { get => _selectedSearchBy; set { _selectedSearchBy = value; OnPropertyChanged(nameof(SelectedSearchBy)); } }

        //SearchString
        public string SearchString { get => _searchString; set { _searchString = value; OnPropertyChanged(nameof(SearchString)); } }
        public Discount Discount { get => _discount; set => _discount = value; }
        /// <summary>
        /// Loaders assign a new collection instead of editing the old one, so the view rebinds each
        /// time. SearchDiscount also assigns a fresh collection first and then adds its matches to
        /// it.
        /// </summary>
        public ObservableCollection<Discount> Discounts { get => _discounts; set { _discounts = value; RaisePropertyChanged(nameof(Discounts)); } }
        #endregion

        #region Implimentation
        /// <summary>
        /// Defaults the search mode and the type to the first entry of their arrays. _actionCommand
        /// is readonly, so it can only be assigned here.
        /// </summary>
        public DiscountViewModel()
        {
            this.SelectedSearchBy = _searchBys[0];
            this.SelectedDiscountType = this.DiscountTypes[0];
            _actionCommand = new Command<DiscountPageActions>(PerformAction);
        }
        #endregion

        #region Action
        /// <summary>
        /// Shows the discount's Actions as an action sheet and maps the chosen index by position: 0
        /// opens the detail, 1 the edit and 2 the delete. Any other index does nothing. A null
        /// argument returns at once, while a non-Discount argument leaves discount null, so reading
        /// Actions throws and the catch below absorbs it.
        /// </summary>
        private async void Action(object s)
        {
            try
            {
                if (s == null)
                    return;

                Discount discount = s as Discount;
                int selectedOption = await DependencyService.Get<INavigationService>().NavigateToActionSheetPopUpModal<int>(discount.Actions);
                switch (selectedOption)
                {
                    case 0:
                        OpenDiscountDetail(discount);
                        break;
                    case 1:
                        OpenDiscountEdit(discount);
                        break;
                    case 2:
                        OpenDiscountDelete(discount);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region GetDataFromLocal

        /// <summary>
        /// Reads every stored discount into a new collection. The finally block always assigns
        /// loadedDiscounts, so a failed read leaves Discounts empty instead of keeping the previous
        /// list. Nothing in the method awaits, so it runs to completion before returning.
        /// </summary>
        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
                IsSpinnerLoading = true;

            var loadedDiscounts = new ObservableCollection<Discount>();
            try
            {
                var discounts = _realmDb.All<Discount>().ToList();
                loadedDiscounts = new ObservableCollection<Discount>(discounts);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Discounts = loadedDiscounts;
                if (isSpinner)
                    IsSpinnerLoading = false;
                // Runs after Discounts is assigned, in the failure case as well.
                OnLoadingCompleted();
            }
        }

        #endregion

        #region GetDataFromServer

        /// <summary>
        /// Requests business-stage discounts with the shared cancellation token and, on success,
        /// fills in display strings before storing them. The store write is posted to the main
        /// thread, so this method may return before the rows are replaced. A caller that reads the
        /// store right afterwards may still see the old rows.
        /// </summary>
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                    IsSpinnerLoading = true;

                var discounts = await DependencyService.Get<IDiscountService>().GetDiscounts(new DiscountRequest() { StageLevel = StageLevel.Business }, _cancellationTokenSource.Token);

                // Item2 carries the response status and Item1 the list. On any other response code
                // the error is reported only when isError is true.
                if (discounts.Item2.ResponseCode == ResponseCode.Success)
                {
                    foreach(Discount discount in discounts.Item1)
                    {
                        // Display strings are set before the objects are stored, so list rows
                        // loaded later from the store already carry them.
                        discount.DiscountTypeString = DependencyService.Get<DiscountViewModel>().GetDiscountType(discount.DiscountType);
                        if(discount.DiscountType == CommonModel.Enums.DiscountType.FlatOnSpecificItem || discount.DiscountType == CommonModel.Enums.DiscountType.FlatOnWholeSale)
                        {
                            decimal value = discount.Value;
                            // Flat types show the amount in the current culture's currency format;
                            // for example, 5 becomes $5.00 under en-US. Percentage types append a
                            // percent sign, so 10 becomes 10%.
                            discount.ValueString = value.ToString("C");
                        }
                        else
                        {
                            discount.ValueString = discount.Value + "%";
                        }
                    }

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        // The server list fully replaces the local store, including discounts
                        // added on this device. Clearing and adding share one transaction,
                        // so if the add fails the store keeps its previous rows.
                        try
                        {
                            using (var trans = _realmDb.BeginWrite())
                            {
                                _realmDb.RemoveAll<Discount>();
                                _realmDb.Add(discounts.Item1, update: false);
                                trans.Commit();
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    });
                }
                else if (isError)
                {
                    // Passes the failed response status to the error reporting service.
                    await DependencyService.Get<IErrorReportingService>().GetError(discounts.Item2);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Clears only the spinner this call turned on. PerformAction calls with isSpinner
                // false, and in that case IsSpinnerLoading is left untouched.
                if (isSpinner)
                    IsSpinnerLoading = false;
            }
        }
        #endregion

        #region OpenDiscountDetail
        /// <summary>
        /// Copies seven fields of the chosen discount into a new, unmanaged Discount, so the pop-up
        /// holds values that do not depend on the Realm object. The pop-up shown is whatever
        /// DiscountDetailPopUp holds, and this class never assigns that property.
        /// </summary>
        private void OpenDiscountDetail(object p)
        {
            try
            {
                Discount a = p as Discount;
                if(a != null)
                {
                    SelectedDiscount = new Discount()
                    {
                        ValueString = a.ValueString,
                        DiscountTypeString = a.DiscountTypeString,
                        DiscountType = a.DiscountType,
                        DiscountTypeKey = a.DiscountTypeKey,
                        Id = a.Id,
                        Name = a.Name,
                        Value = a.Value
                    };
                    DependencyService.Get<IDialogService>().ShowPopUp(this.DiscountDetailPopUp);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs even when nothing was selected, because SelectedDiscount's setter does not
                // notify on its own.
                this.RaiseAllMembers();
            }
        }
        #endregion

        #region OpenDiscountEdit
        /// <summary>
        /// Checks IsBusy and the EditDiscount right, then loads the chosen discount into a fresh
        /// form, sets the icon by type and opens the add/edit modal after a one-second delay.
        /// Without the right the method returns early, and the finally block still clears IsSpinner
        /// and IsBusy.
        /// </summary>
        private async void OpenDiscountEdit(object p)
        {
            if (this.IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (!await DependencyService.Get<UserViewModel>().CheckRight(AppRights.EditDiscount))
                    return;
                IsSpinner = true;

                //Edit Discount
                Discount a = p as Discount;
                if (a != null)
                {
                    IsDiscountEdit = true;
                    this.AddEditDiscount = new DiscountForm()
                    {
                        DiscountTypeString = new ValidatableObject<string>() { Value = GetDiscountType(a.DiscountType) },
                        DiscountTypeKey = a.DiscountTypeKey,
                        DiscountType = a.DiscountType,
                        Id = a.Id,
                        Name = new ValidatableObject<string>() { Value = a.Name },
                        Value = new ValidatableObject<decimal>() { Value = a.Value }
                    };
                    // Both flat types share one icon string. The two percentage types, and any
                    // other value, take the other.
                    switch(AddEditDiscount.DiscountType)
                    {
                        case CommonModel.Enums.DiscountType.FlatOnSpecificItem:
                            ValueIcon = "\uDB80\uDDC1";
                            break;
                        case CommonModel.Enums.DiscountType.FlatOnWholeSale:
                            ValueIcon = "\uDB80\uDDC1";
                            break;
                        default:
                            ValueIcon = "\uDB80\uDFF0";
                            break;
                    }
                    // ValueIcon's setter has already raised this notification, so this call sends
                    // it a second time.
                    OnPropertyChanged("ValueIcon");
                    // Waits one second before navigating, with the spinner still on during the
                    // pause.
                    await Task.Delay(TimeSpan.FromSeconds(1));
                    await _navigationService.NavigateModal(AppPages.AddEditDiscountModel);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsSpinner = false;
                IsBusy = false;
                RaiseAllMembers();
            }
        }
        #endregion

        #region AddDiscount
        /// <summary>
        /// Hands the discount to FunctionViewModel.SelectedDiscountType. A null or non-Discount
        /// argument does nothing.
        /// </summary>
        private async void AddDiscount(object p)
        {
            Discount discount = p as Discount;
            if(discount != null)
            {
                await DependencyService.Get<FunctionViewModel>().SelectedDiscountType(discount);
            }
        }
        #endregion

        #region OpenDiscountDelete
        /// <summary>
        /// Asks for confirmation before setting IsBusy, and a declined confirmation returns without
        /// reloading. After the right check, the stored row with a matching Id is removed in a
        /// write transaction. The finally block reloads the list in every other case, including
        /// when the right is denied.
        /// </summary>
        private async void OpenDiscountDelete(object p)
        {
            if (this.IsBusy)
                return;

            if (!await DependencyService.Get<IDialogService>().DisplayConfirm(ResourceKey.INFOALERT, ResourceKey.SUREDELETEDISALERT, ResourceKey.YESALERT, ResourceKey.NOALERT))
                return;

            try
            {
                IsBusy = true;
                if (!await DependencyService.Get<UserViewModel>().CheckRight(AppRights.DeleteDiscount))
                    return;
                IsSpinner = true;

                Discount discount = p as Discount;
                if (discount != null)
                {
                    // The stored object is looked up by Id, because Realm's Remove rejects
                    // unmanaged copies. Any exception from it is absorbed by the catch below.
                    using (var trans = _realmDb.BeginWrite())
                    {
                        _realmDb.Remove(_realmDb.All<Discount>().First(x => x.Id == discount.Id));
                        trans.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsSpinner = false;
                IsBusy = false;
                // The reload comes after IsBusy is cleared, because GetDiscounts returns at once
                // while IsBusy is true.
                this.PerformAction(DiscountPageActions.GetDiscounts);
                this.RaiseAllMembers();
            }
        }
        #endregion

        /// <summary>
        /// Maps a display label to its key from 0 to 3. Unknown labels, including null, fall to the
        /// default and give 0, the same key as Flat On Specific Item.
        /// </summary>
        private int GetDiscountType(string selectedDiscountType)
        {
            int selectedDiscountTypeKey = 0;
            switch (selectedDiscountType)
            {
                case "Flat On Specific Item":
                    selectedDiscountTypeKey = 0;
                    break;
                case "Percentage On Specific Item":
                    selectedDiscountTypeKey = 1;
                    break;
                case "Flat On Whole Sale":
                    selectedDiscountTypeKey = 2;
                    break;
                case "Percentage On Whole Sale":
                    selectedDiscountTypeKey = 3;
                    break;
                default:
                    selectedDiscountTypeKey = 0;
                    break;
            }

            return selectedDiscountTypeKey;
        }

        /// <summary>
        /// Turns an enum value into its display label. Any value outside the four named members
        /// gets the first label, which is also the initial value.
        /// </summary>
        public string GetDiscountType(CommonModel.Enums.DiscountType type)
        {
            string label = "Flat On Specific Item";
            switch (type)
            {
                case CommonModel.Enums.DiscountType.FlatOnSpecificItem:
                    label = "Flat On Specific Item";
                    break;
                case CommonModel.Enums.DiscountType.PercentageOnSpecificItem:
                    label = "Percentage On Specific Item";
                    break;
                case CommonModel.Enums.DiscountType.FlatOnWholeSale:
                    label = "Flat On Whole Sale";
                    break;
                case CommonModel.Enums.DiscountType.PercentageOnWholeSale:
                    label = "Percentage On Whole Sale";
                    break;
                default:
                    label = "Flat On Specific Item";
                    break;
            }

            return label;
        }

        /// <summary>
        /// Keys here follow the label order in _discountTypes, while the type picker and the add
        /// path store (int) casts of the enum instead. The two agree only if the enum members'
        /// numeric values are 0 to 3 in this same order.
        /// </summary>
        private int GetDiscountTypeKey(CommonModel.Enums.DiscountType type)
        {
            int key = 0;
            switch (type)
            {
                case CommonModel.Enums.DiscountType.FlatOnSpecificItem:
                    key = 0;
                    break;
                case CommonModel.Enums.DiscountType.PercentageOnSpecificItem:
                    key = 1;
                    break;
                case CommonModel.Enums.DiscountType.FlatOnWholeSale:
                    key = 2;
                    break;
                case CommonModel.Enums.DiscountType.PercentageOnWholeSale:
                    key = 3;
                    break;
                default:
                    key = 0;
                    break;
            }

            return key;
        }

        #region PerformAction
        /// <summary>
        /// Central dispatcher behind ActionCommand. The loader calls are not awaited, so this
        /// method moves on while they run and does not see their exceptions; each loader has its
        /// own catch.
        /// </summary>
        public async void PerformAction(DiscountPageActions actions)
        {
            switch (actions)
            {
                case DiscountPageActions.GetDataFromLocal:
                    this.GetDataFromLocal();
                    break;
                case DiscountPageActions.GetDataFromServer:
                    // Passes isSpinner false, so GetDataFromServer leaves IsSpinnerLoading alone.
                    this.GetDataFromServer(isSpinner: false);
                    break;
                case DiscountPageActions.RaiseAllMembers:
                    this.RaiseAllMembers();
                    break;
                case DiscountPageActions.GetDiscounts:
                    this.GetDiscounts();
                    break;
                case DiscountPageActions.OpenDiscountTypes:
                    {
                        try
                        {
                            // The picked index maps to a type by its position in this list. A
                            // result of -1 counts as no choice and leaves the form unchanged.
                            int selectedOption = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(new string[]
                            {
                                "Flat On Specific Item",
                                "Percentage On Specific Item",
                                "Flat On Whole Sale",
                                "Percentage On Whole Sale"
                            });
                            if (selectedOption != -1)
                            {
                                switch (selectedOption)
                                {
                                    case 0:
                                        this.AddEditDiscount.DiscountType = CommonModel.Enums.DiscountType.FlatOnSpecificItem;
                                        // The key is a cast of the enum rather than a call to
                                        // GetDiscountTypeKey. That method notes when the two
                                        // agree.
                                        this.AddEditDiscount.DiscountTypeKey = (int)CommonModel.Enums.DiscountType.FlatOnSpecificItem;
                                        this.AddEditDiscount.DiscountTypeString = new ValidatableObject<string>()
                                        {
                                            Value = GetDiscountType(CommonModel.Enums.DiscountType.FlatOnSpecificItem)
                                        };
                                        ValueIcon = "\uDB80\uDDC1";
                                        break;
                                    case 1:
                                        this.AddEditDiscount.DiscountType = CommonModel.Enums.DiscountType.PercentageOnSpecificItem;
                                        this.AddEditDiscount.DiscountTypeKey = (int)CommonModel.Enums.DiscountType.PercentageOnSpecificItem;
                                        this.AddEditDiscount.DiscountTypeString = new ValidatableObject<string>()
                                        {
                                            Value = GetDiscountType(CommonModel.Enums.DiscountType.PercentageOnSpecificItem)
                                        };
                                        ValueIcon = "\uDB80\uDFF0";
                                        break;
                                    case 2:
                                        this.AddEditDiscount.DiscountType = CommonModel.Enums.DiscountType.FlatOnWholeSale;
                                        this.AddEditDiscount.DiscountTypeKey = (int)CommonModel.Enums.DiscountType.FlatOnWholeSale;
                                        this.AddEditDiscount.DiscountTypeString = new ValidatableObject<string>()
                                        {
                                            Value = GetDiscountType(CommonModel.Enums.DiscountType.FlatOnWholeSale)
                                        };
                                        ValueIcon = "\uDB80\uDDC1";
                                        break;
                                    case 3:
                                        this.AddEditDiscount.DiscountType = CommonModel.Enums.DiscountType.PercentageOnWholeSale;
                                        this.AddEditDiscount.DiscountTypeKey = (int)CommonModel.Enums.DiscountType.PercentageOnWholeSale;
                                        this.AddEditDiscount.DiscountTypeString = new ValidatableObject<string>()
                                        {
                                            Value = GetDiscountType(CommonModel.Enums.DiscountType.PercentageOnWholeSale)
                                        };
                                        ValueIcon = "\uDB80\uDFF0";
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        finally
                        {
                            // Form members were changed in place and AddEditDiscount's setter is
                            // silent, so both notifications are raised here whatever the outcome.
                            OnPropertyChanged(nameof(AddEditDiscount));
                            OnPropertyChanged(nameof(ValueIcon));
                        }
                        break;
                    }
                case DiscountPageActions.SearchDiscount:
                    this.SearchDiscount();
                    break;
                case DiscountPageActions.AddEditDiscount:
                    this.EditAddDiscount();
                    break;
                case DiscountPageActions.ShowAddEditDiscountPopUp:
                    {
                        // Without the AddDiscount right, nothing changes and no modal opens.
                        if (!await DependencyService.Get<UserViewModel>().CheckRight(AppRights.AddDiscount))
                            break;
                        this.IsDiscountEdit = false;
                        // Builds a fresh form with no Id. Together with IsDiscountEdit being
                        // false, a later save takes the insert path.
                        this.AddEditDiscount = new DiscountForm()
                        {
                            DiscountTypeKey = (int)CommonModel.Enums.DiscountType.FlatOnSpecificItem,
                            DiscountTypeString = new ValidatableObject<string>() { Value = GetDiscountType(CommonModel.Enums.DiscountType.FlatOnSpecificItem) },
                            DiscountType = CommonModel.Enums.DiscountType.FlatOnSpecificItem
                        };
                        ValueIcon = "\uDB80\uDDC1";
                        OnPropertyChanged("AddEditDiscount");
                        OnPropertyChanged("ValueIcon");
                        await _navigationService.NavigateModal(AppPages.AddEditDiscountModel);
                        break;
                    }
                case DiscountPageActions.AddDiscount:
                    {
                        // Builds a Discount from the current form as it stands, with no validation
                        // step, and hands it to FunctionViewModel just as AddDiscount does.
                        Discount discount = new Discount()
                        {
                            DiscountType = AddEditDiscount.DiscountType,
                            Id = AddEditDiscount.Id,
                            DiscountTypeKey = AddEditDiscount.DiscountTypeKey,
                            Name = AddEditDiscount.Name.Value,
                            Value = AddEditDiscount.Value.Value,
                            DiscountTypeString = AddEditDiscount.DiscountTypeString.Value
                        };
                        await DependencyService.Get<FunctionViewModel>().SelectedDiscountType(discount);
                        break;
                    }
            }
        }
        #endregion

        #region EditAddDiscount
        /// <summary>
        /// Validates the three form fields, builds a Discount with a formatted ValueString and
        /// writes it to Realm, then resets the form, reloads the list and closes the modal. An edit
        /// keeps the form's Id and writes with update: true, so the stored row with that key is
        /// replaced. An add makes a new Id and inserts. A failed validation returns before writing
        /// and leaves the modal open, and the finally block clears the flags.
        /// </summary>
        private async void EditAddDiscount(bool isShowPopUp = true)
        {
            if (this.IsBusy)
                return;
            try
            {
                IsSpinner = true;
                IsBusy = true;
                if (this.AddEditDiscount != null)
                {
                    if (this.IsDiscountEdit)
                    {
                        // The || operator stops at the first field that fails, so the fields after
                        // it are not validated on this pass and keep their previous error state.
                        if (!this.AddEditDiscount.DiscountTypeString.Validate() || !this.AddEditDiscount.Name.Validate() || !this.AddEditDiscount.Value.Validate())
                            return;
                        Discount dis = new Discount()
                        {
                            DiscountTypeString = this.AddEditDiscount.DiscountTypeString.Value,
                            DiscountTypeKey = this.AddEditDiscount.DiscountTypeKey,
                            Value = this.AddEditDiscount.Value.Value,
                            Name = this.AddEditDiscount.Name.Value,
                            Id = this.AddEditDiscount.Id,
                            DiscountType = this.AddEditDiscount.DiscountType
                        };
                        if (dis.DiscountType == CommonModel.Enums.DiscountType.FlatOnSpecificItem || dis.DiscountType == CommonModel.Enums.DiscountType.FlatOnWholeSale)
                        {
                            // Same display rule as GetDataFromServer: currency format for flat
                            // types, and the number plus % for percentages, so 15 becomes 15%.
                            dis.ValueString = dis.Value.ToString("C"); 
                        }
                        else
                        {
                            dis.ValueString = dis.Value.ToString() + "%";
                        }
                        _realmDb.Write(() =>
                        {
                            _realmDb.Add(dis, update: true);
                        });
                        this.AddEditDiscount = new DiscountForm();
                        this.IsDiscountEdit = false;
                        // IsBusy is cleared before the reload because GetDiscounts returns
                        // immediately while it is set.
                        this.IsBusy = false;
                        this.PerformAction(DiscountPageActions.GetDiscounts);
                        // The modal closes after the reload has been started; the reload itself is
                        // not awaited.
                        await _navigationService.GoBackModal(false);
                    }
                    else
                    {
                        if (!this.AddEditDiscount.DiscountTypeString.Validate() || !this.AddEditDiscount.Name.Validate() || !this.AddEditDiscount.Value.Validate())
                            return;
                        Discount dis = new Discount()
                        {
                            DiscountTypeString = this.AddEditDiscount.DiscountTypeString.Value,
                            DiscountTypeKey = this.AddEditDiscount.DiscountTypeKey,
                            Value = this.AddEditDiscount.Value.Value,
                            Name = this.AddEditDiscount.Name.Value,
                            Id = DateTimeOffset.Now.ToUnixTimeSeconds().ToString(),
                            DiscountType = this.AddEditDiscount.DiscountType
                        };
                        if (dis.DiscountType == CommonModel.Enums.DiscountType.FlatOnSpecificItem || dis.DiscountType == CommonModel.Enums.DiscountType.FlatOnWholeSale)
                        {
                            dis.ValueString = dis.Value.ToString("C");
                        }
                        else
                        {
                            dis.ValueString = dis.Value.ToString() + "%";
                        }
                        _realmDb.Write(() =>
                    {
                        // update: false adds the object as a new row instead of updating a stored
                        // one.
                        _realmDb.Add(dis, update: false);
                    });
                        this.AddEditDiscount = new DiscountForm();
                        this.IsDiscountEdit = false;
                        this.IsBusy = false;
                        this.PerformAction(DiscountPageActions.GetDiscounts);
                        await _navigationService.GoBackModal(false);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsSpinner = false;
                IsBusy = false;
                RaiseAllMembers();
            }
        }
        #endregion

        #region SearchDiscount
        /// <summary>
        /// Filters the stored discounts by a case-insensitive substring match on Name and adds
        /// copies to Discounts. A blank or whitespace-only search reloads the full list through
        /// GetDiscounts instead. Only the By Name mode filters; any other SelectedSearchBy leaves
        /// Discounts empty.
        /// </summary>
        private void SearchDiscount(bool isShowPopUp = true)
        {
            if (this.IsBusy)
                return;
            try
            {
                this.Discounts = new ObservableCollection<Discount>();
                IsSpinnerLoading = true;
                IsBusy = true;
                List<Discount> discounts = _realmDb.All<Discount>().ToList();
                if (String.IsNullOrWhiteSpace(SearchString))
                {
                    IsBusy = false;
                    // IsBusy must be false first, otherwise GetDiscounts would return without
                    // loading. The finally block then clears the flags again.
                    GetDiscounts();
                    return;
                }
                else
                {
                    Discounts = new ObservableCollection<Discount>();
                    if (SelectedSearchBy == "By Name")
                    {
                        // Lowercasing both sides makes "SALE" match "Summer sale". A discount with
                        // a null Name throws here, and the catch leaves the list with only the
                        // matches added so far.
                        foreach (var discount in discounts.Where(x => x.Name.ToLower().Contains(SearchString.ToLower())).ToList())
                        {
                            this.Discounts.Add(new Discount()
                            {
                                ValueString = discount.ValueString,
                                DiscountTypeString = discount.DiscountTypeString,
                                DiscountType = discount.DiscountType,
                                DiscountTypeKey = discount.DiscountTypeKey,
                                Id = discount.Id,
                                Name = discount.Name,
                                Value = discount.Value
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsSpinnerLoading = false;
                IsBusy = false;
                RaiseAllMembers();
            }
        }
        #endregion

        #region GetDiscounts
        /// <summary>
        /// Loads every stored discount into Discounts, or leaves it empty when the store has none
        /// or the read fails. It returns immediately if IsBusy is set. Nothing in it awaits, so the
        /// returned task is already complete when the caller gets it.
        /// </summary>
        public async Task GetDiscounts(bool isShowPopUp = true)
        {
            if (this.IsBusy)
                return;

            try
            {
                IsSpinnerLoading = true;
                IsBusy = true;
                Discounts = new ObservableCollection<Discount>();

                try
                {
                    var discounts = _realmDb.All<Discount>().ToList();
                    if (discounts.Any())
                    {
                        this.Discounts = new ObservableCollection<Discount>(discounts);
                        var data = JsonConvert.SerializeObject(this.Discounts);
                    }
                }
                catch (Exception ex)
                {
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsSpinnerLoading = false;
                IsBusy = false;
                RaiseAllMembers();
            }
        }
        #endregion
        
        /// <summary>
        /// Re-notifies five bound members, several of which have silent setters or contents changed
        /// in place. It is called from the finally blocks so the view refreshes even after an
        /// exception has been caught.
        /// </summary>
        private void RaiseAllMembers()
        {
            this.OnPropertyChanged(nameof(this.Discount));
            this.OnPropertyChanged(nameof(this.Discounts));
            this.OnPropertyChanged(nameof(this.SearchString));
            this.OnPropertyChanged(nameof(AddEditDiscount));
            this.OnPropertyChanged(nameof(SelectedDiscount));
        }
    }
}
