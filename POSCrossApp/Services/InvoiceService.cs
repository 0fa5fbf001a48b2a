/*
 * Wraps the order-processing and inventory web endpoints the point-of-sale app uses for invoices,
 * stock changes and cash drawers. Each method builds its URI from GlobalVariables, creates an
 * empty default payload, checks connectivity, adds the auth header through the inherited AddToken,
 * sends with the inherited ApiClient, and reads the reply as a CustomRequest envelope. The reply
 * becomes an ErrorCode and ResponseCode pair: PA0005 offline, PA0001 for 401, PA0002 for other
 * non-2xx, PA0007 when the envelope's Success is false, and PA0004 for success. GetInvoiceDetail
 * alone adds PA0008 for success with null Data. PA0003 means a timeout and PA0006 any other
 * exception. SaveInvoice and SaveDrawer also write the shared TodayMoney setting after a
 * successful reply.
 */
using CommonModel.Entities.SaleProcessing;
using CommonModel.Enums;
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using TransactionType = CommonModel.Enums.TransactionType;
using Xamarin.Forms;

namespace POSCrossApp.Services
{
    /// <summary>
    /// Client for the order-processing and inventory endpoints. Every method returns a pair: a
    /// payload and a CustomResponse whose ErrorCode and ResponseCode tell the caller what happened.
    /// The payload is never null on the paths shown here; on any failure it is the empty default
    /// built before the request is sent, so callers must check ResponseCode before trusting the
    /// payload.
    /// </summary>
    public class InvoiceService : ApiHelper, IInvoiceService
    {
        /// <summary>
        /// Fetches one invoice by its number, either as a posted order or, with isHold, as a held
        /// one. invoiceNo goes into the path as given, so the caller must pass a value that is
        /// already valid as a URL segment.
        /// </summary>
        public async Task<Tuple<CRSInvoices, CustomResponse>> GetInvoiceDetail(string invoiceNo, CancellationToken cancellationToken, bool isHold = false)
        {
            // Code starts as "" so every early return, which happens before any response is read,
            // carries a non-null Message.
            var request = new CustomRequest {Code = ""};
            
            // For example, invoiceNo "INV-7" with isHold gives
            // ".../Invoice/GetOrderByInvoiceNo/INV-7?InvoiceType=3". Without isHold the same URI
            // has no query string.
            var getInvoiceUri = $"{GlobalVariables.Instance.GetHost(Hosts.OrderProcessingHost)}/Invoice/GetOrderByInvoiceNo/{invoiceNo}";
            // Held orders use the same endpoint with InvoiceType=3 added. Otherwise the server's
            // default invoice type applies.
            if (isHold)
                getInvoiceUri = $"{GlobalVariables.Instance.GetHost(Hosts.OrderProcessingHost)}/Invoice/GetOrderByInvoiceNo/{invoiceNo}?InvoiceType=3";

            // This empty instance is the payload on every outcome except PA0004, so callers get an
            // object rather than null when the lookup fails.
            var cRSInvoice = new CRSInvoices();

            // Everything that can throw, from the connectivity check to the final deserialise,
            // sits inside this try so that an exception becomes PA0003 or PA0006 rather than
            // leaving the method.
            try
            {
                // The offline check runs before the token is added or the request is sent, so no
                // network call is made without a connection. It reports PA0005.
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create<CRSInvoices, CustomResponse>(cRSInvoice, new CustomResponse()
                    {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code});

                // Adds the auth header for the current business before every request, because the
                // shared ApiClient is reused across calls.
                AddToken(GlobalVariables.Instance.BusinessName, true);

                // cancellationToken is not passed to GetAsync. It only decides, in the catch
                // filter below, whether a TaskCanceledException counts as a timeout. The using
                // block disposes the response on every return inside it.
                using (var httpResponseMessage = await ApiClient.GetAsync(getInvoiceUri))
                {
                    // 401 is handled before the body is read, so Message stays at the initial
                    // empty Code.
                    if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create<CRSInvoices, CustomResponse>(cRSInvoice,
                            new CustomResponse()
                            {
                                ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized,
                                Message = request.Code
                            });
                    }

                    // The body is read for both success and failure statuses, so an error
                    // envelope's Code can still be reported in Message.
                    var responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                    // An empty body becomes a default CustomRequest. Success is then false, so a
                    // 2xx reply with no body reports PA0007.
                    request = !string.IsNullOrEmpty(responseString)
                        ? JsonConvert.DeserializeObject<CustomRequest>(responseString)
                        : new CustomRequest();

                    // The body is parsed before the status is checked. A non-2xx reply whose body
                    // is not JSON makes DeserializeObject throw, and the call then ends as PA0006
                    // with an empty Message instead of PA0002.
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        // A 2xx status alone is not treated as success. The envelope's own Success
                        // flag must also be true.
                        if (request.Success)
                        {
                            // A successful reply with null Data means the invoice does not exist,
                            // reported as PA0008 NotFound. The list methods give an empty list
                            // with success instead.
                            if (request.Data != null)
                            {
                                // Data is turned back into text and deserialised a second time as
                                // CRSInvoices. An empty string gives a fresh default, and the
                                // result is still reported as PA0004.
                                var getInvoice = !string.IsNullOrEmpty(request.Data.ToString())
                                    ? JsonConvert.DeserializeObject<CRSInvoices>(request.Data.ToString())
                                    : new CRSInvoices();

                                cRSInvoice = getInvoice;

                                // Message carries the envelope's Code on success too, so callers
                                // can show a server-supplied code whatever the outcome.
                                return Tuple.Create<CRSInvoices, CustomResponse>(cRSInvoice, new CustomResponse()
                                {
                                    ErrorCode = "PA0004", ResponseCode = ResponseCode.Success,
                                    Message = request.Code
                                });
                            }
                            else
                            {
                                // cRSInvoice is still the empty default created before the
                                // request.
                                return Tuple.Create<CRSInvoices, CustomResponse>(cRSInvoice,
                                    new CustomResponse()
                                    {
                                        ErrorCode = "PA0008", ResponseCode = ResponseCode.NotFound,
                                        Message = request.Code
                                    });
                            }
                        }
                        else
                        {
                            // The server answered 2xx but flagged the operation as failed. Message
                            // holds whatever Code the envelope carried.
                            return Tuple.Create<CRSInvoices, CustomResponse>(cRSInvoice, new CustomResponse()
                            {
                                ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError,
                                Message = request.Code
                            });
                        }
                    }
                    else
                    {
                        // PA0002 covers any non-2xx status other than 401. When the body is an
                        // error envelope, its Code still reaches Message.
                        return Tuple.Create<CRSInvoices, CustomResponse>(cRSInvoice, new CustomResponse()
                        {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = request.Code});
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // HttpClient reports its own timeout as a TaskCanceledException, so the filter
                // treats that exception as a timeout only while the caller's token is not
                // cancelled. If the caller has cancelled, the exception falls through to the next
                // catch and the call reports PA0006.
                return Tuple.Create<CRSInvoices, CustomResponse>(cRSInvoice, new CustomResponse()
                {ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code});
            }
            catch (Exception ex)
            {
            }

            // Reached only after an unexpected exception, since every path inside try returns.
            // Message holds the response Code if the body was parsed before the failure.
            return Tuple.Create<CRSInvoices, CustomResponse>(cRSInvoice, new CustomResponse()
            {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code});
        }

