/*
 * Drives the inventory screen's navigation between views and stock filters. NavList holds nine
 * buttons, and SetTab switches on the tapped button's CommandParam (0 to 8). SetTab then sets the
 * shown index, recolors NavList through ChangeTabColor, replaces Tabs with a new flag set that has
 * exactly one flag true, and sends a MessagingCenter message naming the view. For params 5 to 8 it
 * first awaits a StockViewModel action from DependencyService, then shows index 4 with the chosen
 * filter marked. PerformAction routes ActionCommand values to the same helpers, and IsBusy keeps
 * SetTab from overlapping itself while an await is pending.
 */
using Newtonsoft.Json;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using POSCrossApp.Views.PopUps;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public class InventoryViewModel : CrudVMBase
    {


        /// <summary>
        /// One flag per view, starting on the first. SetTab assigns this field directly rather than
        /// through the setter, so views learn of the new object only from the Tabs notification in
        /// SetTab's finally block.
        /// </summary>
        Tabs _tabs = new Tabs()
        {
            Tab1 = true,
            Tab2 = false,
            Tab3 = false,
            Tab4 = false,
            Tab5 = false,
            Tab6 = false,
            Tab7 = false,
            Tab8 = false,
            Tab9 = false,
            Tab10 = false,
        };

        /// <summary>
        /// Each entry's index equals its CommandParam, which SetTab and ChangeTabColor both rely
        /// on. For example, CommandParam 4 and NavList[4] are both Stocks. Entries 5 to 8 are stock
        /// filters that all display view index 4.
        /// </summary>
        List<NavButton> _navList = new List<NavButton>
        {
            new NavButton
            {
                BackgroundColor = Color.Transparent,
                Color = Color.Black,
                CommandParam = 0,
                Icon= "\uDB81\uDF56",
                Text = "Inventory"
            },
            new NavButton
            {
                BackgroundColor = Color.Transparent,
                Color = Color.Black,
                CommandParam = 1,
                Icon= "\uDB80\uDDD7",
                Text = "Department"
            },
              new NavButton
            {
                BackgroundColor = Color.Transparent,
                Color = Color.Black,
                CommandParam = 2,
                Icon= "\uDB80\uDE0F",
                Text = "Manufacturer"
            },
               new NavButton
            {
                BackgroundColor = Color.Transparent,
                Color = Color.Black,
                CommandParam = 3,
                Icon= "\uDB81\uDCDC",
                Text = "Vendor"
            },
                new NavButton
                {
                     BackgroundColor = Color.Transparent,
                     Color = Color.Black,
                     CommandParam = 4,
                    Icon= "\uDB80\uDD2A",
                    Text = "Stocks"
                },
                new NavButton
                {
                     BackgroundColor = Color.Transparent,
                     Color = Color.Black,
                     CommandParam = 5,
                    Icon= "All Stocks",
                    Text = "All Stock"
                },
                new NavButton
                {
                     BackgroundColor = Color.Transparent,
                     Color = Color.Black,
                     CommandParam = 6,
                    Icon= "Neg Stocks",
                    Text = "Negative Stock"
                },
                 new NavButton
                {
                     BackgroundColor = Color.Transparent,
                     Color = Color.Black,
                     CommandParam = 7,
                    Icon= "Zero Stocks",
                    Text = "Zero Stock"
                },
                  new NavButton
                {
                     BackgroundColor = Color.Transparent,
                     Color = Color.Black,
                     CommandParam = 8,
                    Icon= "Specific",
                    Text = "Stock With Range"
                }
        };

        /// <summary>
        /// ChangeTabColor edits these items in place; each NavButton raises its own color
        /// notifications, and a list-level notification is raised as well.
        /// </summary>
        public List<NavButton> NavList
        {
            get
            {
                return _navList;
            }
            set
            {
                _navList = value;
                OnPropertyChanged(nameof(NavList));
            }
        }

        public Tabs Tabs
        {
            get
            {
                return _tabs;
            }
            set
            {
                _tabs = value;
                OnPropertyChanged(nameof(Tabs));
            }
        }

        /// <summary>
        /// Passed to the dialog service by ShowProductInfo. This class never assigns it, so it
        /// holds whatever a caller set through the property.
        /// </summary>
        ProductPopInfoUp _productInfoPopUp;

        public ProductPopInfoUp ProductInfoPopUp
        {
            get
            {
                return _productInfoPopUp;
            }
            set
            {
                _productInfoPopUp = value;
                OnPropertyChanged(nameof(ProductInfoPopUp));
            }
        }

        /// <summary>
        /// Zero-based index of the shown view. SetTab sets it from CommandParam for 0 to 4 and
        /// leaves it unchanged for 5 to 8.
        /// </summary>
        int _selectedTab;

        public int SelectedTab
        {
            get
            {
                return _selectedTab;
            }
            set
            {
                _selectedTab = value;
                OnPropertyChanged(nameof(SelectedTab));
            }
        }



        /// <summary>
        /// Created once in the constructor and exposed through a getter only, so bindings always
        /// see the same command.
        /// </summary>
        Command<Enums.InventoryActions> _actionCommand;
        public Command<Enums.InventoryActions> ActionCommand
        {
            get { return _actionCommand; }
        }

        #region SelectTabs
        /// <summary>
        /// Builds a new command on every get. The bound parameter goes to SelectTab with isValid
        /// false, so it changes SelectedTab without recoloring NavList.
        /// </summary>
        public ICommand SelectTabCommand
        {
            get
            {
                return new ActionCommand(p => SelectTab(p));
            }
        }

        /// <summary>
        /// Expects the bound parameter to be a NavButton. Any other value makes data null in
        /// SetTab, and the resulting exception is swallowed by its catch.
        /// </summary>
        public ICommand SetTabCommand
        {
            get
            {
                return new ActionCommand(p => SetTab(p));
            }
        }

        /// <summary>
        /// Returns at once while an earlier call is still running, so taps made during an awaited
        /// stock load are dropped.
        /// </summary>
        public async void SetTab(object p)
        {
            if (IsBusy)
                return;
            try
            {
                NavButton data = p as NavButton;
                IsBusy = true;
                // For 0 to 4 the param is both the SelectedTab index and the NavList entry to
                // highlight. For example, Vendor (3) sets SelectedTab to 3, highlights NavList[3],
                // sets only Tab4 and sends InvLazyView4.
                switch (data.CommandParam)
                {

                    case 0:
                        SelectTab(0, true);
                       
                        // Unlike cases 1 to 4, case 0 sends no MessagingCenter message.
                        this._tabs = new Tabs() { Tab1 = true, Tab2 = false, Tab3 = false, Tab4 = false, Tab5 = false, Tab6 = false, Tab7 = false, Tab8 = false, Tab9 = false, Tab10 = false, };
                        break;
                    case 1:
                        SelectTab(1, true);
                        this._tabs = new Tabs() { Tab1 = false, Tab2 = true, Tab3 = false, Tab4 = false, Tab5 = false, Tab6 = false, Tab7 = false, Tab8 = false, Tab9 = false, Tab10 = false, };
                        // The message suffix is the 1-based tab number, index plus one, so
                        // subscribers can tell which view was chosen.
                        MessagingCenter.Send<InventoryViewModel>(this, "InvLazyView2");
                        break;
                    case 2:
                        SelectTab(2, true);
                        this._tabs = new Tabs() { Tab1 = false, Tab2 = false, Tab3 = true, Tab4 = false, Tab5 = false, Tab6 = false, Tab7 = false, Tab8 = false, Tab9 = false, Tab10 = false, };
                        MessagingCenter.Send<InventoryViewModel>(this, "InvLazyView3");
                        break;
                    case 3:
                        SelectTab(3, true);
                        this._tabs = new Tabs() { Tab1 = false, Tab2 = false, Tab3 = false, Tab4 = true, Tab5 = false, Tab6 = false, Tab7 = false, Tab8 = false, Tab9 = false, Tab10 = false, };
                        MessagingCenter.Send<InventoryViewModel>(this, "InvLazyView4");
                        break;
                    case 4:
                        SelectTab(4, true);
                        this._tabs = new Tabs() { Tab1 = false, Tab2 = false, Tab3 = false, Tab4 = false, Tab5 = true, Tab6 = false, Tab7 = false, Tab8 = false, Tab9 = false, Tab10 = false, };
                        MessagingCenter.Send<InventoryViewModel>(this, "InvLazyView5");
                        break;
                    case 5:
                        // Filters 5 to 8 load data first and never call SelectTab, so SelectedTab
                        // keeps its previous value. For example, Negative Stock (6) runs
                        // StockWithNegativeQty, then highlights Stocks (4) and gives NavList[6] a
                        // white background.
                        await DependencyService.Get<StockViewModel>().PerformAction(Enums.StockActions.GetStocks);
                        // Recoloring runs only after the await completes, so the previous
                        // highlight stays on screen until the stock action finishes.
                        ChangeTabColor(4, 5);
                        this._tabs = new Tabs() { Tab1 = false, Tab2 = false, Tab3 = false, Tab4 = false, Tab5 = true, Tab6 = false, Tab7 = false, Tab8 = false, Tab9 = false, Tab10 = false, };
                        MessagingCenter.Send<InventoryViewModel>(this, "InvLazyView5");
                        break;
                    case 6:
                        await DependencyService.Get<StockViewModel>().PerformAction(Enums.StockActions.StockWithNegativeQty);
                        ChangeTabColor(4, 6);
                        this._tabs = new Tabs() { Tab1 = false, Tab2 = false, Tab3 = false, Tab4 = false, Tab5 = true, Tab6 = false, Tab7 = false, Tab8 = false, Tab9 = false, Tab10 = false, };
                        MessagingCenter.Send<InventoryViewModel>(this, "InvLazyView5");
                        break;
                    case 7:
                        await DependencyService.Get<StockViewModel>().PerformAction(Enums.StockActions.StockWithZeroQty);
                        ChangeTabColor(4, 7);
                        this._tabs = new Tabs() { Tab1 = false, Tab2 = false, Tab3 = false, Tab4 = false, Tab5 = true, Tab6 = false, Tab7 = false, Tab8 = false, Tab9 = false, Tab10 = false, };
                        MessagingCenter.Send<InventoryViewModel>(this, "InvLazyView5");
                        break;
                    case 8:
                        await DependencyService.Get<StockViewModel>().PerformAction(Enums.StockActions.StockWithRange);
                        ChangeTabColor(4, 8);
                        this._tabs = new Tabs() { Tab1 = false, Tab2 = false, Tab3 = false, Tab4 = false, Tab5 = true, Tab6 = false, Tab7 = false, Tab8 = false, Tab9 = false, Tab10 = false, };
                        MessagingCenter.Send<InventoryViewModel>(this, "InvLazyView5");
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Runs after success, after a caught exception and after any awaited action. It
                // clears the busy flag and publishes the replaced Tabs object in a single
                // notification. The default branch raises it too, with Tabs unchanged.
                IsBusy = false;
                OnPropertyChanged(nameof(Tabs));
            }

        }

        /// <summary>
        /// Convert.ToInt32 accepts an int, a numeric string, or null, which gives 0. A non-numeric
        /// value throws and is caught, leaving SelectedTab unchanged. NavList is recolored only
        /// when isValid is true.
        /// </summary>
        public async void SelectTab(object p, bool isValid = false)
        {
            try
            {
                int tab = Convert.ToInt32(p);
                SelectedTab = tab;
                OnPropertyChanged(nameof(SelectedTab));
                if (isValid)
                {
                    // ChangeTabColor indexes NavList directly, so tab must be 0 to 8 here. An
                    // out-of-range value throws and is caught, but only after SelectedTab has
                    // already been set.
                    ChangeTabColor(tab);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Resets every entry, then highlights selected and optionally gives secondary a white background. For
        /// example, selected = 4 and secondary = 6 highlights Stocks and marks Negative Stock. Both must be
        /// valid indexes into NavList, or it throws.
        /// </summary>
        void ChangeTabColor(int selected, int secondary = -1)
        {
            // The reset is needed because the steps below only add highlights; without it, earlier
            // selections would stay colored.
            NavList.ForEach(x =>
            {
                x.Color = Color.Black;
                x.BackgroundColor = Color.Transparent;
            });
            NavList[selected].BackgroundColor = PrimaryColor;
            NavList[selected].Color = Color.White;
            if (secondary != -1)
            {
                // Only the background changes, so the secondary entry keeps black text on white.
                NavList[secondary].BackgroundColor = Color.White;
            }

            OnPropertyChanged(nameof(NavList));
        }


        #endregion 
      
        /// <summary>
        /// Matches the initial Tabs (Tab1) by highlighting NavList[0] directly, without
        /// ChangeTabColor; SelectedTab starts at its default of 0.
        /// </summary>
        public InventoryViewModel()
        {
            NavList[0].BackgroundColor = PrimaryColor;
            NavList[0].Color = Color.White;
            _actionCommand = new Command<Enums.InventoryActions>(PerformAction);
        }

        /// <summary>
        /// GetProducts and GetStocks call SelectTab without isValid, so they change SelectedTab
        /// only; GetStocks selects index 2. SetFirstTab goes through SetTab, so it also recolors,
        /// replaces Tabs and is subject to the IsBusy guard. Values with no case do nothing.
        /// </summary>
        public void PerformAction(Enums.InventoryActions obj)
        {
            switch (obj)
            {
                case Enums.InventoryActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;
                case Enums.InventoryActions.ResetAllMembers:
                    ResetAllMembers();
                    break;
                case Enums.InventoryActions.GetProducts:
                    SelectTab(0);
                    break;
                case Enums.InventoryActions.GetStocks:
                    SelectTab(2);
                    break;
                case Enums.InventoryActions.ShowProductInfo:
                    ShowProductInfo();
                    break;
                case Enums.InventoryActions.SetFirstTab:
                    SetTab(NavList[0]);
                    break;
            }
        }

        private void ShowProductInfo()
        {
            // The pop-up is shown only when the shared ProductViewModel has a selected item;
            // otherwise nothing happens.
            var selectedItem = DependencyService.Get<ProductViewModel>().SelectedItem;
            if (selectedItem != null)
            {
                DependencyService.Get<IDialogService>().ShowPopUp(this.ProductInfoPopUp);

            }
        }

        /// <summary>
        /// Returns to index 0 but leaves NavList colors and Tabs as they are. The SelectedTab
        /// setter and RaiseAllMembers each raise its notification.
        /// </summary>
        void ResetAllMembers()
        {
            SelectedTab = 0;
            RaiseAllMembers();
        }

        /// <summary>
        /// Re-announces SelectedTab so bindings read it again; no other property is raised here.
        /// </summary>
        void RaiseAllMembers()
        {
            OnPropertyChanged(nameof(SelectedTab));
        }
    }

    /// <summary>
    /// One flag per view. InventoryViewModel sets only Tab1 to Tab5 true; Tab6 to Tab13 are never
    /// set true there.
    /// </summary>
    public class Tabs
    {
        public bool Tab1 { get; set; }
        public bool Tab2 { get; set; }
        public bool Tab3 { get; set; }
        public bool Tab4 { get; set; }
        public bool Tab5 { get; set; }
        public bool Tab6 { get; set; }
        public bool Tab7 { get; set; }
        public bool Tab8 { get; set; }
        public bool Tab9 { get; set; }
        public bool Tab10 { get; set; }
        public bool Tab11 { get; set; }
        public bool Tab12 { get; set; }
        public bool Tab13 { get; set; }
    }

    /// <summary>
    /// Color and BackgroundColor raise notifications so the in-place edits made by ChangeTabColor
    /// reach the view. Text, Icon and CommandParam raise nothing, so later changes to them would
    /// not refresh bound views.
    /// </summary>
    public class NavButton : BaseModel
    {
        private Color _color;
        private Color _backgroundColor;
        public string Text { get; set; }
        public string Icon { get; set; }
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
                OnPropertyChanged(nameof(Color));
            }
        }

        public Color BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
                OnPropertyChanged(nameof(BackgroundColor));
            }
        }

        /// <summary>
        /// The value SetTab switches on; in NavList it equals the entry's index.
        /// </summary>
        public int CommandParam { get; set; }

    }
}
