/*
 * Actions run on the start-up page, from the configuration pop-up to user info.
 */
namespace POSCrossApp.Enums
{
    public enum StartUpPageActions
    {
        ShowConfigurationPopUp,
        FetchVersionInfo,
        FetchPageConfigurations,
        GetUserInfo
    }
}
