/*
 * Four values numbered 0 to 3 in order; OpenSubmitCashDrop is the default.
 */
namespace POSCrossApp.Enums
{
    public enum CashDrawerPageActions
    {
        OpenSubmitCashDrop,
        OpenSubmitPayOut,
        ResetValues,
        RaiseAllMembers
    }
}
