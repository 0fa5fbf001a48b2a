/*
 * Thirteen values, GetDataFromServer (0) to SelectCustomer (12), numbered in declaration order, so
 * a member inserted before others shifts their numbers.
 */
namespace POSCrossApp.Enums
{
    public enum CustomerPageActions
    {
        GetDataFromServer,
        SelectCashCustomer,
        ShowAddEditCustomerPopUp,
        SearchCustomer,
        OpenSearchTypes,
        LoadMoreCustomers,
        OpenCustomerModal,
        Save,
        GetZipInfoService,
        Close,
        Search,
        AddCustomer,
        SelectCustomer
    }
}
