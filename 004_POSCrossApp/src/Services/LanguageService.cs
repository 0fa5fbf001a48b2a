using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Tables;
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
        /// The list is held by reference, not copied; lookups throw and are swallowed until this is
        /// called, so messages come back empty.
        /// </summary>
        public void AddResource(List<AppLangResource> res)
        {
            Resources = res;
        }

        #region Methods

        public async Task<Tuple<List<AppLangResource>, CustomResponse>> GetLanguageFromLocal(LangDevice langDevice, CancellationToken cancellationToken)
        {
            var response = new CustomResponse();
            var resList = new List<AppLangResource>();
            try
            {
                var cond = new DataAccess.Specification<AppLangResource>();
                cond.Predicate = a => a.FlgDel == false;
                cond.Ordering = a => a.PrefixKey;
                resList = DataAccess.SelectRange<AppLangResource>(cond);
                // An empty table leaves IsSuccess false, so callers can fall back to the server.
                if (resList.Count > 0)
                {
                    response.IsSuccess = true;
                }
            }
            catch (Exception ex)
            {
                CountinueException(ex, response);
            }
            return new Tuple<List<AppLangResource>, CustomResponse>(resList, response);
        }

        public async Task SetUiLanguageResource(bool isLangChange = false)
        {
            try
            {
                foreach (MyResource item in Enum.GetValues(typeof(MyResource)))
                {
                    var key = $"{item}.";
                    // Exact match on the name plus a dot; an entry whose PrefixKey is null throws
                    // here, and the whole pass stops silently at that point.
                    var resList = Resources.FindAll(a => a.PrefixKey.Equals(key));
                    if (resList.Count > 0)
                    {
                        foreach (var res in resList)
                        {
                            // Only entries with LangType 1 change the screens; any other type is
                            // skipped.
                            if (res.LangType.Equals(1))
                            {
                                UpdateUi(item, res);
                            }
                        }
                    }

                }
                // Runs only after every screen entry is applied, and is skipped if an earlier
                // entry threw.
                SetSecondaryServiceChargeLabel();
            }
            catch (Exception ex)
            {

            }
        }

        public async Task<string> GetResource(ResourceKey key)
        {
            var message = string.Empty;
            try
            {
                // Message keys are matched by the enum's numeric value as text, while screen keys
                // are the member name followed by a dot, so the two kinds of entry share the list
                // without colliding.
                var resource = Resources.Find(a => a.PrefixKey.Equals(((int)key).ToString()));
                if (resource != null)
                {
                    message = resource.Value;
                }
            }
            catch (Exception ex)
            {

            }
            return message;
        }

        public async Task<Tuple<List<AppLangResource>, CustomResponse>> GetLanguageFromServer(AppLang lang, LangDevice langDevice, CancellationToken cancellationToken)
        {
            var response = new CustomResponse();
            var resList = new List<AppLangResource>();
            try
            {
                if (lang != null)
                {
                    string param = $"?LangId={lang.Id}&Device={(int)langDevice}";
                    response = await GetAsyncWithParam("AppLang/GetListByLangId", param, null, cancellationToken);
                    if (response.IsSuccess)
                    {
                        // The reply arrives as a string and is read through JsonpValue before
                        // deserialising; a null Data ends in the catch below.
                        var jsonValue = new JsonpValue(response.Data as string);
                        resList = JsonConvert.DeserializeObject<List<AppLangResource>>(jsonValue.Value);
                    }
                }
                else
                {
                    // A null language is reported through the response instead of thrown, and the
                    // empty list is still returned.
                    CountinueException(new Exception("In GetLanguageFromServer lang is null"), response);
                }
            }
            catch (Exception ex)
            {
                CountinueException(ex, response);
            }
            return new Tuple<List<AppLangResource>, CustomResponse>(resList, response);
        }

        #endregion
    }
}
