using System.Text.RegularExpressions;

namespace POSCrossApp.Utilities.Validators.Rules
{
    /// <summary>
    /// Passes when the phone is written as (123) 456-7890, the form ToFormattedPhone gives.
    /// </summary>
    public class IsValidPhoneRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            return value != null && Regex.IsMatch(value.ToString(), @"^\(\d{3}\) \d{3}-\d{4}$");
        }
    }
}
