using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using Realms;
using System.Linq;
using POSCrossApp.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System.Threading.Tasks;
using POSCrossApp.Views;
using Newtonsoft.Json;
using Xamarin.CommunityToolkit.Helpers;

namespace POSCrossApp.ViewModels
{
    public partial class FunctionViewModel : CrudVMBase
    {
        private readonly Command<FunctionActions> _actionCommand;

        //=================================================
        private int _selectedTab;
        //========
        private bool _isManageFunctionButtons;
        private bool _isShowEditDelButtons;
        //========
        private System.Collections.ObjectModel.ObservableCollection<TabViewModel> _tabVms = new System.Collections.ObjectModel.ObservableCollection<TabViewModel>();
        private System.Collections.ObjectModel.ObservableCollection<FunctionBut> _content = new System.Collections.ObjectModel.ObservableCollection<FunctionBut>();
        private TabViewModel _currentTabVm;
        private ObservableCollection<FunctionCat> _functionCategoryMenu;
        private FunctionButton _selectedFunctionButton;
        private FunctionButton _draggedButton;
        //===================================================================================================================================

        //Drag and Drop Commands
        public ICommand ItemDragged { get; }   
        public ICommand ItemDraggedOver { get; }   
        public ICommand ItemDragLeave { get; }    
        public ICommand ItemDropped { get; }

