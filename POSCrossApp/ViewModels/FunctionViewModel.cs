/*
 * Holds the state behind a tabbed grid of function buttons: the tabs in TabVms, the selected tab
 * and slot, the manage and edit-delete flags, and a detached copy of a dragged button. View
 * commands feed the handlers. Dragging records that copy, ManageFunctionButtons switches manage
 * mode or clears the dragged slot, and RemoveFunctionButtonsItem blanks a slot after a
 * confirmation. AddProduct and AddDiscount open modal pages. Each other Add method replaces the
 * stored button at SelectedFunctionButton's Id with a preset button of one action type, passes it
 * to SetFuncButton and raises all members. IsBusy keeps these edits from overlapping, and
 * GetDataFromLocal and GetDataFromServer forward to LoadFunctionButtons and
 * GetFunctionButtonCategorySync.
 */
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

namespace POSCrossApp.ViewModels
{
    public partial class FunctionViewModel : CrudVMBase
    {
        /// <summary>
        /// Built once in the constructor and readonly, so ActionCommand hands every binding the
        /// same instance. The ICommand properties further down instead build a new ActionCommand on
        /// each read.
        /// </summary>
        private readonly Command<FunctionActions> _actionCommand;

        //=================================================
        private int _selectedTab;
        //========
        private bool _isManageFunctionButtons;
        /// <summary>
        /// Backs IsShowEditDelButtons; ManageEditDelButtons sets it from the strings "0" and "1".
        /// </summary>
        private bool _isShowEditDelButtons;
        //========
        private System.Collections.ObjectModel.ObservableCollection<TabViewModel> _tabVms = new System.Collections.ObjectModel.ObservableCollection<TabViewModel>();
        /// <summary>
        /// Starts as an empty collection rather than null, like _tabVms, so bindings and LINQ over
        /// Content work before anything is loaded.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<FunctionBut> _content = new System.Collections.ObjectModel.ObservableCollection<FunctionBut>();
        /// <summary>
        /// Holds the tab chosen in the view; assigning it through CurrentTabVm also moves the
        /// IsSelected mark via SetSelection.
        /// </summary>
        private TabViewModel _currentTabVm;
        /// <summary>
        /// Has no initializer, so FunctionCategoryMenu stays null until something assigns it.
        /// </summary>
        private ObservableCollection<FunctionCat> _functionCategoryMenu;
        /// <summary>
        /// The slot that the Add methods rewrite. Its Id, Order, FunctionCategoryId, ActionTypeKey
        /// and PartitionKey are copied into each replacement button, and its FunctionCategoryId
        /// picks the stored category to change.
        /// </summary>
        private FunctionButton _selectedFunctionButton;
        /// <summary>
        /// A detached copy of the button being dragged, made by OnItemDragged; the "remove" case of
        /// ManageFunctionButtons finds the shown button by this copy's Id.
        /// </summary>
        private FunctionButton _draggedButton;
        //===================================================================================================================================

        //Drag and Drop Commands
        public ICommand ItemDragged { get; }   
        /// <summary>
        /// Like ItemDragged, these commands are typed Command&lt;FunctionBut&gt;, so the view must
        /// pass the shown FunctionBut as the parameter.
        /// </summary>
        public ICommand ItemDraggedOver { get; }   
        public ICommand ItemDragLeave { get; }    
        public ICommand ItemDropped { get; }

        /// <summary>
        /// Resolved through DependencyService on every read, since an expression-bodied property
        /// runs its body on each access.
        /// </summary>
        POSCrossApp.Interfaces.IConfigurationService configurationService => DependencyService.Get<POSCrossApp.Interfaces.IConfigurationService>();

