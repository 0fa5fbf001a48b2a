/*
 * Names one discount or tax entry and tags its kind.
 */
namespace POSCrossApp.Models;

public class DiscountTax
{
    public int id { get; set; }
    public string Name { get; set; }
    public DiscountTaxType DiscountTaxType { get; set; }
}
