/*
 * Actions a settings page can request. They cover loading settings and registers, saving each
 * configuration group, opening pickers for printers, languages and devices, and fetching data
 * locally or from the server.
 */
namespace POSCrossApp.Enums
{
    public enum SettingPageActions
    {
        GetStates,
        RaiseAllMembers,
        GetSettings,
        SaveCashDrawerConfig,
        SaveCashDropConfig,
        SaveCashHandlingConfig,
        SavePrintingConfig,
        SaveSecurityConfig,
        SaveTaxConfig,
        SaveTenderScreenConfig,
        SaveRegisterConfig,
        SaveRegister,
        OpenPrinterTypes,
        OpenPrinterTypes1,
        OpenRegisterList,
        GetRegisters,
        OpenAddRegisterModel,
        SaveVTIConfig,
        OpenBlueToothDevices,
        OpenLanguages,
        SaveLanguageConfig,
        /// <summary>
        /// Inserting a member above here shifts the implicit numeric value of every later member.
        /// </summary>
        GetDataFromLocal,
        GetDataFromServer,
        ChangePassword,
        SetFirstTab,
        DiscoverDevice,
        OpenElectronicTenderTypes,
        OpenSecureDevices,
        SaveCCTenderConfig
    }
}
