/*
 * Lists the transaction kinds a caller can ask for; TransactionProcessFactory.GetObject builds a
 * processor for eleven of them and returns null for every other value.
 */
namespace EMVPaymentProcessor
{
    public enum EMVTransactionType
    {
        EMVParamDownload,
        EMVPadReset,
        EMVSale,
        EMVVoidSale,
        VoidSaleByRecordNo,
        EMVReturn,
        ReturnByRecordNo,
        EMVVoidReturn,
        VoidReturnByRecordNo,
        ServerVersion,
        BatchClose,
        BatchSummary,
        GetSignaure,
        GiftCardSale,
        GiftCardReturn,
        GiftCardIssue,
        GiftCardVoidSale,
        GetPhoneNumber,
        GetAnswer,
        EMVZeroAuth,
        CancelRequest,
        GetID,
        DisplayOnDevice,
        DisplayTerms,
    }
}
