/*
 * Builds a language-resource request from an app id and a language id, sends it as a GET, and
 * returns the parsed resource list paired with the raw response.
 */
using POSCrossApp.Helpers;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
#pragma warning disable CS0612 // Type or member is obsolete
#pragma warning disable CS1998 // Async method lacks 'await' operators and will run synchronously

namespace POSCrossApp.Services
{
    public partial class LanguageService : ApiHelper, ILanguageService
    {
        public LanguageService() { }

        public async Task<Tuple<List<AppLangResource>, CustomResponse>> GetAppLanguageResource(string appId, string langId)
        {
            var bearerToken = await SecureStorage.GetAsync(Strings.AccessToken);
            // The settings template receives the app id as its first placeholder and the language
            // id as its second.
            string requestQuery = string.Format(Settings.GetAppLanguageResource, appId, langId);
            // The request carries no body, so only the formatted query selects the data.
            CustomResponse objResponse = await GetResponse(requestQuery, HttpMethod.Get, null);
            List<AppLangResource> lstAppLanguageResourceList = null;

            // When no response comes back, the list stays null, so callers should check both tuple
            // items.
            if (objResponse != null)
            {
                lstAppLanguageResourceList = objResponse.ToObject<List<AppLangResource>>();
            }
            return new Tuple<List<AppLangResource>, CustomResponse>(lstAppLanguageResourceList, objResponse);
        }

    }
}
