/*
 * Two values: LogIn is 0 and the default, and SignUp is 1.
 */
namespace POSCrossApp.Enums
{
    public enum ClientLogInPageActions
    {
        LogIn,
        SignUp
    }
}
