/*
 * A view model that adds nothing to what CrudVMBase provides.
 */
namespace POSCrossApp.ViewModels
{
    public class TestPageViewModel : CrudVMBase
    {
    }
}
