/*
 * Calls the account host to read a business's location setup and to write its cash-drop,
 * cash-handling and security settings. Every method follows the same order: check connectivity,
 * set the token for businessName, send the HTTP request, then turn the HTTP status and the parsed
 * body into a CustomResponse with an ErrorCode and ResponseCode pair. The server's reply is read
 * as a CustomRequest, whose Code becomes the Message of the result. The pairs are PA0005
 * NoInternet, PA0001 UnAuthorized, PA0004 Success, PA0007 and PA0002 ServerError, PA0003 TimeOut
 * and PA0006 InternalError.
 */
namespace POSCrossApp.Services
{
    using CommonModel.Entities.Account;
    using POSCrossApp.Enums;
    using POSCrossApp.Interfaces;
    using POSCrossApp.Models.RequestModels;
    using POSCrossApp.Models.ResponseModels;
    using POSCrossApp.Utilities;
    using System;
    using System.Net;
    using System.Net.Http;
    using System.Text;
    using System.Threading.Tasks;

    public partial class UserService : ApiHelper, IUserService    
    {
        /// <summary>
        /// Get Business Config
        /// </summary>
        /// <param name="businessName"></param>
        /// <returns></returns>
        public async Task<Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>> GetBusinessConfig(string businessName,
            System.Threading.CancellationToken cancellationToken
            )
        {
            // request holds the server envelope; it starts with Code set to empty, so any path
            // that returns before the body is parsed reports an empty Message.
            var request = new CustomRequest()
            {
                Code = ""
            };
            // GET endpoint on the account host; it takes no query parameters, so the business is
            // identified only through the token added below.
            var url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetBusinessConfig";
            // On every path except a successful parse, Item1 of the returned tuple is this empty
            // LocationSetup, not null, so callers always get an object and must check Item2 to
            // tell real data from defaults.
            var response = new POSCrossApp.Models.RealmModels.LocationSetup();

            try
            {
                // When offline, no request is made and no token is added.
                if (GlobalVariables.Instance.IsConnected == false)
                {
                    return Tuple.Create(response, new CustomResponse
                    {
                        ErrorCode = "PA0005",
                        ResponseCode = ResponseCode.NoInternet,
                        Message = request.Code
                    });
                }

                // The token is set for this business before each call and after the offline check,
                // so every request made here carries the businessName passed in.
                AddToken(businessName, true);

                // The cancellation token goes to the HTTP call; a cancelled or timed-out request
                // surfaces as TaskCanceledException and is reported by the TimeOut branch below.
                using var result = await ApiClient.GetAsync(url, cancellationToken);
                // 401 is checked before the body is read, so an unauthorized reply never reaches
                // the JSON parse and its Message stays empty.
                if (result.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return Tuple.Create(response, new CustomResponse
                    {
                        ErrorCode = "PA0001",
                        ResponseCode = ResponseCode.UnAuthorized,
                        Message = request.Code
                    });
                }

                var content = await result.Content.ReadAsStringAsync();

                // An empty body yields a fresh CustomRequest, so the Success and Code of a default
                // envelope decide the result; a body that is not valid JSON throws here and ends
                // in the PA0006 path.
                request = (!string.IsNullOrEmpty(content)) 
                    ? Newtonsoft.Json.JsonConvert.DeserializeObject<CustomRequest>(content.ToString())
                    : new CustomRequest();

                // HTTP status and the envelope's Success flag are checked separately: a 2xx with
                // Success false gives PA0007, a non-2xx gives PA0002, and both count as
                // ServerError.
                if (result.IsSuccessStatusCode)
                {
                    if (request.Success)
                    {
                        // Data is passed on as a JSON string and parsed a second time into
                        // LocationSetup. Missing Data takes the empty-string branch.
                        response = (request.Data != null && !string.IsNullOrEmpty(request.Data.ToString())) 
                            ? Newtonsoft.Json.JsonConvert.DeserializeObject<POSCrossApp.Models.RealmModels.LocationSetup>(request.Data.ToString())
                            : new POSCrossApp.Models.RealmModels.LocationSetup();

                        return Tuple.Create(response, new CustomResponse
                        {
                            ErrorCode = "PA0004",
                            ResponseCode = ResponseCode.Success,
                            Message = request.Code
                        });
                    }

                    // Success status but the server reported failure; the empty LocationSetup is
                    // returned with the server's Code as Message.
                    return Tuple.Create(response, new CustomResponse
                    {
                        ErrorCode = "PA0007",
                        ResponseCode = ResponseCode.ServerError,
                        Message = request.Code
                    });
                }

                // Non-2xx other than 401, for example 500 or 404; the body was still parsed, so
                // Message carries whatever Code the server sent.
                return Tuple.Create(response, new CustomResponse
                {
                    ErrorCode = "PA0002",
                    ResponseCode = ResponseCode.ServerError,
                    Message = request.Code
                });
            }
            catch (Exception eTimeOut) when (eTimeOut is TimeoutException || eTimeOut is TaskCanceledException)
            {
                // Also reached when the caller cancels through cancellationToken, since that
                // raises TaskCanceledException too, so cancellation is reported as TimeOut.
                return Tuple.Create(response, new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = request.Code
                });
            }
            catch (Exception ex)
            {
            }

