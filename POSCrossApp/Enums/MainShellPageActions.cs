/*
 * Two values: LogOut is 0 and the default, and Back is 1.
 */
namespace POSCrossApp.Enums
{
    public enum MainShellPageActions
    {
        LogOut,
        Back
    }
}
