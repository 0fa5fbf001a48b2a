/*
 * Four calls to the account host share one flow: return early when offline, call AddToken, send a
 * LocationSetup-based JSON body, read the reply into a CustomRequest envelope, and map the outcome
 * to a CustomResponse carrying a PA error code. The checks run in a fixed order: HTTP 401 first,
 * then whether the HTTP status is a success, then the envelope's Success flag. The first three
 * methods return a tuple whose payload keeps its default (an empty list or 0) on every path except
 * success. Every response's Message is the envelope's Code, which stays "" until a reply body has
 * been parsed.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CommonModel.Entities.Account;
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;

namespace POSCrossApp.Services
{
    public partial class UserService : ApiHelper, IUserService
    {
        /// <summary>
        /// Posts the location to GetRegisters and returns the registers in the envelope's Data
        /// together with the outcome code.
        /// </summary>
        public async Task<Tuple<List<Register>, CustomResponse>> GetRegisters(string businessName, LocationSetup loc, CancellationToken cancellationToken)
        {
            // Code starts as "" so responses built before any body is read carry an empty Message.
            var customRequest = new CustomRequest { Code = "" };
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetRegisters";

            // Starting from an empty list means every return, including early and failure returns,
            // hands back a list.
            var registers = new List<Register>();

            try
            {
                // The offline check comes before AddToken and the request, so no HTTP call is made
                // and PA0005 is returned at once.
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create(registers, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customRequest.Code });

                // Runs after the offline check and before the request is sent.
                AddToken(businessName, true);

                // The caller's token is passed to PostAsync, so cancelling it aborts the call. The
                // using block disposes the response on every return inside it.
                using (var response = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    // Check for Unauthorized!!!
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(registers, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customRequest.Code });

                    // The body is read only after the 401 check, so a PA0001 response always has
                    // an empty Message.
                    string content = await response.Content.ReadAsStringAsync();
                    // An empty body gives a fresh CustomRequest instead of a deserialized one. A
                    // body that is not valid JSON throws here and ends up as PA0006.
                    customRequest = !string.IsNullOrEmpty(content) ? JsonConvert.DeserializeObject<CustomRequest>(content.ToString()) : new CustomRequest();

                    // A non-success status gives PA0002, and its Message still carries the Code
                    // parsed from the error body. A success status whose envelope reports failure
                    // gives PA0007 instead.
                    if (response.IsSuccessStatusCode)
                    {
                        if (customRequest.Success)
                        {
                            // Data is parsed a second time as a register list; a null Data gives
                            // an empty list.
                            registers = customRequest.Data != null && !string.IsNullOrEmpty(customRequest.Data.ToString()) ? JsonConvert.DeserializeObject<List<Register>>(customRequest.Data.ToString()) : new List<Register>();

                            // PA0004 marks success. The list may be empty if Data was null or
                            // blank.
                            return Tuple.Create(registers, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customRequest.Code });
                        }
                        else
                            return Tuple.Create(registers, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                    }
                    else
                        return Tuple.Create(registers, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // A TimeoutException or the client's timeout maps to PA0003. A cancelled token
                // lands in the catch-all below as PA0006.
                return Tuple.Create(registers, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customRequest.Code });
            }
            catch (Exception)
            {
                // Any exception the filter above does not take lands here: JSON errors, a
                // conversion failure, or a cancelled caller token. Message holds Code only if the
                // envelope was already parsed.
                return Tuple.Create(registers, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customRequest.Code });
            }
        }

        /// <summary>
        /// Same flow as GetRegisters, but it sends a PUT to AddRegister and returns the envelope's
        /// Data as a long.
        /// </summary>
        public async Task<Tuple<long, CustomResponse>> Add(string businessName, LocationSetup loc, CancellationToken cancellationToken)
        {
            var customRequest = new CustomRequest { Code = "" };
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/AddRegister";
            // Stays 0 on every path that does not reach a successful envelope.
            var registered = 0L;

            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customRequest.Code });

                AddToken(businessName, true);

                // The only differences from GetRegisters are PutAsync and the AddRegister path.
                // The status mapping is the same.
                using (var response = await ApiClient.PutAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    // Check for Unauthorized!!!
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customRequest.Code });

                    string content = await response.Content.ReadAsStringAsync();
                    customRequest = !string.IsNullOrEmpty(content) ? JsonConvert.DeserializeObject<CustomRequest>(content.ToString()) : new CustomRequest();

                    if (response.IsSuccessStatusCode)
                    {
                        if (customRequest.Success)
                        {
                            // Convert.ToInt64 turns a null Data into 0 and a numeric value such as
                            // 42 into 42L. A value that cannot be converted throws and is returned
                            // as PA0006.
                            registered = Convert.ToInt64(customRequest.Data);

                            return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customRequest.Code });
                        }
                        else
                            return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                    }
                    else
                        return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // A TaskCanceledException while the caller's token is not cancelled is taken as
                // the client timing out, so it maps to PA0003 like an explicit TimeoutException.
                return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customRequest.Code });
            }
            catch (Exception)
            {
                // A cancelled caller token, a bad JSON body, or a failed Data conversion all end
                // here with registered still 0.
                return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customRequest.Code });
            }
        }

        /// <summary>
        /// Posts the location setup after normalizing its phone, and returns the envelope's Data as
        /// a long, with the same status mapping as Add.
        /// </summary>
        public async Task<Tuple<long, CustomResponse>> SetLocationSetup(string businessName, LocationSetup loc, CancellationToken cancellationToken)
        {
            var customRequest = new CustomRequest { Code = "" };
            // This runs before the try block, so an exception from it reaches the caller instead
            // of becoming PA0006. The normalized phone is the one serialized into the request.
            loc.Phone = loc.Phone.ToUnFormattedPhone();
            // The endpoint path is built fresh on each call from the current account host.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetLocationSetup";
            var registered = 0L;

            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customRequest.Code });

                AddToken(businessName, true);

                // Uses POST, unlike Add, which sends a PUT with the same location body.
                using (var response = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    // Check for Unauthorized!!!
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customRequest.Code });

                    string content = await response.Content.ReadAsStringAsync();
                    customRequest = !string.IsNullOrEmpty(content) ? JsonConvert.DeserializeObject<CustomRequest>(content.ToString()) : new CustomRequest();

                    if (response.IsSuccessStatusCode)
                    {
                        if (customRequest.Success)
                        {
                            // Converted exactly as in Add: a null Data gives 0, and a non-numeric
                            // value throws and maps to PA0006.
                            registered = Convert.ToInt64(customRequest.Data);

                            return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customRequest.Code });
                        }
                        else
                            return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                    }
                    else
                        return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Reached only by a TimeoutException, or by a cancellation while the caller's
                // token is not cancelled.
                return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customRequest.Code });
            }
            catch (Exception)
            {
                // Also catches a cancelled caller token, so callers see PA0006 rather than a
                // thrown exception.
                return Tuple.Create(registered, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customRequest.Code });
            }
        }

        /// <summary>
        /// Sends all the given locations in one PUT wrapped in a LocationRequest. It returns only
        /// the outcome and reads no Data from the reply.
        /// </summary>
        public async Task<CustomResponse> EditLocationSetup(string userId, string businessName, string industry, List<LocationSetup> locs, CancellationToken cancellationToken)
        {
            // Keeps Code "" so early failure responses have an empty Message, as in the other
            // calls.
            var customRequest = new CustomRequest { Code = "" };
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/EditLocationSetup";

            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                    return new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customRequest.Code };

                // The token is added using GlobalVariables.Instance.BusinessName, not the
                // businessName parameter. The parameter is used only inside the request body.
                AddToken(GlobalVariables.Instance.BusinessName, true);
                // The user, business, industry and full location list go in one body, so every
                // location is sent in a single request.
                var request = new LocationRequest { UserID = userId, BusinessName = businessName, Industry = industry, LocationSetup = locs };

                // The request object is serialized here, inside the try, so a serialization error
                // is returned as PA0006.
                using (var response = await ApiClient.PutAsync(path, new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    // Check for Unauthorized!!!
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                        return new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customRequest.Code };

                    // As in the other calls, the body is read only after the 401 check, and an
                    // empty body yields a fresh CustomRequest.
                    string content = await response.Content.ReadAsStringAsync();
                    customRequest = !string.IsNullOrEmpty(content) ? JsonConvert.DeserializeObject<CustomRequest>(content.ToString()) : new CustomRequest();

                    if (response.IsSuccessStatusCode)
                    {
                        // Without a payload, success depends only on the envelope flag: PA0004
                        // when true, PA0007 when false.
                        if (customRequest.Success)
                            return new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customRequest.Code };
                        else
                            return new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code };
                    }
                    else
                        return new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code };
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // This timeout mapping is the same as in the other calls, and it keeps any Code
                // already parsed from the reply.
                return new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customRequest.Code };
            }
            catch (Exception)
            {
                // Returns PA0006 for any other exception, including a cancelled caller token,
                // instead of letting it reach the caller.
                return new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customRequest.Code };
            }
        }
    }
}
