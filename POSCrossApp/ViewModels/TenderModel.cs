/*
 * Holds one tender entry's state for binding. The flag and amount properties raise a change
 * notification with their own name on every set, even when the value is unchanged. The name, type
 * and order are plain auto-properties that notify nothing, so changing them later does not refresh
 * a bound view.
 */
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public class TenderModel : BaseModel
    {
        /// <summary>
        /// Public field behind IsDone; assigning it directly bypasses the change notification that
        /// the IsDone setter raises.
        /// </summary>
        public bool _isDone;
        private bool _isEnabled;
        private decimal _amount;
        private bool _isVisible;
        private bool _isFocus;
        private bool _isDoneButton;

        public string Name { get; set; }

        public int TenderType { get; set; }

        public int Order { get; set; }

        public bool IsDone
        {
            get => _isDone;
            set
            {
                _isDone = value;
                OnPropertyChanged(nameof(IsDone));
            }
        }
        public bool IsEnabled
        {
            get => _isEnabled;
            set
            {
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                _isVisible = value;
                OnPropertyChanged(nameof(IsVisible));
            }
        }

        public bool IsDoneButton
        {
            get => _isDoneButton;
            set
            {
                _isDoneButton = value;
                OnPropertyChanged(nameof(IsDoneButton));
            }
        }
        public decimal Amount
        {
            get => _amount;
            set
            {
                _amount = value;
                OnPropertyChanged(nameof(Amount));
            }
        }

        public bool IsFocus
        {
            get
            {
                return _isFocus;
            }
            set
            {
                _isFocus = value;
                OnPropertyChanged(nameof(IsFocus));
            }
        }
    }
}
