/*
 * Actions for the user page, including business info and manager override.
 */
namespace POSCrossApp.Enums
{
    public enum UserPageActions
    {
        RaiseAllMembers,
        GetUser,
        GetBusinessInfo,
        GetManagerOverride
    }
}
