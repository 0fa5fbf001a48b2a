using POSCrossApp.Models;
using POSCrossApp.Models.ResponseModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace POSCrossApp.Interfaces
{
    /// <summary>
    /// Error reporting service sends report to another api
    /// </summary>
    public interface IErrorReportingService
    {
        /// <summary>
        /// Returns the error reports.
        /// </summary>
        Task<List<ErrorReport>> GetErrorReports();
        /// <summary>
        /// Takes the response object of a failed call and reports it as an error.
        /// </summary>
        Task GetError(CustomResponse response);
        Task GetError(Exception exception);
    }
}
