/*
 * Holds the department list that a Xamarin.Forms page binds to and fills it from three sources:
 * the local Realm store, the product service's full department list, or a name search. Page events
 * reach PerformAction through ActionCommand, which starts the matching load without awaiting it.
 * Choosing a department from the menu opens an action sheet, and its first entry switches the
 * inventory screen to products filtered by that department. Server calls share one response
 * pattern: unauthorized opens logout, success replaces Departments, and any other code goes to the
 * error reporting service. Exceptions are caught and discarded, so a failed load leaves the
 * spinner and busy flags reset by the finally blocks.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// IsBusy, IsSpinnerLoading, _realmDb and _cancellationTokenSource are not declared here, so
    /// they come from CrudVMBase.
    /// </summary>
    public class DepartmentViewModel : CrudVMBase
    {
        #region Fields

        ObservableCollection<Department> _departments = new ObservableCollection<Department>();
        int batchSize = 20;

        /// <summary>
        /// currentIndex is set back to 0 and the end-of-pagination flag to false whenever a search
        /// or full server load begins.
        /// </summary>
        int currentIndex;
        bool _isEndedPagination;

        private readonly Command<DepartmentPageActions> _actionCommand;

        string _searchString;
        string _selectedSearchBy;
        /// <summary>
        /// Only one search mode exists, and the constructor selects it as the default.
        /// </summary>
        readonly string[] _searchBys = { "By Name" };
        #endregion

        #region Properties
        /// <summary>
        /// Each read builds a new ActionCommand that passes its parameter to Action.
        /// </summary>
        public ICommand MenuCommand =>
                new ActionCommand((s) => Action(s));
        #endregion

        #region Properties

        public bool IsEndedPagination
        {
            get => _isEndedPagination;
            set
            {
                _isEndedPagination = value;
                OnPropertyChanged(nameof(IsEndedPagination));
            }
        }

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

        public ObservableCollection<Department> Departments
        {
            get => _departments;
            set
            {
                _departments = value;
                OnPropertyChanged(nameof(Departments));
            }
        }

        public Command<DepartmentPageActions> ActionCommand => _actionCommand;
        #endregion

        #region ICommands & Actions
        public ICommand AddDepartmentCommand =>
               new ActionCommand((p) => AddDepartment(p));
        #endregion

        #region Constructor

        public DepartmentViewModel()
        {
            SelectedSearchBy = _searchBys[0];
            // Built once here and exposed through the read-only ActionCommand property, so
            // bindings always get the same instance.
            _actionCommand = new Command<DepartmentPageActions>(PerformAction);
        }
        #endregion

        #region Methods
        private async void Action(object s)
        {
            try
            {
                if (s != null)
                {
                    var selectedDepartment = s as Department;
                    // The inventory refresh flag is cleared before the popup opens.
                    DependencyService.Get<InventoryViewModel>().IsRefresh = false;
                    // Waits for the user's choice and gets back the zero-based index of the picked
                    // entry in the department's Actions list.
                    int index = await DependencyService.Get<INavigationService>().NavigateToActionSheetPopUpModal<int>(selectedDepartment.Actions.ToArray());

                    // Index 0 is the first action. It moves the inventory to tab 0, sets the
                    // product search text, for example "Department/Bakery" for a department named
                    // Bakery, stores the id, and then runs a department-only search with that id.
                    if (index == 0)
                    {
                        DependencyService.Get<InventoryViewModel>().SetTab(new NavButton { CommandParam = 0 });
                        DependencyService.Get<ProductViewModel>().SearchString = "Department/" + selectedDepartment.DepartmentName;
                        DependencyService.Get<ProductViewModel>().DepartmentId = selectedDepartment.DepartmentId;
                        await DependencyService.Get<ProductViewModel>().SearchProducts(isAddToCart: false, isDeptSearch: true, deptId: selectedDepartment.DepartmentId);
                    }
                    else
                    {
                        // Any other index clears the global IsSetTab flag and does nothing else.
                        GlobalVariables.Instance.IsSetTab = false;
                    }


                }
            }
            catch (Exception ex)
            {

            }

        }
        /// <summary>
        /// Replaces Departments with every Department stored in Realm, with no paging. The finally
        /// block reports completion as true and raises members even if the read threw.
        /// </summary>
        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                    IsSpinnerLoading = true;

                Departments = new ObservableCollection<Department>(_realmDb.All<Department>().ToList());
            }
            catch (Exception ex) { }
            finally
            {
                if (isSpinner)
                    IsSpinnerLoading = false;
                OnLoadingCompleted(true);
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// async void, so only PerformAction can start it and nothing awaits it; the IsBusy check
        /// drops a call made while another search or load is running.
        /// </summary>
        private async void SearchDepartment()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                Departments = new ObservableCollection<Department>();
                currentIndex = 0;
                IsEndedPagination = false;

                if (string.IsNullOrWhiteSpace(SearchString))
                {
                    // IsBusy must be cleared before calling GetDepartments, which returns at once
                    // while IsBusy is true; otherwise a blank search would leave the list empty.
                    IsBusy = false;
                    await GetDepartments();
                    return;
                }

                this.IsSpinnerLoading = true;

                // The tuple holds the department list in Item1 and the response status in Item2.
                var response = await DependencyService.Get<IProductService>().SearchDepartment(searchString: SearchString, _cancellationTokenSource.Token);


                if (response.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand();

                }
                else if (response.Item2.ResponseCode == ResponseCode.Success)
                {
                    Departments = new ObservableCollection<Department>(response.Item1);
                }
                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(response.Item2);
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                this.IsSpinnerLoading = false;
                IsBusy = false;
                RaiseAllMembers();
            }

        }


        /// <summary>
        /// Unlike GetDepartments, this has no IsBusy check and does not reset paging state, so it
        /// can run alongside the other loads.
        /// </summary>
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                    this.IsSpinnerLoading = true;

                List<Department> departmentResponse = new List<Department>();

                var response = await DependencyService.Get<IProductService>().GetDepartments(_cancellationTokenSource.Token);


                if (response.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand();
                    // Returning here leaves the current Departments list in place.
                    return;
                }
                else if (response.Item2.ResponseCode == ResponseCode.Success)
                {
                    departmentResponse = new List<Department>(response.Item1);
                }
                else if (isError)
                {
                    // With isError false the report is skipped, but Departments is still replaced
                    // below by the empty list.
                    await DependencyService.Get<IErrorReportingService>().GetError(response.Item2);
                }

                // Runs for every status except unauthorized, so a failed call clears the list.
                Departments = new ObservableCollection<Department>(departmentResponse);
            }
            catch (Exception ex) { }
            finally
            {
                if (isSpinner)
                    this.IsSpinnerLoading = false;
            }
        }

        private async void AddDepartment(object p)
        {
            // Any parameter that is not a Department is ignored.
            if (p as Department is Department department)
                await DependencyService.Get<FunctionViewModel>().OnCourseDepartmentSelectedFor(department);
        }

        /// <summary>
        /// None of the called methods are awaited, so this returns before any load finishes; they
        /// handle their own exceptions.
        /// </summary>
        public async void PerformAction(DepartmentPageActions action)
        {
            switch (action)
            {
                case DepartmentPageActions.RaiseAllMembers: RaiseAllMembers(); break;

                case DepartmentPageActions.SearchDepartment: SearchDepartment(); break;

                case DepartmentPageActions.GetDataFromLocal: GetDataFromLocal(); break;

                // Refreshes from the server without showing the spinner.
                case DepartmentPageActions.GetDataFromServer: GetDataFromServer(isSpinner: false); break;
            }
        }

        /// <summary>
        /// Clears the list before the request, so the bound view shows it empty until the response
        /// arrives.
        /// </summary>
        public async Task GetDepartments()
        {
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;
                this.IsSpinnerLoading = true;
                Departments = new ObservableCollection<Department>();
                currentIndex = 0;
                IsEndedPagination = false;

                var response = await DependencyService.Get<IProductService>().GetDepartments(_cancellationTokenSource.Token);


                if (response.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand();
                }
                else if (response.Item2.ResponseCode == ResponseCode.Success)
                {
                    Departments = new ObservableCollection<Department>(response.Item1);
                }
                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(response.Item2);
                }
            }
            catch (Exception ex) { }
            finally
            {
                this.IsSpinnerLoading = false;
                IsBusy = false;
                RaiseAllMembers();
            }
        }



        private void RaiseAllMembers()
        {

        }
        #endregion
    }
}
