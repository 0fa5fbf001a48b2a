/*
 * Six values numbered 0 to 5; RaiseAllMembers (0) is the default.
 */
namespace POSCrossApp.Enums
{
    public enum MainMenuActions
    {
        RaiseAllMembers,
        GetMainMenuConfiguration,
        GoToHomePage,
        LogOut,
        GetDataFromLocal,
        GetDataFromServer
    }
}
