/*
 * Seventeen values, GoToCustomersPage (0) to RefreshUser (16), numbered in declaration order with
 * no explicit numbers, so inserting a member renumbers each one after it.
 */
namespace POSCrossApp.Enums
{
    public enum HomePageActions
    {
        GoToCustomersPage,
        GoToInvoicesPage,
        GoToDiscountsPage,
        DropCash,
        PayOut,
        GoToSettingsPage,
        GoToDashboardPage,
        GoToInventoryPage,
        GoToBusinessDashboardPage,
        GoToBusinessSetupModel,
        ChangePassword,
        LogOut,
        CheckInCheckOut,
        GetHomeButtonsTextResource,
        CheckTodayMoney,
        RaiseAllMembers,
        RefreshUser
    }
}
