namespace POSCrossApp.Models
{
    /// <summary>
    /// A customer as the customer detail page takes it; it is the customer record.
    /// </summary>
    public class Customer : CRSCustomers
    {
    }
}
