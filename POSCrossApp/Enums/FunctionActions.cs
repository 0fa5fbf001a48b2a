/*
 * Six values numbered 0 to 5; ResetValues (0) is the default.
 */
namespace POSCrossApp.Enums
{
    public enum FunctionActions
    {
        ResetValues,
        GetDataFromLocal,
        GetDataFromServer,
        GetProductStocks,
        RaiseAllMembers,
        SelectFirstTab
    }
}
