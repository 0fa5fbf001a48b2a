/*
 * Backs a discount entry form in which the name, amount and discount-type text are
 * ValidatableObject fields, while Id, DiscountTypeKey and the DiscountType enum are plain values.
 * The constructor resolves the language service and then attaches one localized rule to each
 * validated field.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CommonModel.Enums;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Utilities.Validators.Rules;
using Xamarin.Forms;


namespace POSCrossApp.Models
{
    public class DiscountForm : INotifyPropertyChanged
    {
        private readonly ILanguageService _langService;

        public ValidatableObject<string> Name { get; set; } = new ValidatableObject<string>();

        public ValidatableObject<decimal> Value { get; set; } = new ValidatableObject<decimal>();

        public string Id { get; set; }

        /// <summary>
        /// Validation applies to this display text only; DiscountTypeKey and DiscountType below
        /// carry no rules and are not kept in step with it by this class.
        /// </summary>
        public ValidatableObject<string> DiscountTypeString { get; set; } = new ValidatableObject<string>();

        public int DiscountTypeKey { get; set; }

        public DiscountType DiscountType { get; set; }

        /// <summary>
        /// The service has to be resolved before AddValidationRules, which reads a message from it
        /// for each rule.
        /// </summary>
        public DiscountForm()
        {
            _langService = DependencyService.Get<ILanguageService>();
            AddValidationRules();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void AddValidationRules()
        {
            Name.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.DISNAMEREQVALIDATION).Result
            });

            // The amount carries only a zero check, with no range or sign rule in this form.
            Value.Validations.Add(new IsDecimalZeroRule<decimal>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.VALUENOTZEROVALIDATION).Result
            });
            
            DiscountTypeString.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.DISTYPEREQVALIDATION).Result
            });
        }
    }
}
