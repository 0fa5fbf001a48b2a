/*
 * Contract for fetching discounts for a DiscountRequest, cancellable and returned with a
 * CustomResponse.
 */
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace POSCrossApp.Interfaces
{
    public interface IDiscountService
    {
		Task<Tuple<List<Discount>, CustomResponse>> GetDiscounts(DiscountRequest disReq, CancellationToken cancellationToken);
    }
}
