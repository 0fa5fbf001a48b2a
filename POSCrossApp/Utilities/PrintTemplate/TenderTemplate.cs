/*
 * Turns a TenderPrintModel into one HTML string: a centered store heading, invoice, date and
 * station lines, the terminal's receipt split into lines, then an optional signature image above a
 * signature line and its type. Model must be set before GenerateString is called.
 */
using System.Net;
using System.Text;

namespace POSCrossApp.Utilities.PrintTemplate
{
    /// <summary>
    /// Builds the HTML of a card receipt: the store heading, the terminal's receipt lines and the
    /// signature. Values are HTML-encoded.
    /// </summary>
    public class TenderTemplate
    {
        public TenderPrintModel Model { get; set; }

        public string GenerateString()
        {
            var sb = new StringBuilder();
            sb.Append("<div style=\"font-family:monospace;width:300px\">");
            sb.Append("<div style=\"text-align:center;font-weight:bold\">");
            sb.Append(Line(Model.BusinessName));
            sb.Append(Line(Model.LocationName));
            sb.Append(Line($"{Model.LocationAddress}, {Model.LocationZip}"));
            sb.Append(Line("Phone: " + Model.LocationPhone));
            sb.Append("</div>");
            sb.Append(Line($"Invoice: {Model.InvoiceNumber}"));
            // Date prints as MM/dd/yyyy; on a TimeSpan, hh is the hours part 0 to 23 and the
            // colons must be escaped, e.g. 14:05:09.
            sb.Append(Line($"Date: {Model.Date:MM/dd/yyyy}   Time: {Model.Time:hh\\:mm\\:ss}"));
            sb.Append(Line($"Station: {Model.RegisterName}"));
            sb.Append("<br/>");
            // Each "</br>" marker starts a new line, e.g. "A</br>B" gives two divs; a null receipt
            // becomes "" and gives one empty div.
            foreach (var line in (Model.Receipt ?? "").Split("</br>"))
            {
                sb.Append(Line(line));
            }
            sb.Append("<br/>");
            // The image is added only for a non-blank signature; the underline and SignatureType
            // are written either way.
            if (!string.IsNullOrWhiteSpace(Model.Signature))
            {
                sb.Append($"<img style=\"width:100%\" src=\"data:image/png;base64,{WebUtility.HtmlEncode(Model.Signature)}\"/>");
            }
            sb.Append("<div>______________________________</div>");
            sb.Append(Line(Model.SignatureType));
            sb.Append("</div>");
            return sb.ToString();
        }

        /// <summary>
        /// Null becomes empty, then HtmlEncode escapes markup characters in the text.
        /// </summary>
        static string Line(string text) => "<div>" + WebUtility.HtmlEncode(text ?? "") + "</div>";
    }
}
