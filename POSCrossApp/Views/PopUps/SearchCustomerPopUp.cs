using POSCrossApp.CustomControls;

namespace POSCrossApp.Views.PopUps
{
    /// <summary>
    /// The pop-up DashboardPage places and hands to DashboardViewModel; its ShowSearchPopUp action does nothing,
    /// so nothing shows it.
    /// </summary>
    public class SearchCustomerPopUp : PopUpPage
    {
    }
}
