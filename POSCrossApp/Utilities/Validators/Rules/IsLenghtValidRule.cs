namespace POSCrossApp.Utilities.Validators.Rules
{
    /// <summary>
    /// Passes when the text is MinimunLenght to MaximunLenght characters long (both included).
    /// </summary>
    public class IsLenghtValidRule<T> : IValidationRule<T>
    {
        public string ValidationMessage { get; set; }

        public int MinimunLenght { get; set; }

        public int MaximunLenght { get; set; }

        public bool Check(T value)
        {
            int length = value?.ToString().Length ?? 0;
            return length >= MinimunLenght && length <= MaximunLenght;
        }
    }
}
