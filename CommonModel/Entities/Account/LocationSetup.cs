/*
 * Describes a store location's setup as plain data: contact details, languages, registers and
 * settings objects for cash drops, cash handling, security, tax, the cash drawer, printing, tender
 * screens and card processing. Each Register carries its own instances of most of the same
 * settings types, so a location and each of its registers hold separate copies that nothing here
 * keeps in step. Both constructors fill every list and settings property with a new object, so a
 * freshly built setup has no null members before callers fill it in.
 */
using System.Collections.Generic;

namespace CommonModel.Entities.Account
{
    public class LocationSetup
    {
        /// <summary>
        /// Defaults to true, unlike the other flags in this class, which start false until
        /// assigned.
        /// </summary>
        public bool IsRegister { get; set; } = true;
        public LocationSetup()
        {
            Languages = new List<Language>();
            Registers = new List<Register>();
            CashDropConfig = new CashDropConfig();
            CashHandlingConfig = new CashHandlingConfig();
            SecurityConfig = new SecurityConfig();
            // TaxConfig exists only at location level; Register has no matching property.
            TaxConfig = new TaxConfig();
            CashDrawerConfig = new CashDrawerConfig();
            PrintingConfig = new PrintingConfig();
            TenderScreenConfig = new TenderScreenConfig();
            CCProcessConfig = new CCProcessConfig();
        }
        public bool IsNewLocation { get; set; }
        /// <summary>
        /// Held as a long here, while invoices and cash drawer records carry LocationId as a
        /// string, so matching them needs a conversion.
        /// </summary>
        public long LocationId { get; set; }
        public string LocationName { get; set; }
        public string LocationNo { get; set; }
        public bool ManageInventory { get; set; }
        public string Phone { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Country { get; set; }
        public List<Language> Languages { get; set; }
        public List<Register> Registers { get; set; }
        public CCProcessConfig CCProcessConfig { get; set; }
        public CashDropConfig CashDropConfig { get; set; }
        public CashHandlingConfig CashHandlingConfig { get; set; }
        public SecurityConfig SecurityConfig { get; set; }
        public TaxConfig TaxConfig { get; set; }
        public CashDrawerConfig CashDrawerConfig { get; set; }
        public PrintingConfig PrintingConfig { get; set; }
        public TenderScreenConfig TenderScreenConfig { get; set; }

    }

    /// <summary>
    /// Each settings class repeats LocationName and IsEdit and holds only auto-properties, so any
    /// ordering between limits such as CashDropWarningLimit and CashDropThreshhold is left to the
    /// code that fills them.
    /// </summary>
    public class CashDropConfig
    {
        public string LocationName { get; set; }
        public decimal CashDropThreshhold { get; set; }
        public decimal CashDropWarningLimit { get; set; }
        public decimal LockInvoiceCreationAt { get; set; }
        public decimal TodayCashDrawerMoney { get; set; }
        public bool IsEdit { get; set; }
        public bool UseCashDropWarningLimit { get; set; }
    }
    public class CashHandlingConfig
    {
        public string LocationName { get; set; }
        public decimal CashVoidLimit { get; set; }
        public decimal MaxDiscountPer { get; set; }
        public decimal MaxDiscountFlat { get; set; }
        public decimal MaxLineItemPrice { get; set; }
        public bool AllowItemDiscount { get; set; }
        public bool AllowInvoiceDiscount { get; set; }
        public bool OverrideItemDiscountIfInvoiceDiscount { get; set; }
        public bool IsEdit { get; set; }

    }
    public class SecurityConfig
    {
        public string LocationName { get; set; }
        /// <summary>
        /// Stored as double rather than decimal like the money limits, and this class fixes no time
        /// unit for these values.
        /// </summary>
        public double ExpirePasswordsTime { get; set; }
        public double IdleScreenLockTime { get; set; }
        public bool EnableLogInByUsernamePassword { get; set; }
        public bool EnableLogInByCard { get; set; }
        public bool EnableLogInByFingerPrint { get; set; }
        public bool IsEdit { get; set; }
    }
    public class CashDrawerConfig
    {
        public string LocationName { get; set; }
        public bool UseCashDrawer { get; set; }
        public bool OpenCashDrawerOnCashTransaction { get; set; }
        public bool OpenCashDrawerCashDrop { get; set; }
        public bool OpenCashDrawerOnPayOut { get; set; }
        public bool IsEdit { get; set; }

    }
    public class PrintingConfig
    {
        public string LocationName { get; set; }
        public bool EnableRecieptPrinting { get; set; }
        public bool EnableElectricPaymentPrinting { get; set; }
        public bool EnableCashDropPrinting { get; set; }
        public bool EnablePayOutPrinting { get; set; }
        public bool IsShowVoidItemsOnReciept { get; set; }
        public string FooterText { get; set; }
        public bool IsEdit { get; set; }
    }
    public class TenderScreenConfig
    {
        public string LocationName { get; set; }
        public bool EnableCashPayment { get; set; }
        public bool EnableDebitCartPayment { get; set; }
        public bool EnableCreditCardPayment { get; set; }
        public bool EnableGiftCardPayment { get; set; }
        public bool EnableCheckPayment { get; set; }
        public bool EnableOfgliceCCPayment { get; set; }
        public bool EnableManualCCPayment { get; set; }
        public bool EnableEvlavelCCPayment { get; set; }
        public bool IsEdit { get; set; }
    }
    public class Register
    {
        public Register()
        {
            // The type is set because a new PrinterInfo has PrinterTypeKey 0, which reads back as
            // Bluetooth; after this line the key is 3, Default.
            DefaultPrinter = new PrinterInfo { PrinterType = PrinterType.Default};
            VTISetting = new VTISetting();
            CashDropConfig = new CashDropConfig();
            CashHandlingConfig = new CashHandlingConfig();
            SecurityConfig = new SecurityConfig();
            CashDrawerConfig = new CashDrawerConfig();
            PrintingConfig = new PrintingConfig();
            TenderScreenConfig = new TenderScreenConfig();
            CCProcessConfig = new CCProcessConfig();
        }
        public long RegisterId { get; set; }
        public string RegisterName { get; set; }
        public string UniqueIdentificationCode { get; set; }
        public string RegisterNo { get; set; }
        public string ApiKey { get; set; }
        public string ApiSignature { get; set; }
        public string InstallLocation { get; set; }
        public PrinterInfo DefaultPrinter { get; set; }
        public VTISetting VTISetting { get; set; }
        public string DefaultBiometric { get; set; }
        public string DefaultBarcode { get; set; }
        public string DefaultCreditCard { get; set; }
        public string AddedBy { get; set; }
        public bool CashierMachine { get; set; }
        public bool IsCurrentRegister { get; set; }
        /// <summary>
        /// Separate from CashDrawerConfig.UseCashDrawer on the same register; the two flags are not
        /// linked and can disagree.
        /// </summary>
        public bool UseCashDrawer { get; set; }
        public CCProcessConfig CCProcessConfig { get; set; }
        public CashDropConfig CashDropConfig { get; set; }
        public CashHandlingConfig CashHandlingConfig { get; set; }
        public SecurityConfig SecurityConfig { get; set; }
        public CashDrawerConfig CashDrawerConfig { get; set; }
        public PrintingConfig PrintingConfig { get; set; }
        public TenderScreenConfig TenderScreenConfig { get; set; }
    }

