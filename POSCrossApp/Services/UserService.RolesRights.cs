/*
 * Fetches a business's credit-card processing settings and its roles and rights from the account
 * host, each through the same request shape. Each method checks connectivity, calls AddToken with
 * a business name, sends the request, and treats the body as a CustomRequest envelope whose
 * Success flag and Data decide the result. Data's string form is deserialized again into the
 * payload type. Every method returns a tuple of the payload and a CustomResponse with an
 * ErrorCode/ResponseCode pair, and returns a value rather than throwing. Before any parse the
 * payload is a fresh default object or empty list, and Message is the envelope's Code.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Helpers;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.BindingModels;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RealmModels.Account.Auth;
using POSCrossApp.Models.RealmModels.Account.Permission;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using Logger = POSCrossApp.Helpers.Logger;

namespace POSCrossApp.Services
{

    public partial class UserService : ApiHelper, IUserService
    {
        /// <summary>
        /// Returns the CCProcessConfig for the given partition key, sending the POST under
        /// businessName rather than the globally selected business. On every failure path the
        /// config is a new, unfilled CCProcessConfig, so callers must check the ResponseCode before
        /// using it.
        /// </summary>
        public async Task<Tuple<CCProcessConfig, CustomResponse>> GetBusinessCCConfig(string businessName, string partitionKey, CancellationToken cancellationToken)
        {
            var customRequest = new CustomRequest
            {
                Code = ""
            };
            var uri = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetCreditcardProcessing";
            var ccConfig = new CCProcessConfig();
            try
            {
                // Returns PA0005/NoInternet without touching the network when the global
                // connectivity flag is off.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return Tuple.Create(ccConfig, new CustomResponse
                    {
                        ErrorCode = "PA0005",
                        ResponseCode = ResponseCode.NoInternet,
                        Message = customRequest.Code
                    });
                }

                // AddToken runs before each request, and here it takes the caller's businessName,
                // so the request is sent under whichever business the caller names.
                AddToken(businessName, true);
                // The body is a JSON object with a single PartitionKey property. The response is
                // disposed when the method returns.
                using var response = await ApiClient.PostAsync(uri, new StringContent(JsonConvert.SerializeObject(new
                {
                    PartitionKey = partitionKey
                }), System.Text.Encoding.UTF8, "application/json"), cancellationToken);

                // A 401 returns PA0001/UnAuthorized before the body is read, so Message still
                // holds the initial Code.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return Tuple.Create(ccConfig, new CustomResponse
                    {
                        ErrorCode = "PA0001",
                        ResponseCode = ResponseCode.UnAuthorized,
                        Message = customRequest.Code
                    });
                }
                var responseBody = await response.Content.ReadAsStringAsync();
                // An empty body yields a fresh CustomRequest instead of a null from
                // deserialization, so the Success check below never dereferences null.
                var r = !string.IsNullOrEmpty(responseBody) ? JsonConvert.DeserializeObject<CustomRequest>(responseBody) : new CustomRequest();
                customRequest = r;
                // HTTP status and envelope Success are checked separately. A 2xx with Success
                // false gives PA0007, any other non-401 status gives PA0002, and both are reported
                // as ServerError with the server's Code.
                if (response.IsSuccessStatusCode)
                {
                    if (customRequest.Success)
                    {
                        // Data is converted to a string and parsed a second time as JSON into the
                        // config. A null or empty Data still counts as success and returns a
                        // default CCProcessConfig.
                        var cc = customRequest.Data != null && !string.IsNullOrEmpty(customRequest.Data.ToString()) ? JsonConvert.DeserializeObject<CCProcessConfig>(customRequest.Data.ToString()) : new CCProcessConfig();
                        ccConfig = cc;

                        return Tuple.Create(ccConfig, new CustomResponse
                        {
                            ErrorCode = "PA0004",
                            ResponseCode = ResponseCode.Success,
                            Message = customRequest.Code
                        });
                    }

                    return Tuple.Create(ccConfig, new CustomResponse
                    {
                        ErrorCode = "PA0007",
                        ResponseCode = ResponseCode.ServerError,
                        Message = customRequest.Code
                    });
                }

                return Tuple.Create(ccConfig, new CustomResponse
                {
                    ErrorCode = "PA0002",
                    ResponseCode = ResponseCode.ServerError,
                    Message = customRequest.Code
                });
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(ccConfig, new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = customRequest.Code
                });
            }
            catch (Exception e)
            {
                Logger.WriteToLogFile(e, LogLevel.Error, e.Message);
            }
            return Tuple.Create(ccConfig, new CustomResponse
            {
                ErrorCode = "PA0006",
                ResponseCode = ResponseCode.InternalError,
                Message = customRequest.Code
            });
        }

        /// <summary>
        /// Returns the role list for the business currently stored in GlobalVariables, using a GET
        /// with no body. The call flow and error codes match GetBusinessCCConfig.
        /// </summary>
        public async Task<Tuple<List<Roles>, CustomResponse>> GetBusinessRoles(CancellationToken cancellationToken)
        {
            var customRequest = new CustomRequest
            {
                Code = ""
            };
            var uri = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetBusinessRoles";
            var roles = new List<Roles>();
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return Tuple.Create(roles, new CustomResponse
                    {
                        ErrorCode = "PA0005",
                        ResponseCode = ResponseCode.NoInternet,
                        Message = customRequest.Code
                    });
                }

                // The business name comes from GlobalVariables.Instance.Business.Business, so a
                // business must already be loaded there before this is called. A null in that
                // chain throws, and the general catch turns it into PA0006.
                AddToken(GlobalVariables.Instance.Business.Business.BusinessName, true);
                using var response = await ApiClient.GetAsync(uri, cancellationToken);

                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return Tuple.Create(roles, new CustomResponse
                    {
                        ErrorCode = "PA0001",
                        ResponseCode = ResponseCode.UnAuthorized,
                        Message = customRequest.Code
                    });
                }
                var responseBody = await response.Content.ReadAsStringAsync();
                // Same envelope parse as the other methods: an empty body becomes a fresh
                // CustomRequest.
                var r = !string.IsNullOrEmpty(responseBody) ? JsonConvert.DeserializeObject<CustomRequest>(responseBody) : new CustomRequest();
                customRequest = r;
                if (response.IsSuccessStatusCode)
                {
                    if (customRequest.Success)
                    {
                        // The payload is wrapped in a RoleReq, and only its Role list is returned.
                        // When Data is missing, a new RoleReq is used instead.
                        var roleReq = customRequest.Data != null && !string.IsNullOrEmpty(customRequest.Data.ToString()) ? JsonConvert.DeserializeObject<RoleReq>(customRequest.Data.ToString()) : new RoleReq();
                        roles = roleReq.Role;

                        return Tuple.Create(roles, new CustomResponse
                        {
                            ErrorCode = "PA0004",
                            ResponseCode = ResponseCode.Success,
                            Message = customRequest.Code
                        });
                    }

                    return Tuple.Create(roles, new CustomResponse
                    {
                        ErrorCode = "PA0007",
                        ResponseCode = ResponseCode.ServerError,
                        Message = customRequest.Code
                    });
                }

                return Tuple.Create(roles, new CustomResponse
                {
                    ErrorCode = "PA0002",
                    ResponseCode = ResponseCode.ServerError,
                    Message = customRequest.Code
                });
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(roles, new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = customRequest.Code
                });
            }
            catch (Exception e)
            {
                Logger.WriteToLogFile(e, LogLevel.Error, e.Message);
            }
            return Tuple.Create(roles, new CustomResponse
            {
                ErrorCode = "PA0006",
                ResponseCode = ResponseCode.InternalError,
                Message = customRequest.Code
            });
        }

        /// <summary>
        /// Returns the rights list, read from the RightReq wrapper's Right property. It uses a POST
        /// under the globally selected business, and its error codes match the other two methods.
        /// </summary>
        public async Task<Tuple<List<Rights>, CustomResponse>> GetBusinessRights(CancellationToken cancellationToken)
        {
            var customRequest = new CustomRequest
            {
                Code = ""
            };
            var uri = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetBusinessRights";
            var rights = new List<Rights>();
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return Tuple.Create(rights, new CustomResponse
                    {
                        ErrorCode = "PA0005",
                        ResponseCode = ResponseCode.NoInternet,
                        Message = customRequest.Code
                    });
                }

                // As in GetBusinessRoles, this needs GlobalVariables.Instance.Business.Business to
                // be populated before the call.
                AddToken(GlobalVariables.Instance.Business.Business.BusinessName, true);
                // The request body is a JSON object with a UserID property set to the fixed value
                // 1. The caller cannot pass in a user.
                using var response = await ApiClient.PostAsync(uri, new StringContent(JsonConvert.SerializeObject(new
                {
                    UserID = 1
                }), System.Text.Encoding.UTF8, "application/json"), cancellationToken);

                // As in the other methods, a 401 short-circuits before the body is read.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    return Tuple.Create(rights, new CustomResponse
                    {
                        ErrorCode = "PA0001",
                        ResponseCode = ResponseCode.UnAuthorized,
                        Message = customRequest.Code
                    });
                }
                var responseBody = await response.Content.ReadAsStringAsync();
                var r = !string.IsNullOrEmpty(responseBody) ? JsonConvert.DeserializeObject<CustomRequest>(responseBody) : new CustomRequest();
                customRequest = r;
                if (response.IsSuccessStatusCode)
                {
                    if (customRequest.Success)
                    {
                        // Same two-step parse as the other methods: the string form of Data is
                        // deserialized into RightReq, and a new RightReq is used when Data is null
                        // or empty.
                        var rightReq = customRequest.Data != null && !string.IsNullOrEmpty(customRequest.Data.ToString()) ? JsonConvert.DeserializeObject<RightReq>(customRequest.Data.ToString()) : new RightReq();
                        // The initial empty list is replaced by RightReq.Right, and that value is
                        // returned with PA0004/Success.
                        rights = rightReq.Right;

                        return Tuple.Create(rights, new CustomResponse
                        {
                            ErrorCode = "PA0004",
                            ResponseCode = ResponseCode.Success,
                            Message = customRequest.Code
                        });
                    }

                    return Tuple.Create(rights, new CustomResponse
                    {
                        ErrorCode = "PA0007",
                        ResponseCode = ResponseCode.ServerError,
                        Message = customRequest.Code
                    });
                }

                return Tuple.Create(rights, new CustomResponse
                {
                    ErrorCode = "PA0002",
                    ResponseCode = ResponseCode.ServerError,
                    Message = customRequest.Code
                });
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(rights, new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = customRequest.Code
                });
            }
            catch (Exception e)
            {
                // The exception is logged and swallowed. Execution then reaches the
                // PA0006/InternalError return, which is the single exit for any exception outside
                // the timeout filter, including cancellation requested by the caller.
                Logger.WriteToLogFile(e, LogLevel.Error, e.Message);
            }
            return Tuple.Create(rights, new CustomResponse
            {
                ErrorCode = "PA0006",
                ResponseCode = ResponseCode.InternalError,
                Message = customRequest.Code
            });
        }
    }
}
