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
    /// The business's unit classes: fetched from the server when their version changes and kept in Realm.
    /// </summary>
    public class UnitClassViewModel : CrudVMBase
    {
        private ObservableCollection<UnitClass> _unitclasses = new ObservableCollection<UnitClass>();

        public ObservableCollection<UnitClass> UnitClasses
        {
            get => _unitclasses;
            set { _unitclasses = value; OnPropertyChanged(nameof(UnitClasses)); }
        }

        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
                IsSpinnerLoading = true;
            try
            {
                UnitClasses = new ObservableCollection<UnitClass>(_realmDb.All<UnitClass>().ToList());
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
                var result = await DependencyService.Get<IProductService>().GetClassUnits(_cancellationTokenSource.Token);
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    _realmDb.Write(() =>
                    {
                        _realmDb.RemoveAll<UnitClass>();
                        _realmDb.Add(result.Item1);
                    });
                    UnitClasses = new ObservableCollection<UnitClass>(result.Item1);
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
