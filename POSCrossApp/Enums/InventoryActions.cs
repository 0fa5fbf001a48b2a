/*
 * Six values numbered 0 to 5; RaiseAllMembers (0) is the default.
 */
namespace POSCrossApp.Enums
{
    public enum InventoryActions
    {
        RaiseAllMembers,
        ResetAllMembers,
        GetProducts,
        GetStocks,
        ShowProductInfo,
        SetFirstTab
    }
}
