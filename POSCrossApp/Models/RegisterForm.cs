/*
 * Holds the editable fields of a register form. Register name, IP and port are
 * ValidatableObject<string> wrappers, and everything else is a plain property. The constructor
 * resolves the language service and creates a default printer of type Unspecified, a VTI setting
 * and all seven configuration objects, so none of them start null. It then adds validation rules,
 * and only RegisterName receives any.
 */
namespace POSCrossApp.Models
{
    public class RegisterForm : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Set once in the constructor and needed before AddValidationRules runs, because every
        /// localized message is fetched through it.
        /// </summary>
        private readonly POSCrossApp.Interfaces.ILanguageService _langService;

        public POSCrossApp.Utilities.Validators.ValidatableObject<string> RegisterName { get; set; } = new();
        public POSCrossApp.Utilities.Validators.ValidatableObject<string> Ip { get; set; } = new();
        /// <summary>
        /// Ip and Port are exposed as validatable fields but get no rules here, so their rule lists
        /// stay as ValidatableObject creates them.
        /// </summary>
        public POSCrossApp.Utilities.Validators.ValidatableObject<string> Port { get; set; } = new();

        public RegisterForm()
        {
            _langService = Xamarin.Forms.DependencyService.Get<POSCrossApp.Interfaces.ILanguageService>();
            // The printer starts with PrinterType.Unspecified rather than a concrete printer type.
            DefaultPrinter = new CommonModel.Entities.Account.PrinterInfo()
            {
                PrinterType = CommonModel.Entities.Account.PrinterType.Unspecified
            };
            VTISetting = new CommonModel.Entities.Account.VTISetting();
            CCProcessConfig = new CommonModel.Entities.Account.CCProcessConfig();
            CashDropConfig = new CommonModel.Entities.Account.CashDropConfig();
            CashHandlingConfig = new CommonModel.Entities.Account.CashHandlingConfig();
            SecurityConfig = new CommonModel.Entities.Account.SecurityConfig();
            CashDrawerConfig = new CommonModel.Entities.Account.CashDrawerConfig();
            PrintingConfig = new CommonModel.Entities.Account.PrintingConfig();
            TenderScreenConfig = new CommonModel.Entities.Account.TenderScreenConfig();
            // Runs last, after _langService is assigned, since each rule message depends on it.
            AddValidationRules();
        }

        public CommonModel.Entities.Account.CashDropConfig CashDropConfig { get; set; }
        public CommonModel.Entities.Account.CashHandlingConfig CashHandlingConfig { get; set; }
        public CommonModel.Entities.Account.SecurityConfig SecurityConfig { get; set; }
        public CommonModel.Entities.Account.CashDrawerConfig CashDrawerConfig { get; set; }
        public CommonModel.Entities.Account.PrintingConfig PrintingConfig { get; set; }
        public CommonModel.Entities.Account.TenderScreenConfig TenderScreenConfig { get; set; }
        public CommonModel.Entities.Account.CCProcessConfig CCProcessConfig { get; set; }
        public long RegisterId { get; set; }
        public string UniqueIdentificationCode { get; set; }
        public string RegisterNo { get; set; }
        public string ApiKey { get; set; }
        public string ApiSignature { get; set; }
        public string InstallLocation { get; set; }
        public CommonModel.Entities.Account.PrinterInfo DefaultPrinter { get; set; }
        public CommonModel.Entities.Account.VTISetting VTISetting { get; set; }
        public string DefaultBiometric { get; set; }
        public string DefaultBarcode { get; set; }
        public string DefaultCreditCard { get; set; }
        public string AddedBy { get; set; }
        public bool CashierMachine { get; set; }
        public bool IsCurrentRegister { get; set; }
        public bool UseCashDrawer { get; set; }
        public string SelectedLanguage { get; set; }
        public bool IsEdit { get; set; }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void AddValidationRules()
        {
            // The message is fetched once at construction, so later language changes do not update
            // it.
            RegisterName.Validations.Add(new POSCrossApp.Utilities.Validators.Rules.IsNotNullOrEmptyRule<string> { ValidationMessage = _langService.GetResource(POSCrossApp.Enums.ResourceKey.REGNAMEREQVALIDATION).Result });
            // Uses the same 3 to 50 character bound as the location name rule, also with a fixed
            // English message instead of a resource.
            RegisterName.Validations.Add(new POSCrossApp.Utilities.Validators.Rules.IsLenghtValidRule<string> { ValidationMessage = "Register Name must be 3-50 charactor long", MaximunLenght = 50, MinimunLenght = 3 });
        }

    }
}
