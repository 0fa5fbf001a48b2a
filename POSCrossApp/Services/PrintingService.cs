/*
 * Turns a finished sale, a cash drop or a payout into printed slips, sends them to whichever
 * printer the current register is set up with, and opens the cash drawer through that same
 * printer. For Network, Bluetooth and USB printers, the slips are built as ESC/POS commands with
 * the EPSON emitter and a BinaryWriter over a MemoryStream. The bytes are then read back as text,
 * encoded as ASCII and handed to a transport resolved through DependencyService. When the
 * register's printer type is Default, or a Bluetooth invoice send reports failure, the invoice
 * goes through an HTML template and system printing instead. Every method reads business,
 * location, register, printing and cash-drawer settings from the shared GlobalVariables.Instance,
 * so those must be loaded before any print call. Most failures are caught inside each method: the
 * builders report them under one code per kind of slip, while InitPrinters and GetHtmls drop them
 * silently.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ESCPOS_NET.Emitters;
using CommonModel.Entities.SaleProcessing;
using CommonModel.Enums;
using Forms9Patch;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using POSCrossApp.Utilities.PrintTemplate;
using Xamarin.Forms;

namespace POSCrossApp.Services
{
    /// <summary>
    /// The class keeps no fields of its own. Every method reads the register's settings from
    /// GlobalVariables.Instance at the moment it runs, so a changed printer type, footer or drawer
    /// option applies from the next call on.
    /// </summary>
    public class PrintingService : IPrintingService
    {
        /// <summary>
        /// On startup this opens the network connection or the USB device ahead of time, so the
        /// first receipt does not have to wait for the connection. Null bytes with true asks the
        /// network service to connect without printing. Bluetooth and Default need no setup step
        /// here.
        /// </summary>
        public async void InitPrinters()
        {
            try
            {
                // All configuration is read from GlobalVariables. If the business, register or
                // default printer is not loaded yet, the resulting exception is swallowed and
                // nothing is opened.
                if (GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType != PrinterType.Default)
                {
                    if (GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType == PrinterType.Network)
                    {
                        DependencyService.Get<IPrintService>().PrintOverNetwork(null, true);
                    }
                    else if (GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType == PrinterType.Usb)
                    {
                        // USB is the only type with a separate open call here. Later USB sends in
                        // this class call Print on the service from DependencyService directly,
                        // without opening the device again.
                        DependencyService.Get<ISNBCUSBPrintService>().OpenDevice();
                    }
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// The printer type always comes from the register's default printer, never from the
        /// caller. Every type except Default builds raw printer commands.
        /// </summary>
        public async void PrintInvoice(CRSInvoices invoice, bool isReprint = false)
        {
            // The printer type is read fresh for every invoice. A missing Business, Register or
            // DefaultPrinter throws right here, before either print path starts, because the
            // switch sits outside any try block. An enum value outside the four cases falls to
            // default, and nothing prints.
            switch (GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType)
            {
                case PrinterType.Default:
                    // The HTML fallback has no cash-drop layout, so cash drops print nothing when
                    // no receipt printer is set up.
                    if (invoice.InvoiceType != TransactionType.CashDrop)
                    {
                        // DefaultPrint is async void and is not awaited, so PrintInvoice moves on
                        // before the HTML print has finished or failed. Errors inside it are
                        // reported from DefaultPrint's own catch.
                        DefaultPrint(invoice, isReprint);
                    }
                    break;
                case PrinterType.Network:
                    // Network, Bluetooth and USB share one ESC/POS builder. The type is passed
                    // through only so InvoicePrint can pick the transport at the end and send the
                    // drawer kick over the same kind of connection.
                    InvoicePrint(invoice, isReprint, PrinterType.Network);
                    break;
                case PrinterType.Bluetooth:
                    InvoicePrint(invoice, isReprint, PrinterType.Bluetooth);
                    break;
                case PrinterType.Usb:
                    InvoicePrint(invoice, isReprint, PrinterType.Usb);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// The result is the invoice HTML first, then one HTML string per electronic tender, in
        /// tender order. Blank results are skipped. If any step throws, the list built up to that
        /// point is returned.
        /// </summary>
        public async Task<List<string>> GetHtmls(CRSInvoices invoice)
        {
            // The list is never null. When the invoice template fails and there are no tenders,
            // the caller gets an empty list.
            List<string> htmls = new List<string>();
            try
            {
                // No reprint flag is passed, so the invoice HTML from this path always carries
                // IsReprint false, even when the caller is reprinting.
                string inv = await GenerateInvHtml(invoice);

                if (!string.IsNullOrWhiteSpace(inv))
                {
                    htmls.Add(inv);
                }

                // A null ElectronicTenders throws here, which drops every tender after the invoice
                // HTML.
                foreach (ElectronicTender tender in invoice.ElectronicTenders)
                {
                    // A tender whose template throws yields an empty string from
                    // GenerateTenderHtml and is skipped below, while the loop goes on to the next
                    // tender.
                    string gateway = await GenerateTenderHtml(tender);

                    if (!string.IsNullOrWhiteSpace(gateway))
                    {
                        htmls.Add(gateway);
                    }
                }
            }
            catch (Exception exception)
            {
            }
            return htmls;
        }
        /// <summary>
        /// Builds the HTML for one card tender. Business, location and register names come from the
        /// session in GlobalVariables. Date, time, invoice number, gateway receipt text and
        /// signature come from the tender, so a tender from an older invoice still shows the store
        /// details that are current when it prints.
        /// </summary>
        private async Task<string> GenerateTenderHtml(ElectronicTender item)
        {
            string html = "";
            try
            {
                TenderTemplate template = new TenderTemplate
                {
                    Model = new TenderPrintModel
                    {
                        BusinessName = GlobalVariables.Instance.Business.Business.BusinessDisplayName,
                        Date = item.Date,
                        InvoiceNumber = item.InvoiceNumber,
                        LocationName = GlobalVariables.Instance.Business.Location.LocationName,
                        LocationPhone = GlobalVariables.Instance.Business.Location.Phone.ToFormattedPhone(),
                        RegisterName = GlobalVariables.Instance.Business.Register.RegisterName,
                        Time = item.Time,
                        LocationAddress = GlobalVariables.Instance.Business.Location.Address,
                        LocationZip = GlobalVariables.Instance.Business.Location.Zip,
                        Receipt = item.Receipt
                    }
                };
                // Only the "EMVSale" tran code chooses the cardholder label. The comparison is
                // exact and case-sensitive.
                if (item.TranCode == "EMVSale")
                {
                    template.Model.SignatureType = "Cardholder Signature";
                }
                else
                {
                    template.Model.SignatureType = "Merchant Signature";
                }
                template.Model.SignatureType = "Merchant Signature";
                // The signature value goes to the template unchanged. How it is drawn is left to
                // TenderTemplate.
                template.Model.Signature = item.Signature;
                html = template.GenerateString();
            }
            catch (Exception ex)
            {
                // Errors are reported under a fixed code, and an empty string is returned, which
                // GetHtmls then skips.
                await DependencyService.Get<IErrorReportingService>().GetError(new CustomResponse { Message = "PA0009" });
            }
            return html;
        }
        /// <summary>
        /// Maps an invoice onto the model for InvoiceTemplate and renders it. DefaultPrint builds
        /// the same model field by field, so a field added to the HTML receipt has to be added in
        /// both places to appear on both print paths.
        /// </summary>
        private async Task<string> GenerateInvHtml(CRSInvoices inv, bool isReprint = false)
        {
            string html = "";
            try
            {

                // Only items of type Sale go into the template, so returned and cash-drop lines
                // are missing from the HTML even though the thermal receipt lists returned items.
                // A null ProductNotes or InvoiceItems throws inside this initializer, and the
                // catch reports PA0009 and returns the empty string. In the formats, '/' and ':'
                // are the culture's separators, so a sale ended at 2:05:09 in the afternoon prints
                // 14:05:09 where the time separator is ':'.
                InvoiceTemplate template = new InvoiceTemplate
                {
                    Model = new InvoicePrintModel
                    {
                        ProductNotes = inv.ProductNotes.ToList(),
                        FooterText = GlobalVariables.Instance.Business.Register.PrintingConfig.FooterText,
                        BusinessName = GlobalVariables.Instance.Business.Business.BusinessDisplayName,
                        Change = inv.Change,
                        CustomerId = inv.CustomerId,
                        CustomerName = inv.CustomerName,
                        CustomerPhone = inv.CustomerPhone.ToFormattedPhone(),
                        Date = inv.Ended.ToString("MM/dd/yyyy"),
                        Discount = inv.Discount,
                        Discounts = inv.Discounts,
                        GrandTotal = inv.GrandTotal,
                        InvoiceItems = inv.InvoiceItems.Where(x => x.Type == TransactionType.Sale).ToList(),
                        InvoiceNumber = inv.InvoiceNumber,
                        LocationId = inv.LocationId,
                        LocationName = GlobalVariables.Instance.Business.Location.LocationName,
                        LocationPhone = GlobalVariables.Instance.Business.Location.Phone.ToFormattedPhone(),
                        RegisterId = inv.RegisterId,
                        RegisterName = inv.RegisterName,
                        SalesTax = inv.SalesTax,
                        SubTotal = inv.SubTotal,
                        TaxableTotals = inv.TaxableTotals,
                        TaxExempt = inv.TaxExempt,
                        TaxRate = inv.TaxRate,
                        TenderedAmount = inv.TenderedAmount,
                        Tenders = inv.Tenders,
                        Time = inv.Ended.ToString("HH:mm:ss"),
                        UserId = inv.UserId,
                        UserName = inv.UserName,
                        LocationAddress = GlobalVariables.Instance.Business.Location.Address,
                        LocationZip = GlobalVariables.Instance.Business.Location.Zip,
                        InvoiceType = inv.InvoiceType,
                        IsReprint = isReprint
                    }
                };
                // If rendering throws, html keeps its empty value and the catch reports the
                // failure instead.
                html = template.GenerateString();
            }
            catch (Exception ex)
            {
                await DependencyService.Get<IErrorReportingService>().GetError(new CustomResponse { Message = "PA0009" });
            }
            return html;
        }
        /// <summary>
        /// Builds the full ESC/POS job for a thermal printer and sends it over the given transport.
        /// The stream holds up to three kinds of section. A cash drop gets card receipts alone. A
        /// first print or a reprinted sale gets the invoice slip followed by card receipts. A
        /// return also gets one more complete return slip. After the send, the cash drawer may be
        /// opened.
        /// </summary>
        private async void InvoicePrint(CRSInvoices inv, bool isReprint, PrinterType printerType)
        {
            try
            {
                // The whole job is built in memory first and sent in one write, so a failure while
                // building sends nothing to the printer.
                EPSON e = new EPSON();

                // Each Write appends one command or character to this memory stream in call order,
                // so the order of the Write calls below is exactly the order the printer receives
                // them. Moving a style or align command changes which lines it affects.
                using (var ms = new MemoryStream())
                {
                    using (var bw = new BinaryWriter(ms))
                    {
                        // The initialise command comes first so that each job starts from the
                        // printer's reset state, whatever styles or alignment the previous job
                        // left behind.
                        bw.Write(e.Initialize());

                        // A cash drop prints only the card receipts. When electronic payment
                        // printing is off, or the invoice has no electronic tenders, the stream
                        // holds nothing but the initialise command.
                        if (inv.InvoiceType == TransactionType.CashDrop)
                        {
                            if (GlobalVariables.Instance.Business.Register.PrintingConfig.EnableElectricPaymentPrinting)
                            {
                                // Any throws when ElectronicTenders is null, which ends the job in
                                // the catch with nothing sent. An empty list just skips the card
                                // receipts.
                                if (inv.ElectronicTenders.Any())
                                {
                                    foreach (var item in inv.ElectronicTenders)
                                    {
                                        // The card receipt is printed twice: pass 1 is the
                                        // cardholder copy and pass 2 is the merchant copy.
                                        for (int i = 1; i <= 2; i++)
                                        {
                                            // The card slip repeats the store header so that each
                                            // copy names the store once it is cut off from the
                                            // rest of the job.
                                            bw.Write(e.PrintLine($"                             "));
                                            bw.Write(e.CenterAlign());
                                            // Styles stay in effect on the printer until changed,
                                            // so Bold is switched on for the header and set back
                                            // to None before the gateway text.
                                            bw.Write(e.SetStyles(PrintStyle.Bold));
                                            bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Business.BusinessDisplayName));
                                            bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Location.LocationName));
                                            bw.Write(e.PrintLine($"{GlobalVariables.Instance.Business.Location.Address}, {GlobalVariables.Instance.Business.Location.Zip}"));
                                            bw.Write(e.PrintLine("Phone: " + GlobalVariables.Instance.Business.Location.Phone.ToFormattedPhone()));
                                            bw.Write(e.PrintLine($"                             "));
                                            bw.Write(e.SetStyles(PrintStyle.None));
                                            // The gateway receipt text uses "</br>" as its line
                                            // separator, and each piece becomes one printer line.
                                            // A null Receipt throws, which ends the whole print
                                            // job in the catch below.
                                            foreach (var line in item.Receipt.Split("</br>"))
                                            {
                                                bw.Write(e.PrintLine(line));
                                            }
                                            bw.Write(e.PrintLine($"                             "));
                                            bw.Write(e.CenterAlign());
                                            bw.Write(e.SetStyles(PrintStyle.Bold));
                                            if (i == 1)
                                            {
                                                bw.Write(e.PrintLine("-----CardHolder Copy-----"));
                                                bw.Write(e.SetStyles(PrintStyle.None));
                                                bw.Write(e.PrintLine("Retain this copy for statement verification "));
                                            }
                                            else
                                            {
                                                bw.Write(e.PrintLine("-----Merchant Copy-----"));
                                            }
                                            bw.FeedLines(1);
                                            // Each card copy gets its own cut, so the cardholder
                                            // copy and the merchant copy come out as separate
                                            // slips.
                                            bw.Write(AsciiControlChars.GroupSeparator);
                                            bw.Write('V');
                                            bw.Write((byte)66);
                                            bw.Write((byte)3);
                                        }
                                    }
                                }
                            }
                        }
                        else if (!isReprint || inv.InvoiceType == TransactionType.Sale)
                        {
                            // For a first print, every invoice type other than a cash drop gets
                            // this slip. For a reprint only a Sale does. A reprinted return gets
                            // the return block further down instead, and a reprint of any other
                            // type leaves the stream holding only the initialise command.
                            bw.Write(e.PrintLine($"                             "));
                            bw.Write(e.CenterAlign());
                            bw.Write(e.SetStyles(PrintStyle.Bold));
                            bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Business.BusinessDisplayName));
                            bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Location.LocationName));
                            bw.Write(e.PrintLine($"{GlobalVariables.Instance.Business.Location.Address}, {GlobalVariables.Instance.Business.Location.Zip}"));
                            bw.Write(e.PrintLine("Phone: " + GlobalVariables.Instance.Business.Location.Phone.ToFormattedPhone()));
                            // FontB is the smaller ESC/POS font. From here to the cut, every
                            // SetStyles call includes it, with Bold added only for the return
                            // marker, column header, totals, note names and reprint marker.
                            bw.Write(e.SetStyles(PrintStyle.FontB));
                            bw.Write(e.PrintLine($"Invoice: {inv.InvoiceNumber}"));
                            // Only a return gets the bold marker line. Any other type goes
                            // straight from the invoice number to the date line.
                            if (inv.InvoiceType == TransactionType.Return)
                            {
                                bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));
                                bw.Write(e.PrintLine($"Return Invoice"));
                            }
                            bw.Write(e.SetStyles(PrintStyle.FontB));
                            bw.Write(e.PrintLine($"Date: {inv.Ended.ToString("MM/dd/yyyy")}   Clerk: {inv.UserName}"));
                            bw.Write(e.PrintLine($"Station: {inv.RegisterName}   Time: {inv.Ended.ToString("HH:mm:ss")}"));
                            bw.Write(e.PrintLine(""));


                            // Tab stops must be set before the first '\t' is written. The widths
                            // given to setStringWidth in the rows below must line up with these
                            // stops, or the columns will drift.
                            bw.SetHorizontalTabs();
                            // RightAlign covers the table and the totals, and the printer keeps it
                            // until the next align command before the notes, the footer or the
                            // return terms.
                            bw.Write(e.RightAlign());
                            bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));
                            // The header uses the same widths as the item rows so that each label
                            // lands over its column. With these helpers, 'Item' at width 10
                            // becomes 'Item' plus six spaces, and 'Price' at 7 gets two trailing
                            // spaces. 'Total', through setStringWidthRev at 7, gets three leading
                            // spaces and is eight characters long.
                            bw.Write(e.Print(setStringWidth("Item", 10, true)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidth("Price", 7, false)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidth("Qty", 3, false)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidth("Disc", 7, false)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev("Total", 7)));
                            bw.Write('\n');
                            // Cash-drop lines are kept off the customer receipt. All other item
                            // types, including returned items, are listed.
                            foreach (var item in inv.InvoiceItems.Where(x => x.Type != TransactionType.CashDrop))
                            {
                                bw.Write(e.SetStyles(PrintStyle.FontB));
                                // Names longer than 10 characters are cut with dots. 'Chocolate
                                // Milk' keeps its first seven characters, 'Chocola', and ends as
                                // 'Chocola...', exactly 10 characters. A null ItemName throws at
                                // the length check and ends the job with nothing sent.
                                bw.Write(e.Print(setStringWidth(item.ItemName, 10, true)));
                                bw.Write('\t');
                                // The 'C' format uses the device culture's currency format. In a
                                // US-dollar culture, $12.50 is six characters and gets one
                                // trailing space. $1,234.50 is longer than 7 and is cut to its
                                // first six characters, '$1,234', so the cents do not appear on
                                // the printed line.
                                bw.Write(e.Print(setStringWidth(item.Price.ToString("C"), 7, false)));
                                bw.Write('\t');
                                // "0.#####" prints whole quantities without decimals and keeps up
                                // to five decimal places, so 2 prints as "2" and 1.25 as "1.25".
                                // The value is then cut to three characters.
                                bw.Write(e.Print(setStringWidth(item.Qty.ToString("0.#####"), 3, false)));
                                bw.Write('\t');
                                bw.Write(e.Print(setStringWidth(item.Discount.ToString("C"), 7, false)));
                                bw.Write('\t');
                                // Line totals are right-aligned. '$12.50' has margin 1, so
                                // setStringWidthRev puts two spaces in front of it and the cell is
                                // eight characters.
                                bw.Write(e.Print(setStringWidthRev(item.LinePrice.ToString("C"), 7)));
                                bw.Write('\n');
                            }
                            bw.Write(e.PrintLine("-------------------------------"));
                            // Each summary row is a label and a value, both right-aligned at width
                            // 12 and separated by a tab. 'Sub Total' has margin 3 and gets four
                            // leading spaces. A value of '$45.00' has margin 6 and gets seven, so
                            // both cells come out 13 characters wide.
                            bw.Write(e.Print(setStringWidthRev("Sub Total", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.SubTotal.ToString("C"), 12)));
                            // PrintLine with an empty string ends the summary row, where the item
                            // rows above end with a raw newline character.
                            bw.Write(e.PrintLine(""));

                            bw.Write(e.Print(setStringWidthRev("Discount", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.Discount.ToString("C"), 12)));
                            bw.Write(e.PrintLine(""));

                            bw.Write(e.Print(setStringWidthRev("Tax", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.SalesTax.ToString("C"), 12)));
                            bw.Write(e.PrintLine(""));
                            bw.Write(e.PrintLine("-------------------------------"));

                            bw.Write(e.RightAlign());
                            // Grand total, tendered, change and item count are printed bold. The
                            // style goes back to plain FontB right after the item count.
                            bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));

                            bw.Write(e.Print(setStringWidthRev("Grand Total", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.GrandTotal.ToString("C"), 12)));
                            bw.Write(e.PrintLine(""));

                            bw.Write(e.Print(setStringWidthRev("Tendered", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.TenderedAmount.ToString("C"), 12)));
                            bw.Write(e.PrintLine(""));

                            bw.Write(e.Print(setStringWidthRev("Change", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.Change.ToString("C"), 12)));
                            bw.Write(e.PrintLine(""));

                            bw.Write(e.Print(setStringWidthRev("Total Items", 12)));
                            bw.Write('\t');
                            // ItemCount is printed with its default ToString, unlike the money
                            // fields, which use the currency format.
                            bw.Write(e.Print(setStringWidthRev(inv.ItemCount.ToString(), 12)));
                            bw.Write(e.SetStyles(PrintStyle.FontB));

                            bw.Write(e.PrintLine(""));
                            bw.Write(e.PrintLine("-------------------------------"));

                            bw.Write(e.RightAlign());
                            // The label is printed without padding, and the tab moves the name to
                            // the next stop. A null CustomerName throws at the length check in
                            // setStringWidthRev and ends the whole job with nothing sent. Names
                            // longer than 15 characters are cut to 14 and trimmed.
                            bw.Write(e.Print("Customer"));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.CustomerName, 15)));
                            bw.Write('\n');

                            bw.Write(e.RightAlign());
                            // A single space stands in for the label, so the tab puts the phone
                            // number in the same column as the customer name on the line above.
                            bw.Write(e.Print(" "));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.CustomerPhone.ToFormattedPhone(), 15)));
                            bw.Write(e.PrintLine(""));
                            bw.Write(e.PrintLine(""));

                            // Product notes, the footer and the reprint marker appear here only
                            // for non-return invoices. Returns get them in the second block below.
                            if (inv.InvoiceType != TransactionType.Return)
                            {
                                // Any throws when ProductNotes is null, which ends the job without
                                // sending. With an empty list, the notes section and its separator
                                // are left out.
                                if (inv.ProductNotes.Any())
                                {
                                    bw.Write(e.CenterAlign());
                                    bw.Write(e.SetStyles(PrintStyle.FontB));
                                    bw.Write(e.PrintLine("-------------------------------"));
                                    bw.Write(e.PrintLine(""));
                                    bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));
                                    bw.Write(e.PrintLine("Product Notes"));
                                    bw.Write(e.PrintLine(""));
                                    foreach (var item in inv.ProductNotes)
                                    {
                                        // Each note is left-aligned, with the item name in bold
                                        // and the note text in plain FontB on the next line.
                                        bw.Write(e.LeftAlign());
                                        bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));

                                        bw.Write(e.PrintLine(item.ItemName));
                                        bw.Write(e.SetStyles(PrintStyle.FontB));
                                        bw.Write(e.PrintLine(item.Note));
                                    }
                                    bw.Write(e.PrintLine(""));
                                }
                                bw.Write(e.CenterAlign());
                                bw.Write(e.SetStyles(PrintStyle.FontB));

                                bw.Write(e.PrintLine("-------------------------------"));
                                // The footer is split on '\n' so that each configured line is
                                // printed as its own printer line. A null FooterText throws and
                                // ends the job.
                                foreach (var item in GlobalVariables.Instance.Business.Register.PrintingConfig.FooterText.Split('\n'))
                                {
                                    // A footer such as 'Thank you' and 'Come again' on separate
                                    // lines prints as two lines. Text saved with carriage return
                                    // plus newline keeps the carriage return at the end of each
                                    // piece, and that character is sent to the printer along with
                                    // the text.
                                    bw.Write(e.PrintLine(item));
                                }
                                bw.Write(e.PrintLine("-------------------------------"));
                                bw.Write(e.PrintLine(""));

                                if (isReprint)
                                {
                                    bw.Write(e.CenterAlign());
                                    bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));
                                    bw.Write(e.PrintLine($"-----Reprint Copy-----"));
                                    bw.Write(e.FeedLines(1));
                                }
                            }

                            // For a return, the first slip ends with refund terms and three
                            // signature lines instead of notes and footer. The notes and footer
                            // then appear on the second return slip.
                            if (inv.InvoiceType == TransactionType.Return)
                            {
                                bw.Write(e.PrintLine(""));
                                bw.Write(e.LeftAlign());

                                ///Terms And Conditions Start
                                bw.Write(e.SetStyles(PrintStyle.FontB));
                                bw.Write(e.PrintLine("I hereby confirmed that i recieved a refund of above mention amount according to above mentioned detail and i am no longer entitled to claim refund for said transaction or amount."));
                                bw.Write('\n');
                                bw.Write(e.Print("Customer Sign"));
                                bw.Write('\t');
                                // setStringWidthRev puts at least one space before any text that
                                // fits its width, so each underscore rule starts one space after
                                // its tab even when it fills the whole width.
                                bw.Write(e.Print(setStringWidthRev("_________________________", 25)));
                                bw.Write('\n');
                                bw.Write(e.Print("Cashier Sign"));
                                bw.Write('\t');
                                bw.Write(e.Print(setStringWidthRev("_________________________", 25)));
                                bw.Write('\n');
                                bw.Write(e.Print("Authorize By"));
                                bw.Write('\t');
                                bw.Write(e.Print(setStringWidthRev("_________________________", 25)));
                                bw.Write('\n');
                                bw.Write('\n');
                                bw.Write(e.FeedLines(1));
                            }

                            // GS 'V' 66 3 is the ESC/POS feed-and-cut command. Every slip ends
                            // with it, so the cashier can tear off each copy on its own.
                            bw.Write(AsciiControlChars.GroupSeparator);
                            bw.Write('V');
                            bw.Write((byte)66);
                            bw.Write((byte)3);

                            // Card receipts are added after the invoice has been cut, so they
                            // print in the same job as the invoice but as separate slips.
                            if (GlobalVariables.Instance.Business.Register.PrintingConfig.EnableElectricPaymentPrinting)
                            {
                                // As in the cash-drop branch, Any throws on a null list. That ends
                                // the job with nothing sent, because the bytes go out only after
                                // the whole stream is built.
                                if (inv.ElectronicTenders.Any())
                                {
                                    foreach (var item in inv.ElectronicTenders)
                                    {
                                        // This two-copy loop repeats the layout of the cash-drop
                                        // card receipt block, so a change to the card slip layout
                                        // must be made in both.
                                        for (int i = 1; i <= 2; i++)
                                        {
                                            bw.Write(e.PrintLine($"                             "));
                                            bw.Write(e.CenterAlign());
                                            bw.Write(e.SetStyles(PrintStyle.Bold));
                                            bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Business.BusinessDisplayName));
                                            bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Location.LocationName));
                                            bw.Write(e.PrintLine($"{GlobalVariables.Instance.Business.Location.Address}, {GlobalVariables.Instance.Business.Location.Zip}"));
                                            bw.Write(e.PrintLine("Phone: " + GlobalVariables.Instance.Business.Location.Phone.ToFormattedPhone()));
                                            bw.Write(e.PrintLine($"                             "));
                                            bw.Write(e.SetStyles(PrintStyle.None));
                                            foreach (var line in item.Receipt.Split("</br>"))
                                            {
                                                bw.Write(e.PrintLine(line));
                                            }
                                            bw.Write(e.PrintLine($"                             "));
                                            bw.Write(e.CenterAlign());
                                            bw.Write(e.SetStyles(PrintStyle.Bold));
                                            if (i == 1)
                                            {
                                                bw.Write(e.PrintLine("-----CardHolder Copy-----"));
                                                bw.Write(e.SetStyles(PrintStyle.None));
                                                bw.Write(e.PrintLine("Retain this copy for statement verification "));
                                            }
                                            else
                                            {
                                                bw.Write(e.PrintLine("-----Merchant Copy-----"));
                                            }
                                            bw.Write(e.FeedLines(1));
                                            bw.Write(AsciiControlChars.GroupSeparator);
                                            bw.Write('V');
                                            bw.Write((byte)66);
                                            bw.Write((byte)3);
                                        }
                                    }
                                }
                            }
                        }

                        // A return that is not a reprint gets two full slips: the one built in the
                        // branch above and this one. A reprinted return skips the branch above and
                        // gets only this slip.
                        if (inv.InvoiceType == TransactionType.Return)
                        {
                            bw.Write(e.PrintLine($"                             "));
                            bw.Write(e.CenterAlign());
                            bw.Write(e.SetStyles(PrintStyle.Bold));
                            bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Business.BusinessDisplayName));
                            bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Location.LocationName));
                            bw.Write(e.PrintLine($"{GlobalVariables.Instance.Business.Location.Address}, {GlobalVariables.Instance.Business.Location.Zip}"));
                            bw.Write(e.PrintLine("Phone: " + GlobalVariables.Instance.Business.Location.Phone.ToFormattedPhone()));
                            bw.Write(e.SetStyles(PrintStyle.FontB));
                            // Each return slip carries its own store header, invoice number and
                            // Return Invoice marker, so it reads as a complete receipt once it is
                            // cut.
                            bw.Write(e.PrintLine($"Invoice: {inv.InvoiceNumber}"));
                            if (inv.InvoiceType == TransactionType.Return)
                            {
                                bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));
                                bw.Write(e.PrintLine($"Return Invoice"));
                            }
                            bw.Write(e.SetStyles(PrintStyle.FontB));
                            bw.Write(e.PrintLine($"Date: {inv.Ended.ToString("MM/dd/yyyy")}   Clerk: {inv.UserName}"));
                            bw.Write(e.PrintLine($"Station: {inv.RegisterName}   Time: {inv.Ended.ToString("HH:mm:ss")}"));
                            bw.Write(e.PrintLine(""));


                            // Tab stops are set again at the start of this slip, before its first
                            // tab character, and the columns use the same widths as the first
                            // slip.
                            bw.SetHorizontalTabs();
                            bw.Write(e.RightAlign());
                            bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));
                            bw.Write(e.Print(setStringWidth("Item", 10, true)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidth("Price", 7, false)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidth("Qty", 3, false)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidth("Disc", 7, false)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev("Total", 7)));
                            bw.Write('\n');
                            foreach (var item in inv.InvoiceItems.Where(x => x.Type != TransactionType.CashDrop))
                            {
                                // Unlike the first slip, this one writes RightAlign before every
                                // row and ends rows with a raw newline instead of PrintLine with
                                // an empty string.
                                bw.Write(e.RightAlign());
                                bw.Write(e.SetStyles(PrintStyle.FontB));
                                bw.Write(e.Print(setStringWidth(item.ItemName, 10, true)));
                                bw.Write('\t');
                                bw.Write(e.Print(setStringWidth(item.Price.ToString("C"), 7, false)));
                                bw.Write('\t');
                                bw.Write(e.Print(setStringWidth(item.Qty.ToString("0.#####"), 3, false)));
                                bw.Write('\t');
                                bw.Write(e.Print(setStringWidth(item.Discount.ToString("C"), 7, false)));
                                bw.Write('\t');
                                bw.Write(e.Print(setStringWidthRev(item.LinePrice.ToString("C"), 7)));
                                bw.Write('\n');
                            }

                            bw.Write(e.RightAlign());
                            bw.Write(e.Print(("-------------------------------")));
                            bw.Write('\n');
                            bw.Write(e.RightAlign());
                            bw.Write(e.Print(setStringWidthRev("Sub Total", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.SubTotal.ToString("C"), 12)));
                            bw.Write('\n');

                            bw.Write(e.RightAlign());
                            bw.Write(e.Print(setStringWidthRev("Discount", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.Discount.ToString("C"), 12)));
                            bw.Write('\n');

                            bw.Write(e.RightAlign());
                            bw.Write(e.Print(setStringWidthRev("Tax", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.SalesTax.ToString("C"), 12)));
                            bw.Write('\n');
                            bw.Write(e.RightAlign());
                            bw.Write(e.Print(("-------------------------------")));
                            bw.Write('\n');

                            bw.Write(e.RightAlign());
                            bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));
                            bw.Write(e.Print(setStringWidthRev("Grand Total", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.GrandTotal.ToString("C"), 12)));
                            bw.Write('\n');

                            bw.Write(e.RightAlign());
                            bw.Write(e.Print(setStringWidthRev("Tendered", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.TenderedAmount.ToString("C"), 12)));
                            bw.Write('\n');

                            bw.Write(e.RightAlign());
                            bw.Write(e.Print(setStringWidthRev("Change", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.Change.ToString("C"), 12)));
                            bw.Write('\n');

                            bw.Write(e.RightAlign());
                            bw.Write(e.Print(setStringWidthRev("Total Items", 12)));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.ItemCount.ToString(), 12)));
                            bw.Write('\n');

                            bw.Write(e.RightAlign());
                            bw.Write(e.SetStyles(PrintStyle.FontB));
                            bw.Write(e.Print("-------------------------------"));
                            bw.Write('\n');

                            bw.Write(e.RightAlign());
                            bw.Write(e.Print("Customer"));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.CustomerName, 15)));
                            bw.Write('\n');

                            bw.Write(e.RightAlign());
                            bw.Write(e.Print(" "));
                            bw.Write('\t');
                            bw.Write(e.Print(setStringWidthRev(inv.CustomerPhone.ToFormattedPhone(), 15)));


                            bw.Write(e.PrintLine(""));
                            bw.Write(e.PrintLine(""));

                            if (inv.ProductNotes.Any())
                            {
                                // In the return block, the product notes are printed for a return
                                // as well.
                                bw.Write(e.CenterAlign());
                                bw.Write(e.SetStyles(PrintStyle.FontB));
                                bw.Write(e.PrintLine("-------------------------------"));
                                bw.Write(e.PrintLine(""));
                                bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));
                                bw.Write(e.PrintLine("Product Notes"));
                                bw.Write(e.PrintLine(""));

                                foreach (var item in inv.ProductNotes)
                                {
                                    bw.Write(e.LeftAlign());
                                    bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));

                                    bw.Write(e.PrintLine(item.ItemName));
                                    bw.Write(e.SetStyles(PrintStyle.FontB));
                                    bw.Write(e.PrintLine(item.Note));
                                }
                                bw.Write(e.PrintLine(""));
                            }

                            bw.Write(e.CenterAlign());
                            bw.Write(e.SetStyles(PrintStyle.FontB));

                            bw.Write(e.PrintLine("-------------------------------"));

                            // As on the first slip, the footer is split on newlines. A null
                            // FooterText throws and ends the job with nothing sent.
                            foreach (var item in GlobalVariables.Instance.Business.Register.PrintingConfig.FooterText.Split('\n'))
                            {
                                bw.Write(e.PrintLine(item));
                            }

                            bw.Write(e.PrintLine("-------------------------------"));
                            bw.FeedLines(1);

                            // The reprint marker goes after the footer and before the final cut,
                            // so it appears on the same slip as the reprinted receipt.
                            if (isReprint)
                            {
                                bw.Write(e.CenterAlign());
                                bw.Write(e.SetStyles(PrintStyle.FontB | PrintStyle.Bold));
                                bw.Write(e.PrintLine($"-----Reprint Copy-----"));
                                bw.Write(e.FeedLines(1));
                            }

                            bw.Write(AsciiControlChars.GroupSeparator);
                            bw.Write('V');
                            bw.Write((byte)66);
                            bw.Write((byte)3);
                        }

                        // Flush pushes anything still buffered in the writer into the stream. The
                        // position is then reset to 0 so the reader below starts at the first
                        // command byte rather than at the end.
                        bw.Flush();
                        ms.Position = 0;
                        // The command bytes are read back as text and then encoded as ASCII, so
                        // every character outside ASCII reaches the printer as '?'. Names, notes
                        // and footer text print only in plain ASCII.
                        string str = new StreamReader(ms).ReadToEnd();
                        byte[] bytes = Encoding.ASCII.GetBytes(str);
                        // Bluetooth printing falls back to system HTML printing when the send
                        // reports failure. Network and USB sends return no status, so they have no
                        // fallback.
                        if (printerType == PrinterType.Bluetooth)
                        {
                            // Only the Bluetooth send is awaited, so the fallback and the drawer
                            // step wait for its result. The network and USB calls below are made
                            // without await, and the code goes on at once.
                            var success = await DependencyService.Get<IBlueToothService>().ConnectAndPrintAsync(bytes, true);
                            // A failed Bluetooth send falls back to HTML printing even for a cash
                            // drop, which PrintInvoice never hands to DefaultPrint in its Default
                            // case.
                            if (!success)
                                DefaultPrint(inv, isReprint);
                        }
                        else if (printerType == PrinterType.Network)
                        {
                            // false asks the network service to print these bytes, in contrast
                            // with the connect-only call in InitPrinters.
                            DependencyService.Get<IPrintService>().PrintOverNetwork(bytes, false);
                        }
                        else if (printerType == PrinterType.Usb)
                        {
                            DependencyService.Get<ISNBCUSBPrintService>().Print(bytes, "");
                        }
                        // The drawer is opened only after the receipt bytes have been handed to
                        // the printer, and never on a reprint, so reprinting cannot pop the
                        // drawer.
                        if (GlobalVariables.Instance.Business.Register.CashDrawerConfig.OpenCashDrawerOnCashTransaction && !isReprint)
                        {
                            // The drawer opens only when OpenCashDrawerOnCashTransaction here and
                            // UseCashDrawer inside OpenCashDrawer are both on. The call is not
                            // awaited and its bool result is not checked, so a failed kick shows
                            // up only through the PA0012 report.
                            OpenCashDrawer(printerType);
                        }
                        bw.Finish();
                    }


                }
            }
            catch (Exception ex)
            {
                // An exception raised while building means nothing reaches the printer and the
                // drawer step is never reached. Either way it is reported as PA0009.
                await DependencyService.Get<IErrorReportingService>().GetError(new CustomResponse { Message = "PA0009" });
            }
        }
        /// <summary>
        /// The slip is built only when the register has the cash drawer turned on. Otherwise the
        /// call does nothing.
        /// </summary>
        public async void CashDropInvoicePrint(CashDrawer cashDrawer, PrinterType printerType)
        {
            try
            {
                EPSON e = new EPSON();
                if (GlobalVariables.Instance.Business.Register.CashDrawerConfig.UseCashDrawer)
                {
                    using (var ms = new MemoryStream())
                    {
                        // The using declaration disposes the writer when the enclosing using block
                        // for the stream ends, which is after the send.
                        using var bw = new BinaryWriter(ms);
                        // Unlike invoices, a cash-drop slip has no HTML path. The type passed in
                        // only chooses the transport below.
                        bw.Write(e.Initialize());
                        bw.Write(e.PrintLine($"                             "));
                        bw.Write(e.CenterAlign());
                        bw.Write(e.SetStyles(PrintStyle.Bold));
                        bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Business.BusinessDisplayName));
                        bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Location.LocationName));
                        bw.Write(e.PrintLine($"{GlobalVariables.Instance.Business.Location.Address}, {GlobalVariables.Instance.Business.Location.Zip}"));
                        bw.Write(e.PrintLine("Phone: " + GlobalVariables.Instance.Business.Location.Phone.ToFormattedPhone()));
                        bw.Write(e.SetStyles(PrintStyle.FontB));
                        // The drop number and amount come from cashDrawer. The clerk and station
                        // come from the current session, not from the record.
                        bw.Write(e.PrintLine($"Cash-Drop#: {cashDrawer.InvoiceNumber}"));
                        bw.Write(e.SetStyles(PrintStyle.FontB));
                        bw.Write(e.PrintLine($"Date: {cashDrawer.Dated.ToString("MM/dd/yyyy")}   Clerk: {GlobalVariables.Instance.User.DisplayName}"));
                        bw.Write(e.PrintLine($"Station: {GlobalVariables.Instance.Business.Register.RegisterName}   Time: {cashDrawer.Dated.ToString("HH:mm:ss")}"));
                        bw.Write(e.PrintLine(""));

                        bw.Write(e.LeftAlign());

                        bw.Write(e.SetStyles(PrintStyle.FontB));
                        bw.Write(e.PrintLine(""));
                        // The signature and witness lines are blank rules to be filled in by hand,
                        // and the empty PrintLine calls around them leave writing space.
                        bw.Write(e.PrintLine("Sig:_______________________"));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine(""));

                        // "C" formats the amount as currency using the current culture.
                        bw.Write(e.PrintLine($"Amount (Cash): {cashDrawer.Amount.ToString("C")}"));
                        bw.Write(e.PrintLine("Reason : Cash-Drop"));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine("Witness:____________________"));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine(""));

                        bw.Write(AsciiControlChars.GroupSeparator);
                        bw.Write('V');
                        bw.Write((byte)66);
                        bw.Write((byte)3);

                        bw.Flush();
                        ms.Position = 0;
                        string str = new StreamReader(ms).ReadToEnd();
                        byte[] bytes = Encoding.ASCII.GetBytes(str);
                        // Default is sent over Bluetooth here, while PrintInvoice sends Default to
                        // HTML printing. The Bluetooth result is not checked, so a failed send has
                        // no fallback and is not reported.
                        if (printerType == PrinterType.Default || printerType == PrinterType.Bluetooth)
                        {
                            await DependencyService.Get<IBlueToothService>().ConnectAndPrintAsync(bytes, true);
                        }
                        else if (printerType == PrinterType.Network)
                        {
                            DependencyService.Get<IPrintService>().PrintOverNetwork(bytes, false);
                        }
                        else if (printerType == PrinterType.Usb)
                        {
                            DependencyService.Get<ISNBCUSBPrintService>().Print(bytes, "");
                        }
                        bw.Finish();
                    }
                }
            }
            catch (Exception ex)
            {
                // PA0010 marks a failed cash-drop slip. Nothing is sent when the failure comes
                // before the send.
                await DependencyService.Get<IErrorReportingService>().GetError(new CustomResponse { Message = "PA0010" });
            }
        }
        /// <summary>
        /// The layout matches the cash-drop slip, but the reason printed comes from
        /// cashDrawer.Reason instead of being fixed.
        /// </summary>
        public async void PayOutInvoicePrint(CashDrawer cashDrawer, PrinterType printerType)
        {
            try
            {
                EPSON e = new EPSON();
                // As with the cash-drop slip, nothing is built or sent when UseCashDrawer is off,
                // even though this method sends no drawer kick.
                if (GlobalVariables.Instance.Business.Register.CashDrawerConfig.UseCashDrawer)
                {
                    using (var ms = new MemoryStream())
                    {
                        using var bw = new BinaryWriter(ms);
                        bw.Write(e.Initialize());
                        bw.Write(e.PrintLine($"                             "));
                        bw.Write(e.CenterAlign());
                        bw.Write(e.SetStyles(PrintStyle.Bold));
                        bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Business.BusinessDisplayName));
                        bw.Write(e.PrintLine(GlobalVariables.Instance.Business.Location.LocationName));
                        bw.Write(e.PrintLine($"{GlobalVariables.Instance.Business.Location.Address}, {GlobalVariables.Instance.Business.Location.Zip}"));
                        bw.Write(e.PrintLine("Phone: " + GlobalVariables.Instance.Business.Location.Phone.ToFormattedPhone()));
                        bw.Write(e.SetStyles(PrintStyle.FontB));
                        // Apart from this Payout# label and the reason line, the bytes match the
                        // cash-drop slip, so a layout change belongs in both.
                        bw.Write(e.PrintLine($"Payout#: {cashDrawer.InvoiceNumber}"));
                        bw.Write(e.SetStyles(PrintStyle.FontB));
                        bw.Write(e.PrintLine($"Date: {cashDrawer.Dated.ToString("MM/dd/yyyy")}   Clerk: {GlobalVariables.Instance.User.DisplayName}"));
                        bw.Write(e.PrintLine($"Station: {GlobalVariables.Instance.Business.Register.RegisterName}   Time: {cashDrawer.Dated.ToString("HH:mm:ss")}"));
                        bw.Write(e.PrintLine(""));

                        bw.Write(e.LeftAlign());

                        bw.Write(e.SetStyles(PrintStyle.FontB));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine("Sig:_______________________"));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine(""));

                        bw.Write(e.PrintLine($"Amount (Cash): {cashDrawer.Amount.ToString("C")}"));
                        // A null Reason prints as 'Reason : ' with nothing after it, since string
                        // interpolation renders null as empty.
                        bw.Write(e.PrintLine($"Reason : {cashDrawer.Reason}"));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine("Witness:____________________"));
                        bw.Write(e.PrintLine(""));
                        bw.Write(e.PrintLine(""));

                        bw.Write(AsciiControlChars.GroupSeparator);
                        bw.Write('V');
                        bw.Write((byte)66);
                        bw.Write((byte)3);

                        bw.Flush();
                        ms.Position = 0;
                        string str = new StreamReader(ms).ReadToEnd();
                        byte[] bytes = Encoding.ASCII.GetBytes(str);
                        // Routing matches the cash-drop slip: Default and Bluetooth share the
                        // Bluetooth service, and its result is ignored.
                        if (printerType == PrinterType.Default || printerType == PrinterType.Bluetooth)
                        {
                            await DependencyService.Get<IBlueToothService>().ConnectAndPrintAsync(bytes, true);
                        }
                        else if (printerType == PrinterType.Network)
                        {
                            DependencyService.Get<IPrintService>().PrintOverNetwork(bytes, false);
                        }
                        else if (printerType == PrinterType.Usb)
                        {
                            DependencyService.Get<ISNBCUSBPrintService>().Print(bytes, "");
                        }
                        bw.Finish();
                    }

                }
            }
            catch (Exception ex)
            {
                // Each kind of slip reports failure under its own code, so support can tell which
                // print path failed.
                await DependencyService.Get<IErrorReportingService>().GetError(new CustomResponse { Message = "PA0011" });
            }
        }
        /// <summary>
        /// The drawer is opened through the printer, by sending it the drawer-kick command, so it
        /// needs the same transport as the receipts.
        /// </summary>
        public async Task<bool> OpenCashDrawer(PrinterType printerType)
        {
            // The result starts as true and becomes false only when an exception is caught or the
            // Bluetooth send reports failure. Network and USB sends never change it, and when the
            // cash drawer is turned off nothing is sent and true is returned.
            bool isOpen = true;
            try
            {
                if (GlobalVariables.Instance.Business.Register.CashDrawerConfig.UseCashDrawer)
                {
                    using (var ms = new MemoryStream())
                    {
                        using var bw = new BinaryWriter(ms);
                        // ESC '@' resets the printer first, so styles left over from an earlier
                        // receipt cannot affect what follows.
                        bw.Write(AsciiControlChars.Escape);
                        bw.Write('@');

                        bw.Write(AsciiControlChars.Escape);
                        bw.Write((byte)0x0D);

                        // ESC 'p' is the ESC/POS drawer-kick command. The byte after it picks the
                        // drawer connector, and the last two bytes set the pulse on-time and
                        // off-time.
                        bw.Write((byte)0x1B);
                        bw.Write((byte)0x70);
                        bw.Write((byte)0x00);
                        bw.Write((byte)0x32);
                        bw.Write((byte)0xc8);
                        bw.Write(AsciiControlChars.Escape);
                        bw.Write(AsciiControlChars.EndOfTransmission);
                        bw.Flush();
                        ms.Position = 0;
                        string str = new StreamReader(ms).ReadToEnd();
                        byte[] bytes = Encoding.ASCII.GetBytes(str);
                        // Default is routed to Bluetooth, as in the cash-drop and payout slips.
                        // Only on that path does the send result become the return value.
                        if (printerType == PrinterType.Default || printerType == PrinterType.Bluetooth)
                        {
                            isOpen = await DependencyService.Get<IBlueToothService>().ConnectAndPrintAsync(bytes, true);
                        }
                        else if (printerType == PrinterType.Network)
                        {
                            // The network and USB sends return no status to this code, so for them
                            // true means only that nothing threw.
                            DependencyService.Get<IPrintService>().PrintOverNetwork(bytes, false);
                        }
                        else if (printerType == PrinterType.Usb)
                        {
                            DependencyService.Get<ISNBCUSBPrintService>().Print(bytes, "");
                        }
                        bw.Finish();
                    }

                }
            }
            catch (Exception ex)
            {
                isOpen = false;
                // PA0012 marks a failed drawer kick.
                await DependencyService.Get<IErrorReportingService>().GetError(new CustomResponse { Message = "PA0012" });
            }
            return isOpen;
        }
        /// <summary>
        /// This is the fallback path when no receipt printer is set up, or when Bluetooth printing
        /// fails. It prints the same invoice model as GetHtmls through system HTML printing.
        /// </summary>
        private async void DefaultPrint(CRSInvoices inv, bool isReprint)
        {
            try
            {
                inv.ProductNotes.ForEach(x =>
                {
                    x.ItemName = x.ItemName;
                    x.Note = x.Note;
                });
                inv.InvoiceItems.ForEach(x =>
                {
                    x.ItemName = x.ItemName;
                });


                // This model is built the same way as in GenerateInvHtml, including the filter
                // that keeps only Sale items, so the fallback receipt leaves out returned and
                // cash-drop lines.
                InvoiceTemplate template = new InvoiceTemplate
                {
                    Model = new InvoicePrintModel
                    {
                        ProductNotes = inv.ProductNotes.ToList(),
                        FooterText = GlobalVariables.Instance.Business.Register.PrintingConfig.FooterText,
                        BusinessName = GlobalVariables.Instance.Business.Business.BusinessDisplayName,
                        Change = inv.Change,
                        CustomerId = inv.CustomerId,
                        CustomerName = inv.CustomerName,
                        CustomerPhone = inv.CustomerPhone.ToFormattedPhone(),
                        Date = inv.Ended.ToString("MM/dd/yyyy"),
                        Discount = inv.Discount,
                        Discounts = inv.Discounts,
                        GrandTotal = inv.GrandTotal,
                        InvoiceItems = inv.InvoiceItems.Where(x => x.Type == TransactionType.Sale).ToList(),
                        InvoiceNumber = inv.InvoiceNumber,
                        LocationId = inv.LocationId,
                        LocationName = GlobalVariables.Instance.Business.Location.LocationName,
                        LocationPhone = GlobalVariables.Instance.Business.Location.Phone.ToFormattedPhone(),
                        RegisterId = inv.RegisterId,
                        RegisterName = inv.RegisterName,
                        SalesTax = inv.SalesTax,
                        SubTotal = inv.SubTotal,
                        TaxableTotals = inv.TaxableTotals,
                        TaxExempt = inv.TaxExempt,
                        TaxRate = inv.TaxRate,
                        TenderedAmount = inv.TenderedAmount,
                        Tenders = inv.Tenders,
                        Time = inv.Ended.ToString("HH:mm:ss"),
                        UserId = inv.UserId,
                        UserName = inv.UserName,
                        LocationAddress = GlobalVariables.Instance.Business.Location.Address,
                        LocationZip = GlobalVariables.Instance.Business.Location.Zip,
                        InvoiceType = inv.InvoiceType,
                        IsReprint = isReprint
                    }
                };
                // If rendering throws, the COM port markers and the print call below are skipped,
                // and PA0009 is reported.
                string html = template.GenerateString();

                // The template output holds HTML entities for the apostrophe and the left double
                // quote. These are turned back into plain characters before the HTML is handed to
                // the system printer.
                html = html.Replace("&#39;", "'");
                html = html.Replace("&#8220;", "\"");
                // The template fragment is wrapped in a full HTML document for the print service.
                string htmlContent = "<!DOCTYPE html><html lang = \"en\"><head></head><html>" + html + "</html>";
                // Ticket start and end markers are also sent out on the COM port before the HTML
                // is printed.
                VTIClient.SendDataOnComPort("Ticket#:" + inv.InvoiceNumber + " " + inv.InvoiceType.ToString(), "");
                // The end marker carries the time this line runs, in the device's short time
                // format, not the invoice's Ended time. It goes out before PrintAsync has even
                // started.
                VTIClient.SendDataOnComPort("----end of ticket-------- " + DateTime.Now.ToShortTimeString(), "");
                // FailAction.Silent keeps a failed system print from showing anything on screen.
                await PrintService.PrintAsync(htmlContent, "Inv # " + inv.InvoiceNumber, FailAction.Silent);
            }
            catch (Exception ex)
            {
                // This shares its error code with the thermal invoice path, so the code alone
                // cannot tell the two apart.
                await DependencyService.Get<IErrorReportingService>().GetError(new CustomResponse { Message = "PA0009" });
            }
        }
        /// <summary>
        /// Pads or cuts a cell to fit a column of left-aligned text. A padded result is exactly
        /// width characters. A cut result is at most width with dots and at most width - 1 without,
        /// and it is shorter still when Trim removes spaces at the cut.
        /// </summary>
        private static string setStringWidth(string str, int width, bool isDotted = false)
        {
            // Any string longer than the column is cut, so column headers and values must fit the
            // width passed in.
            if (str.Length > width)
            {
                // With dots, 'Chicken Sandwich' at width 10 keeps its first seven characters,
                // 'Chicken', and becomes 'Chicken...'.
                if (isDotted)
                    return str.Substring(0, width - 3).Trim() + "...";
                else
                    return str.Substring(0, width - 1).Trim();
            }
            // Shorter strings are padded on the right to exactly width, so "Qty" at width 3 is
            // unchanged and "Price" at width 7 becomes "Price  ". A null str throws at the Length
            // check.
            var margin = width - str.Length;
            // The loop runs from 1 to margin, so it appends exactly margin spaces. With margin 0
            // it does not run.
            for (int i = 1; i <= margin; i++)
            {
                str += " ";
            }
            return str;
        }
        /// <summary>
        /// This right-aligns a value by putting spaces in front of it. Long strings are cut to
        /// width - 1 characters and trimmed, as in the plain branch of setStringWidth.
        /// </summary>
        private static string setStringWidthRev(string str, int width)
        {
            // A null str throws here, as in setStringWidth.
            if (str.Length > width)
            {
                // Cut strings get no leading space, while any string that fits gets at least one.
                // 'Riverside Garden Center' at width 15 becomes its first 14 characters,
                // 'Riverside Gard', with no space in front.
                return str.Substring(0, width - 1).Trim();
            }
            var margin = width - str.Length;
            string spaces = "";
            // The loop runs from 0 to margin inclusive, so it writes margin + 1 spaces. "Tax" at
            // width 12 gives margin 9 and comes out as 10 spaces plus "Tax", 13 characters in all.
            // A string of exactly width characters still gets one leading space.
            for (int i = 0; i <= margin; i++)
            {
                spaces += " ";
            }
            return spaces + str;
        }
    }
}