    public class CCProcessConfig
    {
        public string PartitionKey { get; set; }
        public long LocationId { get; set; }
        public long RegisterId { get; set; }
        /// <summary>
        /// The only preset value in this class; every other member starts null or zero until
        /// assigned.
        /// </summary>
        public string Port { get; set; } = "9001";
        public int StageLevel { get; set; }
        public string MerchantId { get; set; }
        public string IpAddress { get; set; }
        public string DeviceSerialNumber { get; set; }
        public string SecureDevice { get; set; }
        public string TerminalId { get; set; }
        public string ElectronicTenderTypeText { get; set; }
        /// <summary>
        /// A plain int rather than the ElectronicTenderType enum: 0 and 1 line up with DCDirect and
        /// DCDirectNoPinPad. ElectronicTenderTypeText is a separate string that nothing here keeps
        /// in step with this number.
        /// </summary>
        public int ElectronicTenderType { get; set; }
    }

    public class VTISetting
    {
        public int Id { get; set; }
        public string Port { get; set; }
        public string IpAddress { get; set; }
    }
    public class PrinterInfo
    {
        public int Id { get; set; }
        public string PrinterName { get; set; }
        /// <summary>
        /// Wraps PrinterTypeKey with casts both ways, so the int is the only stored value: setting
        /// Network stores 1, and a key of 2 reads back as Usb. Enum casts do not check range, so a
        /// key of 9 reads back as an unnamed PrinterType.
        /// </summary>
        public PrinterType PrinterType { get { return (PrinterType)PrinterTypeKey; } set { PrinterTypeKey = (int)value; } }
        /// <summary>
        /// Public too, so code or serialized data can set the type directly as a number; both
        /// properties describe the same value.
        /// </summary>
        public int PrinterTypeKey { get; set; }
        public string Port { get; set; }
        public string IpAddress { get; set; }
        public string BTAddress { get; set; }
    }
    public enum ElectronicTenderType
    {
        DCDirect,
        DCDirectNoPinPad
    };
    /// <summary>
    /// Members number 0 to 4 in order: Bluetooth 0, Network 1, Usb 2, Default 3, Unspecified 4.
    /// </summary>
    public enum PrinterType
    {
        Bluetooth,
        Network,
        Usb,
        Default,
        Unspecified,
        // Other names for the same kinds.
        USB = Usb,
        /// <summary>
        /// Each alias shares its target's number, so parsing "USB" gives 2 and "R" gives 1, and
        /// turning 2 back into text may yield either Usb or USB.
        /// </summary>
        R = Network
    }
}
