namespace POSCrossApp.Utilities
{
    /// <summary>
    /// Back-end services and dashboard links; GlobalVariables.GetHost gives each its address.
    /// </summary>
    public enum Hosts
    {
        InventoryHost,
        CustomerHost,
        OrderProcessingHost,
        AuthHost,
        AccountHost,
        SignUpLink,
        DashboardLink,
        ForgotPasswordLink,
        ContactUsLink
    }
}
