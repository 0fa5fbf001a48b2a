namespace POSCrossApp.Enums
{
    public enum AppSettingsKey
    {
        POSAPIDomain,
        GetAppLangResourcesAPIUrl
    }
}
