namespace POSCrossApp.Utilities.Validators.Rules
{
    /// <summary>
    /// Passes when the value is a number other than zero.
    /// </summary>
    public class IsDecimalZeroRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            return decimal.TryParse(value?.ToString(), out decimal number) && number != 0;
        }
    }
}
