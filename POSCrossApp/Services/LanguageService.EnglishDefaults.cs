/*
 * Builds the app's built-in English display table as a list of AppLangResource entries, each
 * pairing a ResourceKey with its text, and returns it with a CustomResponse status.
 * GetResourceLanguageWise creates a new list on every call, fills it with literal entries in a
 * fixed order, and returns it with a success code. If a timeout or task cancellation is caught,
 * the part of the list already filled comes back marked PA0003 and TimeOut. Any other exception
 * goes to a final PA0006 and InternalError result. No fields are read, so all state is local to
 * the call. The ErrorCode values it returns match the suffixes of the ERRORPA keys at the end of
 * the same list, so PA0004 lines up with ERRORPA0004.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace POSCrossApp.Services
{
    public partial class LanguageService : ApiHelper, ILanguageService
    {
        /// <summary>
        /// Item1 of the returned Tuple is the resource list and Item2 is the status. The body has
        /// no await, so it runs to the end synchronously on the caller's thread, and the returned
        /// Task is already complete when the caller gets it. Each call allocates its own list, so a
        /// caller can change the list it gets back without affecting later calls.
        /// </summary>
        public async Task<Tuple<List<AppLangResource>, CustomResponse>> GetResourceLanguageWise(CustomRequest customReq)
        {
            // cReq is a local object used only to supply the Message of the response. Its Code is
            // set once here and never reassigned, so all three return paths put the same value in
            // Message. Changing it here changes the message on success, timeout and error alike.
            CustomRequest cReq = new CustomRequest()
            {
                Code = ""
            };

            // The list is declared before the try so that both the timeout return and the final
            // fallback return can still hand it back. On those paths it holds whatever entries
            // were added before the exception. For example, if the fault came during the eleventh
            // Add, the caller would get a list of ten, because List.Add either adds the item or
            // adds nothing.
            List<AppLangResource> appLangList = new List<AppLangResource>();

            // The order of the Add calls below is the order of the returned list, so a caller
            // walking the list sees entries in exactly this sequence. The list does not check for
            // repeated keys; a key added twice would simply become a second entry.
            try
            {
                // The first two entries hold colour values in #RRGGBB hex text rather than words,
                // under PrimaryColor and SecondaryColor. They sit in the same list as the labels,
                // so anything that reads the list must pick these keys out and parse them as
                // colours. A value without the leading # or with the wrong number of hex digits
                // would not parse as a hex colour.
                appLangList.Add(new AppLangResource { Resource = "#A8CB21", ResourceKey = ResourceKey.PrimaryColor });
                appLangList.Add(new AppLangResource { Resource = "#EBF3EB", ResourceKey = ResourceKey.SecondaryColor });
                appLangList.Add(new AppLangResource { Resource = "Change Password", ResourceKey = ResourceKey.CHANGEPASSTXTHOME });
                // LOADINGGENERAL and PLEASEWAITGENERAL end in GENERAL, while most keys end in the
                // screen they belong to, such as LOGIN, DASHBOARD, PRODUCT, SETTING or INVOICES.
                // Following that suffix pattern when adding a key shows where its text belongs.
                appLangList.Add(new AppLangResource { Resource = "Loading...", ResourceKey = ResourceKey.LOADINGGENERAL });
                appLangList.Add(new AppLangResource { Resource = "Please Wait", ResourceKey = ResourceKey.PLEASEWAITGENERAL });
                // Login entries start here. Placeholder and label keys are kept apart even when
                // their wording matches: EMAILENTRYPLACEHOLDERLOGIN and EMAILENTRYTEXTLOGIN both
                // hold Your Email. Because each has its own entry, one language can change one of
                // them without the other.
                appLangList.Add(new AppLangResource { Resource = "Your Email", ResourceKey = ResourceKey.EMAILENTRYPLACEHOLDERLOGIN });
                appLangList.Add(new AppLangResource { Resource = "Your Email", ResourceKey = ResourceKey.EMAILENTRYTEXTLOGIN });
                appLangList.Add(new AppLangResource { Resource = "Forgot your password?", ResourceKey = ResourceKey.FORGOTBUTTONTEXTLOGIN });
                // LOGINBUTTONTEXTLOGIN and the next key, PAGETITLETEXTLOGIN, share the text Log
                // In, but each is added separately. Nothing in this method fills in one key from
                // another, so a key that is left out here is simply absent from the returned list.
                appLangList.Add(new AppLangResource { Resource = "Log In", ResourceKey = ResourceKey.LOGINBUTTONTEXTLOGIN });
                appLangList.Add(new AppLangResource { Resource = "Log In", ResourceKey = ResourceKey.PAGETITLETEXTLOGIN });
                // The password field follows the same split as email.
                // PASSWORDENTRYPLACEHOLDERLOGIN holds the hint and PASSWORDENTRYTEXTLOGIN holds
                // the label, and both are Password.
                appLangList.Add(new AppLangResource { Resource = "Password", ResourceKey = ResourceKey.PASSWORDENTRYPLACEHOLDERLOGIN });
                appLangList.Add(new AppLangResource { Resource = "Password", ResourceKey = ResourceKey.PASSWORDENTRYTEXTLOGIN });
                appLangList.Add(new AppLangResource { Resource = "Please login into your account", ResourceKey = ResourceKey.SUBTITLELABELTEXTLOGIN });
                // This text contains the XML entity "&amp;" rather than a bare ampersand. Where it
                // is given to a XAML parser, the parser turns it into "&". Where it is set from
                // code, the literal "&amp;" shows as written.
                appLangList.Add(new AppLangResource { Resource = "Terms and Conditions &amp; Privacy Policy", ResourceKey = ResourceKey.TERMPRIVACYLABELTEXTLOGIN });
                appLangList.Add(new AppLangResource { Resource = "Welcome to", ResourceKey = ResourceKey.TITLELABELTEXTLOGIN });
                appLangList.Add(new AppLangResource { Resource = "User Card", ResourceKey = ResourceKey.USECARDBUTTONTEXTLOGIN });
                // USECARDBUTTONTEXTLOGIN and USEFINGERPRINTBUTTONTEXTLOGIN hold the login button
                // texts. The matching on/off captions, ENABLELOGINCARDTXTSETTING and
                // ENABLELOGINFPTXTSETTING, are separate entries in the settings block.
                appLangList.Add(new AppLangResource { Resource = "Use Fingerprint", ResourceKey = ResourceKey.USEFINGERPRINTBUTTONTEXTLOGIN });
                // Dashboard device status entries come in pairs of a device label and a state.
                // Barcode, Printer and Reader each have their own CONNECTED key, and all three
                // hold Connected. Since each device's state has its own key, one device's wording
                // can change without touching the others.
                appLangList.Add(new AppLangResource { Resource = "Connected", ResourceKey = ResourceKey.BARCODECONNECTEDTEXTDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Barcode", ResourceKey = ResourceKey.BARCODETEXTDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Connected", ResourceKey = ResourceKey.PRINTERCONNECTEDTEXTDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Printer", ResourceKey = ResourceKey.PRINTERTEXTDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Connected", ResourceKey = ResourceKey.READERCONNECTEDTEXTDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Reader", ResourceKey = ResourceKey.READERTEXTDASHBOARD });
                // REGISTERTEXTDASHBOARD and REGISTERTXTSETTING further down both hold Register.
                // Key names use both TEXT and TXT, so check the exact spelling in ResourceKey
                // before referencing one.
                appLangList.Add(new AppLangResource { Resource = "Register", ResourceKey = ResourceKey.REGISTERTEXTDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "CheckOut", ResourceKey = ResourceKey.CHECKOUTBUTTONTEXTDASHBOARD });
                // The MENUITEMDASHBOARD entries are the dashboard menu labels. The same words
                // appear again under MAINMENU and HOME keys further down, each as its own entry.
                // Renaming a section such as Inventory therefore means changing every key that
                // carries that word.
                appLangList.Add(new AppLangResource { Resource = "User Name", ResourceKey = ResourceKey.USERNAMEMENUITEMDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Orders", ResourceKey = ResourceKey.ORDERSMENUITEMDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Inventory", ResourceKey = ResourceKey.INVENTORYMENUITEMDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Customers", ResourceKey = ResourceKey.CUSTOMERSMENUITEMDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Functions", ResourceKey = ResourceKey.FUNCTIONSMENUITEMDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Discounts", ResourceKey = ResourceKey.DISCOUNTSMENUITEMDASHBOARD });
                // These are the product screen labels. Department text has two keys in this list:
                // DEPARTMENTTEXTPRODUCT here and DEPTTXTPRODUCT in the later product list block,
                // each with its own entry.
                appLangList.Add(new AppLangResource { Resource = "Add to Cart", ResourceKey = ResourceKey.ADDTOCARTBUTTONTEXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Manufacturer", ResourceKey = ResourceKey.MANUFACTURERTEXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Department", ResourceKey = ResourceKey.DEPARTMENTTEXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Description", ResourceKey = ResourceKey.DESCRIPTIONTEXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "SKU", ResourceKey = ResourceKey.SKUTEXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Vendor", ResourceKey = ResourceKey.VENDORTEXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Category", ResourceKey = ResourceKey.CATEGORYTEXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "", ResourceKey = ResourceKey.SEARCHPRODUCTENTRYTEXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Search Product...", ResourceKey = ResourceKey.SEARCHPRODUCTENTRYPLACEHOLDERPRODUCT });
                // These are the product screen's menu entries, including category and promotion
                // labels such as Shoes and 50% Discount. They are fixed text, so the 50 in 50%
                // Discount is only wording, and this method derives no discount amount from it.
                appLangList.Add(new AppLangResource { Resource = "Hot Items", ResourceKey = ResourceKey.HOTITEMSMENUITEMPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Item Discounts", ResourceKey = ResourceKey.ITEMDISCOUNTMENUITEMPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Invoice Discounts", ResourceKey = ResourceKey.SALEDISCOUNTMENUITEMPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Shoes", ResourceKey = ResourceKey.SHOESMENUITEMPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Cloths", ResourceKey = ResourceKey.CLOTHSMENUITEMPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Sunday Special", ResourceKey = ResourceKey.SUNDAYSPECIALMENUITEMPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "50% Discount", ResourceKey = ResourceKey.DISCOUNT50MENUITEMPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Clearance Sale", ResourceKey = ResourceKey.CLEARANCESALEMENUITEMPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "More...", ResourceKey = ResourceKey.MOREMENUITEMPRODUCT });
                // These are the cart entries. DISCOUNTTEXTCART holds the plural Discounts, while
                // the customer and invoice discount keys later hold Discount. Each key carries its
                // own wording, and no text is shared between keys.
                appLangList.Add(new AppLangResource { Resource = "Sub Total", ResourceKey = ResourceKey.SUBTOTALTEXTCART });
                appLangList.Add(new AppLangResource { Resource = "Charge", ResourceKey = ResourceKey.CHARGEBUTTONTEXTCART });
                appLangList.Add(new AppLangResource { Resource = "Discounts", ResourceKey = ResourceKey.DISCOUNTTEXTCART });
                appLangList.Add(new AppLangResource { Resource = "Order", ResourceKey = ResourceKey.ORDERTEXTCART });
                appLangList.Add(new AppLangResource { Resource = "Save", ResourceKey = ResourceKey.SAVEBUTTONTEXTCART });
                appLangList.Add(new AppLangResource { Resource = "Tax", ResourceKey = ResourceKey.TAXTEXTCART });
                appLangList.Add(new AppLangResource { Resource = "Search Customer", ResourceKey = ResourceKey.SEARCHCUSTOMERTEXTCART });
                // These are the main menu entries. MAINMENIINVOICE is the ResourceKey member name
                // as it stands, and any code that looks up this entry must use that exact name.
                // Its text is Invoices.
                appLangList.Add(new AppLangResource { Resource = "Log Out", ResourceKey = ResourceKey.MAINMENULOGOUT });
                appLangList.Add(new AppLangResource { Resource = "Menu", ResourceKey = ResourceKey.MAINMENUMENU });
                appLangList.Add(new AppLangResource { Resource = "Home", ResourceKey = ResourceKey.MAINMENUHOME });
                appLangList.Add(new AppLangResource { Resource = "Create Invoice", ResourceKey = ResourceKey.MAINMENUINVOICECREATION });
                appLangList.Add(new AppLangResource { Resource = "Inventory", ResourceKey = ResourceKey.MAINMENUINVENTORY });
                appLangList.Add(new AppLangResource { Resource = "Customers", ResourceKey = ResourceKey.MAINMENUCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Invoices", ResourceKey = ResourceKey.MAINMENIINVOICE });
                appLangList.Add(new AppLangResource { Resource = "Dashboard", ResourceKey = ResourceKey.MAINMENUDASHBOARD });
                appLangList.Add(new AppLangResource { Resource = "Discounts", ResourceKey = ResourceKey.MAINMENUDISCOUNT });
                appLangList.Add(new AppLangResource { Resource = "Settings", ResourceKey = ResourceKey.MAINMENUSETTING });
                // Settings entries run from here to TCPCLIENTTXTSETTING. After the save and page
                // title entries, the first group names the setting sections, such as Business,
                // Location and Register. The next group, starting at BUSINFOTXTSETTING, gives each
                // section's configuration title. After that come the field labels inside the
                // sections.
                appLangList.Add(new AppLangResource { Resource = "Save", ResourceKey = ResourceKey.SAVETXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Settings", ResourceKey = ResourceKey.PAGETITLESETTING });
                appLangList.Add(new AppLangResource { Resource = "Business", ResourceKey = ResourceKey.BUSINESSTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Location", ResourceKey = ResourceKey.LOCATIONTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Register", ResourceKey = ResourceKey.REGISTERTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Invoice Handling", ResourceKey = ResourceKey.INVOICEHANDTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Tax", ResourceKey = ResourceKey.TAXTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Printing", ResourceKey = ResourceKey.PRINTINGTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Cash Drawer", ResourceKey = ResourceKey.CASHDRAWERTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Cash Drop", ResourceKey = ResourceKey.CASHDROPTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Security", ResourceKey = ResourceKey.SECURITYTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Tender", ResourceKey = ResourceKey.TENDERTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "VTI", ResourceKey = ResourceKey.VTITXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Language", ResourceKey = ResourceKey.LANGTXTSETTING });
                // Each of the twelve section labels above has one configuration title here, in the
                // same order, from Business with Business Info through Language with its
                // configuration entry. Adding a section means adding both entries, and keeping the
                // two orders matched makes the pairing easy to check.
                appLangList.Add(new AppLangResource { Resource = "Business Info", ResourceKey = ResourceKey.BUSINFOTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Location Info", ResourceKey = ResourceKey.LOCINFOTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Register Info", ResourceKey = ResourceKey.REGINFOTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Invoice Configuration", ResourceKey = ResourceKey.INVHANDCONFIGTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Tax Configuration", ResourceKey = ResourceKey.TAXCONFIGTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Printing Configuration", ResourceKey = ResourceKey.PRINTINGCONFIGTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Cash Drawer Configuration", ResourceKey = ResourceKey.CASHDRAWCONFIGTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Cash Drop configuration", ResourceKey = ResourceKey.CASHDROPCONFIGTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Security Configuration", ResourceKey = ResourceKey.SECURITYCONFIGTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Tender Configuration", ResourceKey = ResourceKey.TNDRCONFIGTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "VTI Configuration", ResourceKey = ResourceKey.VTICONFIGTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Language Configuartion", ResourceKey = ResourceKey.LANGCONFIGTXTSETTING });
                // These are the location and register field labels. PHONETXTSETTING and
                // CITYTXTSETTING repeat wording used later by PHONETXTCUSTOMERS and
                // CITYTXTCUSTOMERS. They are separate keys, so changing one screen's label does
                // not change the other's.
                appLangList.Add(new AppLangResource { Resource = "Location Name", ResourceKey = ResourceKey.LOCNAMETXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Phone No.", ResourceKey = ResourceKey.PHONETXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Address", ResourceKey = ResourceKey.ADDRESSTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "City", ResourceKey = ResourceKey.CITYTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "State", ResourceKey = ResourceKey.STATETXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Zip Code", ResourceKey = ResourceKey.ZIPTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Country", ResourceKey = ResourceKey.COUNTRYTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Register Name", ResourceKey = ResourceKey.REGNAMETXTSETTING });
                // These are the printer settings labels: printer name, type, device choice, IP
                // address and port. They are captions only, and the address and port values
                // themselves are not held in this table.
                appLangList.Add(new AppLangResource { Resource = "Printer", ResourceKey = ResourceKey.PRINTERTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Printer Name", ResourceKey = ResourceKey.PRINTERNAMETXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Type", ResourceKey = ResourceKey.TYPETXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Select Device", ResourceKey = ResourceKey.SELECTDEVICETXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "IP Address", ResourceKey = ResourceKey.IPADDRESSTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Port No.", ResourceKey = ResourceKey.PORTTXTSETTING });
                // These are the limit and permission captions for voids and discounts. Percentage
                // and flat discount limits have separate keys, MAXDISCPERTXTSETTING and
                // MAXDISCFLATTXTSETTING, so each caption can state its own unit.
                appLangList.Add(new AppLangResource { Resource = "Cash Void Limit", ResourceKey = ResourceKey.CASHVOIDLMTTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Max Discount Percentage", ResourceKey = ResourceKey.MAXDISCPERTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Max Discount Flat", ResourceKey = ResourceKey.MAXDISCFLATTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Max Line Item Price", ResourceKey = ResourceKey.MAXLINITMPRTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Allow Item Discount", ResourceKey = ResourceKey.ALLOWITMDISCTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Allow Invoice Discount", ResourceKey = ResourceKey.ALLOWINVDISCTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Override Item Discount If Invoice Discount Applies", ResourceKey = ResourceKey.OVERRIDEITMDISCTXTSETTING });
                // These are three tax-rate captions, numbered 1 to 3 in both key and text. The
                // validation messages further down name only Tax 1, through TAX1REQVALIDATION and
                // TAX1ONLYDIGITVALIDATION.
                appLangList.Add(new AppLangResource { Resource = "Tax Rate 1", ResourceKey = ResourceKey.TAXRATE1TXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Tax Rate 2", ResourceKey = ResourceKey.TAXRATE2TXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Tax Rate 3", ResourceKey = ResourceKey.TAXRATE3TXTSETTING });
                // These are the printing switches. Each Enable caption matches one printing case:
                // receipts, electronic payments, cash drops and payouts. The cash-drawer group
                // below uses three of the same events, a cash transaction, a cash drop and a
                // payout, as triggers for opening the drawer.
                appLangList.Add(new AppLangResource { Resource = "Enable Receipt Printing", ResourceKey = ResourceKey.ENABLERECPRINTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Enable Electronic Payment Printing", ResourceKey = ResourceKey.ENABLEELECPAYPRINTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Enable Cash Drop Printing", ResourceKey = ResourceKey.ENABLECASHDROPPRINTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Enable Payout Printing", ResourceKey = ResourceKey.ENABLEPAYOUTPRINTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Show Void Items on Receipt Printing", ResourceKey = ResourceKey.SHOWVOIDITMSONRECTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Footer Text", ResourceKey = ResourceKey.FOOTERTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Use Cash Drawer", ResourceKey = ResourceKey.USECASHDRAWTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Open Cash Drawer on Cash Transaction", ResourceKey = ResourceKey.OPNCASHDRAWONCASHTRANTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Open Cash Drawer on Cash Drop", ResourceKey = ResourceKey.OPNCASHDRAWONCASHDROPTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Open Cash Drawer on Payout", ResourceKey = ResourceKey.OPNCASHDRAWONPAYOUTTXTSETTING });
                // CASHDROPTHRESTXTSETTING and CASHDROPWARNINLIMTTXTSETTING caption two separate
                // values. These entries are captions only, and no threshold is compared or checked
                // in this method.
                appLangList.Add(new AppLangResource { Resource = "Cash Drop Threshold", ResourceKey = ResourceKey.CASHDROPTHRESTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Cash Drop Warning Limit", ResourceKey = ResourceKey.CASHDROPWARNINLIMTTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Lock invoice Creation At", ResourceKey = ResourceKey.LOCKINVCREATIONTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Enable Login By Username/Password", ResourceKey = ResourceKey.ENABLELOGINUPTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Enable Login By Cashier Card", ResourceKey = ResourceKey.ENABLELOGINCARDTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Enable Login By FingerPrint", ResourceKey = ResourceKey.ENABLELOGINFPTXTSETTING });
                // The tender settings list the allowed payment kinds. Cash, debit card and credit
                // card also appear as checkout labels under their own keys (CASHRDBCHECKOUT,
                // DEBITCRDRDBCHECKOUT, CREDITCRDRDBCHECKOUT). Checks have a setting caption here
                // but no checkout entry in this list.
                appLangList.Add(new AppLangResource { Resource = "Allow Cash Transaction", ResourceKey = ResourceKey.ALLOWCASHTRANSTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Allow Debit Card Transaction", ResourceKey = ResourceKey.ALLOWDEBITCARDTRANSTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Allow Credit Card Transaction", ResourceKey = ResourceKey.ALLOWCREDITCARDTRANSTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "Allow Checks", ResourceKey = ResourceKey.ALLOWCHECKSTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "VTI Method", ResourceKey = ResourceKey.VTIMETHODTXTSETTING });
                appLangList.Add(new AppLangResource { Resource = "TCP Client", ResourceKey = ResourceKey.TCPCLIENTTXTSETTING });
                // These are the home screen tiles. GOTODASHBOARDTXTHOME holds just Dashboard, so
                // the key name and the text differ. Lookups go by key, so the text can change
                // without touching the key.
                appLangList.Add(new AppLangResource { Resource = "Customers", ResourceKey = ResourceKey.CUSTOMERSTXTHOME });
                appLangList.Add(new AppLangResource { Resource = "Invoices", ResourceKey = ResourceKey.INVOICESTXTHOME });
                appLangList.Add(new AppLangResource { Resource = "Discounts", ResourceKey = ResourceKey.DISCOUNTSTXTHOME });
                appLangList.Add(new AppLangResource { Resource = "Drop Cash", ResourceKey = ResourceKey.DROPCASHTXTHOME });
                appLangList.Add(new AppLangResource { Resource = "Payout", ResourceKey = ResourceKey.PAYOUTTXTHOME });
                appLangList.Add(new AppLangResource { Resource = "Settings", ResourceKey = ResourceKey.SETTINGSTXTHOME });
                appLangList.Add(new AppLangResource { Resource = "Logout", ResourceKey = ResourceKey.LOGOUTTXTHOME });
                appLangList.Add(new AppLangResource { Resource = "Create Invoice", ResourceKey = ResourceKey.CREATEINVOICETXTHOME });
                appLangList.Add(new AppLangResource { Resource = "Inventory", ResourceKey = ResourceKey.INVENTORYTXTHOME });
                appLangList.Add(new AppLangResource { Resource = "Dashboard", ResourceKey = ResourceKey.GOTODASHBOARDTXTHOME });
                // These are the customer screen entries. ZIPTXTCUSTOMERS holds Postal Code while
                // ZIPTXTSETTING holds Zip Code, so the two screens keep separate wording for the
                // same kind of field.
                appLangList.Add(new AppLangResource { Resource = "Add Customer", ResourceKey = ResourceKey.ADDCUSTBTNCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Cashier", ResourceKey = ResourceKey.CASHIERTXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "City", ResourceKey = ResourceKey.CITYTXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Create Invoice", ResourceKey = ResourceKey.CREATEINVOICEBTNCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Customer Detail", ResourceKey = ResourceKey.CUSTDETAILTITLECUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Date", ResourceKey = ResourceKey.DATETXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Detail", ResourceKey = ResourceKey.DETAILTXTCUSTOMERS });
                // DEACTIVETXTCUSTOMERS is the caption for the deactivate action.
                // SUREDEACTIVECUSALERT in the alert group holds the confirmation question that
                // refers to the same action, as a separate entry.
                appLangList.Add(new AppLangResource { Resource = "Deactive", ResourceKey = ResourceKey.DEACTIVETXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Discount", ResourceKey = ResourceKey.DISCOUNTTXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Email Address", ResourceKey = ResourceKey.EMAILTXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "First Name", ResourceKey = ResourceKey.FIRSTNAMETXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Grand Total", ResourceKey = ResourceKey.GRANDTOTALCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Image", ResourceKey = ResourceKey.IMAGETXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Invoice No.", ResourceKey = ResourceKey.INVNOTXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Last Name", ResourceKey = ResourceKey.LASTNAMETXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Name", ResourceKey = ResourceKey.NAMETXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Customers", ResourceKey = ResourceKey.PAGETITLECUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Phone No.", ResourceKey = ResourceKey.PHONETXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Purchase Level", ResourceKey = ResourceKey.PURCHASELVLTXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Save", ResourceKey = ResourceKey.SAVEBTNCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Search Customer...", ResourceKey = ResourceKey.SEARCHCUSPLACEHOLDERCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Status", ResourceKey = ResourceKey.STATUSTXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Sub Total", ResourceKey = ResourceKey.SUBTOTALTXTCUSTOMERS });
                appLangList.Add(new AppLangResource { Resource = "Postal Code", ResourceKey = ResourceKey.ZIPTXTCUSTOMERS });
                // BYPHONETXTCUSTOMERS labels the search-by-phone choice. The picker keys on the
                // invoice and discount screens (BYINVIDPKRINVOICES, BYCUSPHONEPKRINVOICES,
                // BYNAMEPKRDISCOUNTS) use PKR in their names for the same kind of choice.
                appLangList.Add(new AppLangResource { Resource = "By Phone", ResourceKey = ResourceKey.BYPHONETXTCUSTOMERS });
                // Invoice list entries come first, and the invoice detail screen entries start at
                // INVDETAILTXTINVOICES. The detail labels carry a trailing colon in the text
                // itself, such as Status: and Tax:, so anything displaying them should not add
                // another. The list column labels above have no colon.
                appLangList.Add(new AppLangResource { Resource = "Invoices", ResourceKey = ResourceKey.PAGETITLEINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Search Invoice...", ResourceKey = ResourceKey.SEARCHINVOICEPLACEHOLDERINVOICES });
                appLangList.Add(new AppLangResource { Resource = "By Invoice Id", ResourceKey = ResourceKey.BYINVIDPKRINVOICES });
                appLangList.Add(new AppLangResource { Resource = "By Customer Phone", ResourceKey = ResourceKey.BYCUSPHONEPKRINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Invoice No.", ResourceKey = ResourceKey.INVNOTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Status", ResourceKey = ResourceKey.STATUSTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Date", ResourceKey = ResourceKey.DATETXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Sub Total", ResourceKey = ResourceKey.SUBTOTALTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Discount", ResourceKey = ResourceKey.DISCTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Grand Total", ResourceKey = ResourceKey.GRNDTOTALTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Cashier", ResourceKey = ResourceKey.CASHIERTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Detail", ResourceKey = ResourceKey.DETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Print Invoice", ResourceKey = ResourceKey.PRINTINVTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Return invoice", ResourceKey = ResourceKey.RETURNINVTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Invoice Detail", ResourceKey = ResourceKey.INVDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "invoice#:", ResourceKey = ResourceKey.INVNODETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Customer Name:", ResourceKey = ResourceKey.CUSNAMEDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Status:", ResourceKey = ResourceKey.STATUSDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Cashier:", ResourceKey = ResourceKey.CASHIERDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Sub Total:", ResourceKey = ResourceKey.SUBTOTALDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Discount:", ResourceKey = ResourceKey.DISCOUNTDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Grand total:", ResourceKey = ResourceKey.GRANDTOTALDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Created Date:", ResourceKey = ResourceKey.CREATEDDATEDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Time:", ResourceKey = ResourceKey.TIMEDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Station:", ResourceKey = ResourceKey.STATIONDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Item Count:", ResourceKey = ResourceKey.ITEMCOUNTDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Tax:", ResourceKey = ResourceKey.TAXDETAILTXTINVOICES });
                // These are the column headers for the detail screen's item table and tender
                // table. By its wording, NOITEMSDETAILTXTINVOICES is the text for an invoice that
                // has no lines.
                appLangList.Add(new AppLangResource { Resource = "Item", ResourceKey = ResourceKey.ITEMDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Item Type", ResourceKey = ResourceKey.ITEMTYPEDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Price", ResourceKey = ResourceKey.PRICEDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "QTY", ResourceKey = ResourceKey.QTYDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Total", ResourceKey = ResourceKey.TOTALDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Tender Type", ResourceKey = ResourceKey.TENDERTYPEDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Amount", ResourceKey = ResourceKey.AMOUNTDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "Balance", ResourceKey = ResourceKey.BALANCEDETAILTXTINVOICES });
                appLangList.Add(new AppLangResource { Resource = "No Items", ResourceKey = ResourceKey.NOITEMSDETAILTXTINVOICES });
                // These are the discount list and editor entries. The asterisk in Discount Name*,
                // Discount Type* and Discount Value* is part of the stored text and is not added
                // by this method. The validation texts for the same fields are
                // DISNAMEREQVALIDATION, DISTYPEREQVALIDATION and VALUENOTZEROVALIDATION.
                appLangList.Add(new AppLangResource { Resource = "Discounts", ResourceKey = ResourceKey.PAGETITLEDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "Search Discount...", ResourceKey = ResourceKey.SEARCHDISCOUNTPLACEHOLDERDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "By Name", ResourceKey = ResourceKey.BYNAMEPKRDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "Add Discount", ResourceKey = ResourceKey.ADDDISCBTNDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "Name", ResourceKey = ResourceKey.NAMETXTDISCOUNTS });
                // DISCTYPETXTDISCOUNT and VALUETXTDISCOUNT end in DISCOUNT while their neighbours
                // end in DISCOUNTS. Both spellings are distinct ResourceKey members, and
                // DISCTYPETXTDISCOUNTS is added separately a few lines down.
                appLangList.Add(new AppLangResource { Resource = "Discount Type", ResourceKey = ResourceKey.DISCTYPETXTDISCOUNT });
                appLangList.Add(new AppLangResource { Resource = "Value", ResourceKey = ResourceKey.VALUETXTDISCOUNT });
                appLangList.Add(new AppLangResource { Resource = "Add / Edit Discount", ResourceKey = ResourceKey.ADDEDITDISCTXTDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "Discount Name*", ResourceKey = ResourceKey.DISCNAMETXTDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "Discount Type*", ResourceKey = ResourceKey.DISCTYPETXTDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "Discount Value*", ResourceKey = ResourceKey.DISCVALUETXTDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "Save", ResourceKey = ResourceKey.SAVEBTNDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "Detail", ResourceKey = ResourceKey.DETAILBTNDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "Edit", ResourceKey = ResourceKey.EDITBTNDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "Delete", ResourceKey = ResourceKey.DELETEBTNDISCOUNTS });
                appLangList.Add(new AppLangResource { Resource = "OK", ResourceKey = ResourceKey.OKBTNDISCOUNTS });
                // These are the drop cash screen entries, including Back and Clear for its entry
                // pad. Amount* carries the same required marker in its text as the payout amount
                // further down.
                appLangList.Add(new AppLangResource { Resource = "Drop Cash", ResourceKey = ResourceKey.PAGETITLEDROPCASH });
                appLangList.Add(new AppLangResource { Resource = "Amount*", ResourceKey = ResourceKey.AMOUNTTXTDROPCASH });
                appLangList.Add(new AppLangResource { Resource = "Back", ResourceKey = ResourceKey.BACKTXTDROPCASH });
                appLangList.Add(new AppLangResource { Resource = "Clear", ResourceKey = ResourceKey.CLEARTXTDROPCASH });
                appLangList.Add(new AppLangResource { Resource = "Open Drawer", ResourceKey = ResourceKey.OPENDRAWERBTNDROPCASH });
                appLangList.Add(new AppLangResource { Resource = "Cancel", ResourceKey = ResourceKey.CANCELBTNDROPCASH });
                appLangList.Add(new AppLangResource { Resource = "Submit", ResourceKey = ResourceKey.SUBMITBTNDROPCASH });
                // The payout entries mirror drop cash, with an added Reason* field and an invoice
                // number. Submit and Cancel are added here in the opposite order to drop cash,
                // which changes only their positions in the list.
                appLangList.Add(new AppLangResource { Resource = "Payout", ResourceKey = ResourceKey.PAGETITLEPAYOUT });
                appLangList.Add(new AppLangResource { Resource = "Reason*", ResourceKey = ResourceKey.REASONTXTPAYOUT });
                appLangList.Add(new AppLangResource { Resource = "Amount*", ResourceKey = ResourceKey.AMOUNTTXTPAYOUT });
                appLangList.Add(new AppLangResource { Resource = "Invoice No.", ResourceKey = ResourceKey.INVNOTXTPAYOUT });
                appLangList.Add(new AppLangResource { Resource = "Open Drawer", ResourceKey = ResourceKey.OPENDRAWERBTNPAYOUT });
                appLangList.Add(new AppLangResource { Resource = "Submit", ResourceKey = ResourceKey.SUBMITBTNPAYOUT });
                appLangList.Add(new AppLangResource { Resource = "Cancel", ResourceKey = ResourceKey.CANCELBTNPAYOUT });
                // These are the validation messages. The numbers in the text, such as 10 digits
                // for a phone number and 5 digits for a zip code, are wording only. This method
                // checks no input, so changing a number here changes what is shown but no rule.
                appLangList.Add(new AppLangResource { Resource = "First Name is Required", ResourceKey = ResourceKey.FIRSTNAMEREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Last Name is Required", ResourceKey = ResourceKey.LASTNAMEREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Phone No. is Required", ResourceKey = ResourceKey.PHONEREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Phone Number must have 10 digits", ResourceKey = ResourceKey.PHONEDIGITVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Please Enter Valid Phone Number", ResourceKey = ResourceKey.VALIDPHONEVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Zip Code is Required", ResourceKey = ResourceKey.ZIPREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Zip Code should have 5 digits", ResourceKey = ResourceKey.ZIPDIGITVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Zip Code Only Contains Digits", ResourceKey = ResourceKey.ZIPONLYDIGITVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Email Address is Required", ResourceKey = ResourceKey.EMAILREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Please Enter Valid Email Address", ResourceKey = ResourceKey.VALIDEMAILVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "City is Required", ResourceKey = ResourceKey.CITYREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Discount Name is Required", ResourceKey = ResourceKey.DISNAMEREQVALIDATION });
                // VALUENOTZEROVALIDATION and VALUMUSTGREATERZEROVALIDATION hold the same text.
                // They are separate keys, and each needs its own entry for a lookup by that key to
                // find text.
                appLangList.Add(new AppLangResource { Resource = "Value must be greater than 0", ResourceKey = ResourceKey.VALUENOTZEROVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Discount Type is Required", ResourceKey = ResourceKey.DISTYPEREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Location Name is Required", ResourceKey = ResourceKey.LOCNAMEREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Address is Required", ResourceKey = ResourceKey.ADDRESSREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "State is Required", ResourceKey = ResourceKey.STATEREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Country is Required", ResourceKey = ResourceKey.COUNTRYREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Register Name is Required", ResourceKey = ResourceKey.REGNAMEREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Tax 1 is Required", ResourceKey = ResourceKey.TAX1REQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Tax 1 must be digit", ResourceKey = ResourceKey.TAX1ONLYDIGITVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Business is Required", ResourceKey = ResourceKey.BUSINESSREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Location is Required", ResourceKey = ResourceKey.LOCREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Register is Required", ResourceKey = ResourceKey.REGREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Reason is Required", ResourceKey = ResourceKey.REASONREQVALIDATION });
                appLangList.Add(new AppLangResource { Resource = "Value must be greater than 0", ResourceKey = ResourceKey.VALUMUSTGREATERZEROVALIDATION });
                // These are the alert titles, prompts and button labels. Several texts repeat ones
                // elsewhere, such as Alert under ERRORTITLEALERT and OK under OKBTNDISCOUNTS, and
                // each is stored as its own entry.
                appLangList.Add(new AppLangResource { Resource = "Alert", ResourceKey = ResourceKey.ALERTALERT });
                appLangList.Add(new AppLangResource { Resource = "Please Provide all Required Fields", ResourceKey = ResourceKey.REQUIREDFIELDSALERT });
                appLangList.Add(new AppLangResource { Resource = "OK", ResourceKey = ResourceKey.OKALERT });
                appLangList.Add(new AppLangResource { Resource = "Please Provide Valid Link", ResourceKey = ResourceKey.VALIDLINKALERT });
                appLangList.Add(new AppLangResource { Resource = "Please Select Business First", ResourceKey = ResourceKey.SELECTBUSINESSALERT });
                appLangList.Add(new AppLangResource { Resource = "Please Select Location First", ResourceKey = ResourceKey.SELECTLOCALERT });
                appLangList.Add(new AppLangResource { Resource = "Please Select Register First,", ResourceKey = ResourceKey.SELECTREGALERT });
                appLangList.Add(new AppLangResource { Resource = "Please try again", ResourceKey = ResourceKey.TRYAGAINALERT });
                appLangList.Add(new AppLangResource { Resource = "Information", ResourceKey = ResourceKey.INFOALERT });
                appLangList.Add(new AppLangResource { Resource = "Please enter email and password", ResourceKey = ResourceKey.ENTEREMAILPASSWORDALERT });
                appLangList.Add(new AppLangResource { Resource = "Please Complete Business Setup on Dashboard first!", ResourceKey = ResourceKey.COMPLETEBUSINESSSETUPALERT });
                appLangList.Add(new AppLangResource { Resource = "Username or Password is Incorrect!", ResourceKey = ResourceKey.INCORRECTUSERNAMEPASSWORDALERT });
                appLangList.Add(new AppLangResource { Resource = "Please enter 10 digits", ResourceKey = ResourceKey.ENTER10DIGITSALERT });
                appLangList.Add(new AppLangResource { Resource = "No Customer Found!", ResourceKey = ResourceKey.NOCUSFOUNDALERT });
                appLangList.Add(new AppLangResource { Resource = "Something went wrong!", ResourceKey = ResourceKey.WENTWRONGALERT });
                appLangList.Add(new AppLangResource { Resource = "No Invoice Found!", ResourceKey = ResourceKey.NOINVFOUNDALERT });
                appLangList.Add(new AppLangResource { Resource = "Unauthorized Access!", ResourceKey = ResourceKey.UNAUTHORIZEALERT });
                appLangList.Add(new AppLangResource { Resource = "No Product Found!", ResourceKey = ResourceKey.NOPRODUCTFOUNDALERT });
                appLangList.Add(new AppLangResource { Resource = "please enter valid search", ResourceKey = ResourceKey.ENTERVALIDSEARCHALERT });
                appLangList.Add(new AppLangResource { Resource = "You dont have permission to add item discount", ResourceKey = ResourceKey.NOPERMISSIONITEMDISALERT });
                appLangList.Add(new AppLangResource { Resource = "Please select item first.", ResourceKey = ResourceKey.SELECTITEMFIRSTALERT });
                appLangList.Add(new AppLangResource { Resource = "This discount does not applicable to selected item", ResourceKey = ResourceKey.DISNOTAPPLICABLETOITEMALERT });
                appLangList.Add(new AppLangResource { Resource = "You dont have permission to add invoice discount", ResourceKey = ResourceKey.NOPERMISSIONINVDISALERT });
                appLangList.Add(new AppLangResource { Resource = "This discount does not applicable to current invoice", ResourceKey = ResourceKey.DISNOTAPPLICABLETOINVALERT });
                appLangList.Add(new AppLangResource { Resource = "Something went wrong! Please try to login again", ResourceKey = ResourceKey.WENTWRONGLOGINAGAINALERT });
                // By their wording, these entries are confirmation questions. The button captions
                // that fit such prompts, YESALERT, NOALERT, CANCELALERT and SIGNOUTALERT, come
                // near the end of this group.
                appLangList.Add(new AppLangResource { Resource = "Are you sure?", ResourceKey = ResourceKey.AREYOUSUREALERT });
                appLangList.Add(new AppLangResource { Resource = "Please do cash drop...", ResourceKey = ResourceKey.DOCASHDROPALERT });
                appLangList.Add(new AppLangResource { Resource = "Are you sure, you want to deactive this customer?", ResourceKey = ResourceKey.SUREDEACTIVECUSALERT });
                appLangList.Add(new AppLangResource { Resource = "Are you sure, you want to delete this discount?", ResourceKey = ResourceKey.SUREDELETEDISALERT });
                appLangList.Add(new AppLangResource { Resource = "Please complete on going invoice first.Do you want to go to Invoice Creation Screen?", ResourceKey = ResourceKey.COMPLETEINVFIRSTALERT });
                appLangList.Add(new AppLangResource { Resource = "Are you sure, you want to sign out?", ResourceKey = ResourceKey.SURESIGNOUTALERT });
                appLangList.Add(new AppLangResource { Resource = "Are you sure, you want to delete this?", ResourceKey = ResourceKey.SUREDELETETHISALERT });
                // These are the connection and server messages. NOINTERNETACCESSALERT,
                // TIMEOUTOCCUREDALERT and SERVERERRORALERT read as full sentences, while the
                // ERRORPA entries at the end hold short forms of similar states, such as No
                // Internet and Time out.
                appLangList.Add(new AppLangResource { Resource = "No Internet Access...", ResourceKey = ResourceKey.NOINTERNETACCESSALERT });
                appLangList.Add(new AppLangResource { Resource = "You are not Authorized!", ResourceKey = ResourceKey.NOTAUTHORIZEDALERT });
                appLangList.Add(new AppLangResource { Resource = "Success", ResourceKey = ResourceKey.SUCCESSALERT });
                appLangList.Add(new AppLangResource { Resource = "Server Error! Please try again later...", ResourceKey = ResourceKey.SERVERERRORALERT });
                appLangList.Add(new AppLangResource { Resource = "Time Out has occured...", ResourceKey = ResourceKey.TIMEOUTOCCUREDALERT });
                appLangList.Add(new AppLangResource { Resource = "Internal Error! Please contact to administrator...", ResourceKey = ResourceKey.INTERNALERRORALERT });
                appLangList.Add(new AppLangResource { Resource = "Confirm", ResourceKey = ResourceKey.CONFIRMALERT });
                appLangList.Add(new AppLangResource { Resource = "Yes", ResourceKey = ResourceKey.YESALERT });
                appLangList.Add(new AppLangResource { Resource = "No", ResourceKey = ResourceKey.NOALERT });
                appLangList.Add(new AppLangResource { Resource = "Cancel", ResourceKey = ResourceKey.CANCELALERT });
                appLangList.Add(new AppLangResource { Resource = "Sign Out", ResourceKey = ResourceKey.SIGNOUTALERT });
                // These are the product list entries. SEARCHPLACEHOLDERPRODUCT here and
                // SEARCHTXTADDPROD in the add-product block hold the same text. IMAGETXTPRODUCT,
                // NAMETXTPRODUCT, DEPTTXTPRODUCT, QTYTXTPRODUCT and PRICETXTPRODUCT also match
                // their ADDPROD counterparts word for word, but each is a separate entry.
                appLangList.Add(new AppLangResource { Resource = "Search Product/Barcode/SKU", ResourceKey = ResourceKey.SEARCHPLACEHOLDERPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Image", ResourceKey = ResourceKey.IMAGETXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Name", ResourceKey = ResourceKey.NAMETXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Department", ResourceKey = ResourceKey.DEPTTXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Quantity", ResourceKey = ResourceKey.QTYTXTPRODUCT });
                appLangList.Add(new AppLangResource { Resource = "Sale Price", ResourceKey = ResourceKey.PRICETXTPRODUCT });
                // These are the checkout entries. The summary labels end in a space and a colon in
                // the text itself, such as Sub Total : and Change :, so a value shown after them
                // follows that colon.
                appLangList.Add(new AppLangResource { Resource = "Check Out", ResourceKey = ResourceKey.PAGETITLECHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Select Payment Method", ResourceKey = ResourceKey.SELPAYMETHODTXTCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Cash", ResourceKey = ResourceKey.CASHRDBCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Credit Card", ResourceKey = ResourceKey.CREDITCRDRDBCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Debit Card", ResourceKey = ResourceKey.DEBITCRDRDBCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Back", ResourceKey = ResourceKey.BACKBTNCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Clear", ResourceKey = ResourceKey.CLEARBTNCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Autofill", ResourceKey = ResourceKey.AUTOFILBTNCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Order Summary", ResourceKey = ResourceKey.ORDRYSMRYTXTCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Total Items :", ResourceKey = ResourceKey.TOTALITEMTXTCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Sub Total :", ResourceKey = ResourceKey.SUBTOTALTXTCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Total Discount :", ResourceKey = ResourceKey.TOTLDISCTXTCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Total Tax :", ResourceKey = ResourceKey.TOTLTAXTXTCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Grand Total :", ResourceKey = ResourceKey.GRNDTOTLTXTCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "Change :", ResourceKey = ResourceKey.CHANGETXTCHECKOUT });
                appLangList.Add(new AppLangResource { Resource = "PROCESS", ResourceKey = ResourceKey.PROCESSTXTCHECKOUT });
                // These are the add department entries. PAGETITLEADDDEPT and ADDDEPTTXTADDDEPT
                // share the text Add Department under two keys, one for the page title and one for
                // the action, as their names show.
                appLangList.Add(new AppLangResource { Resource = "Add Department", ResourceKey = ResourceKey.PAGETITLEADDDEPT });
                appLangList.Add(new AppLangResource { Resource = "Search Department...", ResourceKey = ResourceKey.SEARCHTXTADDDEPT });
                appLangList.Add(new AppLangResource { Resource = "Department Name", ResourceKey = ResourceKey.DEPTNAMETXTADDDEPT });
                appLangList.Add(new AppLangResource { Resource = "Add Department", ResourceKey = ResourceKey.ADDDEPTTXTADDDEPT });
                // These are the add discount entries. DISCTYPETXTADDTXT ends in ADDTXT rather than
                // ADDDISC like its neighbours, and it must be referenced by that exact name.
                appLangList.Add(new AppLangResource { Resource = "Add Discount", ResourceKey = ResourceKey.PAGETITLEADDDISC });
                appLangList.Add(new AppLangResource { Resource = "Search Discount...", ResourceKey = ResourceKey.SEARCHDISCTXTADDDISC });
                appLangList.Add(new AppLangResource { Resource = "Name", ResourceKey = ResourceKey.NAMETXTADDDISC });
                appLangList.Add(new AppLangResource { Resource = "Discount Type", ResourceKey = ResourceKey.DISCTYPETXTADDTXT });
                appLangList.Add(new AppLangResource { Resource = "Value", ResourceKey = ResourceKey.VALUETXTADDDISC });
                appLangList.Add(new AppLangResource { Resource = "Add Discount", ResourceKey = ResourceKey.ADDDISCTXTADDDISC });
                appLangList.Add(new AppLangResource { Resource = "Add Product", ResourceKey = ResourceKey.PAGETITLEADDPROD });
                appLangList.Add(new AppLangResource { Resource = "Search Product/Barcode/SKU", ResourceKey = ResourceKey.SEARCHTXTADDPROD });
                appLangList.Add(new AppLangResource { Resource = "Image", ResourceKey = ResourceKey.IMAGETXTADDPROD });
                appLangList.Add(new AppLangResource { Resource = "Name", ResourceKey = ResourceKey.NAMETXTADDPROD });
                appLangList.Add(new AppLangResource { Resource = "Department", ResourceKey = ResourceKey.DEPTTXTADDPROD });
                appLangList.Add(new AppLangResource { Resource = "Quantity", ResourceKey = ResourceKey.QTYTXTADDPROD });
                appLangList.Add(new AppLangResource { Resource = "Sale Price", ResourceKey = ResourceKey.PRICETXTADDPROD });
                appLangList.Add(new AppLangResource { Resource = "Add product", ResourceKey = ResourceKey.ADDPRODTXTADDPROD });
                // These are the error dialog titles. Two of the three repeat alert texts,
                // INFOALERT and ALERTALERT, but are stored as separate entries under ERRORTITLE
                // keys.
                appLangList.Add(new AppLangResource { Resource = "Information", ResourceKey = ResourceKey.ERRORTITLEINFO });
                appLangList.Add(new AppLangResource { Resource = "Error", ResourceKey = ResourceKey.ERRORTITLEERROR });
                appLangList.Add(new AppLangResource { Resource = "Alert", ResourceKey = ResourceKey.ERRORTITLEALERT });
                // The ERRORPA entries hold short text for response error codes. Their key suffixes
                // match the ErrorCode strings this method returns: PA0004 on success matches
                // ERRORPA0004 (Success), PA0003 on timeout matches ERRORPA0003 (Time out), and
                // PA0006 in the fallback matches ERRORPA0006 (Exception on client). Changing a
                // code in a return without a matching entry here leaves that code with no text in
                // this list.
                appLangList.Add(new AppLangResource { Resource = "Unauthorized Access", ResourceKey = ResourceKey.ERRORPA0001 });
                // The text for ERRORPA0002 is the digits themselves, not a sentence, and it is
                // returned exactly as written.
                appLangList.Add(new AppLangResource { Resource = "404", ResourceKey = ResourceKey.ERRORPA0002 });
                appLangList.Add(new AppLangResource { Resource = "Time out", ResourceKey = ResourceKey.ERRORPA0003 });
                appLangList.Add(new AppLangResource { Resource = "Success", ResourceKey = ResourceKey.ERRORPA0004 });
                appLangList.Add(new AppLangResource { Resource = "No Internet", ResourceKey = ResourceKey.ERRORPA0005 });
                appLangList.Add(new AppLangResource { Resource = "Exception on client", ResourceKey = ResourceKey.ERRORPA0006 });
                // None of the returns below set PA0001, PA0002, PA0005 or PA0007, but their
                // entries are added all the same.
                appLangList.Add(new AppLangResource { Resource = "Exception on server", ResourceKey = ResourceKey.ERRORPA0007 });

                // On the success path the full list goes back with ErrorCode PA0004 and
                // ResponseCode.Success. Tuple.Create infers Tuple<List<AppLangResource>,
                // CustomResponse>, which matches the declared Task result, so the async method can
                // return it directly.
                return Tuple.Create(appLangList, new CustomResponse { ErrorCode = "PA0004", ResponseCode = ResponseCode.Success, Message = cReq.Code });
            }
            catch (Exception te) when (te is TimeoutException || te is TaskCanceledException)
            {
                // On the timeout path, a TimeoutException or TaskCanceledException that passes the
                // when filter returns the same list object, with the entries added before the
                // fault, marked PA0003 and ResponseCode.TimeOut. This handler comes before the
                // general catch, so these two exception types never reach the fallback.
                return Tuple.Create(appLangList, new CustomResponse { ErrorCode = "PA0003", ResponseCode = ResponseCode.TimeOut, Message = cReq.Code });
            }
            catch (Exception)
            {
            }

            // Any other exception is caught by the empty handler above, control leaves the try,
            // and execution reaches this line. It returns the list as it stood, with PA0006 and
            // ResponseCode.InternalError. The success and timeout paths have already returned, so
            // this line runs only after the general catch.
            return Tuple.Create(appLangList, new CustomResponse { ErrorCode = "PA0006", ResponseCode = ResponseCode.InternalError, Message = cReq.Code });
        }
    }
}
