/*
 * Drives signature capture on a card pinpad for an electronic tender, and holds the points and
 * image bytes that a signature popup binds to. TakeSignature uses the tender's CVM and the
 * configured secure device to decide whether to capture, then calls GetSignature. GetSignature
 * runs a processor on a background thread, parses the returned coordinates into Points and opens
 * the popup modal. NoSignatureOrTimeoutCount is kept across calls: each failed capture increments
 * it, GetSignature refuses once it passes MAX_TIMEOUT_COUNT, and only the
 * ResetNoSignatureOrTimeoutCount action through ActionCommand sets it back to 1.
 */
using System;
using System.Text;
using System.Threading.Tasks;

using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;

using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using QUANENO;
using System.Linq;
using CommonModel.Entities.SaleProcessing;

namespace POSCrossApp.ViewModels
{
    public class SignaturePopUpViewModel : CrudVMBase
    {
        private PointCollection _points = new PointCollection();
        private string _title = "Please wait while transaction is being processing.";
        private const int MAX_TIMEOUT_COUNT = 3;
        /// <summary>
        /// Starts at 1 and is not reset by a successful capture; with MAX_TIMEOUT_COUNT of 3, three
        /// failed captures raise it to 4, after which GetSignature returns three empty strings
        /// without contacting the pinpad.
        /// </summary>
        private int NoSignatureOrTimeoutCount = 1;
        Command<SignatureActions> _actionCommand;
        /// <summary>
        /// Image bytes for the captured signature; GetSignature reads them from the instance
        /// registered with DependencyService, which need not be this one, and Base64-encodes them.
        /// </summary>
        private byte[] _signature;

