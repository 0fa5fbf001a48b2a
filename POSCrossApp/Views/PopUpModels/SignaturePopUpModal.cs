/*
 * Captures a drawn signature as image bytes, saves them to a file and to the view model, then
 * closes the modal with result 1, or with -1 on cancel.
 */
using ImageFromXamarinUI;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class SignaturePopUpModal : BasePage<int>
    {
        SignaturePopUpViewModel _model;

        public SignaturePopUpModal()
        {
            InitializeComponent();
            // Reads the BindingContext only after InitializeComponent has loaded the page's
            // markup.
            _model = (SignaturePopUpViewModel)BindingContext;
        }

        private async void Button_Clicked(object sender, EventArgs e)
        {
            Byte[] bytes = null;
            // The stream is copied into memory so the same bytes serve both the file and the view
            // model.
            var value = await signature.CaptureImageAsync();
            using (var memory = new MemoryStream())
            {
                value.CopyTo(memory);
                bytes = memory.ToArray();
            }
            // The path is joined without a separator, so it must already end with one;
            // FileMode.Create overwrites any earlier img.png.
            string path = DependencyService.Get<IExternalStorage>().GetPath().Result + "img.png";
            using (System.IO.Stream stream = System.IO.File.Open(path, FileMode.Create))
            {
                stream.Write(bytes, 0, bytes.Length);
                stream.Close();
                stream.Dispose();
            }

            _navigationResut = 1;
            _model.Signature = bytes;
            await DependencyService.Get<INavigationService>().GoBackModal(false);
        }

        private async void Button_Clicked_1(object sender, EventArgs e)
        {
            // Cancelling leaves the view model's signature unchanged.
            _navigationResut = -1;
            await DependencyService.Get<INavigationService>().GoBackModal(false);
        }
    }
}
