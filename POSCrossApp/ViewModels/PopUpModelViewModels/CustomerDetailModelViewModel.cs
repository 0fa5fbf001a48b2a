using POSCrossApp.Models;

namespace POSCrossApp.ViewModels.PopUpModelViewModels
{
    /// <summary>
    /// Binding context of the customer detail page opened for one given customer.
    /// </summary>
    public class CustomerDetailModelViewModel : BaseViewModel
    {
        public CustomerDetailModelViewModel(Customer customer)
        {
            SelectedCustomer = customer;
        }

        public Customer SelectedCustomer { get; }
    }
}
