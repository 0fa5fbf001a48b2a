/*
 * Register holds one point-of-sale register's identity, credentials, device defaults and a set of
 * nested configuration objects, all persisted through Realm as a RealmObject. Its constructor
 * fills each nested config with a new instance, so code that builds a Register in memory can set
 * nested values without null checks before adding it to a realm.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class Register : RealmObject
    {
        /// <summary>
        /// Preserve keeps this parameterless constructor from being stripped by the linker, since
        /// Realm needs it to create instances.
        /// </summary>
        [Preserve]
        public Register()
        {
            // The default printer starts with PrinterType.Default, and the eight nested configs
            // below start with their own parameterless defaults. Removing any of these lines
            // leaves that property null on a freshly constructed Register.
            DefaultPrinter = new PrinterInfo() { PrinterType = PrinterType.Default };
            VTISetting = new VTISetting();
            CashDropConfig = new CashDropConfig();
            CashHandlingConfig = new CashHandlingConfig();
            SecurityConfig = new SecurityConfig();
            CashDrawerConfig = new CashDrawerConfig();
            PrintingConfig = new PrintingConfig();
            TenderScreenConfig = new TenderScreenConfig();
            CCProcessConfig = new CCProcessConfig();
        }

        [Preserve]
        public long RegisterId { get; set; }

        [Preserve]
        public string RegisterName { get; set; }

        [Preserve]
        public string UniqueIdentificationCode { get; set; }
        [Preserve]
        public string RegisterNo { get; set; }

        [Preserve]
        public string ApiKey { get; set; }

        [Preserve]
        public string ApiSignature { get; set; }

        [Preserve]
        public string InstallLocation { get; set; }

        [Preserve]
        public PrinterInfo DefaultPrinter { get; set; }

        [Preserve]
        public VTISetting VTISetting { get; set; }

        [Preserve]
        public string DefaultBiometric { get; set; }

        [Preserve]
        public string DefaultBarcode { get; set; }

        [Preserve]
        public string DefaultCreditCard { get; set; }

        [Preserve]
        public string AddedBy { get; set; }

        [Preserve]
        public bool CashierMachine { get; set; }

        [Preserve]
        public bool IsCurrentRegister { get; set; }

        [Preserve]
        public bool UseCashDrawer { get; set; }

        [Preserve]
        public CCProcessConfig CCProcessConfig { get; set; }

        [Preserve]
        public CashDropConfig CashDropConfig { get; set; }

        [Preserve]
        public CashHandlingConfig CashHandlingConfig { get; set; }

        [Preserve]
        public SecurityConfig SecurityConfig { get; set; }

        [Preserve]
        public CashDrawerConfig CashDrawerConfig { get; set; }

        [Preserve]
        public PrintingConfig PrintingConfig { get; set; }

        [Preserve]
        public TenderScreenConfig TenderScreenConfig { get; set; }
    }
}
