/*
 * Holds display data for home-screen buttons and time entries. In CustomButton only Text raises a
 * change notification, so bound views refresh the label when it changes, while icon, colors,
 * resource key and command are read as they stand when bound.
 */
using System;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public class CustomButton : BaseViewModel
    {
        private string _text;
        public string Icon { get; set; }
        public Color BackgroundColor { get; set; }
        public Color TextColor { get; set; }
        public Enums.ResourceKey TextResourceKey { get; set; }
        public Enums.HomePageActions CommandParameter { get; set; }

        public Command ACommand { get; set; }

        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }
    }



    /// <summary>
    /// A plain data holder with no change notification, so edits made after binding do not reach
    /// the view.
    /// </summary>
    public class TimeModal
    {
        public string Icon { get; set; }
        public string Text { get; set; }
        public Color Color { get; set; }
        public Models.TAType Type { get; set; }
    }

}
