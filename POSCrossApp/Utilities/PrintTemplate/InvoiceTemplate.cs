/*
 * Turns an InvoicePrintModel into one HTML string for printing. The parts are appended to a single
 * StringBuilder in page order, so a new section lands where its Append calls sit. After the
 * heading, the line table and the totals and customer tables, the output forks: a sale or any
 * other non-return type gets product notes, footer and reprint mark, while a return gets the
 * refund statement and three signature rows. Model must be set before GenerateString is called.
 */
using System.Linq;
using System.Net;
using System.Text;
using CommonModel.Enums;
using POSCrossApp.Models;

namespace POSCrossApp.Utilities.PrintTemplate
{
    /// <summary>
    /// Builds the HTML of an invoice receipt with the same parts as the thermal receipt: heading,
    /// lines, totals, customer, product notes, footer and, for a return, the signature block.
    /// Values are HTML-encoded.
    /// </summary>
    public class InvoiceTemplate
    {
        public InvoicePrintModel Model { get; set; }

        public string GenerateString()
        {
            // A null Model throws on the first field read below.
            var m = Model;
            var sb = new StringBuilder();
            sb.Append("<div style=\"font-family:monospace;width:300px\">");
            sb.Append("<div style=\"text-align:center;font-weight:bold\">");
            sb.Append(Line(m.BusinessName));
            sb.Append(Line(m.LocationName));
            // Interpolation writes null as empty, so a missing address with zip 12345 still prints
            // ", 12345".
            sb.Append(Line($"{m.LocationAddress}, {m.LocationZip}"));
            sb.Append(Line("Phone: " + m.LocationPhone));
            sb.Append("</div>");
            sb.Append(Line($"Invoice: {m.InvoiceNumber}"));
            // Only a return gets this extra bold heading.
            if (m.InvoiceType == TransactionType.Return)
            {
                sb.Append("<div style=\"font-weight:bold\">Return Invoice</div>");
            }
            sb.Append(Line($"Date: {m.Date}   Clerk: {m.UserName}"));
            sb.Append(Line($"Station: {m.RegisterName}   Time: {m.Time}"));

            sb.Append("<table style=\"width:100%\"><tr style=\"font-weight:bold\"><td>Item</td><td>Price</td><td>Qty</td><td>Disc</td><td style=\"text-align:right\">Total</td></tr>");
            // Cash-drop entries are left out; every other item makes one row.
            foreach (var item in m.InvoiceItems.Where(x => x.Type != TransactionType.CashDrop))
            {
                sb.Append("<tr>");
                sb.Append(Cell(item.ItemName));
                // "C" formats with the current culture's currency, so symbol and separators follow
                // the device setting.
                sb.Append(Cell(item.Price.ToString("C")));
                // "0.#####" drops trailing zeros and keeps up to five decimals: 2.50 prints as
                // 2.5, 3 as 3.
                sb.Append(Cell(item.Qty.ToString("0.#####")));
                sb.Append(Cell(item.Discount.ToString("C")));
                sb.Append("<td style=\"text-align:right\">" + WebUtility.HtmlEncode(item.LinePrice.ToString("C")) + "</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table><hr/>");

            sb.Append("<table style=\"width:100%\">");
            // Totals come from the model's own fields; they are not summed from the rows above.
            sb.Append(Total("Sub Total", m.SubTotal.ToString("C")));
            sb.Append(Total("Discount", m.Discount.ToString("C")));
            sb.Append(Total("Tax", m.SalesTax.ToString("C")));
            sb.Append(Total("Grand Total", m.GrandTotal.ToString("C")));
            sb.Append(Total("Tendered", m.TenderedAmount.ToString("C")));
            sb.Append(Total("Change", m.Change.ToString("C")));
            // ItemCount prints as a plain number, without currency format.
            sb.Append(Total("Total Items", m.ItemCount.ToString()));
            sb.Append("</table><hr/>");

            sb.Append("<table style=\"width:100%\">");
            sb.Append(Total("Customer", m.CustomerName));
            // The empty label puts the phone on its own row under the customer's name.
            sb.Append(Total("", m.CustomerPhone));
            sb.Append("</table>");

            if (m.InvoiceType != TransactionType.Return)
            {
                // ProductNotes must not be null, as Any() is called on it directly.
                if (m.ProductNotes.Any())
                {
                    sb.Append("<hr/><div style=\"text-align:center;font-weight:bold\">Product Notes</div>");
                    foreach (var note in m.ProductNotes)
                    {
                        sb.Append("<div style=\"font-weight:bold\">" + WebUtility.HtmlEncode(note.ItemName ?? "") + "</div>");
                        sb.Append(Line(note.Note));
                    }
                }
                sb.Append("<hr/><div style=\"text-align:center\">");
                // Each newline starts a new div; a null footer becomes "" and yields one empty
                // div.
                foreach (var line in (m.FooterText ?? "").Split('\n'))
                {
                    sb.Append(Line(line));
                }
                sb.Append("</div><hr/>");
                // A reprint mark only appears in this non-return branch.
                if (m.IsReprint)
                {
                    sb.Append("<div style=\"text-align:center;font-weight:bold\">-----Reprint Copy-----</div>");
                }
            }
            else
            {
                // The refund statement takes the place of notes and footer and goes through Line,
                // so it is encoded like any value.
                sb.Append(Line("I hereby confirmed that i recieved a refund of above mention amount according to above mentioned detail and i am no longer entitled to claim refund for said transaction or amount."));
                sb.Append("<table style=\"width:100%\">");
                sb.Append(Total("Customer Sign", "_________________________"));
                sb.Append(Total("Cashier Sign", "_________________________"));
                sb.Append(Total("Authorize By", "_________________________"));
                sb.Append("</table>");
            }
            sb.Append("</div>");
            return sb.ToString();
        }

        /// <summary>
        /// Null becomes empty before encoding, and HtmlEncode turns characters such as &lt; and
        /// &amp; into entities, so field text cannot open tags.
        /// </summary>
        static string Line(string text) => "<div>" + WebUtility.HtmlEncode(text ?? "") + "</div>";

        static string Cell(string text) => "<td>" + WebUtility.HtmlEncode(text ?? "") + "</td>";

        /// <summary>
        /// Builds a two-column row: the label cell on the left and the encoded value right-aligned.
        /// </summary>
        static string Total(string label, string value) =>
            "<tr>" + Cell(label) + "<td style=\"text-align:right\">" + WebUtility.HtmlEncode(value ?? "") + "</td></tr>";
    }
}
