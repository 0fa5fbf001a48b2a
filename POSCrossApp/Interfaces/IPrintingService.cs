/*
 * Declares invoice, cash drawer, payout and cash drop printing; the drawer and cash handling calls
 * take the PrinterType to use, and only OpenCashDrawer and GetHtmls return a task.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using CommonModel.Entities.SaleProcessing;
using POSCrossApp.Models.RealmModels;

namespace POSCrossApp.Interfaces
{
    public interface IPrintingService
    {
        void InitPrinters();

        void PrintInvoice(CRSInvoices invoice, bool isReprint = false);

        Task<bool> OpenCashDrawer(PrinterType printerType);

        void PayOutInvoicePrint(CashDrawer cashDrawer, PrinterType printerType);

        void CashDropInvoicePrint(CashDrawer cashDrawer, PrinterType printerType);

        Task<List<string>> GetHtmls(CRSInvoices invoice);
    }
}
