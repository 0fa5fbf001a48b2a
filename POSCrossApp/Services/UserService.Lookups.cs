/*
 * Fetches account lookup data from the account host: the businesses for a user, a location's
 * setup, a register for a location, and a card-processing configuration. Each of the four methods
 * runs the same sequence. It checks GlobalVariables.Instance.IsConnected, calls AddToken, posts a
 * JSON body and stops on a 401. It then parses the body as a CustomRequest envelope and
 * deserializes the envelope's Data into the target type. Results come back as a tuple of the data
 * and a CustomResponse whose ErrorCode and ResponseCode name the path taken. The data item starts
 * as a fresh default instance and is replaced only on the success path.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using POSCrossApp.Enums;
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
        /// Posts the user id and business name as a BusinessRequest to GetBusinessInfo and returns
        /// the businesses found. The list stays empty on every path except a success whose Data is
        /// not null or empty, so callers must read the CustomResponse to tell an empty result from
        /// a failure.
        /// </summary>
        public async Task<Tuple<List<BusinessSetup>, CustomResponse>> GetBusinessesAsync(string businessName, string userId, CancellationToken cancellationToken)
        {
            // res holds the parsed envelope; until a body is read it keeps this initial Code, and
            // that is what Message carries on the no-connection and 401 paths.
            CustomRequest res = new() { Code = "" };
            var url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetBusinessInfo";
            List<BusinessSetup> data = new();
            try
            {
                // When offline, no request is made and the empty list comes back with PA0005
                // NoInternet.
                if (GlobalVariables.Instance.IsConnected)
                {
                    // AddToken gets the business name passed in by the caller, not the one held in
                    // GlobalVariables as the location and register lookups use.
                    AddToken(businessName, true);
                    var content = new BusinessRequest() { UserId = userId, CompanyName = businessName };
                    var requestContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
                    using var response = await ApiClient.PostAsync(url, requestContent, cancellationToken);
                    // A 401 returns before the body is read, so Message carries the initial Code
                    // rather than one from the server.
                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = res.Code });
                    }

                    var resData = await response.Content.ReadAsStringAsync();
                    // An empty body yields a default CustomRequest, so Success is left at its
                    // default and Data is unset; a null Data gives the empty result.
                    CustomRequest result = string.IsNullOrEmpty(resData) ? new() : JsonConvert.DeserializeObject<CustomRequest>(resData.ToString());
                    res = result;
                    // There are two failure layers: a non-2xx status gives PA0002, and a 2xx whose
                    // envelope has Success false gives PA0007. Both map to ServerError and carry
                    // the server's Code as Message.
                    if (response.IsSuccessStatusCode)
                    {
                        if (res.Success)
                        {
                            // Data is turned back into text with ToString and parsed again as a
                            // list. For example, Data holding a two-element JSON array yields two
                            // BusinessSetup items, while null or empty-text Data yields an empty
                            // list that is still reported as PA0004 Success.
                            var bs = res.Data == null || string.IsNullOrEmpty(res.Data.ToString()) ? new List<BusinessSetup>() : JsonConvert.DeserializeObject<List<BusinessSetup>>(res.Data.ToString());
                            data = bs;
                            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = res.Code });
                        }
                        else
                        {
                            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = res.Code });
                        }
                    }
                    else
                    {
                        return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = res.Code });
                    }

                }
                else
                {
                    return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = res.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // A TimeoutException or a client timeout maps here; a cancellation through the
                // caller's token is left out and falls through to InternalError.
                return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = res.Code });

            }
            catch (Exception ex)
            {

            }
            // Reached when any exception other than a timeout is caught, such as a JSON parse
            // error, giving PA0006 InternalError; Message holds whatever res last held.
            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = res.Code });
        }

        /// <summary>
        /// Runs the same sequence against GetLocationSetup and posts an anonymous object, so the
        /// JSON body has a single locationId property named as written.
        /// </summary>
        public async Task<Tuple<LocationSetup, CustomResponse>> GetLocationSetupAsync(string locationId, CancellationToken cancellationToken)
        {
            CustomRequest res = new() { Code = "" };
            var url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetLocationSetup";
            LocationSetup data = new();
            try
            {
                if (GlobalVariables.Instance.IsConnected)
                {
                    // This needs the current business loaded in GlobalVariables. A null anywhere
                    // along this chain throws inside the try and ends as PA0006 InternalError, not
                    // NoInternet or ServerError.
                    AddToken(GlobalVariables.Instance.Business.Business.BusinessName, true);
                    var content = new { locationId };
                    var requestContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
                    using var response = await ApiClient.PostAsync(url, requestContent, cancellationToken);
                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = res.Code });
                    }

                    var resData = await response.Content.ReadAsStringAsync();
                    CustomRequest result = string.IsNullOrEmpty(resData) ? new() : JsonConvert.DeserializeObject<CustomRequest>(resData.ToString());
                    res = result;
                    // Like the business lookup, a failing HTTP status yields PA0002, and a 2xx
                    // with Success false yields PA0007.
                    if (response.IsSuccessStatusCode)
                    {
                        if (res.Success)
                        {
                            // A success with null or empty Data returns a default LocationSetup
                            // instead of null, so callers get an object on this path too.
                            var bs = res.Data == null || string.IsNullOrEmpty(res.Data.ToString()) ? new LocationSetup() : JsonConvert.DeserializeObject<LocationSetup>(res.Data.ToString());
                            data = bs;
                            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = res.Code });
                        }
                        else
                        {
                            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = res.Code });
                        }
                    }
                    else
                    {
                        return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = res.Code });
                    }

                }
                else
                {
                    // An offline call returns the default LocationSetup built at the start, paired
                    // with PA0005.
                    return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = res.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = res.Code });

            }
            catch (Exception ex)
            {

            }
            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = res.Code });
        }

        /// <summary>
        /// Posts the given location object, serialized in full, to GetRegisters and returns a
        /// single Register rather than a list. The token uses the business name from
        /// GlobalVariables.
        /// </summary>
        public async Task<Tuple<Models.RealmModels.Register, CustomResponse>> GetRegisterAsync(CommonModel.Entities.Account.LocationSetup loc, CancellationToken cancellationToken)
        {
            CustomRequest res = new() { Code = "" };
            var url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetRegisters";
            Models.RealmModels.Register data = new();
            try
            {
                if (GlobalVariables.Instance.IsConnected)
                {
                    // As in the location lookup, a missing current business throws here and is
                    // reported as PA0006.
                    AddToken(GlobalVariables.Instance.Business.Business.BusinessName, true);
                    var content = loc;
                    var requestContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
                    using var response = await ApiClient.PostAsync(url, requestContent, cancellationToken);
                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = res.Code });
                    }

                    // The body is read for every non-401 status, so a failing status can still
                    // carry the server's Code into Message.
                    var resData = await response.Content.ReadAsStringAsync();
                    CustomRequest result = string.IsNullOrEmpty(resData) ? new() : JsonConvert.DeserializeObject<CustomRequest>(resData.ToString());
                    res = result;
                    if (response.IsSuccessStatusCode)
                    {
                        if (res.Success)
                        {
                            // A single Register object is expected in Data; if Data holds a JSON
                            // array instead, Newtonsoft throws and the call ends as PA0006
                            // InternalError with the default Register.
                            var bs = res.Data == null || string.IsNullOrEmpty(res.Data.ToString()) ? new Models.RealmModels.Register() : JsonConvert.DeserializeObject<Models.RealmModels.Register>(res.Data.ToString());
                            data = bs;
                            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = res.Code });
                        }
                        else
                        {
                            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = res.Code });
                        }
                    }
                    else
                    {
                        return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = res.Code });
                    }

                }
                else
                {
                    return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = res.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = res.Code });

            }
            catch (Exception ex)
            {

            }
            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = res.Code });
        }

        /// <summary>
        /// Posts a partition key with RowKey set to an empty string to GetCCProcesConfig and
        /// returns one CCProcessConfig. Like GetBusinessesAsync, it takes the business name as an
        /// argument for AddToken instead of reading it from GlobalVariables.
        /// </summary>
        public async Task<Tuple<CCProcessConfig, CustomResponse>> GetCCProcesConfigAsync(string businessName, string partitionKey, CancellationToken cancellationToken)
        {
            CustomRequest res = new() { Code = "" };
            var url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetCCProcesConfig";
            CCProcessConfig data = new();
            try
            {
                if (GlobalVariables.Instance.IsConnected)
                {
                    AddToken(businessName, true);
                    // The anonymous object's property names become the JSON keys exactly as
                    // written, PartitionKey and RowKey.
                    var content = new { PartitionKey = partitionKey, RowKey = "" };
                    var requestContent = new StringContent(JsonConvert.SerializeObject(content), Encoding.UTF8, "application/json");
                    using var response = await ApiClient.PostAsync(url, requestContent, cancellationToken);
                    if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = res.Code });
                    }

                    var resData = await response.Content.ReadAsStringAsync();
                    CustomRequest result = string.IsNullOrEmpty(resData) ? new() : JsonConvert.DeserializeObject<CustomRequest>(resData.ToString());
                    res = result;
                    if (response.IsSuccessStatusCode)
                    {
                        if (res.Success)
                        {
                            // Null or empty Data on a successful envelope gives a default
                            // CCProcessConfig reported as PA0004 Success, so a caller cannot tell
                            // an absent configuration from a stored one by ResponseCode alone.
                            var bs = res.Data == null || string.IsNullOrEmpty(res.Data.ToString()) ? new CCProcessConfig() : JsonConvert.DeserializeObject<CCProcessConfig>(res.Data.ToString());
                            data = bs;
                            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = res.Code });
                        }
                        else
                        {
                            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = res.Code });
                        }
                    }
                    else
                    {
                        // A non-2xx status other than 401 lands here with PA0002 and the server's
                        // Code, if the body parsed.
                        return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = res.Code });
                    }

                }
                else
                {
                    return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = res.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // A timeout returns the default CCProcessConfig with PA0003; Message is the parsed
                // Code only if the envelope was assigned before the timeout.
                return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = res.Code });

            }
            catch (Exception ex)
            {

            }
            // Any other exception caught above ends here with the default CCProcessConfig and
            // PA0006 InternalError.
            return Tuple.Create(data, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = res.Code });
        }

    }
}
