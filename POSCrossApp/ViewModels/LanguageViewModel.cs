/*
 * Loads the app's language resources into a Realm database and hands them to a language service
 * that sets up the UI language. A page triggers work by sending a LanguagePageActions value
 * through ActionCommand, and PerformAction routes it to a local, server or file load. The local
 * load reads stored records and falls back to the file import when the store is empty. Server and
 * file loads replace every stored record with the fetched set. All loads share _realmDb and
 * _cancellationTokenSource from CrudVMBase and toggle IsSpinnerLoading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public class LanguageViewModel : CrudVMBase
    {
        #region Public Members

        /// <summary>
        /// Set by GetDataFromLocal to a new list copied from the stored records, then passed to the
        /// language service.
        /// </summary>
        public List<AppLangResource> Resources { get; set; }

        private readonly Command<LanguagePageActions> _actionCommand;
        public Command<LanguagePageActions> ActionCommand
        {
            get { return _actionCommand; }
        }

        #endregion

        public LanguageViewModel()
        {
            // Every command execution goes to PerformAction with the action value as its
            // parameter.
            _actionCommand = new Command<LanguagePageActions>(PerformAction);
        }

        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            try
            {
                // The spinner is raised only when the caller asks for it, and both exit paths
                // lower it again under the same flag.
                if (isSpinner) IsSpinnerLoading = true;

                List<AppLangResource> resLang = new List<AppLangResource>();

                try
                {
                    resLang = _realmDb.All<AppLangResource>().ToList();
                    // An empty store means nothing was imported yet, so the file is loaded without
                    // its own spinner and the store is read again.
                    if (!resLang.Any())
                    {
                        await GetDataFromFile(false);
                        resLang = _realmDb.All<AppLangResource>().ToList();
                    }
                    Resources = new List<AppLangResource>(resLang);
                }
                catch (Exception ex)
                {
                    // ignored
                }

                // The resources are registered with the service before the UI language is applied
                // from them.
                DependencyService.Get<ILanguageService>().AddResource(Resources);
                await DependencyService.Get<ILanguageService>().SetUiLanguageResource(false);

                if (isSpinner) IsSpinnerLoading = false;
                // Reports true after the service calls succeed; the outer catch reports false when
                // one of them throws.
                OnLoadingCompleted(true);
            }
            catch (Exception e)
            {
                if (isSpinner) IsSpinnerLoading = false;
                OnLoadingCompleted(false);
            }
        }

        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner) IsSpinnerLoading = true;

                // Always requests English for the POS device; Item1 holds the records and Item2
                // the response status.
                var res = await DependencyService.Get<ILanguageService>()
                    .GetLanguageFromServer(AppLang.English,
                        new Services.LangDevice() { Device = AppDevice.POSApp, Lang = AppLang.English }, _cancellationTokenSource.Token);

                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    // The write is queued onto the main thread, so the store can still hold the
                    // old records after this method returns.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        using (var transaction = _realmDb.BeginWrite())
                        {
                            // Clearing in its own committed transaction leaves the store holding
                            // only the fetched set once the next write adds it.
                            _realmDb.RemoveAll<AppLangResource>();
                            transaction.Commit();
                        }
                        _realmDb.Write(() =>
                        {
                            // Passing true updates records whose primary key already exists
                            // instead of failing on duplicates.
                            _realmDb.Add(res.Item1, true);
                        });
                    });
                }
                else
                {
                    // A failed response is passed to the error service only when isError is true.
                    if (isError) await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                }

                if (isSpinner)
                    IsSpinnerLoading = false;
            }
            catch (Exception e)
            {
                if (isSpinner)
                    IsSpinnerLoading = false;
            }
        }

        /// <summary>
        /// Same replace-then-add flow as the server load, but written directly on the calling
        /// thread; the finally block lowers the spinner on both success and failure.
        /// </summary>
        async Task GetDataFromFile(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner) IsSpinnerLoading = true;

                var res = await DependencyService.Get<ILanguageService>()
                    .GetLanguageFromLocal(new Services.LangDevice() { Device = AppDevice.POSApp, Lang = AppLang.English }, _cancellationTokenSource.Token);

                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    using (var transaction = _realmDb.BeginWrite())
                    {
                        _realmDb.RemoveAll<AppLangResource>();
                        transaction.Commit();
                    }

                    _realmDb.Write(() =>
                    {
                        _realmDb.Add(res.Item1, true);
                    });
                }
            }
            catch (Exception e)
            {
                //ignored
            }
            finally
            {
                if (isSpinner) IsSpinnerLoading = false;
            }
        }

        /// <summary>
        /// Server and file loads are started with the spinner off, while the local load uses its
        /// default of true.
        /// </summary>
        public async void PerformAction(LanguagePageActions actions)
        {
            switch (actions)
            {
                case LanguagePageActions.GetDataFromLocal:
                    GetDataFromLocal();
                    break;
                case LanguagePageActions.GetDataFromServer:
                    GetDataFromServer(false);
                    break;
                case LanguagePageActions.GetDataFromFile:
                    GetDataFromFile(false);
                    break;
                case LanguagePageActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;
                default:
                    break;
            }
        }
        private void RaiseAllMembers()
        {
        }
    }
}