        /// <summary>
        /// Lists one page of invoices for the current business location, filtered by posted status
        /// and transaction type. The result is the deserialised list, or an empty list on any
        /// failure.
        /// </summary>
        public async Task<Tuple<List<PurchaseHistory>, CustomResponse>> GetInvoices(string pageNo,
            string pageSize, PostedStatus postedStatus, CommonModel.Enums.TransactionType invoiceType, CancellationToken cancellationToken)
        {
            // For example, pageNo "1" and pageSize "20" appear in the query as
            // pageNo=1&pageSize=20, followed by the two enums as integers.
            var request = new CustomRequest {Code = ""};
            // Listing is scoped to the signed-in business location. pageNo and pageSize are passed
            // through as the caller's strings without any check.
            var uri = $"{GlobalVariables.Instance.GetHost(Hosts.OrderProcessingHost)}/Invoice/GetInvoiceBylocationId/{GlobalVariables.Instance.Business.Location.LocationId}?pageNo={pageNo}&pageSize={pageSize}&postedStatus={(int)postedStatus}&invoiceType={(int)invoiceType}";

            // The default is an empty list. An empty list therefore does not by itself mean there
            // are no invoices, and callers must check ResponseCode to tell the two apart.
            var po = new List<PurchaseHistory>();

            try
            {
                // Offline, the method returns before the token is added or any request is built.
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                    {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code});

                AddToken(GlobalVariables.Instance.BusinessName, true);
                // As in GetInvoiceDetail, the token is not passed to GetAsync and is used only by
                // the timeout filter.
                using (var httpResponseMessage = await ApiClient.GetAsync(uri))
                {
                    if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                        {ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = request.Code});
                    }

