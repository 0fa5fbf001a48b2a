/*
 * Vendor page actions for listing, searching, and local or server loading.
 */
namespace POSCrossApp.Enums
{
    public enum VendorPageActions
    {
        RaiseAllMembers,
        GetAllVendors,
        SearchVendor,
        GetDataFromLocal,
        GetDataFromServer
    }
}
