/*
 * Calls three HTTP endpoints on the account and auth hosts and turns each outcome into a tuple of
 * a payload and a CustomResponse status. Each method follows the same path: check connectivity,
 * call AddToken, POST a JSON body, parse the reply as a CustomRequest envelope, then deserialize
 * the envelope's Data into the payload type. On every non-success path the payload is the empty
 * instance created at the start. The status Message carries the envelope's Code, which stays empty
 * until a reply body has been parsed.
 */
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace POSCrossApp.Services
{
    public partial class UserService : ApiHelper, IUserService
    {
        /// <summary>
        /// Returns the locations for the given setup, which is sent as the request body, with a
        /// status: PA0005 offline, PA0001 on HTTP 401, PA0004 success, PA0007 when HTTP succeeded
        /// but the envelope reports failure, PA0002 for other HTTP failures, PA0003 on timeout and
        /// PA0006 for any other exception.
        /// </summary>
        public async Task<Tuple<List<LocationSetup>, CustomResponse>> GetLocationByRegionIdAsync(string businessName, CommonModel.Entities.Account.LocationSetup loc, CancellationToken cancellationToken)
        {
            // Code starts empty, so every return made before a reply body is parsed carries an
            // empty Message.
            var customRequest = new CustomRequest() { Code = "" };
            var url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetLocationSetup";
            var listOfLocations = new List<LocationSetup>();

            try
            {
                // The offline check comes before AddToken, so no token is set and no request is
                // sent when there is no connection.
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create(listOfLocations, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customRequest.Code });

                AddToken(businessName, true);
                using (var response = await ApiClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    // The 401 check runs before the body is read, so unauthorized replies always
                    // return an empty Message.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listOfLocations, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customRequest.Code });

                    var result = await response.Content.ReadAsStringAsync();
                    // An empty body yields a default envelope, so Success reads false; a 2xx reply
                    // with no body therefore returns PA0007.
                    customRequest = !string.IsNullOrEmpty(result) ? JsonConvert.DeserializeObject<CustomRequest>(result.ToString()) : new CustomRequest();

                    if (response.IsSuccessStatusCode)
                    {
                        if (customRequest.Success)
                        {
                            // Data is turned into a string and deserialized a second time. When
                            // Data is null or its string is empty, an empty list comes back with
                            // PA0004 rather than an error.
                            listOfLocations = customRequest.Data != null && !string.IsNullOrEmpty(customRequest.Data.ToString())
                                ? JsonConvert.DeserializeObject<List<LocationSetup>>(customRequest.Data.ToString())
                                : new List<LocationSetup>();

                            return Tuple.Create(listOfLocations, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customRequest.Code });
                        }

                        return Tuple.Create(listOfLocations, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                    }

                    return Tuple.Create(listOfLocations, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // A TaskCanceledException counts as a timeout only when the caller's token was not
                // cancelled. If the caller cancels the token, the filter fails, the generic catch
                // below handles it, and the result is PA0006, not PA0003.
                return Tuple.Create(listOfLocations, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customRequest.Code });
            }
            catch (Exception)
            {
                // Every other exception, including a JSON deserialization error, is caught here.
                // Control then falls through to the final PA0006 return, keeping the payload and
                // Message as they stood when the exception was thrown.
                await Task.Delay(0);
            }

            return Tuple.Create(listOfLocations, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customRequest.Code });
        }

        /// <summary>
        /// Signs in with a user name and password. Unlike the other two methods, it passes an empty
        /// business name and false to AddToken and has no separate 401 branch, so an unauthorized
        /// reply maps to PA0002 with the parsed Code.
        /// </summary>
        public async Task<Tuple<UserRensponse, CustomResponse>> UserAuthenticationAsync(string userName, string password, CancellationToken cancellationToken)
        {
            var customRequest = new CustomRequest() { Code = "" };
            var url = $"{GlobalVariables.Instance.GetHost(Hosts.AuthHost)}/SignIn";
            var userRensponse = new UserRensponse();

            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create(userRensponse, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customRequest.Code });

                AddToken("", false);
                // The credentials travel as a UserLogIn object serialized into the JSON body.
                var request = new UserLogIn { Username = userName, Password = password };
                using (var response = await ApiClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    var result = await response.Content.ReadAsStringAsync();
                    customRequest = !string.IsNullOrEmpty(result) ? JsonConvert.DeserializeObject<CustomRequest>(result.ToString()) : new CustomRequest();

                    if (response.IsSuccessStatusCode)
                    {
                        if (customRequest.Success)
                        {
                            // When the envelope succeeds but Data is null or empty, a blank
                            // UserRensponse is returned with PA0004, so a success status does not
                            // guarantee populated fields.
                            userRensponse = customRequest.Data != null && !string.IsNullOrEmpty(customRequest.Data.ToString())
                                ? JsonConvert.DeserializeObject<UserRensponse>(customRequest.Data.ToString())
                                : new UserRensponse();

                            return Tuple.Create(userRensponse, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customRequest.Code });
                        }

                        return Tuple.Create(userRensponse, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                    }

                    return Tuple.Create(userRensponse, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(userRensponse, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customRequest.Code });
            }
            catch (Exception)
            {
                await Task.Delay(0);
            }

            // Only reached after the generic catch has swallowed an exception that was not classed
            // as a timeout.
            return Tuple.Create(userRensponse, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customRequest.Code });
        }

        /// <summary>
        /// Looks up one user by name through the account host's B2CGraphClientApi endpoint. It
        /// calls AddToken with the business name held in GlobalVariables rather than taking it as a
        /// parameter.
        /// </summary>
        public async Task<Tuple<User, CustomResponse>> GetUserByUserNameAsync(string userName, CancellationToken cancellationToken)
        {
            var customRequest = new CustomRequest() { Code = "" };
            var url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/B2CGraphClientApi";
            var user = new User();

            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create(user, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customRequest.Code });

                AddToken(GlobalVariables.Instance.BusinessName, true);

                // The body pairs a fixed Name string with the user name wrapped in a UserName
                // object.
                var request = new UserInfo
                {
                    Name = "GETUSERBYUSERNAME",
                    User = new UserName { Username = userName },
                };

                using (var response = await ApiClient.PostAsync(url, new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json"), cancellationToken))
                {
                    // As in the location lookup, a 401 returns before the body is read, so its
                    // Message is empty.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(user, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customRequest.Code });

                    var result = await response.Content.ReadAsStringAsync();
                    customRequest = !string.IsNullOrEmpty(result) ? JsonConvert.DeserializeObject<CustomRequest>(result.ToString()) : new CustomRequest();

                    if (response.IsSuccessStatusCode)
                    {
                        if (customRequest.Success)
                        {
                            // A successful envelope with no Data gives a blank User with PA0004,
                            // the same as the other two methods.
                            user = customRequest.Data != null && !string.IsNullOrEmpty(customRequest.Data.ToString())
                                ? JsonConvert.DeserializeObject<User>(customRequest.Data.ToString())
                                : new User();

                            return Tuple.Create(user, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customRequest.Code });
                        }

                        return Tuple.Create(user, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                    }

                    return Tuple.Create(user, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customRequest.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(user, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customRequest.Code });
            }
            catch (Exception)
            {
                await Task.Delay(0);
            }

            // The fallback status for exceptions caught above; user is still the blank instance
            // unless the exception came after its assignment.
            return Tuple.Create(user, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customRequest.Code });
        }
    }
}
