/*
 * Per-transaction input handed to each processor's Process. The strings from Terms onward start
 * empty, the other strings start null, and Tax starts at zero.
 */
namespace QUANENO
{
    public class TransactionData
    {
        public string AuthCode { get; set; }
        public string AcqRefData { get; set; }
        public string RecordNumber { get; set; }
        public string RecordNo { get; set; }

        public string Amount;
        public string InvoiceNo;
        public string CardType;
        public string CashBack;
        public string RefNo;
        public decimal Tax;
        public string Terms = string.Empty;
        public string Question = string.Empty;
        public string Account = string.Empty;
        public string Zip = string.Empty;
        public string Address = string.Empty;
        public string SetSequenceNo = string.Empty;
    }
}
