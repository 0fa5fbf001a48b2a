/*
 * Keeps a bindable list of one Realm object type, filled either from the local Realm database or
 * from the server. A subclass supplies only Fetch. GetDataFromServer calls it, replaces every
 * stored object of the type with the reply in one write, and swaps in a new Items collection. Both
 * loaders use IsSpinnerLoading, _realmDb and _cancellationTokenSource from CrudVMBase. They write
 * exceptions to the debug output instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.ResponseModels;
using Realms;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// A list of the business's items (units, unit classes): fetched from the server when their version changes and
    /// kept in Realm.
    /// </summary>
    public abstract class VersionItemViewModel<T> : CrudVMBase where T : RealmObject
    {
        private ObservableCollection<T> _items = new ObservableCollection<T>();

        public ObservableCollection<T> Items
        {
            get => _items;
            // Assigning a new collection raises PropertyChanged, so bindings follow the
            // replacement; changes inside a collection are reported by ObservableCollection
            // itself.
            set { _items = value; OnPropertyChanged(nameof(Items)); }
        }

        protected abstract Task<Tuple<List<T>, CustomResponse>> Fetch(CancellationToken cancellationToken);

        /// <summary>
        /// Reads all stored objects of T into a new collection. An empty database gives an empty
        /// list. On an exception, Items keeps its old contents.
        /// </summary>
        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
                IsSpinnerLoading = true;
            try
            {
                Items = new ObservableCollection<T>(_realmDb.All<T>().ToList());
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex);
            }
            finally
            {
                // The spinner is cleared only when this call set it, so a caller passing false
                // keeps control of it.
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
                var result = await Fetch(_cancellationTokenSource.Token);
                // An unauthorized reply logs the user out and returns before anything is stored;
                // the finally block still clears the spinner.
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    // Removal and insertion run in a single Realm write, so the stored set is
                    // swapped whole for the server's list; an empty list leaves none stored.
                    _realmDb.Write(() =>
                    {
                        _realmDb.RemoveAll<T>();
                        _realmDb.Add(result.Item1);
                    });
                    Items = new ObservableCollection<T>(result.Item1);
                }
                else if (isError)
                {
                    // For any other response code, Realm and Items keep their old contents, and
                    // the error is reported only when isError is true.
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
