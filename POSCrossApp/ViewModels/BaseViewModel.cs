/*
 * Base view model with busy, loading and spinner flags that raise change notifications, plus a
 * cancellation source that derived view models can reset. Derived classes report finished loads
 * through LoadingCompleted and may override SaveData, which does nothing here. Every setter
 * notifies even when the new value equals the old one.
 */
using LoggerHelper;
using POSCrossApp.Views.PopUps;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.ViewModels
{
    public class BaseViewModel : Utilities.ObservableObject, INotifyPropertyChanged
    {
        #region EventHandler

        /// <summary>
        /// Raised by OnLoadingCompleted with a flag saying whether loading completed, true by
        /// default.
        /// </summary>
        public event EventHandler<bool> LoadingCompleted;

        #endregion

        #region Properties

        public bool IsInitialized { get; set; }

        public SpinnerPopUp SpinnerPopUp
        {
            get => _spinnerPopUp;
            set
            {
                _spinnerPopUp = value;
                OnPropertyChanged(nameof(SpinnerPopUp));
            }
        }

        public bool IsSpinnerLoading
        {
            get => _isSpinnerLoading;
            set
            {
                _isSpinnerLoading = value;
                OnPropertyChanged(nameof(IsSpinnerLoading));
            }
        }

        public bool IsSpinner
        {
            get => _isSpinner;
            set
            {
                _isSpinner = value;
                OnPropertyChanged(nameof(IsSpinner));
            }
        }

        #endregion
        /// <summary>
        /// Replaced by CancelOperation, so derived code should take a token from this field again
        /// after a cancel rather than keep an old one.
        /// </summary>
        protected CancellationTokenSource _cancellationTokenSource;
        private bool _isBusy;
        private bool _isLoading;
        private SpinnerPopUp _spinnerPopUp;
        private bool _isSpinner;
        private bool _isSpinnerLoading;

        protected virtual void SaveData()
        {

        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is busy.
        /// </summary>
        /// <value><c>true</c> if this instance is busy; otherwise, <c>false</c>.</value>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is loading.
        /// </summary>
        /// <value><c>true</c> if this instance is loading; otherwise, <c>false</c>.</value>
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is refresh.
        /// </summary>
        public bool IsRefresh { get; set; } = true;

        /// <summary>
        /// The source exists from construction, so CancelOperation and subclasses find it already
        /// set.
        /// </summary>
        public BaseViewModel()
        {
            _cancellationTokenSource = new CancellationTokenSource();
        }

        protected virtual void OnLoadingCompleted(bool Completed = true)
        {
            LoadingCompleted?.Invoke(this, Completed);
        }

        /// <summary>
        /// Cancels and disposes the current source, then installs a fresh one so later work gets an
        /// uncancelled token; tokens taken before the call stay cancelled.
        /// </summary>
        protected void CancelOperation() 
        {
            if (_cancellationTokenSource != null) {
                _cancellationTokenSource.Cancel();
                _cancellationTokenSource.Dispose();
            }

            _cancellationTokenSource = new CancellationTokenSource();
        }

        #region INotifyPropertyChanged implementation
        /// <summary>
        /// OnPropertyChanged and RaisePropertyChanged both raise this event in the same way; called
        /// from a setter with no argument, CallerMemberName supplies that property's name.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName]string propertyName = "") =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected void RaisePropertyChanged([CallerMemberName]string propertyName = "") =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        #endregion
    }
}
