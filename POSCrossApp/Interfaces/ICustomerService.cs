/*
 * Contract for customer records of a given type: paged listing, search by a chosen field, and
 * deletion, update and addition. Each call can be cancelled and returns a CustomResponse, paired
 * with the customer list or, for add, a customer.
 */
using POSCrossApp.Models;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace POSCrossApp.Interfaces
{
    public interface ICustomerService
    {
		/// <summary>
		/// The page number and page size are passed as strings, not integers.
		/// </summary>
		Task<Tuple<List<CRSCustomers>, CustomResponse>> GetCustomers(CustomerType cusType, string pageNo, string pageSize, CancellationToken cancellationToken);
		Task<Tuple<List<CRSCustomers>, CustomResponse>> SearchCustomer(CustomerType cusType, SearchCustomerType searchCustomerType, string searchString, bool isInclusiveSales, CancellationToken cancellationToken);
		Task<CustomResponse> DeleteCustomer(string customerId, CancellationToken cancellationToken);
		Task<CustomResponse> UpdateCustomer(CRSCustomers customer, CancellationToken cancellationToken);
		Task<Tuple<CRSCustomers, CustomResponse>> AddCustomer(CRSCustomers customer, CancellationToken cancellationToken);
	}
}
