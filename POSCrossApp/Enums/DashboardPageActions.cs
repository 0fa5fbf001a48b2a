/*
 * Seven values numbered 0 to 6 in order; FocusEntry (0) is the default.
 */
namespace POSCrossApp.Enums
{
    public enum DashboardPageActions
    {
        FocusEntry,
        OpenFlyer,
        ShowAddCustomerPopUp,
        ShowSearchPopUp,
        HideSearchPopUp,
        SignUpCustomer,
        ShowCustomerInfoPopUp
    }
}