            // Any other exception falls through to here; if it was thrown after the envelope was
            // parsed, for example while parsing Data, Message still holds the server's Code.
            return Tuple.Create(response, new CustomResponse
            {
                ErrorCode = "PA0006",
                ResponseCode = ResponseCode.InternalError,
                Message = request.Code
            });
        }

        /// <summary>
        /// Sends the given setup as JSON with PUT to SetCashDropConfig and returns only a status;
        /// unlike GetBusinessConfig, the envelope's Data is never read.
        /// </summary>
        public async Task<CustomResponse> SetCashDropConfig(string businessName, LocationSetup loc,
            System.Threading.CancellationToken cancellationToken
            )
        {
            // As in GetBusinessConfig, Message stays empty for the offline, 401 and
            // early-exception paths.
            var request = new CustomRequest()
            {
                Code = ""
            };
            // The parameter type here is the LocationSetup resolved by this file's usings, while
            // GetBusinessConfig names the RealmModels type in full.
            var Url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/SetCashDropConfig";

            try
            {
                if (GlobalVariables.Instance.IsConnected == false)
                {
                    return new CustomResponse
                    {
                        ErrorCode = "PA0005",
                        ResponseCode = ResponseCode.NoInternet,
                        Message = request.Code
                    };
                }

                // The token is set before serializing, so it is applied even if serializing loc
                // later throws and the call ends in PA0006.
                AddToken(businessName, true);
                // The whole loc object is serialized; the server receives every property
                // Newtonsoft writes, not just the cash-drop fields.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(loc);
                var postData = new StringContent(json, Encoding.UTF8, "application/json");
                // PUT with a UTF-8 JSON body; the response is disposed when the method returns
                // through any path.
                using var result = await ApiClient.PutAsync(Url, postData, cancellationToken);
                // Same 401 short-circuit as the GET: the body is not read and Message is empty.
                if (result.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return new CustomResponse
                    {
                        ErrorCode = "PA0001",
                        ResponseCode = ResponseCode.UnAuthorized,
                        Message = request.Code
                    };
                }

                var content = await result.Content.ReadAsStringAsync();

                // An empty reply body gives a default envelope, so the outcome on a 2xx then
                // depends on the default Success value of CustomRequest.
                request = (!string.IsNullOrEmpty(content))
                    ? Newtonsoft.Json.JsonConvert.DeserializeObject<CustomRequest>(content.ToString())
                    : new CustomRequest();

                if (result.IsSuccessStatusCode)
                {
                    // Only the envelope's Success flag tells success from PA0007; the HTTP status
                    // alone is not enough.
                    if (request.Success)
                    {
                        return new CustomResponse
                        {
                            ErrorCode = "PA0004",
                            ResponseCode = ResponseCode.Success,
                            Message = request.Code
                        };
                    }

                    // 2xx with Success false: the server's Code is passed back as Message so the
                    // caller can show why.
                    return new CustomResponse
                    {
                        ErrorCode = "PA0007",
                        ResponseCode = ResponseCode.ServerError,
                        Message = request.Code
                    };
                }

                // Non-2xx replies other than 401 end here with the parsed Code, if the body had
                // one.
                return new CustomResponse
                {
                    ErrorCode = "PA0002",
                    ResponseCode = ResponseCode.ServerError,
                    Message = request.Code
                };
            }
            catch (Exception eTimeOut) when (eTimeOut is TimeoutException || eTimeOut is TaskCanceledException)
            {
                // Caller cancellation and HTTP timeouts both land here and cannot be told apart by
                // the result.
                return new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = request.Code
                };
            }
            catch (Exception ex)
            {
            }

