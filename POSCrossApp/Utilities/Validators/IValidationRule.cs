namespace POSCrossApp.Utilities.Validators
{
    /// <summary>
    /// One check of a ValidatableObject; ValidationMessage is the error shown when Check fails.
    /// </summary>
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; set; }

        bool Check(T value);
    }
}
