/*
 * Twelve values, RaiseAllMembers (0) to SetFirstTab (11), numbered in declaration order;
 * RaiseAllMembers is the default.
 */
namespace POSCrossApp.Enums
{
    public enum InvoicePageActions
    {
        RaiseAllMembers,
        GetInvoices,
        GetDraftInvoices,
        SearchInvoice,
        LoadMoreInvoices,
        GetInvoiceDetail,
        OpenSearchTypes,
        SearchDraftInvoice,
        LoadMoreDraftInvoices,
        GetDataFromLocal,
        GetDataFromServer,
        SetFirstTab
    }
}
