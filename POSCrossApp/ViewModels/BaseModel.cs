/*
 * Base class for bindable models: OnPropertyChanged raises PropertyChanged and, when called
 * without an argument, names the calling property.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace POSCrossApp.ViewModels
{
    public class BaseModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "") =>
       PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
