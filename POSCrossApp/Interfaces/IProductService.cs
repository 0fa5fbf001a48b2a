/*
 * Declares the product catalogue and stock queries. Every method takes a CancellationToken and
 * returns a Tuple pairing its data with a CustomResponse, so callers read Item1 for the payload
 * and Item2 for the response details. Product listings page with string pageNo and pageSize, while
 * the stock report pages with ints.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;

namespace POSCrossApp.Interfaces
{
    public interface IProductService
    {
        /// <summary>
        /// The stock report filters by location and by the int minRange and maxRange bounds, and
        /// pages with int pageNo and pageSize.
        /// </summary>
        Task<Tuple<List<StockStatus>, CustomResponse>> GetStockStatusReport(string locationId, int minRange, int maxRange, int pageNo, int pageSize, CancellationToken cancellationToken);

        /// <summary>
        /// Takes an item id, location id and SKU code together and returns a list of StockResponse
        /// rows.
        /// </summary>
        Task<Tuple<List<StockResponse>, CustomResponse>> GetStockStatus(string itemId, string locationId, string skuCode, CancellationToken cancellationToken);

        Task<Tuple<List<ProductItem>, CustomResponse>> GetProducts(string wareHoueId, string pageNo, string pageSize, CancellationToken cancellationToken);

        /// <summary>
        /// Barcode lookup returns a single ProductItem rather than a list, within the given
        /// wareHoueId.
        /// </summary>
        Task<Tuple<ProductItem, CustomResponse>> GetProductByBarCode(string wareHoueId, string barcode, CancellationToken cancellationToken);

        /// <summary>
        /// The search, department, manufacturer and vendor listings share the wareHoueId, pageNo
        /// and pageSize arguments of GetProducts.
        /// </summary>
        Task<Tuple<List<ProductItem>, CustomResponse>> GetFilteredProducts(string searchString, string wareHoueId, string pageNo, string pageSize, CancellationToken cancellationToken);

        Task<Tuple<List<ProductItem>, CustomResponse>> GetProductsByDepartment(string deptId, string wareHoueId, string pageNo, string pageSize, CancellationToken cancellationToken);

        Task<Tuple<List<ProductItem>, CustomResponse>> GetProductsByManufacturer(string manufacturerId, string wareHoueId, string pageNo, string pageSize, CancellationToken cancellationToken);

        Task<Tuple<List<ProductItem>, CustomResponse>> GetProductsByVendor(string vendorId, string wareHoueId, string pageNo, string pageSize, CancellationToken cancellationToken);

        Task<Tuple<List<Department>, CustomResponse>> GetDepartments(CancellationToken cancellationToken);

        Task<Tuple<List<Manufacturer>, CustomResponse>> GetManufacturers(CancellationToken cancellationToken);

        Task<Tuple<List<Vendor>, CustomResponse>> GetVendors(CancellationToken cancellationToken);

        Task<Tuple<List<Department>, CustomResponse>> SearchDepartment(string searchString, CancellationToken cancellationToken);

        Task<Tuple<List<Manufacturer>, CustomResponse>> SearchManufacturer(string searchString, CancellationToken cancellationToken);

        Task<Tuple<List<Vendor>, CustomResponse>> SearchVendor(string searchString, CancellationToken cancellationToken);

        Task<Tuple<List<Unit>, CustomResponse>> GetUnits(CancellationToken cancellationToken);

        Task<Tuple<List<UnitClass>, CustomResponse>> GetClassUnits(CancellationToken cancellationToken);

        /// <summary>
        /// Batch lookups take a SKUsLoc or ProductIdsLoc wrapper instead of separate id and
        /// location arguments.
        /// </summary>
        Task<Tuple<List<ProductItem>, CustomResponse>> GetProductBySKUs(SKUsLoc skus, CancellationToken cancellationToken);

        Task<Tuple<List<ProductItem>, CustomResponse>> GetProductByProductIds(ProductIdsLoc itemIds, CancellationToken cancellationToken);
    }
}
