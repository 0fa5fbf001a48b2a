/*
 * Stock list actions for filtering by negative, zero or range quantities, paging, and local or
 * server loading.
 */
namespace POSCrossApp.Enums
{
    public enum StockActions
    {
        RaiseAllMembers,
        ResetAllMembers,
        StockWithNegativeQty,
        StockWithZeroQty,
        StockWithRange,
        GetStocks,
        LoadMoreStocks,
        GetDataFromLocal,
        GetDataFromServer,
        
    }
}
