/*
 * Returns a VersionInfo list with a CustomResponse; this call takes no CancellationToken.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;

namespace POSCrossApp.Interfaces
{
    public interface IVersionInfoService
    {
        Task<Tuple<List<VersionInfo>, CustomResponse>> GetVersionInfo();
    }
}
