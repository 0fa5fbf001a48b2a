/*
 * Four values numbered 0 to 3; All (0) is the default.
 */
namespace POSCrossApp.Enums
{
    public enum StockList
    {
        All,
        Negative,
        Zero,
        Range
    }
}
