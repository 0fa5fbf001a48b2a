/*
 * Holds a customer's account, location, loyalty and contact data for an entry form. Name, phone,
 * postal code, email, city and state are wrapped in ValidatableObject, so each carries its own
 * rule list. The constructor resolves the language service, turns on every notification channel by
 * default, and then attaches localized validation rules. A new instance is therefore ready to
 * validate without further setup, while the other fields remain plain properties with no rules.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Utilities.Validators.Rules;
using Xamarin.Forms;

namespace POSCrossApp.Models
{
    public class CustomerForm : INotifyPropertyChanged
    {
        /// <summary>
        /// Resolved once in the constructor and read only while building validation messages, so it
        /// has to be set before AddValidationRules runs.
        /// </summary>
        private readonly ILanguageService _langService;
        public string PartitionKey { get; set; }

        public string AddedBy { get; set; }

        public string LocationID { get; set; }

        public string CustID { get; set; }

        public DateTime AwardLevelLastUpdated { get; set; }

        public int AwardLevel { get; set; }

        public DateTime PurchaseLevelLastUpdated { get; set; }

        public decimal PurchaseLevel { get; set; }

        public int RiskIndex { get; set; }
        public string QrCode { get; set; }

        public NotificationSettings NotificationSettings { get; set; }

        public List<Permission> Permissions { get; set; }

        public PurchaseHistory LastTransaction { get; set; }

        public string UserID { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string CompanyName { get; set; }

        public List<string> Role { get; set; }

        /// <summary>
        /// Each validated field is created inline so its Validations list exists before the
        /// constructor body adds rules; assigning a new object through the setter later drops the
        /// rules added here.
        /// </summary>
        public ValidatableObject<string> FirstName { get; set; } = new ValidatableObject<string>();

        public ValidatableObject<string> LastName { get; set; } = new ValidatableObject<string>();

        /// <summary>
        /// Nothing is stored: the value is rebuilt on every read from the current FirstName and
        /// LastName objects, joined by a single space.
        /// </summary>
        public string FullName => $"{FirstName}"  + " " + $"{LastName}";

        public ValidatableObject<string> Phone { get; set; } = new ValidatableObject<string>();

        /// <summary>
        /// Street and Country have no rules attached, unlike the other address parts.
        /// </summary>
        public string Street { get; set; }

        public ValidatableObject<string> PostalCode { get; set; } = new ValidatableObject<string>();

        public ValidatableObject<String> Email { get; set; } = new ValidatableObject<string>();

        public ValidatableObject<string> City { get; set; } = new ValidatableObject<string>();

        public ValidatableObject<string> State { get; set; } = new ValidatableObject<string>();

        public string Country { get; set; }

        public string ParentID { get; set; }

        public string Age { get; set; }

        public string Gender { get; set; }

        public string Photo { get; set; }

        public List<PurchaseHistory> PurchaseHistories { get; set; }

        /// <summary>
        /// The steps run in a fixed order, because the service lookup must come before
        /// AddValidationRules, which dereferences it for every message.
        /// </summary>
        public CustomerForm()
        {
            _langService = DependencyService.Get<ILanguageService>();
            // All six alert and marketing channels start enabled; a caller that wants them off
            // must clear them after construction.
            NotificationSettings = new NotificationSettings
            {
                SendEmailAlert = true,
                SendEmailMarketing = true,
                SendPushAlert = true,
                SendPushMarketing = true,
                SendSMSAlert = true,
                SendSMSMarketing = true
            };
            AddValidationRules();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Appends rules to each field's list in the order written and reads every localized
        /// message through Result, so construction does not finish until each lookup has returned.
        /// Calling it a second time would add every rule again.
        /// </summary>
        private void AddValidationRules()
        {
            FirstName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.FIRSTNAMEREQVALIDATION).Result
            });

            LastName.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.LASTNAMEREQVALIDATION).Result
            });

            Phone.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.PHONEREQVALIDATION).Result
            });
            // Minimum and maximum are both 14, which leaves a single accepted length; the required
            // rule above and the phone-format rule below are separate entries in the same list.
            Phone.Validations.Add(new IsLenghtValidRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.PHONEDIGITVALIDATION).Result,
                MaximunLenght = 14,
                MinimunLenght = 14
            });
            Phone.Validations.Add(new IsValidPhoneRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.VALIDPHONEVALIDATION).Result
            });

            PostalCode.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.ZIPREQVALIDATION).Result
            });
            // Both bounds are 5, which together with the numeric rule below describes a five-digit
            // postal code.
            PostalCode.Validations.Add(new IsLenghtValidRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.ZIPDIGITVALIDATION).Result,
                MaximunLenght = 5,
                MinimunLenght = 5
            });
            PostalCode.Validations.Add(new IsNumericRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.ZIPONLYDIGITVALIDATION).Result
            });

            // Emptiness and format are separate rules, so the two failures can carry different
            // messages.
            Email.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.EMAILREQVALIDATION).Result
            });
            Email.Validations.Add(new IsValidEmailRule<string>()
            {
                ValidationMessage = _langService.GetResource(ResourceKey.VALIDEMAILVALIDATION).Result
            });

            City.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.CITYREQVALIDATION).Result
            });

            State.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = _langService.GetResource(ResourceKey.STATEREQVALIDATION).Result
            });
        }
    }
}
