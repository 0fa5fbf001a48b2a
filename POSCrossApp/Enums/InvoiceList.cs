/*
 * Four values numbered 0 to 3; an unset value reads as All (0).
 */
namespace POSCrossApp.Enums
{
    public enum InvoiceList
    {
        All,
        ByInvoiceId,
        ByCustomerId,
        ByCustomerName
    }
}
