/*
 * Keys naming stored settings such as login state, token, register and location ids, and the
 * default printer; values are implicit from zero.
 */
namespace POSCrossApp.Enums
{
    public enum SettingKey
    {
        IsClientLogggedIn,
        IsLoggedIn,
        AppLanguage,
        IsSignedUp,
        ConfigurationKey,
		BusinessName,
		Token,
        LocationName,
		RegisterName,
		RegisterId,
		LocationId,
        IsCompleteSetup,
        Email,
        DraftInvoice,
        TodayMoney,
        DefaultPrinter,
        Password,
        IsFingerPrint,
        RefreshToken
    }
}
