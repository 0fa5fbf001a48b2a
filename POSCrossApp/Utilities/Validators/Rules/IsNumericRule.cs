using System.Linq;

namespace POSCrossApp.Utilities.Validators.Rules
{
    /// <summary>
    /// Passes when the text is made of digits only.
    /// </summary>
    public class IsNumericRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            string text = value?.ToString();
            return !string.IsNullOrEmpty(text) && text.All(char.IsDigit);
        }
    }
}
