using System;

namespace CommonModel.Enums
{
    public enum DiscountType
    {
        FlatOnSpecificItem,
        PercentageOnSpecificItem,
        FlatOnWholeSale,
        PercentageOnWholeSale
    }
    /// <summary>
    /// All sits at 0, so an unset TransactionType reads as All; adding members anywhere but the end
    /// shifts saved numbers.
    /// </summary>
    public enum TransactionType
    {
        All, Sale, Refund, Void
    }
    /// <summary>
    /// Draft, Posted and Hold follow All at 0, so the order is part of the stored data.
    /// </summary>
    public enum PostedStatus
    {
        All, Draft, Posted, Hold
    }
    public enum AppMode
    {
        Production, Staging, Testing
    }

    public enum AppType
    {
        Connect_CBD,
        Connect_360
    }

    public enum TenderType
    {
        Cash, CashReturn, CreditCard, CreditCardReturn, DebitCard, DebitCardReturn, Check, CheckReturn
    }
}
