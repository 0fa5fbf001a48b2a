/*
 * Reads and records staff time-attendance through the account host, inside a partial service
 * class, and declares several plain request shapes. Both methods follow one pattern: return a
 * no-internet result when offline, call AddToken with the business name, POST a JSON body, then
 * turn the outcome into a bool plus a CustomResponse. The ErrorCode and ResponseCode pair in that
 * CustomResponse names the branch that was taken. Once the HTTP status passes, the body is read as
 * a CustomRequest envelope, and its Success flag and Data payload decide the result.
 * CheckTimeAttendance reports whether the user's first listed entry is a time-in that is still
 * open, and SetTimeAttendance posts a new entry of the given type.
 */
using CommonModel.Entities.Account;
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels.Account.Permission;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace POSCrossApp.Services
{
    public partial class UserService : ApiHelper, IUserService
    {
        /// <summary>
        /// Returns true only when the report's first entry is a TimeIn less than twelve hours old.
        /// Every other outcome returns false, and the ResponseCode must be read to tell "no open
        /// time-in" (Success) apart from a failure.
        /// </summary>
        public async Task<Tuple<bool, CustomResponse>> CheckTimeAttendance(string userId, CancellationToken cancellationToken)
        {
            // Initialised so that returns taken before any body is parsed still have a Code to
            // copy into Message.
            CustomRequest response = new CustomRequest { Code = "" };
            List<TimeAttendance> timeAttendances = new List<TimeAttendance>();
            var serviceUrl = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/GetTimeAttendanceReport";
            try
            {
                if (GlobalVariables.Instance.IsConnected)
                {
                    AddToken(GlobalVariables.Instance.BusinessName);
                    // The caller's cancellationToken goes to PostAsync, and the using block
                    // disposes the response on every return path inside it.
                    using (var msg = await ApiClient.PostAsync(serviceUrl, new StringContent(JsonConvert.SerializeObject(new
                    {
                        userId = userId,
                        report = Report.GetUsersTimeAttendance,
                        pageSize = 0,
                        pageNo = 1
                    }), Encoding.UTF8, "application/json"), cancellationToken))
                    {
                        // Unauthorized is checked before the body is read, so that response's
                        // content is never parsed.
                        if (msg.StatusCode == HttpStatusCode.Unauthorized) return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });
                        string content = await msg.Content.ReadAsStringAsync();
                        // The body is parsed before the status check, so a non-success response
                        // with a JSON body still fills response.Code. A body that is not valid
                        // JSON throws here and ends in the general catch with PA0006.
                        response = !string.IsNullOrEmpty(content) ? JsonConvert.DeserializeObject<CustomRequest>(content.ToString()) : new CustomRequest();

                        if ((msg.IsSuccessStatusCode))
                        {
                            if (response.Success)
                            {
                                // A null Data gives an empty list.
                                timeAttendances = response.Data != null && !string.IsNullOrEmpty(response.Data.ToString()) ? JsonConvert.DeserializeObject<List<TimeAttendance>>(response.Data.ToString()) : new List<TimeAttendance>();
                                // The null check covers a Data payload of JSON null. Both that
                                // case and an empty array map to PA0008 NotFound.
                                if (timeAttendances != null && timeAttendances.Any())
                                {
                                    // Only the first element is examined, in whatever order the
                                    // server listed the entries.
                                    TimeAttendance timeAttendance = timeAttendances.FirstOrDefault();
                                    if (timeAttendance.Type == TAType.TimeIn)
                                    {
                                        DateTime hourDate = timeAttendance.CreatedDate;
                                        // ToLocalTime treats an Unspecified Kind as UTC and leaves
                                        // a Local value unchanged, so the twelve-hour window is
                                        // measured in device-local time.
                                        hourDate = hourDate.ToLocalTime();
                                        hourDate = hourDate.AddHours(12);
                                        // Example: a time-in created at 08:00 local expires at
                                        // 20:00. At 19:59 the method returns true; at exactly
                                        // 20:00 the <= comparison makes it false.
                                        if(hourDate <= DateTime.Now)
                                            return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });

                                        return Tuple.Create(true, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                                    }
                                    else
                                    {
                                        // A latest entry that is not TimeIn means the user is not
                                        // clocked in. The call itself still succeeded.
                                        return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                                    }
                                }
                                else
                                {
                                    return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0008", ResponseCode = ResponseCode.NotFound, Message = response.Code });
                                }
                            }
                            else
                            {
                                return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                            }
                        }
                        else
                        {
                            return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                        }
                    }
                }
                else
                {
                    return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code });
            }
            catch (Exception ex)
            {
            }
            return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code });
        }

        /// <summary>
        /// Posts one attendance entry of the given type for the user. It returns true only when the
        /// HTTP status is a success and the envelope reports Success.
        /// </summary>
        public async Task<Tuple<bool, CustomResponse>> SetTimeAttendance(string userId, TAType type, CancellationToken cancellationToken)
        {
            CustomRequest response = new CustomRequest { Code = "" };
            List<TimeAttendance> timeAttendances = new List<TimeAttendance>();
            var serviceUrl = GlobalVariables.Instance.GetHost(Hosts.AccountHost) + "/SetTimeAttendance";
            try
            {
                if (GlobalVariables.Instance.IsConnected)
                {
                    AddToken(GlobalVariables.Instance.BusinessName);
                    // The method field is always TAMethod.App for entries posted from this code.
                    using (var msg = await ApiClient.PostAsync(serviceUrl, new StringContent(JsonConvert.SerializeObject(new
                    {
                        userId = userId,
                        type = type,
                        method = TAMethod.App
                    }), Encoding.UTF8, "application/json"), cancellationToken))
                    {
                        if (msg.StatusCode == HttpStatusCode.Unauthorized) return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0001", ResponseCode = ResponseCode.UnAuthorized, Message = response.Code });
                        string content = await msg.Content.ReadAsStringAsync();
                        response = !string.IsNullOrEmpty(content) ? JsonConvert.DeserializeObject<CustomRequest>(content.ToString()) : new CustomRequest();

                        if ((msg.IsSuccessStatusCode))
                        {
                            if (response.Success)
                            {
                                return Tuple.Create(true, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = response.Code });
                            }
                            else
                            {
                                return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0007", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                            }
                        }
                        else
                        {
                            return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0002", ResponseCode = ResponseCode.ServerError, Message = response.Code });
                        }
                    }
                }
                else
                {
                    return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0005", ResponseCode = ResponseCode.NoInternet, Message = response.Code });
                }
            }
            catch (Exception te) when (te is TimeoutException || (te is TaskCanceledException && !cancellationToken.IsCancellationRequested))
            {
                return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = response.Code });
            }
            catch (Exception ex)
            {
            }
            return Tuple.Create(false, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = response.Code });
        }
    }

    /// <summary>
    /// The following classes are plain property bags with no logic. They are presumably the bodies
    /// serialised for other user-service requests.
    /// </summary>
    public class ManagerOverride
    {
        public string Override { get; set; }
        public string LocationId { get; set; }
    }

    public class BusinessRequest
    {
        public string UserId { get; set; }
        public string CompanyName { get; set; }
    }

    public class UserLogIn
    {
        public string Username { get; set; }
        public string Password { get; set; }
    }

    public class UserInfo
    {
        public string Name { get; set; }
        public UserName User { get; set; }
    }

    /// <summary>
    /// Carries both the old and the new password, so one shape can serve login-style and
    /// password-change requests.
    /// </summary>
    public class UserName
    {
        public string Username { get; set; }
        public string OldPassword { get; set; }
        public string Password { get; set; }
        public string UserId { get; set; }
    }

    /// <summary>
    /// Pairs the user and business with a list of LocationSetup entries so that several locations
    /// can be sent in one request.
    /// </summary>
    public class LocationRequest
    {
        public string UserID { get; set; }
        public string BusinessName { get; set; }
        public string Industry { get; set; }
        public List<LocationSetup> LocationSetup { get; set; }
    }

    /// <summary>
    /// Wraps the rights list under a single Right property, which gives the JSON body an outer
    /// object.
    /// </summary>
    public class RightReq
    {
        public List<Rights> Right { get; set; }
    }

    /// <summary>
    /// Wraps the roles list under a single Role property, in the same way as RightReq.
    /// </summary>
    public class RoleReq
    {
        public List<Roles> Role { get; set; }
    }
}
