using POSCrossApp.Models.RealmModels;

namespace POSCrossApp.Models
{
    /// <summary>
    /// A product as the product lists and searches return it.
    /// </summary>
    public class ProductItem : Product
    {
    }
}
