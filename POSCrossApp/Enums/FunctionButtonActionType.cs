namespace POSCrossApp.Enums
{
    /// <summary>
    /// What a function button does. Stored and sent as ActionTypeKey (the number), so the order
    /// is part of the data: None is 0.
    /// </summary>
    public enum FunctionButtonActionType
    {
        None,
        Space,
        Link,
        LinkProduct,
        Delete,
        AddProduct,
        AddDepartment,
        AddDiscount,
        AddCustomDiscount,
        ShowDepartment,
        AddToCart,
        RemoveFromCart,
        MinusFromCart,
        RepeatItem,
        DiscountAmount,
        DiscountPercentage,
        ApplyItemDiscountFlat,
        ApplyItemDiscountPercent,
        ApplyWholeDiscountFlat,
        ApplyWholeDiscountPercent,
        ResetDiscounts,
        ResetTax,
        TaxFreeItem,
        ReturnInvoice,
        NoSale,
        ShowCustomersPage,
        IouInput,
        ManualCard,
        QuickCashAmount,
        QuickCashCard,
        PayExactAmount,
        Reason,
        DisplayImage,
        Custom1,
        Custom2,
        Custom3,
        LogOut
    }
}
