using POSCrossApp.Extensions;

namespace POSCrossApp.Utilities.Validators.Rules
{
    /// <summary>
    /// Passes when the text is an e-mail address.
    /// </summary>
    public class IsValidEmailRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            return value != null && value.ToString().IsValidEmail();
        }
    }
}
