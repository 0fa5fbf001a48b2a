// The card terminal part of the back-end stand-in (see Server.cs): answers the TStream XML that
// QUANENO's EMVRequest builds, POSTed to /ProcessEMVTransaction/, with the RStream reply its
// processors flatten (CmdStatus, TextResponse, DSIXReturnCode, the TranResponse fields and the
// PrintData receipt lines). The seed's Terminal.DeclineAmount is declined; a sale at or above
// Terminal.SignatureAmount asks for a signature (CVM SIGN); approved sales and returns are kept so
// voids by RecordNo and the batch report find them.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using System.Xml.Linq;
using static PosServer.Store;

namespace PosServer
{
    /// <summary>
    /// Answer parses each request, reads leaf values by local name and, under a lock on the shared
    /// store, picks a reply by TranCode; no card is read, so approvals carry one fixed masked VISA
    /// number, card type and canned receipt, and sales, returns and batch state live only in the
    /// store's Payments array and Terminal object.
    /// </summary>
    public sealed class Terminal
    {
        private readonly Store _store;

        public Terminal(Store store)
        {
            _store = store;
        }

        public string Answer(string request)
        {
            XDocument doc;
            try { doc = XDocument.Parse(request); }
            catch (Exception) { return Reply("Error", "INVALID XML", "003010").ToString(); }
            string V(string name) => doc.Descendants().FirstOrDefault(e => e.Name.LocalName == name && !e.HasElements)?.Value;
            decimal.TryParse(V("Purchase"), NumberStyles.Any, CultureInfo.InvariantCulture, out decimal amount);
            var tranCode = V("TranCode");
            lock (_store)
            {
                var terminal = _store.Db["Terminal"];
                var payments = _store.Db["Payments"].AsArray();
                int batch = (int)terminal["BatchNo"];
                switch (tranCode)
                {
                    case "EMVPadReset":
                        return Reply("Success", "Reset", "000000").ToString();
                    case "EMVParamDownload":
                        // The parameters are the merchant's: a merchant ID that no register has gets none.
                        if (!_store.Registers.Any(r => Str(r["CCProcessConfig"]?["MerchantId"]) == V("MerchantID")))
                            return Reply("Error", "INVALID MERCHANT ID", "003011").ToString();
                        return Reply("Success", "Param download complete", "000000").ToString();
                    case "ServerVersion":
                        return Reply("Success", Str(terminal["Version"]), "000000").ToString();
                    case "EMVSale":
                    case "EMVReturn":
                        if (amount <= 0 || amount == Dec(terminal["DeclineAmount"]))
                            return Reply("Declined", "DECLINED", "000000", Tran(tranCode, V("InvoiceNo"), V("RefNo"), amount, null)).ToString();
                        // Record numbers are 16 random hex digits, and auth codes count the kept
                        // payments from 100001, so the third approved payment gets 100003.
                        var record = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpperInvariant();
                        var auth = (payments.Count + 100001).ToString();
                        payments.Add(new JsonObject { ["RecordNo"] = record, ["TranCode"] = tranCode, ["InvoiceNo"] = V("InvoiceNo"), ["Amount"] = amount, ["Voided"] = false, ["BatchNo"] = batch });
                        var cvm = tranCode == "EMVSale" && amount >= Dec(terminal["SignatureAmount"]) ? "SIGN" : "PIN VERIFIED";
                        var approved = Reply("Approved", "AP", "000000", Tran(tranCode, V("InvoiceNo"), V("RefNo"), amount, record, auth, cvm));
                        approved.Add(Receipt(tranCode == "EMVSale" ? "SALE" : "RETURN", V("InvoiceNo"), amount, auth));
                        return approved.ToString();
                    case "EMVVoidSaleByRecordNo":
                    case "EMVVoidReturnByRecordNo":
                        var original = tranCode == "EMVVoidSaleByRecordNo" ? "EMVSale" : "EMVReturn";
                        var p = payments.FirstOrDefault(x => Str(x["RecordNo"]) == V("RecordNo") && Str(x["TranCode"]) == original && !(bool)x["Voided"]);
                        if (p == null)
                            return Reply("Declined", "RECORD NOT FOUND", "000000", Tran(tranCode, V("InvoiceNo"), V("RefNo"), amount, null)).ToString();
                        p["Voided"] = true;
                        var voided = Reply("Approved", "AP*", "000000", Tran(tranCode, V("InvoiceNo"), V("RefNo"), Dec(p["Amount"]), V("RecordNo"), V("AuthCode")));
                        voided.Add(Receipt("VOID", V("InvoiceNo"), Dec(p["Amount"]), V("AuthCode")));
                        return voided.ToString();
                    case "GetSignature":
                        var sig = Reply("Success", "Signature captured", "000000");
                        // The signature is the same fixed point string on every call; no pad is
                        // asked.
                        sig.Add(new XElement("Signature", "10,40:30,20:50,40:#,#:60,30:90,30"), new XElement("SignMaximumX", "100"), new XElement("SignMaximumY", "50"));
                        return sig.ToString();
                    case "BatchSummary":
                    case "BatchClose":
                        var open = payments.Where(x => (int)x["BatchNo"] == batch && !(bool)x["Voided"]).ToList();
                        var net = open.Sum(x => Str(x["TranCode"]) == "EMVSale" ? Dec(x["Amount"]) : -Dec(x["Amount"]));
                        var summary = Reply("Success", tranCode == "BatchClose" ? "OK TEST" : "Batch summary", "000000");
                        summary.Add(new XElement("BatchNo", batch), new XElement("BatchItemCount", open.Count), new XElement("NetBatchTotal", net.ToString("0.00", CultureInfo.InvariantCulture)));
                        // BatchClose only moves the batch number on; kept payments stay and just
                        // drop out of later summaries.
                        if (tranCode == "BatchClose") terminal["BatchNo"] = batch + 1;
                        return summary.ToString();
                    case "GetAnswer":
                        var answer = Reply("Success", "Answer received", "000000");
                        answer.Add(new XElement("Question", V("Question")), new XElement("Answer", Str(terminal["Answer"])));
                        return answer.ToString();
                    case "GetPhoneNumber":
                        var phone = Reply("Success", "Phone number received", "000000");
                        phone.Add(new XElement("PhoneNumber", Str(terminal["PhoneNumber"])));
                        return phone.ToString();
                    default:
                        return Reply("Error", "INVALID TRANCODE", "003006").ToString();
                }
            }
        }

