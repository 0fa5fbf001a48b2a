/*
 * Six values numbered 0 to 5; All (0) is the default.
 */
namespace POSCrossApp.Enums
{
    public enum ProductList
    {
        All,
        ByBarCode,
        ByDepartment,
        ByFilteredVale,
        ByManufacturer,
        ByVendor
    }
}
