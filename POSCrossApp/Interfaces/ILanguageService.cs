/*
 * Contract for UI language text: adding resources, applying them to the UI, resolving a
 * ResourceKey to text, and fetching a device's resources from the server or from local storage.
 */
using POSCrossApp.Services;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using System;
using POSCrossApp.Enums;

namespace POSCrossApp.Interfaces
{
    public interface ILanguageService
    {
        void AddResource(List<AppLangResource> res);
		Task SetUiLanguageResource(bool isLangChange);
		Task<string> GetResource(ResourceKey key);
		Task<Tuple<List<AppLangResource>, CustomResponse>> GetLanguageFromServer(AppLang lang, LangDevice langDevice, CancellationToken cancellationToken);
		Task<Tuple<List<AppLangResource>, CustomResponse>> GetLanguageFromLocal(LangDevice langDevice, CancellationToken cancellationToken);
	}
}
