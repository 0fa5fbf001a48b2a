namespace POSCrossApp.Utilities.Validators.Rules
{
    /// <summary>
    /// Passes when the value reads as a decimal number.
    /// </summary>
    public class IsDecimalRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            return decimal.TryParse(value?.ToString(), out _);
        }
    }
}
