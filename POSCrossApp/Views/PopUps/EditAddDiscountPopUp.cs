using POSCrossApp.CustomControls;

namespace POSCrossApp.Views.PopUps
{
    /// <summary>
    /// The pop-up DiscountPage places and hands to DiscountViewModel; adding and editing a discount
    /// open AddEditDiscountModel, so nothing shows it.
    /// </summary>
    public class EditAddDiscountPopUp : PopUpPage
    {
    }
}
