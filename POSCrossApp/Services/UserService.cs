/*
 * Calls the account host's HTTP endpoints for registers, locations, businesses, users, settings,
 * manager overrides and time attendance, one async method each, returning a CustomResponse status,
 * paired in a Tuple with a payload for the reads. Every public method checks
 * GlobalVariables.Instance.IsConnected, builds its URL from the account host, sends JSON through
 * the inherited ApiClient, usually after AddToken, and parses the reply into a CustomRequest
 * envelope whose Code becomes the Message. SignIn and GetTimeAttendance also store results in
 * local Realm files through the two private helpers at the end: GetDBPath picks the file and
 * AddUpdateSqlData writes the settings.
 */
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;
using System.Text;
using System.Threading.Tasks;
using POSCrossApp.Utilities;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Enums;
using POSCrossApp.Logging;
using POSCrossApp.Interfaces;
using System.Threading;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models;
using Realms;
using System.Linq;
using System.Net;
using CommonModel.Entities.Account;
using POSCrossApp.Models.RealmModels.Account.Permission;
using Newtonsoft.Json.Linq;
using Register = POSCrossApp.Models.RealmModels.Register;

namespace POSCrossApp.Services
{
    /// <summary>
    /// Every call here has the same shape: an offline check, then AddToken, the request, a 401
    /// check, parsing of the CustomRequest envelope, the HTTP status, and finally the envelope's
    /// Success flag or payload. Failures are never thrown to the caller. They come back as a
    /// CustomResponse: PA0005 offline, PA0001 for a 401, PA0002 for any other non-success status,
    /// PA0007 for a 2xx that reports failure or carries an empty list, PA0003 for a
    /// TimeoutException and PA0006 for any other exception. PA0004 means success. Branch on
    /// ResponseCode rather than on a null payload, because several failure paths and some success
    /// paths look alike in the payload.
    /// </summary>
    public partial class UserService : ApiHelper, IUserService
    {

