using POSCrossApp.Interfaces;
using Realms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// Base of the page view models: the Realm store and the services they share.
    /// </summary>
    public class CrudVMBase : BaseViewModel
    {
        protected Realm _realmDb;
        protected INavigationService _navigationService;
        protected ILanguageService _langService;
        protected IDialogService _dialogService;

        public CrudVMBase()
        {
            _realmDb = Realm.GetInstance();
            _navigationService = DependencyService.Get<INavigationService>();
            _langService = DependencyService.Get<ILanguageService>();
            _dialogService = DependencyService.Get<IDialogService>();
        }

        public Color PrimaryColor => (Color)Application.Current.Resources["PrimaryColor"];

        public string AppTitle => AppInfo.Name;
    }
}
