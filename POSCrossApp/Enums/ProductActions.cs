/*
 * Twelve values, ShowFunctionButtons (0) to PopUpSearchProduct (11), numbered in declaration
 * order, so an unset ProductActions reads as ShowFunctionButtons.
 */
namespace POSCrossApp.Enums
{
    public enum ProductActions
    {
        ShowFunctionButtons,
        NotShowFunctionButtons,
        GetDataFromLocal,
        GetDataFromServer,
        SearchFromDashboard,
        FocusEntry,
        SearchProducts,
        SearchProductsOnly,
        SearchProductByBarcode,
        ListToggle,
        LoadMoreProducts,
        PopUpSearchProduct
    }
}
