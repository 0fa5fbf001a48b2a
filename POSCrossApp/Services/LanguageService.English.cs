/*
 * Fills a caller-supplied list with the app's English display texts. Each text is paired with a
 * ResourceKey enum value, so other code can find a label, placeholder, menu entry, validation
 * message or alert by key. The single method appends entries in a fixed order, screen by screen,
 * and returns the very list it was given, so the argument and the return value are one object. It
 * keeps no state of its own; everything it builds lands in the list the caller owns, as part of
 * the partial LanguageService class.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using System;
using System.Collections.Generic;
using POSCrossApp.Utilities;
using Realms;

namespace POSCrossApp.Services
{
    public partial class LanguageService : ApiHelper, ILanguageService
    {
        /// <summary>
        /// Takes the list to extend, appends one new AppLangResource per text, and returns that
        /// same reference rather than a copy. Items already in the list are kept, and the new ones
        /// go after them. Nothing is cleared or checked for repeats, so calling this twice on one
        /// list leaves every English entry in it twice. A null argument makes the first Add throw a
        /// NullReferenceException before anything is added. Example: a list holding 3 entries comes
        /// back with those 3 first, followed by the English entries in the order written below.
        /// </summary>
        private List<AppLangResource> EnglishResource(List<AppLangResource> data)
        {
            // This key has the HOME suffix but sits alone at the top, apart from the home-screen
            // block further down. Anyone looking for home-screen texts needs to check both places.
            // Its position in the list does not change its key, because each entry carries its own
            // key.
            data.Add(new AppLangResource() { Resource = "Change Password", ResourceKey = ResourceKey.CHANGEPASSTXTHOME });

            // The two GENERAL entries are not tied to one screen, unlike the suffixed blocks that
            // follow. The ellipsis in the first text is three ordinary dots typed into the
            // literal, so any exact comparison on this text must use the three dots.
            data.Add(new AppLangResource() { Resource = "Loading...", ResourceKey = ResourceKey.LOADINGGENERAL });
            data.Add(new AppLangResource() { Resource = "Please Wait", ResourceKey = ResourceKey.PLEASEWAITGENERAL });

            // The placeholder and the entry text for the login email field have the same wording
            // but separate keys. Either can be reworded later without touching the other.
            data.Add(new AppLangResource() { Resource = "Your Email", ResourceKey = ResourceKey.EMAILENTRYPLACEHOLDERLOGIN });
            data.Add(new AppLangResource() { Resource = "Your Email", ResourceKey = ResourceKey.EMAILENTRYTEXTLOGIN });
            data.Add(new AppLangResource() { Resource = "Forgot your password?", ResourceKey = ResourceKey.FORGOTBUTTONTEXTLOGIN });
            data.Add(new AppLangResource() { Resource = "Log In", ResourceKey = ResourceKey.LOGINBUTTONTEXTLOGIN });
            // The button and the page title both read "Log In". Identical texts never merge,
            // because each Add creates a distinct object tied to its own key. The same applies to
            // every repeated text in this method.
            data.Add(new AppLangResource() { Resource = "Log In", ResourceKey = ResourceKey.PAGETITLETEXTLOGIN });
            data.Add(new AppLangResource() { Resource = "Password", ResourceKey = ResourceKey.PASSWORDENTRYPLACEHOLDERLOGIN });
            data.Add(new AppLangResource() { Resource = "Password", ResourceKey = ResourceKey.PASSWORDENTRYTEXTLOGIN });
            data.Add(new AppLangResource() { Resource = "Please login into your account", ResourceKey = ResourceKey.SUBTITLELABELTEXTLOGIN });
            // The text holds the entity form "&amp;" rather than a bare ampersand. Whatever
            // displays it decides whether it renders as "&".
            data.Add(new AppLangResource() { Resource = "Terms and Conditions &amp; Privacy Policy", ResourceKey = ResourceKey.TERMPRIVACYLABELTEXTLOGIN });
            // The stored text is exactly "Welcome to", with no trailing space and nothing after
            // it. Joining it directly to another string would leave no gap between the two.
            data.Add(new AppLangResource() { Resource = "Welcome to", ResourceKey = ResourceKey.TITLELABELTEXTLOGIN });
            data.Add(new AppLangResource() { Resource = "User Card", ResourceKey = ResourceKey.USECARDBUTTONTEXTLOGIN });
            // The card and fingerprint buttons get their texts whether or not those login methods
            // are switched on, since this method adds every entry unconditionally. The ENABLELOGIN
            // settings further down have their own, separate labels.
            data.Add(new AppLangResource() { Resource = "Use Fingerprint", ResourceKey = ResourceKey.USEFINGERPRINTBUTTONTEXTLOGIN });

            // Printer, reader and barcode status each get their own "Connected" entry under a
            // distinct key. The three device labels can therefore change wording independently.
            data.Add(new AppLangResource() { Resource = "Connected", ResourceKey = ResourceKey.BARCODECONNECTEDTEXTDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Barcode", ResourceKey = ResourceKey.BARCODETEXTDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Connected", ResourceKey = ResourceKey.PRINTERCONNECTEDTEXTDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Printer", ResourceKey = ResourceKey.PRINTERTEXTDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Connected", ResourceKey = ResourceKey.READERCONNECTEDTEXTDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Reader", ResourceKey = ResourceKey.READERTEXTDASHBOARD });
            // REGISTERTEXTDASHBOARD belongs to the dashboard. The settings screen has
            // REGISTERTXTSETTING further down with the same text, and the two are independent
            // entries.
            data.Add(new AppLangResource() { Resource = "Register", ResourceKey = ResourceKey.REGISTERTEXTDASHBOARD });
            // "CheckOut" is stored as one word. The checkout page title further down uses "Check
            // Out" under a different key, so the two places show different spellings unless one of
            // them is changed here.
            data.Add(new AppLangResource() { Resource = "CheckOut", ResourceKey = ResourceKey.CHECKOUTBUTTONTEXTDASHBOARD });
            data.Add(new AppLangResource() { Resource = "User Name", ResourceKey = ResourceKey.USERNAMEMENUITEMDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Orders", ResourceKey = ResourceKey.ORDERSMENUITEMDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Inventory", ResourceKey = ResourceKey.INVENTORYMENUITEMDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Customers", ResourceKey = ResourceKey.CUSTOMERSMENUITEMDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Functions", ResourceKey = ResourceKey.FUNCTIONSMENUITEMDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Discounts", ResourceKey = ResourceKey.DISCOUNTSMENUITEMDASHBOARD });

            // This is the first of two blocks whose keys end in PRODUCT. The second block, with
            // the search placeholder and the list columns, comes after the alert block, so this
            // screen's texts are split across both places.
            data.Add(new AppLangResource() { Resource = "Add to Cart", ResourceKey = ResourceKey.ADDTOCARTBUTTONTEXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "Manufacturer", ResourceKey = ResourceKey.MANUFACTURERTEXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "Department", ResourceKey = ResourceKey.DEPARTMENTTEXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "Description", ResourceKey = ResourceKey.DESCRIPTIONTEXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "SKU", ResourceKey = ResourceKey.SKUTEXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "Vendor", ResourceKey = ResourceKey.VENDORTEXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "Category", ResourceKey = ResourceKey.CATEGORYTEXTPRODUCT });
            // This entry's text has no characters, but the entry is still added. The list
            // therefore holds a record for this key, and this method chooses no other wording for
            // it.
            data.Add(new AppLangResource() { Resource = "", ResourceKey = ResourceKey.SEARCHPRODUCTENTRYTEXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "Search Product...", ResourceKey = ResourceKey.SEARCHPRODUCTENTRYPLACEHOLDERPRODUCT });
            data.Add(new AppLangResource() { Resource = "Hot Items", ResourceKey = ResourceKey.HOTITEMSMENUITEMPRODUCT });
            data.Add(new AppLangResource() { Resource = "Item Discounts", ResourceKey = ResourceKey.ITEMDISCOUNTMENUITEMPRODUCT });
            // The key says SALEDISCOUNT while the text says "Invoice Discounts". Callers reach
            // this wording only through the key as written.
            data.Add(new AppLangResource() { Resource = "Invoice Discounts", ResourceKey = ResourceKey.SALEDISCOUNTMENUITEMPRODUCT });
            data.Add(new AppLangResource() { Resource = "Shoes", ResourceKey = ResourceKey.SHOESMENUITEMPRODUCT });
            data.Add(new AppLangResource() { Resource = "Cloths", ResourceKey = ResourceKey.CLOTHSMENUITEMPRODUCT });
            data.Add(new AppLangResource() { Resource = "Sunday Special", ResourceKey = ResourceKey.SUNDAYSPECIALMENUITEMPRODUCT });
            // The percent sign needs no escaping in a C# string literal and is stored as a plain
            // character.
            data.Add(new AppLangResource() { Resource = "50% Discount", ResourceKey = ResourceKey.DISCOUNT50MENUITEMPRODUCT });
            data.Add(new AppLangResource() { Resource = "Clearance Sale", ResourceKey = ResourceKey.CLEARANCESALEMENUITEMPRODUCT });
            data.Add(new AppLangResource() { Resource = "More...", ResourceKey = ResourceKey.MOREMENUITEMPRODUCT });

            // The cart texts have no trailing colon, unlike the checkout summary labels further
            // down, which include " :" in the stored text.
            data.Add(new AppLangResource() { Resource = "Sub Total", ResourceKey = ResourceKey.SUBTOTALTEXTCART });
            data.Add(new AppLangResource() { Resource = "Charge", ResourceKey = ResourceKey.CHARGEBUTTONTEXTCART });
            data.Add(new AppLangResource() { Resource = "Discounts", ResourceKey = ResourceKey.DISCOUNTTEXTCART });
            data.Add(new AppLangResource() { Resource = "Order", ResourceKey = ResourceKey.ORDERTEXTCART });
            data.Add(new AppLangResource() { Resource = "Save", ResourceKey = ResourceKey.SAVEBUTTONTEXTCART });
            data.Add(new AppLangResource() { Resource = "Tax", ResourceKey = ResourceKey.TAXTEXTCART });
            data.Add(new AppLangResource() { Resource = "Search Customer", ResourceKey = ResourceKey.SEARCHCUSTOMERTEXTCART });

            // The main menu has its own keys for entries that also appear on the home screen and
            // the dashboard, such as Inventory, Customers and Discounts. Changing one block's text
            // leaves the matching entries in the other blocks untouched.
            data.Add(new AppLangResource() { Resource = "Log Out", ResourceKey = ResourceKey.MAINMENULOGOUT });
            data.Add(new AppLangResource() { Resource = "Menu", ResourceKey = ResourceKey.MAINMENUMENU });
            data.Add(new AppLangResource() { Resource = "Home", ResourceKey = ResourceKey.MAINMENUHOME });
            data.Add(new AppLangResource() { Resource = "Create Invoice", ResourceKey = ResourceKey.MAINMENUINVOICECREATION });
            data.Add(new AppLangResource() { Resource = "Inventory", ResourceKey = ResourceKey.MAINMENUINVENTORY });
            data.Add(new AppLangResource() { Resource = "Customers", ResourceKey = ResourceKey.MAINMENUCUSTOMERS });
            // The enum value is spelled MAINMENIINVOICE, and code must use it in that form to
            // reach this entry.
            data.Add(new AppLangResource() { Resource = "Invoices", ResourceKey = ResourceKey.MAINMENIINVOICE });
            data.Add(new AppLangResource() { Resource = "Dashboard", ResourceKey = ResourceKey.MAINMENUDASHBOARD });
            data.Add(new AppLangResource() { Resource = "Discounts", ResourceKey = ResourceKey.MAINMENUDISCOUNT });
            data.Add(new AppLangResource() { Resource = "Settings", ResourceKey = ResourceKey.MAINMENUSETTING });

            // The settings block is the largest group in the method. Its order is: section names
            // from "Business" to "Language", then one heading per section in the same order, then
            // the field labels for each section in turn.
            data.Add(new AppLangResource() { Resource = "Save", ResourceKey = ResourceKey.SAVETXTSETTING });
            data.Add(new AppLangResource() { Resource = "Settings", ResourceKey = ResourceKey.PAGETITLESETTING });
            data.Add(new AppLangResource() { Resource = "Business", ResourceKey = ResourceKey.BUSINESSTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Location", ResourceKey = ResourceKey.LOCATIONTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Register", ResourceKey = ResourceKey.REGISTERTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Invoice Handling", ResourceKey = ResourceKey.INVOICEHANDTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Tax", ResourceKey = ResourceKey.TAXTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Printing", ResourceKey = ResourceKey.PRINTINGTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Cash Drawer", ResourceKey = ResourceKey.CASHDRAWERTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Cash Drop", ResourceKey = ResourceKey.CASHDROPTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Security", ResourceKey = ResourceKey.SECURITYTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Tender", ResourceKey = ResourceKey.TENDERTXTSETTING });
            data.Add(new AppLangResource() { Resource = "VTI", ResourceKey = ResourceKey.VTITXTSETTING });
            data.Add(new AppLangResource() { Resource = "Language", ResourceKey = ResourceKey.LANGTXTSETTING });
            // The headings from here on match the section names above one for one, in the same
            // order: Business, Location, Register, Invoice Handling, Tax, Printing, Cash Drawer,
            // Cash Drop, Security, Tender, VTI, Language. The first three headings end in "Info";
            // the remaining nine end in "Configuration".
            data.Add(new AppLangResource() { Resource = "Business Info", ResourceKey = ResourceKey.BUSINFOTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Location Info", ResourceKey = ResourceKey.LOCINFOTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Register Info", ResourceKey = ResourceKey.REGINFOTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Invoice Configuration", ResourceKey = ResourceKey.INVHANDCONFIGTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Tax Configuration", ResourceKey = ResourceKey.TAXCONFIGTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Printing Configuration", ResourceKey = ResourceKey.PRINTINGCONFIGTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Cash Drawer Configuration", ResourceKey = ResourceKey.CASHDRAWCONFIGTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Cash Drop configuration", ResourceKey = ResourceKey.CASHDROPCONFIGTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Security Configuration", ResourceKey = ResourceKey.SECURITYCONFIGTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Tender Configuration", ResourceKey = ResourceKey.TNDRCONFIGTXTSETTING });
            data.Add(new AppLangResource() { Resource = "VTI Configuration", ResourceKey = ResourceKey.VTICONFIGTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Language Configuartion", ResourceKey = ResourceKey.LANGCONFIGTXTSETTING });
            // The field labels follow the section order. First come the location fields (name,
            // phone, address, city, state, zip, country), then the register name, the printer
            // fields, the invoice-handling limits and discount switches, the three tax rates, the
            // printing options, and so on down to the VTI method.
            data.Add(new AppLangResource() { Resource = "Location Name", ResourceKey = ResourceKey.LOCNAMETXTSETTING });
            // This phone label is separate from the customer screen's PHONETXTCUSTOMERS, although
            // both read "Phone No.".
            data.Add(new AppLangResource() { Resource = "Phone No.", ResourceKey = ResourceKey.PHONETXTSETTING });
            data.Add(new AppLangResource() { Resource = "Address", ResourceKey = ResourceKey.ADDRESSTXTSETTING });
            data.Add(new AppLangResource() { Resource = "City", ResourceKey = ResourceKey.CITYTXTSETTING });
            data.Add(new AppLangResource() { Resource = "State", ResourceKey = ResourceKey.STATETXTSETTING });
            data.Add(new AppLangResource() { Resource = "Zip Code", ResourceKey = ResourceKey.ZIPTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Country", ResourceKey = ResourceKey.COUNTRYTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Register Name", ResourceKey = ResourceKey.REGNAMETXTSETTING });
            data.Add(new AppLangResource() { Resource = "Printer", ResourceKey = ResourceKey.PRINTERTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Printer Name", ResourceKey = ResourceKey.PRINTERNAMETXTSETTING });
            data.Add(new AppLangResource() { Resource = "Type", ResourceKey = ResourceKey.TYPETXTSETTING });
            data.Add(new AppLangResource() { Resource = "Select Device", ResourceKey = ResourceKey.SELECTDEVICETXTSETTING });
            data.Add(new AppLangResource() { Resource = "IP Address", ResourceKey = ResourceKey.IPADDRESSTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Port No.", ResourceKey = ResourceKey.PORTTXTSETTING });
            // These labels name limits that are entered on screen. This method stores label text
            // only and checks no value against any limit.
            data.Add(new AppLangResource() { Resource = "Cash Void Limit", ResourceKey = ResourceKey.CASHVOIDLMTTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Max Discount Percentage", ResourceKey = ResourceKey.MAXDISCPERTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Max Discount Flat", ResourceKey = ResourceKey.MAXDISCFLATTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Max Line Item Price", ResourceKey = ResourceKey.MAXLINITMPRTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Allow Item Discount", ResourceKey = ResourceKey.ALLOWITMDISCTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Allow Invoice Discount", ResourceKey = ResourceKey.ALLOWINVDISCTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Override Item Discount If Invoice Discount Apply", ResourceKey = ResourceKey.OVERRIDEITMDISCTXTSETTING });
            // There are three tax rate labels, numbered 1 to 3. In the validation block below,
            // only "Tax 1" has a required message and a digit-only message; none is added for
            // rates 2 or 3.
            data.Add(new AppLangResource() { Resource = "Tax Rate 1", ResourceKey = ResourceKey.TAXRATE1TXTSETTING });
            data.Add(new AppLangResource() { Resource = "Tax Rate 2", ResourceKey = ResourceKey.TAXRATE2TXTSETTING });
            data.Add(new AppLangResource() { Resource = "Tax Rate 3", ResourceKey = ResourceKey.TAXRATE3TXTSETTING });
            // The printing switches from here to the footer label are independent entries, each
            // with its own key.
            data.Add(new AppLangResource() { Resource = "Enable Receipt Printing", ResourceKey = ResourceKey.ENABLERECPRINTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Enable Electronic Payment Printing", ResourceKey = ResourceKey.ENABLEELECPAYPRINTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Enable Cash Drop Printing", ResourceKey = ResourceKey.ENABLECASHDROPPRINTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Enable Payout Printing", ResourceKey = ResourceKey.ENABLEPAYOUTPRINTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Show Void Items on Receipt Printing", ResourceKey = ResourceKey.SHOWVOIDITMSONRECTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Footer Text", ResourceKey = ResourceKey.FOOTERTXTSETTING });
            // The cash drawer labels cover the master switch and three occasions for opening the
            // drawer. Each is a separate key, so one can be reworded without affecting the others.
            data.Add(new AppLangResource() { Resource = "Use Cash Drawer", ResourceKey = ResourceKey.USECASHDRAWTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Open Cash Drawer on Cash Transaction", ResourceKey = ResourceKey.OPNCASHDRAWONCASHTRANTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Open Cash Drawer on Cash Drop", ResourceKey = ResourceKey.OPNCASHDRAWONCASHDROPTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Open Cash Drawer on Payout", ResourceKey = ResourceKey.OPNCASHDRAWONPAYOUTTXTSETTING });
            // Threshold and warning limit are two distinct labels. The "Please do cash drop..."
            // alert further down has its own key, and this method does not link it to these
            // labels.
            data.Add(new AppLangResource() { Resource = "Cash Drop Threshold", ResourceKey = ResourceKey.CASHDROPTHRESTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Cash Drop Warning Limit", ResourceKey = ResourceKey.CASHDROPWARNINLIMTTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Lock invoice Creation At", ResourceKey = ResourceKey.LOCKINVCREATIONTXTSETTING });
            // The slash in "Username/Password" is an ordinary character in the text. The card and
            // fingerprint labels that follow use the same "Enable Login By" opening.
            data.Add(new AppLangResource() { Resource = "Enable Login By Username/Password", ResourceKey = ResourceKey.ENABLELOGINUPTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Enable Login By Cashier Card", ResourceKey = ResourceKey.ENABLELOGINCARDTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Enable Login By FingerPrint", ResourceKey = ResourceKey.ENABLELOGINFPTXTSETTING });
            // The tender labels list four payment kinds. The checkout screen further down has its
            // own keys for its payment choices.
            data.Add(new AppLangResource() { Resource = "Allow Cash Transaction", ResourceKey = ResourceKey.ALLOWCASHTRANSTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Allow Debit Card Transaction", ResourceKey = ResourceKey.ALLOWDEBITCARDTRANSTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Allow Credit Card Transaction", ResourceKey = ResourceKey.ALLOWCREDITCARDTRANSTXTSETTING });
            data.Add(new AppLangResource() { Resource = "Allow Checks", ResourceKey = ResourceKey.ALLOWCHECKSTXTSETTING });
            data.Add(new AppLangResource() { Resource = "VTI Method", ResourceKey = ResourceKey.VTIMETHODTXTSETTING });
            data.Add(new AppLangResource() { Resource = "TCP Client", ResourceKey = ResourceKey.TCPCLIENTTXTSETTING });

            // These are the home-screen entries. "Dashboard" here is keyed GOTODASHBOARDTXTHOME,
            // while the main menu's "Dashboard" uses MAINMENUDASHBOARD.
            data.Add(new AppLangResource() { Resource = "Customers", ResourceKey = ResourceKey.CUSTOMERSTXTHOME });
            data.Add(new AppLangResource() { Resource = "Invoices", ResourceKey = ResourceKey.INVOICESTXTHOME });
            data.Add(new AppLangResource() { Resource = "Discounts", ResourceKey = ResourceKey.DISCOUNTSTXTHOME });
            data.Add(new AppLangResource() { Resource = "Drop Cash", ResourceKey = ResourceKey.DROPCASHTXTHOME });
            data.Add(new AppLangResource() { Resource = "Payout", ResourceKey = ResourceKey.PAYOUTTXTHOME });
            data.Add(new AppLangResource() { Resource = "Settings", ResourceKey = ResourceKey.SETTINGSTXTHOME });
            data.Add(new AppLangResource() { Resource = "Logout", ResourceKey = ResourceKey.LOGOUTTXTHOME });
            data.Add(new AppLangResource() { Resource = "Create Invoice", ResourceKey = ResourceKey.CREATEINVOICETXTHOME });
            data.Add(new AppLangResource() { Resource = "Inventory", ResourceKey = ResourceKey.INVENTORYTXTHOME });
            data.Add(new AppLangResource() { Resource = "Dashboard", ResourceKey = ResourceKey.GOTODASHBOARDTXTHOME });

            // The customer screen keys are listed roughly in alphabetical order of the key, not in
            // on-screen order. BYPHONE at the end falls outside that order, so search the whole
            // block when looking for an entry.
            data.Add(new AppLangResource() { Resource = "Add Customer", ResourceKey = ResourceKey.ADDCUSTBTNCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Cashier", ResourceKey = ResourceKey.CASHIERTXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "City", ResourceKey = ResourceKey.CITYTXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Create Invoice", ResourceKey = ResourceKey.CREATEINVOICEBTNCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Customer Detail", ResourceKey = ResourceKey.CUSTDETAILTITLECUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Date", ResourceKey = ResourceKey.DATETXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Detail", ResourceKey = ResourceKey.DETAILTXTCUSTOMERS });
            // The confirmation question for this action is SUREDEACTIVECUSALERT, a separate entry
            // in the alert block.
            data.Add(new AppLangResource() { Resource = "Deactive", ResourceKey = ResourceKey.DEACTIVETXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Discount", ResourceKey = ResourceKey.DISCOUNTTXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Email Address", ResourceKey = ResourceKey.EMAILTXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "First Name", ResourceKey = ResourceKey.FIRSTNAMETXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Grand Total", ResourceKey = ResourceKey.GRANDTOTALCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Image", ResourceKey = ResourceKey.IMAGETXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Invoice No.", ResourceKey = ResourceKey.INVNOTXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Last Name", ResourceKey = ResourceKey.LASTNAMETXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Name", ResourceKey = ResourceKey.NAMETXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Customers", ResourceKey = ResourceKey.PAGETITLECUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Phone No.", ResourceKey = ResourceKey.PHONETXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Purchase Level", ResourceKey = ResourceKey.PURCHASELVLTXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Save", ResourceKey = ResourceKey.SAVEBTNCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Search Customer...", ResourceKey = ResourceKey.SEARCHCUSPLACEHOLDERCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Status", ResourceKey = ResourceKey.STATUSTXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "Sub Total", ResourceKey = ResourceKey.SUBTOTALTXTCUSTOMERS });
            // The key says ZIP but this customer text reads "Postal Code". The settings label and
            // the validation messages use "Zip Code", so the wording differs between screens.
            data.Add(new AppLangResource() { Resource = "Postal Code", ResourceKey = ResourceKey.ZIPTXTCUSTOMERS });
            data.Add(new AppLangResource() { Resource = "By Phone", ResourceKey = ResourceKey.BYPHONETXTCUSTOMERS });

            // The invoice list and the invoice detail share this block. The list column texts come
            // first. The detail header labels that follow end in a colon, and the item and tender
            // table headings after them do not.
            data.Add(new AppLangResource() { Resource = "Invoices", ResourceKey = ResourceKey.PAGETITLEINVOICES });
            data.Add(new AppLangResource() { Resource = "Search Invoice...", ResourceKey = ResourceKey.SEARCHINVOICEPLACEHOLDERINVOICES });
            // The two "By ..." texts pair with the search placeholder just above. The customer
            // screen's "By Phone" is a separate key with its own text.
            data.Add(new AppLangResource() { Resource = "By Invoice Id", ResourceKey = ResourceKey.BYINVIDPKRINVOICES });
            data.Add(new AppLangResource() { Resource = "By Customer Phone", ResourceKey = ResourceKey.BYCUSPHONEPKRINVOICES });
            data.Add(new AppLangResource() { Resource = "Invoice No.", ResourceKey = ResourceKey.INVNOTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Status", ResourceKey = ResourceKey.STATUSTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Date", ResourceKey = ResourceKey.DATETXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Sub Total", ResourceKey = ResourceKey.SUBTOTALTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Discount", ResourceKey = ResourceKey.DISCTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Grand Total", ResourceKey = ResourceKey.GRNDTOTALTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Cashier", ResourceKey = ResourceKey.CASHIERTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Detail", ResourceKey = ResourceKey.DETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Print Invoice", ResourceKey = ResourceKey.PRINTINVTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Return invoice", ResourceKey = ResourceKey.RETURNINVTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Invoice Detail", ResourceKey = ResourceKey.INVDETAILTXTINVOICES });
            // The "#" and ":" characters are part of the stored text. Whatever shows this label
            // uses the text exactly as written here.
            data.Add(new AppLangResource() { Resource = "invoice#:", ResourceKey = ResourceKey.INVNODETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Customer Name:", ResourceKey = ResourceKey.CUSNAMEDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Status:", ResourceKey = ResourceKey.STATUSDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Cashier:", ResourceKey = ResourceKey.CASHIERDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Sub Total:", ResourceKey = ResourceKey.SUBTOTALDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Discount:", ResourceKey = ResourceKey.DISCOUNTDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Grand total:", ResourceKey = ResourceKey.GRANDTOTALDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Created Date:", ResourceKey = ResourceKey.CREATEDDATEDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Time:", ResourceKey = ResourceKey.TIMEDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Station:", ResourceKey = ResourceKey.STATIONDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Item Count:", ResourceKey = ResourceKey.ITEMCOUNTDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Tax:", ResourceKey = ResourceKey.TAXDETAILTXTINVOICES });
            // These are the item and tender table headings for the detail view. They have no
            // trailing colon, unlike the header labels just above.
            data.Add(new AppLangResource() { Resource = "Item", ResourceKey = ResourceKey.ITEMDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Item Type", ResourceKey = ResourceKey.ITEMTYPEDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Price", ResourceKey = ResourceKey.PRICEDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "QTY", ResourceKey = ResourceKey.QTYDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Total", ResourceKey = ResourceKey.TOTALDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Tender Type", ResourceKey = ResourceKey.TENDERTYPEDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Amount", ResourceKey = ResourceKey.AMOUNTDETAILTXTINVOICES });
            data.Add(new AppLangResource() { Resource = "Balance", ResourceKey = ResourceKey.BALANCEDETAILTXTINVOICES });
            // This method only supplies the wording. It decides nothing about when the text
            // appears.
            data.Add(new AppLangResource() { Resource = "No Items", ResourceKey = ResourceKey.NOITEMSDETAILTXTINVOICES });

            // The discount texts cover the list, its search, the add/edit form and the row
            // buttons. The form labels end in "*", which is stored as part of the text.
            data.Add(new AppLangResource() { Resource = "Discounts", ResourceKey = ResourceKey.PAGETITLEDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "Search Discount...", ResourceKey = ResourceKey.SEARCHDISCOUNTPLACEHOLDERDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "By Name", ResourceKey = ResourceKey.BYNAMEPKRDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "Add Discount", ResourceKey = ResourceKey.ADDDISCBTNDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "Name", ResourceKey = ResourceKey.NAMETXTDISCOUNTS });
            // Two keys here end in DISCOUNT rather than DISCOUNTS. DISCTYPETXTDISCOUNT and
            // DISCTYPETXTDISCOUNTS are different keys with different texts: "Discount Type" versus
            // "Discount Type*". Picking the wrong one therefore shows or drops the asterisk.
            data.Add(new AppLangResource() { Resource = "Discount Type", ResourceKey = ResourceKey.DISCTYPETXTDISCOUNT });
            data.Add(new AppLangResource() { Resource = "Value", ResourceKey = ResourceKey.VALUETXTDISCOUNT });
            // The slash and spaces in this title belong to one stored string, and the same title
            // serves both adding and editing.
            data.Add(new AppLangResource() { Resource = "Add / Edit Discount", ResourceKey = ResourceKey.ADDEDITDISCTXTDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "Discount Name*", ResourceKey = ResourceKey.DISCNAMETXTDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "Discount Type*", ResourceKey = ResourceKey.DISCTYPETXTDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "Discount Value*", ResourceKey = ResourceKey.DISCVALUETXTDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "Save", ResourceKey = ResourceKey.SAVEBTNDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "Detail", ResourceKey = ResourceKey.DETAILBTNDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "Edit", ResourceKey = ResourceKey.EDITBTNDISCOUNTS });
            data.Add(new AppLangResource() { Resource = "Delete", ResourceKey = ResourceKey.DELETEBTNDISCOUNTS });
            // The discounts screen's OK has its own key. The alert block below has OKALERT with
            // the same text, and the two are independent entries.
            data.Add(new AppLangResource() { Resource = "OK", ResourceKey = ResourceKey.OKBTNDISCOUNTS });

            // The drop cash and payout blocks share texts such as "Open Drawer", "Cancel" and
            // "Submit", but each screen has its own keys for them.
            data.Add(new AppLangResource() { Resource = "Drop Cash", ResourceKey = ResourceKey.PAGETITLEDROPCASH });
            // The asterisk is stored inside the text, so any label using this key shows it.
            data.Add(new AppLangResource() { Resource = "Amount*", ResourceKey = ResourceKey.AMOUNTTXTDROPCASH });
            data.Add(new AppLangResource() { Resource = "Back", ResourceKey = ResourceKey.BACKTXTDROPCASH });
            data.Add(new AppLangResource() { Resource = "Clear", ResourceKey = ResourceKey.CLEARTXTDROPCASH });
            data.Add(new AppLangResource() { Resource = "Open Drawer", ResourceKey = ResourceKey.OPENDRAWERBTNDROPCASH });
            data.Add(new AppLangResource() { Resource = "Cancel", ResourceKey = ResourceKey.CANCELBTNDROPCASH });
            data.Add(new AppLangResource() { Resource = "Submit", ResourceKey = ResourceKey.SUBMITBTNDROPCASH });

            data.Add(new AppLangResource() { Resource = "Payout", ResourceKey = ResourceKey.PAGETITLEPAYOUT });
            data.Add(new AppLangResource() { Resource = "Reason*", ResourceKey = ResourceKey.REASONTXTPAYOUT });
            data.Add(new AppLangResource() { Resource = "Amount*", ResourceKey = ResourceKey.AMOUNTTXTPAYOUT });
            // Payout has its own invoice number label, separate from the invoice and customer
            // screen keys that carry the same text.
            data.Add(new AppLangResource() { Resource = "Invoice No.", ResourceKey = ResourceKey.INVNOTXTPAYOUT });
            data.Add(new AppLangResource() { Resource = "Open Drawer", ResourceKey = ResourceKey.OPENDRAWERBTNPAYOUT });
            data.Add(new AppLangResource() { Resource = "Submit", ResourceKey = ResourceKey.SUBMITBTNPAYOUT });
            data.Add(new AppLangResource() { Resource = "Cancel", ResourceKey = ResourceKey.CANCELBTNPAYOUT });

            // The validation messages carry the VALIDATION suffix in place of a screen name, so
            // one message key can be used by any form.
            data.Add(new AppLangResource() { Resource = "First Name is Required", ResourceKey = ResourceKey.FIRSTNAMEREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Last Name is Required", ResourceKey = ResourceKey.LASTNAMEREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Phone No. is Required", ResourceKey = ResourceKey.PHONEREQVALIDATION });
            // The digit counts in these messages are plain text: 10 for the phone number and 5 for
            // the zip code. This method enforces nothing about phone or zip input.
            data.Add(new AppLangResource() { Resource = "Phone Number must have 10 digits", ResourceKey = ResourceKey.PHONEDIGITVALIDATION });
            data.Add(new AppLangResource() { Resource = "Please Enter Valid Phone Number", ResourceKey = ResourceKey.VALIDPHONEVALIDATION });
            data.Add(new AppLangResource() { Resource = "Zip Code is Required", ResourceKey = ResourceKey.ZIPREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Zip Code should have 5 digits", ResourceKey = ResourceKey.ZIPDIGITVALIDATION });
            data.Add(new AppLangResource() { Resource = "Zip Code Only Contains Digits", ResourceKey = ResourceKey.ZIPONLYDIGITVALIDATION });
            data.Add(new AppLangResource() { Resource = "Email Address is Required", ResourceKey = ResourceKey.EMAILREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Please Enter Valid Email Address", ResourceKey = ResourceKey.VALIDEMAILVALIDATION });
            data.Add(new AppLangResource() { Resource = "City is Required", ResourceKey = ResourceKey.CITYREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Discount Name is Required", ResourceKey = ResourceKey.DISNAMEREQVALIDATION });
            // This text matches VALUMUSTGREATERZEROVALIDATION at the end of the block, but the two
            // are separate keys. Changing one wording leaves the other as it is.
            data.Add(new AppLangResource() { Resource = "Value must be greater than 0", ResourceKey = ResourceKey.VALUENOTZEROVALIDATION });
            data.Add(new AppLangResource() { Resource = "Discount Type is Required", ResourceKey = ResourceKey.DISTYPEREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Location Name is Required", ResourceKey = ResourceKey.LOCNAMEREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Address is Required", ResourceKey = ResourceKey.ADDRESSREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "State is Required", ResourceKey = ResourceKey.STATEREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Country is Required", ResourceKey = ResourceKey.COUNTRYREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Register Name is Required", ResourceKey = ResourceKey.REGNAMEREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Tax 1 is Required", ResourceKey = ResourceKey.TAX1REQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Tax 1 must be digit", ResourceKey = ResourceKey.TAX1ONLYDIGITVALIDATION });
            // The business, location and register messages follow the order of the first three
            // settings sections. The alert block repeats that order in its "Please Select ...
            // First" prompts.
            data.Add(new AppLangResource() { Resource = "Business is Required", ResourceKey = ResourceKey.BUSINESSREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Location is Required", ResourceKey = ResourceKey.LOCREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Register is Required", ResourceKey = ResourceKey.REGREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Reason is Required", ResourceKey = ResourceKey.REASONREQVALIDATION });
            data.Add(new AppLangResource() { Resource = "Value must be greater than 0", ResourceKey = ResourceKey.VALUMUSTGREATERZEROVALIDATION });

            // The alert block mixes single words (Alert, Information, Success, Confirm, OK, Yes,
            // No, Cancel, Sign Out) with full sentences. All of them carry the ALERT suffix.
            data.Add(new AppLangResource() { Resource = "Alert", ResourceKey = ResourceKey.ALERTALERT });
            data.Add(new AppLangResource() { Resource = "Please Provide all Required Fields", ResourceKey = ResourceKey.REQUIREDFIELDSALERT });
            data.Add(new AppLangResource() { Resource = "OK", ResourceKey = ResourceKey.OKALERT });
            data.Add(new AppLangResource() { Resource = "Please Provide Valid Link", ResourceKey = ResourceKey.VALIDLINKALERT });
            data.Add(new AppLangResource() { Resource = "Please Select Business First", ResourceKey = ResourceKey.SELECTBUSINESSALERT });
            data.Add(new AppLangResource() { Resource = "Please Select Location First", ResourceKey = ResourceKey.SELECTLOCALERT });
            data.Add(new AppLangResource() { Resource = "Please Select Register First,", ResourceKey = ResourceKey.SELECTREGALERT });
            data.Add(new AppLangResource() { Resource = "Please try again", ResourceKey = ResourceKey.TRYAGAINALERT });
            data.Add(new AppLangResource() { Resource = "Information", ResourceKey = ResourceKey.INFOALERT });
            data.Add(new AppLangResource() { Resource = "Please enter email and password", ResourceKey = ResourceKey.ENTEREMAILPASSWORDALERT });
            data.Add(new AppLangResource() { Resource = "Please Complete Business Setup on Dashboard first!", ResourceKey = ResourceKey.COMPLETEBUSINESSSETUPALERT });
            data.Add(new AppLangResource() { Resource = "Username or Password is Incorrect!", ResourceKey = ResourceKey.INCORRECTUSERNAMEPASSWORDALERT });
            data.Add(new AppLangResource() { Resource = "Please enter 10 digits", ResourceKey = ResourceKey.ENTER10DIGITSALERT });
            data.Add(new AppLangResource() { Resource = "No Customer Found!", ResourceKey = ResourceKey.NOCUSFOUNDALERT });
            data.Add(new AppLangResource() { Resource = "Something went wrong!", ResourceKey = ResourceKey.WENTWRONGALERT });
            data.Add(new AppLangResource() { Resource = "No Invoice Found!", ResourceKey = ResourceKey.NOINVFOUNDALERT });
            // The alert block and the ERRORPA entries at the end hold near-identical texts under
            // different keys. For example, this entry reads "Unauthorized Access!" while
            // ERRORPA0001 reads "Unauthorized Access"; only this one has the exclamation mark.
            data.Add(new AppLangResource() { Resource = "Unauthorized Access!", ResourceKey = ResourceKey.UNAUTHORIZEALERT });
            data.Add(new AppLangResource() { Resource = "No Product Found!", ResourceKey = ResourceKey.NOPRODUCTFOUNDALERT });
            data.Add(new AppLangResource() { Resource = "please enter valid search", ResourceKey = ResourceKey.ENTERVALIDSEARCHALERT });
            data.Add(new AppLangResource() { Resource = "You dont have permission to add item discount", ResourceKey = ResourceKey.NOPERMISSIONITEMDISALERT });
            data.Add(new AppLangResource() { Resource = "Please select item first.", ResourceKey = ResourceKey.SELECTITEMFIRSTALERT });
            data.Add(new AppLangResource() { Resource = "This discount does not applicable to selected item", ResourceKey = ResourceKey.DISNOTAPPLICABLETOITEMALERT });
            data.Add(new AppLangResource() { Resource = "You dont have permission to add invoice discount", ResourceKey = ResourceKey.NOPERMISSIONINVDISALERT });
            data.Add(new AppLangResource() { Resource = "This discount does not applicable to current invoice", ResourceKey = ResourceKey.DISNOTAPPLICABLETOINVALERT });
            data.Add(new AppLangResource() { Resource = "Something went wrong! Please try to login again", ResourceKey = ResourceKey.WENTWRONGLOGINAGAINALERT });
            // Each confirmation question that follows is a complete stored sentence. No part of it
            // is built from other entries.
            data.Add(new AppLangResource() { Resource = "Are you sure?", ResourceKey = ResourceKey.AREYOUSUREALERT });
            data.Add(new AppLangResource() { Resource = "Please do cash drop...", ResourceKey = ResourceKey.DOCASHDROPALERT });
            data.Add(new AppLangResource() { Resource = "Are you sure, you want to deactive this customer?", ResourceKey = ResourceKey.SUREDEACTIVECUSALERT });
            data.Add(new AppLangResource() { Resource = "Are you sure, you want to delete this discount?", ResourceKey = ResourceKey.SUREDELETEDISALERT });
            data.Add(new AppLangResource() { Resource = "Please complete on going invoice first.Do you want to go to Invoice Creation Screen?", ResourceKey = ResourceKey.COMPLETEINVFIRSTALERT });
            data.Add(new AppLangResource() { Resource = "Are you sure, you want to sign out?", ResourceKey = ResourceKey.SURESIGNOUTALERT });
            data.Add(new AppLangResource() { Resource = "Are you sure, you want to delete this?", ResourceKey = ResourceKey.SUREDELETETHISALERT });
            // The network, server and timeout messages here parallel the ERRORPA entries at the
            // end but are fuller sentences, each under its own key.
            data.Add(new AppLangResource() { Resource = "No Internet Access...", ResourceKey = ResourceKey.NOINTERNETACCESSALERT });
            data.Add(new AppLangResource() { Resource = "You are not Authorized!", ResourceKey = ResourceKey.NOTAUTHORIZEDALERT });
            data.Add(new AppLangResource() { Resource = "Success", ResourceKey = ResourceKey.SUCCESSALERT });
            data.Add(new AppLangResource() { Resource = "Server Error! Please try again later...", ResourceKey = ResourceKey.SERVERERRORALERT });
            data.Add(new AppLangResource() { Resource = "Time Out has occured...", ResourceKey = ResourceKey.TIMEOUTOCCUREDALERT });
            data.Add(new AppLangResource() { Resource = "Internal Error! Please contact to administrator...", ResourceKey = ResourceKey.INTERNALERRORALERT });
            data.Add(new AppLangResource() { Resource = "Confirm", ResourceKey = ResourceKey.CONFIRMALERT });
            data.Add(new AppLangResource() { Resource = "Yes", ResourceKey = ResourceKey.YESALERT });
            data.Add(new AppLangResource() { Resource = "No", ResourceKey = ResourceKey.NOALERT });
            data.Add(new AppLangResource() { Resource = "Cancel", ResourceKey = ResourceKey.CANCELALERT });
            data.Add(new AppLangResource() { Resource = "Sign Out", ResourceKey = ResourceKey.SIGNOUTALERT });

            // This second PRODUCT block holds the product search and list column texts. Its keys
            // are distinct from the first block's: for example, DEPTTXTPRODUCT here and
            // DEPARTMENTTEXTPRODUCT above both read "Department".
            data.Add(new AppLangResource() { Resource = "Search Product/Barcode/SKU", ResourceKey = ResourceKey.SEARCHPLACEHOLDERPRODUCT });
            data.Add(new AppLangResource() { Resource = "Image", ResourceKey = ResourceKey.IMAGETXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "Name", ResourceKey = ResourceKey.NAMETXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "Department", ResourceKey = ResourceKey.DEPTTXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "Quantity", ResourceKey = ResourceKey.QTYTXTPRODUCT });
            data.Add(new AppLangResource() { Resource = "Sale Price", ResourceKey = ResourceKey.PRICETXTPRODUCT });

            // The checkout summary labels below store a space and a colon after the words, and
            // both are part of each text.
            data.Add(new AppLangResource() { Resource = "Check Out", ResourceKey = ResourceKey.PAGETITLECHECKOUT });
            data.Add(new AppLangResource() { Resource = "Select Payment Method", ResourceKey = ResourceKey.SELPAYMETHODTXTCHECKOUT });
            // RDB in these key names is used as it stands. The three payment texts have their own
            // keys, separate from the tender settings labels that name the same payment kinds.
            data.Add(new AppLangResource() { Resource = "Cash", ResourceKey = ResourceKey.CASHRDBCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Credit Card", ResourceKey = ResourceKey.CREDITCRDRDBCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Debit Card", ResourceKey = ResourceKey.DEBITCRDRDBCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Back", ResourceKey = ResourceKey.BACKBTNCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Clear", ResourceKey = ResourceKey.CLEARBTNCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Autofill", ResourceKey = ResourceKey.AUTOFILBTNCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Order Summary", ResourceKey = ResourceKey.ORDRYSMRYTXTCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Total Items :", ResourceKey = ResourceKey.TOTALITEMTXTCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Sub Total :", ResourceKey = ResourceKey.SUBTOTALTXTCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Total Discount :", ResourceKey = ResourceKey.TOTLDISCTXTCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Total Tax :", ResourceKey = ResourceKey.TOTLTAXTXTCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Grand Total :", ResourceKey = ResourceKey.GRNDTOTLTXTCHECKOUT });
            data.Add(new AppLangResource() { Resource = "Change :", ResourceKey = ResourceKey.CHANGETXTCHECKOUT });
            // "PROCESS" is stored in upper case. This method applies no casing, so the text
            // appears as written.
            data.Add(new AppLangResource() { Resource = "PROCESS", ResourceKey = ResourceKey.PROCESSTXTCHECKOUT });

            // The page title and the add button share the text "Add Department" under two keys.
            data.Add(new AppLangResource() { Resource = "Add Department", ResourceKey = ResourceKey.PAGETITLEADDDEPT });
            data.Add(new AppLangResource() { Resource = "Search Department...", ResourceKey = ResourceKey.SEARCHTXTADDDEPT });
            data.Add(new AppLangResource() { Resource = "Department Name", ResourceKey = ResourceKey.DEPTNAMETXTADDDEPT });
            data.Add(new AppLangResource() { Resource = "Add Department", ResourceKey = ResourceKey.ADDDEPTTXTADDDEPT });

            data.Add(new AppLangResource() { Resource = "Add Discount", ResourceKey = ResourceKey.PAGETITLEADDDISC });
            data.Add(new AppLangResource() { Resource = "Search Discount...", ResourceKey = ResourceKey.SEARCHDISCTXTADDDISC });
            data.Add(new AppLangResource() { Resource = "Name", ResourceKey = ResourceKey.NAMETXTADDDISC });
            // DISCTYPETXTADDTXT is this form's key for the type label and must be used in that
            // form. It is unrelated to the two discount-type keys in the discounts block.
            data.Add(new AppLangResource() { Resource = "Discount Type", ResourceKey = ResourceKey.DISCTYPETXTADDTXT });
            data.Add(new AppLangResource() { Resource = "Value", ResourceKey = ResourceKey.VALUETXTADDDISC });
            data.Add(new AppLangResource() { Resource = "Add Discount", ResourceKey = ResourceKey.ADDDISCTXTADDDISC });

            // The add-product list repeats the product list columns under ADDPROD keys, so the two
            // screens can be reworded separately. The final button text uses a lower-case "p",
            // unlike the page title.
            data.Add(new AppLangResource() { Resource = "Add Product", ResourceKey = ResourceKey.PAGETITLEADDPROD });
            data.Add(new AppLangResource() { Resource = "Search Product/Barcode/SKU", ResourceKey = ResourceKey.SEARCHTXTADDPROD });
            data.Add(new AppLangResource() { Resource = "Image", ResourceKey = ResourceKey.IMAGETXTADDPROD });
            data.Add(new AppLangResource() { Resource = "Name", ResourceKey = ResourceKey.NAMETXTADDPROD });
            data.Add(new AppLangResource() { Resource = "Department", ResourceKey = ResourceKey.DEPTTXTADDPROD });
            data.Add(new AppLangResource() { Resource = "Quantity", ResourceKey = ResourceKey.QTYTXTADDPROD });
            data.Add(new AppLangResource() { Resource = "Sale Price", ResourceKey = ResourceKey.PRICETXTADDPROD });
            data.Add(new AppLangResource() { Resource = "Add product", ResourceKey = ResourceKey.ADDPRODTXTADDPROD });

            // These are three titles keyed ERRORTITLE plus a kind. The Information and Alert texts
            // repeat the INFOALERT and ALERTALERT wording under separate keys.
            data.Add(new AppLangResource() { Resource = "Information", ResourceKey = ResourceKey.ERRORTITLEINFO });
            data.Add(new AppLangResource() { Resource = "Error", ResourceKey = ResourceKey.ERRORTITLEERROR });
            data.Add(new AppLangResource() { Resource = "Alert", ResourceKey = ResourceKey.ERRORTITLEALERT });

            // The ERRORPA entries are numbered 0001 to 0007, and each number maps to one fixed
            // text. Adding a new number needs its own Add here and a matching ResourceKey value;
            // otherwise the reference will not compile.
            data.Add(new AppLangResource() { Resource = "Unauthorized Access", ResourceKey = ResourceKey.ERRORPA0001 });
            // The text for this key is only the three characters "404", not a sentence, and it is
            // shown exactly that way wherever this key's text is used.
            data.Add(new AppLangResource() { Resource = "404", ResourceKey = ResourceKey.ERRORPA0002 });
            data.Add(new AppLangResource() { Resource = "Time out", ResourceKey = ResourceKey.ERRORPA0003 });
            data.Add(new AppLangResource() { Resource = "Success", ResourceKey = ResourceKey.ERRORPA0004 });
            data.Add(new AppLangResource() { Resource = "No Internet", ResourceKey = ResourceKey.ERRORPA0005 });
            data.Add(new AppLangResource() { Resource = "Exception on client", ResourceKey = ResourceKey.ERRORPA0006 });
            data.Add(new AppLangResource() { Resource = "Exception on server", ResourceKey = ResourceKey.ERRORPA0007 });
            // Returns the same list object that came in, now with the English entries appended
            // after anything it already held. A caller may use either the argument or the return
            // value, since both refer to one list.
            return data;
        }
    }
}
