/*
 * Turns configuration and transaction data into the XML request strings that the terminal
 * processors post. Each public getter picks a TranCode and a set of extra fields. Build merges
 * these into the common merchant and device fields and renders them under a Transaction element
 * through the BuildXMLRequest extension. Sale and return add amount fields, the two voids add the
 * earlier transaction's record fields, GetAnswer adds the question, and the rest send only the
 * common fields.
 */
using System.Collections.Generic;
using QUANENO;

namespace EMVPaymentProcessor
{
    /// <summary>
    /// Builds the terminal's XML requests: TStream > Transaction > fields, with TranCode naming the
    /// transaction and the amounts written with two decimals.
    /// </summary>
    public static class EMVRequest
    {
        public static string GetEMVPadResetRequest(ConfigurationData configData, TransactionData transData)
        {
            // An empty field set sends just the common fields with this TranCode.
            return Build(configData, "EMVPadReset", new Dictionary<string, object>());
        }

        public static string GetEMVParamDownloadRequest(ConfigurationData configData, TransactionData transData)
        {
            return Build(configData, "EMVParamDownload", new Dictionary<string, object>());
        }

        public static string GetServerVersionRequest(ConfigurationData configData, TransactionData transData)
        {
            return Build(configData, "ServerVersion", new Dictionary<string, object>());
        }

        /// <summary>
        /// Sale and return send the same amount fields and differ only in TranCode.
        /// </summary>
        public static string GetEMVSaleRequest(ConfigurationData configData, TransactionData transData)
        {
            return Build(configData, "EMVSale", AmountFields(configData, transData));
        }

        public static string GetEMVReturnRequest(ConfigurationData configData, TransactionData transData)
        {
            return Build(configData, "EMVReturn", AmountFields(configData, transData));
        }

        /// <summary>
        /// The voids name the earlier transaction through its record, reference and authorization
        /// data and send no cash back or PartialAuth.
        /// </summary>
        public static string GetEMVVoidSaleByRecordNoRequest(ConfigurationData configData, TransactionData transData)
        {
            return Build(configData, "EMVVoidSaleByRecordNo", RecordFields(transData));
        }

        public static string GetEMVVoidReturnByRecordNoRequest(ConfigurationData configData, TransactionData transData)
        {
            return Build(configData, "EMVVoidReturnByRecordNo", RecordFields(transData));
        }

        public static string GetSignatureRequest(ConfigurationData configData, TransactionData transData)
        {
            return Build(configData, "GetSignature", new Dictionary<string, object>());
        }

        public static string GetBatchSummaryRequest(ConfigurationData configData, TransactionData transData)
        {
            return Build(configData, "BatchSummary", new Dictionary<string, object>());
        }

        public static string GetBatchCloseRequest(ConfigurationData configData, TransactionData transData)
        {
            return Build(configData, "BatchClose", new Dictionary<string, object>());
        }

        public static string GetAnswerRequest(ConfigurationData configData, TransactionData transData)
        {
            // The question text comes from configData, not transData.
            return Build(configData, "GetAnswer", new Dictionary<string, object> { { "Question", configData.Question } });
        }

        public static string GetPhoneNumberRequest(ConfigurationData configData, TransactionData transData)
        {
            return Build(configData, "GetPhoneNumber", new Dictionary<string, object>());
        }

        private static Dictionary<string, object> AmountFields(ConfigurationData configData, TransactionData transData)
        {
            // The current culture's number format is used, and an Amount that is missing or does
            // not parse leaves purchase at 0, so the request is still built with a zero purchase.
            decimal.TryParse(transData.Amount, out decimal purchase);
            var amount = new Dictionary<string, object> { { "Purchase", purchase } };
            // Cash back is added only when it parses and is above zero. For example, "0" or "abc"
            // sends Purchase alone, while "5" adds CashBack 5.
            if (decimal.TryParse(transData.CashBack, out decimal cashBack) && cashBack > 0)
            {
                amount.Add("CashBack", cashBack);
            }
            // RefNo falls back to InvoiceNo only when it is null, so an empty string is kept;
            // Amount carries the nested purchase and cash back set.
            return new Dictionary<string, object>
            {
                { "InvoiceNo", transData.InvoiceNo },
                { "RefNo", transData.RefNo ?? transData.InvoiceNo },
                { "Amount", amount },
                { "PartialAuth", configData.PartialAuth },
            };
        }

        private static Dictionary<string, object> RecordFields(TransactionData transData)
        {
            // Voids send the purchase alone, again 0 when Amount does not parse.
            decimal.TryParse(transData.Amount, out decimal purchase);
            // RecordNo falls back to RecordNumber when it is null, while RefNo has no fallback
            // here, unlike in the amount fields.
            return new Dictionary<string, object>
            {
                { "InvoiceNo", transData.InvoiceNo },
                { "RefNo", transData.RefNo },
                { "RecordNo", transData.RecordNo ?? transData.RecordNumber },
                { "AcqRefData", transData.AcqRefData },
                { "AuthCode", transData.AuthCode },
                { "Amount", new Dictionary<string, object> { { "Purchase", purchase } } },
            };
        }

        private static string Build(ConfigurationData configData, string tranCode, Dictionary<string, object> fields)
        {
            // Every request starts with these common fields, and SequenceNo is the same fixed
            // value on each one.
            var transaction = new Dictionary<string, object>
            {
                { "MerchantID", configData.MerchantId },
                { "TerminalID", configData.TerminalID },
                { "LaneID", configData.LaneID },
                { "OperatorID", configData.OperatorID },
                { "TranCode", tranCode },
                { "SecureDevice", configData.SecureDevice },
                { "ComPort", configData.ComPort },
                { "POSPackageID", configData.POSPackageID },
                { "UserTrace", configData.UserTrace },
                { "SequenceNo", "0010010010" },
            };
            // Assigning through the indexer lets a per-request field replace a common one with the
            // same key instead of throwing as Add would; none of the field sets here shares a key
            // with the common fields.
            foreach (var field in fields)
            {
                transaction[field.Key] = field.Value;
            }
            return transaction.BuildXMLRequest("Transaction").ToString();
        }
    }
}
