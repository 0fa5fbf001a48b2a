/*
 * Fetches the version records from the account host and returns them sorted by OrderNo, together
 * with a CustomResponse whose ErrorCode and ResponseCode pair names the outcome. It follows the
 * shared pattern: an offline check, then AddToken, an HTTP GET, an Unauthorized check, envelope
 * parsing, and the Success and Data checks. Every path returns whatever objRes holds at that
 * moment, which is the initial empty list unless the success branch has reassigned it.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace POSCrossApp.Services
{
    public class VersionInfoService : ApiHelper, IVersionInfoService
    {
        /// <summary>
        /// Takes no cancellation token, so the call can only end by completing, failing, or hitting
        /// the client's timeout.
        /// </summary>
        public async Task<Tuple<List<VersionInfo>, CustomResponse>> GetVersionInfo()
        {
            CustomRequest response = new CustomRequest { Code = "" };
            var serviceUrl = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetVersionInfo";
            List<VersionInfo> objRes = new List<VersionInfo>();
            try
            {
                if (GlobalVariables.Instance.IsConnected)
                {
                    AddToken(GlobalVariables.Instance.BusinessName);
                    using (var msg = await ApiClient.GetAsync(serviceUrl))
                    {
                        // The Unauthorized result carries the still-empty objRes and is returned
                        // before the body is read.
                        if (msg.StatusCode == HttpStatusCode.Unauthorized) return Tuple.Create(objRes, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });
                        string content = await msg.Content.ReadAsStringAsync();
                        response = !string.IsNullOrEmpty(content) ? JsonConvert.DeserializeObject<CustomRequest>(content.ToString()) : new CustomRequest();

                        if ((msg.IsSuccessStatusCode))
                        {
                            if (response.Success)
                            {
                                // A null Data gives an empty list; a JSON null deserialises to a
                                // null list, and the OrderBy on the next line then throws into the
                                // catch.
                                objRes = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<VersionInfo>>(response.Data.ToString()) : new List<VersionInfo>();
                                // OrderBy is a stable sort, so records that share an OrderNo keep
                                // the order the server sent them in.
                                objRes = objRes.OrderBy(x => x.OrderNo).ToList();
                                return Tuple.Create(objRes, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                            }
                            else
                            {
                                // A parsed envelope without Success returns the untouched empty
                                // list with PA0007.
                                return Tuple.Create(objRes, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                            }
                        }
                        else
                        {
                            return Tuple.Create(objRes, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                        }
                    }
                }
                else
                {
                    return Tuple.Create(objRes, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || te is TaskCanceledException)
            {
                return Tuple.Create(objRes, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code });
            }
            catch (Exception ex)
            {
            }
            return Tuple.Create(objRes, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code });
        }
    }
}
