using System;

namespace POSCrossApp.Utilities.PrintTemplate
{
    /// <summary>
    /// Data for printing one card receipt.
    /// </summary>
    public class TenderPrintModel
    {
        public string BusinessName { get; set; }
        public string LocationName { get; set; }
        public string LocationAddress { get; set; }
        public string LocationZip { get; set; }
        public string LocationPhone { get; set; }
        public string RegisterName { get; set; }
        public string InvoiceNumber { get; set; }
        public DateTime Date { get; set; }
        public TimeSpan Time { get; set; }
        /// <summary>
        /// The terminal's receipt text, its lines separated by "&lt;/br&gt;".
        /// </summary>
        public string Receipt { get; set; }
        public string SignatureType { get; set; }
        /// <summary>
        /// The captured signature as base64 PNG, or empty.
        /// </summary>
        public string Signature { get; set; }
    }
}
