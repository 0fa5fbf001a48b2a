/*
 * Turns a CustomResponse into an alert by looking up an error report read from the
 * errorReport.json resource embedded in the app assembly. The reports are loaded on a GetError
 * call when the cached Errors list is null or empty, and are kept for later calls. The lookup
 * matches the response's Message first, then its ErrorCode, and falls back to a generic connection
 * message. Exceptions are shown directly with their own message.
 */
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace POSCrossApp.Services
{
    public class ErrorReportingService : IErrorReportingService
    {
        private readonly IDialogService dialogService;

        public List<ErrorReport> Errors { get; set; }

        public ErrorReportingService()
        {
            dialogService = DependencyService.Get<IDialogService>();
        }

        public async Task GetError(CustomResponse response)
        {
            try
            {
                // The cache is reloaded whenever it is null or empty, so a missing or empty
                // resource is read again on every call.
                if (!(Errors != null && Errors.Any()))
                {
                    Errors = await GetErrorReports();
                }

                // Message is tried before ErrorCode, so a report keyed by the server's code takes
                // precedence over one keyed by the locally set code.
                var item = Errors.Where(x => x.ErrorCode == (response?.Message ?? "")).FirstOrDefault();
                if (item != null)
                {
                    // Message and ErrorCode are joined with no separator in the shown error code.
                    await dialogService.DisplayAlert(item.ShortError, $"{item.Detail}\nError Code : {response.Message}{response.ErrorCode}",
                        "Ok");
                }
                else
                {
                    var errorReport = Errors.Where(x => x.ErrorCode == (response?.ErrorCode ?? "")).FirstOrDefault();
                    if (errorReport != null)
                    {
                        await dialogService.DisplayAlert(errorReport.ShortError,
                            $"{errorReport.Detail}\nError Code : {response.Message}{response.ErrorCode}", "Ok");
                    }
                    else
                    {
                        // Shown when neither code matches a report; Message is followed by a fixed
                        // code.
                        await dialogService.DisplayAlert("Alert",
                                        $"Unable to Connect to the server, Please contact to administrator.\nError Code :{response.Message} PA00000", "Ok");
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }

        public Task GetError(Exception exception) => dialogService.DisplayAlert("Alert", exception.Message, "Ok");

        public async Task<List<ErrorReport>> GetErrorReports()
        {
            // Task.Run moves reading and parsing the resource off the calling thread.
            return await Task.Run(() =>
            {
                string text = JsonClient.ReadResource(typeof(App).GetTypeInfo().Assembly, "POSCrossApp.Utilities.errorReport.json");
                if (!string.IsNullOrEmpty(text))
                {
                    var error = JsonClient.Deserialize<ErrorReport[]>(text);
                    // Errors is also set here, so calling GetErrorReports directly fills the cache
                    // as well.
                    Errors = error.ToList();
                    return error.ToList();
                }
                else
                {
                    // An empty resource gives an empty list rather than null, so the lookups in
                    // GetError still work and the next call tries the load again.
                    return new List<ErrorReport>();
                }

            });
        }
    }
}
