/*
 * Registers every view model type with the Xamarin.Forms DependencyService and exposes each one as
 * a read-only property that resolves it through DependencyService.Get. The constructor has to run
 * before any property is read, because Get returns null for a type that was never registered. With
 * Get's default global-instance target, the first read of a property creates the view model. Every
 * later read, from this or any other locator, returns that same object, so pages bound to the same
 * property share its state for the life of the app.
 */
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public class ViewModelLocator
    {
        #region ViewModels
        /// <summary>
        /// Registration records the type only and builds no view model here, so the order of these
        /// calls carries no meaning.
        /// </summary>
        public ViewModelLocator()
        {
            DependencyService.Register<LogInViewModel>();
            DependencyService.Register<MainShellViewModel>();
            DependencyService.Register<DashboardViewModel>();
            DependencyService.Register<StartUpViewModel>();
            DependencyService.Register<ProductViewModel>();
            DependencyService.Register<CartViewModel>();
            DependencyService.Register<CustomerViewModel>();
            DependencyService.Register<HomeViewModel>();
            DependencyService.Register<MainMenuViewModel>();
            DependencyService.Register<ClientLogInViewModel>();
            DependencyService.Register<DiscountViewModel>();
            DependencyService.Register<InvoiceViewModel>();
            DependencyService.Register<SettingViewModel>();
            DependencyService.Register<UserViewModel>();
            DependencyService.Register<CheckOutViewModel>();
            DependencyService.Register<BusinessSetupViewModel>();
            DependencyService.Register<CashDrawerViewModel>();
            DependencyService.Register<DepartmentViewModel>();
            DependencyService.Register<InventoryViewModel>();
            DependencyService.Register<StockViewModel>();
            DependencyService.Register<TestPageViewModel>();
            DependencyService.Register<BlueToothDeviceViewModel>();
            DependencyService.Register<FunctionViewModel>();
            DependencyService.Register<LanguageViewModel>();
            DependencyService.Register<UnitClassViewModel>();
            DependencyService.Register<UnitViewModel>();
            DependencyService.Register<TabViewModel>();
            DependencyService.Register<ManufacturerViewModel>();
            DependencyService.Register<VendorViewModel>();
            DependencyService.Register<PrintPreviewViewModel>();
            // Each of these 31 registrations has exactly one matching property below, so a view
            // model added later needs both a line here and a property there.
            DependencyService.Register<SignaturePopUpViewModel>();
        }
        /// <summary>
        /// Each getter calls Get on every read instead of caching, and the service hands back its
        /// stored instance, so repeated reads from bindings create no new objects.
        /// </summary>
        public SignaturePopUpViewModel SignaturePopUpViewModel => DependencyService.Get<SignaturePopUpViewModel>();
        public PrintPreviewViewModel PrintPreviewViewModel => DependencyService.Get<PrintPreviewViewModel>();
        public ManufacturerViewModel ManufacturerViewModel => DependencyService.Get<ManufacturerViewModel>();
        public VendorViewModel VendorViewModel => DependencyService.Get<VendorViewModel>();
        public TabViewModel TabViewModel => DependencyService.Get<TabViewModel>();
        public UnitClassViewModel UnitClassViewModel => DependencyService.Get<UnitClassViewModel>();
        public UnitViewModel UnitViewModel => DependencyService.Get<UnitViewModel>();
        public FunctionViewModel FunctionViewModel => DependencyService.Get<FunctionViewModel>();
        public LanguageViewModel LanguageViewModel => DependencyService.Get<LanguageViewModel>();
        public BlueToothDeviceViewModel BlueToothDeviceViewModel => DependencyService.Get<BlueToothDeviceViewModel>();
        public StockViewModel StockViewModel => DependencyService.Get<StockViewModel>();
        public TestPageViewModel TestPageViewModel => DependencyService.Get<TestPageViewModel>();
        public InventoryViewModel InventoryViewModel => DependencyService.Get<InventoryViewModel>();
        public DepartmentViewModel DepartmentViewModel => DependencyService.Get<DepartmentViewModel>();
        public CashDrawerViewModel CashDrawerViewModel => DependencyService.Get<CashDrawerViewModel>();
        public BusinessSetupViewModel BusinessSetupViewModel => DependencyService.Get<BusinessSetupViewModel>();
        /// <summary>
        /// Because the instance is shared, state left in a view model such as CheckOutViewModel
        /// stays there when its page opens again, unless the view model resets it.
        /// </summary>
        public CheckOutViewModel CheckOutViewModel => DependencyService.Get<CheckOutViewModel>();
        public UserViewModel UserViewModel => DependencyService.Get<UserViewModel>();
        public SettingViewModel SettingViewModel => DependencyService.Get<SettingViewModel>();
        public DiscountViewModel DiscountViewModel => DependencyService.Get<DiscountViewModel>();
        public InvoiceViewModel InvoiceViewModel => DependencyService.Get<InvoiceViewModel>();
        public ClientLogInViewModel ClientLogInViewModel => DependencyService.Get<ClientLogInViewModel>();
        public MainMenuViewModel MainMenuViewModel => DependencyService.Get<MainMenuViewModel>();
        public CustomerViewModel CustomerViewModel => DependencyService.Get<CustomerViewModel>();
        public HomeViewModel HomeViewModel => DependencyService.Get<HomeViewModel>();

        /// <summary>
        /// The properties are in a different order from the registrations, and lookup is by type
        /// alone, so position has no effect.
        /// </summary>
        public ProductViewModel ProductViewModel => DependencyService.Get<ProductViewModel>();
        public CartViewModel CartViewModel => DependencyService.Get<CartViewModel>();

        public StartUpViewModel StartUpViewModel => DependencyService.Get<StartUpViewModel>();
        public DashboardViewModel DashboardViewModel => DependencyService.Get<DashboardViewModel>();
        public MainShellViewModel MainShellViewModel => DependencyService.Get<MainShellViewModel>();
        /// <summary>
        /// LogInViewModel is the first type registered above but the last property here, so the two
        /// lists must be kept in step by type, not by position.
        /// </summary>
        public LogInViewModel LogInViewModel => DependencyService.Get<LogInViewModel>();
        #endregion
    }
}