                    // The body is read only after the 401 check, so a 401 reply's content never
                    // reaches Message.
                    var responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                    request = !string.IsNullOrEmpty(responseString)
                        ? JsonConvert.DeserializeObject<CustomRequest>(responseString)
                        : new CustomRequest();

                    // A non-2xx reply with a non-JSON body has already thrown by this point and
                    // ends as PA0006.
                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        if (request.Success)
                        {
                            // A successful reply without Data gives an empty list with success.
                            var getInvoice = request.Data != null && !string.IsNullOrEmpty(request.Data.ToString())
                                ? JsonConvert.DeserializeObject<List<PurchaseHistory>>(request.Data.ToString())
                                : new List<PurchaseHistory>();
                            // po now refers to the deserialised list, so the Hold stamping below
                            // changes the items that are returned.
                            po = getInvoice;
                            // The server's PostedStatus is not relied on for held orders. Each
                            // item is stamped Hold so the UI can tell them apart from posted
                            // invoices.
                            if (postedStatus == PostedStatus.Hold)
                                po.ForEach(x => x.PostedStatus = PostedStatus.Hold);
                            // Success can carry an empty list when the server sent no Data.
                            return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                            {ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = request.Code});
                        }
                        else
                        {
                            // A false Success flag returns the empty default list, not any partial
                            // data.
                            return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                            {
                                ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError,
                                Message = request.Code
                            });
                        }
                    }
                    else
                    {
                        // PA0002 is returned for every non-2xx status except 401, which was
                        // handled before the body was read.
                        return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                        {
                            ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError,
                            Message = request.Code
                        });
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Reached for a client timeout. Cancellation by the caller goes to the next catch
                // and ends as PA0006.
                return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                {ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code});
            }
            catch (Exception ex)
            {
            }

            // Reached only after an exception other than a timeout, including cancellation by the
            // caller.
            return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
            {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code});
        }

        /// <summary>
        /// Searches invoices by the field chosen in searchInvoiceType, with the same paging, status
        /// and type filters as GetInvoices. Unlike GetInvoices, the URI carries no location id.
        /// </summary>
        public async Task<Tuple<List<PurchaseHistory>, CustomResponse>> SearchInvoice(SearchInvoiceType searchInvoiceType,
            string searchString, string pageNo, string pageSize, PostedStatus postedStatus, CommonModel.Enums.TransactionType invoiceType, CancellationToken cancellationToken)
        {
            var request = new CustomRequest {Code = ""};
            // The empty list is the payload on every failure, as in GetInvoices.
            var po = new List<PurchaseHistory>();
            
            // Phone searches drop the formatting so the server compares digits only. Other search
            // types send searchString as given, escaped as a path segment.
            if (searchInvoiceType == SearchInvoiceType.CustomerPhone)
                searchString = searchString.ToUnFormattedPhone();

            // searchType goes out as the enum's name, while postedStatus and invoiceType go out as
            // integers.
            var uri = $"{GlobalVariables.Instance.GetHost(Hosts.OrderProcessingHost)}/Invoice/SearchInvoice/{Uri.EscapeDataString(searchString ?? "")}?searchType={searchInvoiceType}&pageNo={pageNo}&pageSize={pageSize}&postedStatus={(int)postedStatus}&invoiceType={(int)invoiceType}";
            // The search string is escaped as a path segment. For example, "A&B/1" is sent as
            // "A%26B%2F1", so it cannot add query parameters or path segments. A null string
            // becomes an empty segment.
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                    {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code});

                AddToken(GlobalVariables.Instance.BusinessName, true);
                // The caller's token is not passed here either; it only affects the timeout
                // filter.
                using (var httpResponseMessage = await ApiClient.GetAsync(uri))
                {
                    if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                        {ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = request.Code});
                    }

                    // The body is parsed before the status check, so a non-JSON error body ends as
                    // PA0006.
                    var responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                    request = !string.IsNullOrEmpty(responseString)
                        ? JsonConvert.DeserializeObject<CustomRequest>(responseString)
                        : new CustomRequest();

                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        if (request.Success)
                        {
                            // Null or empty Data gives an empty list, and the call is still
                            // reported as PA0004.
                            var getInvoice = request.Data != null && !string.IsNullOrEmpty(request.Data.ToString())
                                ? JsonConvert.DeserializeObject<List<PurchaseHistory>>(request.Data.ToString())
                                : new List<PurchaseHistory>();
                            po = getInvoice;
                            // Same Hold stamping as GetInvoices, so held search results look the
                            // same as held listings.
                            if (postedStatus == PostedStatus.Hold)
                                po.ForEach(x => x.PostedStatus = PostedStatus.Hold);
                            // Success is returned even when no invoice matched the search.
                            return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                            {ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = request.Code});
                        }
                        else
                        {
                            // A false Success flag returns the empty default list.
                            return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                            {
                                ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError,
                                Message = request.Code
                            });
                        }
                    }
                    else
                    {
                        // Any non-2xx status other than 401 is reported as PA0002.
                        return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                        {
                            ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError,
                            Message = request.Code
                        });
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout, when the caller has not cancelled; otherwise the next catch gives
                // PA0006.
                return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
                {ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code});
            }
            catch (Exception ex)
            {
            }

            // Unexpected exceptions end here with the default empty list.
            return Tuple.Create<List<PurchaseHistory>, CustomResponse>(po, new CustomResponse()
            {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code});
        }

        /// <summary>
        /// Asks the inventory host to deduct a quantity of one product at one warehouse, tied to an
        /// invoice number and transaction type. itemId goes out as productId and itemBarCode as
        /// skucode. The reply's Data is never read, so the result carries only the identifying
        /// fields set below.
        /// </summary>
        public async Task<Tuple<QuantityRes, CustomResponse>> MinusQuantity(string itemId, string itemName, string id,
            string itemBarCode, string wareHoueId, decimal quantity, string invoiceNumber, CommonModel.Enums.TransactionType type,
            CancellationToken cancellationToken)
        {
            // A decimal keeps its scale when formatted, so 2.50m goes out as "2.50" and 3m as "3".
            var request = new CustomRequest {Code = ""};
            
            // The quantity is formatted with the invariant culture when the URI is built, so a
            // value such as 1.5 is always sent as "1.5".
            var uri = $"{GlobalVariables.Instance.GetHost(Hosts.InventoryHost)}/DeductQuantity?productId={itemId}&skucode={itemBarCode}&warehouseId={wareHoueId}&quantity={quantity.ToString(CultureInfo.InvariantCulture)}&invoiceNumber={invoiceNumber}&type={(int) type}";

            // ItemId is filled from id, not from itemId, and the result is returned whatever the
            // outcome, so callers can tell which line item a failure belongs to.
            var res = new QuantityRes();
            res.ItemId = id;
            res.ItemName = itemName;

            try
            {
                // Offline, no request is sent, so stock is left untouched for this call.
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                    {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code});

                // The auth header is added before the POST, as in every other method here.
                AddToken(GlobalVariables.Instance.BusinessName, true);

                // This POST passes CancellationToken.None, so the caller's token cannot cancel a
                // stock change once it has been sent. The only body is null; all arguments travel
                // in the query string.
                using (var httpResponseMessage = await ApiClient.PostAsync(uri, null, CancellationToken.None))
                {
                    if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                        {ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = request.Code});
                    }

                    // The body is read even on failure so the envelope's Code can be passed back.
                    var responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                    // A non-JSON body throws here and the call reports PA0006.
                    request = !string.IsNullOrEmpty(responseString)
                        ? JsonConvert.DeserializeObject<CustomRequest>(responseString)
                        : new CustomRequest();

                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        if (request.Success)
                        {
                            // The returned QuantityRes is exactly what was built before the call;
                            // nothing from the response is copied into it.
                            return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                            {ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = request.Code});
                        }
                        else
                        {
                            // The server reached the endpoint but reported the deduction as
                            // failed.
                            return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                            {
                                ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError,
                                Message = request.Code
                            });
                        }
                    }
                    else
                    {
                        // Any non-2xx status except 401 is reported as PA0002.
                        return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                        {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = request.Code});
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // The POST ran with CancellationToken.None, so a TaskCanceledException here comes
                // from the client's own timeout. If the caller's token happens to be cancelled by
                // then, the filter fails and the call reports PA0006 instead of PA0003.
                return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                {ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code});
            }
            catch (Exception ex)
            {
            }

            // Reached after any other exception, with res still holding id and itemName.
            return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
            {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code});
        }

        /// <summary>
        /// Asks the inventory host to add a quantity of one product at one warehouse. Arguments,
        /// result and error codes match MinusQuantity, including ItemId being filled from id.
        /// </summary>
        public async Task<Tuple<QuantityRes, CustomResponse>> PlusQuantity(string itemId, string itemName, string id,
            string itemBarCode, string wareHoueId, decimal quantity, string invoiceNumber, CommonModel.Enums.TransactionType type,
            CancellationToken cancellationToken)
        {
            // Starting Code as "" keeps Message non-null on every return made before a body is
            // parsed.
            var request = new CustomRequest {Code = ""};
            // Same query layout as MinusQuantity but against AddedQuantity, and it is sent the
            // same way with CancellationToken.None.
            var uri = $"{GlobalVariables.Instance.GetHost(Hosts.InventoryHost)}/AddedQuantity?productId={itemId}&skucode={itemBarCode}&warehouseId={wareHoueId}&quantity={quantity.ToString(CultureInfo.InvariantCulture)}&invoiceNumber={invoiceNumber}&type={(int) type}";

            // The result is prefilled so that every return, success or failure, names the line
            // item it belongs to.
            var res = new QuantityRes();
            res.ItemId = id;
            res.ItemName = itemName;

            try
            {
                // Offline, the method returns before any stock request is sent.
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                    {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code});

                AddToken(GlobalVariables.Instance.BusinessName, true);

                // As in MinusQuantity, the body is null and every argument travels in the query
                // string.
                using (var httpResponseMessage = await ApiClient.PostAsync(uri, null, CancellationToken.None))
                {
                    if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                        {ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = request.Code});
                    }

                    // Read after the 401 check; a non-JSON body makes the parse below throw and
                    // ends as PA0006.
                    var responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                    request = !string.IsNullOrEmpty(responseString)
                        ? JsonConvert.DeserializeObject<CustomRequest>(responseString)
                        : new CustomRequest();

                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        // The envelope's Success flag, not the status code alone, decides PA0004
                        // versus PA0007.
                        if (request.Success)
                        {
                            // Nothing from the reply is copied into res.
                            return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                            {ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = request.Code});
                        }
                        else
                        {
                            return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                            {
                                ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError,
                                Message = request.Code
                            });
                        }
                    }
                    else
                    {
                        // Any non-2xx status except 401 is reported as PA0002.
                        return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                        {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = request.Code});
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // As in MinusQuantity, a cancelled caller token turns a client timeout into PA0006
                // instead of PA0003.
                return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
                {ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code});
            }
            catch (Exception ex)
            {
            }

            // Reached after any other exception.
            return Tuple.Create<QuantityRes, CustomResponse>(res, new CustomResponse()
            {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code});
        }

        /// <summary>
        /// Saves a completed invoice to the order-processing host and returns the server's
        /// cash-drop total from the reply. On success that total is also stored locally as
        /// TodayMoney.
        /// </summary>
        public async Task<Tuple<decimal, CustomResponse>> SaveInvoice(CRSInvoices invoice,
            CancellationToken cancellationToken)
        {
            var request = new CustomRequest {Code = ""};
            // The phone number is normalised before serialisation. This changes the caller's
            // invoice object in place.
            invoice.CustomerPhone = invoice.CustomerPhone.ToUnFormattedPhone();
            // The invoice goes in the JSON body; the URI has no parameters.
            var uri = $"{GlobalVariables.Instance.GetHost(Hosts.OrderProcessingHost)}/Invoice/SaveInvoice";
            // param is built but the request body below serialises the invoice again, after the
            // phone number has been normalised.
            var param = JsonConvert.SerializeObject(invoice);
            
            // Zero is returned on every path except success and the case where saving the setting
            // fails, so a zero total alone does not mean the save failed.
            decimal cashInHand = 0;

            try
            {
                // The phone number on the caller's invoice has already been normalised even when
                // this offline return is taken.
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create<decimal, CustomResponse>(cashInHand, new CustomResponse()
                    {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code});

                AddToken(GlobalVariables.Instance.BusinessName, true);

                // Unlike the GET methods, this POST passes the caller's token. Cancelling
                // mid-request raises TaskCanceledException with the token cancelled, which ends as
                // PA0006, and the reply does not show whether the server stored the invoice.
                using (var httpResponseMessage = await ApiClient.PostAsync(uri,
                    new StringContent(JsonConvert.SerializeObject(invoice), Encoding.UTF8, "application/json"),
                    cancellationToken))
                {
                    if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create<decimal, CustomResponse>(cashInHand, new CustomResponse()
                        {ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = request.Code});
                    }

                    // The body is read after the 401 check, as in the other methods.
                    var responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                    // A non-JSON body throws here and ends as PA0006.
                    request = !string.IsNullOrEmpty(responseString)
                        ? JsonConvert.DeserializeObject<CustomRequest>(responseString)
                        : new CustomRequest();

                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        if (request.Success)
                        {
                            // Data is parsed as a dynamic JObject and only totalCashDrops is read
                            // from it. If that property is missing or cannot convert to decimal,
                            // the exception is caught below and the call reports PA0006, even
                            // though the server has already saved the invoice.
                            dynamic jsonObjct = Newtonsoft.Json.Linq.JObject.Parse(request.Data.ToString());
                            // For example, Data of {"totalCashDrops": 125.50} gives a cashInHand
                            // of 125.50, converted from the dynamic JSON value to decimal.
                            cashInHand = jsonObjct.totalCashDrops;
                            // The new cash-in-hand total is stored under TodayMoney only after a
                            // successful save, so the local figure follows the server's running
                            // total rather than being summed on the device.
                            await DependencyService.Get<ISettingService>()
                                .SaveSetting(SettingKey.TodayMoney, cashInHand);
                            // Reached only after SaveSetting completes. If SaveSetting throws,
                            // cashInHand already holds the server total and is returned with
                            // PA0006.
                            return Tuple.Create<decimal, CustomResponse>(cashInHand, new CustomResponse()
                            {ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = request.Code});
                        }
                        else
                        {
                            // A false Success flag returns zero for cashInHand, and TodayMoney is
                            // not changed.
                            return Tuple.Create<decimal, CustomResponse>(cashInHand, new CustomResponse()
                            {
                                ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError,
                                Message = request.Code
                            });
                        }
                    }
                    else
                    {
                        // Any non-2xx status except 401 is reported as PA0002, with TodayMoney
                        // unchanged.
                        return Tuple.Create<decimal, CustomResponse>(cashInHand, new CustomResponse()
                        {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = request.Code});
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout while the caller's token is not cancelled; cashInHand is still zero
                // here.
                return Tuple.Create<decimal, CustomResponse>(cashInHand, new CustomResponse()
                    {ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code});
            }
            catch (Exception ex)
            {
            }

            // Covers a failed parse of Data, a failed setting write, and cancellation by the
            // caller.
            return Tuple.Create<decimal, CustomResponse>(cashInHand, new CustomResponse()
                {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code});
        }

        /// <summary>
        /// Posts a cash drawer record, returns the record the server sends back, and stores its
        /// TotalCashDrops as TodayMoney.
        /// </summary>
        public async Task<Tuple<CashDrawerReponse, CustomResponse>> SaveDrawer(CashDrawer drawer,
            CancellationToken cancellationToken)
        {
            var request = new CustomRequest {Code = ""};
            // The drawer is sent as the JSON body to this endpoint.
            var uri = $"{GlobalVariables.Instance.GetHost(Hosts.OrderProcessingHost)}/CashDrawer/CreateCashDrawer";

            // An empty CashDrawerReponse is the payload on every failure.
            var cashDrawer = new CashDrawerReponse();

            try
            {
                // Offline, no drawer is sent and TodayMoney is left alone.
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create<CashDrawerReponse, CustomResponse>(cashDrawer, new CustomResponse()
                    {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code});

                AddToken(GlobalVariables.Instance.BusinessName, true);

                // The caller's token is passed to this POST, so cancelling mid-request ends as
                // PA0006.
                using (var httpResponseMessage = await ApiClient.PostAsync(uri,
                    new StringContent(JsonConvert.SerializeObject(drawer), Encoding.UTF8, "application/json"),
                    cancellationToken))
                {
                    if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create<CashDrawerReponse, CustomResponse>(cashDrawer,
                            new CustomResponse()
                            {
                                ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized,
                                Message = request.Code
                            });
                    }

                    // The body is read after the 401 check and parsed before the status check.
                    var responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                    request = !string.IsNullOrEmpty(responseString)
                        ? JsonConvert.DeserializeObject<CustomRequest>(responseString)
                        : new CustomRequest();

                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        if (request.Success)
                        {
                            // An empty Data string gives a default CashDrawerReponse, whose
                            // TotalCashDrops is then saved to TodayMoney.
                            var getDrawer = request.Data != null && !string.IsNullOrEmpty(request.Data.ToString())
                                ? JsonConvert.DeserializeObject<CashDrawerReponse>(request.Data.ToString())
                                : new CashDrawerReponse();

                            // cashDrawer is replaced before SaveSetting runs. If the setting write
                            // throws, the PA0006 return still carries the server's record.
                            cashDrawer = getDrawer;
                            // This overwrites the same TodayMoney setting that SaveInvoice writes.
                            // Whichever call finishes last sets the value the app shows.
                            await Xamarin.Forms.DependencyService.Get<ISettingService>()
                                .SaveSetting(SettingKey.TodayMoney, cashDrawer.TotalCashDrops);
                            // Success is reported only after TodayMoney has been written.
                            return Tuple.Create<CashDrawerReponse, CustomResponse>(cashDrawer,
                                new CustomResponse()
                                {
                                    ErrorCode = "PA0004", ResponseCode = ResponseCode.Success,
                                    Message = request.Code
                                });
                        }
                        else
                        {
                            // A false Success flag returns the empty default and leaves TodayMoney
                            // unchanged.
                            return Tuple.Create<CashDrawerReponse, CustomResponse>(cashDrawer,
                                new CustomResponse()
                                {
                                    ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError,
                                    Message = request.Code
                                });
                        }
                    }
                    else
                    {
                        // Any non-2xx status except 401 is reported as PA0002.
                        return Tuple.Create<CashDrawerReponse, CustomResponse>(cashDrawer,
                            new CustomResponse()
                            {
                                ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError,
                                Message = request.Code
                            });
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Client timeout while the caller has not cancelled.
                return Tuple.Create<CashDrawerReponse, CustomResponse>(cashDrawer, new CustomResponse()
                    {ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code});
            }
            catch (Exception ex)
            {
            }

            // Reached after any other exception, including a failed setting write.
            return Tuple.Create<CashDrawerReponse, CustomResponse>(cashDrawer, new CustomResponse()
                {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code});
        }

        /// <summary>
        /// Returns a list even though the request asks for one record. Callers should take the
        /// first item if there is one.
        /// </summary>
        public async Task<Tuple<List<CommonModel.Entities.SaleProcessing.CashDrawer>, CustomResponse>> GetLastDrawer(CancellationToken cancellationToken)
        {
            // Starting Code as "" keeps Message non-null until a body is parsed.
            var request = new CustomRequest {Code = ""};
            // Although it only reads data, this endpoint is called with POST and a filter object
            // as the JSON body.
            var uri = $"{GlobalVariables.Instance.GetHost(Hosts.OrderProcessingHost)}/CashDrawer/GetCashDrawer";

            // An empty list is the payload on every failure as well as when the server sends no
            // drawer.
            var cashDrawer = new List<CommonModel.Entities.SaleProcessing.CashDrawer>();

            try
            {
                // The offline check runs before the filter object is built, so nothing is built or
                // sent offline.
                if (!GlobalVariables.Instance.IsConnected)
                    return Tuple.Create<List<CommonModel.Entities.SaleProcessing.CashDrawer>, CustomResponse>(cashDrawer, new CustomResponse()
                    {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = request.Code});

                AddToken(GlobalVariables.Instance.BusinessName, true);
                // PageNo 0 with PageSize 1 asks for a single drawer record, filtered by this
                // device's location and register. CashierIds is sent empty, so no cashier filter
                // is added. An empty list on success means the server returned no drawer.
                var req = new CashDrawerReq()
                {
                    PageNo = 0,
                    PageSize = 1,
                    LocationIds = new List<string>(),
                    RegisterIds = new List<string>(),
                    CashierIds = new List<string>()
                };
                // The location comes from GlobalVariables.Instance.LocationId, not from
                // Business.Location.LocationId as in GetInvoices.
                req.LocationIds.Add(GlobalVariables.Instance.LocationId);
                req.RegisterIds.Add(GlobalVariables.Instance.RegisterId);

                // The caller's token is passed, so cancelling mid-request ends as PA0006.
                using (var httpResponseMessage = await ApiClient.PostAsync(uri,
                    new StringContent(JsonConvert.SerializeObject(req), Encoding.UTF8, "application/json"),
                    cancellationToken))
                {
                    if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return Tuple.Create<List<CommonModel.Entities.SaleProcessing.CashDrawer>, CustomResponse>(cashDrawer,
                            new CustomResponse()
                            {
                                ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized,
                                Message = request.Code
                            });
                    }

                    // The body is read after the 401 check; a non-JSON body makes the parse below
                    // throw and ends as PA0006.
                    var responseString = await httpResponseMessage.Content.ReadAsStringAsync();

                    request = !string.IsNullOrEmpty(responseString)
                        ? JsonConvert.DeserializeObject<CustomRequest>(responseString)
                        : new CustomRequest();

                    if (httpResponseMessage.IsSuccessStatusCode)
                    {
                        if (request.Success)
                        {
                            // Null or empty Data gives an empty list, still reported as PA0004.
                            var getDrawer = request.Data != null && !string.IsNullOrEmpty(request.Data.ToString())
                                ? JsonConvert.DeserializeObject<List<CommonModel.Entities.SaleProcessing.CashDrawer>>(request.Data.ToString())
                                : new List<CommonModel.Entities.SaleProcessing.CashDrawer>();

                            cashDrawer = getDrawer;
                            // The list may hold more than one drawer if the server ignores
                            // PageSize. Nothing here trims it.
                            return Tuple.Create<List<CommonModel.Entities.SaleProcessing.CashDrawer>, CustomResponse>(cashDrawer,
                                new CustomResponse()
                                {
                                    ErrorCode = "PA0004", ResponseCode = ResponseCode.Success,
                                    Message = request.Code
                                });
                        }
                        else
                        {
                            // A false Success flag returns the empty default list.
                            return Tuple.Create<List<CommonModel.Entities.SaleProcessing.CashDrawer>, CustomResponse>(cashDrawer,
                                new CustomResponse()
                                {
                                    ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError,
                                    Message = request.Code
                                });
                        }
                    }
                    else
                    {
                        // Any non-2xx status except 401 is reported as PA0002.
                        return Tuple.Create<List<CommonModel.Entities.SaleProcessing.CashDrawer>, CustomResponse>(cashDrawer,
                            new CustomResponse()
                            {
                                ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError,
                                Message = request.Code
                            });
                    }
                }
            }
            catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Client timeout while the caller's token is not cancelled.
                return Tuple.Create<List<CommonModel.Entities.SaleProcessing.CashDrawer>, CustomResponse>(cashDrawer, new CustomResponse()
                    {ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = request.Code});
            }
            catch (Exception ex)
            {
            }

            // Reached after any other exception, with the empty default list.
            return Tuple.Create<List<CommonModel.Entities.SaleProcessing.CashDrawer>, CustomResponse>(cashDrawer, new CustomResponse()
                {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = request.Code});
        }
    }
}
