/*
 * Shared enums and the processor contract: Process takes configuration and transaction data, and
 * the raw request, the raw reply and the parsed reply are read back through the properties.
 */
using System.Collections.Generic;
using EMVPaymentProcessor;

namespace QUANENO
{
    public enum EMVMethod
    {
        DCDirect
    }

    public enum CCPrintCopyType
    {
        CustomerCopy,
        MerchantCopy
    }

    public interface IEMVTransactionProcessor
    {
        string Request { get; set; }
        Dictionary<string, string> ResponseDictionary { get; set; }
        string Response { get; set; }
        void Process(object dsiEMVX, ConfigurationData configData, TransactionData transData);
    }
}
