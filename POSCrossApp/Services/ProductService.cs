/*
 * Fetches inventory data (product pages and lookups, departments, units, unit classes, stock
 * figures, manufacturers and vendors) from the inventory host over HTTP and always hands back a
 * pair of typed result and status record. Every method takes the same path: build a URL from
 * GlobalVariables.Instance.GetHost, check IsConnected, call AddToken with the current
 * BusinessName, send the request through the inherited ApiClient, parse the body into a
 * CustomRequest envelope, then parse its Data into the target type. The outcome maps to fixed
 * codes: PA0004 success, PA0001 for HTTP 401, PA0002 for other non-2xx statuses, PA0007 when the
 * envelope reports failure, PA0005 when offline, PA0003 for timeouts and PA0006 for any other
 * exception. The class holds no fields of its own; all shared state is the GlobalVariables
 * instance and the base class's client.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using Newtonsoft.Json;

namespace POSCrossApp.Services
{
	/// <summary>
	/// Each public method stands alone and can be called in any order; the only thing each needs
	/// first is a host and connection state already set on GlobalVariables.Instance. Results come
	/// back as Tuple.Create pairs, so callers read Item1 for data and Item2 for the status.
	/// </summary>
	public class ProductService : ApiHelper, IProductService
    {
        /// <summary>
        /// Returns one page of inventory items for a warehouse. The caller's token is not passed to
        /// GetAsync here, so it only matters inside the timeout filter below. Example: warehouseId
        /// "W1", pageNo "1", pageSize "50" gives host +
        /// "/InventoryItem/GetInventoryItems?warehouseId=W1&amp;pageNo=1&amp;pageSize=50".
        /// </summary>
        public async Task<Tuple<List<ProductItem>,CustomResponse>> GetProducts(string warehouseId, string pageNo, string pageSize,
            CancellationToken cancellationToken)
        {
            // Every return copies response.Code into Message, so the envelope starts with a Code
            // before any body exists; paths that return before the body is parsed (offline, 401)
            // report this starting Code.
            CustomRequest response = new CustomRequest{Code = ""};
            // The three arguments are joined into the query as raw strings with no escaping or
            // validation; paging values are strings, so whatever text the caller passes is sent.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/InventoryItem/GetInventoryItems?warehouseId=" + warehouseId + "&pageNo=" + pageNo + "&pageSize=" + pageSize;
            // Created before the try so that every failure path, including both catch blocks,
            // returns this empty list rather than null.
            List<ProductItem> listItems = new List<ProductItem>();
            try
            {
                // The connection flag is read once per call; when it is false no request is built
                // or sent, and the method goes straight to the PA0005 result.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Called right before each request with the business name read at that moment,
			        // so a name changed between calls is used by the next call.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // Awaited without the cancellation token, so a caller cancelling does not
                    // abort this request; an exception from the send lands in one of the two catch
                    // blocks.
                    var apiResponse = await ApiClient.GetAsync(url);
                    
                    // A 401 is checked before the body is read, so its Message is the starting
                    // Code, not anything the server sent.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems,new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });
                    
                    // The body is read for every status except 401, including error statuses, so a
                    // server's error envelope can still fill Message in the PA0002 result.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // An empty body yields a new CustomRequest instead of a parse; a body that is
                    // not valid JSON makes DeserializeObject throw, which ends in the PA0006
                    // result.
                    response = !string.IsNullOrEmpty(resultJson)
                    ? JsonConvert.DeserializeObject<CustomRequest>(resultJson) : new CustomRequest();

                    // HTTP status is judged before the envelope flag. Example: a 200 whose
                    // envelope has Success false returns PA0007; a 500 returns PA0002 whatever the
                    // envelope says.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        if (response.Success)
                        {
                            // Data is turned back into text with ToString and parsed a second time
                            // into the item list; a null Data or one whose text is empty gives an
                            // empty list, still reported as success.
                            listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<ProductItem>>(response.Data.ToString()) : new List<ProductItem>();
                            // PA0004 with ResponseCode.Success is the only path that can return a
                            // list filled from the server.
                            return Tuple.Create(listItems,new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                        }
                        // The HTTP call succeeded but the envelope reports failure; the list stays
                        // empty and the envelope's Code becomes Message.
                        return Tuple.Create(listItems,new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                    }
                    // Any non-2xx status other than 401, such as 404 or 500, ends here with
                    // ServerError.
                    return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                }
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code });
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // The filter counts a TimeoutException, or a TaskCanceledException raised while
                // the caller's token is not set, as a timeout; a cancellation with the token set
                // fails the filter and falls to the general catch instead.
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code  });
            }
            catch (Exception ex)
            {
                // Every other exception (network failure, JSON parse error, null access) is
                // absorbed here; the one-millisecond delay only gives the catch something to
                // await, and control then falls through to the PA0006 return.
                await Task.Delay(1);
            }
            // Reached only from the general catch, since every branch inside the try returns;
            // Message holds whatever Code the envelope had when the exception hit.
            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
        }

        /// <summary>
        /// Looks up a single inventory item by barcode in a warehouse. Unlike the list methods,
        /// failures return a default-constructed ProductItem rather than an empty list, so Item1 is
        /// non-null on every failure path.
        /// </summary>
        public async Task<Tuple<ProductItem, CustomResponse>> GetProductByBarCode(string warehouseId, string barcode,
            CancellationToken cancellationToken)
        {
            // Same starting envelope as the other methods, so offline and 401 results carry this
            // Code as their Message.
            CustomRequest response = new CustomRequest { Code = "" };
            // Only the barcode is escaped; a null barcode becomes an empty value. Example: barcode
            // "12 34&5" is sent as "barcode=12%2034%265", while warehouseId goes in as given.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/InventoryItem/GetByBarcode?warehouseId=" + warehouseId + "&barcode=" + Uri.EscapeDataString(barcode ?? "");
            
            // This blank product is what every non-success return hands back, including both catch
            // paths.
            ProductItem product = new ProductItem();
            try
            {
                // No request is made when offline; the blank product is returned with PA0005.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // The business name is read at call time and applied before the GET.
			        AddToken(GlobalVariables.Instance.BusinessName);

                    // The token is not passed to GetAsync, so the caller cannot cancel this
                    // request once it has started.
                    var apiResponse = await ApiClient.GetAsync(url);
                    // Returns before the body is read, so a 401's Message is the starting Code.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(product, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code});

                    // The body is read for every status other than 401, so a non-2xx envelope
                    // still supplies Message.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Invalid JSON throws here and the outer catch turns it into PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                    ? JsonConvert.DeserializeObject<CustomRequest>(resultJson) : new CustomRequest();

                    // Status first, then the envelope flag: a 2xx with Success false gives PA0007,
                    // a non-2xx gives PA0002.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        if (response.Success)
                        {
                            // Data's text is parsed into one ProductItem; when Data is null or its
                            // text is empty the result is a blank product that is still reported
                            // as PA0004, so a missing item shows up only in the product's own
                            // fields.
                            product = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<ProductItem>(response.Data.ToString()) : new ProductItem();
                            return Tuple.Create(product, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                        }
                        // The envelope flagged failure on a 2xx response; the blank product and
                        // the envelope's Code are returned.
                        return Tuple.Create(product, new CustomResponse{ ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                    }
                    // Non-2xx other than 401 lands here as ServerError.
                    return Tuple.Create(product, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                }
                // Reached only when IsConnected is false.
                return Tuple.Create(product, new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // A TimeoutException or the client's timeout maps to PA0003; other exceptions
                // fall through to PA0006 below.
                return Tuple.Create(product, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code  });
            }
            catch (Exception ex)
            {
                // Absorbs all remaining exceptions; the delay only awaits before control continues
                // to the return below.
                await Task.Delay(1);
            }
            // The only way here is the general catch, so this always pairs the blank product with
            // InternalError.
            return Tuple.Create(product, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
        }

        /// <summary>
        /// Returns one page of items whose values match searchString in a warehouse; like the
        /// department, manufacturer and vendor product methods, it separates a null Data (PA0008)
        /// from an empty one (PA0004).
        /// </summary>
        public async Task<Tuple<List<ProductItem>, CustomResponse>> GetFilteredProducts(string searchString, string warehouseId, string pageNo, string pageSize, CancellationToken cancellationToken)
		{
            // Offline and 401 results report this starting Code as their Message.
            CustomRequest response = new CustomRequest { Code = "" };
			// Parameter order in the query has no meaning; the values are inserted as given,
			// except the search text, which is escaped as a query value.
			var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/InventoryItem/GetByFilterValue?warehouseId=" + warehouseId + "&filterValue=" +
					  Uri.EscapeDataString(searchString ?? "") + "&pageNo=" + pageNo + "&pageSize=" + pageSize;

			// Every path except the filled success returns this empty list.
			List<ProductItem> listItems = new List<ProductItem>();
			// All branches of this try return, so the code after both catches runs only for
			// exceptions the first filter did not take.
			try
			{
                // Offline skips the request and returns PA0005.
                if (GlobalVariables.Instance.IsConnected)
                {
					// Applied with the business name current at this call.
					AddToken(GlobalVariables.Instance.BusinessName);
                    // Sent without the cancellation token, so the caller cannot abort the request
                    // in flight.
                    var apiResponse = await ApiClient.GetAsync(url);

                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems,new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });
                    
                    // Read for any non-401 status so the envelope's Code reaches Message on every
                    // remaining path.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // An empty body gives a new envelope; malformed JSON throws and ends in
                    // PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson)
                        : new CustomRequest();

                    // HTTP status decides first; only 2xx responses look at Success and Data.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A 2xx with Success false skips to the PA0007 return.
                        if (response.Success)
                        {
                            // This outer null test decides NotFound: a null Data never reaches the
                            // parse and returns PA0008.
                            if (response.Data != null)
                            {
                                // Because of the outer test, only the case of Data whose text is
                                // empty picks the empty list here. Example: Data present with text
                                // "" gives an empty list with PA0004, while Data null gives
                                // PA0008.
                                listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString())
                                    ? JsonConvert.DeserializeObject<List<ProductItem>>(response.Data.ToString())
                                    : new List<ProductItem>();
                                // Success result carrying the parsed page.
                                return Tuple.Create(listItems,
                                    new CustomResponse
                                    {
                                        ErrorCode = "PA0004",
                                        ResponseCode = ResponseCode.Success,
                                        Message = response.Code
                                    });
                            }
                            // The envelope reported Success but carried no Data; reported as
                            // NotFound with an empty list.
                            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0008", ResponseCode = ResponseCode.NotFound, Message = response.Code });                            
                        }

                        // The HTTP call succeeded but the envelope flagged failure.
                        return Tuple.Create(listItems,
                            new CustomResponse
                            {
                                ErrorCode = "PA0007",
                                ResponseCode = ResponseCode.ServerError,
                                Message = response.Code
                            });
                    }

                    // Non-2xx other than 401.
                    return Tuple.Create(listItems,
                        new CustomResponse
                        {
                            ErrorCode = "PA0002",
                            ResponseCode = ResponseCode.ServerError,
                            Message = response.Code
                        });
                }

                // Reached only when IsConnected is false.
                return Tuple.Create(listItems,
                    new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
			}
			catch (Exception ex) when (ex is TimeoutException || (ex is TaskCanceledException && !cancellationToken.IsCancellationRequested))
			{
                // Same filter as elsewhere: a TimeoutException, or a cancellation while the
                // caller's token is not set, counts as timeout.
                return Tuple.Create(listItems,
                    new CustomResponse
                    {
                        ErrorCode = "PA0003",
                        ResponseCode = ResponseCode.TimeOut,
                        Message = response.Code
                    });
            }
			catch (Exception ex)
			{
			    // Delay(0) completes at once; the exception is absorbed and flow goes to the
			    // PA0006 return.
			    await Task.Delay(0);
			}
		    // Reached only through the general catch; the list is whatever it held when the
		    // exception was thrown.
		    return Tuple.Create(listItems,
		        new CustomResponse
		        {
		            ErrorCode = "PA0006",
		            ResponseCode = ResponseCode.InternalError,
		            Message = response.Code
		        });
		}

        /// <summary>
        /// Fetches the whole department list in a single GET with no paging or filter arguments.
        /// </summary>
        public async Task<Tuple<List<Department>, CustomResponse>> GetDepartments(CancellationToken cancellationToken)
        {
            // Offline and 401 results carry this starting Code.
            CustomRequest response = new CustomRequest { Code = "" };
            // The path has no query string; every department the endpoint returns is parsed in one
            // go.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/Department";

            // Returned as is on every failure path.
            List<Department> listItems = new List<Department>();
            try
            {
                // Offline returns PA0005 without a request.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Business name is read at call time.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // The token is not forwarded, so cancellation cannot stop this call.
                    var apiResponse = await ApiClient.GetAsync(url);
                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });

                    // Read for all non-401 statuses so error envelopes still fill Message.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Malformed JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson)
                        : new CustomRequest();
					
                    // 2xx with Success false gives PA0007; non-2xx gives PA0002.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // Only a 2xx response with Success set reaches the parse.
                        if (response.Success)
                        {
                            // A null or empty Data gives an empty department list that is still
                            // reported as success; there is no NotFound case here.
                            listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<Department>>(response.Data.ToString()) : new List<Department>();
                            // Success result with the parsed departments.
                            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                        }
                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                    }
                    // Non-2xx other than 401.
                    return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                }
                // Reached only when offline.
                return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the exception filter.
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code});
            }
            catch (Exception ex)
            {
                // All other exceptions are absorbed here and the method returns PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch.
            return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
        }

        /// <summary>
        /// Returns one page of items in a department for a warehouse; a null Data reports PA0008
        /// rather than an empty success.
        /// </summary>
        public async Task<Tuple<List<ProductItem>, CustomResponse>> GetProductsByDepartment(string deptId, string warehouseId, string pageNo, string pageSize,
            CancellationToken cancellationToken)
        {
            // This Code is what offline and 401 results report.
            CustomRequest response = new CustomRequest{ Code = ""};
            // The department is sent under the query key "DepartId"; all four values are joined
            // unescaped, in the order warehouseId, DepartId, pageNo, pageSize.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/InventoryItem/GetByDepartId?warehouseId=" + warehouseId + 
						"&DepartId=" + deptId + "&pageNo=" + pageNo + "&pageSize=" + pageSize;

            // Empty list returned on every non-success path.
            List<ProductItem> listItems = new List<ProductItem>();
            try
            {
                // When offline no request is built beyond the URL.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Uses the business name current at this call.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // Token not forwarded to the request.
                    var apiResponse = await ApiClient.GetAsync(url);

                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems,new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });
                    
                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Empty body gives a fresh envelope; invalid JSON throws into the PA0006 path.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson) : new CustomRequest();

                    // HTTP status checked before the envelope flag.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A false flag on a 2xx skips to PA0007.
                        if (response.Success)
                        {
                            // Null Data leads to the PA0008 NotFound result instead of a parse.
                            if (response.Data != null)
                            {
                                // Inside this branch Data is known non-null, so the empty list is
                                // chosen only when Data's text is empty.
                                listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<ProductItem>>(response.Data.ToString()) : new List<ProductItem>();
                                // Success result with the parsed items.
                                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                            }
                            // Success flag set but no Data: NotFound with an empty list.
                            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0008", ResponseCode = ResponseCode.NotFound, Message = response.Code });                            
                            
                        }
                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                    }
                    // Non-2xx other than 401.
                    return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                }
                // Reached only when IsConnected is false.
                return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result taken by the exception filter.
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code});
            }
            catch (Exception ex)
            {
                // Other exceptions end here and fall through to PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch.
            return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
		}

        /// <summary>
        /// Fetches one page of a stock status report for a location bounded by minRange and
        /// maxRange. The integer arguments are sent as given with no local check, so a minRange
        /// above maxRange or a negative page reaches the server unchanged.
        /// </summary>
        public async Task<Tuple<List<StockStatus>,CustomResponse>> GetStockStatusReport(string locationId, int minRange, int maxRange, int pageNo, int pageSize, CancellationToken cancellationToken)
        {
        	// Offline and 401 results report this starting Code.
        	CustomRequest response = new CustomRequest{ Code = ""};
            // Built with string.Format, and the path sits directly under the host with no
            // "/InventoryItem" segment. Example: locationId "L1", minRange 0, maxRange 10, pageNo
            // 1, pageSize 25 gives host +
            // "/GetStockStatusReport?locationId=L1&minRange=0&maxRange=10&pageNo=1&pageSize=25".
            var url = string.Format("{0}/GetStockStatusReport?locationId={1}&minRange={2}&maxRange={3}&pageNo={4}&pageSize={5}", GlobalVariables.Instance.GetHost(Hosts.InventoryHost), locationId, minRange, maxRange, pageNo, pageSize);

            // Returned empty on every failure path.
            List<StockStatus> listStatus = new List<StockStatus>();
            try
            {
                // Offline returns PA0005 at once.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Business name read at call time.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // The token is not forwarded, so the request runs to completion or to the
                    // client's own failure.
                    var apiResponse = await ApiClient.GetAsync(url);

                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listStatus, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });

                    // Read for any non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Invalid JSON throws and is reported as PA0006.
                    response = !string.IsNullOrEmpty(resultJson) 
					 ? JsonConvert.DeserializeObject<CustomRequest>(resultJson) : new CustomRequest();

                    // Status first: non-2xx gives PA0002 regardless of the envelope.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A 2xx with Success false gives PA0007.
                        if (response.Success)
                        {
                            // Null or empty Data gives an empty report that still counts as
                            // success.
                            listStatus = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<StockStatus>>(response.Data.ToString()) : new List<StockStatus>();
                            // Success with the parsed rows.
                            return Tuple.Create(listStatus, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                        }
                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listStatus, new CustomResponse {ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                    }
                    // Non-2xx other than 401.
                    return Tuple.Create(listStatus, new CustomResponse {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                }
                // Reached only when offline.
                return Tuple.Create(listStatus, new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listStatus, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code});
            }
            catch (Exception ex)
            {
                // Other exceptions are absorbed and the method returns PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch.
            return Tuple.Create(listStatus, new CustomResponse {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
        }


        /// <summary>
        /// Fetches stock entries for one product, SKU and location. It is the only GET here that
        /// passes the caller's token to the request, so cancelling aborts the call and, because the
        /// token is then set, the timeout filter declines it and the result is PA0006.
        /// </summary>
        public async Task<Tuple<List<StockResponse>, CustomResponse>> GetStockStatus(string itemId, string locationId, string skuCode,
           CancellationToken cancellationToken)
        {
            // Offline and 401 results carry this starting Code.
            CustomRequest response = new CustomRequest { Code = "" };
            // itemId is sent under the key productId; the three values are joined unescaped in the
            // order productId, skuCode, locationId, directly under the host.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost)
                + "/GetStockStatus?productId="+ itemId+ "&skuCode="+ skuCode +"&locationId=" + locationId;

            // Returned empty on every non-success path.
            var listStatus = new List<StockResponse>();
            try
            {
                // Offline skips the request.
                if (GlobalVariables.Instance.IsConnected)
                {
                    // Business name is read at the moment of the call.
                    AddToken(GlobalVariables.Instance.BusinessName);
                    // The token flows into GetAsync; ReadAsStringAsync below is called without it.
                    var apiResponse = await ApiClient.GetAsync(url, cancellationToken);

                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listStatus, new CustomResponse
                        {
                            ErrorCode = "PA0001",
                            ResponseCode = ResponseCode.UnAuthorized,
                            Message = response.Code
                        });

                    // Read for any non-401 status so the envelope's Code reaches Message.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Malformed JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson)
                        : new CustomRequest();

                    // HTTP status decides before the envelope flag.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A 2xx with Success false goes to PA0007.
                        if (response.Success)
                        {
                            // Null or empty Data gives an empty list, still a success.
                            listStatus = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString())
                                ? JsonConvert.DeserializeObject<List<StockResponse>>(response.Data.ToString())
                                : new List<StockResponse>();
                            // Success with the parsed stock entries.
                            return Tuple.Create(listStatus, new CustomResponse
                            {
                                ErrorCode = "PA0004",
                                ResponseCode = ResponseCode.Success,
                                Message = response.Code
                            });
                        }

                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listStatus, new CustomResponse
                        {
                            ErrorCode = "PA0007",
                            ResponseCode = ResponseCode.ServerError,
                            Message = response.Code
                        });
                    }

                    // Non-2xx other than 401.
                    return Tuple.Create(listStatus, new CustomResponse
                    {
                        ErrorCode = "PA0002",
                        ResponseCode = ResponseCode.ServerError,
                        Message = response.Code
                    });
                }

                // Reached only when IsConnected is false.
                return Tuple.Create(listStatus,
                    new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Only a cancellation while the token is unset, or a TimeoutException, arrives
                // here.
                return Tuple.Create(listStatus, new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = response.Code
                });
            }
            catch (Exception ex)
            {
                // A caller cancellation and all other exceptions end here, then fall through to
                // PA0006.
                await Task.Delay(0);
            }

            // Reached only through the general catch.
            return Tuple.Create(listStatus,
                new CustomResponse
                {
                    ErrorCode = "PA0006",
                    ResponseCode = ResponseCode.InternalError,
                    Message = response.Code
                });
        }

        /// <summary>
        /// Fetches the full list of units in one GET with no arguments.
        /// </summary>
        public async Task<Tuple<List<Unit>, CustomResponse>> GetUnits(CancellationToken cancellationToken)
        {
            // Offline and 401 results report this starting Code.
            CustomRequest response = new CustomRequest { Code = ""};
            // No query string; one call returns everything the endpoint sends.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/Unit";

            // Returned empty on every failure path.
            List<Unit> listUnits = new List<Unit>();
            try
            {
                // Offline returns PA0005 without a request.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Uses the business name current at this call.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // The token is not forwarded.
                    var apiResponse = await ApiClient.GetAsync(url);
                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listUnits, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code});

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Invalid JSON throws into the PA0006 path.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson)
                        : new CustomRequest();
					
                    // Non-2xx gives PA0002 regardless of the envelope.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A 2xx with Success false gives PA0007.
                        if (response.Success)
                        {
                            // Null or empty Data gives an empty list, reported as success.
                            listUnits = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<Unit>>(response.Data.ToString()) : new List<Unit>();
                            // Success with the parsed units.
                            return Tuple.Create(listUnits, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                        }
                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listUnits, new CustomResponse {ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                    }
                    // Non-2xx other than 401.
                    return Tuple.Create(listUnits, new CustomResponse {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                }
                // Reached only when offline.
                return Tuple.Create(listUnits, new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listUnits, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code});
            }
            catch (Exception ex)
            {
                // Remaining exceptions are absorbed and the method returns PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch.
            return Tuple.Create(listUnits, new CustomResponse {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
        }

        /// <summary>
        /// Fetches the full list of unit classes, following the same steps as GetUnits against a
        /// different path.
        /// </summary>
        public async Task<Tuple<List<UnitClass>, CustomResponse>> GetClassUnits(CancellationToken cancellationToken)
        {
            // Offline and 401 results carry this starting Code.
            CustomRequest response = new CustomRequest { Code = ""};
            // No query string or paging.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/UnitClass";

            // Returned empty on every failure path.
            var listUnits = new List<UnitClass>();
            try
            {
                // Offline skips the request.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Business name read at call time.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // The token is not forwarded.
                    var apiResponse = await ApiClient.GetAsync(url);
                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listUnits, new CustomResponse
                        {
                            ErrorCode = "PA0001",
                            ResponseCode = ResponseCode.UnAuthorized,
                            Message = response.Code
                        });

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Malformed JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson)
                        : new CustomRequest();

                    // HTTP status decides before the envelope flag.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A false flag on a 2xx gives PA0007.
                        if (response.Success)
                        {
                            // Null or empty Data yields an empty list, still a success.
                            listUnits = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString())
                                ? JsonConvert.DeserializeObject<List<UnitClass>>(response.Data.ToString())
                                : new List<UnitClass>();
                            // Success with the parsed unit classes.
                            return Tuple.Create(listUnits, new CustomResponse
                            {
                                ErrorCode = "PA0004",
                                ResponseCode = ResponseCode.Success,
                                Message = response.Code
                            });
                        }

                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listUnits, new CustomResponse
                        {
                            ErrorCode = "PA0007",
                            ResponseCode = ResponseCode.ServerError,
                            Message = response.Code
                        });
                    }

                    // Non-2xx other than 401.
                    return Tuple.Create(listUnits, new CustomResponse
                    {
                        ErrorCode = "PA0002",
                        ResponseCode = ResponseCode.ServerError,
                        Message = response.Code
                    });
                }

                // Reached only when IsConnected is false.
                return Tuple.Create(listUnits,
                    new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listUnits, new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = response.Code
                });
            }
            catch (Exception ex)
            {
                // Other exceptions end here and lead to PA0006.
                await Task.Delay(0);
            }

            // Reached only through the general catch.
            return Tuple.Create(listUnits,
                new CustomResponse
                {
                    ErrorCode = "PA0006",
                    ResponseCode = ResponseCode.InternalError,
                    Message = response.Code
                });
        }

        /// <summary>
        /// Looks up items by a set of SKU codes using a POST whose JSON body is the serialized skus
        /// object; the caller's token is passed, so cancelling ends in PA0006 rather than PA0003.
        /// </summary>
        public async Task<Tuple<List<ProductItem>, CustomResponse>> GetProductBySKUs(SKUsLoc skus,
           CancellationToken cancellationToken)
        {
            // Offline and 401 results report this starting Code.
            var response = new CustomRequest { Code = "" };
            // The SKU codes travel in the body, not the URL, so the URL needs no escaping.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/InventoryItem/GetBySKUCodes";

            // Returned empty on every non-success path.
            List<ProductItem> listItems = new List<ProductItem>();
            try
            {
                // Offline returns PA0005 before anything is serialized.
                if (GlobalVariables.Instance.IsConnected)
                {
                    // Business name read just before the POST.
                    AddToken(GlobalVariables.Instance.BusinessName);
                    // The body is UTF-8 JSON with content type application/json; an exception
                    // while serializing skus is caught and reported as PA0006.
                    var apiResponse = await ApiClient.PostAsync(url,
                        new StringContent(JsonConvert.SerializeObject(skus), Encoding.UTF8, "application/json"),
                        cancellationToken);
                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems, new CustomResponse
                        {
                            ErrorCode = "PA0001",
                            ResponseCode = ResponseCode.UnAuthorized,
                            Message = response.Code
                        });

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Invalid JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson)
                        : new CustomRequest();

                    // HTTP status first, then the envelope flag.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A 2xx with Success false gives PA0007.
                        if (response.Success)
                        {
                            // Null or empty Data yields an empty list, still a success; there is
                            // no separate not-found code.
                            listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString())
                                ? JsonConvert.DeserializeObject<List<ProductItem>>(response.Data.ToString())
                                : new List<ProductItem>();
                            // Success with the items found for the SKUs.
                            return Tuple.Create(listItems, new CustomResponse
                            {
                                ErrorCode = "PA0004",
                                ResponseCode = ResponseCode.Success,
                                Message = response.Code
                            });
                        }

                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listItems, new CustomResponse
                        {
                            ErrorCode = "PA0007",
                            ResponseCode = ResponseCode.ServerError,
                            Message = response.Code
                        });
                    }

                    // Non-2xx other than 401.
                    return Tuple.Create(listItems, new CustomResponse
                    {
                        ErrorCode = "PA0002",
                        ResponseCode = ResponseCode.ServerError,
                        Message = response.Code
                    });
                }

                // Reached only when offline.
                return Tuple.Create(listItems,
                    new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Only a TimeoutException, or a cancellation while the token is unset, lands here.
                return Tuple.Create(listItems, new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = response.Code
                });
            }
            catch (Exception ex)
            {
                // A caller cancellation and all other exceptions end here.
                await Task.Delay(0);
            }

            // Reached only through the general catch.
            return Tuple.Create(listItems,
                new CustomResponse
                {
                    ErrorCode = "PA0006",
                    ResponseCode = ResponseCode.InternalError,
                    Message = response.Code
                });
        }

        /// <summary>
        /// Looks up items by product ids with a JSON POST of productIds; it is the only method that
        /// reads the envelope's ResponseStatusCode, and it treats a not-found result as an empty
        /// success.
        /// </summary>
        public async Task<Tuple<List<ProductItem>, CustomResponse>> GetProductByProductIds(ProductIdsLoc productIds,
            CancellationToken cancellationToken)
        {
            // Offline and 401 results carry this starting Code.
            var response = new CustomRequest { Code = "" };
            // Ids go in the request body, so the URL is fixed.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/InventoryItem/GetByProductIds";

            // Returned empty on every non-success path, and also for the not-found case below.
            var listItems = new List<ProductItem>();
            try
            {
                // Offline returns PA0005 before serializing anything.
                if (GlobalVariables.Instance.IsConnected)
                {
                    // Business name read just before the POST.
                    AddToken(GlobalVariables.Instance.BusinessName);
                    // UTF-8 JSON body; the caller's token is passed, so cancellation aborts the
                    // request and ends in PA0006.
                    var apiResponse = await ApiClient.PostAsync(url,
                        new StringContent(JsonConvert.SerializeObject(productIds), Encoding.UTF8, "application/json"),
                        cancellationToken);
                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems, new CustomResponse
                        {
                            ErrorCode = "PA0001",
                            ResponseCode = ResponseCode.UnAuthorized,
                            Message = response.Code
                        });

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Invalid JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson)
                        : new CustomRequest();

                    // Only 2xx responses look at the envelope.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // Checked before Success, so a NotFoundResult envelope returns an empty
                        // list with PA0004 whatever its Success flag says. Example: a 2xx with
                        // ResponseStatusCode NotFoundResult and Success false gives PA0004, not
                        // PA0007.
                        if (response.ResponseStatusCode == ResponseStatusCode.NotFoundResult)
                            return Tuple.Create(listItems, new CustomResponse
                            {
                                ErrorCode = "PA0004",
                                ResponseCode = ResponseCode.Success,
                                Message = response.Code
                            });

                        // Reached only when the envelope is not NotFoundResult.
                        if (response.Success)
                        {
                            // Null or empty Data gives an empty list, also reported as success.
                            listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString())
                                ? JsonConvert.DeserializeObject<List<ProductItem>>(response.Data.ToString())
                                : new List<ProductItem>();
                            // Success with the parsed items.
                            return Tuple.Create(listItems, new CustomResponse
                            {
                                ErrorCode = "PA0004",
                                ResponseCode = ResponseCode.Success,
                                Message = response.Code
                            });
                        }

                        // Envelope failure on a 2xx response that was not NotFoundResult.
                        return Tuple.Create(listItems, new CustomResponse
                        {
                            ErrorCode = "PA0007",
                            ResponseCode = ResponseCode.ServerError,
                            Message = response.Code
                        });
                    }

                    // Non-2xx other than 401.
                    return Tuple.Create(listItems, new CustomResponse
                    {
                        ErrorCode = "PA0002",
                        ResponseCode = ResponseCode.ServerError,
                        Message = response.Code
                    });
                }

                // Reached only when IsConnected is false.
                return Tuple.Create(listItems,
                    new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code });
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listItems, new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = response.Code
                });
            }
            catch (Exception ex)
            {
                // Other exceptions are absorbed and the method returns PA0006.
                await Task.Delay(0);
            }

            // Reached only through the general catch.
            return Tuple.Create(listItems,
                new CustomResponse
                {
                    ErrorCode = "PA0006",
                    ResponseCode = ResponseCode.InternalError,
                    Message = response.Code
                });
        }


        /// <summary>
        /// Searches departments by text carried in the URL path rather than the query.
        /// </summary>
        public async Task<Tuple<List<Department>, CustomResponse>> SearchDepartment(string searchString, CancellationToken cancellationToken)
        {
            // Offline and 401 results report this starting Code.
            CustomRequest response = new CustomRequest { Code = "" };
            // The escaped text forms the last path segment, so slashes stay inside it. Example:
            // "Home/Garden" becomes "/Department/Search/Home%2FGarden"; null or empty text leaves
            // the URL ending in "/Search/".
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/Department/Search/" + Uri.EscapeDataString(searchString ?? "");

            // Returned empty on every failure path.
            List<Department> listItems = new List<Department>();
            try
            {
                // Offline skips the request.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Business name read at call time.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // The token is not forwarded.
                    var apiResponse = await ApiClient.GetAsync(url);
                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code});

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Malformed JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson)
                        : new CustomRequest();
					
                    // HTTP status decides before the envelope flag.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A 2xx with Success false gives PA0007.
                        if (response.Success)
                        {
                            // Null or empty Data gives an empty list reported as success, so no
                            // matches look the same as an empty result.
                            listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<Department>>(response.Data.ToString()) : new List<Department>();
                            // Success with the matching departments.
                            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code});
                        }
                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                    }
                    // Non-2xx other than 401.
                    return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                }
                // Reached only when offline.
                return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code});
            }
            catch (Exception ex)
            {
                // Remaining exceptions end here and lead to PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch.
            return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
        }

        /// <summary>
        /// Returns one page of items from one manufacturer in a warehouse; like the department and
        /// vendor versions, a null Data reports PA0008.
        /// </summary>
        public async Task<Tuple<List<ProductItem>, CustomResponse>> GetProductsByManufacturer(string manufacturerId, string warehouseId, string pageNo, string pageSize, CancellationToken cancellationToken)
        {
            // Offline and 401 results carry this starting Code.
            CustomRequest response = new CustomRequest { Code = ""};
            // The manufacturer goes under the key "ManufacturerId"; all four values are joined
            // unescaped.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/InventoryItem/GetByManufacturerId?warehouseId=" + warehouseId + "&ManufacturerId=" + manufacturerId +  "&pageNo=" + pageNo + "&pageSize=" + pageSize;

            // Returned empty on every non-success path.
            List<ProductItem> listItems = new List<ProductItem>();
            try
            {
                // Offline returns PA0005 without a request.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Business name read at call time.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // The token is not forwarded.
                    var apiResponse = await ApiClient.GetAsync(url);

                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems,new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Invalid JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson) : new CustomRequest();

                    // Non-2xx gives PA0002 regardless of the envelope.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A false flag on a 2xx gives PA0007.
                        if (response.Success)
                        {
                            // A null Data skips the parse and returns NotFound.
                            if (response.Data != null)
                            {
                                // Data is non-null here, so the empty list is chosen only when its
                                // text is empty.
                                listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString())
                                    ? JsonConvert.DeserializeObject<List<ProductItem>>(response.Data.ToString())
                                    : new List<ProductItem>();
                                // Success with the parsed page.
                                return Tuple.Create(listItems,
                                    new CustomResponse
                                    {
                                        ErrorCode = "PA0004",
                                        ResponseCode = ResponseCode.Success,
                                        Message = response.Code
                                    });
                                    
                            }
                            // Success flag with no Data is reported as NotFound with an empty
                            // list.
                            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0008", ResponseCode = ResponseCode.NotFound, Message = response.Code });                            
                        }

                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listItems,
                            new CustomResponse
                            {
                                ErrorCode = "PA0007",
                                ResponseCode = ResponseCode.ServerError,
                                Message = response.Code
                            });
                    }

                    // Non-2xx other than 401.
                    return Tuple.Create(listItems,
                        new CustomResponse
                        {
                            ErrorCode = "PA0002",
                            ResponseCode = ResponseCode.ServerError,
                            Message = response.Code
                        });
                }

                // Reached only when IsConnected is false.
                return Tuple.Create(listItems,
                    new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listItems, new CustomResponse
                {
                    ErrorCode = "PA0003",
                    ResponseCode = ResponseCode.TimeOut,
                    Message = response.Code
                });
            }
            catch (Exception ex)
            {
                // Other exceptions are absorbed and the method returns PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch.
            return Tuple.Create(listItems,
                new CustomResponse
                {
                    ErrorCode = "PA0006",
                    ResponseCode = ResponseCode.InternalError,
                    Message = response.Code
                });
        }

        /// <summary>
        /// Returns one page of items from one vendor in a warehouse, with the same NotFound
        /// handling as the manufacturer version.
        /// </summary>
        public async Task<Tuple<List<ProductItem>, CustomResponse>> GetProductsByVendor(string vendorId, string warehouseId, string pageNo, string pageSize, CancellationToken cancellationToken)
        {
            // Offline and 401 results report this starting Code.
            CustomRequest response = new CustomRequest { Code = ""};
            // The vendor goes under the key "VendorId"; values are joined unescaped.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/InventoryItem/GetByVendorId?warehouseId=" + warehouseId + "&VendorId=" + vendorId +  "&pageNo=" + pageNo + "&pageSize=" + pageSize;

            // Returned empty on every non-success path.
            List<ProductItem> listItems = new List<ProductItem>();
            try
            {
                // Offline skips the request.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Business name read at call time.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // The token is not forwarded.
                    var apiResponse = await ApiClient.GetAsync(url);

                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems,new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code});

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

					// Malformed JSON throws and ends in PA0006.
					response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson) : new CustomRequest();
					
                    // HTTP status decides before the envelope flag.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A 2xx with Success false gives PA0007.
                        if (response.Success)
                        {
                            // Null Data returns the PA0008 NotFound result.
                            if (response.Data != null)
                            {
                                // Only empty Data text picks the empty list here.
                                listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString())
                                    ? JsonConvert.DeserializeObject<List<ProductItem>>(response.Data.ToString())
                                    : new List<ProductItem>();
                                // Success with the parsed page.
                                return Tuple.Create(listItems,
                                    new CustomResponse
                                    {
                                        ErrorCode = "PA0004",
                                        ResponseCode = ResponseCode.Success,
                                        Message = response.Code
                                    });
                            }
                            // Success flag with no Data is reported as NotFound.
                            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0008", ResponseCode = ResponseCode.NotFound, Message = response.Code });                            
                        }

                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                    }

                    // Non-2xx other than 401.
                    return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                }

                // Reached only when offline.
                return Tuple.Create(listItems,
                    new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
			}
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code});
            }
            catch (Exception ex)
            {
                // Other exceptions end here and lead to PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch.
            return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
		}

        /// <summary>
        /// Fetches the full manufacturer list in one GET with no paging.
        /// </summary>
        public async Task<Tuple<List<Manufacturer>, CustomResponse>> GetManufacturers(CancellationToken cancellationToken)
        {
            // Offline and 401 results carry this starting Code.
            CustomRequest response = new CustomRequest { Code = ""};
            // No query string; everything the endpoint returns is parsed at once.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/Manufacturer";

            // Returned empty on every failure path.
            List<Manufacturer> listItems = new List<Manufacturer>();
            try
            {
                // Offline returns PA0005.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Business name read at call time.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // The token is not forwarded.
                    var apiResponse = await ApiClient.GetAsync(url);
                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems,new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Invalid JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson) : new CustomRequest();
					
                    // Non-2xx gives PA0002.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A 2xx with Success false gives PA0007.
                        if (response.Success)
                        {
                            // Null or empty Data gives an empty list reported as success.
                            listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<Manufacturer>>(response.Data.ToString()) : new List<Manufacturer>();
                            // Success with the parsed manufacturers.
                            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code});
                        }
                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                    }
                    // Non-2xx other than 401.
                    return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                }
                // Reached only when IsConnected is false.
                return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code  });
            }
            catch (Exception ex)
            {
                // Remaining exceptions are absorbed and the method returns PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch.
            return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
        }

        /// <summary>
        /// Fetches vendors, but only the single page fixed in the URL; the method takes no paging
        /// arguments.
        /// </summary>
        public async Task<Tuple<List<Vendor>, CustomResponse>> GetVendors(CancellationToken cancellationToken)
        {
            // Offline and 401 results report this starting Code.
            CustomRequest response = new CustomRequest { Code = ""};
            // Always requests pageNo 0 with pageSize 20; no other page is fetched by this method.
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/Vendor?pageNo=0&pageSize=20";

            // Returned empty on every failure path.
            List<Vendor> listItems = new List<Vendor>();
            try
            {
                // Offline skips the request.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Business name read at call time.
			        AddToken(GlobalVariables.Instance.BusinessName);
                 
                    // The token is not forwarded.
                    var apiResponse = await ApiClient.GetAsync(url);
                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems,new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code});

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Malformed JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson) : new CustomRequest();
					
                    // HTTP status decides before the envelope flag.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A false flag on a 2xx gives PA0007.
                        if (response.Success)
                        {
                            // Null or empty Data gives an empty list, still reported as success.
                            listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<Vendor>>(response.Data.ToString()) : new List<Vendor>();
                            // Success with the vendors on that fixed page.
                            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code});
                        }
                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                    }
                    // Non-2xx other than 401.
                    return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                }
                // Reached only when offline.
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code});
            }
            catch (Exception ex)
            {
                // Other exceptions end here and lead to PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch.
            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
        }

        /// <summary>
        /// Searches manufacturers by text placed in the URL path, working the same way as
        /// SearchDepartment.
        /// </summary>
        public async Task<Tuple<List<Manufacturer>, CustomResponse>> SearchManufacturer(string searchString, CancellationToken cancellationToken)
        {
            // Offline and 401 results carry this starting Code.
            CustomRequest response = new CustomRequest { Code = ""};
            // The text is escaped into a single path segment; null becomes empty. Example: "A&B
            // Co" becomes "/Manufacturer/Search/A%26B%20Co".
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/Manufacturer/Search/" + Uri.EscapeDataString(searchString ?? "");

            // Returned empty on every failure path.
            List<Manufacturer> listItems = new List<Manufacturer>();
            try
            {
                // Offline returns PA0005.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Business name read at call time.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // The token is not forwarded.
                    var apiResponse = await ApiClient.GetAsync(url);
                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code});

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Invalid JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson) : new CustomRequest();
					
                    // Non-2xx gives PA0002.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A 2xx with Success false gives PA0007.
                        if (response.Success)
                        {
                            // Null or empty Data gives an empty list reported as success.
                            listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<Manufacturer>>(response.Data.ToString()) : new List<Manufacturer>();
                            // Success with the matching manufacturers.
                            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code});
                        }
                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                    }
                    // Non-2xx other than 401.
                    return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                }
                // Reached only when IsConnected is false.
                return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code});
            }
            catch (Exception ex)
            {
                // Remaining exceptions are absorbed and the method returns PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch.
            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
        }

        /// <summary>
        /// Searches vendors by text placed in the URL path, following the same steps as the
        /// department and manufacturer searches.
        /// </summary>
        public async Task<Tuple<List<Vendor>, CustomResponse>> SearchVendor(string searchString, CancellationToken cancellationToken)
        {
            // Offline and 401 results report this starting Code.
            CustomRequest response = new CustomRequest { Code = ""};
            // The text is escaped into one path segment, with null treated as empty. Example: "a
            // b" becomes "/Vendor/Search/a%20b".
            var url = GlobalVariables.Instance.GetHost(Hosts.InventoryHost) + "/Vendor/Search/" + Uri.EscapeDataString(searchString ?? "");

            // Returned empty on every failure path.
            List<Vendor> listItems = new List<Vendor>();
            try
            {
                // Offline skips the request.
                if (GlobalVariables.Instance.IsConnected)
                {
			        // Business name read at call time.
			        AddToken(GlobalVariables.Instance.BusinessName);
                    // The token is not forwarded.
                    var apiResponse = await ApiClient.GetAsync(url);
                    // A 401 returns before the body is read.
                    if (apiResponse.StatusCode == HttpStatusCode.Unauthorized)
                        return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code});

                    // Read for every non-401 status.
                    var resultJson = await apiResponse.Content.ReadAsStringAsync();

                    // Malformed JSON throws and ends in PA0006.
                    response = !string.IsNullOrEmpty(resultJson)
                        ? JsonConvert.DeserializeObject<CustomRequest>(resultJson) : new CustomRequest();
					
                    // HTTP status decides before the envelope flag.
                    if (apiResponse.IsSuccessStatusCode)
                    {
                        // A false flag on a 2xx gives PA0007.
                        if (response.Success)
                        {
                            // Null or empty Data gives an empty list, still a success.
                            listItems = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<Vendor>>(response.Data.ToString()) : new List<Vendor>();
                            // Success with the matching vendors.
                            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code});
                        }
                        // Envelope failure on a 2xx response.
                        return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                    }
                    // Non-2xx other than 401.
                    return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code});
                }
                // Reached only when offline.
                return Tuple.Create(listItems, new CustomResponse {ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code});
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // Timeout result from the filter.
                return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code});
            }
            catch (Exception ex)
            {
                // Other exceptions end here and lead to PA0006.
                await Task.Delay(0);
            }
            // Reached only through the general catch, the last exit of the class's last method.
            return Tuple.Create(listItems, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code});
        }
    }
}
