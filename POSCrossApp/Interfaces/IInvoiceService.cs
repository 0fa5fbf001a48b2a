/*
 * Contract for sales work: adjusting an item's quantity on an invoice, saving invoices and cash
 * drawers, reading the last drawer, and paging, searching or loading invoices. Every call takes a
 * cancellation token and returns its data with a CustomResponse.
 */
using CommonModel.Entities.SaleProcessing;
using CommonModel.Enums;
using POSCrossApp.Models;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace POSCrossApp.Interfaces
{
    public interface IInvoiceService
    {
		/// <summary>
		/// A quantity change identifies the item by id, name, barcode and warehouse and ties it to
		/// an invoice number and transaction type; MinusQuantity takes the same arguments.
		/// </summary>
		Task<Tuple<QuantityRes, CustomResponse>> PlusQuantity(string itemId, string itemName, string id, string itemBarCode, string wareHoueId, decimal quantity, string invoiceNumber, TransactionType type, CancellationToken cancellationToken);
		Task<Tuple<QuantityRes, CustomResponse>> MinusQuantity(string itemId, string itemName, string id, string itemBarCode, string wareHoueId, decimal quantity, string invoiceNumber, TransactionType type, CancellationToken cancellationToken);
		Task<Tuple<decimal, CustomResponse>> SaveInvoice(CRSInvoices invoice, CancellationToken cancellationToken);
		Task<Tuple<CashDrawerReponse, CustomResponse>> SaveDrawer(CashDrawer drawer, CancellationToken cancellationToken);
		Task<Tuple<List<CashDrawer>, CustomResponse>> GetLastDrawer(CancellationToken cancellationToken);
		Task<Tuple<List<PurchaseHistory>, CustomResponse>> GetInvoices(string pageNo, string pageSize, PostedStatus postedStatus, TransactionType invoiceType, CancellationToken cancellationToken);
		/// <summary>
		/// isHold is the only optional parameter and defaults to false when omitted.
		/// </summary>
		Task<Tuple<CRSInvoices, CustomResponse>> GetInvoiceDetail(string invoiceNo, CancellationToken cancellationToken, bool isHold = false);
		/// <summary>
		/// Search adds a search type and text to the same paging, posted-status and invoice-type
		/// filters that GetInvoices takes.
		/// </summary>
		Task<Tuple<List<PurchaseHistory>, CustomResponse>> SearchInvoice(SearchInvoiceType searchInvoiceType, string searchString, string pageNo, string pageSize, PostedStatus postedStatus, TransactionType invoiceType, CancellationToken cancellationToken);
    }
}
