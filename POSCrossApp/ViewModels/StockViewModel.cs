/*
 * Loads the business location's stock status report in batches and exposes it as an observable
 * list for binding. PerformAction dispatches StockActions from ActionCommand or the inventory
 * menu. Filter actions switch the inventory view to tab 4 and call GetStocks, which resets paging,
 * records the active filter in CurrentStockList (and _currentRange for a custom range) and
 * replaces Stocks with the first batch. LoadMoreStocks then appends further batches for that same
 * filter until an empty batch sets IsEndedPagination. IsBusy and IsLoading keep the two load paths
 * from overlapping; an unauthorized response triggers log out, and other failures go to
 * IErrorReportingService.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using POSCrossApp.Models;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using POSCrossApp.Interfaces;
using POSCrossApp.Views;
using POSCrossApp.Views.PopUps;
using POSCrossApp.Enums;
using Xamarin.CommunityToolkit.Extensions;
using System.Linq;
using POSCrossApp.Extensions;
using System.Collections.Generic;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// Relies on CrudVMBase for IsSpinnerLoading, IsLoading, IsBusy, OnLoadingCompleted and
    /// _cancellationTokenSource, none of which are declared here.
    /// </summary>
    public class StockViewModel : CrudVMBase
    {

        #region Members
        /// <summary>
        /// The four range values start as a span of -500 to 500 with -100 to 100 selected; each
        /// setter only stores the value and raises change notification.
        /// </summary>
        private int _minRange = -500;

        private int _maxRange = 500;

        private int _lowerValue = -100;

        private int _upperValue = 100;
        #endregion

        #region Properties     
        private StockList _currentStockList;
        /// <summary>
        /// GetStocks sets this before its request, and LoadMoreStocks reads it to choose the same
        /// min and max for later batches, so both paths page through the same filter.
        /// </summary>
        public StockList CurrentStockList
        {
            get => _currentStockList;
            set
            {
                _currentStockList = value;
                OnPropertyChanged(nameof(CurrentStockList));
            }
        }

        /// <summary>
        /// Each GetStocks call sets this to false, and an empty successful batch in LoadMoreStocks
        /// sets it to true; once true, LoadMoreStocks returns at once until the next GetStocks.
        /// </summary>
        public bool IsEndedPagination
        {
            get => _isEndedPagination;
            set
            {
                _isEndedPagination = value;
                OnPropertyChanged(nameof(IsEndedPagination));
            }
        }
        /// <summary>
        /// Index sent with each request: GetStocks resets it to 0, and each LoadMoreStocks call
        /// raises it by one before requesting, so the batches after the first send 1, 2, 3 and so
        /// on.
        /// </summary>
        private int currentIndex;
        /// <summary>
        /// The same count is requested by GetStocks and by LoadMoreStocks.
        /// </summary>
        private int batchSize = 20;

        private bool _isEndedPagination = false;

        /// <summary>
        /// Only GetStocks with type 3 assigns this; the Range case of LoadMoreStocks reads its Min
        /// and Max.
        /// </summary>
        private StatusRange _currentRange;
        public int MinRange
        {
            get => _minRange;
            set
            {
                _minRange = value;
                OnPropertyChanged(nameof(MinRange));
            }
        }

        public int MaxRange
        {
            get => _maxRange;
            set
            {
                _maxRange = value;
                OnPropertyChanged(nameof(MaxRange));
            }
        }

        public int LowerValue
        {
            get => _lowerValue;
            set
            {
                _lowerValue = value;
                OnPropertyChanged(nameof(LowerValue));
            }
        }

        public int UpperValue
        {
            get => _upperValue;
            set
            {
                _upperValue = value;
                OnPropertyChanged(nameof(UpperValue));
            }
        }

        private ObservableCollection<StockStatus> _stocks = new ObservableCollection<StockStatus>();
        /// <summary>
        /// GetStocks replaces the whole collection through this setter, while LoadMoreStocks adds
        /// into the current instance without replacing it.
        /// </summary>
        public ObservableCollection<StockStatus> Stocks
        {
            get
            {
                return _stocks;
            }
            set
            {
                _stocks = value;
                OnPropertyChanged(nameof(Stocks));
            }
        }

        private Command<StockActions> _actionCommand;
        public   Command<StockActions> ActionCommand => _actionCommand;
        #endregion
        #region Constructors
        public StockViewModel()
        {
            // The lambda awaits PerformAction, while the command itself returns no task to its
            // caller.
            _actionCommand = new Command<StockActions>(async a => await PerformAction(a));
        }
        #endregion
        #region Methods    
        /// <summary>
        /// With isSpinner true the spinner is shown for the call and cleared in finally, which also
        /// signals loading complete and calls RaiseAllMembers whatever happens in the try block.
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
        /// Loads the unfiltered list with isError false, so a non-success response shows no error
        /// and exceptions are swallowed here. If GetStocks is already busy, it returns at once and
        /// nothing loads.
        /// </summary>
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
            {
                IsSpinnerLoading = true;
            }

            try
            {
              // Type 0 selects StockList.All, bounded by int.MinValue and int.MaxValue.
              await  GetStocks(0, isError: false);

            }
            catch (Exception)
            {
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
        /// The command starts it without awaiting; the inventory menu awaits it so a filter's
        /// list is loaded before the highlight moves.
        /// </summary>
        public async Task PerformAction(StockActions obj)
        {
            StatusRange statusRange;

            switch (obj)
            {
                case StockActions.GetDataFromLocal:
                    // These two cases are not awaited, so PerformAction completes before their
                    // load finishes.
                    GetDataFromLocal( true , true );
                    break;
                case StockActions.GetDataFromServer:
                    GetDataFromServer();
                    break;
                case StockActions.StockWithNegativeQty:
                    // The tab switch comes before the request, so the stock tab is already visible
                    // while the spinner runs.
                    DependencyService.Get<InventoryViewModel>().SelectTab(4);
                    await GetStocks(1, isError:true);
                    break;
                case StockActions.StockWithZeroQty:
                    DependencyService.Get<InventoryViewModel>().SelectTab(4);
                    await GetStocks(2, isError: true);
                    break;
                case StockActions.StockWithRange:
                    // The popup result arrives as an object. A dismissed popup, or any result that
                    // is not a StatusRange, becomes null and ends the action before the tab
                    // switch, leaving the current list as it was.
                    statusRange = await Xamarin.CommunityToolkit.Extensions.NavigationExtensions.ShowPopupAsync(null, new StockStatusRangePopUp()) as StatusRange;
                    if(statusRange== null)
                    {
                        return;
                    }
                    DependencyService.Get<InventoryViewModel>().SelectTab(4);
                    await GetStocks(3, statusRange, isError: true);
                    break;
                case StockActions.GetStocks:
                    DependencyService.Get<InventoryViewModel>().SelectTab(4);
                    await GetStocks(0, isError: true);
                    break;
                case StockActions.LoadMoreStocks:
                    await LoadMoreStocks();
                    break;
            }
        }

        private async Task LoadMoreStocks()
        {
              // IsBusy is checked so that no batch is appended while GetStocks is replacing the
              // list, and IsLoading keeps two load-more calls from running together.
              if (IsEndedPagination || IsLoading || IsBusy)
            {
                return;
            }

            try
            {

                IsLoading = true;
                // The index is advanced before the request and is rolled back when the request fails
                // or throws; a page refused by an unauthorized response signs the user out.
                currentIndex++;
                Tuple<List<StockStatus>, CustomResponse>
                 response;
                // The bounds mirror GetStocks: Negative asks for int.MinValue to -1, Zero for 0 to
                // 0, and All (or any other value) for int.MinValue to int.MaxValue.
                switch (CurrentStockList)
                {

                    case StockList.Negative:
                        response = await DependencyService.Get<IProductService>().GetStockStatusReport( POSCrossApp.Utilities.GlobalVariables.Instance.Business.Location.LocationId.ToString(), int.MinValue, -1, currentIndex, batchSize, _cancellationTokenSource.Token);
                        break;
                    case StockList.Zero:
                        response = await DependencyService.Get<IProductService>().GetStockStatusReport( POSCrossApp.Utilities.GlobalVariables.Instance.Business.Location.LocationId.ToString(), 0, 0, currentIndex, batchSize, _cancellationTokenSource.Token);
                        break;
                    case StockList.Range:
                        // Range paging repeats the StatusRange passed to GetStocks for the first page.
                        response = await DependencyService.Get<IProductService>().GetStockStatusReport( POSCrossApp.Utilities.GlobalVariables.Instance.Business.Location.LocationId.ToString(), _currentRange.Min, _currentRange.Max, currentIndex, batchSize, _cancellationTokenSource.Token);
                        break;
                    case StockList.All:
                    default:
                        response = await DependencyService.Get<IProductService>().GetStockStatusReport( POSCrossApp.Utilities.GlobalVariables.Instance.Business.Location.LocationId.ToString(), int.MinValue, int.MaxValue, currentIndex, batchSize, _cancellationTokenSource.Token);
                        break;
                }
                if (response.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                }
                else
                {
                    if (response.Item2.ResponseCode == ResponseCode.Success)
                    {
                        // An empty successful batch ends paging. The return still runs the finally
                        // block, so IsLoading is cleared and the members are raised.
                        if(response.Item1.Count==0)
                        {
                            IsEndedPagination = true;
                            return;
                        }
                        Stocks.AddRange(response.Item1);
                    }
                    else
                    {
                        // Unlike GetStocks, this path has no isError switch, so every non-success,
                        // non-unauthorized response is reported.
                        currentIndex--;
                        await DependencyService.Get<IErrorReportingService>().GetError(response.Item2);
                    }
                }

            }
            catch (Exception)
            {
                // Rolling back here means the next call requests the same index again.
                currentIndex--;
            }
            finally
            {
                IsLoading = false;
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Type codes: 1 is negative stock (int.MinValue to -1), 2 is zero stock (0 to 0), 3 uses
        /// range.Min and range.Max, and 0 or any other value loads everything. For example, type 7
        /// falls to the default case and loads the full list. The range argument is read only for
        /// type 3.
        /// </summary>
        public async Task GetStocks(int type, StatusRange range = null, bool isError = true)
        {
            // Re-entrant calls are dropped rather than queued, so a second tap while a request is
            // running does nothing. LoadMoreStocks checks IsBusy but does not set it.
            if (IsBusy)
            {
                return;
            }
            IsSpinnerLoading = true;
            // Resetting the index and the end flag before the request makes each new filter start
            // from index 0 with paging reopened.
            currentIndex = 0;          
            IsEndedPagination = false;
            // IsBusy is cleared in finally, so a request that throws does not leave later loads
            // blocked.
            IsBusy = true;
            try
            {
                Tuple<List<StockStatus>, CustomResponse>
                    response;
                switch (type)
                {
                    case 1:
                        CurrentStockList= StockList.Negative;
                        response = await DependencyService.Get<IProductService>().GetStockStatusReport( POSCrossApp.Utilities.GlobalVariables.Instance.Business.Location.LocationId.ToString(), int.MinValue, -1, currentIndex, batchSize, _cancellationTokenSource.Token);
                        break;
                    case 2:
                        CurrentStockList = StockList.Zero;
                        response = await DependencyService.Get<IProductService>().GetStockStatusReport( POSCrossApp.Utilities.GlobalVariables.Instance.Business.Location.LocationId.ToString(), 0, 0, currentIndex, batchSize, _cancellationTokenSource.Token);
                        break;
                    case 3:
                        CurrentStockList = StockList.Range;
                        _currentRange = range;
                        response = await DependencyService.Get<IProductService>().GetStockStatusReport( POSCrossApp.Utilities.GlobalVariables.Instance.Business.Location.LocationId.ToString(), range.Min, range.Max, currentIndex, batchSize, _cancellationTokenSource.Token);
                        break;
                    case 0:
                        CurrentStockList = StockList.All;
                        response = await DependencyService.Get<IProductService>().GetStockStatusReport( POSCrossApp.Utilities.GlobalVariables.Instance.Business.Location.LocationId.ToString(), int.MinValue, int.MaxValue, currentIndex, batchSize, _cancellationTokenSource.Token);
                        break;
                    default:
                        CurrentStockList = StockList.All;
                        response = await DependencyService.Get<IProductService>().GetStockStatusReport( POSCrossApp.Utilities.GlobalVariables.Instance.Business.Location.LocationId.ToString(), int.MinValue, int.MaxValue, currentIndex, batchSize, _cancellationTokenSource.Token);
                        break;
                }
                if (response.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                }
                else
                {
                    if (response.Item2.ResponseCode == ResponseCode.Success)
                    {
                        // Any successful response replaces the list, even an empty one;
                        // IsEndedPagination stays false, so LoadMoreStocks may still request index
                        // 1 afterwards.
                        Stocks = new ObservableCollection<StockStatus>(response.Item1);
                    }
                    else
                    {
                        // isError false suppresses only the error report for other failure codes;
                        // an unauthorized response still logs the user out.
                        if (isError)
                        {
                            await DependencyService.Get<IErrorReportingService>().GetError(response.Item2);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                IsSpinnerLoading = false;
                IsBusy = false;
                // Raising Stocks here also notifies views when the request failed or threw and the
                // collection was not replaced.
                OnPropertyChanged(nameof(Stocks));
            }
        }
        #region Reserved Methods
        private void RaiseAllMembers()
        {
           
        }
        private void ResetAllMembers()
        {
           
        }

      



        #endregion

        #endregion
        #region Events       
        #endregion
    }
}
