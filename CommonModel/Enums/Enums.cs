/*
 * Defines enums for discounts, transaction kinds, posting state, app mode and type, and tenders;
 * several reuse a member's number under alias names.
 */
using System;

namespace CommonModel.Enums
{
    /// <summary>
    /// The aliases collapse onto four values, 0 to 3, so any alias compares equal to its base kind.
    /// </summary>
    public enum DiscountType
    {
        FlatOnSpecificItem,
        PercentageOnSpecificItem,
        FlatOnWholeSale,
        PercentageOnWholeSale,
        // Other names the app uses for the same four kinds.
        Dollar = FlatOnSpecificItem,
        ItemFlat = FlatOnSpecificItem,
        Percent = PercentageOnSpecificItem,
        ItemPercent = PercentageOnSpecificItem,
        OrderItemPrice = PercentageOnSpecificItem,
        InvoiceDollar = FlatOnWholeSale,
        WholeTransactionFlat = FlatOnWholeSale,
        InvoicePercent = PercentageOnWholeSale,
        WholeTransactionPercent = PercentageOnWholeSale,
        OrderItemSpecial = PercentageOnWholeSale
    }
    /// <summary>
    /// Sale 1, Refund 2, CashDrop 4 and NoSale 5 match the numbers CashDrawerType gives those
    /// kinds, but 3 is Void here and Payout there, and 0 is All.
    /// </summary>
    public enum TransactionType
    {
        All, Sale, Refund, Void,
        CashDrop, NoSale,
        // Other names for the same kinds.
        Return = Refund, None = All
    }
    public enum PostedStatus
    {
        All, Draft, Posted, Hold,
        // A sale not posted yet is a draft.
        UnPosted = Draft
    }
    public enum AppMode
    {
        Production, Staging, Testing
    }

    public enum AppType
    {
        Connect_CBD,
        Connect_360,
        Mobile
    }

    public enum TenderType
    {
        Cash, CashReturn, CreditCard, CreditCardReturn, DebitCard, DebitCardReturn, Check, CheckReturn
    }
}
