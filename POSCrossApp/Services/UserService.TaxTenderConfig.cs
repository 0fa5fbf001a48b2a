/*
 * Sends a business's location settings for tax, cash drawer, printing and tender screen, plus its
 * card processing tender settings, to the account host as one JSON PUT per group, and turns each
 * reply into a CustomResponse. All five methods run the same sequence: connectivity check,
 * AddToken for the business, PUT with the caller's token, then mapping of status and body to an
 * ErrorCode and ResponseCode pair. A 2xx reply counts as success only when the parsed body's
 * Success flag is set. Timeouts give PA0003; any other exception, caller cancellation included, is
 * swallowed and reported as PA0006.
 */
using CommonModel.Entities.Account;
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace POSCrossApp.Services
{
    public partial class UserService :ApiHelper, IUserService
    {
        /// <summary>
        /// Set Tax Configuration
        /// </summary>
        public async Task<CustomResponse> SetTaxService(string businessName, LocationSetup loc, CancellationToken cancellationToken)
        {
            // fRequest is declared before the try so every return, including both catch paths, can
            // put its Code into Message; until a reply body is parsed, Message is the Code set
            // here.
            var fRequest = new CustomRequest() { Code = "" };
            // The endpoint is the AccountHost base plus the route: if GetHost returns H, the PUT
            // goes to H/SetTaxConfig. It is built outside the try, so an exception from GetHost
            // reaches the caller instead of becoming PA0006.
            string url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/SetTaxConfig";

            // Checks run in a fixed order: no connection returns PA0005 before any token work or
            // request; a 401 returns PA0001 before the body is read; otherwise status and body
            // choose between PA0004, PA0007 and PA0002.
            try
            {
                //Check Connectivity
                if (!GlobalVariables.Instance.IsConnected) return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = fRequest.Code };

                //Add Token
                AddToken(businessName, true);

                //Put
                using (HttpResponseMessage response = await ApiClient.PutAsync(url, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    //Unauthorized Response
                    if (response.StatusCode == HttpStatusCode.Unauthorized) return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = fRequest.Code };

                    //String Result
                    var result = await response.Content.ReadAsStringAsync();

                    //Convert To CustomRequest
                    fRequest = !string.IsNullOrEmpty(result) ? JsonConvert.DeserializeObject<CustomRequest>(result.ToString()) : new CustomRequest();

                    //Process Response
                    if (response.IsSuccessStatusCode)
                        return fRequest.Success ? new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = fRequest.Code } : new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = fRequest.Code };
                    else
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = fRequest.Code };
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // A TimeoutException or the client's timeout reaches this branch. Cancellation
                // through cancellationToken falls through to the general catch and ends as PA0006.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = fRequest.Code };
            }
            catch (Exception ex)
            {

            }
            // Reached only after the general catch swallows an exception, such as a JSON parse
            // failure or caller cancellation; the exception is not passed on, so callers see just
            // InternalError.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = fRequest.Code };
        }

        /// <summary>
        /// Set Cash Drawer Configuration
        /// </summary>
        public async Task<CustomResponse> SetCashDrawerConfig(string businessName, LocationSetup loc, CancellationToken cancellationToken)
        {
            // Same request-and-mapping flow as SetTaxService, aimed at the cash drawer route;
            // fRequest again starts with the initial Code so early returns still have a Message.
            var fRequest = new CustomRequest() { Code = "" };
            // Only the route differs from the tax call: for a GetHost result H the PUT goes to
            // H/SetCashDrawerConfig.
            string url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/SetCashDrawerConfig";

            // A 2xx reply whose body parses with Success false gives PA0007 with ServerError,
            // while a non-2xx status gives PA0002 even when the body claims Success.
            try
            {
                //Check Connectivity
                if (!GlobalVariables.Instance.IsConnected) return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = fRequest.Code };

                //Add Token
                AddToken(businessName, true);

                //Put
                using (HttpResponseMessage response = await ApiClient.PutAsync(url, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    //Unauthorized Response
                    if (response.StatusCode == HttpStatusCode.Unauthorized) return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = fRequest.Code };

                    //String Result
                    var result = await response.Content.ReadAsStringAsync();

                    //Convert To CustomRequest
                    fRequest = !string.IsNullOrEmpty(result) ? JsonConvert.DeserializeObject<CustomRequest>(result.ToString()) : new CustomRequest();

                    //Process Response
                    if (response.IsSuccessStatusCode)
                        return fRequest.Success ? new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = fRequest.Code } : new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = fRequest.Code };
                    else
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = fRequest.Code };
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // The filter admits TimeoutException and any TaskCanceledException raised while
                // cancellationToken is not cancelled; a TaskCanceledException with the token
                // cancelled skips this catch.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = fRequest.Code };
            }
            catch (Exception ex)
            {

            }
            // Every exception the timeout filter rejects ends here as InternalError with the
            // initial Code as Message.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = fRequest.Code };
        }

        /// <summary>
        /// Set Printing Config
        /// </summary>
        public async Task<CustomResponse> SetPrintingConfig(string businessName, LocationSetup loc, CancellationToken cancellationToken)
        {
            // Same flow again for printing settings; the LocationSetup is serialized whole, so the
            // endpoint receives every field of loc, not just printing ones.
            var fRequest = new CustomRequest() { Code = "" };
            // For a GetHost result H the PUT goes to H/SetPrintingConfig.
            string url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/SetPrintingConfig";

            // An empty reply body is judged by a default-constructed CustomRequest, so a 2xx with
            // no body yields PA0004 or PA0007 depending on that object's default Success value.
            try
            {
                //Check Connectivity
                if (!GlobalVariables.Instance.IsConnected) return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = fRequest.Code };

                //Add Token
                AddToken(businessName, true);

                //Put
                using (HttpResponseMessage response = await ApiClient.PutAsync(url, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    //Unauthorized Response
                    if (response.StatusCode == HttpStatusCode.Unauthorized) return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = fRequest.Code };

                    //String Result
                    var result = await response.Content.ReadAsStringAsync();

                    //Convert To CustomRequest
                    fRequest = !string.IsNullOrEmpty(result) ? JsonConvert.DeserializeObject<CustomRequest>(result.ToString()) : new CustomRequest();

                    //Process Response
                    if (response.IsSuccessStatusCode)
                        return fRequest.Success ? new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = fRequest.Code } : new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = fRequest.Code };
                    else
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = fRequest.Code };
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // The timeout can only arise in the PUT or the body read, both before fRequest is
                // reassigned, so Message here is the initial Code.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = fRequest.Code };
            }
            catch (Exception ex)
            {

            }
            // Any non-timeout failure, whether during serialization of loc, the request or
            // parsing, lands here.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = fRequest.Code };
        }

        /// <summary>
        /// Set Tender Screen Config
        /// </summary>
        public async Task<CustomResponse> SetTenderScreenConfig(string businessName, LocationSetup loc, CancellationToken cancellationToken)
        {
            // Same flow for tender screen settings, sending the LocationSetup to its own route.
            var fRequest = new CustomRequest() { Code = "" };
            // For a GetHost result H the PUT goes to H/SetTenderScreenConfig.
            string url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/SetTenderScreenConfig";

            // AddToken runs before the PUT, so whatever it prepares for businessName is in place
            // when ApiClient sends this request.
            try
            {
                //Check Connectivity
                if (!GlobalVariables.Instance.IsConnected) return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = fRequest.Code };

                //Add Token
                AddToken(businessName, true);

                //Put
                using (HttpResponseMessage response = await ApiClient.PutAsync(url, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    //Unauthorized Response
                    if (response.StatusCode == HttpStatusCode.Unauthorized) return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = fRequest.Code };

                    //String Result
                    var result = await response.Content.ReadAsStringAsync();

                    //Convert To CustomRequest
                    fRequest = !string.IsNullOrEmpty(result) ? JsonConvert.DeserializeObject<CustomRequest>(result.ToString()) : new CustomRequest();

                    //Process Response
                    if (response.IsSuccessStatusCode)
                        return fRequest.Success ? new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = fRequest.Code } : new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = fRequest.Code };
                    else
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = fRequest.Code };
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result; a caller who cancels cancellationToken gets PA0006 from the
                // general catch, not this code.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = fRequest.Code };
            }
            catch (Exception ex)
            {

            }
            // Exception details are discarded before this return, so callers can only tell that
            // some internal failure happened.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = fRequest.Code };
        }

        /// <summary>
        /// Set Tender Configuration
        /// </summary>
        public async Task<CustomResponse> SetTenderConfig(string businessName, CCProcessConfig tender, CancellationToken cancellationToken)
        {
            // Differs from the four LocationSetup methods: it serializes a CCProcessConfig and
            // calls AddToken with only businessName instead of also passing true.
            var fRequest = new CustomRequest { Code = "" };
            // For a GetHost result H the PUT goes to H/SetTenderConfig.
            string url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/SetTenderConfig";

            // The using block disposes the response once the return value is built; each
            // CustomResponse holds only codes and the parsed Code, not the response itself.
            try
            {
                //Check Connectivity
                if (!GlobalVariables.Instance.IsConnected) return new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = fRequest.Code };

                //Add Token
                AddToken(businessName);

                //Put
                using (var response = await ApiClient.PutAsync(url, new StringContent(JsonConvert.SerializeObject(tender), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    //Unauthorized Response
                    if (response.StatusCode == HttpStatusCode.Unauthorized) return new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = fRequest.Code };

                    //String Result
                    var result = await response.Content.ReadAsStringAsync();

                    //Convert To CustomRequest
                    fRequest = !string.IsNullOrEmpty(result) ? JsonConvert.DeserializeObject<CustomRequest>(result) : new CustomRequest();

                    //Process Response
                    if (response.IsSuccessStatusCode)
                        return fRequest.Success ? new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = fRequest.Code } : new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = fRequest.Code };
                    else
                        return new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = fRequest.Code };
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout mapping matches the other four methods, so callers can treat PA0003 the
                // same for every configuration call.
                return new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = fRequest.Code };
            }
            catch (Exception ex)
            {

            }
            // Final fallback after a swallowed exception; the result is InternalError whatever the
            // failure was.
            return new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = fRequest.Code };
        }
    }
}
