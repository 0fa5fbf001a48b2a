/*
 * Ten values, GetDiscounts (0) to LoadMoreDiscounts (9), numbered in declaration order;
 * GetDiscounts is the default.
 */
namespace POSCrossApp.Enums
{
    public enum DiscountPageActions
    {
        GetDiscounts,
        GetDataFromLocal,
        GetDataFromServer,
        RaiseAllMembers,
        OpenDiscountTypes,
        SearchDiscount,
        AddEditDiscount,
        ShowAddEditDiscountPopUp,
        AddDiscount,
        LoadMoreDiscounts
    }
}