        /// <summary>
        /// Sends the location setup with PUT, where every other call in this class uses POST. Only
        /// a status comes back. A 2xx reply is PA0004 or PA0007 depending on the envelope's Success
        /// flag.
        /// </summary>
        public async Task<CustomResponse> EditRegister(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            // Code is set up front so the returns that happen before any response is read can
            // still pass message.Code along.
            var message = new CustomRequest() { Code = "" };
            // The path is the account host followed by a fixed suffix, so a host value H gives
            // H/EditRegister. No query string or id is added to the path; everything sent travels
            // in the body.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/EditRegister";

            // The try holds everything from the connectivity check to the last return. A failure
            // in AddToken, the send, the read or the parse therefore ends as a status and never
            // reaches the caller.
            try
            {
                // The offline check runs before AddToken and before any request, so an offline
                // device gets PA0005 without a request being sent.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }
                // AddToken gets only businessName here, while most calls in this class also pass
                // true as a second argument. What that argument changes is decided inside
                // AddToken, so keep each call's form when editing.
                AddToken(businessName);
                // The whole LocationSetup is serialized into the body of a PUT. cancellationToken
                // is passed on, so a cancel stops the send, and the resulting exception ends as
                // PA0006 rather than PA0003.
                var httpResponse = await ApiClient.PutAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                // Disposing here covers every return path inside the block, including the 401
                // return.
                using (httpResponse)
                {
                    // A 401 returns before the body is read, so the caller gets the initial Code
                    // here, not the server's.
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    // The body is read as text even on error statuses. That way an envelope with
                    // the server's Code can still be parsed and passed back for a PA0002 reply.
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // An empty body gives a fresh CustomRequest instead of a parse. A body that is
                    // not JSON throws here and ends as PA0006. After this assignment, any
                    // exception returns the server's Code rather than the initial one.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    // The HTTP status is checked before the envelope. A non-2xx reply is PA0002
                    // whatever the body says, and only a 2xx reply looks at Success.
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Only the envelope's Success flag separates PA0004 from PA0007, and both
                        // carry the parsed Code. The caller can show the server's code for either
                        // outcome.
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // Statuses such as 400, 404 or 500 arrive here after the body was parsed.
                        // A JSON error body still supplies Message, and an empty body leaves
                        // Message as whatever a new CustomRequest holds in Code.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // A TimeoutException or the client's timeout maps to PA0003. Cancelling through
                // cancellationToken lands in the general catch as PA0006.
                LogService.LogException(te);
                // The only two awaits, the send and the body read, both run before message is
                // reassigned. This PA0003 result therefore carries the empty starting Code.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Every other exception is logged and swallowed. Control then drops through to the
                // PA0006 return after the try.
                LogService.LogException(ex);
            }
            // Reached only from the general catch, because every path inside the try returns.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }

        /// <summary>
        /// Posts the location and returns its registers. An empty list from the server is treated
        /// as a failure (PA0007 with null), not as "no registers".
        /// </summary>
        public async Task<Tuple<List<Register>, CustomResponse>> GetRegisters(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // This initial list is never returned. Every failure path returns null instead.
            List<Register> registers = new List<Register>();
            // The registers are fetched from /GetRegisters on the account host by POST, with the
            // LocationSetup as the body.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetRegisters";
            try
            {
                // Offline returns before AddToken runs, so an offline call leaves ApiClient as the
                // previous call left it and sends nothing.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // Every failure path of this method puts null in Item1, so callers must test
                    // ResponseCode or ErrorCode before reading the list.
                    return new Tuple<List<Register>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // The token is chosen by businessName with the second argument true, the same form
                // used by most location and settings calls below.
                AddToken(businessName, true);
                // A POST carries the LocationSetup as UTF-8 JSON. The register list is then read
                // from the envelope's Content, not from the top level of the reply.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 skips the body, so no server Code is available and Message stays
                        // empty.
                        return new Tuple<List<Register>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // This is the only place the body is parsed. A body of plain text or HTML
                    // instead of JSON throws here, and the method ends as PA0006 with the empty
                    // Code.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Missing Content becomes an empty list, which the count check turns into
                        // PA0007. The envelope's Success flag is not consulted here, so any 2xx
                        // reply with at least one register counts as success.
                        registers = message.Content != null ? JsonConvert.DeserializeObject<List<Register>>(message.Content.ToString()) : new List<Register>();

                        // With Content [] the list is empty and the PA0007 branch returns null.
                        // With Content holding two registers the count is 2, and both are returned
                        // with PA0004.
                        if (registers.Count() > 0)
                        {
                            // The list is passed back exactly as deserialized, in the order the
                            // server sent it, with no filtering and no Realm write.
                            return new Tuple<List<Register>, CustomResponse>(registers, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            // PA0007 here means a 2xx reply without registers, which looks the
                            // same in the payload as every other failure.
                            return new Tuple<List<Register>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // A non-2xx status returns null even if the body held a register list,
                        // because Content is read only on the 2xx path.
                        return new Tuple<List<Register>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }

            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // HttpClient reports its own timeout as TaskCanceledException while
                // cancellationToken stays uncancelled. That is why the filter checks
                // IsCancellationRequested before treating the exception as a timeout.
                LogService.LogException(te);
                return new Tuple<List<Register>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // The exception is only logged. Execution then leaves the catch and reaches the
                // shared PA0006 return below.
                LogService.LogException(ex);
            }
            // This is reached after a cancel through cancellationToken, a parse failure or any
            // other exception. The list is null, and Message holds whatever Code message had when
            // the failure happened.
            return new Tuple<List<Register>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// Returns the long read from Content together with the status. Every failure returns 0, so
        /// a success code with 0 only happens when the server reports Success without Content.
        /// </summary>
        public async Task<Tuple<long, CustomResponse>> AddRegister(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // The prebuilt PA0005 result is returned only by the offline check.
            var response = new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
            // A register is added through a POST to /AddRegister, with the whole LocationSetup as
            // body.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/AddRegister";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // The prebuilt tuple goes back as is: 0 with PA0005 and the empty Code.
                    return response;
                }
                // The token form matches GetRegisters: businessName plus true.
                AddToken(businessName, true);
                // The send passes cancellationToken, so a cancelled call throws out of here and
                // ends as PA0006 with 0.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 also yields 0, so a 0 alone cannot tell a refused token from a
                        // reply without a number.
                        return new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // Content is kept as an untyped object. The next step therefore turns it back
                    // into text before reading it as a long.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Content is parsed as a long before Success is checked. A failure reply
                        // whose Content is not a number therefore throws and comes back as PA0006,
                        // not PA0007.
                        var registerNo = message.Content != null ? JsonConvert.DeserializeObject<long>(message.Content.ToString()) : 0;
                        // Success alone picks the branch. Content 42 with Success true returns 42
                        // and PA0004, while Content 42 with Success false returns 0 and PA0007,
                        // and the number is dropped.
                        if (message.Success)
                        {
                            return new Tuple<long, CustomResponse>(registerNo, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            return new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // A non-2xx reply returns 0 without looking at Content, even when the body
                        // carried a number.
                        return new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // As in the other calls, Message here is the empty starting Code, since both
                // awaits come before the parse.
                return new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged and swallowed. Control then reaches the PA0006 return with 0.
                LogService.LogException(ex);
            }
            // Every path except the PA0004 one returns 0, so a non-zero Item1 appears only on
            // success.
            return new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// Same contract as AddRegister: the long from Content is returned only when Success is
        /// set, and 0 otherwise.
        /// </summary>
        public async Task<Tuple<long, CustomResponse>> AddLocation(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // Returned only when the device is offline.
            var response = new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
            // A location is created through a POST to /AddLocation. The body is the same
            // LocationSetup type the register calls send.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/AddLocation";
            try
            {
                // Connectivity is checked before AddToken, so an offline call sends nothing and
                // sets no token.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return response;
                }
                // businessName plus true selects the token, as in AddRegister.
                AddToken(businessName, true);
                // The body is the serialized LocationSetup. The number returned on success comes
                // from the reply's Content, not from loc.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns 0 and the empty Code without reading the body.
                        return new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // An empty body gives a new CustomRequest instead of a parse, and that
                    // object's Content and Success then drive the branches below.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Parsed before the Success check, so a non-numeric Content turns a
                        // server-reported failure into PA0006.
                        var registerNo = message.Content != null ? JsonConvert.DeserializeObject<long>(message.Content.ToString()) : 0;
                        // Content 7 with Success true returns 7 with PA0004. A missing Content
                        // with Success true returns 0, still with PA0004.
                        if (message.Success)
                        {
                            return new Tuple<long, CustomResponse>(registerNo, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            // The parsed number is dropped on a failure reply, so Item1 is 0 here
                            // whatever Content held.
                            return new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // A non-2xx reply returns 0 and the parsed Code, and Content is not read.
                        return new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // The timeout result is 0 with the empty Code, because the timeout can only strike
                // during the send or the read.
                return new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Any other exception, including a cancel through cancellationToken, is logged
                // here and falls through to PA0006.
                LogService.LogException(ex);
            }
            // The final fallback also returns 0, keeping the rule that only PA0004 can carry a
            // non-zero number.
            return new Tuple<long, CustomResponse>(0, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// Builds the body by hand with the keys businessName, industry, userId and locations.
        /// Renaming a key here changes what the server receives.
        /// </summary>
        public async Task<CustomResponse> EditLocation(string userId, string businessName, string industry, List<CommonModel.Entities.Account.LocationSetup> locs, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // Edits go by POST to /EditLocation, not by PUT as in EditRegister.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/EditLocation";
            try
            {
                // The offline check runs before the body is built, so an offline call never
                // serializes locs.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }


                var parameter = new JObject();
                parameter["businessName"] = businessName;
                parameter["industry"] = industry;
                parameter["userId"] = userId;
                // The location list goes in as a JSON string, not a nested array. A list
                // serialized to [{"a":1}] is sent as the string "[{\"a\":1}]", so the receiving
                // side has to parse this field a second time.
                parameter["locations"] = JsonConvert.SerializeObject(locs);

                // JObject.ToString writes indented JSON. The line breaks and spaces are whitespace
                // only and do not change the values sent.
                var data = parameter.ToString();

                // The token is set after the body is built and right before the send, with
                // businessName alone and no second argument.
                AddToken(businessName);

                // The hand-built text is sent as application/json in UTF-8. cancellationToken is
                // passed so a cancel aborts the POST.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(data, Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns before the body is read, so Message is the empty starting
                        // Code.
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws here and ends as PA0006, with the empty Code, since
                    // message was not yet replaced.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // No payload is read from Content. A 2xx reply is PA0004 only when Success
                        // is set, otherwise PA0007.
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // Other statuses give PA0002 with whatever Code the body carried.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // The same filter as the other calls sends HttpClient's own timeout here, while a
                // caller's cancel goes to the general catch.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Logged, then control drops to the PA0006 return.
                LogService.LogException(ex);
            }
            // Reached only from the general catch. Every path inside the try returns before this
            // line.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }
        /// <summary>
        /// Fetches a user by name. If the reply has no Content, new User() is non-null and the call
        /// returns PA0004 with a blank user. PA0007 comes only when Content deserializes to null.
        /// </summary>
        public async Task<Tuple<User, CustomResponse>> GetUserInfo(string userName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };
            // user is replaced on the 2xx path before it is returned. The starting blank User is
            // never returned by the failure paths, which all give null.
            var user = new User();
            // The user is looked up through a POST to /GetUserInfo on the account host.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetUserInfo";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // Offline gives null and PA0005 before any token is set.
                    return new Tuple<User, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // The token is requested with an empty business name. GetLocation, GetUserRoles,
                // GetUserRights and the time attendance calls use the same form.
                AddToken("");

                // The name is sent as a bare JSON string: bob goes out as "bob" in quotes, not
                // inside an object.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(userName), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns null and the empty Code without reading the body.
                        return new Tuple<User, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // The envelope parse happens before the status check, so a JSON error body on
                    // a 500 still supplies the Code for PA0002.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Content is turned back into JSON text and parsed a second time as User,
                        // so the reply's field names must fit User's members.
                        user = message.Content != null ? JsonConvert.DeserializeObject<User>(message.Content.ToString()) : new User();
                        // user is null when Content's text parses to nothing, such as the text
                        // null. Any JSON object, even {}, gives a non-null User and PA0004.
                        if (user != null)
                        {
                            return new Tuple<User, CustomResponse>(user, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            return new Tuple<User, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // A non-2xx status returns null and the parsed Code; Content is not looked
                        // at.
                        return new Tuple<User, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // PA0003 carries the empty Code, because the send and the read both finish before
                // message is replaced.
                return new Tuple<User, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Every other exception, including a parse failure of User, is logged and leads to
                // PA0006 below.
                LogService.LogException(ex);
            }
            // The fallback returns null with whatever Code message held when the exception
            // happened.
            return new Tuple<User, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// Signs in and, on success, writes the user, each business and the session values into
        /// local Realm files before returning. No AddToken is called; the credentials travel in the
        /// body.
        /// </summary>
        public async Task<Tuple<UserRensponse, CustomResponse>> SignIn(string userName, string password, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };
            // The prebuilt PA0005 result is returned only by the offline check below.
            var response = new Tuple<UserRensponse, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
            // The try wraps the Realm writes too. A failure while storing the user or a business
            // is logged and reported as PA0006 instead of being thrown.
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return response;
                }

                // The credentials are serialized from a SignInDTO, so the JSON field names follow
                // that type's members.
                var data = JsonConvert.SerializeObject(new SignInDTO() { UserName = userName, Password = password });

                // The URL is built inline rather than through a path variable, and the credential
                // JSON is sent by POST with cancellationToken passed on.
                var httpResponse = await ApiClient.PostAsync(GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SignIn", new StringContent(data, Encoding.UTF8, "application/json"), cancellationToken);

                // A 401 returns null and the empty Code before the body is read or the using block
                // below is entered.
                if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                {
                    return new Tuple<UserRensponse, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                }
                // The using block starts after the 401 check and wraps the body read, every Realm
                // write and each later return. The response is disposed once storing has finished
                // or failed.
                using (httpResponse)
                {
                    // The body is read as text, and the envelope below decides whether anything is
                    // stored locally.
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // The envelope is parsed before the status check. A non-JSON body throws here
                    // and the call ends as PA0006 with nothing stored.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {

                        // Without Content, res is an empty UserRensponse and user ends up null on
                        // the next line, which leads to PA0007 with nothing written locally.
                        var res = message.Content != null ? JsonConvert.DeserializeObject<UserRensponse>(message.Content.ToString()) : new UserRensponse();
                        // res.User and res.Business arrive untyped. They are turned back into JSON
                        // text and parsed again, so their shape must match User and
                        // List<BusinessSetup>.
                        var user = message.Content != null ? JsonConvert.DeserializeObject<User>(res.User.ToString()) : null;
                        // Inside the user != null branch below, Content was non-null, because user
                        // is null otherwise. So location, roleTemplate and the three token values
                        // all came from the parse path, not the null fallbacks.
                        var location = message.Content != null ? JsonConvert.DeserializeObject<List<BusinessSetup>>(res.Business.ToString()) : null;
                        // The same res.Business text is read a second time as SecurityConfigs, so
                        // its JSON has to be readable as both List<BusinessSetup> and
                        // SecurityConfigs for this line to pass.
                        var roleTemplate = message.Content != null ? JsonConvert.DeserializeObject<SecurityConfigs>(res.Business.ToString()) : null;
                        // Token, refresh token and expiry are taken from res as they are. The loop
                        // below stores the same three values under every business.
                        var token = message.Content != null ? res.Token : null;
                        var refreshToken = message.Content != null ? res.RefreshToken : null;
                        var expires = message.Content != null ? res.Expires : null;

                        // Only a non-null user leads into the local writes. The null case returns
                        // PA0007 with no Realm file opened.
                        if (user != null)
                        {
                            // The user is written to the default Realm file before any business
                            // file. If a later step throws, this write stays in place and the call
                            // still reports PA0006.
                            using (var newdb = Realm.GetInstance(GetDBPath()))
                            {
                                // Write opens a transaction on the default file and commits when
                                // the lambda returns. Add makes user an object managed by that
                                // file.
                                newdb.Write(() =>
                                {
                                    newdb.Add(user);
                                });
                            };

                            // Each business is written to its own Realm file, picked by
                            // item.Info.BusinessName. A business without Info throws here and the
                            // sign-in reports PA0006 after the earlier writes.
                            foreach (var item in location)
                            {
                                // user.Business collects each business as the loop writes it, and
                                // the admin branch below walks that list to build the combined
                                // record.
                                user.Business.Add(item);
                                // Each business file is opened and closed in its own iteration. A
                                // business named Store1 is written to Store1.realm through
                                // GetDBPath.
                                using (var newdb = Realm.GetInstance(GetDBPath(item.Info.BusinessName)))
                                {
                                    newdb.Write(() =>
                                    {
                                        // The business is added in its own transaction in its own
                                        // file. A throw here leaves the default-file user and the
                                        // earlier businesses stored.
                                        newdb.Add(item);
                                    });
                                };

                                // firstTime holds IsMainBusiness as text, so it reads "True" or
                                // "False". All four entries share one Modified time per business
                                // only up to clock resolution, because each gets its own
                                // DateTime.UtcNow.
                                await AddUpdateSqlData(item.Info.BusinessName, new POSCrossApp.Models.RealmModels.SQLConfig() { Key = "AccessToken", Value = token, Modified = DateTime.UtcNow }, new POSCrossApp.Models.RealmModels.SQLConfig() { Key = "RefreshToken", Value = refreshToken, Modified = DateTime.UtcNow }, new POSCrossApp.Models.RealmModels.SQLConfig() { Key = "Expires", Value = expires, Modified = DateTime.UtcNow }, new POSCrossApp.Models.RealmModels.SQLConfig() { Key = "firstTime", Value = "" + item.IsMainBusiness, Modified = DateTime.UtcNow });
                                // The user's id and name are copied into every business file, next
                                // to the tokens.
                                await AddUpdateSqlData(item.Info.BusinessName, new POSCrossApp.Models.RealmModels.SQLConfig() { Key = "UserId", Value = user.UserId, Modified = DateTime.UtcNow }, new POSCrossApp.Models.RealmModels.SQLConfig() { Key = "FirstName", Value = user.FirstName, Modified = DateTime.UtcNow }, new POSCrossApp.Models.RealmModels.SQLConfig() { Key = "LastName", Value = user.LastName, Modified = DateTime.UtcNow });
                            }
                            // Only the main user or an admin gets the combined BusinessConfigs
                            // record in the default file. Other users end up with per-business
                            // data only.
                            if (user.IsMainUser || user.UserType == UserType.Admin)
                            {
                                // businessConfigs gathers every business's Info and every
                                // location's LocationSetup, and it is written once after the loop.
                                var businessConfigs = new BusinessConfigs();
                                // The default file is opened again here, separately from the user
                                // write above, and stays open for the whole loop.
                                using (var newdb = Realm.GetInstance(GetDBPath()))
                                {

                                    // The loop walks user.Business, which now holds the businesses
                                    // added in the loop above.
                                    foreach (var bus in user.Business)
                                    {
                                        // Each business contributes its Info once, so two
                                        // businesses give two entries in businessConfigs.Business.
                                        businessConfigs.Business.Add(bus.Info);
                                        // Each location of each business is visited. A business
                                        // with two locations adds two entries to
                                        // businessConfigs.Locations.
                                        foreach (var loc in bus.Locations)
                                        {
                                            // Every location in every business gets the same
                                            // roleTemplate instance.
                                            loc.LocationSetup.RoleTemplate = roleTemplate;
                                            // Each entry added here already points at
                                            // roleTemplate, so the combined record's locations all
                                            // share that one object.
                                            businessConfigs.Locations.Add(loc.LocationSetup);
                                        }
                                        // roleTemplate is written in its own transaction once per
                                        // business, inside the loop and before the combined
                                        // record.
                                        newdb.Write(() =>
                                        {
                                            newdb.Add(roleTemplate);
                                        });
                                    };
                                    // The combined record is written only when the default Realm
                                    // is writable. On a read-only configuration it is skipped
                                    // without any error reaching the caller.
                                    if (!newdb.Configuration.IsReadOnly)
                                        newdb.Write(() =>
                                        {
                                            // businessConfigs is added in a single transaction
                                            // after the loop, holding everything gathered above.
                                            newdb.Add(businessConfigs);
                                        });
                                };
                            }

                            // Returns res as parsed from the reply, not the Realm objects written
                            // above.
                            return new Tuple<UserRensponse, CustomResponse>(res, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            // Content was missing or held no user, so nothing was stored locally.
                            return new Tuple<UserRensponse, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // A non-2xx reply stores nothing and returns null with the parsed Code.
                        return new Tuple<UserRensponse, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout can only come from the send or the read, before any Realm write, so
                // nothing is stored on this path.
                return new Tuple<UserRensponse, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Unlike a timeout, an exception here may come after some Realm writes have
                // already committed. They are not rolled back.
                LogService.LogException(ex);
            }
            // The fallback returns null, so callers cannot read res after a partial store and must
            // rely on ResponseCode.
            return new Tuple<UserRensponse, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// Posts the location to /GetBusinessLocations. An empty or missing list is reported as
        /// PA0007 with null.
        /// </summary>
        public async Task<Tuple<List<POSCrossApp.Models.RealmModels.LocationSetup>, CustomResponse>> GetLocations(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };
            // The starting empty list is overwritten on the 2xx path and never returned; every
            // other path returns null.
            var locations = new List<POSCrossApp.Models.RealmModels.LocationSetup>();
            // The locations come from /GetBusinessLocations by POST, with the CommonModel
            // LocationSetup as body.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetBusinessLocations";

            try
            {
                // Offline returns null and PA0005 before the token is set.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new Tuple<List<POSCrossApp.Models.RealmModels.LocationSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // The token is chosen by businessName with true, as in GetRegisters.
                AddToken(businessName, true);
                // The reply is parsed into the RealmModels LocationSetup, a different type from
                // the CommonModel LocationSetup sent here as the body.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 gives null and the empty Code; the body is left unread.
                        return new Tuple<List<POSCrossApp.Models.RealmModels.LocationSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws here and the method ends as PA0006 with the empty
                    // Code.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Success is not consulted. Any 2xx reply with at least one location is
                        // PA0004.
                        locations = message.Content != null ? JsonConvert.DeserializeObject<List<POSCrossApp.Models.RealmModels.LocationSetup>>(message.Content.ToString()) : new List<POSCrossApp.Models.RealmModels.LocationSetup>();

                        // A reply holding three locations returns all three with PA0004. The count
                        // only separates empty from non-empty.
                        if (locations.Count() > 0)
                        {
                            // The list is returned as deserialized and is not written to Realm
                            // here.
                            return new Tuple<List<POSCrossApp.Models.RealmModels.LocationSetup>, CustomResponse>(locations, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            // PA0007 here reports a 2xx reply that held no locations.
                            return new Tuple<List<POSCrossApp.Models.RealmModels.LocationSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // A non-2xx status returns null without reading Content.
                        return new Tuple<List<POSCrossApp.Models.RealmModels.LocationSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }

            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                // The filter routes HttpClient's own timeout here and leaves a caller's cancel to
                // the general catch.
                LogService.LogException(te);
                return new Tuple<List<POSCrossApp.Models.RealmModels.LocationSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; execution continues at the PA0006 return.
                LogService.LogException(ex);
            }
            // Reached from the general catch only; the list is null.
            return new Tuple<List<POSCrossApp.Models.RealmModels.LocationSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// businessName is used only for AddToken. The body is always the fixed JSON string
        /// "business", whatever business is asked for.
        /// </summary>
        public async Task<Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>> GetBusinessConfig(string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // The config is fetched by POST from /GetBusinessConfig.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetBusinessConfig";

            try
            {
                // Offline returns null and PA0005 before the token is set.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // businessName with true picks the token. It is not sent in the body.
                AddToken(businessName, true);

                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject("business"), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns null with the empty Code, and the body stays unread.
                        return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // The envelope is parsed before the status decides the branch, so an error
                    // body can still supply its Code.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // As in GetUserInfo, missing Content yields a blank LocationSetup, which
                        // is reported as success.
                        var business = message.Content != null ? JsonConvert.DeserializeObject<POSCrossApp.Models.RealmModels.LocationSetup>(message.Content.ToString()) : new POSCrossApp.Models.RealmModels.LocationSetup();

                        // business is null only when Content's text parses to nothing. Any JSON
                        // object gives a non-null value and PA0004.
                        if (business != null)
                        {
                            // The config is returned as the RealmModels LocationSetup type and is
                            // not written to Realm here.
                            return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(business, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            // PA0007 reports a 2xx reply whose Content parsed to null.
                            return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // Non-2xx statuses return null and the parsed Code.
                        return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }

            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // The timeout result carries the empty Code, since both awaits precede the parse.
                return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; execution drops to the PA0006 fallback.
                LogService.LogException(ex);
            }
            // The fallback returns null; ResponseCode is the only way to tell it from PA0007.
            return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// Posts the whole location setup. The result reflects only the HTTP status and the
        /// envelope's Success flag, and nothing is cached locally.
        /// </summary>
        public async Task<CustomResponse> SetCashDropConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // Cash drop settings go by POST to /SetCashDropConfig, with the full LocationSetup as
            // body.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetCashDropConfig";
            try
            {
                // Offline returns PA0005 before the token is set or the body is serialized.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }
                // businessName with true selects the token, as for the other setters in this part.
                AddToken(businessName, true);
                // loc is serialized whole, so every member of the location setup is sent, not only
                // the cash drop fields.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns the empty Code without reading the body.
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws here and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Success alone separates PA0004 from PA0007 on a 2xx reply; Content is
                        // not read.
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // Other statuses return PA0002 with the parsed Code.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // HttpClient's own timeout lands here as PA0003; a caller's cancel does not.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Logged, then the PA0006 return below runs.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }

        /// <summary>
        /// Same contract as SetCashDropConfig, sent to /SetCashHandlingConfig. Only the status
        /// comes back, so the caller keeps its own copy of loc.
        /// </summary>
        public async Task<CustomResponse> SetCashHandlingConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // Cash handling settings go by POST to /SetCashHandlingConfig, with the full
            // LocationSetup as body.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetCashHandlingConfig";
            try
            {
                // The connectivity check comes first, so an offline call neither sets a token nor
                // sends loc.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }
                // businessName with true selects the token.
                AddToken(businessName, true);
                // The body is the whole loc serialized as UTF-8 JSON, and cancellationToken is
                // passed to the send.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns before the body read, so Message is empty.
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // The envelope parse is the only JSON read of the reply; nothing is taken from
                    // Content.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // A 2xx reply becomes PA0004 or PA0007 by the Success flag alone.
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // A non-2xx status is PA0002 whatever Success says.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns PA0003 with the empty Code.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Any other exception is logged and leads to PA0006.
                LogService.LogException(ex);
            }
            // The fallback keeps the Code message held when the exception happened.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }

        /// <summary>
        /// Posts the location setup to /SetSecurityConfig. A 2xx reply is PA0004 only when Success
        /// is set, otherwise PA0007.
        /// </summary>
        public async Task<CustomResponse> SetSecurityConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // Security settings go by POST to /SetSecurityConfig, with the full LocationSetup as
            // body.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetSecurityConfig";
            try
            {
                // Offline returns PA0005 before any token or request.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }

                // businessName with true selects the token.
                AddToken(businessName, true);
                // loc is sent whole; the security fields travel with the rest of the location
                // setup.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns the empty Code; the body stays unread.
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // Non-2xx statuses give PA0002 with the parsed Code.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // Timeout gives PA0003 with the empty Code.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Logged; control goes on to PA0006.
                LogService.LogException(ex);
            }
            // Reached only after the general catch.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }

        /// <summary>
        /// Posts the location setup to /SetTaxConfig. Status only, and nothing is written to Realm.
        /// </summary>
        public async Task<CustomResponse> SetTaxConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // This overload posts to /SetTaxConfig. SetTaxService in the other part of UserService
            // sends a LocationSetup to the same path by PUT, with businessName as its first
            // parameter.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetTaxConfig";
            try
            {
                // Offline returns PA0005 before the token is set.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }
                // businessName with true selects the token, the same form SetTaxService uses.
                AddToken(businessName, true);
                // The POST carries the whole loc as UTF-8 JSON.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns the empty Code.
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // The envelope is parsed before the status check, so a JSON error body still
                    // supplies Message.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Success alone decides between PA0004 and PA0007 on a 2xx reply.
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // Any other status is PA0002.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // HttpClient's timeout gives PA0003 with the empty Code.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Logged; the PA0006 return follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }

        /// <summary>
        /// Posts the location setup to /SetCashDrawerConfig. Status only.
        /// </summary>
        public async Task<CustomResponse> SetCashDrawerConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // SetCashDrawerConfig in the other part of UserService takes businessName first and
            // sends a PUT to this same path. This overload takes loc first and sends a POST.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetCashDrawerConfig";
            try
            {
                // Offline returns PA0005 before anything is sent.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }
                // businessName with true selects the token.
                AddToken(businessName, true);
                // The whole loc goes into the POST body as UTF-8 JSON.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns the empty Code without reading the body.
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // The Success flag splits a 2xx reply into PA0004 or PA0007.
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // Other statuses give PA0002.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout gives PA0003 with the empty Code.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Logged; execution drops to PA0006.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }

        /// <summary>
        /// Posts the location setup to /SetPrintingConfig. Status only.
        /// </summary>
        public async Task<CustomResponse> SetPrintingConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // SetPrintingConfig in the other part of UserService takes businessName first and
            // sends a PUT to this path. This overload takes loc first and sends a POST.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetPrintingConfig";
            try
            {
                // Offline returns PA0005 first.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }

                // businessName with true selects the token.
                AddToken(businessName, true);
                // The whole loc is posted as UTF-8 JSON.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns the empty Code.
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // The envelope is parsed before the status check.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // A 2xx reply is PA0004 with Success set, PA0007 without it.
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // Other statuses give PA0002.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout gives PA0003.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Logged; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only after the general catch.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }

        /// <summary>
        /// Posts the location setup to /SetTenderScreenConfig. Status only.
        /// </summary>
        public async Task<CustomResponse> SetTenderScreenConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // SetTenderScreenConfig in the other part of UserService takes businessName first and
            // sends a PUT to this path. This overload takes loc first and sends a POST.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetTenderScreenConfig";
            try
            {
                // Offline returns PA0005 before the token is set.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }
                // businessName with true selects the token.
                AddToken(businessName, true);
                // The whole loc is posted as UTF-8 JSON.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns the empty Code.
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Success alone splits a 2xx reply into PA0004 or PA0007.
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // Other statuses give PA0002.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout gives PA0003 with the empty Code.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Logged; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }

        /// <summary>
        /// Unlike the other setters, the body is a CCProcessConfig rather than a location setup.
        /// Status only.
        /// </summary>
        public async Task<CustomResponse> SetElectronicTender(CommonModel.Entities.Account.CCProcessConfig tender, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // This goes to /SetElectronicTender, a different path from the /SetTenderConfig used
            // by SetTenderConfig in the other part of UserService, though both send a
            // CCProcessConfig.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetElectronicTender";
            try
            {
                // Offline returns PA0005 before the token is set.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }
                // businessName with true selects the token here. SetTenderConfig in the other part
                // passes businessName alone.
                AddToken(businessName, true);
                // The CommonModel CCProcessConfig is serialized whole into the POST body.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(tender), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns the empty Code.
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Success alone splits a 2xx reply into PA0004 or PA0007.
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // Other statuses give PA0002.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout gives PA0003.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Logged; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }

        /// <summary>
        /// Sends userId as a bare JSON string to /GetBusinesses. businessName only selects the
        /// token. An empty list is reported as PA0007.
        /// </summary>
        public async Task<Tuple<List<BusinessSetup>, CustomResponse>> GetBusinessSetups(string userId, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };
            // The starting empty list is replaced on the 2xx path and never returned by a failure
            // path.
            List<BusinessSetup> businesses = new List<BusinessSetup>();

            // The businesses come from /GetBusinesses by POST.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetBusinesses";
            try
            {
                // Offline returns null and PA0005 before the token is set.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // businessName with true selects the token.
                AddToken(businessName, true);
                // userId is sent as a bare JSON string, so u7 goes out as "u7" in quotes, not
                // inside an object.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(userId), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns null and the empty Code.
                        return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws here and ends as PA0006 with null.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Success is not consulted. Any non-empty list on a 2xx reply is success.
                        businesses = message.Content != null ? JsonConvert.DeserializeObject<List<BusinessSetup>>(message.Content.ToString()) : new List<BusinessSetup>();

                        // Two businesses in Content return both with PA0004; Content [] returns
                        // null with PA0007.
                        if (businesses.Count() > 0)
                        {
                            return new Tuple<List<BusinessSetup>, CustomResponse>(businesses, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // Non-2xx statuses return null without reading Content.
                        return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }

            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns null with the empty Code.
                return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; execution continues at PA0006.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// No AddToken call precedes this request. The UserInfo is posted as is, and only a status
        /// comes back.
        /// </summary>
        public async Task<CustomResponse> ChangePassword(UserInfo userInfo, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // The change goes by POST to /ChangePassword.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/ChangePassword";
            try
            {
                // Offline returns PA0005 before anything is sent.
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code };
                }

                // The UserInfo goes out whole, so every member it serializes is in the body, not
                // just the password fields.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(userInfo), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns the empty Code without reading the body.
                        return new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code };
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // The envelope parse is the only read of the reply; Content is not used.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // A 2xx reply is PA0004 with Success set, otherwise PA0007.
                        if (message.Success)
                            return new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code };
                        else
                            return new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code };

                    }
                    else
                    {
                        // Other statuses give PA0002.
                        return new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code };
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout gives PA0003 with the empty Code.
                return new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code };
            }
            catch (Exception ex)
            {
                // Logged; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code };
        }

        /// <summary>
        /// The bool is true only for a 2xx reply whose Success flag is set. Offline, timeout and
        /// errors also give false, so read the CustomResponse to tell a refused override from a
        /// failed call.
        /// </summary>
        public async Task<Tuple<bool, CustomResponse>> GetManagerOverride(ManagerOverride managerOverride, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };


            // The override request goes by POST to /GetManagerOverride.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetManagerOverride";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // Offline returns false and PA0005 before any token is set.
                    return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // The token comes from GlobalVariables.Instance.BusinessName rather than from a
                // parameter, so it follows whichever business is current when the call runs.
                AddToken(GlobalVariables.Instance.BusinessName, true);
                // The ManagerOverride is serialized whole into the body.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(managerOverride), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns false with the empty Code.
                        return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as false with PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {

                        // A 2xx reply with Success set is the only case that returns true. Success
                        // false returns false with PA0007 and the server's Code.
                        if (message.Success)
                            return new Tuple<bool, CustomResponse>(true, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        else
                            return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });

                    }
                    else
                    {
                        // A non-2xx status returns false with PA0002.
                        return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns false with PA0003.
                return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; the false PA0006 result follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// Same shape as GetBusinessSetups but posts to /GetBusiness. The returned list holds
        /// BusinessSetup entries, and an empty one is PA0007.
        /// </summary>
        public async Task<Tuple<List<BusinessSetup>, CustomResponse>> GetBusiness(string userId, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };
            // The starting empty list is replaced on the 2xx path and never returned by a failure
            // path.
            List<BusinessSetup> locations = new List<BusinessSetup>();

            // Unlike GetBusinessSetups, which posts to /GetBusinesses, this posts to /GetBusiness.
            // Both send userId and parse a BusinessSetup list.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetBusiness";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // Offline returns null and PA0005.
                    return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // businessName with true selects the token.
                AddToken(businessName, true);
                // userId is sent as a bare JSON string.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(userId), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns null and the empty Code.
                        return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        locations = message.Content != null ? JsonConvert.DeserializeObject<List<BusinessSetup>>(message.Content.ToString()) : new List<BusinessSetup>();

                        // One business is enough for PA0004; an empty list returns null with
                        // PA0007.
                        if (locations.Count() > 0)
                        {
                            return new Tuple<List<BusinessSetup>, CustomResponse>(locations, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // Non-2xx statuses return null.
                        return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns null with the empty Code.
                return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new Tuple<List<BusinessSetup>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// Posts the location id as a bare JSON string. Missing Content yields a blank
        /// LocationSetup, which is reported as success.
        /// </summary>
        public async Task<Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>> GetLocation(string locationId, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // The location is fetched by POST from /GetLocation.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetLocation";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // Offline returns null and PA0005.
                    return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // The token is requested with an empty business name, as in GetUserInfo.
                AddToken("");
                // locationId is sent as a bare JSON string, so L1 goes out as "L1".
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(locationId), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns null and the empty Code.
                        return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Content is turned back into text and parsed as the RealmModels
                        // LocationSetup.
                        var location = message.Content != null ? JsonConvert.DeserializeObject<POSCrossApp.Models.RealmModels.LocationSetup>(message.Content.ToString()) : new POSCrossApp.Models.RealmModels.LocationSetup();

                        // location is null only when Content's text parses to nothing. Any JSON
                        // object gives PA0004.
                        if (location != null)
                        {
                            return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(location, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // Non-2xx statuses return null.
                        return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns null with the empty Code.
                return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new Tuple<POSCrossApp.Models.RealmModels.LocationSetup, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// The token is the current business's, like the other calls of this class.
        /// </summary>
        public async Task<Tuple<Register, CustomResponse>> GetRegister(CommonModel.Entities.Account.LocationSetup loc, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // The register is fetched by POST from /GetRegister.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetRegister";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // Offline returns null and PA0005.
                    return new Tuple<Register, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // There is no businessName parameter, so the token comes from
                // GlobalVariables.Instance.BusinessName with true, as in GetManagerOverride.
                AddToken(GlobalVariables.Instance.BusinessName, true);
                // The CommonModel LocationSetup is the body, and the reply is parsed as the
                // RealmModels Register.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(loc), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns null and the empty Code.
                        return new Tuple<Register, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Missing Content gives a blank Register, which is reported as PA0004.
                        var register = message.Content != null ? JsonConvert.DeserializeObject<Register>(message.Content.ToString()) : new Register();

                        // register is null only when Content's text parses to nothing.
                        if (register != null)
                        {
                            return new Tuple<Register, CustomResponse>(register, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            return new Tuple<Register, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // Non-2xx statuses return null.
                        return new Tuple<Register, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns null with the empty Code.
                return new Tuple<Register, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new Tuple<Register, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// partitionKey is sent as a bare JSON string. businessName only selects the token. Missing
        /// Content yields a blank config, which is reported as success.
        /// </summary>
        public async Task<Tuple<POSCrossApp.Models.RealmModels.CCProcessConfig, CustomResponse>> GetElectronicTender(string partitionKey, string businessName, CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // The config is fetched by POST from /GetElectronicTender.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetElectronicTender";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // Offline returns null and PA0005.
                    return new Tuple<POSCrossApp.Models.RealmModels.CCProcessConfig, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // businessName with true selects the token.
                AddToken(businessName, true);
                // partitionKey goes out as a quoted JSON string, so p3 is sent as "p3".
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(partitionKey), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns null and the empty Code.
                        return new Tuple<POSCrossApp.Models.RealmModels.CCProcessConfig, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // The reply is parsed into the RealmModels CCProcessConfig, a different
                        // type from the CommonModel CCProcessConfig that SetElectronicTender
                        // sends.
                        var tender = message.Content != null ? JsonConvert.DeserializeObject<POSCrossApp.Models.RealmModels.CCProcessConfig>(message.Content.ToString()) : new POSCrossApp.Models.RealmModels.CCProcessConfig();

                        // tender is null only when Content's text parses to nothing.
                        if (tender != null)
                        {
                            return new Tuple<POSCrossApp.Models.RealmModels.CCProcessConfig, CustomResponse>(tender, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            return new Tuple<POSCrossApp.Models.RealmModels.CCProcessConfig, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // Non-2xx statuses return null.
                        return new Tuple<POSCrossApp.Models.RealmModels.CCProcessConfig, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns null with the empty Code.
                return new Tuple<POSCrossApp.Models.RealmModels.CCProcessConfig, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new Tuple<POSCrossApp.Models.RealmModels.CCProcessConfig, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// The body carries no parameters. An empty role list is reported as PA0007 with null, not
        /// as an empty success.
        /// </summary>
        public async Task<Tuple<List<Roles>, CustomResponse>> GetUserRoles(CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };
            // The starting empty list is replaced on the 2xx path and never returned by a failure
            // path.
            var roles = new List<Roles>();

            // The roles come by POST from /GetUserRoles.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetUserRoles";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // Offline returns null and PA0005.
                    return new Tuple<List<Roles>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // The token is requested with an empty business name, so the same token form
                // serves every business.
                AddToken("");
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(""), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns null and the empty Code.
                        return new Tuple<List<Roles>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        roles = message.Content != null ? JsonConvert.DeserializeObject<List<Roles>>(message.Content.ToString()) : new List<Roles>();

                        // Five roles in Content return all five with PA0004; Content [] returns
                        // null with PA0007.
                        if (roles.Count() > 0)
                        {
                            return new Tuple<List<Roles>, CustomResponse>(roles, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            return new Tuple<List<Roles>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // Non-2xx statuses return null.
                        return new Tuple<List<Roles>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns null with the empty Code.
                return new Tuple<List<Roles>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new Tuple<List<Roles>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// Same contract as GetUserRoles, for rights: the body carries no parameters, and an empty
        /// list is PA0007.
        /// </summary>
        public async Task<Tuple<List<Rights>, CustomResponse>> GetUserRights(CancellationToken cancellationToken)
        {
            var message = new CustomRequest() { Code = "" };

            // The starting empty list is replaced on the 2xx path and never returned by a failure
            // path.
            var rights = new List<Rights>();
            // The rights come by POST from /GetUserRights.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetUserRights";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // Offline returns null and PA0005.
                    return new Tuple<List<Rights>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // The token is requested with an empty business name, as in GetUserRoles.
                AddToken("");
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(""), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns null and the empty Code.
                        return new Tuple<List<Rights>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // A non-JSON body throws and ends as PA0006.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest();
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        rights = message.Content != null ? JsonConvert.DeserializeObject<List<Rights>>(message.Content.ToString()) : new List<Rights>();

                        // One right is enough for PA0004; an empty list returns null with PA0007.
                        if (rights.Count() > 0)
                        {
                            return new Tuple<List<Rights>, CustomResponse>(rights, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        }
                        else
                        {
                            return new Tuple<List<Rights>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                        }

                    }
                    else
                    {
                        // Non-2xx statuses return null.
                        return new Tuple<List<Rights>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns null with the empty Code.
                return new Tuple<List<Rights>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new Tuple<List<Rights>, CustomResponse>(null, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }
        /// <summary>
        /// Reads the clock-in state as an int from Content and caches it in Realm before returning.
        /// This call never returns PA0007, because Success is not consulted.
        /// </summary>
        public async Task<Tuple<bool, CustomResponse>> GetTimeAttendance(string userId, CancellationToken cancellationToken)
        {
            // Unlike the other calls, Code is not set here, so the early returns carry whatever
            // CustomRequest leaves in Code by default.
            var message = new CustomRequest() { ErrorCode = "", Content = 0 };

            // The clock-in state is read by POST from /GetUserTimeAttendance.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetUserTimeAttendance";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // The token is requested with an empty business name; the user is named only in
                // the body.
                AddToken("");
                // userId is sent as a bare JSON string, so u7 goes out as "u7".
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(userId), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns false with the Code of the starting envelope, and nothing
                        // is cached.
                        return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // An empty body gives Content 0, which parses to 0 below and is cached as
                    // "false".
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest() { ErrorCode = "", Content = 0 };
                    // Only a 2xx reply reaches the cache write. Non-2xx replies leave any earlier
                    // cached value untouched.
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // Missing Content counts as 0. A Content that is not an integer throws and
                        // is reported as PA0006.
                        var isClockedIn = message.Content != null ? JsonConvert.DeserializeObject<int>(message.Content.ToString()) : 0;

                        // 0 caches "false", any other value caches "true". The returned flag is
                        // true only for exactly 1.
                        if (isClockedIn == 0)
                        {
                            // The default file is opened only to read the LocationId entry. The
                            // write itself goes through AddUpdateSqlData to a separate file named
                            // after userId.
                            using (var newdb = Realm.GetInstance(GetDBPath()))
                            {
                                // A LocationId entry must already exist in the default Realm. If
                                // it is missing, locSql is null, the next line throws, and the
                                // call returns PA0006 even though the server answered.
                                var locSql = newdb.All<POSCrossApp.Models.RealmModels.SQLConfig>().FirstOrDefault(st => st.Key == MagicStrings.LocationId);
                                // The key combines user and location partition: userId u7 with
                                // PartitionKey p3 gives "u7-p3-TimeAttendance".
                                await AddUpdateSqlData(userId, new POSCrossApp.Models.RealmModels.SQLConfig() { Key = userId + "-" + locSql.PartitionKey + "-TimeAttendance", Value = "false", Modified = DateTime.UtcNow });
                            }
                        }
                        else
                        {
                            using (var newdb = Realm.GetInstance(GetDBPath()))
                            {
                                // This is the same lookup as the 0 branch; the two branches differ
                                // only in the cached Value.
                                var locSql = newdb.All<POSCrossApp.Models.RealmModels.SQLConfig>().FirstOrDefault(st => st.Key == MagicStrings.LocationId);
                                // AddUpdateSqlData writes to GetDBPath(userId), so with userId u7
                                // the entry lands in u7.realm, not in the default file read above.
                                await AddUpdateSqlData(userId, new POSCrossApp.Models.RealmModels.SQLConfig() { Key = userId + "-" + locSql.PartitionKey + "-TimeAttendance", Value = "true", Modified = DateTime.UtcNow });
                            }
                        }
                        // Returned as success once the cache write has finished, whether the value
                        // was 0 or 1.
                        return new Tuple<bool, CustomResponse>(isClockedIn == 1, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });

                    }
                    else
                    {
                        // A non-2xx status returns false with PA0002 and caches nothing.
                        return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns false, which looks the same as clocked out in Item1, so check
                // ResponseCode.
                return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged, including a missing LocationId entry or a Content that is not an
                // integer; PA0006 follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch, with false in Item1.
            return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// Sends a clock event. The bool mirrors the envelope's Success flag. This call does not
        /// touch the cached TimeAttendance entry; only GetTimeAttendance writes it.
        /// </summary>
        public async Task<Tuple<bool, CustomResponse>> SetTimeAttendance(TAType type, string userId, CancellationToken cancellationToken)
        {
            // This is the same starting envelope as GetTimeAttendance, and the early returns below
            // pass its Code unchanged.
            var message = new CustomRequest() { ErrorCode = "", Content = 0 };

            // The clock event goes by POST to /SetUserTimeAttendance.
            var path = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetUserTimeAttendance";
            try
            {
                if (!GlobalVariables.Instance.IsConnected)
                {
                    // Offline returns false and PA0005 before anything is sent.
                    return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = message.Code });
                }
                // The token is requested with an empty business name, as in GetTimeAttendance.
                AddToken("");
                // The anonymous object's property names come from the variable names, so the JSON
                // fields are "type" and "userId". Renaming either parameter changes what is sent.
                var httpResponse = await ApiClient.PostAsync(path, new StringContent(JsonConvert.SerializeObject(new { type, userId }), Encoding.UTF8, "application/json"), cancellationToken);

                using (httpResponse)
                {
                    if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // A 401 returns false with the starting envelope's Code.
                        return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = message.Code });
                    }
                    var rsp = await httpResponse.Content.ReadAsStringAsync();
                    // An empty body falls back to the same default message used at the start of
                    // the method.
                    message = !string.IsNullOrEmpty(rsp) ? JsonConvert.DeserializeObject<CustomRequest>((rsp).ToString()) : new CustomRequest() { ErrorCode = "", Content = 0 };
                    if (httpResponse.IsSuccessStatusCode)
                    {
                        // A 2xx reply with Success true returns true. Success false returns false
                        // with PA0007 and the server's Code.
                        if (message.Success)
                            return new Tuple<bool, CustomResponse>(true, new CustomResponse() { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = message.Code });
                        else
                            return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = message.Code });

                    }
                    else
                    {
                        // A non-2xx status returns false with PA0002.
                        return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = message.Code });
                    }
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                LogService.LogException(te);
                // A timeout returns false with PA0003.
                return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = message.Code });
            }
            catch (Exception ex)
            {
                // Logged; the false PA0006 result follows.
                LogService.LogException(ex);
            }
            // Reached only from the general catch.
            return new Tuple<bool, CustomResponse>(false, new CustomResponse() { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = message.Code });
        }

        /// <summary>
        /// The app's own Realm file without a name, else the file kept for that name.
        /// </summary>
        string GetDBPath(string name = null) =>
            name == null ? RealmConfiguration.DefaultConfiguration.DatabasePath : name + ".realm";

        /// <summary>
        /// Stores each setting in the named file, replacing the one with the same Key.
        /// </summary>
        Task AddUpdateSqlData(string name, params POSCrossApp.Models.RealmModels.SQLConfig[] configs)
        {
            // GetDBPath(name) picks the file: null gives the default Realm, and Store1 gives
            // Store1.realm. The instance is disposed when the using ends.
            using (var db = Realm.GetInstance(GetDBPath(name)))
            {
                // All configs go into one write transaction, so a call with four settings commits
                // all four together, or none if an Add throws.
                db.Write(() =>
                {
                    // Add with update set to true upserts by the object's primary key. Repeated
                    // calls with the same key overwrite the stored entry instead of adding a
                    // duplicate.
                    foreach (var config in configs)
                        db.Add(config, true);
                });
            }
            // The work above runs synchronously and the returned task is already complete.
            // Awaiting it does not yield, and the caller's next line runs after the write has
            // committed.
            return Task.CompletedTask;
        }
    }
}
