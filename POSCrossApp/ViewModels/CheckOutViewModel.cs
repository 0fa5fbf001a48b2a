/*
 * Runs the checkout screen. Payment amounts are collected in four fixed tender rows: cash, two
 * card rows and check. Invoice comes from the cart through GetCurrentInvoice, and the keypad
 * (Calculator) writes into whichever row has focus. ProcessCard and ProcessTransaction charge a
 * card row through an EMV processor, then record the approval on the invoice and save it.
 * CanProcessExecute recomputes CashPrice and Balance and gates ProcessCommand. Process builds the
 * final tender list, saves the invoice, resets several other view models and rewrites the
 * TodayMoney record in Realm. Rows are addressed by index 0 to 3 everywhere, so their order in
 * Tenders must not change.
 */
using CommonModel.Entities.SaleProcessing;
using CommonModel.Enums;
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using Realms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using QUANENO;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// Keypad entry state (isDot, dotCount) carries over between Calculator calls. Because every
    /// command property creates a new ActionCommand on each read, raising "ProcessCommand" is what
    /// makes the bound button pick up a fresh command and re-run CanProcessExecute.
    /// </summary>
    public class CheckOutViewModel : CrudVMBase
    {
        #region Private Variables
        private Command<CheckOutPageActions> _actionCommand;
        private CRSInvoices _invoice;
        private decimal _totalItems;
        private decimal _cash;
        private decimal _balance;
        private decimal _cashPrice;
        private decimal _cashAmount;
        private decimal _creditAmount;
        private decimal _debitAmount;
        /// <summary>
        /// Set once the user has pressed "." on the keypad. Calculator rebuilds the row text from a
        /// decimal, so a trailing dot is lost; this flag keeps it.
        /// </summary>
        private bool isDot;
        /// <summary>
        /// Counts digits typed after the decimal point (0, 1, 2 or more). It decides whether the
        /// next digit needs a "." inserted before it.
        /// </summary>
        private int dotCount;

        /// <summary>
        /// Row positions are fixed: index 0 is cash, 1 is the first card, 2 is the second card and
        /// 3 is check. Order (1 to 4) is what Tap receives, and TenderType (0, 1, 2) is what
        /// GetTenderType maps. Cash starts with IsDone true, so its amount always counts as paid.
        /// Card rows become done only after an approval. ResetTenders rebuilds this same list.
        /// </summary>
        private ObservableCollection<TenderModel> _tenders = new ObservableCollection<TenderModel>
            {
                new TenderModel
                {
                    IsEnabled = true,
                    IsDoneButton = false,
                    Order = 1,
                    IsVisible = true,
                    Amount = 0,
                    IsDone = true,
                    IsFocus = true,
                    Name = "Cash",
                    TenderType = 0
                },
                new TenderModel
                {
                    IsEnabled = true,
                    IsDoneButton = true,
                    Order = 2,
                    IsVisible = true,
                    Amount = 0,
                    IsDone = false,
                    IsFocus = false,
                    Name = "Credit/Debit Card",
                    TenderType = 1
                },
                new TenderModel
                {
                    IsEnabled = false,
                    IsDoneButton = true,
                    Order = 3,
                    IsVisible = false,
                    Amount = 0,
                    IsDone = false,
                    IsFocus = false,
                    Name = "Credit/Debit Card 1",
                    TenderType = 1
                },
                new TenderModel
                {
                    IsEnabled = false,
                    IsDoneButton = false,
                    Order = 4,
                    IsVisible = false,
                    Amount = 0,
                    IsDone = false,
                    IsFocus = false,
                    Name = "Check",
                    TenderType = 2
                }
            };
        #endregion

        #region Private Command
        /// <summary>
        /// The command parameter is a row's Order value. Order 0 is a special case that focuses the
        /// cash row.
        /// </summary>
        public ICommand TapCommand => new ActionCommand(p => Tap(p));
        /// <summary>
        /// The parameter selects the card row to charge: "2" charges the first card row (index 1)
        /// and "3" charges the second (index 2). Any other value charges nothing.
        /// </summary>
        public ICommand ProcessCardCommand => new ActionCommand(p => ProcessCard(p));
        #endregion

        #region Public Properties
        public CRSInvoices Invoice { get { return _invoice; } set { _invoice = value; OnPropertyChanged("Invoice"); } }
        /// <summary>
        /// The setter raises no change notification, so code that replaces the collection
        /// (ResetTenders) must raise "Tenders" itself.
        /// </summary>
        public ObservableCollection<TenderModel> Tenders { get { return _tenders; } set { _tenders = value; } }
        public decimal CashPrice { get { return _cashPrice; } set { _cashPrice = value; OnPropertyChanged("CashPrice"); } }
        public decimal DebitAmount { get { return _debitAmount; } set { _debitAmount = value; OnPropertyChanged("DebitAmount"); } }
        public decimal CreditAmount { get { return _creditAmount; } set { _creditAmount = value; OnPropertyChanged("CreditAmount"); } }
        public decimal CashAmount { get { return _cashAmount; } set { _cashAmount = value; OnPropertyChanged("CashAmount"); } }
        public decimal TotalItems { get { return _totalItems; } set { _totalItems = value; OnPropertyChanged("TotalItems"); } }
        public decimal Balance { get { return _balance; } set { _balance = value; OnPropertyChanged("Balance"); } }
        public decimal Cash { get { return _cash; } set { _cash = value; OnPropertyChanged("Cash"); } }
        /// <summary>
        /// CanProcessExecute is the guard, and it also overwrites CashPrice and Balance. Each time
        /// the binding reads this property and evaluates the guard, those two totals are refreshed.
        /// </summary>
        public ICommand ProcessCommand => new ActionCommand(p => Process(), p => CanProcessExecute());
        public ICommand CalculatorCommand => new ActionCommand(p => Calculator(p));
        public Command<CheckOutPageActions> ActionCommand => _actionCommand;
        #endregion

        #region Constructor
        /// <summary>
        /// ActionCommand is the only command created once and stored. The other commands are
        /// rebuilt on every read.
        /// </summary>
        public CheckOutViewModel() { _actionCommand = new Command<CheckOutPageActions>(PerformAction); }
        #endregion

        #region Private Methods
        /// <summary>
        /// Charges one card row, then tries to finalize. Because the finally block runs whatever
        /// the outcome, an approval that makes the done rows cover the grand total finalizes the
        /// sale without a second tap on the process button.
        /// </summary>
        private async void ProcessCard(object p)
        {
            try
            {
                // A parameter that is not a number throws here. The catch swallows it, and the
                // finally block still runs.
                int tendertype = int.Parse(p.ToString());

                switch (tendertype)
                {
                    case 2:
                        await ProcessTransaction(CashType.CreditDebit);
                        break;
                    case 3:
                        await ProcessTransaction(CashType.CreditDebit1);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception) { }
            finally
            {
                // Process runs only if the done rows cover GrandTotal and no row that is not done
                // still holds an amount.
                if (CanProcessExecute())
                {
                    this.Process();
                }
            }
        }

        /// <summary>
        /// Process transaction either card or other
        /// </summary>
        /// <param name="cashType">for identification if card is credit, debit, or cash</param>
        public async Task<bool> ProcessTransaction(CashType cashType, Tender tender = null, ElectronicTender eTender = null)
        {
            // Loads the cart's current invoice when none is set yet. The invoice number is read on
            // the next line, so this must happen first.
            if (this.Invoice == null) { PerformAction(CheckOutPageActions.GetCurrentInvoice); }

            bool isSuccess = false;
            // The id is built by joining strings, not by adding numbers. For invoice "1001" with 2
            // tenders already recorded, the id is "10013". The ElectronicTender and the Tender
            // added below share this id.
            string id = Invoice.InvoiceNumber + (Invoice.Tenders.Count + 1).ToString();

            try
            {
                // A non-null tender means a void of an earlier tender. That path shows its text on
                // the dashboard's spinner and leaves that spinner's IsLoading alone. A normal
                // charge uses this screen's spinner.
                if (tender != null) { DependencyService.Get<DashboardViewModel>().Spinner.Text = "Please wait while transaction is being processing."; }
                else
                {
                    this.Spinner.Text = "Please wait while transaction is being processing.";
                    this.Spinner.IsLoading = true;
                }

                // Returns null when the chosen row's amount is zero or less. The rest is then
                // skipped, no alert is shown, and false is returned.
                var result = await TaskProcessTransaction(cashType, tender, eTender);

                if (result != null)
                {
                    // Item2 is the approval flag set by TaskProcessTransaction.
                    if (result.Item2)
                    {
                        // Set right after approval and before the signature and save steps, so the
                        // result reports the processor's approval.
                        isSuccess = true;

                        // The signature step supplies the ElectronicTender that gets stored.
                        // Item1, the object parsed from the processor response, is passed into it.
                        ElectronicTender electronicTender = await DependencyService.Get<SignaturePopUpViewModel>().TakeSignature(result.Item1, tender);
                        electronicTender.Id = id;
                        electronicTender.InvoiceNumber = Invoice.InvoiceNumber;
                        electronicTender.Date = DateTime.Today;
                        electronicTender.Time = DateTime.Now.TimeOfDay;
                        this.Invoice.ElectronicTenders.Add(electronicTender);

                        // Only the two card cases change the rows. A void (CashType.Any) adds just
                        // the ElectronicTender and then saves.
                        switch (cashType)
                        {
                            case CashType.CreditDebit:
                                // Approving the first card row marks it done and disables it. The
                                // second card row is then revealed, enabled and focused, so any
                                // remainder can go on another card.
                                Tenders[1].IsDone = true;
                                Tenders[2].IsVisible = true;

                                Tenders.ForEach(x => { x.IsFocus = false; });

                                Tenders[2].IsFocus = true;
                                Tenders[2].IsEnabled = true;
                                Tenders[1].IsEnabled = false;
                                // The row takes the authorized amount when one is returned. For
                                // example, if 50 was typed and 30 was authorized, the row and its
                                // Tender both show 30, and the remaining 20 stays uncovered.
                                if (electronicTender.Authorize.HasValue) Tenders[1].Amount = Convert.ToDecimal(electronicTender.Authorize);

                                // This Tender is only for the save below. Process later replaces
                                // Invoice.Tenders with a list built from the done rows.
                                Invoice.Tenders.Add(new Tender()
                                {
                                    Id = id,
                                    Status = "Done",
                                    Amount = Tenders[1].Amount,
                                    Date = DateTime.Now,
                                    TenderType = Invoice.InvoiceType == TransactionType.Sale ? TenderType.CreditCard : TenderType.CreditCardReturn,
                                    InvoiceNumber = Invoice.InvoiceNumber,
                                    Balance = 0
                                });

                                break;
                            case CashType.CreditDebit1:
                                // The second card row is the last card slot. After approval it is
                                // disabled and focus goes back to cash.
                                Tenders[2].IsDone = true;
                                Tenders[2].IsEnabled = false;

                                Tenders.ForEach(x => { x.IsFocus = false; });

                                Tenders[0].IsFocus = true;

                                if (electronicTender.Authorize.HasValue) Tenders[2].Amount = Convert.ToDecimal(electronicTender.Authorize);

                                // The second card row is recorded as DebitCard here, while the
                                // first is recorded as CreditCard. GetTenderType maps both rows to
                                // CreditCard in the final list.
                                Invoice.Tenders.Add(new Tender()
                                {
                                    Id = id,
                                    Status = "Done",
                                    Amount = Tenders[2].Amount,
                                    Date = DateTime.Now,
                                    TenderType = Invoice.InvoiceType == TransactionType.Sale ? TenderType.DebitCard : TenderType.DebitCardReturn,
                                    InvoiceNumber = Invoice.InvoiceNumber,
                                    Balance = 0
                                });

                                break;
                        }
                        // The save runs without cancellation and is awaited, so it finishes before
                        // the invoice can be finalized. A card approval is persisted even if the
                        // user leaves before finalizing, and any failure inside it is swallowed.
                        var invoiceResult = Task.Factory.StartNew(async () =>
                        {
                            var invoiceInfo = await DependencyService.Get<IInvoiceService>().SaveInvoice(this.Invoice, CancellationToken.None);

                            // An unauthorized response from the save forces a logout even though
                            // the card was approved.
                            if (invoiceInfo.Item2.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            }
                        });
                        await invoiceResult.Unwrap();
                    }
                    else
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Transaction not approved.", "Ok");
                }
            }
            catch (Exception) { }
            finally
            {
                // Only the dashboard spinner's text is restored on the void path. On the normal
                // path this screen's spinner is turned off.
                if (tender != null) { DependencyService.Get<DashboardViewModel>().Spinner.Text = "Loading..."; }
                else
                {
                    this.Spinner.IsLoading = false;
                }

                // Raising ProcessCommand makes the binding fetch a new command and re-run
                // CanProcessExecute against the updated rows.
                OnPropertyChanged("Tenders");
                OnPropertyChanged("ProcessCommand");
            }

            return isSuccess;
        }

        /// <summary>
        /// Builds the processor configuration and transaction data, then picks one of four
        /// processors. A void sale or void return runs when a tender is passed; otherwise a sale or
        /// return runs, chosen by the invoice type. The result pairs the parsed ElectronicTender
        /// with the approval flag. The method returns null for an amount of zero or less. It
        /// returns the default (empty, false) for an exception or an invoice type other than Sale
        /// or Return.
        /// </summary>
        private async Task<Tuple<ElectronicTender, bool>> TaskProcessTransaction(CashType cashType, Tender tender = null, ElectronicTender eTender = null)
        {
            // This default is what callers get if anything below throws, including a missing
            // response key.
            Tuple<ElectronicTender, bool> data = Tuple.Create(new ElectronicTender(), false);

            try
            {
                // Every connection and identity field is read from the global business, register
                // and user state, so those must be loaded before checkout.
                ConfigurationData ConfData = new ConfigurationData
                {
                    IpAddress = GlobalVariables.Instance.Business.Register.CCProcessConfig.IpAddress,
                    MerchantId = GlobalVariables.Instance.Business.Register.CCProcessConfig.MerchantId,
                    IpPort = GlobalVariables.Instance.Business.Register.CCProcessConfig.Port,
                    OperatorID = GlobalVariables.Instance.User.UserID,
                    LaneID = GlobalVariables.Instance.Business.Register.RegisterId.ToString(),
                    SecureDevice = "CloudEMV2",
                    POSPackageID = "Connect:" + VersionTracking.CurrentVersion
                };
                ConfData.SetEndPoint();

                TransactionData TransData = new TransactionData();

                switch (cashType)
                {
                    case CashType.CreditDebit:
                        if (Tenders[1].Amount <= 0) return null;

                        TransData.Amount = Tenders[1].Amount.ToString();
                        // Tax is a percentage of this tender's amount, not the invoice tax. With
                        // Tax1 = 8 and an amount of 50, the tax is 8 × 50 / 100 = 4.
                        TransData.Tax = (GlobalVariables.Instance.Business.Location.TaxConfig.Tax1 * Tenders[1].Amount) / 100;
                        TransData.InvoiceNo = Invoice.InvoiceNumber;

                        break;
                    case CashType.CreditDebit1:
                        if (Tenders[2].Amount <= 0) return null;

                        TransData.Amount = Tenders[2].Amount.ToString();
                        TransData.Tax = (GlobalVariables.Instance.Business.Location.TaxConfig.Tax1 * Tenders[2].Amount) / 100;
                        TransData.InvoiceNo = Invoice.InvoiceNumber;

                        break;
                    // Used for voids. The amount and invoice number come from the passed tender,
                    // and eTender supplies the original transaction's reference fields.
                    case CashType.Any:
                        if (tender != null)
                        {
                            if (tender.Amount <= 0) return null;

                            TransData.Amount = tender.Amount.ToString();
                            TransData.Tax = (GlobalVariables.Instance.Business.Location.TaxConfig.Tax1 * tender.Amount) / 100;
                            TransData.InvoiceNo = tender.InvoiceNumber;

                            if (eTender != null)
                            {
                                TransData.AcqRefData = eTender.AcqRefData;
                                TransData.RefNo = eTender.RefNo;
                                // When eTender is given, its InvoiceNo replaces the tender's
                                // invoice number set above.
                                TransData.InvoiceNo = eTender.InvoiceNo;
                                TransData.RecordNo = eTender.RecordNo;
                                TransData.AuthCode = eTender.AuthCode;
                            }
                        }
                        break;
                }

                // The void path returns inside this block, so a sale or return charge never
                // follows a void.
                if (tender != null)
                {
                    if (this.Invoice.InvoiceType == TransactionType.Sale)
                    {
                        GlobalVariables.Instance.Logger.Log("___Start Void Sale___", LoggerHelper.LogType.USB, "TaskProcessTransaction");
                        EMVVoidSaleProcessor EMVProcess = new EMVVoidSaleProcessor();

                        Console.WriteLine("Please wait while we are processing your transaction");
                        // The blocking processor call runs inside Task.Run, off the calling
                        // thread, and the await resumes after Process returns.
                        await Task.Run(() => { EMVProcess.Process(null, ConfData, TransData); return Task.CompletedTask; });

                        if (EMVProcess.Sucess)
                        {
                            Console.WriteLine("Transaction Approved");

                            // Each response key is read with the indexer, so a missing key throws.
                            // The outer catch turns that into the default unapproved result.
                            TransData.AcqRefData = EMVProcess.ResponseDictionary["AcqRefData"].ToString();
                            TransData.RefNo = EMVProcess.ResponseDictionary["RefNo"].ToString();
                            TransData.InvoiceNo = EMVProcess.ResponseDictionary["InvoiceNo"].ToString();
                            TransData.RecordNo = EMVProcess.ResponseDictionary["RecordNo"].ToString();
                            TransData.AuthCode = EMVProcess.ResponseDictionary["AuthCode"].ToString();

                            // The response dictionary is mapped onto an ElectronicTender, and its
                            // receipt text is built from the same dictionary.
                            var e = XMLHelper.GetObject<ElectronicTender>(EMVProcess.ResponseDictionary);
                            e.Receipt = ReceiptData(EMVProcess.Response, EMVProcess.ResponseDictionary);

                            data = Tuple.Create(e, true);
                        }
                        else
                        {
                            Console.WriteLine("Transaction Failed: " + EMVProcess.ErrorMessage);
                            data = Tuple.Create(new ElectronicTender(), false);
                        }

                        // The raw response is logged whether or not the processor approved.
                        GlobalVariables.Instance.Logger.Log(EMVProcess.Response, LoggerHelper.LogType.USB, "TaskProcessTransaction");
                        GlobalVariables.Instance.Logger.Log("___End Void Sale___", LoggerHelper.LogType.USB, "TaskProcessTransaction");
                    }
                    else if (this.Invoice.InvoiceType == TransactionType.Return)
                    {
                        GlobalVariables.Instance.Logger.Log("___Start Void Return___", LoggerHelper.LogType.USB, "TaskProcessTransaction");
                        Console.WriteLine("Testing EMV Return");
                        EMVVoidReturnProcessor EMVProcess = new EMVVoidReturnProcessor();

                        Console.WriteLine("Please wait while we are processing your transaction");
                        await Task.Run(() => { EMVProcess.Process(null, ConfData, TransData); return Task.CompletedTask; });

                        if (EMVProcess.Sucess)
                        {
                            Console.WriteLine("Transaction Approved");

                            TransData.AcqRefData = EMVProcess.ResponseDictionary["AcqRefData"].ToString();
                            TransData.RefNo = EMVProcess.ResponseDictionary["RefNo"].ToString();
                            TransData.InvoiceNo = EMVProcess.ResponseDictionary["InvoiceNo"].ToString();
                            TransData.RecordNo = EMVProcess.ResponseDictionary["RecordNo"].ToString();
                            TransData.AuthCode = EMVProcess.ResponseDictionary["AuthCode"].ToString();

                            var e = XMLHelper.GetObject<ElectronicTender>(EMVProcess.ResponseDictionary);
                            e.Receipt = ReceiptData(EMVProcess.Response, EMVProcess.ResponseDictionary);

                            data = Tuple.Create(e, true);
                        }
                        else
                        {
                            Console.WriteLine("Transaction Failed: " + EMVProcess.ErrorMessage);
                            data = Tuple.Create(new ElectronicTender(), false);
                        }

                        GlobalVariables.Instance.Logger.Log(EMVProcess.Response, LoggerHelper.LogType.USB, "TaskProcessTransaction");
                        GlobalVariables.Instance.Logger.Log("___End Void Return___", LoggerHelper.LogType.USB, "TaskProcessTransaction");
                    }

                    // Returns the void result here. For an invoice type other than Sale or Return,
                    // data is still the default unapproved pair.
                    return data;
                }

                // A normal charge. The amounts and invoice number were set in the switch above.
                if (this.Invoice.InvoiceType == TransactionType.Sale)
                {
                    GlobalVariables.Instance.Logger.Log("___Start Sale___", LoggerHelper.LogType.USB, "TaskProcessTransaction");
                    EMVSaleProcessor EMVProcess = new EMVSaleProcessor();

                    Console.WriteLine("Please wait while we are processing your transaction");
                    await Task.Run(() => { EMVProcess.Process(null, ConfData, TransData); return Task.CompletedTask; });

                    if (EMVProcess.Sucess)
                    {
                        Console.WriteLine("Transaction Approved");

                        TransData.AcqRefData = EMVProcess.ResponseDictionary["AcqRefData"].ToString();
                        TransData.RefNo = EMVProcess.ResponseDictionary["RefNo"].ToString();
                        TransData.InvoiceNo = EMVProcess.ResponseDictionary["InvoiceNo"].ToString();
                        TransData.RecordNo = EMVProcess.ResponseDictionary["RecordNo"].ToString();
                        TransData.AuthCode = EMVProcess.ResponseDictionary["AuthCode"].ToString();

                        var e = XMLHelper.GetObject<ElectronicTender>(EMVProcess.ResponseDictionary);
                        e.Receipt = ReceiptData(EMVProcess.Response, EMVProcess.ResponseDictionary);

                        data = Tuple.Create(e, true);
                    }
                    else
                    {
                        Console.WriteLine("Transaction Failed: " + EMVProcess.ErrorMessage);
                        data = Tuple.Create(new ElectronicTender(), false);
                    }

                    GlobalVariables.Instance.Logger.Log(EMVProcess.Response, LoggerHelper.LogType.USB, "TaskProcessTransaction");
                    GlobalVariables.Instance.Logger.Log("___End Sale___", LoggerHelper.LogType.USB, "TaskProcessTransaction");
                }
                else if (this.Invoice.InvoiceType == TransactionType.Return)
                {
                    GlobalVariables.Instance.Logger.Log("___Start Return___", LoggerHelper.LogType.USB, "TaskProcessTransaction");
                    Console.WriteLine("Testing EMV Return");
                    // A return charge. It follows the same pattern as the sale branch, with the
                    // return processor.
                    EMVReturnProcessor EMVProcess = new EMVReturnProcessor();

                    Console.WriteLine("Please wait while we are processing your transaction");
                    await Task.Run(() => { EMVProcess.Process(null, ConfData, TransData); return Task.CompletedTask; });

                    if (EMVProcess.Sucess)
                    {
                        Console.WriteLine("Transaction Approved");

                        TransData.AcqRefData = EMVProcess.ResponseDictionary["AcqRefData"].ToString();
                        TransData.RefNo = EMVProcess.ResponseDictionary["RefNo"].ToString();
                        TransData.InvoiceNo = EMVProcess.ResponseDictionary["InvoiceNo"].ToString();
                        TransData.RecordNo = EMVProcess.ResponseDictionary["RecordNo"].ToString();
                        TransData.AuthCode = EMVProcess.ResponseDictionary["AuthCode"].ToString();

                        var e = XMLHelper.GetObject<ElectronicTender>(EMVProcess.ResponseDictionary);
                        e.Receipt = ReceiptData(EMVProcess.Response, EMVProcess.ResponseDictionary);

                        data = Tuple.Create(e, true);
                    }
                    else
                    {
                        Console.WriteLine("Transaction Failed: " + EMVProcess.ErrorMessage);
                        data = Tuple.Create(new ElectronicTender(), false);
                    }

                    GlobalVariables.Instance.Logger.Log(EMVProcess.Response, LoggerHelper.LogType.USB, "TaskProcessTransaction");
                    GlobalVariables.Instance.Logger.Log("___End Return___", LoggerHelper.LogType.USB, "TaskProcessTransaction");
                }
            }
            catch (Exception) { }

            return data;
        }

        /// <summary>
        /// Puts the rows back to their starting state by building a new collection, not by editing
        /// the rows. Any code still holding the old row objects no longer sees what is bound.
        /// </summary>
        private void ResetTenders()
        {
            Tenders = new ObservableCollection<TenderModel>
            {
                new TenderModel
                {
                    IsEnabled = true,
                    IsDoneButton = false,
                    Order = 1,
                    IsVisible = true,
                    Amount = 0,
                    IsDone = true,
                    IsFocus = true,
                    Name = "Cash",
                    TenderType = 0
                },
                new TenderModel
                {
                    IsEnabled = true,
                    IsDoneButton = true,
                    Order = 2,
                    IsVisible = true,
                    Amount = 0,
                    IsDone = false,
                    IsFocus = false,
                    Name = "Credit/Debit Card",
                    TenderType = 1
                },
                new TenderModel
                {
                    IsEnabled = false,
                    IsDoneButton = true,
                    Order = 3,
                    IsVisible = false,
                    Amount = 0,
                    IsDone = false,
                    IsFocus = false,
                    Name = "Credit/Debit Card 1",
                    TenderType = 1
                },
                new TenderModel
                {
                    IsEnabled = false,
                    IsDoneButton = false,
                    Order = 4,
                    IsVisible = false,
                    Amount = 0,
                    IsDone = false,
                    IsFocus = false,
                    Name = "Check",
                    TenderType = 2
                }
            };

            // Needed because the Tenders setter does not notify.
            OnPropertyChanged("Tenders");
        }

        /// <summary>
        /// Builds HTML-like receipt text by walking the print-tag list in its own order. For each
        /// tag present in the dictionary, the value is added without its first character and
        /// followed by "&lt;/br&gt;". A value that trims to "." adds only the line break. For
        /// example, value "XTotal 5.00" gives "Total 5.00&lt;/br&gt;". An empty value would make
        /// Remove throw, and the caller's catch would handle it.
        /// </summary>
        public string ReceiptData(string xml, Dictionary<string, string> dictionary)
        {
            string data = "";

            var tags = XMLHelper.ListOfPrintTags();
            foreach (string tag in tags)
            {
                if (dictionary.ContainsKey(tag))
                {
                    if (dictionary[tag].Trim() != ".")
                    {
                        data += dictionary[tag].Remove(0, 1) + "</br>";
                    }
                    else
                    {
                        data += "</br>";
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Moves keypad focus to the row whose Order matches the parameter. Disabled rows are
        /// ignored, so a card row that is already done or not yet revealed cannot take focus.
        /// </summary>
        private void Tap(object p)
        {
            try
            {
                var order = int.Parse(p.ToString());

                if (order != 0)
                {
                    var f = Tenders.Where(x => x.Order == order).FirstOrDefault();

                    // FirstOrDefault returns null for an Order no row has. The dereference then
                    // throws, and the catch ends the tap.
                    if (!f.IsEnabled) { return; }

                    Tenders.ForEach(x => { x.IsFocus = false; });

                    f.IsFocus = true;
                }
                else
                {
                    // Order 0 focuses the cash row without clearing the others. Calculator takes
                    // the first focused row in collection order, which is cash.
                    var f = Tenders.Where(x => x.Order == 1).FirstOrDefault();

                    f.IsFocus = true;

                }
            }
            catch (Exception) { }
            finally { OnPropertyChanged("Tenders"); }
        }

        /// <summary>
        /// Applies one keypad token to the focused row's amount, or to CashPrice when no row is
        /// focused. The amount is edited as text and parsed back at the end. Card rows (TenderType
        /// 1) are capped at the remainder, meaning GrandTotal minus the other rows. Cash can go
        /// above the remainder so that change can be given.
        /// </summary>
        private void Calculator(object p)
        {
            bool isClear = false;
            string currentPrice = "";

            var focusedTender = Tenders.Where(x => x.IsFocus).FirstOrDefault();
            var received = p as string;

            // Despite its name, this holds the sum of the rows that are not focused. For example,
            // with a total of 75, cash at 20 and a focused card row, the card's remainder is 75 −
            // 20 = 55.
            decimal focusedTendersTotalAmount = Tenders.Where(x => x.IsFocus == false).Sum(x => x.Amount);

            // The text starts from the stored decimal, so a trailing "." is never in it. isDot and
            // dotCount remember a typed dot instead.
            if (focusedTender != null) currentPrice = focusedTender.Amount.ToString();
            else currentPrice = CashPrice.ToString();

            try
            {
                switch (received.ToLower())
                {
                    // Each quick amount resets decimal entry. On a card row with a remainder below
                    // the button value, the remainder is used instead. For example, a remainder of
                    // 8 turns "10" into "8" on a card row, but a cash row gets 10.
                    case "10":
                        isDot = false;
                        dotCount = 0;
                        if (this.Invoice.GrandTotal - focusedTendersTotalAmount < 10 && focusedTender?.TenderType == 1) { currentPrice = (Invoice.GrandTotal - focusedTendersTotalAmount).ToString(); }
                        else { currentPrice = received; }
                        break;
                    case "20":
                        isDot = false;
                        dotCount = 0;
                        if (this.Invoice.GrandTotal - focusedTendersTotalAmount < 20 && focusedTender?.TenderType == 1) { currentPrice = (Invoice.GrandTotal - focusedTendersTotalAmount).ToString(); }
                        else { currentPrice = received; }
                        break;
                    case "50":
                        isDot = false;
                        dotCount = 0;
                        if (this.Invoice.GrandTotal - focusedTendersTotalAmount < 50 && focusedTender?.TenderType == 1) { currentPrice = (Invoice.GrandTotal - focusedTendersTotalAmount).ToString(); }
                        else { currentPrice = received; }
                        break;
                    case "100":
                        isDot = false;
                        dotCount = 0;
                        if (this.Invoice.GrandTotal - focusedTendersTotalAmount < 100 && focusedTender?.TenderType == 1) { currentPrice = (Invoice.GrandTotal - focusedTendersTotalAmount).ToString(); }
                        else { currentPrice = received; }
                        break;
                    // isClear lets the card cap in the finally block be skipped, so a card row can
                    // be set to 0.
                    case "clear":
                        isDot = false;
                        dotCount = 0;
                        currentPrice = "0";
                        isClear = true;
                        break;
                    // Backspace after a dot removes decimals one at a time. Example: "12.53"
                    // becomes "12.5" (dotCount 1), then "12." which parses to 12 (dotCount 0). The
                    // next back only clears isDot, and the one after that gives "1".
                    case "back":
                        if (isDot)
                        {
                            if (dotCount != 0) { dotCount--; currentPrice = currentPrice.TrimLastCharacter(); }
                            else { isDot = false; }
                        }
                        else { currentPrice = currentPrice.TrimLastCharacter(); }
                        break;
                    // Fills the row with the remainder and sets decimal state to match its text.
                    // For example, 12.50 is trimmed to "12.5" and further digits append as
                    // decimals. 12.00 is trimmed to "12." and parses to 12 with decimal entry off.
                    // If the other rows already cover the total, the row is set to 0.
                    case "autofill":
                        if (focusedTendersTotalAmount < this.Invoice.GrandTotal) 
                        {
                            currentPrice = (Invoice.GrandTotal - focusedTendersTotalAmount).ToString();

                            if (currentPrice[currentPrice.Length - 1] == '0')
                            {
                                isDot = true;
                                dotCount = 2;
                                currentPrice = currentPrice.TrimLastCharacter();

                                if (currentPrice[currentPrice.Length - 1] == '0')
                                {
                                    isDot = false;
                                    dotCount = 0;
                                    currentPrice = currentPrice.TrimLastCharacter();
                                }
                            }
                            else
                            {
                                isDot = true;
                                dotCount = 2;
                            }
                        }
                        else { currentPrice = "0"; }
                        break;
                    // The dot is appended only once. It parses away at the end, so isDot is what
                    // keeps it.
                    case ".":
                        isDot = true;
                        if (!currentPrice.Contains(received)) { dotCount = 0; currentPrice += received; }
                        break;
                    default:
                        // Because the dot was lost when parsing, the first decimal digit
                        // re-inserts it. For example, amount 12 with isDot set and "5" pressed
                        // gives "12.5". Digits after the second decimal are still appended.
                        if (isDot)
                        {
                            if (dotCount == 0)
                            {
                                currentPrice = currentPrice + "." + received;
                                dotCount++;
                            }
                            else if (dotCount == 1)
                            {
                                currentPrice += received;
                                dotCount++;
                            }
                            else
                            { currentPrice += received; }
                        }
                        else { currentPrice += received; }
                        // First cap for card rows. Typing a value above the remainder replaces it
                        // with the remainder. For example, remainder 55 and typed "60" gives "55".
                        if (!(Invoice.GrandTotal - focusedTendersTotalAmount >= Convert.ToDecimal(currentPrice)) && focusedTender.TenderType == 1) { currentPrice = (Invoice.GrandTotal - focusedTendersTotalAmount).ToString(); }
                        break;
                }
            }
            catch(Exception) { }
            finally
            {
                // If the text fails to parse, for example when backspacing leaves it empty, the
                // result is 0.
                decimal.TryParse(currentPrice, out decimal result);

                // Second cap for card rows. If the other tenders already exceed the total, the
                // card row keeps its previous amount. Clear is exempt, so a card row can always be
                // zeroed. With no focused row the cap is skipped.
                if (focusedTender != null && focusedTender.TenderType == 1 && !isClear)
                {
                    // Example: total 75 with other rows at 20 caps a card entry of 60 down to 55.
                    // If the other rows are at 80, the card keeps its previous amount.
                    if (result > (this.Invoice.GrandTotal - focusedTendersTotalAmount) && focusedTendersTotalAmount < this.Invoice.GrandTotal) { result = (this.Invoice.GrandTotal - focusedTendersTotalAmount); }
                    else if (focusedTendersTotalAmount > this.Invoice.GrandTotal) { result = focusedTender.Amount; }
                }

                if (focusedTender != null) focusedTender.Amount = result;
                else CashPrice = result;

                // This also re-raises ProcessCommand, so the process button's state follows every
                // keypress.
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Returns true when the done rows cover GrandTotal and no row that is not done holds an
        /// amount. As a side effect it sets CashPrice to the done-rows total and Balance to the
        /// change due. For example, a total of 47.30 with 50 in cash gives Balance 2.70 and true. A
        /// card row with 20 typed but not yet charged returns false even if cash covers the total.
        /// </summary>
        private bool CanProcessExecute()
        {
            bool flag = false;

            try
            {
                var totalOverLimit = Tenders.Where(x => x.IsDone == false).Sum(x => x.Amount);
                var totalAmount = Tenders.Where(x => x.IsDone == true).Sum(x => x.Amount);

                this.CashPrice = totalAmount;

                // Placed before GrandTotal is first read. If the invoice is still null, the
                // exception is swallowed and the method returns false.
                if (this.Invoice == null) { PerformAction(CheckOutPageActions.GetCurrentInvoice); }

                if (this.CashPrice >= Invoice.GrandTotal)
                {
                    // Change is rounded to two places with midpoints rounded away from zero. For
                    // example, 0.005 becomes 0.01.
                    Balance = Math.Round((this.CashPrice - Invoice.GrandTotal), 2, MidpointRounding.AwayFromZero);
                    flag = true;
                }
                else { Balance = 0; }

                if (totalOverLimit > 0) { flag = false; }
            }
            catch (Exception) { }
            finally
            {
                // Raised in the finally block so the view updates Balance even when the method
                // fails early.
                OnPropertyChanged("Balance");
            }

            return flag;
        }

        /// <summary>
        /// Finalizes the invoice: builds tenders and totals, saves with cancellation, and on
        /// success resets this screen and its related state, closes the modal and rewrites
        /// TodayMoney. The spinner is cleared whatever the result.
        /// </summary>
        private async void Process()
        {
            try
            {
                this.Spinner.Text = "Loading...";
                this.Spinner.IsLoading = true;

                // Replaces the tenders that card approvals added earlier. Each done row becomes
                // one Tender without an Id. The cash row starts as done, so it produces a tender
                // even when its amount is 0.
                this.Invoice.Tenders = new List<Tender>();
                foreach (var item in Tenders)
                {
                    if (item.IsDone)
                    {
                        this.Invoice.Tenders.Add(new Tender
                        {
                            Amount = item.Amount,
                            Balance = 0,
                            InvoiceNumber = this.Invoice.InvoiceNumber,
                            Date = DateTime.Now,
                            TenderType = GetTenderType(item.TenderType),
                            Status = "Done"
                        });
                    }
                }

                // TenderedAmount is the sum of the rebuilt tenders. Change is the Balance from the
                // last CanProcessExecute.
                this.Invoice.TenderedAmount = this.Invoice.Tenders.Sum(x => x.Amount);
                this.Invoice.Change = Balance;
                this.Invoice.TaxRate = Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1);
                this.Invoice.Ended = DateTime.Now;
                this.Invoice.Dated = Invoice.Started;
                this.Invoice.PostedStatus = PostedStatus.Posted;
                this.Invoice.PaymentFinalized = true;
                // Example: 50 tendered and 2.70 change gives TotalPaid 47.30.
                this.Invoice.TotalPaid = this.Invoice.TenderedAmount - this.Invoice.Change;
                this.Invoice.TaxableTotals = Invoice.InvoiceItems.Where(x => x.IsTaxable && x.Type != TransactionType.Void).Sum(x => x.Subtotal);
                this.Invoice.NonTaxableTotals = Invoice.InvoiceItems.Where(x => !x.IsTaxable && x.Type != TransactionType.Void).Sum(x => x.Subtotal);
                // A weighed line counts as one item. Other lines add their quantity converted to
                // int. For example, two weighed voids and a void line with quantity 3 give 5.
                this.Invoice.TotalVoidItems = Invoice.InvoiceItems.Where(x => x.Type == TransactionType.Void && x.SoldUnit == SellAs.Weight).Count() + Invoice.InvoiceItems.Where(x => x.Type == TransactionType.Void && x.SoldUnit != SellAs.Weight).Sum(x => Convert.ToInt32(x.Qty));
                this.Invoice.TotalSaleItems = Invoice.InvoiceItems.Where(x => x.Type != TransactionType.Void && x.SoldUnit == SellAs.Weight).Count() + Invoice.InvoiceItems.Where(x => x.Type != TransactionType.Void && x.SoldUnit != SellAs.Weight).Sum(x => Convert.ToInt32(x.Qty));
                // Every line is stamped with the invoice number before the save.
                this.Invoice.InvoiceItems.ForEach(x => { x.InvoiceNumber = Invoice.InvoiceNumber; });

                // Uses the token source's token, so this save can be cancelled. The save in
                // ProcessTransaction cannot.
                var result = await DependencyService.Get<IInvoiceService>().SaveInvoice(this.Invoice, _cancellationTokenSource.Token);

                // An unauthorized response triggers a logout and stops here. The finally block
                // still clears the spinner.
                if (result.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }

                if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    // Both values are formatted as currency in the current culture and passed to
                    // VTIClient.SendDataOnComPort.
                    VTIClient.SendDataOnComPort($"!# cash paid - {CashPrice.ToString("C")} ", "");
                    VTIClient.SendDataOnComPort($"!# change - {this.Balance.ToString("C")} ", "");

                    // On a return, each Sale-type line's quantity is passed back to the product
                    // collection with "plus".
                    if (Invoice.InvoiceType == TransactionType.Return)
                    {
                        foreach (var item in Invoice.InvoiceItems.Where(x => x.Type == TransactionType.Sale))
                        {
                            DependencyService.Get<ProductViewModel>().RefreshProductCollection(item.ItemSKUCode, item.Qty, "plus");
                        }
                    }

                    // A history entry is added only when the invoice list is already loaded and
                    // not empty.
                    if (DependencyService.Get<InvoiceViewModel>().Invoices != null && DependencyService.Get<InvoiceViewModel>().Invoices.Any())
                    {
                        DependencyService.Get<InvoiceViewModel>().AddInvoice(new PurchaseHistory()
                        {
                            Cashier = Invoice.UserName,
                            Customer = Invoice.CustomerName,
                            Date = Invoice.Dated.ToShortDateString(),
                            Discount = Invoice.Discount,
                            InvoiceNumber = Invoice.InvoiceNumber,
                            Location = Invoice.LocationName,
                            LoyaltyAward = this.Invoice.LoyaltyAward,
                            Payment = Invoice.TenderedAmount,
                            Purchase = Invoice.GrandTotal,
                            ReceiptURL = "",
                            Register = Invoice.RegisterName,
                            SalesTax = Invoice.SalesTax,
                            SubTotal = Invoice.SubTotal,
                            Time = Invoice.Dated.ToShortTimeString(),
                            TransactionType = Invoice.InvoiceType,
                        });
                    }

                    // The saved draft is cleared so a finalized invoice is not restored later.
                    await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.DraftInvoice, "");

                    DependencyService.Get<CustomerViewModel>().PerformAction(CustomerPageActions.SelectCashCustomer);

                    if (GlobalVariables.Instance.Business.Register.PrintingConfig.EnableRecieptPrinting) { DependencyService.Get<IPrintingService>().PrintInvoice(this.Invoice); }

                    // Amounts are cleared here, but IsDone, focus and visibility stay until
                    // ResetTenders runs at the end of this block.
                    this.Cash = 0;
                    this.Balance = 0;
                    this.CashPrice = 0;

                    Tenders.ForEach(x => { x.Amount = 0; });

                    // The server refresh is posted to the main thread.
                    Device.BeginInvokeOnMainThread(() => { DependencyService.Get<InvoiceViewModel>().GetDataFromServer(true); });

                    // The cart starts a new invoice. this.Invoice still refers to the finalized
                    // one, which is used below.
                    DependencyService.Get<CartViewModel>().PerformAction(CartActions.CreateInvoice);
                    DependencyService.Get<ProductViewModel>().PerformAction(ProductActions.ShowFunctionButtons);
                    DependencyService.Get<FunctionViewModel>().PerformAction(FunctionActions.SelectFirstTab);
                    await this._navigationService.GoBackModal(false);

                    // Waits half a second after the modal closes before removing the invoice from
                    // the list.
                    await Task.Delay(TimeSpan.FromMilliseconds(500));

                    DependencyService.Get<InvoiceViewModel>().RemoveInvoice(Invoice.InvoiceNumber);

                    // Removing every TodayMoney record in its own committed write leaves at most
                    // one record after the add below.
                    using (var transaction = _realmDb.BeginWrite())
                    {
                        _realmDb.RemoveAll<TodayMoney>();
                        transaction.Commit();
                    }

                    // The money figure comes from the save response.
                    var todayMoney = new TodayMoney
                    {
                        LastUpdateDate = DateTime.Now,
                        Money = result.Item1
                    };

                    // The true argument asks Realm to update an existing object with the same
                    // primary key instead of failing.
                    _realmDb.Write(() => { _realmDb.Add(todayMoney, true); });
                    DependencyService.Get<HomeViewModel>().PerformAction(HomePageActions.CheckTodayMoney);

                    PerformAction(CheckOutPageActions.ResetTenders);
                }
                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
                }
            }
            catch (Exception) { }
            finally { this.Spinner.IsLoading = false; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Loads a Tender into the rows. Cash goes to row 0 and check to row 3, for both the sale
        /// and return types. Card tenders fill the first card row until it is done, then the
        /// second. A "Done" status repeats the row changes that an approval makes in
        /// ProcessTransaction. For example, done card tenders of 30 then 20 leave both card rows
        /// done and focus on cash.
        /// </summary>
        public void SetTender(Tender item)
        {
            try
            {
                switch (item.TenderType)
                {
                    case TenderType.Cash:
                        Tenders[0].Amount = item.Amount;
                        break;
                    case TenderType.CashReturn:
                        Tenders[0].Amount = item.Amount;
                        break;
                    case TenderType.DebitCard:
                    case TenderType.CreditCard:

                        // Which card row is filled depends on whether the first is already done,
                        // so the order of calls decides the placement.
                        if (!Tenders[1].IsDone)
                        {
                            Tenders[1].Amount = item.Amount;

                            if (item.Status == "Done")
                            {
                                Tenders[1].IsDone = true;

                                Tenders.ForEach(x => { x.IsFocus = false; });

                                Tenders[2].IsVisible = true;
                                Tenders[2].IsFocus = true;
                                Tenders[2].IsEnabled = true;
                                Tenders[1].IsEnabled = false;
                            }
                        }
                        else
                        {
                            // A third card tender would overwrite the second card row, because no
                            // other card row exists.
                            Tenders[2].Amount = item.Amount;

                            if (item.Status == "Done")
                            {
                                Tenders[2].IsDone = true;

                                Tenders.ForEach(x => { x.IsFocus = false; });

                                Tenders[0].IsFocus = true;
                                Tenders[2].IsEnabled = false;
                            }
                        }

                        break;
                    case TenderType.DebitCardReturn:
                    case TenderType.CreditCardReturn:

                        if (!Tenders[1].IsDone)
                        {
                            Tenders[1].Amount = item.Amount;

                            if (item.Status == "Done")
                            {
                                Tenders[1].IsDone = true;

                                Tenders.ForEach(x => { x.IsFocus = false; });

                                Tenders[2].IsVisible = true;
                                Tenders[2].IsFocus = true;
                                Tenders[2].IsEnabled = true;
                                Tenders[1].IsEnabled = false;
                            }
                        }
                        else
                        {
                            Tenders[2].Amount = item.Amount;

                            if (item.Status == "Done")
                            {
                                Tenders[2].IsDone = true;

                                Tenders.ForEach(x => { x.IsFocus = false; });

                                Tenders[0].IsFocus = true;
                                Tenders[2].IsEnabled = false;
                            }
                        }

                        break;
                    case TenderType.Check:
                        Tenders[3].Amount = item.Amount;
                        break;
                    case TenderType.CheckReturn:
                        Tenders[3].Amount = item.Amount;
                        break;
                }
            }
            catch (Exception) { }
            finally { OnPropertyChanged("Tenders"); }
        }

        /// <summary>
        /// Maps a row's TenderType (0 cash, 1 card, 2 check) to the invoice tender type. A non-sale
        /// invoice gets the Return variant. Unknown values map to cash. Both card rows map to
        /// CreditCard.
        /// </summary>
        private TenderType GetTenderType(int tnd)
        {
            TenderType tenderType = TenderType.Cash;

            try
            {
                switch (tnd)
                {
                    case 0:
                        if (Invoice.InvoiceType == TransactionType.Sale) { tenderType = TenderType.Cash; }
                        else { tenderType = TenderType.CashReturn; }
                        break;
                    case 1:
                        if (Invoice.InvoiceType == TransactionType.Sale) { tenderType = TenderType.CreditCard; }
                        else { tenderType = TenderType.CreditCardReturn; }
                        break;
                    case 2:
                        if (Invoice.InvoiceType == TransactionType.Sale) { tenderType = TenderType.Check; }
                        else { tenderType = TenderType.CheckReturn; }
                        break;
                    default:
                        if (Invoice.InvoiceType == TransactionType.Sale) { tenderType = TenderType.Cash; }
                        else { tenderType = TenderType.CashReturn; }
                        break;
                }
            }
            catch (Exception) { }

            return tenderType;
        }

        /// <summary>
        /// Entry point for actions sent to this screen. Some cases are no-ops.
        /// </summary>
        public void PerformAction(CheckOutPageActions obj)
        {
            switch (obj)
            {
                case CheckOutPageActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;
                case CheckOutPageActions.ResetTenders:
                    ResetTenders();
                    break;
                case CheckOutPageActions.RaiseTenders:
                    // Only the cash row and the first card row follow the register's tender-screen
                    // settings. The second card row and check keep their current visibility.
                    Tenders[0].IsVisible = GlobalVariables.Instance.Business.Register.TenderScreenConfig.EnableCashPayment;
                    Tenders[1].IsVisible = GlobalVariables.Instance.Business.Register.TenderScreenConfig.EnableCreditCardPayment;
                    OnPropertyChanged("Tenders");
                    break;
                case CheckOutPageActions.GetCurrentInvoice:
                    try
                    {
                        // TotalItems counts cart lines, not unit quantities.
                        this.TotalItems = DependencyService.Get<CartViewModel>().CartItems.Count();
                        this.Invoice = DependencyService.Get<CartViewModel>().CurrentInvoice;
                    }
                    catch (Exception) { }
                    finally { RaiseAllMembers(); }
                    break;
                // These transaction actions do nothing.
                case CheckOutPageActions.CashTransaction:
                    break;
                case CheckOutPageActions.CreditTransaction:
                    break;
                case CheckOutPageActions.DebitTransaction:
                    break;
            }
        }

        /// <summary>
        /// Raises every bound property, including ProcessCommand, so the process button gets a
        /// fresh command and its guard runs again.
        /// </summary>
        private void RaiseAllMembers()
        {
            OnPropertyChanged("Invoice");
            OnPropertyChanged("TotalItems");
            OnPropertyChanged("Cash");
            OnPropertyChanged("Balance");
            OnPropertyChanged("CashPrice");
            OnPropertyChanged("Tenders");
            OnPropertyChanged("ProcessCommand");
        }
        #endregion
    }
}
