/*
 * Wraps the customer endpoints of a remote HTTP API (listing, searching, adding, updating and
 * deactivating customers) and turns each outcome into a CustomResponse carrying a string error
 * code and a ResponseCode. Each method follows the same path: it builds the URL from the customer
 * host, returns early when GlobalVariables reports no connection, calls AddToken, sends the
 * request through the inherited ApiClient, then classifies the reply. The body is read as a
 * CustomRequest whose Code becomes the returned Message and whose Success flag and Data payload
 * decide the final result. Methods that return data pair it with the response in a Tuple, and the
 * data half is an empty list or a blank customer whenever the call did not succeed.
 */
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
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
using CRSCustomer = POSCrossApp.Models.CRSCustomers;

namespace POSCrossApp.Services
{
    /// <summary>
    /// Each method turns errors raised inside its try block into result codes. Code outside those
    /// blocks, such as URL building and phone normalization, is not covered and can throw to the
    /// caller.
    /// </summary>
    public class CustomerService : ApiHelper, ICustomerService
    {
        /// <summary>
        /// Fetches one page of customers of the given type with a GET. pageNo and pageSize go into
        /// the query unescaped, so for pageNo "2" and pageSize "50" the query ends with
        /// "&amp;pageNo=2&amp;pageSize=50", while cusType appears as its enum name.
        /// </summary>
        public async Task<Tuple<List<CRSCustomer>, CustomResponse>> GetCustomers(CustomerType cusType, string pageNo, string pageSize, CancellationToken cancellationToken)
        {
            // Code starts as "", so every return taken before the body is parsed (no connection,
            // 401, timeout) reports an empty Message.
            var customResponse = new CustomRequest { Code = "" };
            string requestURL = $"{GlobalVariables.Instance.GetHost(Hosts.CustomerHost)}/Customer?type={cusType}&pageNo={pageNo}&pageSize={pageSize}";
            var customers = new List<CRSCustomer>();
            try
            {
                // The connectivity check comes before AddToken, so an offline device gets
                // PA0005/NoInternet without touching the client.
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customResponse.Code });

                AddToken(GlobalVariables.Instance.BusinessName, true);
                using (var responseMsg = await ApiClient.GetAsync(requestURL))
                {
                    // A 401 is detected before the body is read, so its Message stays "" even if
                    // the server sent a body.
                    if (responseMsg.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customResponse.Code });

                    var responseStr = await responseMsg.Content.ReadAsStringAsync();
                    // An empty body becomes a default CustomRequest rather than null; Success then
                    // reads false, so a 2xx reply with an empty body ends as PA0007.
                    customResponse = !string.IsNullOrEmpty(responseStr) ? JsonConvert.DeserializeObject<CustomRequest>(responseStr.ToString()) : new CustomRequest();

