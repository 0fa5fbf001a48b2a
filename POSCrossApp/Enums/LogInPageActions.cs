/*
 * Five values numbered 0 to 4; SwitchBusiness (0) is the default.
 */
namespace POSCrossApp.Enums
{
    public enum LogInPageActions
    {
        SwitchBusiness,
        LogInByFingerPrint,
        LogInByEmail,
        ForgotPassword,
        GetBusinessInfo
    }
}