        //=====================================================================
        public FunctionButton DraggedButton
        {
            get => _draggedButton;
            set
            {
                // RaisePropertyChanged runs after Set without any condition, so bindings hear of
                // every assignment, even one that repeats the current value. The other Set-based
                // properties below follow the same pattern.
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
            ItemDropped = new Command<FunctionBut>((i) => { DropFunctionButton(i); }); 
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
        /// <summary>
        /// Takes a string flag from the view: "0" hides the edit and delete buttons and "1" shows
        /// them.
        /// </summary>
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
                // Replacing the collection swaps the whole tab set. SyncItem instead edits the
                // buttons inside it and then re-announces TabVms so the view redraws.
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
                // SetSelection runs after Set, so it reads the new tab. For example, picking tab C
                // while tab B is selected clears B and marks C.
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
                // Every tab is cleared before the current one is marked, so at most one tab in
                // TabVms stays selected.
                TabVms.ForEach(vm => vm.IsSelected = false);
                CurrentTabVm.IsSelected = true;
                // CurrentTabVm is announced here and once more by its setter after this method
                // returns.
                RaisePropertyChanged(nameof(CurrentTabVm));
            }
        }
        //=========================================
        public ICommand FunctionButtonsCommand => new ActionCommand(async p => await PerformFunction(p));
        public ICommand ChangeCatTitleCommand => new ActionCommand(p => ChangeCatTitle(p));
        public ICommand RemoveFunctionButtonsCommand => new ActionCommand(p => RemoveFunctionButtonsItem(p));
        public ICommand ManageFunctionButtonsCommand => new ActionCommand(p => ManageFunctionButtons(p));
        //==========================
        public FunctionButton SelectedFunctionButton
        {
            get { return _selectedFunctionButton; }
            set
            {
                // Assigned directly and then raised, without the Set helper that the properties
                // above use.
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
            // p must not be null, since ToString is called on it. "0" leaves manage mode, "1"
            // enters it, and "remove" clears the slot of the dragged button.
            switch (p.ToString())
            {
                case "0":
                    IsManageFunctionButtons = false;
                    break;
                case "1":
                    IsManageFunctionButtons = true;
                    break;
                // DraggedButton is a FunctionButton copy, while RemoveFunctionButtonsItem takes the
                // FunctionBut that the tabs show, so the shown button with its Id is passed.
                case "remove":
                    if(DraggedButton != null)
                    {
                        // FirstOrDefault gives null when no shown button has the dragged Id, and
                        // RemoveFunctionButtonsItem then returns without asking or writing
                        // anything.
                        RemoveFunctionButtonsItem(TabVms.SelectMany(x => x.Content).FirstOrDefault(x => x.Id == DraggedButton.Id));
                    }
                    break;
                default:
                    break;
            }            
            // Raised after every call, including unknown values that change nothing.
            OnPropertyChanged(nameof(IsManageFunctionButtons));
        }
        //==============================================================================
        //Keeping a copy of the function button that is being dragged
        private void OnItemDragged(FunctionBut functionButton)
        {
            // A null functionButton throws inside the object initializer. The exception is caught,
            // and DraggedButton keeps its previous value.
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
        public Task GetDataFromLocal(bool isSpinner = true, bool isError = true) => LoadFunctionButtons(isSpinner, isError);

        /// <summary>
        /// Both wrappers default isSpinner and isError to true, whereas
        /// GetFunctionButtonCategorySync defaults them to false. Calls through these wrappers
        /// therefore show the spinner and report error responses unless told otherwise.
        /// </summary>
        public Task GetDataFromServer(bool isSpinner = true, bool isError = true) => GetFunctionButtonCategorySync(isSpinner, isError);

        /// <summary>
        /// Clears the slot after a confirmation: the stored button is replaced by an empty one with
        /// the same Id, Order and category, so the grid position stays.
        /// </summary>
        private async void RemoveFunctionButtonsItem(object p)
        {
            // A parameter that is not a FunctionBut becomes null here and ends the method before
            // IsBusy is touched.
            var functionButton = p as FunctionBut;
            // IsBusy is checked before it is set, so a second tap while the dialog is open returns
            // at once.
            if (functionButton == null || IsBusy)
                return;
            try
            {
                // Set before the confirmation is awaited, so the guard covers the whole time the
                // dialog is shown.
                IsBusy = true;
                // Declining returns from inside try, so finally still clears IsBusy and raises all
                // members.
                if (!await _dialogService.DisplayConfirm(ResourceKey.ALERTALERT, ResourceKey.SUREDELETETHISALERT, ResourceKey.YESALERT, ResourceKey.NOALERT))
                    return;
                // The categories are copied with ToList and filtered by the button's
                // FunctionCategoryId. With no matching category, nothing is written and
                // SetFuncButton is not called.
                foreach (var itm in _realmDb.All<FunctionCategory>().ToList().Where(x => x.Id == functionButton.FunctionCategoryId))
                {
                    // The blank button keeps ActionTypeKey, PartitionKey, category, Id and Order.
                    // It sets ActionType None and empty text, Image and Parameter, so the slot
                    // keeps its grid position with no action type.
                    var btn = new FunctionButton()
                    {
                        ActionTypeKey = functionButton.ActionTypeKey,
                        PartitionKey = functionButton.PartitionKey,
                        FunctionCategoryId = functionButton.FunctionCategoryId,
                        BadgeText = null,
                        Id = functionButton.Id,
                        Order = functionButton.Order,
                        ActionType = FunctionButtonActionType.None,
                        Image = "",
                        Icon = "\uDB81\uDC15",
                        BackgroundColor = "#ffffff",
                        IconColor = "#f1f1f1",
                        PrimaryText = "",
                        SecondaryText = "",
                        Parameter = "",
                        IsEnabled = true,
                        IsVisible = true
                    };
                    // Removal and insertion share one write transaction, so both are committed
                    // together.
                    _realmDb.Write(() =>
                    {
                        // Here the old button is found by Order, while the Add methods below find
                        // it by Id.
                        itm.Items.Remove(itm.Items.Where(x => x.Order == functionButton.Order).FirstOrDefault());
                        itm.Items.Add(btn);
                    });
                    // Called once per matching category, after that category's write has finished.
                    SetFuncButton(functionButton.FunctionCategoryId, functionButton.Id, btn);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // IsBusy is cleared before RaiseAllMembers here, while the Add methods below raise
                // first and clear IsBusy last.
                IsBusy = false;
                RaiseAllMembers();
            }
        }
        //==========================
        private async void AddProduct() => await _navigationService.NavigateModal(AppPages.AddProductModel);

        /// <summary>
        /// AddProduct and AddDiscount only open a modal page. Because they are async void, their
        /// caller cannot await the navigation or catch a failure from it.
        /// </summary>
        private async void AddDiscount() => await _navigationService.NavigateModal(AppPages.AddDiscountModel);
        //==========================
        private void AddReturnInvoice()
        {
            // Replaces the selected slot with a Return Invoice button. Returning while IsBusy is
            // set keeps a second call from starting while one is running.
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                // Does nothing when no slot is selected. If the selected Id is not in the
                // category, the removal gets null.
                if (SelectedFunctionButton != null)
                {
                    // Every stored category is read and then filtered in the loop below; only the
                    // one whose Id equals the selected button's FunctionCategoryId is changed.
                    var itmDB = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList();
                    foreach (var itm in itmDB)
                    {
                        if(itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            // The new button takes its position from the selected one (Id, Order,
                            // category, ActionTypeKey, PartitionKey). It fixes the rest: white
                            // background, black icon colour, empty Image, Parameter and
                            // SecondaryText, and ActionType ReturnInvoice.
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
                                // Commit is called explicitly, because a Realm transaction
                                // disposed at the end of using without a commit rolls its changes
                                // back.
                                trans.Commit();
                            }
                            //Adding the new function button
                            _realmDb.Write(() =>
                            {
                                // Write opens and commits its own transaction around the insert.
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
                // Runs even when SelectedFunctionButton is null or an exception was swallowed, so
                // the view is refreshed in every case.
                RaiseAllMembers();
                IsBusy = false;
            }  
        }
        //==========================
        private void AddRepeatItem()
        {
            // Same steps as AddReturnInvoice, producing a RepeatItem button labelled "Repeat
            // Item".
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                // With no selected slot, the method only sets and clears IsBusy and raises all
                // members.
                if (SelectedFunctionButton != null)
                {
                    var itmDB = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().ToList();
                    foreach (var itm in itmDB)
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            // Only ActionType, Icon and PrimaryText differ from the Return Invoice
                            // button; the position fields again come from SelectedFunctionButton.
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
                            // SelectedFunctionButton is read again here, after both writes, for
                            // the category and Id passed to SetFuncButton.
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
            // Same flow again, writing a NoSale button labelled "No Sale".
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                if (SelectedFunctionButton != null)
                {
                    // Materialized with ToList before the loop, so the write transactions inside
                    // it run over a fixed list of categories.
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
                                // The removal is committed on its own, so the old button is
                                // already gone from Items when the insert below runs.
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
            // Same flow, writing a ShowCustomersPage button labelled "Customers Page".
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
            // Same flow, writing a ResetTax button labelled "Reset Tax Free Item"; its Icon value
            // is the same one AddResetDiscounts uses.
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
            // Same flow, writing a ResetDiscounts button labelled "Reset Discount".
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
            // Same flow, writing a TaxFreeItem button labelled "Apply Tax Free".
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
                            // As in the other slot-writing Add methods, the store is changed
                            // before SetFuncButton receives the new button.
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
                // RaiseAllMembers runs before IsBusy is cleared, in the same order as the other
                // slot-writing Add methods.
                RaiseAllMembers();
                IsBusy = false;
            }
        }
    }
}
