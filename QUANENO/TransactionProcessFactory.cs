/*
 * Turns an EMVTransactionType into a new processor by testing the value against eleven cases in
 * turn; every other value yields null.
 */
using EMVPaymentProcessor;

namespace QUANENO
{
    public class TransactionProcessFactory
    {
        /// <summary>
        /// Callers must null-check the result, because VoidSaleByRecordNo, the gift card kinds,
        /// GetSignaure, CancelRequest and the other unmapped values return null rather than
        /// throwing. Each call creates a fresh instance, so Request, Response and results never
        /// carry over between calls.
        /// </summary>
        public IEMVTransactionProcessor GetObject(EMVTransactionType emvTransaction)
        {
            if (emvTransaction == EMVTransactionType.EMVPadReset)
            {
                return new EMVPadResetProcessor();
            }
            if (emvTransaction == EMVTransactionType.EMVSale)
            {
                return new EMVSaleProcessor();
            }
            if (emvTransaction == EMVTransactionType.EMVReturn)
            {
                return new EMVReturnProcessor();
            }
            if (emvTransaction == EMVTransactionType.EMVParamDownload)
            {
                return new EMVParamDownloadProcessor();
            }
            if (emvTransaction == EMVTransactionType.ServerVersion)
            {
                return new ServerVersionProcessor();
            }
            if (emvTransaction == EMVTransactionType.BatchSummary)
            {
                return new BatchSummaryProccessor();
            }
            if (emvTransaction == EMVTransactionType.BatchClose)
            {
                return new BatchCloseProccessor();
            }
            if (emvTransaction == EMVTransactionType.GetAnswer)
            {
                return new GetAnswerProcessor();
            }
            if (emvTransaction == EMVTransactionType.GetPhoneNumber)
            {
                return new GetPhoneNumberProccessor();
            }
            // EMVVoidSale gets EMVVoidSaleProcessor, which sends the by-record-number void
            // request.
            if (emvTransaction == EMVTransactionType.EMVVoidSale)
            {
                return new EMVVoidSaleProcessor();
            }
            if (emvTransaction == EMVTransactionType.EMVVoidReturn)
            {
                return new EMVVoidReturnProcessor();
            }
            return null;
        }
    }
}
