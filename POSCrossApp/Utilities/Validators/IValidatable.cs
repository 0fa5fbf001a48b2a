namespace POSCrossApp.Utilities.Validators
{
    /// <summary>
    /// A value that carries its own validation rules (ValidatableObject).
    /// </summary>
    public interface IValidatable<T>
    {
    }
}
