/*
 * Holds the bindable display state of one step: setting the icon or either background color
 * notifies bindings.
 */
using System;

namespace POSCrossApp.ViewModels
{
    public class Step : BaseViewModel
	{
        private Xamarin.Forms.Color _backgroundColor;
		private Xamarin.Forms.Color _backgroundColor1;
        private string _icon;
        /// <summary>
        /// Index and Order are plain auto-properties, so changing them after binding raises no
        /// notification.
        /// </summary>
        public int Index { get; set; }
        public string Icon { get { return _icon; } set { _icon = value; OnPropertyChanged(); } }
		public Xamarin.Forms.Color BackgroundColor { get { return _backgroundColor; } set { _backgroundColor = value; OnPropertyChanged(); } }
		public Xamarin.Forms.Color BackgroundColor1 { get { return _backgroundColor1; } set { _backgroundColor1 = value; OnPropertyChanged(); } }
		public int Order { get; set; }
	}
}
