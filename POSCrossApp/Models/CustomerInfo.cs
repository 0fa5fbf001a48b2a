/*
 * Pairs a customer's name with their phone number.
 */
namespace POSCrossApp.Models;

public class CustomerInfo
{
    public string CustomerName { get; set; }
    public string CustomerPhoneNumber { get; set; }
}
