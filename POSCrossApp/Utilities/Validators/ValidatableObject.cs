using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace POSCrossApp.Utilities.Validators
{
    /// <summary>
    /// Class ValidatableObject.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <seealso cref="POSCrossApp.Utilities.Validators.IValidatable{T}" />
    /// <seealso cref="System.ComponentModel.INotifyPropertyChanged" />
    public class ValidatableObject<T> : IValidatable<T>, INotifyPropertyChanged
    {

        /// <summary>
        /// The value
        /// </summary>
        private T _value;

        /// <summary>
        /// Current value.
        /// </summary>
        public T Value
        {
            get => _value;
            set
            {
                _value = value;

                // A new value resets IsValid but leaves the previous Errors list in place.
                if (CleanOnChange)
                    IsValid = true;

                OnPropertyChanged(nameof(IsValid));
            }
        }

        /// <summary>
        /// Gets the validations.
        /// </summary>
        /// <value>The validations.</value>
        public List<IValidationRule<T>> Validations { get; } = new List<IValidationRule<T>>();

        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        /// <value>The errors.</value>
        public List<string> Errors { get; set; } = new List<string>();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is valid.
        /// </summary>
        /// <value><c>true</c> if this instance is valid; otherwise, <c>false</c>.</value>
        public bool IsValid { get; set; } = true;

        /// <summary>
        /// Gets or sets a value indicating whether [clean on change].
        /// </summary>
        /// <value><c>true</c> if [clean on change]; otherwise, <c>false</c>.</value>
        public bool CleanOnChange { get; set; } = true;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Executes all validations and return true if all rules required are applied.
        /// </summary>
        /// <returns><c>true</c> if success, <c>false</c> otherwise.</returns>
        public virtual bool Validate()
        {
            // Stays false if any rule throws.
            bool result = false;
            try
            {
                Errors.Clear();
                // The query runs when ToList is called. Every rule is checked with no
                // short-circuit, so Errors lists all failing messages in rule order. An empty rule
                // list means valid.
                IEnumerable<string> validator = Validations.Where(v => !v.Check(Value)).Select(v => v.ValidationMessage);
                Errors = validator.ToList();
                IsValid = !Errors.Any();
                result = IsValid;
                OnPropertyChanged(nameof(Errors));
                OnPropertyChanged(nameof(IsValid));
            }
            catch (Exception ex)
            {
            }
            return result;
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents this instance.</returns>
        public override string ToString()
        {
            // A null Value yields an empty string.
            return $"{Value}";
        }
    }
}
