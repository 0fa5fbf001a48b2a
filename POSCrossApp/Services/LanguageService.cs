using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace POSCrossApp.Services
{
    public partial class LanguageService : ApiHelper, ILanguageService
    {
        List<AppLangResource> Resources;
        /// <summary>
        /// The list is held by reference, not copied; SetUiLanguageResource puts its texts into the
        /// application resources.
        /// </summary>
        public void AddResource(List<AppLangResource> res)
        {
            Resources = res;
        }

        #region Methods

        /// <summary>
        /// The built-in texts of the device's language.
        /// </summary>
        public Task<Tuple<List<AppLangResource>, CustomResponse>> GetLanguageFromLocal(LangDevice langDevice, CancellationToken cancellationToken) =>
            GetResourcesAndSave(langDevice.Lang);

        /// <summary>
        /// Copies the loaded texts into Application.Current.Resources, where the pages read them by
        /// DynamicResource.
        /// </summary>
        public Task SetUiLanguageResource(bool isLangChange = false) => LoadLanguageResources(isLangChange);

        public Task<string> GetResource(ResourceKey key) => GetResourceValue(key);

        public Task<Tuple<List<AppLangResource>, CustomResponse>> GetLanguageFromServer(AppLang lang, LangDevice langDevice, CancellationToken cancellationToken) =>
            GetResourcesAndSave(lang);

        #endregion
    }
}
