/*
 * Posts a discount request (stage level, location, register) as JSON to the account host's
 * GetBusinessDiscounts endpoint and turns the result into a pair of a discount list and a status.
 * The list stays empty unless the server answers with a success status, its Success flag set and
 * non-empty data. The CustomResponse's ErrorCode and ResponseCode tell which path was taken: no
 * connection, 401, HTTP failure, server-side failure, success, timeout or any other exception. The
 * connection flag in GlobalVariables is checked first, so nothing is sent while offline.
 */
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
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
    public class DiscountService : ApiHelper, IDiscountService
    {
        public async Task<Tuple<List<Discount>, CustomResponse>> GetDiscounts(DiscountRequest disReq, CancellationToken cancellationToken)
        {
            // Holds the parsed reply, whose Code becomes Message in every returned status; it
            // starts with an empty Code for the paths that return before a reply is read.
            CustomRequest response = new CustomRequest { Code = "" };
            string url = $"{GlobalVariables.Instance.GetHost(Hosts.AccountHost)}/GetBusinessDiscounts";
            List<Discount> discounts = new List<Discount>();
            try
            {
                if (GlobalVariables.Instance.IsConnected)
                {
                    AddToken(GlobalVariables.Instance.BusinessName, true);

                    HttpResponseMessage apiResponse = await ApiClient.PostAsync(url,
                        new StringContent(JsonConvert.SerializeObject(disReq), Encoding.UTF8, "application/json"), cancellationToken);

                    try
                    {
                        // A 401 is handled before the body is read, so Message here is still the
                        // initial empty Code.
                        if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        {
                            return Tuple.Create(discounts, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });
                        }

                        string responseContent = await apiResponse.Content.ReadAsStringAsync();
                        // An empty body gives a default CustomRequest rather than null, so the
                        // Success and Code reads below still work.
                        response = !string.IsNullOrEmpty(responseContent) ? JsonConvert.DeserializeObject<CustomRequest>(responseContent.ToString()) : new CustomRequest();

                        // HTTP status and the reply's own Success flag are checked separately: a
                        // 2xx reply with Success false returns PA0007, while a non-2xx reply
                        // returns PA0002, and both report ServerError.
                        if (apiResponse.IsSuccessStatusCode)
                        {
                            if (response.Success)
                            {
                                // Data is re-serialized text that is parsed a second time into
                                // discounts; a null Data gives an empty list.
                                discounts = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<Discount>>(response.Data.ToString()) : new List<Discount>();
                                return Tuple.Create(discounts, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                            }
                            else
                            {
                                return Tuple.Create(discounts, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                            }
                        }
                        else
                        {
                            return Tuple.Create(discounts, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                        }
                    }
                    finally
                    {
                        // Runs on every return inside the try, including the 401 one, so the
                        // response is disposed on each of those paths.
                        if (apiResponse != null)
                        {
                            ((IDisposable)apiResponse).Dispose();
                        }
                    }
                }
                else
                {
                    return Tuple.Create(discounts, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code });
                }

            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(discounts, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code });
            }
            catch (Exception dis)
            {
            }
            // Reached after the general catch and returns InternalError with the list created at
            // the start.
            return Tuple.Create(discounts, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code });
        }
    }

    /// <summary>
    /// Serialized to JSON as the request body, with property names used as field names exactly as
    /// written, including the casing of Locationid.
    /// </summary>
    public class DiscountRequest
    {
        public StageLevel StageLevel { get; set; }
        public long Locationid { get; set; }
        public long RegisterId { get; set; }
    }
}
