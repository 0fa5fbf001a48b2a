/*
 * Backs the dashboard screen with bindable state and one command. A one-second timer started in
 * the constructor refreshes the clock text and the internet, printer, PIN pad and VTI indicators
 * from GlobalVariables.Instance and TCPClientService, so the view reflects connection changes
 * within about a second. User actions arrive through ActionCommand, which hands
 * DashboardPageActions values to PerformAction; that focuses the product entry, opens the shell
 * flyout or shows or hides a pop-up through IDialogService. VTIStatus holds the VTI indicator
 * colour, which the timer changes in place.
 */
using System;
using System.Collections.Generic;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities;
using POSCrossApp.Views.PopUps;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels;

public class DashboardViewModel : CrudVMBase
{
    /// <summary>
    /// Starts red, so the VTI indicator shows disconnected until the first timer tick checks
    /// TCPClientService.
    /// </summary>
    private VTIStatus _vtiStatus = new() { Background = Color.Red };
    public VTIStatus VTIStatus
    {
        get => _vtiStatus;
        set
        {
            _vtiStatus = value;
            OnPropertyChanged(nameof(VTIStatus));
        }
    }
    
    private double _batteryLevel;

    private string _internetStatus;

    /// <summary>
    /// Read once when the view model is built; a later change to
    /// GlobalVariables.Instance.RegisterName shows only if Register is set again.
    /// </summary>
    private string _register = GlobalVariables.Instance.RegisterName;

    private Color _printerStatus;

    private Color _pinPadStatus;

    private readonly Command<DashboardPageActions> _actionCommand;

    private string? _currentTime;

    private List<MenuButtonConfig>? _dashboardMenu;

    private ProductPopUp _productPopUp;

    private CustomerInfoPopUp _customerInfoPopUp;

    private EditAddCustomerPopUp _editAddCustomerPopUp;

    private SearchCustomerPopUp _searchCustomerPopUp;

    private AddProductPricePopUp _addProductPricePopUp;

    public string InternetStatus
    {
        get => _internetStatus;
        set
        {
            _internetStatus = value;
            OnPropertyChanged(nameof(InternetStatus));
        }
    }

    public Color PrinterStatus
    {
        get => _printerStatus;
        set
        {
            _printerStatus = value;
            OnPropertyChanged(nameof(PrinterStatus));
        }
    }

    public Color PinPadStatus
    {
        get => _pinPadStatus;
        set
        {
            _pinPadStatus = value;
            OnPropertyChanged(nameof(PinPadStatus));
        }
    }

    public double BatteryLevel
    {
        // Reads the live charge level from Xamarin.Essentials on every get, as a fraction from 0.0
        // to 1.0.
        get => Battery.ChargeLevel;
        set
        {
            _batteryLevel = value;
            OnPropertyChanged(nameof(BatteryLevel));
        }
    }

    public string Register
    {
        get => _register;
        set
        {
            _register = value;
            OnPropertyChanged(nameof(Register));
        }
    }

    public EditAddCustomerPopUp EditAddCustomerPopUp
    {
        get => _editAddCustomerPopUp;
        set
        {
            _editAddCustomerPopUp = value;
            OnPropertyChanged(nameof(EditAddCustomerPopUp));
        }
    }

    public AddProductPricePopUp AddProductPricePopUp
    {
        get => _addProductPricePopUp;
        set
        {
            _addProductPricePopUp = value;
            OnPropertyChanged(nameof(AddProductPricePopUp));
        }
    }

    public ProductPopUp ProductPopUp
    {
        get => _productPopUp;
        set
        {
            _productPopUp = value;
            OnPropertyChanged(nameof(ProductPopUp));
        }
    }

    public CustomerInfoPopUp CustomerInfoPopUp
    {
        get => _customerInfoPopUp;
        set
        {
            _customerInfoPopUp = value;
            OnPropertyChanged(nameof(CustomerInfoPopUp));
        }
    }