        public byte[] Signature
        {
            get => _signature;
            set
            {
                _signature = value;
                OnPropertyChanged(nameof(Signature));
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public PointCollection Points
        {
            get => _points;
            set
            {
                _points = value;
                OnPropertyChanged(nameof(Points));
            }
        }

        public Command<SignatureActions> ActionCommand => _actionCommand;

        public SignaturePopUpViewModel()
        {
            // Binds the command to PerformAction so the view can pass a SignatureActions value as
            // the command parameter.
            _actionCommand = new Command<SignatureActions>(this.PerformAction);
        }

        /// <summary>
        /// Runs the method attached to the action being used. Used for the ActionCommand
        /// </summary>
        public void PerformAction(SignatureActions obj)
        {
            // Values other than the two handled cases do nothing.
            switch (obj)
            {
                case SignatureActions.RaiseAllMembers:
                    {
                        RaiseAllMembers();
                        break;
                    }
                case SignatureActions.ResetNoSignatureOrTimeoutCount:
                    {
                        ResetNoSignatureOrTimeoutCount();
                        break;
                    }
            }
        }

        /// <summary>
        /// Resets the no signature or timeout count to 1
        /// </summary>
        private void ResetNoSignatureOrTimeoutCount()
        {
            NoSignatureOrTimeoutCount = 1;
        }

        /// <summary>
        /// Raises for all members that are called in the XAML file
        /// </summary>
        public void RaiseAllMembers()
        {

        }

        /// <summary>
        /// Wraps the signature and its maximum X and Y in tags, with each tag and each value on its
        /// own line, so inputs "a", "5" and "7" yield nine lines: &lt;Signature&gt;, a,
        /// &lt;/Signature&gt;, &lt;SigMaximumX&gt;, 5, and so on.
        /// </summary>
        private string SignatureStringBuilder(string signature, string maximumX, string maximumY)
        {
            StringBuilder stringBuilder = new StringBuilder();
            try
            {
                stringBuilder.AppendLine("<Signature>");
                stringBuilder.AppendLine(signature);
                stringBuilder.AppendLine("</Signature>");
                stringBuilder.AppendLine("<SigMaximumX>");
                stringBuilder.AppendLine(maximumX);
                stringBuilder.AppendLine("</SigMaximumX>");
                stringBuilder.AppendLine("<SigMaximumY>");
                stringBuilder.AppendLine(maximumY);
                stringBuilder.AppendLine("</SigMaximumY>");
            }
            catch (Exception) { }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Returns the same electronicTender instance, with Signature set only when a capture runs
        /// and yields a non-blank string; a null electronicTender comes back as null with no
        /// capture. The tender argument only chooses which spinner GetSignature updates.
        /// </summary>
        public async Task<CommonModel.Entities.SaleProcessing.ElectronicTender> TakeSignature(CommonModel.Entities.SaleProcessing.ElectronicTender electronicTender = null, CommonModel.Entities.SaleProcessing.Tender tender = null)
        {
            if (electronicTender != null)
            {
                // A blank CVM is defaulted to SIGN and written back onto the tender, so it
                // qualifies for capture below.
                if (string.IsNullOrWhiteSpace(electronicTender.CVM))
                {
                    electronicTender.CVM = "SIGN";
                }

                // The comparison is ordinal and case-sensitive, so for example "sign" does not
                // lead to capture.
                if (electronicTender.CVM.Equals("SIGN") || electronicTender.CVM.Equals("NONE") || electronicTender.CVM.Equals("PIN VERIFIED AND SIGN"))
                {
                    // A blank configured device name skips capture and leaves Signature unchanged.
                    if (!string.IsNullOrWhiteSpace(GlobalVariables.Instance.Business.Register.CCProcessConfig.SecureDevice))
                    {
                        // FirstOrDefault gives null when no device matches the configured name,
                        // and such a device is treated as not supporting capture.
                        if (EVMHelper.ElectronicSecureDevices.Where(x => x.Name == GlobalVariables.Instance.Business.Register.CCProcessConfig.SecureDevice).FirstOrDefault()?.SignatureCapture == true)
                        {
                            var SignatureTuple = await GetSignature(tender);
                            // Only the first tuple element is kept; the maximum X and Y values are
                            // not stored on the tender.
                            if (!string.IsNullOrWhiteSpace(SignatureTuple.Item1))
                            {
                                try
                                {
                                    electronicTender.Signature = SignatureTuple.Item1;
                                }
                                catch (Exception) { }
                            }
                        }
                    }

                }
            }
            return electronicTender;
        }
        /// <summary>
        /// Returns (signature, maximum X, maximum Y), all empty when capture is refused, fails or
        /// throws; on success the signature is the cleaned terminal string or, when the registered
        /// popup view model holds bytes, their Base64 form.
        /// </summary>
        private async Task<(string, string, string)> GetSignature(CommonModel.Entities.SaleProcessing.Tender tender = null)
        {
            bool proceedSignature = false;
            // A null tender updates the checkout spinner, any other tender the dashboard spinner.
            if (tender == null)
            {
                DependencyService.Get<CheckOutViewModel>().Spinner.Text = "Please have a signature on pinpad.";
            }
            else
            {
                DependencyService.Get<DashboardViewModel>().Spinner.Text = "Please have a signature on pinpad.";
            }
            string Signature = string.Empty;
            string SignMaximumX = string.Empty;
            string SignMaximumY = string.Empty;
            try
            {
                // Here proceedSignature is still false, so the guard rests on the counter: values
                // 1 to 3 proceed, and anything else returns the empty strings.
                if (proceedSignature || NoSignatureOrTimeoutCount < 1 || NoSignatureOrTimeoutCount > MAX_TIMEOUT_COUNT)
                    return (Signature, SignMaximumX, SignMaximumY);

                ConfigurationData ConfData = new ConfigurationData();
                // Connection settings come from the register's card processing configuration; the
                // operator is the current user, and the lane is the register ID as text.
                ConfData.IpAddress = GlobalVariables.Instance.Business.Register.CCProcessConfig.IpAddress;
                ConfData.MerchantId = GlobalVariables.Instance.Business.Register.CCProcessConfig.MerchantId;
                ConfData.IpPort = GlobalVariables.Instance.Business.Register.CCProcessConfig.Port;
                ConfData.OperatorID = GlobalVariables.Instance.User.UserID;
                ConfData.LaneID = GlobalVariables.Instance.Business.Register.RegisterId.ToString();
                ConfData.SecureDevice = "CloudEMV2";
                ConfData.POSPackageID = "Connect:" + Xamarin.Essentials.VersionTracking.CurrentVersion;
                ConfData.SetEndPoint();

                TransactionData TransData = new TransactionData();

                GlobalVariables.Instance.Logger.Log("___Taking Signature___", LoggerHelper.LogType.Traffic, "GetSignature");

                GetSignatureProcessor EMVProcess = new GetSignatureProcessor();

                Console.WriteLine("Please sign on the Pinpad");

                // Process is called synchronously inside Task.Run, so the calling thread is not
                // held while it runs.
                await Task.Run(() =>
                {
                    EMVProcess.Process(null, ConfData, TransData);
                    return Task.CompletedTask;
                });

                if (EMVProcess.Sucess)
                {
                    Console.WriteLine("Signature Approved");
                    proceedSignature = true;
                    Signature = EMVProcess.ResponseDictionary.Where(u => u.Key == "Signature").FirstOrDefault().Value;
                    SignMaximumX = EMVProcess.ResponseDictionary.Where(u => u.Key == "SignMaximumX").FirstOrDefault().Value;
                    SignMaximumY = EMVProcess.ResponseDictionary.Where(u => u.Key == "SignMaximumY").FirstOrDefault().Value;
                    // Colons become spaces and each " #,# " becomes one space, so "10,20:30,40 #,#
                    // 50,60" becomes "10,20 30,40 50,60" and splits into the points (10,20),
                    // (30,40) and (50,60).
                    Signature = Signature.Replace(":", " ");
                    Signature = Signature.Replace(" #,# ", " ");
                    Points.Clear();
                    foreach (var point in Signature.Split(' '))
                    {
                        if (point.Contains(','))
                        {
                            var xAndyPoint = point.Split(',');
                            // Points is cleared before parsing, so only this signature is drawn.
                            Points.Add(new Point(Convert.ToDouble(xAndyPoint[0]), Convert.ToDouble(xAndyPoint[1])));
                        }

                    }
                    var returnCode = await DependencyService.Get<INavigationService>().NavigateToSignaturePopUpModal<int>();
                    // A return code of -1 asks for another signature, and the retry's values
                    // become the result.
                    if (returnCode == -1)
                    {
                        proceedSignature = false;
                        Signature = string.Empty;
                        SignMaximumX = string.Empty;
                        SignMaximumY = string.Empty;
                        (Signature, SignMaximumX, SignMaximumY) = await GetSignature(tender);
                    }
                    // Otherwise, bytes stored on the registered popup view model replace the
                    // terminal string with their Base64 form.
                    else if (DependencyService.Get<SignaturePopUpViewModel>().Signature != null)
                    {
                        Signature = Convert.ToBase64String(DependencyService.Get<SignaturePopUpViewModel>().Signature);

                    }
                }
                else
                {
                    proceedSignature = false;
                    // On failure all three values stay empty, and the error message goes only to
                    // the console.
                    NoSignatureOrTimeoutCount++;
                    Console.WriteLine("Signature Failed: " + EMVProcess.ErrorMessage);
                }

                // Logged after both success and failure, but skipped if an exception was thrown
                // earlier in the try block.
                GlobalVariables.Instance.Logger.Log(EMVProcess.Response, LoggerHelper.LogType.Traffic, "GetSignature");
                GlobalVariables.Instance.Logger.Log("___End Signature___", LoggerHelper.LogType.Traffic, "GetSignature");
            }
            catch (Exception)
            {
            }
            finally
            {
                // Raised in finally so the bound view is told to re-read Points even when an
                // exception was caught.
                OnPropertyChanged(nameof(Points));
            }

            return (Signature, SignMaximumX, SignMaximumY);
        }
    }
}
