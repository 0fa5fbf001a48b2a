/*
 * Declares account, device, language, pricing and item enums. AgeRestriction, AllowDiscount,
 * DefaultPrice, Gender, Grouping and ItemType start at 1, so their default value 0 matches no
 * named member. AccountStatus, AppDevice, AppLang, ElectronicTenderType and PrinterType start at
 * 0.
 */
namespace POSCrossApp.Models.RealmModels
{
    public enum AccountStatus
    {
        DeactivatedAccount,
        ActivatedAccount,
        DeploymentInProgress,
        DeploymentCompleted,
        AccountExpired
    }

    public enum AgeRestriction
    {
        /// <summary>
        /// None is 1, so MustBe18 is 2 and MustBe21 is 3.
        /// </summary>
        None = 1,

        MustBe18,

        MustBe21
    }

    public enum AllowDiscount
    {
        No = 1,

        Yes
    }

    public enum AppDevice
    {
        POSApp,
        Dashboard,
        DesktopApp,
        CustomerApp,
    }

    public enum AppLang
    {
        English,
        Espanol,
    }

    public enum DefaultPrice
    {
        SellPriceA = 1,
        SellPriceB,
        SellPriceC,
    }

    public enum ElectronicTenderType
    {
        DCDirect,
    }

    public enum Gender
    {
        Any = 1,
        Male,
        Female
    }

    public enum Grouping
    {
        Single = 1
    }

    public enum ItemType
    {
        Sale = 1,
        Service,
        Composite
    }

    public enum PrinterType
    {
        Bluetooth,
        Network,
        Usb,
        Default,
        /// <summary>
        /// BT is another name for Bluetooth, so both are 0, while Network, Usb and Default are 1, 2
        /// and 3.
        /// </summary>
        BT = Bluetooth
    }
}
