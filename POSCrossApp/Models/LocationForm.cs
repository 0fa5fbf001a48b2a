/*
 * Holds the editable fields of a location form. Naming, phone and address fields are
 * ValidatableObject<string> wrappers that carry their own rule lists, while identifiers, flags,
 * languages, registers and configuration objects are plain properties. The constructor resolves
 * the language service, creates the language and register lists and a CCProcessConfig, and then
 * attaches rules to the wrapped fields. Most rule messages come from localized resources. The
 * language service has to be resolved before the rules are added, because each message is fetched
 * through it.
 */
using CommonModel.Entities.Account;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Utilities.Validators.Rules;
using System.Collections.Generic;
using Xamarin.Forms;

namespace POSCrossApp.Models
{
    public class LocationForm : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Resolved through Xamarin.Forms DependencyService in the constructor and used only while
        /// building validation messages.
        /// </summary>
        ILanguageService _langService;
        public LocationForm()
        {
            // Assigned first because AddValidationRules reads resources through it. The wrapped
            // fields already exist at this point, since property initializers run before the
            // constructor body.
            _langService = DependencyService.Get<ILanguageService>();
            Languages = new();
            Registers = new();
            // Only CCProcessConfig is created here, so the other configuration properties and
            // DefaultLanguage stay null until they are assigned.
            CCProcessConfig = new();
            AddValidationRules();
        }
        public ValidatableObject<string> LocationName { get; set; } = new();
        public string Id { get; set; }
        public string Title { get; set; }
        public ValidatableObject<string> LocationCode { get; set; } = new();
        public ValidatableObject<string> UIC { get; set; } = new();
        public POSCrossApp.Models.RealmModels.Language DefaultLanguage { get; set; }
        public bool IsNewLocation { get; set; }
        public bool IsRegister { get; set; } = true;
        public CCProcessConfig CCProcessConfig { get; set; }
        public long LocationId { get; set; }
        public string LocationNo { get; set; }
        public ValidatableObject<string> Phone { get; set; } = new();
        public ValidatableObject<string> Address { get; set; } = new();
        public ValidatableObject<string> City { get; set; } = new();
        public ValidatableObject<string> State { get; set; } = new();
        public ValidatableObject<string> Zip { get; set; } = new();
        public ValidatableObject<string> Country { get; set; } = new();
        public List<Language> Languages { get; set; }
        public List<Register> Registers { get; set; }
        public bool ManageInventory { get; set; }
        public CashDropConfig CashDropConfig { get; set; }
        public CashHandlingConfig CashHandlingConfig { get; set; }
        public SecurityConfig SecurityConfig { get; set; }
        public TaxConfig TaxConfig { get; set; }
        public CashDrawerConfig CashDrawerConfig { get; set; }
        public PrintingConfig PrintingConfig { get; set; }
        public TenderScreenConfig TenderScreenConfig { get; set; }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        private void AddValidationRules()
        {
            // Each message is read once, at construction, so it stays in whatever language was
            // active then.
            LocationName.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.LOCNAMEREQVALIDATION).Result });
            // Accepts names of 3 to 50 characters. Its message is a fixed English literal rather
            // than a localized resource.
            LocationName.Validations.Add(new IsLenghtValidRule<string> { ValidationMessage = "Location Name must be 3-50 charactor long", MaximunLenght = 50, MinimunLenght = 3 });
            Address.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.ADDRESSREQVALIDATION).Result });
            Phone.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.PHONEREQVALIDATION).Result });
            // Minimum and maximum are both 14, so only a phone value of exactly 14 characters
            // passes this rule.
            Phone.Validations.Add(new IsLenghtValidRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.PHONEDIGITVALIDATION).Result, MaximunLenght = 14, MinimunLenght = 14 });
            Phone.Validations.Add(new IsValidPhoneRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.VALIDPHONEVALIDATION).Result });
            State.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.STATEREQVALIDATION).Result });
            Zip.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.ZIPREQVALIDATION).Result });
            // Zip must be exactly 5 characters, and the next rule also requires it to be numeric.
            // For example, 12345 passes both rules, while 1234 fails the length rule.
            Zip.Validations.Add(new IsLenghtValidRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.ZIPDIGITVALIDATION).Result, MaximunLenght = 5, MinimunLenght = 5 });
            Zip.Validations.Add(new IsNumericRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.ZIPONLYDIGITVALIDATION).Result });
            City.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.CITYREQVALIDATION).Result });
            // Country starts as USA, so its required rule is met unless the user clears the value.
            Country.Value = "USA";
            Country.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.COUNTRYREQVALIDATION).Result });
        }
    }
}
