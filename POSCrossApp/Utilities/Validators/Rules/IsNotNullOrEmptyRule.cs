namespace POSCrossApp.Utilities.Validators.Rules
{
    /// <summary>
    /// Passes when the value is not null, empty or white space.
    /// </summary>
    public class IsNotNullOrEmptyRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public bool Check(T value)
        {
            return value != null && !string.IsNullOrWhiteSpace(value.ToString());
        }
    }
}
