/*
 * Declares sign-in, account and business setup calls. Every method takes a cancellation token.
 * EditRegister, the Set...Config methods, SetElectronicTender, EditLocation and ChangePassword
 * return only a CustomResponse, while the rest return a Tuple of their data and a CustomResponse.
 * Inputs use the CommonModel.Entities.Account LocationSetup and CCProcessConfig types, but results
 * use the same-named types brought in by this file's using directives, so the two are not
 * interchangeable.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RealmModels.Account.Permission;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;

namespace POSCrossApp.Interfaces
{
    public interface IUserService
    {
        Task<Tuple<UserRensponse, CustomResponse>> SignIn(string userName, string password, CancellationToken cancellationToken);

        Task<Tuple<User, CustomResponse>> GetUserInfo(string userName, CancellationToken cancellationToken);

        Task<Tuple<List<LocationSetup>, CustomResponse>> GetLocations(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        Task<Tuple<List<BusinessSetup>, CustomResponse>> GetBusinessSetups(string userId, string businessName, CancellationToken cancellationToken);

        Task<Tuple<List<Register>, CustomResponse>> GetRegisters(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        Task<Tuple<LocationSetup, CustomResponse>> GetBusinessConfig(string businessName, CancellationToken cancellationToken);

        /// <summary>
        /// AddLocation and AddRegister return a long alongside the CustomResponse rather than the
        /// created object.
        /// </summary>
        Task<Tuple<long, CustomResponse>> AddLocation(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        Task<Tuple<long, CustomResponse>> AddRegister(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        /// <summary>
        /// Each config setter here takes a whole CommonModel LocationSetup and a businessName as
        /// input.
        /// </summary>
        Task<CustomResponse> EditRegister(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        Task<CustomResponse> SetCashDropConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        Task<CustomResponse> SetCashHandlingConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        Task<CustomResponse> SetSecurityConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        Task<CustomResponse> SetTaxConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        Task<CustomResponse> SetCashDrawerConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        Task<CustomResponse> SetPrintingConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        Task<CustomResponse> SetTenderScreenConfig(CommonModel.Entities.Account.LocationSetup loc, string businessName, CancellationToken cancellationToken);

        /// <summary>
        /// Electronic tender setup takes a CCProcessConfig instead of a LocationSetup;
        /// GetElectronicTender reads it back by partitionKey and businessName.
        /// </summary>
        Task<CustomResponse> SetElectronicTender(CommonModel.Entities.Account.CCProcessConfig tender, string businessName, CancellationToken cancellationToken);

        /// <summary>
        /// EditLocation is the one update that takes a list of locations, together with userId and
        /// industry.
        /// </summary>
        Task<CustomResponse> EditLocation(string userId, string businessName, string industry, List<CommonModel.Entities.Account.LocationSetup> locs, CancellationToken cancellationToken);

        Task<CustomResponse> ChangePassword(UserInfo userInfo, CancellationToken cancellationToken);

        /// <summary>
        /// The override result is a bool paired with the CustomResponse, built from a
        /// ManagerOverride argument.
        /// </summary>
        Task<Tuple<bool, CustomResponse>> GetManagerOverride(ManagerOverride managerOverride, CancellationToken cancellationToken);

        /// <summary>
        /// GetBusiness takes the same userId and businessName arguments as GetBusinessSetups and
        /// returns the same type.
        /// </summary>
        Task<Tuple<List<BusinessSetup>, CustomResponse>> GetBusiness(string userId, string businessName, CancellationToken cancellationToken);

        Task<Tuple<LocationSetup, CustomResponse>> GetLocation(string locationId, CancellationToken cancellationToken);

        /// <summary>
        /// GetRegister is given a LocationSetup rather than a register id.
        /// </summary>
        Task<Tuple<Register, CustomResponse>> GetRegister(CommonModel.Entities.Account.LocationSetup loc, CancellationToken cancellationToken);

        Task<Tuple<CCProcessConfig, CustomResponse>> GetElectronicTender(string partitionKey, string businessName, CancellationToken cancellationToken);

        Task<Tuple<List<Roles>, CustomResponse>> GetUserRoles(CancellationToken cancellationToken);

        Task<Tuple<List<Rights>, CustomResponse>> GetUserRights(CancellationToken cancellationToken);

        /// <summary>
        /// SetTimeAttendance takes a TAType, where Checkin and TimeIn share the value 0.
        /// </summary>
        Task<Tuple<bool, CustomResponse>> GetTimeAttendance(string userID, CancellationToken token);

        Task<Tuple<bool, CustomResponse>> SetTimeAttendance(TAType type, string userId, CancellationToken cancellationToken);
    }
}
