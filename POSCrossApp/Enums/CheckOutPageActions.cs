/*
 * Seven values numbered 0 to 6 in order; ResetTenders (0) is the default.
 */
namespace POSCrossApp.Enums
{
    public enum CheckOutPageActions
    {
        ResetTenders,
        GetCurrentInvoice,
        RaiseAllMembers,
        RaiseTenders,
        CashTransaction,
        CreditTransaction,
        DebitTransaction
    }
}
