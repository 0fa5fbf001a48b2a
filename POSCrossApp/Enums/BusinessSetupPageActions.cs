/*
 * Seventeen values, numbered 0 (RaiseAllMembers) to 16 (DiscoverDevice) in declaration order. None
 * has an explicit number, so inserting a member renumbers every member after it.
 */
namespace POSCrossApp.Enums
{
    public enum BusinessSetupPageActions
    {
        RaiseAllMembers,
        ResetValues,
        GetLocations,
        OpenBlueToothDevices,
        OpenPrinterTypes,
        OpenStates,
        OpenLocationList,
        OpenDeviceSetupPopUp,
        OpenRegisterList,
        ShowElectronicTenderConfig,
        OpenBusinessList,
        AutoSelectBusiness,
        GetBusinessSetup,
        GetStates,
        GetZipInfoService,
        OpenSecureDevices,
        DiscoverDevice
    }
}
