namespace POSCrossApp.Enums
{
    /// <summary>
    /// Action of a main menu button; kept as ActionKey in the menu configuration.
    /// </summary>
    public enum ActionEnum
    {
        Action01,
        HomePage,
        InvoiceCreationPage,
        InventoryPage,
        CustomerPage,
        InvoicePage,
        DashboardPage,
        DiscountPage,
        SettingsPage,
        LogOutPage,
        CashDropModal,
        PayOutModal,
        BusinessSetupModal
    }
}
