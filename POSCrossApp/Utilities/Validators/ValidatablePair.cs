namespace POSCrossApp.Utilities.Validators
{
    /// <summary>
    /// A value entered twice (a new password and its confirmation). Valid when both items pass
    /// their rules and hold the same value.
    /// </summary>
    public class ValidatablePair<T>
    {
        public ValidatableObject<T> Item1 { get; } = new ValidatableObject<T>();

        public ValidatableObject<T> Item2 { get; } = new ValidatableObject<T>();

        public bool Validate()
        {
            bool item1IsValid = Item1.Validate();
            bool item2IsValid = Item2.Validate();
            if (item1IsValid && item2IsValid && !Equals(Item1.Value, Item2.Value))
            {
                Item2.Errors.Add("Passwords do not match.");
                Item2.IsValid = false;
            }
            return Item1.IsValid && Item2.IsValid;
        }
    }
}
