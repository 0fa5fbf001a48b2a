/*
 * Three values: Any is 0 and the default, CreditDebit is 1 and CreditDebit1 is 2.
 */
namespace POSCrossApp.Enums
{
    public enum CashType
    {
        Any,
        CreditDebit,
        CreditDebit1
    }
}
