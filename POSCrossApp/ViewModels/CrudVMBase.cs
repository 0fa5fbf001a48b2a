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

        /// <summary>
        /// The text the pages' Spinner view shows (it binds Spinner.Text).
        /// </summary>
        public SpinnerState Spinner { get; } = new SpinnerState();
    }

    public class SpinnerState : BaseModel
    {
        private string _text;
        private bool _isLoading;

        public string Text
        {
            get => _text;
            set { _text = value; OnPropertyChanged(); }
        }

        public bool IsLoading
        {
            get => _isLoading;
            set { _isLoading = value; OnPropertyChanged(); }
        }
    }
}
