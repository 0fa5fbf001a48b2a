using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// The business's units: fetched from the server when their version changes and kept in Realm.
    /// </summary>
    public class UnitViewModel : CrudVMBase
    {
        private ObservableCollection<Unit> _units = new ObservableCollection<Unit>();

        public ObservableCollection<Unit> Units
        {
            get => _units;
            set { _units = value; OnPropertyChanged(nameof(Units)); }
        }

        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
                IsSpinnerLoading = true;
            try
            {
                Units = new ObservableCollection<Unit>(_realmDb.All<Unit>().ToList());
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                if (isSpinner)
                    IsSpinnerLoading = false;
            }
        }

        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
                IsSpinnerLoading = true;
            try
            {
                var result = await DependencyService.Get<IProductService>().GetUnits(_cancellationTokenSource.Token);
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    _realmDb.Write(() =>
                    {
                        _realmDb.RemoveAll<Unit>();
                        _realmDb.Add(result.Item1);
                    });
                    Units = new ObservableCollection<Unit>(result.Item1);
                }
                else if (isError)
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                if (isSpinner)
                    IsSpinnerLoading = false;
            }
        }
    }
}
