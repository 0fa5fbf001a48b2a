/*
 * Eleven values, Calculate (0) to RaiseAllMembers (10), numbered in declaration order; Calculate
 * is the default.
 */
namespace POSCrossApp.Enums
{
    public enum CartActions
    {
        Calculate,
        CreateInvoice,
        CreateDraftInvoice,
        SaleInvoice,
        ReturnInvoice,
        Charge,
        VoidInvoice,
        ResetValues,
        Save,
        FocusEntry,
        RaiseAllMembers
    }
}