        private static XElement Reply(string status, string text, string code, XElement tran = null)
        {
            return new XElement("RStream",
                new XElement("CmdResponse",
                    new XElement("ResponseOrigin", "Processor"),
                    new XElement("DSIXReturnCode", code),
                    new XElement("CmdStatus", status),
                    new XElement("TextResponse", text)),
                tran);
        }

        private static XElement Tran(string tranCode, string invoiceNo, string refNo, decimal amount, string recordNo, string authCode = null, string cvm = "PIN VERIFIED")
        {
            var a = amount.ToString("0.00", CultureInfo.InvariantCulture);
            var tran = new XElement("TranResponse",
                new XElement("TranCode", tranCode),
                new XElement("InvoiceNo", invoiceNo),
                new XElement("RefNo", refNo ?? invoiceNo),
                new XElement("Amount", new XElement("Purchase", a), new XElement("Authorize", recordNo == null ? "0.00" : a)));
            if (recordNo != null)
            {
                tran.Add(new XElement("AcctNo", "XXXXXXXXXXXX1111"), new XElement("CardType", "VISA"), new XElement("AuthCode", authCode),
                    new XElement("AcqRefData", "K" + recordNo.Substring(0, 8)), new XElement("RecordNo", recordNo),
                    new XElement("CVM", cvm), new XElement("Date", DateTime.Now.ToString("MM/dd/yy", CultureInfo.InvariantCulture)));
            }
            return tran;
        }

        /// <summary>Receipt lines: the app drops each line's first character and prints "." as a blank line.</summary>
        private static XElement Receipt(string kind, string invoiceNo, decimal amount, string authCode)
        {
            var lines = new[]
            {
                ".", "." + kind, ".VISA XXXXXXXXXXXX1111", ".INVOICE " + invoiceNo, ".", ".AMOUNT USD$ " + amount.ToString("0.00", CultureInfo.InvariantCulture),
                ".AUTH CODE " + authCode, ".", ".APPROVED", ".", ".", ".", ".", ".", ".", ".", ".", ".", ".", "."
            };
            return new XElement("PrintData", lines.Select((l, i) => new XElement("Line" + (i + 1), l)));
        }
    }
}
