/*
 * Declares customer and invoice search enums. The Description attributes hold display text that
 * can differ from the member name, such as Zip code for ZipCode.
 */
using System.ComponentModel;

namespace POSCrossApp.Services
{
    public enum CustomerType
    {
        /// <summary>
        /// All is 0, so a default CustomerType is All.
        /// </summary>
        All = 0,
        Activate,
        Deactivate,
    }

    public enum SearchCustomerType
    {
        [Description("Phone")]
        Phone = 0,
        [Description("Name")]
        Name = 1,
        [Description("Zip code")]
        ZipCode = 2,
    }

    public enum SearchInvoiceType
    {
        [Description("Invoice Id")]
        InvoiceId = 0,
        [Description("Customer Name")]
        CustomerName = 1,
        [Description("Customer Phone")]
        CustomerPhone = 2,
    }
}
