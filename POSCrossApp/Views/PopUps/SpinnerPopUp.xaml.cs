/*
 * Shows a popup with a message and closes it on its own after 40 seconds if nothing hides it
 * first. Showing starts the timer and hiding stops it, whether hiding is called directly or by the
 * timer.
 */
using POSCrossApp.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUps
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpinnerPopUp : PopUpPage
    {
        private string _message;

        public string Message
        {
            get => _message;
            set
            {
                _message = value;
                // Notifies bindings so any view bound to Message refreshes.
                OnPropertyChanged(nameof(Message));
            }
        }

        System.Timers.Timer _timer;

        public SpinnerPopUp()
        {
            InitializeComponent();
            
            _timer = new System.Timers.Timer();
            // Interval is in milliseconds, so 40000 is 40 seconds.
            _timer.Interval = 40000;
            _timer.Elapsed += TimerOnElapsed;
        }

        private void TimerOnElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Elapsed is raised on a thread-pool thread, so hiding is marshalled to the UI thread.
            Device.BeginInvokeOnMainThread(HidePopUp);
        }

        public SpinnerPopUp(string message) : this()
        {
            Message = message;
        }

        public override void ShowPopUp()
        {
            base.ShowPopUp();
            _timer.Start();
        }
        
        public override void HidePopUp()
        {
            base.HidePopUp();
            _timer.Stop();
        }
    }
}