    public SearchCustomerPopUp SearchCustomerPopUp
    {
        get => _searchCustomerPopUp;
        set
        {
            _searchCustomerPopUp = value;
            OnPropertyChanged(nameof(SearchCustomerPopUp));
        }
    }

    public string CurrentTime
    {
        get => _currentTime;
        set
        {
            _currentTime = value;
            OnPropertyChanged(nameof(CurrentTime));
        }
    }

    public Command<DashboardPageActions> ActionCommand => _actionCommand;

    public List<MenuButtonConfig>? DashboardMenu
    {
        get => _dashboardMenu;
        set
        {
            _dashboardMenu = value;
            OnPropertyChanged(nameof(DashboardMenu));
        }
    }

    public DashboardViewModel()
    {
        _actionCommand = new Command<DashboardPageActions>(PerformAction);
        // Returning true from the callback keeps the timer repeating every second; nothing in this
        // class stops it.
        Device.StartTimer(TimeSpan.FromSeconds(1), () =>
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // Gives the full weekday name, then month/day/year without leading zeros, a
                // 24-hour clock, and the seconds after a space instead of a colon.
                CurrentTime = DateTime.Now.ToString("dddd, M/d/yyyy HH:mm ss");
            });
            // InternetStatus carries one of two fixed glyph strings chosen by the connection flag,
            // not readable text.
            if (GlobalVariables.Instance.IsConnected)
                InternetStatus = "\uDB82\uDD28";
            else
                InternetStatus = "\uDB82\uDD2D";
            if (GlobalVariables.Instance.IsPrinterConnected)
                PrinterStatus = Color.Green;
            else
                PrinterStatus = Color.Red;
            if (GlobalVariables.Instance.IsPinPadConnected)
                PinPadStatus = Color.Green;
            else
                PinPadStatus = Color.Red;
            // Background is changed on the existing VTIStatus object, which raises no notification
            // of its own, so the explicit VTIStatus notification below is what makes bindings
            // re-read the colour.
            if (TCPClientService.IsConnected)
                VTIStatus.Background = Color.Green;
            else
                VTIStatus.Background = Color.Red;
            OnPropertyChanged(nameof(VTIStatus));
            OnPropertyChanged(nameof(PrinterStatus));
            OnPropertyChanged(nameof(PinPadStatus));
            return true;
        });
        // Notifies bindings of DashboardMenu's current value once construction has finished.
        RaiseAllMembers();
    }

    public void PerformAction(DashboardPageActions obj)
    {
        switch (obj)
        {
            case DashboardPageActions.FocusEntry:
                
                // Resolves the ProductViewModel registered with DependencyService, so focus goes
                // to the entry of that shared instance rather than a new one.
                var productViewModel = DependencyService.Get<ProductViewModel>();
                productViewModel.FocusEntry();
                break;
            case DashboardPageActions.OpenFlyer:
                // Flyout state belongs to the UI, so it is set on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Shell.Current.FlyoutIsPresented = true;
                });
                break;

            case DashboardPageActions.ShowAddCustomerPopUp:
                // Passes whatever pop-up instance the property holds at call time; this class
                // never creates one itself.
                DependencyService.Get<IDialogService>().ShowPopUp(EditAddCustomerPopUp);
                break;
            case DashboardPageActions.ShowSearchPopUp:
                break;
            case DashboardPageActions.HideSearchPopUp:
                DependencyService.Get<IDialogService>().HidePopup(EditAddCustomerPopUp);
                break;
            case DashboardPageActions.SignUpCustomer:
                break;
            case DashboardPageActions.ShowCustomerInfoPopUp:
                DependencyService.Get<IDialogService>().ShowPopUp(CustomerInfoPopUp);
                break;
        }
    }

    /// <summary>
    /// Only DashboardMenu is re-announced here; the other properties notify through their setters
    /// or the timer.
    /// </summary>
    public void RaiseAllMembers()
    {
        OnPropertyChanged(nameof(DashboardMenu));
    }

    
}

/// <summary>
/// Has no change notification, so after changing Background the owner must raise VTIStatus itself.
/// </summary>
public class VTIStatus
{
    public Color Background { get; set; }
}
