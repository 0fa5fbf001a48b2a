using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace POSCrossApp.Triggers
{
    /// <summary>
    /// Toggles HidePassword on each click of the eye button and shows the matching icon; the
    /// password entry binds its IsPassword to HidePassword.
    /// </summary>
    public class ShowHidePasswordTrigger : TriggerAction<ImageButton>, INotifyPropertyChanged
    {
        public string ShowIcon { get; set; }

        public string HideIcon { get; set; }

        bool _hidePassword = true;

        public bool HidePassword
        {
            get => _hidePassword;
            set
            {
                _hidePassword = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected override void Invoke(ImageButton sender)
        {
            sender.Source = HidePassword ? ShowIcon : HideIcon;
            HidePassword = !HidePassword;
        }

        void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