                    // Classification has two stages. A non-2xx status gives PA0002/ServerError
                    // whatever the body says, a 2xx with Success false gives PA0007, and only a
                    // 2xx with Success true gives PA0004/Success. For example, a 200 reply with
                    // Success true and Code "OK" returns the parsed customers with Message "OK".
                    if (responseMsg.IsSuccessStatusCode)
                    {
                        // Data is turned back into text with ToString and parsed again as the
                        // target type. A Data value of the wrong shape therefore throws a JSON
                        // error that ends as PA0006 rather than PA0007.
                        if (customResponse.Success)
                        {
                            // A success body with no Data yields an empty list with success.
                            customers = customResponse.Data != null && !string.IsNullOrEmpty(customResponse.Data.ToString()) ? JsonConvert.DeserializeObject<List<CRSCustomer>>(customResponse.Data.ToString()) : new List<CRSCustomer>();
                            return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customResponse.Code });
                        }
                        return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customResponse.Code });
                    }
                    return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customResponse.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // The filter checks the caller's token. A TaskCanceledException counts as a
                // timeout only while the token is not cancelled, and a cancellation the caller
                // asked for falls through to the general catch.
                return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customResponse.Code });
            }
            catch (Exception)
            {
            }
            // Reached only after the general catch swallows an exception. Message holds the Code
            // from the body if it was parsed before the failure, or "" if parsing never finished.
            return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customResponse.Code });
        }

        /// <summary>
        /// Deactivates a customer by sending a PUT with no body to the Deactivate path, with
        /// customerId placed in the path unescaped. Only the classified CustomResponse is returned,
        /// using the same code mapping as GetCustomers.
        /// </summary>
        public async Task<CustomResponse> DeleteCustomer(string customerId, CancellationToken cancellationToken)
        {
            var customResponse = new CustomRequest { Code = "" };
            string requestURL = $"{GlobalVariables.Instance.GetHost(Hosts.CustomerHost)}/Customer/Deactivate/{customerId}";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                    return new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customResponse.Code };

                AddToken(GlobalVariables.Instance.BusinessName, true);
                // The token is not passed to PutAsync here; it is used only in the catch filter to
                // tell a caller cancellation from a timeout.
                using (var responseMsg = await ApiClient.PutAsync(requestURL, null))
                {
                    if (responseMsg.StatusCode == HttpStatusCode.Unauthorized)
                        return new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customResponse.Code };

                    var responseStr = await responseMsg.Content.ReadAsStringAsync();
                    customResponse = !string.IsNullOrEmpty(responseStr) ? JsonConvert.DeserializeObject<CustomRequest>(responseStr.ToString()) : new CustomRequest();

                    if (responseMsg.IsSuccessStatusCode)
                    {
                        if (customResponse.Success)
                            return new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customResponse.Code };
                        return new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customResponse.Code };
                    }
                    return new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customResponse.Code };
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customResponse.Code };
            }
            catch (Exception)
            {
            }
            return new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customResponse.Code };
        }

        /// <summary>
        /// Creates a customer by POSTing it as UTF-8 JSON and returns the server's copy taken from
        /// Data. The passed-in object is changed before sending: Phone is normalized with
        /// ToUnFormattedPhone and Username is set from the normalized Phone. The caller sees both
        /// changes even when the request fails or is never sent.
        /// </summary>
        public async Task<Tuple<CRSCustomer, CustomResponse>> AddCustomer(CRSCustomer customer, CancellationToken cancellationToken)
        {
            var customResponse = new CustomRequest { Code = "" };
            // These lines run before the try block, so an exception from ToUnFormattedPhone
            // reaches the caller instead of becoming PA0006.
            customer.Phone = customer.Phone.ToUnFormattedPhone();
            customer.Username = customer.Phone.ToUnFormattedPhone();
            string requestURL = $"{GlobalVariables.Instance.GetHost(Hosts.CustomerHost)}/Customer";
            // cusResult stays a new, empty CRSCustomer on every path except success with non-empty
            // Data, so callers must check ResponseCode rather than test the customer for null.
            var cusResult = new CRSCustomer();
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create(cusResult, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customResponse.Code });

                AddToken(GlobalVariables.Instance.BusinessName, true);
                // The token is passed to PostAsync, so a caller cancellation aborts the request
                // and, through the catch filter, ends as PA0006, not PA0003. Both the content and
                // the response are disposed by the using blocks whichever branch returns.
                using (var httpContent = new StringContent(JsonConvert.SerializeObject(customer), Encoding.UTF8, "application/json"))
                using (var responseMsg = await ApiClient.PostAsync(requestURL, httpContent, cancellationToken))
                {
                    if (responseMsg.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(cusResult, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customResponse.Code });

                    var responseStr = await responseMsg.Content.ReadAsStringAsync();
                    customResponse = !string.IsNullOrEmpty(responseStr) ? JsonConvert.DeserializeObject<CustomRequest>(responseStr.ToString()) : new CustomRequest();

                    if (responseMsg.IsSuccessStatusCode)
                    {
                        if (customResponse.Success)
                        {
                            // A success with null or empty Data still reports PA0004 but returns
                            // the blank customer.
                            cusResult = customResponse.Data != null && !string.IsNullOrEmpty(customResponse.Data.ToString()) ? JsonConvert.DeserializeObject<CRSCustomer>(customResponse.Data.ToString()) : new CRSCustomer();
                            return Tuple.Create(cusResult, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customResponse.Code });
                        }
                        return Tuple.Create(cusResult, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customResponse.Code });
                    }
                    return Tuple.Create(cusResult, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customResponse.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(cusResult, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customResponse.Code });
            }
            catch (Exception)
            {
            }
            return Tuple.Create(cusResult, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customResponse.Code });
        }

        /// <summary>
        /// Sends the whole customer as JSON in a PUT to a path keyed by its phone. Phone and
        /// Username are normalized on the caller's object first, as in AddCustomer.
        /// </summary>
        public async Task<CustomResponse> UpdateCustomer(CRSCustomer customer, CancellationToken cancellationToken)
        {
            var customResponse = new CustomRequest { Code = "" };
            customer.Phone = customer.Phone.ToUnFormattedPhone();
            customer.Username = customer.Phone.ToUnFormattedPhone();
            // The URL is built after normalization, so the path segment and the Phone in the JSON
            // body hold the same value; this value is placed in the path without escaping.
            string requestURL = $"{GlobalVariables.Instance.GetHost(Hosts.CustomerHost)}/Customer/{customer.Phone}";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                    return new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customResponse.Code };

                AddToken(GlobalVariables.Instance.BusinessName, true);
                using (var httpContent = new StringContent(JsonConvert.SerializeObject(customer), Encoding.UTF8, "application/json"))
                using (var responseMsg = await ApiClient.PutAsync(requestURL, httpContent, cancellationToken))
                {
                    if (responseMsg.StatusCode == HttpStatusCode.Unauthorized)
                        return new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customResponse.Code };

                    var responseStr = await responseMsg.Content.ReadAsStringAsync();
                    customResponse = !string.IsNullOrEmpty(responseStr) ? JsonConvert.DeserializeObject<CustomRequest>(responseStr.ToString()) : new CustomRequest();

                    if (responseMsg.IsSuccessStatusCode)
                    {
                        if (customResponse.Success)
                            return new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customResponse.Code };
                        return new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = customResponse.Code };
                    }
                    return new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customResponse.Code };
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customResponse.Code };
            }
            catch (Exception)
            {
            }
            return new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customResponse.Code };
        }

        /// <summary>
        /// Searches customers by the chosen field and returns the matches as a list, with the same
        /// code mapping as the other methods. Query flags use their default string forms:
        /// isInclusiveSales true is written as inclusiveSales=True, and both enums appear by name.
        /// </summary>
        public async Task<Tuple<List<CRSCustomer>, CustomResponse>> SearchCustomer(CustomerType cusType, SearchCustomerType searchCustomerType, string searchString, bool isInclusiveSales, CancellationToken cancellationToken)
        {
            var customResponse = new CustomRequest { Code = "" };
            // Phone search text is normalized the way AddCustomer and UpdateCustomer normalize
            // Phone before sending. For a non-Phone search, "ann lee" becomes the segment
            // "ann%20lee" followed by "?inclusiveSales=False&…" when the flag is false.
            if (searchCustomerType == SearchCustomerType.Phone)
                searchString = searchString.ToUnFormattedPhone();
            // searchString is escaped as a path segment. A null searchString produces a path
            // ending at "/SearchCustomer/", and for Phone searches it throws before the try block.
            string requestURL = $"{GlobalVariables.Instance.GetHost(Hosts.CustomerHost)}/SearchCustomer/" +
                $"{Uri.EscapeDataString(searchString ?? "")}?inclusiveSales={isInclusiveSales}&searchType={searchCustomerType}&statusType={cusType}";
            var customers = new List<CRSCustomer>();
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = customResponse.Code });

                AddToken(GlobalVariables.Instance.BusinessName, true);
                // As in GetCustomers, the GET is sent without the token, so the token only affects
                // how a TaskCanceledException is classified.
                using (var responseMsg = await ApiClient.GetAsync(requestURL))
                {
                    if (responseMsg.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = customResponse.Code });

                    var responseStr = await responseMsg.Content.ReadAsStringAsync();
                    customResponse = !string.IsNullOrEmpty(responseStr) ? JsonConvert.DeserializeObject<CustomRequest>(responseStr.ToString()) : new CustomRequest();

                    if (responseMsg.IsSuccessStatusCode)
                    {
                        if (customResponse.Success)
                        {
                            // As in GetCustomers, a null Data here yields an empty list with
                            // success, so "no matches" is not reported as an error.
                            if (customResponse.Data != null)
                            {
                                customers = customResponse.Data != null && !string.IsNullOrEmpty(customResponse.Data.ToString()) ? JsonConvert.DeserializeObject<List<CRSCustomer>>(customResponse.Data.ToString()) : new List<CRSCustomer>();
                            }
                            return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = customResponse.Code });
                        }
                        return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.NoInternet, Message = customResponse.Code });
                    }
                    return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = customResponse.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout and non-caller cancellation end here with Message "" unless the body was
                // parsed first.
                return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = customResponse.Code });
            }
            catch (Exception)
            {
            }
            // Caller cancellation, JSON failures and any other swallowed exception all return the
            // empty list with PA0006/InternalError.
            return Tuple.Create(customers, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = customResponse.Code });
        }
    }
}