            // Reached only after an exception that is not a timeout or cancellation, including
            // network failures and JSON errors.
            return new CustomResponse
            {
                ErrorCode = "PA0006",
                ResponseCode = ResponseCode.InternalError,
                Message = request.Code
            };
        }

        /// <summary>
        /// Same flow as SetCashDropConfig with the SetCashHandlingConfig endpoint; the same result
        /// codes and Message rules apply.
        /// </summary>
        public async Task<CustomResponse> SetCashHandlingConfig(string businessName, LocationSetup loc,
    System.Threading.CancellationToken cancellationToken
    )
        {
            var request = new CustomRequest()
            {
                Code = ""
            };
            var Url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/SetCashHandlingConfig";

            try
            {
                if (GlobalVariables.Instance.IsConnected == false)
                {
                    return new CustomResponse
                    {
                        ErrorCode = "PA0005",
                        ResponseCode = ResponseCode.NoInternet,
                        Message = request.Code
                    };
                }

                AddToken(businessName, true);
                // Serialized in full, as in SetCashDropConfig, so both endpoints receive the same
                // document and pick out their own fields on the server.
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(loc);
                var postData = new StringContent(json, Encoding.UTF8, "application/json");
                using var result = await ApiClient.PutAsync(Url, postData, cancellationToken);
                if (result.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return new CustomResponse
                    {
                        ErrorCode = "PA0001",
                        ResponseCode = ResponseCode.UnAuthorized,
                        Message = request.Code
                    };
                }

                var content = await result.Content.ReadAsStringAsync();

                request = (!string.IsNullOrEmpty(content))
                    ? Newtonsoft.Json.JsonConvert.DeserializeObject<CustomRequest>(content.ToString())
                    : new CustomRequest();

                if (result.IsSuccessStatusCode)
                {
                    if (request.Success)
                    {
                        return new CustomResponse
                        {
                            ErrorCode = "PA0004",
                            ResponseCode = ResponseCode.Success,
                            Message = request.Code
                        };
                    }

                    return new CustomResponse
                    {
                        ErrorCode = "PA0007",
                        ResponseCode = ResponseCode.ServerError,
                        Message = request.Code
                    };
                }

                return new CustomResponse
                {
                    ErrorCode = "PA0002",
                    ResponseCode = ResponseCode.ServerError,
                    Message = request.Code
                };
            }
            catch (Exception te) when (te is TimeoutException || te is TaskCanceledException)
            {
                // TimeoutException or TaskCanceledException, including caller cancellation, map to
                // PA0003.
                return new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = request.Code
                };
            }
            catch (Exception ex)
            {
            }

            // Fallback for all other exceptions; Message is empty unless the envelope had already
            // been parsed.
            return new CustomResponse
            {
                ErrorCode = "PA0006",
                ResponseCode = ResponseCode.InternalError,
                Message = request.Code
            };
        }


        /// <summary>
        /// Same flow as the other setters, sending loc to SetSecurityConfig; it returns only the
        /// mapped CustomResponse.
        /// </summary>
        public async Task<CustomResponse> SetSecurityConfig(string businessName, LocationSetup loc,
            System.Threading.CancellationToken cancellationToken
            )
        {
            var request = new CustomRequest()
            {
                Code = ""
            };
            var Url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/SetSecurityConfig";

            try
            {
                if (GlobalVariables.Instance.IsConnected == false)
                {
                    return new CustomResponse
                    {
                        ErrorCode = "PA0005",
                        ResponseCode = ResponseCode.NoInternet,
                        Message = request.Code
                    };
                }

                AddToken(businessName, true);
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(loc);
                var postData = new StringContent(json, Encoding.UTF8, "application/json");
                // Uses PUT like the other setters; the reply is read only for its Success and
                // Code.
                using var result = await ApiClient.PutAsync(Url, postData, cancellationToken);
                if (result.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return new CustomResponse
                    {
                        ErrorCode = "PA0001",
                        ResponseCode = ResponseCode.UnAuthorized,
                        Message = request.Code
                    };
                }

                var content = await result.Content.ReadAsStringAsync();

                request = (!string.IsNullOrEmpty(content))
                    ? Newtonsoft.Json.JsonConvert.DeserializeObject<CustomRequest>(content.ToString())
                    : new CustomRequest();

                if (result.IsSuccessStatusCode)
                {
                    // Success here needs both a 2xx status and a true Success flag in the
                    // envelope.
                    if (request.Success)
                    {
                        return new CustomResponse
                        {
                            ErrorCode = "PA0004",
                            ResponseCode = ResponseCode.Success,
                            Message = request.Code
                        };
                    }

                    return new CustomResponse
                    {
                        ErrorCode = "PA0007",
                        ResponseCode = ResponseCode.ServerError,
                        Message = request.Code
                    };
                }

                return new CustomResponse
                {
                    ErrorCode = "PA0002",
                    ResponseCode = ResponseCode.ServerError,
                    Message = request.Code
                };
            }
            catch (Exception te) when (te is TimeoutException || te is TaskCanceledException)
            {
                return new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = request.Code
                };
            }
            catch (Exception ex)
            {
            }

            // Final fallback for unexpected exceptions, reported as InternalError with PA0006.
            return new CustomResponse
            {
                ErrorCode = "PA0006",
                ResponseCode = ResponseCode.InternalError,
                Message = request.Code
            };
        }
    }
}
