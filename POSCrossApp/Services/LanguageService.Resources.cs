/*
 * Loads localized text into the application's resource dictionary, reads single values back from
 * it, and builds per-language resource lists. LoadLanguageResources asks LanguageViewModel to
 * fetch data when Resources is unset or the language changed. It then copies each entry into
 * Application.Current.Resources under the name of its ResourceKey. Whatever happens, it finally
 * asks the main menu and home view models to refresh. GetResourceValue reads from that same
 * dictionary, so it only finds text once loading has filled it. GetResourcesAndSave returns a list
 * for English or Espanol paired with a CustomResponse that reports no connection, success, timeout
 * or internal error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using Realms;
using Xamarin.Forms;

namespace POSCrossApp.Services
{
    public partial class LanguageService : ApiHelper, ILanguageService
    {
        public async Task LoadLanguageResources(bool isLangChange = false)
        {
            try
            {
                if (Resources == null || isLangChange)
                {
                    // A fetch is requested only on first load or when isLangChange is set;
                    // otherwise the Resources already held are reused.
                    DependencyService.Get<LanguageViewModel>().PerformAction(LanguagePageActions.GetDataFromServer);
                }

                // If Resources is still null here, Any throws, the empty catch takes the
                // exception, and the finally block still runs.
                if (Resources.Any())
                {
                    foreach (var resource in Resources)
                    {
                       // Indexer assignment adds or overwrites, so a key met twice keeps its last
                       // value; the key is the enum member's name, e.g. ResourceKey.X becomes "X".
                       Application.Current.Resources[resource.ResourceKey.ToString()] = resource.Resource;
                    }
                }

            }
            catch (Exception ex)
            {
               
            }
            finally
            {
                // The finally block runs on success and on failure, so the main menu configuration
                // and home button texts are requested in every case.
                DependencyService.Get<MainMenuViewModel>().PerformAction(MainMenuActions.GetMainMenuConfiguration);
                DependencyService.Get<HomeViewModel>().PerformAction(HomePageActions.GetHomeButtonsTextResource);
            }
        }

        /// <summary>
        /// GetResourceValue
        /// </summary>
        /// <param name="key"></param>
        public async Task<string> GetResourceValue(ResourceKey key)
        {
            string value = "";
            try
            {
                // A missing key makes the indexer throw, and so does a null stored value when
                // ToString is called; either way the catch leaves value at its initial value.
                value = Application.Current.Resources[key.ToString()].ToString();
            }
            catch (Exception ex)
            {

            }
            return value;
        }

        /// <summary>
        /// GetResourcesAndSave
        /// </summary>
        /// <param name="lang"></param>
        public async Task<Tuple<List<AppLangResource>, CustomResponse>> GetResourcesAndSave(AppLang lang)
        {
            // This request's Code becomes the Message of each of the four responses the method can
            // return.
            var customRequest = new CustomRequest() { Code = "" };
            List<AppLangResource> resources = new List<AppLangResource>();
            try
            {
                // The connection check runs before any resource is built, so offline callers get
                // an empty list with the NoInternet code.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return Tuple.Create(resources, new CustomResponse
                    {
                        ErrorCode = "PA0005",
                        ResponseCode = ResponseCode.NoInternet,
                        Message = customRequest.Code
                    });
                }

                // An AppLang value with no case here leaves the list empty, and it is still
                // reported as Success.
                switch (lang)
                {
                    case AppLang.English:
                        {
                            resources = EnglishResource(resources);
                        }
                        break;
                    case AppLang.Espanol:
                        {
                            resources = EspanolResource(resources);
                        }
                        break;
                }
                return Tuple.Create(resources, new CustomResponse
                {
                    ErrorCode = "PA0004",
                    ResponseCode = ResponseCode.Success,
                    Message = customRequest.Code
                });
            }
            catch (Exception ex) when (ex is TimeoutException || ex is TaskCanceledException)
            {
                // Timeouts and cancelled tasks are reported as TimeOut together with the list as
                // it stood when the exception was thrown.
                return Tuple.Create(resources, new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = customRequest.Code
                });
            }
            catch (Exception ex)
            {
                
            }
            // Any other exception is swallowed by the empty catch and ends here as InternalError.
            return Tuple.Create(resources, new CustomResponse
            {
                ErrorCode = "PA0006",
                ResponseCode = ResponseCode.InternalError,
                Message = customRequest.Code
            });
        }
    }
}
