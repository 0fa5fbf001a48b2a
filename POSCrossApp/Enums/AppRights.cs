namespace POSCrossApp.Enums
{
    /// <summary>
    /// Rights a user can hold. User.UserRights lists them by number as text ("0", "1", ...), so
    /// the order is part of the server data.
    /// </summary>
    public enum AppRights
    {
        RemoveItem,
        SaveInvoice,
        VoidSale,
        EditDiscount,
        DeleteDiscount,
        AddDiscount,
        ApplyDiscount,
        ResetDiscount,
        ResetTaxFree,
        ApplyTaxFree,
        ReturnInvoice,
        RepeatItem,
        Payout,
        EditRegister,
        Configurations,
        ChangePassword,
        SetInstantSaleMode
    }
}