        //=====================================================================
        public FunctionButton DraggedButton
        {
            get => _draggedButton;
            set
            {
                Set(ref _draggedButton, value);
                RaisePropertyChanged(nameof(DraggedButton));
            }
        }
        //===================
        public FunctionViewModel()
        {
            //==========
            ItemDragged = new Command<FunctionBut>(OnItemDragged);           
            ItemDraggedOver = new Command<FunctionBut>(OnItemDraggedOver);   
            ItemDragLeave = new Command<FunctionBut>(OnItemDragLeave);       
            // The drop handler is async but returns its Task to a lambda that discards it, so its
            // exceptions surface only through its own catch.
            ItemDropped = new Command<FunctionBut>((i) => { OnItemDropped(i); }); 
            //==========
            _actionCommand = new Command<FunctionActions>(PerformAction);
        }
        //===========================
        public bool IsShowEditDelButtons
        {
            get => _isShowEditDelButtons;
            set
            {
                Set(ref _isShowEditDelButtons, value);
                RaisePropertyChanged(nameof(IsShowEditDelButtons));
            }
        }
        internal void ManageEditDelButtons(string v)
        {
            switch (v)
            {
                case "0":
                    IsShowEditDelButtons = false;
                    break;
                case "1":
                    IsShowEditDelButtons = true;
                    break;
            }
            // Any value other than "0" or "1" leaves the flag unchanged but still raises the
            // change.
            OnPropertyChanged(nameof(IsShowEditDelButtons));
        }
        //==========================
        public bool IsManageFunctionButtons
        {
            get => _isManageFunctionButtons;
            set
            {
                Set(ref _isManageFunctionButtons, value);
                RaisePropertyChanged(nameof(IsManageFunctionButtons));
            }
        }
        //=========================
        public ObservableCollection<TabViewModel> TabVms
        {
            get => _tabVms;
            set
            {
                Set(ref _tabVms, value);
                RaisePropertyChanged(nameof(TabVms));
            }
        }
        //==========
        public ObservableCollection<FunctionBut> Content
        {
            get => _content;
            set
            {
                Set(ref _content, value);
                RaisePropertyChanged(nameof(Content));
            }
        }
        //==========
        public  TabViewModel CurrentTabVm
        {
            get => _currentTabVm;
            set
            {
                Set(ref _currentTabVm, value);
                SetSelection();
                RaisePropertyChanged(nameof(CurrentTabVm));
            }
        }
        //==========
        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                Set(ref _selectedTab, value);          
                RaisePropertyChanged(nameof(SelectedTab));
            }
        }
        //==========
        private void SetSelection()
        {
            // Keeps only one tab marked selected; with null nothing changes.
            if (CurrentTabVm != null)
            {
                TabVms.ForEach(vm => vm.IsSelected = false);
                CurrentTabVm.IsSelected = true;
                RaisePropertyChanged(nameof(CurrentTabVm));
            }
        }
        //=========================================
        public ICommand FunctionButtonsCommand => new ActionCommand(p => FunctionButtonsItem(p));
        public ICommand ChangeCatTitleCommand => new ActionCommand(p => ChangeCatTitle(p));
        public ICommand RemoveFunctionButtonsCommand => new ActionCommand(p => RemoveFunctionButtonsItem(p));
        public ICommand ManageFunctionButtonsCommand => new ActionCommand(p => ManageFunctionButtons(p));
        //==========================
        public FunctionButton SelectedFunctionButton
        {
            get { return _selectedFunctionButton; }
            set
            {
                _selectedFunctionButton = value;
                OnPropertyChanged(nameof(SelectedFunctionButton));
            }
        }
        //============================
        public ObservableCollection<FunctionCat> FunctionCategoryMenu
        {
            get => _functionCategoryMenu;
            set
            {
                _functionCategoryMenu = value;
                OnPropertyChanged(nameof(FunctionCategoryMenu));
            }
        }

        /// <summary>
        /// Always returns the one command built in the constructor, whose handler is PerformAction.
        /// </summary>
        public Command<FunctionActions> ActionCommand => _actionCommand;

        private void ChangeCatTitle(object p)
        {
        }

        private void ManageFunctionButtons(object p)
        {
            switch (p.ToString())
            {
                case "0":
                    IsManageFunctionButtons = false;
                    break;
                case "1":
                    IsManageFunctionButtons = true;
                    break;
                // Here "remove" passes a FunctionButton, while RemoveFunctionButtonsItem expects a
                // FunctionButtonDeleteViewModel; the cast yields null and the method returns
                // without removing anything.
                case "remove":
                    if(DraggedButton != null)
                    {
                        RemoveFunctionButtonsItem(DraggedButton);
                    }
                    break;
                default:
                    break;
            }            
            OnPropertyChanged(nameof(IsManageFunctionButtons));
        }
        //==============================================================================
        //Keeping a copy of the function button that is being dragged
        private void OnItemDragged(FunctionBut functionButton)
        {
            try
            {
                // A detached copy of the dragged button is kept, so later store or list changes do
                // not change the value used by the drop handler.
                DraggedButton = new FunctionButton()
                {
                    PartitionKey = functionButton.PartitionKey,
                    ActionType = functionButton.ActionType,
                    SecondaryText = functionButton.SecondaryText,
                    PrimaryText = functionButton.PrimaryText,
                    Parameter = functionButton.Parameter,
                    ActionTypeKey = functionButton.ActionTypeKey,
                    BackgroundColor = functionButton.BackgroundColor,
                    BadgeText = functionButton.BadgeText,
                    FunctionCategoryId = functionButton.FunctionCategoryId,
                    Icon = functionButton.Icon,
                    IconColor = functionButton.IconColor,
                    Id = functionButton.Id,
                    Image = functionButton.Image,
                    IsEnabled = functionButton.IsEnabled,
                    IsVisible = functionButton.IsVisible,
                    Order = functionButton.Order
                };
            }
            catch (System.Exception)
            {
            }
        }
        //
        private void OnItemDraggedOver(FunctionBut item)
        {
        }
        //
        private void OnItemDragLeave(FunctionBut item)
        {
        }
        //
        private async Task OnItemDropped(FunctionBut item)
        {
            //Switching the item
            try
            {
                //=========================
                if (item != null)
                {
                    // DraggedButton comes from OnItemDragged; if no drag was recorded it is null,
                    // and this line throws into the catch, which shows the error toast.
                    bool response = await View.DisplayAlert($"Switch Items", $"Do you want to switch [{DraggedButton.PrimaryText}] that order at {DraggedButton.Order} with [{item.PrimaryText}] that order at {item.Order}", LocalizationResourceManager.Current["Yes"], LocalizationResourceManager.Current["No"]);
                    if (!response)
                        return;
                    // The swap works on SelectedFunctionButton, not on DraggedButton or the drop
                    // target; it relies on SelectedFunctionButton having been set before the drop,
                    // or it throws here.
                    var dbS = FunctionCategoryMenu.FirstOrDefault(x => x.Id == SelectedFunctionButton.FunctionCategoryId);
                    var existingButton = dbS.Items.FirstOrDefault(x => x.Id == SelectedFunctionButton.Id);
                    if(existingButton != null)
                    {                        
                        //Deleting the default item based of the id the was drag
                        using (var trans = _realmDb.BeginWrite())
                        {
                            // The button is removed in one write and added back in a second write,
                            // so the category is briefly without it between the two commits.
                            dbS.Items.Remove(dbS.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                            trans.Commit();
                        }
                        //Ading a new function button
                        _realmDb.Write(() =>
                        {
                            dbS.Items.Add(existingButton);
                        });
                        SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, existingButton);
                    }
                    // Both lookups index only non-blank buttons of the first stored category,
                    // whatever tab the button is on. Index counts position after blanks are
                    // filtered out, so it does not match Order.
                    var resultItem = _realmDb.All<FunctionCategory>().FirstOrDefault()
                        .Items.ToList().Where(x => x.ActionType != FunctionButtonActionType.Space)
                        .Select((x, i) => new { Index = i, x.Id, x.Order }).Where(x => x.Id == item.Id).FirstOrDefault();
                    //old to new
                    var oldResultIndex = _realmDb.All<FunctionCategory>().FirstOrDefault()
                        .Items.ToList().Where(x => x.ActionType != FunctionButtonActionType.Space)
                        .Select((x, i) => new { Index = i, x.Id, x.Order }).Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault();
                    // The target position found above is overwritten by the dragged button's own
                    // entry, so the reorder call receives the dragged button's current Order.
                    resultItem = oldResultIndex;
                    // The awaited calls run while a write transaction is open and it is disposed
                    // without Commit, so nothing in this block is committed to the store.
                    using (Transaction trans = _realmDb.BeginWrite())
                    {
                        var oldRes = await _ledgerService.ReOrderFunctionButtons(SelectedFunctionButton.Id, resultItem.Order);
                        var resultObjItem = await _localDataService.GetMenuItems();
                        var resultProdItem = await _localDataService.GetAllMenuProducts();
                        var resultDepItem = await _localDataService.GetDepartments();
                        var resultTabsItem = await _localDataService.GetTabs();
                    }
                }
            }
            catch (System.Exception e)
            {
                Toast("Error drag drop: " + e.Message);
            }
            // This reload is started without awaiting it, and it is skipped if IsBusy is still
            // set.
            GetDataFromLocal();
        }
        //=========================================================================
        //Loads the function tabs and the buttons of the selected tab from the local database
        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            // Every loader and editor here shares IsBusy, so a call made while another is running
            // returns at once and does nothing; callers that reload in a finally block can be
            // skipped this way.
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (isSpinner)
                    await LoadingSpinnerView.ShowAsync($"Loading default data from local");
                // Counts every category in the store; this count sets the padding target below.
                var totalCategories = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().Count();
                // Picks the category at position App.currentFunctionTabIndex in store order, not
                // by Order; if the index is past the last category, catDb is null and reading its
                // Order throws, which lands in the catch and only shows a toast.
                var catDb = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList().Skip(App.currentFunctionTabIndex).FirstOrDefault();
                SelectedTab = catDb.Order;
                int tabIndex = 0;
                TabVms.Clear();
                Content.Clear();
                foreach (var item in _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().OrderBy(z => z.Order).ToList())
                {
                    TabVms.Add(new TabViewModel
                    {
                        Text = item.Name.ToUpper(),
                        Border = SelectedTab == item.Order ? 3 : 2,
                        Id = item.Id,
                        IsSelected = SelectedTab == item.Order ? true : false
                    });

                    if (SelectedTab == item.Order)
                    {
                        foreach (var b in item.Items)
                        {
                            Content.Add(new POSCrossApp.Models.RealmModels.FunctionButton()
                            {
                                BackgroundColor = b.BackgroundColor,
                                BadgeText = b.BadgeText,
                                FunctionCategoryId = b.FunctionCategoryId,
                                Icon = b.Icon,
                                IconColor = b.IconColor,
                                Id = b.Id,
                                Image = b.Image,
                                IsEnabled = b.IsEnabled,
                                IsVisible = b.IsVisible,
                                Order = b.Order,
                                ActionType = b.ActionType,
                                ActionTypeKey = b.ActionTypeKey,
                                Parameter = b.Parameter,
                                PrimaryText = b.PrimaryText,
                                PartitionKey = b.PartitionKey,
                                SecondaryText = b.SecondaryText,
                            });
                        }
                        int prodCount =  Content.Count;
                        // The grid is padded to 30 slots per category in the store, not per tab.
                        // With 3 categories and 12 buttons on the selected tab, 3 * 30 - 12 = 78
                        // blank buttons are added. If the tab already holds more than the total,
                        // the result is zero or negative and the loop adds nothing.
                        var finalTotal = totalCategories * 30;
                        //the missing item from finalTotal minus the total products 
                        var result = finalTotal - prodCount;
                        for (int i = 0; i < result; i++)
                        {
                            Content.Add(new POSCrossApp.Models.RealmModels.FunctionButton()
                            {
                                ActionTypeKey = 0,
                                PartitionKey = item.PartitionKey,
                                FunctionCategoryId = item.Id,
                                BackgroundColor = "#2b6ef1",
                                IconColor = "#fff",
                                BadgeText = null,
                                Id = Guid.NewGuid().ToString(),
                                Order = Content.Count() + 1,
                                ActionType = FunctionButtonActionType.Space,
                                Image = "",
                                Icon = "",
                                PrimaryText = "",
                                IsEnabled = false,
                                IsVisible = true,
                                Parameter = "",
                                SecondaryText = "",
                                IsLoaded = true
                            });
                        }
                        // This replaces Content with a new sorted collection rather than sorting
                        // in place, so any binding kept to the old instance stops seeing changes;
                        // the setter raises the change so the view can rebind.
                        Content = new ObservableCollection<FunctionBut>(Content.OrderBy(z => z.Order));
                        // Every blank button is written back into the category, so the padding is
                        // stored and the next load counts these blanks as existing buttons. Each
                        // blank is written in its own transaction.
                        foreach (var b in Content.OfType<POSCrossApp.Models.RealmModels.FunctionButton>().Where(x => x.ActionType == FunctionButtonActionType.Space))
                        {
                            _realmDb.Write(() =>
                            {
                                item.Items.Add(b);
                            });
                        }
                    }
                }
                // First chooses the tab flagged as selected, then any tab whose Id equals
                // SelectedTab overrides it. SelectedTab holds a category Order, so the override
                // only applies where an Id happens to equal that Order.
                CurrentTabVm = TabVms.FirstOrDefault(_ => _.IsSelected == true);
                foreach (var item in TabVms)
                {
                    if (SelectedTab == item.Id)
                        CurrentTabVm = item;
                }

            }
            catch (Exception ex)
            {
                Toast(ex.Message);
            }
            finally
            {
                // The finally block always raises all members, closes the spinner and clears
                // IsBusy, even after an exception or the early failure above.
                RaiseAllMembers();
                LoadingSpinnerView.Close();
                IsBusy = false;
            }
        }
        //=========================================================================
        
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (isSpinner)
                    await LoadingSpinnerView.ShowAsync("Loading function Menu from server");

                var response = await _ledgerService.GetFunctionMenu();
                // Only a valid response with a list replaces the tabs; otherwise the current tabs
                // stay and an alert shows when isError is set.
                if (response.IsValid && response.List != null)
                {
                    CurrentTabVm = null;
                    SelectedTab = 0;
                    TabVms.Clear();
                    Content.Clear();
                    foreach (var item in response.List.OrderBy(z => z.Order).ToList())
                    {
                        TabVms.Add(new TabViewModel
                        {
                            Text = item.Name.ToUpper(),
                            Border = item.Order == 0 ? 3 : 2,
                            Id = item.Id,
                            IsSelected = item.Order == 0 ? true : false
                        });
                        if (item.Order == 0)
                        {
                            SelectedTab = item.Order;
                            // The buttons are fetched on a background task that is not awaited, so
                            // this method and its finally block finish before Content is filled.
                            // The adds to Content then happen off the main thread, and server
                            // buttons are not padded with blanks or written to the store.
                            Task.Run(async () =>
                            {
                                foreach (var b in await _ledgerService.GetFunctionButtonCategoriesFromServer(item.Id))
                                {
                                    Content.Add(new POSCrossApp.Models.RealmModels.FunctionButton()
                                    {
                                        BackgroundColor = b.BackgroundColor,
                                        BadgeText = b.BadgeText,
                                        FunctionCategoryId = b.FunctionCategoryId,
                                        Icon = b.Icon,
                                        IconColor = b.IconColor,
                                        Id = b.Id,
                                        Image = b.Image,
                                        IsEnabled = b.IsEnabled,
                                        IsVisible = b.IsVisible,
                                        Order = b.Order,
                                        ActionType = b.ActionType,
                                        ActionTypeKey = b.ActionTypeKey,
                                        Parameter = b.Parameter,
                                        PrimaryText = b.PrimaryText,
                                        PartitionKey = b.PartitionKey,
                                        SecondaryText = b.SecondaryText,
                                    });
                                }
                            }).ConfigureAwait(false);
                        }
                    }
                    CurrentTabVm = TabVms.FirstOrDefault(_ => _.IsSelected == true);
                    foreach (var item in TabVms)
                    {
                        if (SelectedTab == item.Id)
                            CurrentTabVm = item;
                    }
                }
                else
                   if (isError)
                    View.DisplayAlert(LocalizationResourceManager.Current["Error"], response.Message ?? LocalizationResourceManager.Current["UnexpectedError"], LocalizationResourceManager.Current["Ok"]);
            }
            catch (Exception ex)
            {
                Toast(ex.Message);
            }
            finally
            {
                RaiseAllMembers();
                LoadingSpinnerView.Close();
                IsBusy = false;
            }
        }
        //==========================
        private async void RemoveFunctionButtonsItem(object p)
        {
            // The spinner is shown before the argument is checked.
            LoadingSpinnerView.Show("Removing");
            FunctionButtonDeleteViewModel functionButtonUpdate =
                p as FunctionButtonDeleteViewModel;
            try
            {
                if (functionButtonUpdate == null)
                    return;
                //Update drag sequence on local data
                using (var trans = _realmDb.BeginWrite())
                {
                    foreach (var categoryItemViewModel in _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList())
                    {
                        if (categoryItemViewModel.Id == functionButtonUpdate.Id)
                        {
                            var categoryItems = categoryItemViewModel.Items;
                            // Takes the position of the last button in the list whose category
                            // matches; if none match, LastOrDefault is null and reading Index
                            // throws, which the empty catch swallows.
                            var result = categoryItems.Select((x, i) => new { Index = i, x.Order, x.Id, CatId = x.FunctionCategoryId }).Where(x => x.CatId == functionButtonUpdate.CategoryId).LastOrDefault().Index;
                            // The blank replacement keeps the removed button's Id, so the slot
                            // keeps its identity while its action becomes Space.
                            var dada = new FunctionButton()
                            {
                                PartitionKey = App.DeviceTab.PartitionKey,
                                ActionType = FunctionButtonActionType.Space,
                                SecondaryText = null,
                                PrimaryText = null,
                                Parameter = null,
                                ActionTypeKey = 0,
                                BackgroundColor = "#2b6ef1",
                                BadgeText = null,
                                FunctionCategoryId = functionButtonUpdate.CategoryId,
                                Icon = null,
                                IconColor = "#fff",
                                Id = functionButtonUpdate.Id,
                                Image = null,
                                IsEnabled = true,
                                IsVisible = true,
                                Order = result
                            };
                            // This removal runs inside the outer transaction opened above.
                            categoryItemViewModel.Items.Remove(categoryItemViewModel.Items.Where(x => x.Id == functionButtonUpdate.Id).FirstOrDefault());
                            // Both branches do the same thing, so the 30 threshold does not change
                            // the result.
                            if (result > 30)
                            {
                                // This is a Realm write called inside the outer write transaction
                                // opened above.
                                _realmDb.Write(() =>
                                {
                                    categoryItemViewModel.Items.Add(dada);                                    
                                });
                                SetFuncButton(functionButtonUpdate.CategoryId, functionButtonUpdate.Id, dada);
                            }
                            else
                            {
                                _realmDb.Write(() =>
                                {
                                    categoryItemViewModel.Items.Add(dada);
                                });
                                SetFuncButton(functionButtonUpdate.CategoryId, functionButtonUpdate.Id, dada);
                            }
                            break;
                        }
                    }
                    trans.Commit();
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // The server delete and the reload run in finally, so they run even if the local
                // update threw. The early return for a null argument leaves the Removing spinner
                // open.
                if (functionButtonUpdate != null)
                    await _ledgerService.DeleteFromMenu(functionButtonUpdate.Id, functionButtonUpdate.CategoryId);
                GetDataFromLocal();
                LoadingSpinnerView.Close();
            }
        }
        //==========================
        private async void FunctionButtonsItem(object p)
        {
            try
            {
                switch (p.ToString())
                {
                    //Tabbing of functions buttons
                    case "btnCat":
                        // Compares the tab's Id with SelectedTab; elsewhere SelectedTab is set
                        // from a category Order, so the two meanings are mixed here.
                        if (SelectedTab == CurrentTabVm.Id)
                            return;
                        SelectedTab = CurrentTabVm.Id;
                        // The selection is matched by Name, so tabs with the same name are all
                        // marked selected.
                        TabVms.ForEach(_ => _.IsSelected = CurrentTabVm.Name == _.Name ? true : false);
                        Content.Clear();
                        var functionButtonCategories = await _ledgerService.GetFunctionButtonCategoriesFromServer(SelectedTab);
                        if (functionButtonCategories.Count > 0)
                            functionButtonCategories.ForEach(x => Content.Add(x));
                        else
                        {
                            var model = new NewFunctionButtonViewModel()
                            {
                                CategoryId = SelectedTab,
                                Type = FunctionButtonType.Space,
                                PartitionKey = App.DeviceTab.PartitionKey,
                            };
                            Content.Add(new POSCrossApp.Models.RealmModels.FunctionButton()
                            {
                                ActionTypeKey = (int)model.Type,
                                PartitionKey = model.PartitionKey,
                                FunctionCategoryId = model.CategoryId,
                                BackgroundColor = model.BackgroundColor,
                                IconColor = model.IconColor,
                                BadgeText = model.BadgeText,
                                Id = Guid.NewGuid().ToString(),
                                Order = (int)model.Order,
                                ActionType = model.Type,
                                Image = model.Image ?? "",
                                Icon = model.Icon ?? "",
                                PrimaryText = model.Text ?? "",
                                IsEnabled = model.IsEnabled,
                                IsVisible = model.IsVisible,
                                Parameter = model.Parameter,
                                SecondaryText = model.SecondaryText ?? "",
                            });
                        }
                        break;
                    case "add_LINK":
                        // The theme is read before the page opens and restored after, around
                        // AddLink.
                        var theme = CheckStyle();
                        AddLink();
                        LoadTheme(theme);
                        break;
                    case "add_OpenDrawer":
                        // This case adds nothing; the finally block still reloads.
                        break;
                    case "add_FunctionApp":
                        await View.Navigation.PushAsync(new PopOverFunctionViewModel());
                        break;
                    //********************
                    //Return Invoice 
                    case "add_ReturnInvoice":
                        AddReturnInvoice();
                        break;
                    //Repeat Item
                    case "add_RepeatItem":
                        AddRepeatItem();
                        break;
                    //No Sale Item
                    case "add_NoSale":
                        AddNoSale();
                        break;
                    //Customers page
                    case "add_ShowCustomersPage":
                        AddCustomersPage();
                        break;
                    //Reset Tax Free Items
                    case "add_ResetTaxFreeItems":
                        AddResetTaxFreeItems();
                        break;
                    //Reset Discount
                    case "add_ResetDiscounts":
                        AddResetDiscounts();
                        break;
                    //Tax Free Item
                    case "add_TaxFreeItem":
                        AddTaxFreeItem();
                        break;
                    //********************
                }            
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Every case ends in a local reload, even when the action failed. The reload is
                // not awaited.
                GetDataFromLocal();
            }  
        }
        //==========================
        private async void AddLink()
        {
            // The static local function cannot capture instance state, so it posts the button
            // straight to the server and does not update the local store or the grid.
            static void savedDiscount(string b)
            {
                var item = JsonConvert.DeserializeObject<NewFunctionButtonViewModel>(b);
                if (item != null)
                {
                    item.Type = FunctionButtonType.Link;
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        await LoadingSpinnerView.ShowAsync("Adding custom function button");
                        await CRUDModel.PostItem<NewFunctionButtonViewModel>(item, $"{Settings.BaseAddress}{CustomerAPI.AddCustomFunctionButtonEndpoint}");
                        LoadingSpinnerView.Close();
                    });
                }
            }
            // A new subscription is added each time AddLink runs and none is removed here, so
            // after several adds one message posts the same button once per subscription.
            MessagingCenter.Subscribe<object, string>(CommonModel.MessageKeys.Subscriptions, CommonModel.MessageKeys.SubscriptionsConstants.AddFunctionButtonFromNav, (s, a) => savedDiscount(a));
            await View.Navigation.PushAsync(new AddFunctionButtonPageNav());
        }
        //==========================
        private void AddReturnInvoice()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                // Does nothing when no slot is selected. If the selected Id is not in the
                // category, the removal gets null.
                if (SelectedFunctionButton != null)
                {
                    var itmDB = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList();
                    foreach (var itm in itmDB)
                    {
                        if(itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            var functionBtn = new FunctionButton()
                            {
                                ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                PartitionKey = SelectedFunctionButton.PartitionKey,
                                FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = SelectedFunctionButton.Id,
                                Order = SelectedFunctionButton.Order,
                                ActionType = FunctionButtonActionType.ReturnInvoice,
                                Image = "",
                                Icon = "\uDB80\uDF11",
                                PrimaryText = "Return Invoice",
                                IsEnabled = true,
                                IsVisible = true,
                                Parameter = "",
                                SecondaryText = ""
                            };
                            //Removing the current item at this position
                            using (var trans = _realmDb.BeginWrite())
                            {
                                // The old button is removed and committed before the new one is
                                // added in a separate write, so a failure between the two leaves
                                // the slot missing from the store.
                                itm.Items.Remove(itm.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                                trans.Commit();
                            }
                            //Adding the new function button
                            _realmDb.Write(() =>
                            {
                                itm.Items.Add(functionBtn);
                            });
                            // Updates the on-screen slot to match the stored change.
                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, functionBtn);
                        }
                    }
                }               
            }
            catch (Exception ex)
            {
            }
            finally
            {
                RaiseAllMembers();
                IsBusy = false;
            }  
        }
        //==========================
        private void AddRepeatItem()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (SelectedFunctionButton != null)
                {
                    var itmDB = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList();
                    foreach (var itm in itmDB)
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            var functionBtn = new FunctionButton()
                            {
                                ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                PartitionKey = SelectedFunctionButton.PartitionKey,
                                FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = SelectedFunctionButton.Id,
                                Order = SelectedFunctionButton.Order,
                                ActionType = FunctionButtonActionType.RepeatItem,
                                Image = "",
                                Icon = "\uDB81\uDC56",
                                PrimaryText = "Repeat Item",
                                IsEnabled = true,
                                IsVisible = true,
                                Parameter = "",
                                SecondaryText = ""
                            };

                            //Removing the current item at this position
                            using (var trans = _realmDb.BeginWrite())
                            {
                                itm.Items.Remove(itm.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                                trans.Commit();
                            }
                            //Adding the new function button
                            _realmDb.Write(() =>
                            {
                                itm.Items.Add(functionBtn);
                            });
                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, functionBtn);
                        }
                    }
                }            
            }
            catch (Exception ex)
            {
            }
            finally
            {
                RaiseAllMembers();
                IsBusy = false;
            }
        }
        //==========================
        private void AddNoSale()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (SelectedFunctionButton != null)
                {
                    var itmDB = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList();
                    foreach (var itm in itmDB)
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            var functionBtn = new FunctionButton()
                            {
                                ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                PartitionKey = SelectedFunctionButton.PartitionKey,
                                FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = SelectedFunctionButton.Id,
                                Order = SelectedFunctionButton.Order,
                                ActionType = FunctionButtonActionType.NoSale,
                                Image = "",
                                Icon = "\uDB83\uDCF4",
                                PrimaryText = "No Sale",
                                IsEnabled = true,
                                IsVisible = true,
                                Parameter = "",
                                SecondaryText = ""
                            };

                            //Removing the current item at this position
                            using (var trans = _realmDb.BeginWrite())
                            {
                                itm.Items.Remove(itm.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                                trans.Commit();
                            }
                            //Adding the new function button
                            _realmDb.Write(() =>
                            {
                                itm.Items.Add(functionBtn);
                            });
                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, functionBtn);
                        }
                    }
                }               
            }
            catch (Exception ex)
            {
            }
            finally
            {
                RaiseAllMembers();
                IsBusy = false;
            }
        }
        //==========================
        private void AddCustomersPage()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (SelectedFunctionButton != null)
                {
                    var itmDB = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList();
                    foreach (var itm in itmDB)
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            var functionBtn = new FunctionButton()
                            {
                                ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                PartitionKey = SelectedFunctionButton.PartitionKey,
                                FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = SelectedFunctionButton.Id,
                                Order = SelectedFunctionButton.Order,
                                ActionType = FunctionButtonActionType.ShowCustomersPage,
                                Image = "",
                                Icon = "\uDB80\uDC0E",
                                PrimaryText = "Customers Page",
                                SecondaryText = "",
                                Parameter = "",
                                IsEnabled = true,
                                IsVisible = true,                    
                            };
                            //Removing the current item at this position
                            using (var trans = _realmDb.BeginWrite())
                            {
                                itm.Items.Remove(itm.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                                trans.Commit();
                            } 
                            //Adding the new function button
                            _realmDb.Write(() =>
                            {
                                itm.Items.Add(functionBtn);
                            });
                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, functionBtn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                RaiseAllMembers();
                IsBusy = false;
            }
        }
        //==========================
        private void AddResetTaxFreeItems()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (SelectedFunctionButton != null)
                {
                    var itmDB = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList();
                    foreach (var itm in itmDB)
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            var functionBtn = new FunctionButton()
                            {
                                ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                PartitionKey = SelectedFunctionButton.PartitionKey,
                                FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = SelectedFunctionButton.Id,
                                Order = SelectedFunctionButton.Order,
                                ActionType = FunctionButtonActionType.ResetTax,
                                Image = "",
                                Icon = "\uDB81\uDC53",
                                PrimaryText = "Reset Tax Free Item",
                                IsVisible = true,
                                IsEnabled = true,
                                Parameter = "",
                                SecondaryText = ""
                            };

                            //Removing the current item at this position
                            using (var trans = _realmDb.BeginWrite())
                            {
                                itm.Items.Remove(itm.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                                trans.Commit();
                            }
                            //Adding the new function button
                            _realmDb.Write(() =>
                            {
                                itm.Items.Add(functionBtn);
                            });
                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, functionBtn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                RaiseAllMembers();
                IsBusy = false;
            }
        }
        //==========================
        private void AddResetDiscounts()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (SelectedFunctionButton != null)
                {
                    var itmDB = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList();
                    foreach (var itm in itmDB)
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            var functionBtn = new FunctionButton()
                            {
                                ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                PartitionKey = SelectedFunctionButton.PartitionKey,
                                FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = SelectedFunctionButton.Id,
                                Order = SelectedFunctionButton.Order,
                                ActionType = FunctionButtonActionType.ResetDiscounts,
                                Image = "",
                                Icon = "\uDB81\uDC53",
                                PrimaryText = "Reset Discount",
                                Parameter = "",
                                IsVisible = true,
                                IsEnabled = true,
                                SecondaryText = ""
                            };

                            //Removing the current item at this position
                            using (var trans = _realmDb.BeginWrite())
                            {
                                itm.Items.Remove(itm.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                                trans.Commit();
                            }
                            //Adding the new function button
                            _realmDb.Write(() =>
                            {
                                itm.Items.Add(functionBtn);
                            });

                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, functionBtn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                RaiseAllMembers();
                IsBusy = false;
            }
        }
        //==========================
        private void AddTaxFreeItem()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (SelectedFunctionButton != null)
                {
                    var itmDB = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList();
                    foreach (var itm in itmDB)
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            var functionBtn = new FunctionButton()
                            {
                                ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                PartitionKey = SelectedFunctionButton.PartitionKey,
                                FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = SelectedFunctionButton.Id,
                                Order = SelectedFunctionButton.Order,
                                ActionType = FunctionButtonActionType.TaxFreeItem,
                                Image = "",
                                Icon = "\uDB83\uDE9E",
                                PrimaryText = "Apply Tax Free",
                                SecondaryText = "",
                                IsEnabled = true,
                                IsVisible = true,
                                Parameter = ""
                            };

                            //Removing the current item at this position
                            using (var trans = _realmDb.BeginWrite())
                            {
                                itm.Items.Remove(itm.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                                trans.Commit();
                            }
                            //Adding the new function button
                            _realmDb.Write(() =>
                            {
                                itm.Items.Add(functionBtn);
                            });
                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, functionBtn);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                RaiseAllMembers();
                IsBusy = false;
            }
        }
    }
}
