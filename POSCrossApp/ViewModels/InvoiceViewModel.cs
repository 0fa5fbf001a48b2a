/*
 * Runs an invoice screen that holds two lists: posted invoices and draft invoices. Each list keeps
 * its own paging index, end flag, search string and list mode. The fields without a suffix serve
 * the posted list, and the fields ending in "1" serve the draft list. Views send
 * InvoicePageActions values through ActionCommand, and PerformAction dispatches them to loaders,
 * searches and paging calls. These fetch PurchaseHistory rows from IInvoiceService and either
 * replace or append to the observable collections. Most operations share the IsBusy flag and
 * return at once when it is already set. Every IInvoiceService response is checked for
 * UnAuthorized first, which hands off to the shell's logout.
 */
using CommonModel.Enums;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public class InvoiceViewModel : CrudVMBase
    {
        /// <summary>
        /// Starts with only Tab1 set, which matches the posted-invoices button that the constructor
        /// highlights. SetTab replaces the whole object rather than flipping single flags, so at
        /// most one of Tab1 and Tab2 is true after a switch.
        /// </summary>
        private Tabs _tabs = new Tabs
        {
            Tab1 = true,
            Tab2 = false,
            Tab3 = false,
            Tab4 = false,
            Tab5 = false,
            Tab6 = false,
            Tab7 = false,
            Tab8 = false,
            Tab9 = false,
            Tab10 = false
        };
        public Tabs Tabs
        {
            get { return _tabs; }
            // SetTab writes _tabs directly and raises "Tabs" itself in its finally block, so this
            // setter is not the only path that announces a tab change.
            set { _tabs = value; OnPropertyChanged("Tabs"); }
        }

        public List<NavButton> NavList
        {
            get { return _navList; }
            set { _navList = value; OnPropertyChanged("NavList"); }
        }

        /// <summary>
        /// Each read of these command properties builds a new ActionCommand around the handler. The
        /// commands keep no state of their own, and all real state lives in this view model.
        /// </summary>
        public ICommand SelectTabCommand
        {
            get { return new ActionCommand((p) => { SelectTab(p); }); }
        }

        public ICommand SetTabCommand
        {
            get { return new ActionCommand((p) => { SetTab(p); }); }
        }

        /// <summary>
        /// Index of the visible list: 0 for posted invoices and 1 for drafts. These are the same
        /// numbers that the NavButton.CommandParam values in _navList carry.
        /// </summary>
        private int _selectedTab = 0;
        public int SelectedTab
        {
            get { return _selectedTab; }
            set { _selectedTab = value; OnPropertyChanged("SelectedTab"); }
        }

        /// <summary>
        /// Built in the constructor over PerformAction, so a view passes an InvoicePageActions
        /// value as the command parameter to choose the operation.
        /// </summary>
        private readonly Command<InvoicePageActions> _actionCommand;
        public Command<InvoicePageActions> ActionCommand
        {
            get { return _actionCommand; }
        }
        public ICommand InvoiceDetailCommand
        {
            get { return new ActionCommand(async (p) => { await InvoiceDetail(p); }); }
        }
        public ICommand ContinueDraftInvoiceCommand
        {
            get { return new ActionCommand((p) => { ContinueDraftInvoice(p); }); }
        }
        public ICommand PrintInvoiceCommand
        {
            get { return new ActionCommand(async (p) => { await PrintInvoice(p); }); }
        }
        public ICommand MenuCommand
        {
            // The parameter is the tapped PurchaseHistory row. Action shows that row's action
            // sheet and runs the chosen entry.
            get { return new ActionCommand((s) => { Action(s); }); }
        }
        public ICommand ReturnInvoiceCommand
        {
            get { return new ActionCommand(async (p) => { await ReturnInvoice(p); }); }
        }

        #region Properties
        public CommonModel.Entities.SaleProcessing.CRSInvoices Invoice
        {
            get { return _invoice; }
            set { _invoice = value; OnPropertyChanged("Invoice"); }
        }
        /// <summary>
        /// Records which query filled Invoices: the unfiltered list (All) or one of the search
        /// kinds. LoadMoreInvoices switches on it to request the next page with that same query.
        /// CurrentList1 plays the same role for DraftInvoices.
        /// </summary>
        public InvoiceList CurrentList
        {
            get { return _currentList; }
            set { _currentList = value; OnPropertyChanged("CurrentList"); }
        }
        public InvoiceList CurrentList1
        {
            get { return _currentList1; }
            set { _currentList1 = value; OnPropertyChanged("CurrentList1"); }
        }
        /// <summary>
        /// Becomes true when a load-more request comes back successful but empty. Every reload or
        /// new search of the matching list resets it to false.
        /// </summary>
        public bool IsEndedPagination
        {
            get { return _isEndedPagination; }
            set { _isEndedPagination = value; OnPropertyChanged("IsEndedPagination"); }
        }
        public bool IsEndedPagination1
        {
            get { return _isEndedPagination1; }
            set { _isEndedPagination1 = value; OnPropertyChanged("IsEndedPagination1"); }
        }
        /// <summary>
        /// A single search type is shared by both the posted search and the draft search.
        /// OpenSearchTypes changes it, and SearchInvoice forces it to CustomerPhone when called
        /// with a string.
        /// </summary>
        public SearchInvoiceType SelectedSearchBy
        {
            get { return _selectedSearchBy; }
            set { _selectedSearchBy = value; OnPropertyChanged("SelectedSearchBy"); }
        }
        public ObservableCollection<PurchaseHistory> Invoices
        {
            get { return _invoices; }
            set { _invoices = value; OnPropertyChanged("Invoices"); }
        }
        public ObservableCollection<PurchaseHistory> DraftInvoices
        {
            get { return _draftInvoices; }
            set { _draftInvoices = value; OnPropertyChanged("DraftInvoices"); }
        }
        /// <summary>
        /// Search text for the posted list. LoadMoreInvoices reads it again for each later page, so
        /// it must still hold the text that produced the current results.
        /// </summary>
        public string SearchString
        {
            get { return _searchString; }
            set { _searchString = value; OnPropertyChanged("SearchString"); }
        }
        /// <summary>
        /// Search text for the draft list, used by SearchDraftInvoice and LoadMoreDraftInvoices.
        /// </summary>
        public string SearchString1
        {
            get { return _searchString1; }
            set { _searchString1 = value; OnPropertyChanged("SearchString1"); }
        }
        /// <summary>
        /// Page size sent to the service as a string. currentIndex counts requested pages: it
        /// starts at 0 and each load-more adds 1 rather than batchSize. With a size of 20, the
        /// second request sends index "1" and size "20".
        /// </summary>
        private int batchSize = 20;
        private int batchSize1 = 20;
        private int currentIndex = 0;
        private int currentIndex1 = 0;
        private CommonModel.Entities.SaleProcessing.CRSInvoices _invoice;
        private ObservableCollection<PurchaseHistory> _invoices = new ObservableCollection<PurchaseHistory>();
        private ObservableCollection<PurchaseHistory> _draftInvoices = new ObservableCollection<PurchaseHistory>();
        private SearchInvoiceType _selectedSearchBy = SearchInvoiceType.CustomerPhone;
        /// <summary>
        /// Two buttons whose position in the list equals their CommandParam (0 for posted, 1 for
        /// drafts). ChangeTabColor indexes NavList by the selected tab number and SetFirstTab takes
        /// NavList[0], so both rely on that match.
        /// </summary>
        private List<NavButton> _navList = new List<NavButton>
        {
            new NavButton{ BackgroundColor=Color.Transparent,Color=Color.Black,CommandParam=0,Icon="\U000f05c7",Text = "Posted Invoices" },
           new NavButton{ BackgroundColor=Color.Transparent,Color=Color.Black,CommandParam=1,Icon="\U000f0900",Text="Draft Invoices" }
        };
        private InvoiceList _currentList = InvoiceList.All;
        private InvoiceList _currentList1 = InvoiceList.All;
        private bool _isEndedPagination = false;
        private bool _isEndedPagination1 = false;
        private string _searchString;
        private string _searchString1;

        #endregion

        /// <summary>
        /// Applies to the first button the same selected colours that ChangeTabColor uses, so the
        /// bar agrees with the initial Tab1 state before any tab is chosen.
        /// </summary>
        public InvoiceViewModel()
        {
            NavList[0].BackgroundColor = PrimaryColor;
            NavList[0].Color = Color.White;
            _actionCommand = new Command<InvoicePageActions>(PerformAction);
        }
        /// <summary>
        /// Switches between the posted tab (CommandParam 0) and the drafts tab (CommandParam 1). It
        /// returns at once while another operation holds IsBusy. The parameter is expected to be a
        /// NavButton. Any exception inside the try is swallowed, and the finally still clears
        /// IsBusy and raises "Tabs".
        /// </summary>
        public async void SetTab(object p, bool isValid = false)
        {
            if (IsBusy)
            {
                return;
            }
            try
            {
                NavButton nav = p as NavButton;
                IsBusy = true;

                if (nav.CommandParam == 0)
                {
                    // Passing true makes SelectTab recolour the nav buttons as well as set
                    // SelectedTab.
                    SelectTab(0, true);
                    _tabs = new Tabs
                    {
                        Tab1 = true,
                        Tab2 = false,
                        Tab3 = false,
                        Tab4 = false,
                        Tab5 = false,
                        Tab6 = false,
                        Tab7 = false,
                        Tab8 = false,
                        Tab9 = false,
                        Tab10 = false
                    };
                }
                else if (nav.CommandParam == 1)
                {
                    SelectTab(1, true);
                    _tabs = new Tabs
                    {
                        Tab1 = false,
                        Tab2 = true,
                        Tab3 = false,
                        Tab4 = false,
                        Tab5 = false,
                        Tab6 = false,
                        Tab7 = false,
                        Tab8 = false,
                        Tab9 = false,
                        Tab10 = false
                    };
                    // Only switching to drafts sends the "InvLazyView2" message through
                    // MessagingCenter, with this view model as the sender.
                    MessagingCenter.Send<InvoiceViewModel>(this, "InvLazyView2");
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                IsBusy = false;
                // _tabs was assigned without its setter, so the change is announced here. This
                // runs after IsBusy is cleared and whether or not the switch succeeded.
                OnPropertyChanged("Tabs");
            }
        }
        /// <summary>
        /// Resets every button to its unselected colours, then highlights selected. An optional secondary only
        /// gets a white background; it stays black on white.
        /// </summary>
        private void ChangeTabColor(int selected, int secondary = -1)
        {
            NavList.ForEach(x =>
            {
                x.Color = Color.Black;
                x.BackgroundColor = Color.Transparent;
            });
            NavList[selected].BackgroundColor = PrimaryColor;
            NavList[selected].Color = Color.White;
            if (secondary != -1)
            {
                NavList[secondary].BackgroundColor = Color.White;
            }
            OnPropertyChanged("NavList");
        }
        /// <summary>
        /// Shows the row's Actions strings in an action-sheet popup and maps the returned index to
        /// an operation. The mapping depends on PostedStatus and TransactionType, so the order of
        /// purchaseHistory.Actions must match these branches. For example, on a posted Sale, index
        /// 2 opens the print preview. On a Return, index 2 prints directly and index 3 previews.
        /// Any index not listed does nothing. Exceptions are swallowed.
        /// </summary>
        async void Action(object s)
        {
            int index = 0;
            try
            {
                if (s != null)
                {
                    PurchaseHistory purchaseHistory = s as PurchaseHistory;
                    // The row is cast with as, so a parameter that is not a PurchaseHistory gives
                    // null here. The following property access then throws inside the try and is
                    // swallowed.
                    index = await DependencyService.Get<INavigationService>().NavigateToActionSheetPopUpModal<int>(purchaseHistory.Actions.ToArray());
                    if (purchaseHistory.PostedStatus == PostedStatus.Draft)
                    {
                        if (index == 0)
                        {
                            await InvoiceDetail(purchaseHistory.InvoiceNumber);
                        }
                        else if (index == 1)
                        {
                            ContinueDraftInvoice(purchaseHistory);
                        }
                    }
                    else if (purchaseHistory.PostedStatus == PostedStatus.Posted)
                    {
                        if (purchaseHistory.TransactionType == TransactionType.Sale)
                        {
                            if (index == 0)
                            {
                                InvoiceDetail(purchaseHistory.InvoiceNumber);
                            }
                            else if (index == 1)
                            {
                                await PrintInvoice(purchaseHistory.InvoiceNumber);
                            }
                            else if (index == 2)
                            {
                                await PrintInvoice(purchaseHistory.InvoiceNumber, true);
                            }
                        }
                        else if (purchaseHistory.TransactionType == TransactionType.Return)
                        {
                            if (index == 0)
                            {
                                InvoiceDetail(purchaseHistory.InvoiceNumber);
                            }
                            else if (index == 1)
                            {
                                await ReturnInvoice(purchaseHistory);
                            }
                            else if (index == 2)
                            {
                                await PrintInvoice(purchaseHistory.InvoiceNumber);
                            }
                            else if (index == 3)
                            {
                                await PrintInvoice(purchaseHistory.InvoiceNumber, true);
                            }
                        }
                        else if (purchaseHistory.TransactionType == TransactionType.None)
                        {
                            if (index == 0)
                            {
                                await InvoiceDetail(purchaseHistory.InvoiceNumber);
                            }
                        }
                    }
                    // IsSetTab is cleared after every handled row, including when the chosen index
                    // matched no branch.
                    GlobalVariables.Instance.IsSetTab = false;
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Shows the spinner when asked, fetches no data between showing and hiding it, and then
        /// signals completion through OnLoadingCompleted(true) and a full property refresh.
        /// isSpinner false leaves IsSpinnerLoading untouched in both places.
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
                OnLoadingCompleted(true);
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// Reloads both lists from page 0, drafts first and then posted. Unlike GetInvoices and
        /// GetDraftInvoices, it neither checks nor sets IsBusy. Passing isError false suppresses
        /// the error report for a failed fetch. An UnAuthorized result on the drafts call returns
        /// before the posted call is made.
        /// </summary>
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
            {
                IsSpinnerLoading = true;
            }
            try
            {
                // Resets the draft paging state before the request, so a following
                // LoadMoreDraftInvoices asks for page 1 of the unfiltered draft list.
                CurrentList1 = InvoiceList.All;
                currentIndex1 = 0;
                IsEndedPagination1 = false;
                var draftList = new List<PurchaseHistory>();
                var result1 = await DependencyService.Get<IInvoiceService>().GetInvoices(currentIndex1.ToString(), batchSize1.ToString(), PostedStatus.Draft, TransactionType.All, _cancellationTokenSource.Token);
                if (result1.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                else if (result1.Item2.ResponseCode == ResponseCode.Success)
                {
                    draftList = new List<PurchaseHistory>(result1.Item1);
                }
                else
                {
                    if (isError)
                        await DependencyService.Get<IErrorReportingService>().GetError(result1.Item2);
                }
                // draftList starts empty and is replaced only on success, so a failed fetch leaves
                // DraftInvoices empty rather than keeping old rows. The posted list below follows
                // the same rule.
                DraftInvoices = new ObservableCollection<PurchaseHistory>(draftList);
                CurrentList = InvoiceList.All;
                currentIndex = 0;
                IsEndedPagination = false;
                var postedList = new List<PurchaseHistory>();
                var result = await DependencyService.Get<IInvoiceService>().GetInvoices(currentIndex.ToString(), batchSize.ToString(), PostedStatus.Posted, TransactionType.All, _cancellationTokenSource.Token);
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                else if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    postedList = new List<PurchaseHistory>(result.Item1);
                }
                else
                {
                    if (isError)
                        await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
                }
                Invoices = new ObservableCollection<PurchaseHistory>(postedList);
            }
            catch (Exception e)
            {
                Debug.WriteLine("Error : " + e.Message);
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
        /// Convert.ToInt32 accepts the boxed int passed by SetTab as well as a numeric string
        /// command parameter such as "1". A value that cannot convert throws and is swallowed,
        /// leaving SelectedTab unchanged. When isValid is false, as from SelectTabCommand, only
        /// SelectedTab changes and the buttons keep their colours.
        /// </summary>
        private async void SelectTab(object p, bool isValid = false)
        {
            try
            {
                SelectedTab = Convert.ToInt32(p);
                OnPropertyChanged("SelectedTab");
                if (isValid)
                {
                    ChangeTabColor(Convert.ToInt32(p));
                }
            }
            catch (Exception e)
            {

            }
        }
        /// <summary>
        /// Reads the DraftInvoice setting first. When the setting is blank, the chosen row is
        /// handed to CartViewModel.CreateDraftInvoice. When it holds any value, the user gets the
        /// COMPLETEINVFIRSTALERT confirmation instead, and answering yes navigates to the dashboard
        /// without opening this draft. IsSpinner is cleared in every case.
        /// </summary>
        private async void ContinueDraftInvoice(object p)
        {
            try
            {
                IsSpinner = true;
                var settingResult = await DependencyService.Get<ISettingService>().GetSetting<string>(SettingKey.DraftInvoice);
                if (string.IsNullOrWhiteSpace(settingResult))
                {
                    var result = p as PurchaseHistory;
                    await DependencyService.Get<CartViewModel>().CreateDraftInvoice(result, false, true);
                }
                else
                {
                    var result = await DependencyService.Get<IDialogService>().DisplayConfirm(ResourceKey.ALERTALERT, ResourceKey.COMPLETEINVFIRSTALERT, ResourceKey.YESALERT, ResourceKey.NOALERT);
                    if (result)
                    {
                        await _navigationService.NavigateShell(AppPages.DashboardPage);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsSpinner = false;
            }
        }
        /// <summary>
        /// The printing switch is checked before the busy guard, so the disabled alert appears even
        /// while another request runs. Printing uses a freshly fetched invoice detail, not the list
        /// row. The preview opens PrintPreviewModal with the receipt's HTML instead (IPrintingService.GetHtmls:
        /// the invoice, then its card slips).
        /// </summary>
        private async Task PrintInvoice(object p, bool isPreview = false)
        {
            if (!GlobalVariables.Instance.Business.Register.PrintingConfig.EnableRecieptPrinting)
            {
                await DependencyService.Get<IDialogService>().DisplayAlert("Alert!", "Reciept printing disabled in configuration.", "Ok");
                return;
            }
            // ToString runs before the try, so p must not be null. A null would throw out of the
            // method instead of being caught below, and IsSpinner and IsBusy would not have been
            // set yet.
            string invoiceNumber = p.ToString();
            if (IsBusy)
            {
                return;
            }
            try
            {
                IsSpinner = true;
                IsBusy = true;
                // Invoice is reset to an empty instance before the fetch. The print and preview
                // paths use result.Item1 and never store it, so Invoice stays empty after
                // printing.
                Invoice = new CommonModel.Entities.SaleProcessing.CRSInvoices();
                var result = await DependencyService.Get<IInvoiceService>().GetInvoiceDetail(invoiceNumber, _cancellationTokenSource.Token, false);
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success && isPreview)
                {
                    List<string> htmls = await DependencyService.Get<IPrintingService>().GetHtmls(result.Item1);
                    // The HTML parts are joined with no separator into one HtmlWebViewSource. It
                    // is stored on PrintPreviewViewModel before navigating, so it is in place when
                    // PrintPreviewModal opens.
                    DependencyService.Get<PrintPreviewViewModel>().Print = new HtmlWebViewSource { Html = string.Join("", htmls) };
                    await _navigationService.NavigateModal(AppPages.PrintPreviewModal);
                }
                else if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    DependencyService.Get<IPrintingService>().PrintInvoice(result.Item1, true);
                }
                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                IsSpinner = false;
                IsBusy = false;
                // Re-announces Invoice, which was replaced at the start, along with the lists and
                // search strings.
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// Removes the first draft row whose InvoiceNumber matches. When no row matches, the list
        /// is left as it was.
        /// </summary>
        internal void RemoveInvoice(string invoiceNumber)
        {
            var result1 = DraftInvoices.Where(x => x.InvoiceNumber == invoiceNumber)?.FirstOrDefault();
            if (result1 != null)
            {
                DraftInvoices.Remove(result1);
            }
            OnPropertyChanged("Invoices");
        }
        internal void AddInvoice(PurchaseHistory purchaseHistory)
        {
            // Inserting at index 0 puts the new row at the top. The paging counters are not
            // adjusted.
            Invoices.Insert(0, purchaseHistory);
            OnPropertyChanged("Invoices");
        }

        internal void AddDraftInvoice(PurchaseHistory purchaseHistory)
        {
            DraftInvoices.Insert(0, purchaseHistory);
            OnPropertyChanged("DraftInvoices");
        }

        /// <summary>
        /// Applies the same DraftInvoice setting gate as ContinueDraftInvoice. A blank setting
        /// additionally requires AppRights.ReturnInvoice through UserViewModel.CheckRight. Without
        /// that right nothing further happens. With it, the row goes to
        /// CartViewModel.CreateReturnInvoice. A non-blank setting leads to the confirmation and
        /// optional dashboard navigation. Exceptions are swallowed, and IsSpinner is always
        /// cleared.
        /// </summary>
        private async Task ReturnInvoice(object p)
        {
            try
            {
                IsSpinner = true;
                var settingResult = await DependencyService.Get<ISettingService>().GetSetting<string>(SettingKey.DraftInvoice);
                if (string.IsNullOrWhiteSpace(settingResult))
                {
                    var isViewInvoiceAllow = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.ReturnInvoice, false);
                    if (isViewInvoiceAllow)
                    {
                        var result = p as PurchaseHistory;
                        await DependencyService.Get<CartViewModel>().CreateReturnInvoice(result);
                    }
                }
                else
                {
                    var result = await DependencyService.Get<IDialogService>().DisplayConfirm(ResourceKey.ALERTALERT, ResourceKey.COMPLETEINVFIRSTALERT, ResourceKey.YESALERT, ResourceKey.NOALERT);
                    if (result)
                    {
                        await _navigationService.NavigateShell(AppPages.DashboardPage);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                IsSpinner = false;
            }
        }
        /// <summary>
        /// An async void dispatcher for ActionCommand, so the sender gets no completion or error
        /// from it. Awaited cases finish before the switch ends. GetDataFromLocal and
        /// GetDataFromServer are started without await, so those cases return while the load is
        /// still running.
        /// </summary>
        public async void PerformAction(InvoicePageActions action)
        {
            switch (action)
            {
                case InvoicePageActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;
                case InvoicePageActions.GetInvoices:
                    await GetInvoices();
                    break;
                case InvoicePageActions.GetDraftInvoices:
                    await GetDraftInvoices();
                    break;
                case InvoicePageActions.SearchInvoice:
                    await SearchInvoice();
                    break;
                case InvoicePageActions.LoadMoreInvoices:
                    await LoadMoreInvoices();
                    break;
                case InvoicePageActions.GetInvoiceDetail:
                    // The modal gets no parameter. InvoiceDetail stores the fetched invoice in
                    // Invoice before it triggers this case.
                    await _navigationService.NavigateModal(AppPages.DetailInvoiceModel, null);
                    GlobalVariables.Instance.IsSetTab = false;
                    // IsRefresh is cleared on the InvoiceViewModel resolved through
                    // DependencyService rather than through this.
                    DependencyService.Get<InvoiceViewModel>().IsRefresh = false;
                    break;
                case InvoicePageActions.OpenSearchTypes:
                    OpenSearchTypes();
                    break;
                case InvoicePageActions.SearchDraftInvoice:
                    await SearchDraftInvoice();
                    break;
                case InvoicePageActions.LoadMoreDraftInvoices:
                    await LoadMoreDraftInvoices();
                    break;
                case InvoicePageActions.GetDataFromLocal:
                    GetDataFromLocal();
                    break;
                case InvoicePageActions.GetDataFromServer:
                    GetDataFromServer();
                    break;
                case InvoicePageActions.SetFirstTab:
                    // NavList[0] carries CommandParam 0, so this behaves like tapping the
                    // posted-invoices button. It also returns early if IsBusy is set.
                    SetTab(NavList[0]);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Reloads the draft list unfiltered from page 0 and resets its mode, index and end flag.
        /// The collection is emptied before the request, so a failed fetch leaves the list empty
        /// and reports the error. An UnAuthorized result logs out and leaves the list empty.
        /// </summary>
        public async Task GetDraftInvoices()
        {
            if (IsBusy)
            {
                return;
            }
            try
            {
                IsSpinnerLoading = true;
                IsBusy = true;
                CurrentList1 = InvoiceList.All;
                currentIndex1 = 0;
                IsEndedPagination1 = false;
                DraftInvoices = new ObservableCollection<PurchaseHistory>();
                var result = await DependencyService.Get<IInvoiceService>().GetInvoices(currentIndex1.ToString(), batchSize1.ToString(), PostedStatus.Draft, TransactionType.All, _cancellationTokenSource.Token);
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    DraftInvoices = new ObservableCollection<PurchaseHistory>(result.Item1);
                }
                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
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
        /// <summary>
        /// The order of searchByList must match the case numbers: 0 for phone, 1 for name, 2 for
        /// invoice id. The labels come from each enum value's ToDescription. Any other returned
        /// value keeps the current SelectedSearchBy. IsSetTab is cleared and "SelectedSearchBy" is
        /// raised either way.
        /// </summary>
        private async void OpenSearchTypes()
        {
            string[] searchByList = new string[] { SearchInvoiceType.CustomerPhone.ToDescription(), SearchInvoiceType.CustomerName.ToDescription(), SearchInvoiceType.InvoiceId.ToDescription() };
            int type = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(searchByList);
            switch (type)
            {
                case 0:
                    SelectedSearchBy = SearchInvoiceType.CustomerPhone;
                    break;
                case 1:
                    SelectedSearchBy = SearchInvoiceType.CustomerName;
                    break;
                case 2:
                    SelectedSearchBy = SearchInvoiceType.InvoiceId;
                    break;
                default:
                    break;
            }
            GlobalVariables.Instance.IsSetTab = false;
            OnPropertyChanged("SelectedSearchBy");
        }
        /// <summary>
        /// Fetches the full invoice for the given number, stores it in Invoice, and then runs the
        /// GetInvoiceDetail action to open the detail modal. As in PrintInvoice, p.ToString runs
        /// before the try and before the IsBusy guard. A failed or UnAuthorized fetch leaves
        /// Invoice as the empty instance set below.
        /// </summary>
        private async Task InvoiceDetail(object p)
        {
            string invoiceNumber = p.ToString();
            if (IsBusy)
            {
                return;
            }
            try
            {
                IsSpinner = true;
                IsBusy = true;
                Invoice = new CommonModel.Entities.SaleProcessing.CRSInvoices();
                var result = await DependencyService.Get<IInvoiceService>().GetInvoiceDetail(invoiceNumber, _cancellationTokenSource.Token, false);
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                else if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    Invoice = result.Item1;
                    // PerformAction is async void and is not awaited here. The finally below can
                    // therefore clear IsBusy and the spinner while the modal navigation is still
                    // in progress.
                    PerformAction(InvoicePageActions.GetInvoiceDetail);
                }
                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
                }
            }
            catch (Exception e)
            {
            }
            finally
            {
                IsSpinner = false;
                IsBusy = false;
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// Does nothing once the end has been reached or while showing an invoice-id search. The
        /// index is raised before the request and is lowered again if the request fails, so the next
        /// call asks for the same page. An empty successful page marks the end. Results are
        /// appended, not replaced.
        /// </summary>
        private async Task LoadMoreInvoices()
        {
            if (IsBusy || IsEndedPagination || CurrentList == InvoiceList.ByInvoiceId)
            {
                return;
            }

            try
            {
                IsBusy = true;
                IsLoading = true;
                currentIndex += 1;
                Tuple<List<PurchaseHistory>, CustomResponse> result;
                // Repeats the query that filled the list, based on CurrentList. For example, after
                // a name search CurrentList is ByCustomerName, so the next call sends
                // SearchInvoice with CustomerName, the current SearchString, index "1" and size
                // "20".
                switch (CurrentList)
                {
                    case InvoiceList.ByInvoiceId:
                        result = await DependencyService.Get<IInvoiceService>().SearchInvoice(SearchInvoiceType.InvoiceId, SearchString, currentIndex.ToString(), batchSize.ToString(), PostedStatus.Posted, TransactionType.All, _cancellationTokenSource.Token);
                        break;
                    case InvoiceList.ByCustomerId:
                        result = await DependencyService.Get<IInvoiceService>().SearchInvoice(SearchInvoiceType.CustomerPhone, SearchString, currentIndex.ToString(), batchSize.ToString(), PostedStatus.Posted, TransactionType.All, _cancellationTokenSource.Token);
                        break;
                    case InvoiceList.ByCustomerName:
                        result = await DependencyService.Get<IInvoiceService>().SearchInvoice(SearchInvoiceType.CustomerName, SearchString, currentIndex.ToString(), batchSize.ToString(), PostedStatus.Posted, TransactionType.All, _cancellationTokenSource.Token);
                        break;
                    case InvoiceList.All:
                        result = await DependencyService.Get<IInvoiceService>().GetInvoices(currentIndex.ToString(), batchSize.ToString(), PostedStatus.Posted, TransactionType.All, _cancellationTokenSource.Token);
                        break;
                    default:
                        result = await DependencyService.Get<IInvoiceService>().GetInvoices(currentIndex.ToString(), batchSize.ToString(), PostedStatus.Posted, TransactionType.All, _cancellationTokenSource.Token);
                        break;
                }

                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    // An UnAuthorized result returns before the decrement in the error branch, so
                    // currentIndex stays raised in that case. An exception from the service also
                    // leaves it raised.
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    if (result.Item1.Count == 0)
                    {
                        IsEndedPagination = true;
                        return;
                    }
                    Invoices.AddRange(result.Item1);
                }
                else
                {
                    currentIndex -= 1;
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
                }
            }
            catch (Exception E)
            {
                Debug.WriteLine(E);
            }
            finally
            {
                IsBusy = false;
                IsLoading = false;
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// Pages the draft list using the "1"-suffixed state and PostedStatus.Draft. It follows the
        /// same rules as LoadMoreInvoices. It does nothing when busy, when the end has been
        /// reached, or when showing an invoice-id search. The index is raised before the request
        /// and lowered on a failed response. An empty successful page sets IsEndedPagination1, and
        /// rows are appended.
        /// </summary>
        private async Task LoadMoreDraftInvoices()
        {
            if (IsBusy || IsEndedPagination1 || CurrentList1 == InvoiceList.ByInvoiceId)
            {
                return;
            }

            try
            {
                IsBusy = true;
                IsLoading = true;
                currentIndex1 += 1;
                Tuple<List<PurchaseHistory>, CustomResponse> result;
                switch (CurrentList1)
                {
                    case InvoiceList.ByInvoiceId:
                        result = await DependencyService.Get<IInvoiceService>().SearchInvoice(SearchInvoiceType.InvoiceId, SearchString1, currentIndex1.ToString(), batchSize1.ToString(), PostedStatus.Draft, TransactionType.All, _cancellationTokenSource.Token);
                        break;
                    case InvoiceList.ByCustomerId:
                        result = await DependencyService.Get<IInvoiceService>().SearchInvoice(SearchInvoiceType.CustomerPhone, SearchString1, currentIndex1.ToString(), batchSize1.ToString(), PostedStatus.Draft, TransactionType.All, _cancellationTokenSource.Token);
                        break;
                    case InvoiceList.ByCustomerName:
                        result = await DependencyService.Get<IInvoiceService>().SearchInvoice(SearchInvoiceType.CustomerName, SearchString1, currentIndex1.ToString(), batchSize1.ToString(), PostedStatus.Draft, TransactionType.All, _cancellationTokenSource.Token);
                        break;
                    case InvoiceList.All:
                        result = await DependencyService.Get<IInvoiceService>().GetInvoices(currentIndex1.ToString(), batchSize1.ToString(), PostedStatus.Draft, TransactionType.All, _cancellationTokenSource.Token);
                        break;
                    default:
                        result = await DependencyService.Get<IInvoiceService>().GetInvoices(currentIndex1.ToString(), batchSize1.ToString(), PostedStatus.Draft, TransactionType.All, _cancellationTokenSource.Token);
                        break;
                }

                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    if (result.Item1.Count == 0)
                    {
                        IsEndedPagination1 = true;
                        return;
                    }
                    DraftInvoices.AddRange(result.Item1);
                }
                else
                {
                    currentIndex1 -= 1;
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
                }
            }
            catch (Exception E)
            {
                Debug.WriteLine(E);
            }
            finally
            {
                IsBusy = false;
                IsLoading = false;
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// Runs the first page of a posted-invoice search. The result is true only when a
        /// successful search returned a non-null list, and an empty non-null list still counts as
        /// true. A non-null str first forces a phone search with that text. isSilent suppresses the
        /// not-found alert. Blank search text falls back to the unfiltered GetInvoices and returns
        /// false.
        /// </summary>
        public async Task<bool> SearchInvoice(string str = null, bool isSilent = false)
        {
            bool flag = false;
            if (IsBusy)
            {
                return flag;
            }
            else
            {

                try
                {
                    if (str != null)
                    {
                        SelectedSearchBy = SearchInvoiceType.CustomerPhone;
                        SearchString = str;
                    }
                    Invoices = new ObservableCollection<PurchaseHistory>();
                    IsSpinnerLoading = true;
                    IsBusy = true;
                    currentIndex = 0;
                    IsEndedPagination = false;
                    if (string.IsNullOrWhiteSpace(SearchString))
                    {
                        // GetInvoices returns at once when IsBusy is set, so the flag is cleared
                        // just before delegating. GetInvoices then sets and clears it itself, and
                        // the finally below clears it again.
                        IsBusy = false;
                        await GetInvoices();
                    }
                    else
                    {
                        var result = await DependencyService.Get<IInvoiceService>().SearchInvoice(SelectedSearchBy, SearchString, currentIndex.ToString(), batchSize.ToString(), PostedStatus.Posted, TransactionType.All, _cancellationTokenSource.Token);
                        if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                        {
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            return false;
                        }
                        else if (result.Item2.ResponseCode == ResponseCode.Success)
                        {
                            Invoices = new ObservableCollection<PurchaseHistory>();
                            if (result.Item1 != null)
                            {
                                Invoices = new ObservableCollection<PurchaseHistory>(result.Item1);
                                flag = true;
                            }
                            else
                            {
                                // The not-found alert appears only when the service returns a null
                                // list. An empty list succeeds quietly with no rows.
                                if (!isSilent)
                                    await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.NOINVFOUNDALERT, ResourceKey.OKALERT);
                            }
                            // Records the search kind so load-more can repeat it. An invoice-id
                            // search sets ByInvoiceId, which makes LoadMoreInvoices return at
                            // once, so those results stay a single page.
                            switch (SelectedSearchBy)
                            {
                                case SearchInvoiceType.CustomerPhone:
                                    CurrentList = InvoiceList.ByCustomerId;
                                    break;
                                case SearchInvoiceType.InvoiceId:
                                    CurrentList = InvoiceList.ByInvoiceId;
                                    break;
                                case SearchInvoiceType.CustomerName:
                                    CurrentList = InvoiceList.ByCustomerName;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                catch (Exception E)
                {
                    Debug.WriteLine(E);
                }
                finally
                {
                    IsSpinnerLoading = false;
                    IsBusy = false;
                    RaiseAllMembers();
                }
                return flag;
            }
        }
        /// <summary>
        /// Runs the draft counterpart of SearchInvoice, using SearchString1, the shared
        /// SelectedSearchBy and PostedStatus.Draft. It returns nothing. Blank text falls back to
        /// GetDraftInvoices. The not-found alert is always shown for a null list, and the search
        /// kind is stored in CurrentList1 for LoadMoreDraftInvoices.
        /// </summary>
        private async Task SearchDraftInvoice()
        {
            if (IsBusy)
            {
                return;
            }
            else
            {

                try
                {
                    DraftInvoices = new ObservableCollection<PurchaseHistory>();
                    IsSpinnerLoading = true;
                    IsBusy = true;
                    currentIndex1 = 0;
                    IsEndedPagination1 = false;
                    if (string.IsNullOrWhiteSpace(SearchString1))
                    {
                        // Same reason as in SearchInvoice: GetDraftInvoices would return at once
                        // if IsBusy were still set.
                        IsBusy = false;
                        await GetDraftInvoices();
                    }
                    else
                    {
                        var result = await DependencyService.Get<IInvoiceService>().SearchInvoice(SelectedSearchBy, SearchString1, currentIndex1.ToString(), batchSize.ToString(), PostedStatus.Draft, TransactionType.All, _cancellationTokenSource.Token);
                        if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                        {
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            return;
                        }
                        else if (result.Item2.ResponseCode == ResponseCode.Success)
                        {
                            DraftInvoices = new ObservableCollection<PurchaseHistory>();
                            if (result.Item1 != null)
                            {
                                DraftInvoices = new ObservableCollection<PurchaseHistory>(result.Item1);
                            }
                            else
                            {
                                await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.NOINVFOUNDALERT, ResourceKey.OKALERT);
                            }
                            switch (SelectedSearchBy)
                            {
                                case SearchInvoiceType.CustomerPhone:
                                    CurrentList1 = InvoiceList.ByCustomerId;
                                    break;
                                case SearchInvoiceType.InvoiceId:
                                    CurrentList1 = InvoiceList.ByInvoiceId;
                                    break;
                                case SearchInvoiceType.CustomerName:
                                    CurrentList1 = InvoiceList.ByCustomerName;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
                catch (Exception E)
                {
                    Debug.WriteLine(E);
                }
                finally
                {
                    IsSpinnerLoading = false;
                    IsBusy = false;
                    RaiseAllMembers();
                }
            }
        }
        /// <summary>
        /// Resets the posted list to its unfiltered first page: mode All, index 0 and end flag
        /// cleared. The collection is emptied before the request, so the list shows no rows while
        /// loading and stays empty if the fetch fails. On success, page 0 replaces it.
        /// </summary>
        public async Task GetInvoices()
        {
            if (IsBusy)
            {
                return;
            }
            try
            {
                IsSpinnerLoading = true;
                IsBusy = true;
                Invoices = new ObservableCollection<PurchaseHistory>();
                CurrentList = InvoiceList.All;
                currentIndex = 0;
                IsEndedPagination = false;
                Invoices = new ObservableCollection<PurchaseHistory>();
                var result = await DependencyService.Get<IInvoiceService>().GetInvoices(currentIndex.ToString(), batchSize.ToString(), PostedStatus.Posted, TransactionType.All, _cancellationTokenSource.Token);
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    Invoices = new ObservableCollection<PurchaseHistory>(result.Item1);
                }
                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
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
        /// <summary>
        /// Re-announces the two collections, both search strings, Invoice and IsLoading so that
        /// bindings refresh after a whole operation. CurrentList, SelectedSearchBy and the
        /// pagination flags are not raised here, because their own setters already announce
        /// changes.
        /// </summary>
        private void RaiseAllMembers()
        {
            OnPropertyChanged("Invoices");
            OnPropertyChanged("DraftInvoices");
            OnPropertyChanged("SearchString");
            OnPropertyChanged("SearchString1");
            OnPropertyChanged("Invoice");
            OnPropertyChanged("IsLoading");
        }
    }
}
