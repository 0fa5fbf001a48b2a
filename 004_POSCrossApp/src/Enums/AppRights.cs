namespace POSCrossApp.Enums
{
    /// <summary>
    /// Rights a user can hold. User.UserRights lists them by number as text ("1", "2", ...), so
    /// the numbers are part of the server data.
    /// </summary>
    public enum AppRights
    {
        RemoveItem = 1,
        SaveInvoice,
        VoidSale,
        ReturnInvoice,
        RepeatItem,
        ApplyDiscount,
        ResetDiscount,
        AddDiscount,
        EditDiscount,
        DeleteDiscount,
        ApplyTaxFree,
        ResetTaxFree,
        Payout,
        EditRegister,
        Configurations,
        ChangePassword,
        SetInstantSaleMode
    }
}
