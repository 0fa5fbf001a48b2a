/*
 * Four values numbered 0 to 3; GetDataFromLocal (0) is the default.
 */
namespace POSCrossApp.Enums
{
    public enum LanguagePageActions
    {
        GetDataFromLocal,
        GetDataFromServer,
        GetDataFromFile,
        RaiseAllMembers
    }
}
