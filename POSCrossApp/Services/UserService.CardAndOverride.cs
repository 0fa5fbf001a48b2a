/*
 * Wraps four account-host endpoints in one pattern. Each method builds a URL from the account host
 * and returns a NoInternet result at once when offline. Otherwise it attaches a token for a
 * business name through AddToken, posts a JSON body, and maps the HTTP reply into a CustomResponse
 * with a PA error code. Replies are read as a CustomRequest envelope whose Success, Data and Code
 * fields decide the outcome, with Code copied into Message. Two methods also return a payload in a
 * Tuple, which stays at its starting value on every path that does not report success.
 */
using CommonModel.Entities.Account;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using System;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using POSCrossApp.Models;
using System.Net;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using System.Collections.Generic;
using POSCrossApp.Models.RequestModels;

namespace POSCrossApp.Services
{
    public partial class UserService : ApiHelper, IUserService
    {
        /// <summary>
        /// Posts the tender config to SetCreditcardProcessing and reports only a status. It gives
        /// PA0004 when the envelope's Success is true, PA0007 when the HTTP status is a success but
        /// Success is false, and PA0002 for any other status except 401.
        /// </summary>
        public async Task<CustomResponse> SetupCreditCardTender(string businessName, CCProcessConfig tender, CancellationToken cancellationToken)
        {
            // Code starts as an empty string, so results returned before a body is parsed, such as
            // the offline or 401 cases, carry an empty Message.
            var request = new CustomRequest { Code = "" };
            try
            {
                var fullPath = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetCreditcardProcessing";
                // The connectivity check runs before the token or body is prepared, so an offline
                // device gets PA0005 without any network call.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code };
                }
                // The token here is chosen by the businessName argument, while GetUserInfo and
                // GetManagerOverride use the global BusinessName.
                AddToken(businessName);
                var json = JsonConvert.SerializeObject(tender);
                var httpContent = new StringContent(json, Encoding.UTF8, "application/json");
                using (var response = await ApiClient.PostAsync(fullPath, httpContent, cancellationToken))
                {
                    // A 401 returns before the body is read, so its Message is still the empty
                    // preset Code.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = request.Code };
                    }
                    string json1 = await response.Content.ReadAsStringAsync();
                    // An empty body gives a new CustomRequest instead of a deserialized one, so
                    // the checks below run on its default values.
                    request = !string.IsNullOrEmpty(json1) ? JsonConvert.DeserializeObject<CustomRequest>(json1) : new CustomRequest();
                    if (response.IsSuccessStatusCode)
                    {
                        if (request.Success)
                        {
                            return new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = request.Code };
                        }
                        return new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = request.Code };
                    }
                    return new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = request.Code };
                }
            }
            catch (TimeoutException e)
            {
                // Both timeout catches return the same PA0003 result.
                return new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code };
            }
            catch (TaskCanceledException) when (!cancellationToken.IsCancellationRequested)
            {
                return new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code };
            }
            catch (Exception ex)
            {
            }
            // Reached only through the general catch, since every path inside the try returns.
            // Message holds the server's Code if the body was parsed before the exception, else
            // the empty preset.
            return new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code };
        }

        /// <summary>
        /// Fetches the business setups for a user and company from GetBusinessInfo. The list and
        /// the status travel together in a Tuple, and the list stays empty on every result other
        /// than PA0004.
        /// </summary>
        public async Task<Tuple<List<BusinessSetup>, CustomResponse>> GetBusinessInfo(string businessName, string userId, CancellationToken cancellationToken)
        {
            var request = new CustomRequest { Code = "" };
            List<BusinessSetup> response = new List<BusinessSetup>();
            try
            {
                var fullPath = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetBusinessInfo";
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code });
                }
                AddToken(businessName);
                // The body pairs userId with businessName as CompanyName, the same name used to
                // pick the token.
                BusinessRequest obj = new BusinessRequest { UserId = userId, CompanyName = businessName };
                var json = JsonConvert.SerializeObject(obj);
                var httpContent = new StringContent(json, Encoding.UTF8, "application/json");
                using (var responses = await ApiClient.PostAsync(fullPath, httpContent, cancellationToken))
                {
                    if (responses.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = request.Code });
                    }
                    string json1 = await responses.Content.ReadAsStringAsync();
                    request = !string.IsNullOrEmpty(json1) ? JsonConvert.DeserializeObject<CustomRequest>(json1) : new CustomRequest();
                    if (responses.IsSuccessStatusCode)
                    {
                        if (request.Success)
                        {
                            // Data is re-serialized text of the payload; an empty string gives an
                            // empty list, and so does a null Data.
                            response = request.Data != null && !string.IsNullOrEmpty(request.Data.ToString()) ? JsonConvert.DeserializeObject<List<BusinessSetup>>(request.Data.ToString()) : new List<BusinessSetup>();
                            // Example: Data holding two setups gives a two-item list with PA0004.
                            // A Data that is null or renders as empty text gives an empty list,
                            // yet the status is still PA0004.
                            return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = request.Code });
                        }
                        return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = request.Code });
                    }
                    return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = request.Code });
                }
            }
            catch (Exception e) when (e is TimeoutException || (e is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code });
            }
            catch (Exception ex)
            {
            }
            return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code });
        }

        /// <summary>
        /// Posts userInfo to B2CGraphClientApi and treats Data as a found flag. Success is never
        /// consulted: a true Data gives PA0004, and a false one gives NotFound.
        /// </summary>
        public async Task<CustomResponse> GetUserInfo(UserInfo userInfo, CancellationToken cancellationToken)
        {
            var request = new CustomRequest { Code = "" };
            try
            {
                var fullPath = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/B2CGraphClientApi";
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code };
                }
                // There is no business-name parameter here, so the token comes from the global
                // BusinessName.
                AddToken(GlobalVariables.Instance.BusinessName);
                var json = JsonConvert.SerializeObject(userInfo);
                var httpContent = new StringContent(json, Encoding.UTF8, "application/json");
                using (var response = await ApiClient.PostAsync(fullPath, httpContent, cancellationToken))
                {
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = request.Code };
                    }
                    string json1 = await response.Content.ReadAsStringAsync();
                    request = !string.IsNullOrEmpty(json1) ? JsonConvert.DeserializeObject<CustomRequest>(json1) : new CustomRequest();
                    if (response.IsSuccessStatusCode)
                    {
                        // Data must unbox to a bool. A null or non-bool Data throws here, and that
                        // exception ends in the general catch as PA0006.
                        if ((bool)request.Data)
                        {
                            return new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = request.Code };
                        }
                        // Unlike the other branches, Message is a fixed code rather than the
                        // server's Code.
                        return new CustomResponse { ErrorCode = "PA0008", ResponseCode = ResponseCode.NotFound, Message = "AMS0021903" };
                    }
                    return new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = request.Code };

                }
            }
            catch (Exception e) when (e is TimeoutException || (e is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code };
            }
            catch (Exception ex)
            {
            }
            return new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code };
        }

        /// <summary>
        /// Asks GetManagerOverride whether an override is granted. The bool in the Tuple is true
        /// only when the HTTP call succeeds, Success is true, and Data converts to true.
        /// </summary>
        public async Task<Tuple<bool, CustomResponse>> GetManagerOverride(ManagerOverride managerOverride, CancellationToken cancellationToken)
        {
            var request = new CustomRequest { Code = "" };
            // Starts false, so every failure path, including timeouts and exceptions, reports no
            // override.
            bool response = false;
            try
            {
                var fullPath = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetManagerOverride";
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code });
                }
                AddToken(GlobalVariables.Instance.BusinessName);

                var json = JsonConvert.SerializeObject(managerOverride);
                var httpContent = new StringContent(json, Encoding.UTF8, "application/json");
                // The using block disposes the HTTP response on every return inside it, including
                // the early 401 exit.
                using (var updatePermissionResponse = await ApiClient.PostAsync(fullPath, httpContent, cancellationToken))
                {
                    if (updatePermissionResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = request.Code });
                    }
                    string json1 = await updatePermissionResponse.Content.ReadAsStringAsync();
                    request = !string.IsNullOrEmpty(json1) ? JsonConvert.DeserializeObject<CustomRequest>(json1) : new CustomRequest();
                    if (updatePermissionResponse.IsSuccessStatusCode)
                    {
                        if (request.Success)
                        {
                            // Convert.ToBoolean turns a null Data into false and accepts text such
                            // as "True". A Data that cannot be converted throws, and the method
                            // ends as PA0006 with the flag still false.
                            response = Convert.ToBoolean(request.Data);
                            return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = request.Code });
                        }
                        return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = request.Code });
                    }
                    return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = request.Code });
                }
            }
            catch (Exception e) when (e is TimeoutException || (e is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code });
            }
            catch (Exception ex)
            {
            }
            // Reached after any exception outside the timeout filter, such as a failed Data
            // conversion or the caller cancelling the request.
            return Tuple.Create(response, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code });
        }
    }
}
