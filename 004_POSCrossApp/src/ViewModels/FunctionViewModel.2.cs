using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using System.Linq;
using System.Diagnostics;
using POSCrossApp.Helpers;
using POSCrossApp.Utilities;
using System.Dynamic;
using Realms;
using POSCrossApp.Services;
using POSCrossApp.Interfaces;
using POSCrossApp.ViewModels;
using POSCrossApp.Extensions;

namespace POSCrossApp.ViewModels
{
    public partial class FunctionViewModel : CrudVMBase
    {
        public async void PerformAction(Enums.FunctionActions actions)
        {
            switch (actions)
            {
                case Enums.FunctionActions.ResetValues:
                    _tabVms = new ObservableCollection<TabViewModel>();
                    break;


                case Enums.FunctionActions.GetDataFromLocal:
                    // Local data is only loaded when no tabs exist yet, so repeated calls do not
                    // rebuild the tabs that are already loaded.
                    if (TabVms == null || (TabVms != null && TabVms.Count <= 0))
                        GetDataFromLocal(true, true);
                    break;

                case Enums.FunctionActions.GetProductStocks:
                    // Stock loading is queued on the main thread because it updates bound
                    // properties.
                    Device.BeginInvokeOnMainThread(() => GetProductStocks(false));
                    break;

                case Enums.FunctionActions.GetDataFromServer:
                    GetDataFromServer(false, true);
                    break;

                case Enums.FunctionActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;

                case Enums.FunctionActions.SelectFirstTab:
                    try
                    {
                        // With no tabs the selection is left unchanged. CurrentTabVm and
                        // SelectedTab are raised separately so both bindings refresh.
                        if (TabVms.Any())
                        {
                            CurrentTabVm = TabVms[0];
                            OnPropertyChanged(nameof(CurrentTabVm));
                            SelectedTab = 0;
                            OnPropertyChanged(nameof(SelectedTab));
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                    break;
            }
        }

        private void RaiseAllMembers()
        {
            OnPropertyChanged(nameof(TabVms));
            OnPropertyChanged(nameof(FunctionCategoryMenu));
            OnPropertyChanged(nameof(SelectedFunctionButton));
        }

        /// <summary>
        /// This adjusts the stock badge of every button whose Parameter equals id, both in Realm
        /// and in the shown tabs. "minus" subtracts quantity, "plus" adds it, and "default" sets
        /// it.
        /// </summary>
        internal void RefreshFunctionButton(string id, decimal quantity, string type)
        {
            try
            {

                var functionCategories = _realmDb.All<Models.RealmModels.FunctionCategory>().ToList();
                // This is a deferred query over the tab contents. It is evaluated again at each
                // Any and foreach below, so it reflects the tabs at that moment.
                var buttons = TabVms.SelectMany(x => x.Content.Where(a => a.Parameter == id).ToList());
                var btnSideList = functionCategories.SelectMany(x => x.Items.Where(a => a.Parameter == id).ToList());

                // Only "minus", "plus" and "default" change anything. Any other type leaves the
                // stored badges untouched. Each button is written in its own Realm transaction.
                switch (type)
                {

                    case "minus":
                        if (btnSideList != null && btnSideList.Any())
                        {
                            foreach (var item in btnSideList)
                            {
                                var qty = item.BadgeText - quantity;
                                _realmDb.Write(() =>
                                {
                                    item.BadgeText = qty;
                                });

                            }
                        }
                        break;

                    case "plus":
                        if (btnSideList != null && btnSideList.Any())
                        {
                            foreach (var item in btnSideList)
                            {
                                var qty = item.BadgeText + quantity;
                                _realmDb.Write(() =>
                                {
                                    item.BadgeText = qty;
                                });
                            }
                        }
                        break;

                    case "default":
                        if (btnSideList != null && btnSideList.Any())
                        {
                            foreach (var item in btnSideList)
                            {
                                var qty = quantity;
                                _realmDb.Write(() =>
                                {
                                    item.BadgeText = qty;
                                });
                            }
                        }
                        break;

                }
                // This second pass applies the same change to the buttons shown in the tabs, which
                // are kept separately from the Realm objects updated above.
                switch (type)
                {
                    case "minus" when buttons != null && buttons.Any():
                        foreach (var button in buttons)
                        {
                            button.BadgeText -= quantity;
                        }
                        break;

                    case "plus" when buttons != null && buttons.Any():
                        foreach (var button in buttons)
                        {
                            button.BadgeText += quantity;
                        }
                        break;

                    case "default" when buttons != null && buttons.Any():
                        foreach (var button in buttons)
                        {
                            button.BadgeText = quantity;
                        }
                        break;

                }

            }
            catch (Exception ex)
            {
            }
            finally
            {
                // The change is raised in finally so the view refreshes even when an update throws
                // part way through.
                OnPropertyChanged(nameof(TabVms));
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// This builds a product button from the product and its current price, stores it in its
        /// category and sends it to the server. A product with no price for its stock groups only
        /// shows a warning.
        /// </summary>
        public async void AddProductFunctionButton(Models.ProductItem item)
        {
            try
            {

                await Task.Run(async () =>
                {
                    if (item == null)
                        return;

                    var price = _productRepository.GetProductPrice(item.Id, item.StockGroups, out var firstOrDefault, true);

                    // An empty price result means the product has no sellable stock, so no button
                    // is created.
                    if (price.Length <= 0)
                    {
                        await _dialogService.DisplayAlertAsync("Warning!!!", Constants.NOSTCK10, Constants.OK);

                        return;
                    }

                    // The Guid is trimmed of surrounding whitespace. Parameter and Id on the
                    // button below keep the untrimmed value.
                    Cfg_Product product = new Cfg_Product
                    {
                        Guid = item.Id.TrimStart().TrimEnd(),
                        ShortName = item.ShortName,
                        Barcode = item.Barcode,
                        ProductDisplayName = item.Textline1,
                        ProductCategoryId = item.ProductCategoryId,
                        AlwaysPopulateStock = item.AlwaysPopulateStock,
                        Pricing = new Prices
                        {
                            PriceExVat = MobileX.ExVatPrice(firstOrDefault),
                            PriceIncVat = price,
                            QuantityPrice = "",
                            Unit = "",
                            VAT = "GST"
                        },
                        Stocks = item.StockGroups
                    };

                    decimal gross = product.Pricing.PriceIncVat;
                    decimal one = 1;
                    TaxRate tax = _taxRateRepository.Get("VAT");
                    var standard = _grdTaxesRepository.GetStandardRate(DateTime.Now);
                    // If no "VAT" tax rate is stored, tax_rate is 0, so taxAmount is 0 and
                    // normalamount equals gross. StandardRate is a percentage, so 15 becomes 0.15.
                    decimal tax_rate = tax == null ? 0 : (standard.StandardRate / 100);

                    // With tax_rate 0.15 the multiplier is 1 / 1.15 × 0.15 ≈ 0.1304. It is worked
                    // from a unit of one, not from the gross price, so the "Tax" label shows that
                    // fraction and not a money amount.
                    var taxAmount = (one / (1 + tax_rate)) * tax_rate;
                    // With gross 11.50 and tax_rate 0.15: (11.50 − 1.725) / 1.15 = 8.50. The
                    // "#.##" format below prints this as "8.5", prints 0.13 as ".13", and prints
                    // zero as an empty string.
                    var normalamount = (gross - (tax_rate * gross)) / (1 + tax_rate);


                    Models.RealmModels.FunctionBut btn = new Models.RealmModels.FunctionBut
                    {
                        PartitionKey = item.Id.TrimStart().TrimEnd().ToString(),
                        ActionType = Enums.FunctionButtonActionType.AddProduct,
                        SecondaryText = "Inc " + normalamount.ToString("#.##") + " Tax " + taxAmount.ToString("#.##"),
                        PrimaryText = item.Textline1,
                        Parameter = item.Id,
                        ActionTypeKey = Enums.FunctionButtonActionType.AddProduct.ToString(),
                        BackgroundColor = "#FFE600",
                        BadgeText = null,
                        FunctionCategoryId = item.FunctionCategoryId,
                        Icon = item.Icon,
                        IconColor = "#000000",
                        Id = item.Id,
                        Image = item.ImageUrl,
                        IsEnabled = true,
                        IsVisible = true,
                        Order = item.Order
                    };
                    var functionCategories = _realmDb.All<Models.RealmModels.FunctionCategory>();
                    _realmDb.Write(() =>
                    {
                        // If no stored category matches, the button is not stored, but
                        // SetFuncButton below still runs with it.
                        functionCategories.Where(x => x.Id == btn.FunctionCategoryId).FirstOrDefault()?.Items.Add(btn);
                    });

                    SetFuncButton(btn.FunctionCategoryId, btn.Id, btn);
                });
            }
            catch (Exception e)
            {
                MessagingCenter.Instance.Send(this, Constants.HideSpinner);
            }
        }

        /// <summary>
        /// This replaces the button with the same id in the given tab and in Content with a fresh
        /// copy, then sends that copy to the server without waiting. An unauthorized reply logs the
        /// user out.
        /// </summary>
        void SetFuncButton(string functionCategoryId, string id, Models.RealmModels.FunctionButton btn)
        {
            try
            {
                // A new unmanaged object is built from the fields so the UI and the server call do
                // not share the Realm-managed instance passed in.
                var btnNew = new Models.RealmModels.FunctionBut
                {
                    PartitionKey = btn.PartitionKey,
                    ActionType = btn.ActionType,
                    SecondaryText = btn.SecondaryText,
                    PrimaryText = btn.PrimaryText,
                    Parameter = btn.Parameter,
                    ActionTypeKey = btn.ActionTypeKey,
                    BackgroundColor = btn.BackgroundColor,
                    BadgeText = btn.BadgeText,
                    FunctionCategoryId = btn.FunctionCategoryId,
                    Icon = btn.Icon,
                    IconColor = btn.IconColor,
                    Id = btn.Id,
                    Image = btn.Image,
                    IsEnabled = btn.IsEnabled,
                    IsVisible = btn.IsVisible,
                    Order = btn.Order
                };
                // If no tab has this category id, FirstOrDefault returns null and this line
                // throws. The exception is caught below and Content is not updated.
                TabVms.Where(x => x.Title.Id == functionCategoryId).FirstOrDefault().Content.ReplaceItem(x => x.Id == id, btnNew);
                Content.ReplaceItem(x => x.Id == id, btnNew);
                Task.Factory.StartNew(async () =>
                {
                    var response = await DependencyService.Get<IConfigurationService>().EditFunctionButton(btnNew, _cancellationTokenSource.Token);
                    if (response.ResponseCode == Enums.ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }
                });
            }
            catch (Exception ex)
            {
            }
            finally
            {
                OnPropertyChanged(nameof(TabVms));
                OnPropertyChanged(nameof(Content));
            }
        }

        /// <summary>
        /// This swaps two buttons: each takes the other's category id and order, then their
        /// positions in the two tabs are exchanged. Both changed buttons are sent to the server.
        /// </summary>
        void SwitchFuncButton(Models.RealmModels.FunctionBut btn1, Models.RealmModels.FunctionBut btn2)
        {
            try
            {
                var cat1 = TabVms.Where(x => x.PartitionKey == btn1.PartitionKey).FirstOrDefault();
                var cat2 = TabVms.Where(x => x.PartitionKey == btn2.PartitionKey).FirstOrDefault();
                // Both indexes are taken before any change, because the swap below writes into
                // these positions.
                var ind1 = cat1.Content.IndexOf(cat1.Content.Where(a => a.Id == btn1.Id).FirstOrDefault());
                var ind2 = cat2.Content.IndexOf(cat2.Content.Where(a => a.Id == btn2.Id).FirstOrDefault());
                var ind1Order = cat1.Content.Where(a => a.Id == btn1.Id).FirstOrDefault().Order;
                var ind2Order = cat2.Content.Where(a => a.Id == btn2.Id).FirstOrDefault().Order;

                var ind1PartKey = cat1.Content.Where(a => a.Id == btn1.Id).FirstOrDefault().FunctionCategoryId;
                var ind2PartKey = cat2.Content.Where(a => a.Id == btn2.Id).FirstOrDefault().FunctionCategoryId;

                // Category ids and orders are exchanged crosswise, so each button ends up where
                // the other one was.
                btn1.FunctionCategoryId = ind2PartKey;
                btn2.FunctionCategoryId = ind1PartKey;
                btn2.Order = ind1Order;
                btn1.Order = ind2Order;

                var allItems = _realmDb.All<Models.RealmModels.FunctionCategory>().ToList();
                using (Transaction transaction = _realmDb.BeginWrite())
                {
                    allItems.Where(x => x.Id == ind1PartKey).FirstOrDefault().Items.Remove(allItems.SelectMany(a => a.Items).FirstOrDefault());
                    allItems.Where(x => x.Id == ind2PartKey).FirstOrDefault().Items.Remove(allItems.SelectMany(a => a.Items).FirstOrDefault());
                    transaction.Commit();
                }
                _realmDb.Write(() =>
                {
                });
                // The tab contents are swapped after the Realm writes, so the UI changes only when
                // those writes did not throw.
                cat1.Content.SwitchItem(ind1, btn2);
                cat2.Content.SwitchItem(ind2, btn1);
                Task.Factory.StartNew(async () => await configurationService.EditFunctionButton(btn1, _cancellationTokenSource.Token));
                Task.Factory.StartNew(async () => await configurationService.EditFunctionButton(btn2, _cancellationTokenSource.Token));
            }
            catch (Exception ex)
            {
            }
            finally
            {
                OnPropertyChanged(nameof(TabVms));
            }
        }

        /// <summary>
        /// This adds a department button to the category whose Order is 2, but only when the
        /// department exists in the repository.
        /// </summary>
        internal async Task AddDepartmentFunctionButton(Models.RealmModels.Department dep)
        {
            try
            {
                await Task.Run(() =>
                {
                    if (dep == null)
                        return;
                    if (_departmentRepository.Get(dep.Id) != null)
                    {
                        Models.RealmModels.FunctionButton btn = new Models.RealmModels.FunctionButton
                        {
                            FunctionCategoryId = _realmDb.All<Models.RealmModels.FunctionCategory>().Where(x => x.Order == 2).FirstOrDefault().Id,
                            Icon = dep.Icon,
                            IconColor = "#FFFFFF",
                            BackgroundColor = "#483DBF",
                            PrimaryText = dep.Name,
                            Order = dep.Order,
                            Id = dep.Id,
                            IsEnabled = true,
                            IsVisible = true,
                            Parameter = dep.Id,
                            SecondaryText = "",
                            ActionType = Enums.FunctionButtonActionType.ShowDepartment,
                            Image = dep.ImageUrl,
                            BadgeText = null
                        };
                        var functionCategories = _realmDb.All<Models.RealmModels.FunctionCategory>();
                        _realmDb.Write(() =>
                        {
                            functionCategories.Where(x => x.Id == btn.FunctionCategoryId).FirstOrDefault()?.Items.Add(btn);
                        });

                        SetFuncButton(btn.FunctionCategoryId, btn.Id, btn);
                    }
                });
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// This syncs function categories and buttons from the server into Realm, updating changed
        /// titles and buttons, deleting removed ones, adding new ones, and creating defaults when
        /// the server has none. The tabs are then rebuilt from local data.
        /// </summary>
        public async Task GetFunctionCategoriesAndButtons(int index = 0)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                MessagingCenter.Instance.Send(this, Constants.ShowSpinner);
            });

            await Task.Run(async () =>
            {
                try
                {
                    LoadingText = Constants.SynchronizingData;
                    OnPropertyChanged(nameof(LoadingText));


                    var _dialogService = DependencyService.Get<IDialogService>();

                    // An unauthorized response logs the user out and stops the sync before
                    // anything local is changed.
                    var ret = await configurationService.GetPageSettings(_cancellationTokenSource.Token);
                    if (ret.ResponseCode == Enums.ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }
                    switch (ret.ResponseCode)
                    {
                        case Enums.ResponseCode.Failed:
                            await _dialogService.DisplayAlertAsync(Constants.Error500, ret.Message, Constants.OK);
                            break;

                        case Enums.ResponseCode.NotFound:
                            await _dialogService.DisplayAlertAsync(Constants.Error500, ret.Message, Constants.OK);
                            break;

                        case Enums.ResponseCode.OK:
                            if (ret.Response == null)
                                return;
                            var dbFuncButss = (Cfg_FunctionButtonCategory)ret.Response;

                            var allItems = _realmDb.All<Models.RealmModels.FunctionCategory>().ToList();

                            // An empty or missing button list from the server clears every local
                            // category's buttons and all tabs before the reconciliation below
                            // runs.
                            if (dbFuncButss.Buttons == null || !dbFuncButss.Buttons.Any())
                            {
                                _realmDb.Write(() =>
                                {
                                    foreach (var item in allItems)
                                    {
                                        for (int i = 0; i < item.Items.Count; i++)
                                        {
                                            item.Items.RemoveAt(i);
                                        }
                                    }
                                });
                                if (TabVms.Any())
                                {
                                    TabVms.RemoveRange(0, TabVms.Count);
                                }
                                OnPropertyChanged(nameof(TabVms));

                            }



                            if (dbFuncButss.Buttons != null)
                            {
                                foreach (var item in allItems)
                                {
                                    // Only local categories that still appear in the server links
                                    // are reconciled. Others are handled by the category removal
                                    // further down.
                                    var oriFunctionCategory = dbFuncButss.Links.Where(x => x.Id == item.Id).FirstOrDefault();
                                    if (oriFunctionCategory != null)
                                    {
                                        if (item.DisplayedText != oriFunctionCategory.DisplayedText || item.ImageUrl != oriFunctionCategory.ImageUrl)
                                        {
                                            // The title and image are only written to Realm when a
                                            // tab for the category is currently shown. Without a
                                            // tab, the local category keeps its old text until a
                                            // later sync.
                                            if ((TabVms.Where(a => a.Title.Id == oriFunctionCategory.Id).FirstOrDefault()) != null)
                                            {
                                                TabVms.Where(a => a.Title.Id == oriFunctionCategory.Id).FirstOrDefault().Title.DisplayedText = oriFunctionCategory.DisplayedText;
                                                TabVms.Where(a => a.Title.Id == oriFunctionCategory.Id).FirstOrDefault().Title.ImageUrl = oriFunctionCategory.ImageUrl;
                                                _realmDb.Write(() =>
                                                {
                                                    item.DisplayedText = oriFunctionCategory.DisplayedText;
                                                    item.ImageUrl = oriFunctionCategory.ImageUrl;
                                                });
                                            }

                                        }
                                        var oriFunctionButCat = dbFuncButss.Buttons.Where(x => x.FunctionCategoryId == item.Id);
                                        // Only the first button whose order differs is picked in
                                        // each category, so each sync applies at most one order
                                        // change per category. A server button with no local match
                                        // compares against null and is also picked.
                                        var btnLeftWrongOrder = oriFunctionButCat.Where(x => x.Order != item.Items.Where(m => m.Id == x.Id).FirstOrDefault()?.Order).FirstOrDefault();
                                        // A server button only counts as changed here when every
                                        // listed field differs from the local copy, because the
                                        // conditions are joined with &&. Only the first such
                                        // button in the category is taken.
                                        var btnLeftWrongProp = oriFunctionButCat.Where(x => x.SecondaryText != item.Items.Where(m => m.Id == x.Id).FirstOrDefault()?.SecondaryText
                                                                && x.PrimaryText != item.Items.Where(m => m.Id == x.Id).FirstOrDefault()?.PrimaryText
                                                                && x.BackgroundColor != item.Items.Where(m => m.Id == x.Id).FirstOrDefault()?.BackgroundColor
                                                                && x.IconColor != item.Items.Where(m => m.Id == x.Id).FirstOrDefault()?.IconColor
                                                                && x.Icon != item.Items.Where(m => m.Id == x.Id).FirstOrDefault()?.Icon
                                                                && x.Image != item.Items.Where(m => m.Id == x.Id).FirstOrDefault()?.Image
                                                                && x.IsEnabled != item.Items.Where(m => m.Id == x.Id).FirstOrDefault()?.IsEnabled
                                                                && x.IsVisible != item.Items.Where(m => m.Id == x.Id).FirstOrDefault()?.IsVisible
                                                                && x.Parameter != item.Items.Where(m => m.Id == x.Id).FirstOrDefault()?.Parameter).FirstOrDefault();
                                        // A property mismatch takes precedence. The order-only
                                        // branch runs only when no button differs in all
                                        // properties, although the property branch also copies
                                        // Order.
                                        if (btnLeftWrongProp != null)
                                        {
                                            if (TabVms.Where(a => a.Title.Id == btnLeftWrongProp.FunctionCategoryId).FirstOrDefault() != null)
                                            {
                                                TabVms.Where(a => a.Title.Id == btnLeftWrongProp.FunctionCategoryId).FirstOrDefault().Content.ReplaceItem(x => x.Id == btnLeftWrongProp.Id, btnLeftWrongProp);
                                            }


                                            Content.ReplaceItem(x => x.Id == btnLeftWrongProp.Id, btnLeftWrongProp);

                                            _realmDb.Write(() =>
                                            {
                                                item.Items.Where(m => m.Id == btnLeftWrongProp.Id).FirstOrDefault().Order = btnLeftWrongProp.Order;
                                                item.Items.Where(m => m.Id == btnLeftWrongProp.Id).FirstOrDefault().SecondaryText = btnLeftWrongProp.SecondaryText;
                                                item.Items.Where(m => m.Id == btnLeftWrongProp.Id).FirstOrDefault().PrimaryText = btnLeftWrongProp.PrimaryText;
                                                item.Items.Where(m => m.Id == btnLeftWrongProp.Id).FirstOrDefault().BackgroundColor = btnLeftWrongProp.BackgroundColor;
                                                item.Items.Where(m => m.Id == btnLeftWrongProp.Id).FirstOrDefault().IconColor = btnLeftWrongProp.IconColor;
                                                item.Items.Where(m => m.Id == btnLeftWrongProp.Id).FirstOrDefault().Icon = btnLeftWrongProp.Icon;
                                                item.Items.Where(m => m.Id == btnLeftWrongProp.Id).FirstOrDefault().Image = btnLeftWrongProp.Image;
                                                item.Items.Where(m => m.Id == btnLeftWrongProp.Id).FirstOrDefault().IsEnabled = btnLeftWrongProp.IsEnabled;
                                                item.Items.Where(m => m.Id == btnLeftWrongProp.Id).FirstOrDefault().IsVisible = btnLeftWrongProp.IsVisible;
                                                item.Items.Where(m => m.Id == btnLeftWrongProp.Id).FirstOrDefault().Parameter = btnLeftWrongProp.Parameter;
                                            });
                                        }
                                        else if (btnLeftWrongOrder != null)
                                        {
                                            if (TabVms.Where(a => a.Title.Id == btnLeftWrongOrder.FunctionCategoryId).FirstOrDefault() != null)
                                            {
                                                TabVms.Where(a => a.Title.Id == btnLeftWrongOrder.FunctionCategoryId).FirstOrDefault().Content.ReplaceItem(x => x.Id == btnLeftWrongOrder.Id, btnLeftWrongOrder);
                                            }


                                            Content.ReplaceItem(x => x.Id == btnLeftWrongOrder.Id, btnLeftWrongOrder);

                                            _realmDb.Write(() =>
                                            {
                                                item.Items.Where(m => m.Id == btnLeftWrongOrder.Id).FirstOrDefault().Order = btnLeftWrongOrder.Order;
                                            });
                                        }
                                        //clear deleted buttons
                                        var delBtns = item.Items.Where(x => !oriFunctionButCat.Select(m => m.Id).Contains(x.Id));
                                        if (delBtns != null && delBtns.Any())
                                        {
                                            for (int i = 0; i < delBtns.Count(); i++)
                                            {
                                                var del = delBtns.ElementAt(i);
                                                _realmDb.Write(() =>
                                                {
                                                    var c = TabVms.Where(a => a.Title.Id == del.FunctionCategoryId).FirstOrDefault()?.Content.Where(x => x.Id == del.Id).FirstOrDefault();

                                                    TabVms.Where(a => a.Title.Id == del.FunctionCategoryId).FirstOrDefault()?.Content.Remove(c);
                                                    Content.Remove(Content.Where(x => x.Id == del.Id).FirstOrDefault());
                                                    _realmDb.Remove(del);
                                                });
                                            }

                                        }

                                        //Add new buttons
                                        var itemConvert2 = dbFuncButss.Buttons.Where(x => !item.Items.Select(m => m.Id).Contains(x.Id));

                                        var newbtns = itemConvert2;

                                        if (newbtns != null && newbtns.Any())
                                        {
                                            for (int i = 0; i < newbtns.Count(); i++)
                                            {
                                                var del = newbtns.ElementAt(i);

                                                // The category id comes from the tab whose title
                                                // matches this category when any tabs exist.
                                                // Otherwise it falls back to the local category id.
                                                // The check reads TabVms[index], so index must be
                                                // within the tab count when tabs exist.
                                                var catId = TabVms.Count() > 0 && TabVms[index] != null ? TabVms.Where(x => x.Title.Id == item.Id).FirstOrDefault().Title.Id : item.Id;

                                                Models.RealmModels.FunctionButton btn = new Models.RealmModels.FunctionButton
                                                {
                                                    FunctionCategoryId = catId,
                                                    Icon = del.Icon,
                                                    IconColor = del.IconColor,
                                                    BackgroundColor = del.BackgroundColor,
                                                    PrimaryText = del.PrimaryText,
                                                    Order = del.Order,
                                                    Id = del.Id,
                                                    IsEnabled = del.IsEnabled,
                                                    IsVisible = del.IsVisible,
                                                    Parameter = del.Parameter,
                                                    SecondaryText = del.SecondaryText,
                                                    ActionType = del.ActionType,
                                                    Image = del.Image,
                                                    BadgeText = null
                                                };
                                                var functionCategories = _realmDb.All<Models.RealmModels.FunctionCategory>();
                                                _realmDb.Write(() =>
                                                {
                                                    functionCategories.Where(x => x.Id == btn.FunctionCategoryId).FirstOrDefault()?.Items.Add(btn);
                                                });
                                            }

                                        }


                                    }
                                }
                            }






                            // Categories are re-read so the pruning pass sees the buttons added
                            // and removed above.
                            allItems = _realmDb.All<Models.RealmModels.FunctionCategory>().ToList();

                            using (var tr = _realmDb.BeginWrite())
                            {
                                if (allItems != null && allItems.Any())
                                {
                                    allItems.AsParallel().ForAll(item =>
                                    {
                                        item.Items.AsParallel().ForAll(elem =>
                                        {
                                            _realmDb.Write(() =>
                                            {
                                                // A stored button is kept only when the server lists
                                                // the same Id under the same category.
                                                var check = dbFuncButss.Buttons.Where(x => x.FunctionCategoryId == item.Id
                                                        && x.Id == elem.Id);
                                                if (check == null || !check.Any())
                                                {

                                                    item.Items.Remove(elem);
                                                }


                                            });
                                        });
                                    });
                                }
                                tr.Commit();
                            }
                            HashSet<Models.RealmModels.FunctionCategory> functionCategoryNew = new HashSet<Models.RealmModels.FunctionCategory>();

                            // Buttons whose ActionType ends in "Simple" are left out of the
                            // categories stored in this pass. The default re-fetch further down
                            // stores all buttons, with no such filter.
                            var btnVar = dbFuncButss.Buttons.Where(x => !x.ActionType.EndsWith("Simple"));
                            if (dbFuncButss.Links != null)
                            {
                                foreach (var item in dbFuncButss.Links)
                                {

                                    item.Items = new List<Models.RealmModels.FunctionButton>();
                                    item.Items = btnVar.Where(x => x.FunctionCategoryId == item.Id)?.ToList();
                                    _realmDb.Write(() =>
                                    {
                                        functionCategoryNew.Add(item);
                                        // Add with update set to true upserts by primary key, so
                                        // an existing category with the same Id is overwritten
                                        // together with its item list.
                                        _realmDb.Add(item, true);
                                    });
                                    Device.BeginInvokeOnMainThread(() =>
                                    {
                                        // The stored category is looked up again by DisplayedText,
                                        // not by Id. If two categories share a title, the first
                                        // match is used for the new tab.
                                        var data = _realmDb.All<Models.RealmModels.FunctionCategory>().Where(x => x.DisplayedText == item.DisplayedText).FirstOrDefault();
                                        TabVms.Add(new TabViewModel(data, Position.Left));
                                        OnPropertyChanged(nameof(TabVms));
                                    });
                                }
                            }
                            var allFunctionCategoryOld = _realmDb.All<Models.RealmModels.FunctionCategory>();
                            if (dbFuncButss.Links != null)
                            {
                                if ((dbFuncButss.Links.Any() == true) && allFunctionCategoryOld.Any())
                                {
                                    // Local categories that DbLinkEqualityComparer does not match
                                    // to any category written in this sync are removed, both from
                                    // the tabs and from Realm. This runs only when the server sent
                                    // at least one link.
                                    var c = allFunctionCategoryOld.Except(functionCategoryNew, new DbLinkEqualityComparer()).ToList();
                                    _realmDb.Write(() =>
                                    {
                                        if (c != null)
                                        {
                                            for (int i = 0; i < c.Count; i++)
                                            {
                                                var elem = c[i];
                                                var del = allFunctionCategoryOld.Where(x => x.DisplayedText == elem.DisplayedText).FirstOrDefault();

                                                TabVms.Remove(TabVms.Where(x => x.Title.DisplayedText == del.DisplayedText).FirstOrDefault());
                                                _realmDb.Remove(del);
                                            }

                                        }
                                    });
                                }
                            }


                            // When the server has no buttons at all, defaults are created locally
                            // and then pushed or created on the server. The page settings are then
                            // fetched again so the local store holds the server's version of those
                            // defaults.
                            if (dbFuncButss.Buttons == null || !dbFuncButss.Buttons.Any())
                            {
                                DefaultFunctionButtons();
                                ret = await configurationService.GetPageSettings(_cancellationTokenSource.Token);

                                if (ret.ResponseCode == Enums.ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }
                                switch (ret.ResponseCode)
                                {
                                    case Enums.ResponseCode.Failed:
                                        await _dialogService.DisplayAlertAsync(Constants.Error500, ret.Message, Constants.OK);
                                        break;

                                    case Enums.ResponseCode.NotFound:
                                        await _dialogService.DisplayAlertAsync(Constants.Error500, ret.Message, Constants.OK);
                                        break;

                                    case Enums.ResponseCode.OK:
                                        if (ret.Response == null)
                                            return;
                                        dbFuncButss = (Cfg_FunctionButtonCategory)ret.Response;
                                        if (dbFuncButss.Links != null)
                                        {
                                            foreach (var item in dbFuncButss.Links)
                                            {

                                                item.Items = new List<Models.RealmModels.FunctionButton>();
                                                // On this second fetch every button is attached to
                                                // its category, including the "Simple" ones that
                                                // were filtered out above.
                                                item.Items = dbFuncButss.Buttons.Where(x => x.FunctionCategoryId == item.Id)?.ToList();
                                                _realmDb.Write(() =>
                                                {
                                                    _realmDb.Add(item, true);
                                                });

                                            }
                                        }
                                        break;

                                    default:
                                        break;
                                }
                            }
                            break;
                        default:
                            break;
                    }
                    // The tab, current tab and content are cleared and rebuilt from Realm on the
                    // main thread, so the UI reflects the database after all writes above. This
                    // runs after every response code except UnAuthorized and an OK response with
                    // null content, which return early.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        TabVms = null;
                        CurrentTabVm = null;
                        Content = null;
                        GetDataFromLocal();

                    });
                    // The manager menu is fetched in the background and is not awaited. A failure
                    // there does not affect this sync.
                    Task.Factory.StartNew(() => configurationService.ListOfManagerMenu(_cancellationTokenSource.Token), _cancellationTokenSource.Token);



                }
                catch (Exception ex)
                {
                    Debug.Write(ex);
                }
                finally
                {
                    // The spinner is hidden in finally, so it also closes when the sync throws or
                    // returns early.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        MessagingCenter.Instance.Send(this, Constants.HideSpinner, 29);
                    });

                    // The loading text set at the start is always restored here, even after an
                    // error.
                    LoadingText = Constants.LoadingText;
                    OnPropertyChanged(nameof(LoadingText));
                }

            });
        }

        /// <summary>
        /// This adds a discount button to the category whose Order is 1, but only when the discount
        /// exists in the repository.
        /// </summary>
        public async Task AddDiscountFunctionButton(Models.RealmModels.Discount dis)
        {
            try
            {
                await Task.Run(() =>
                {
                    if (dis == null)
                        return;
                    if (_discountRepository.Get(dis.Id) != null)
                    {
                        Models.RealmModels.FunctionButton btn = new Models.RealmModels.FunctionButton
                        {
                            FunctionCategoryId = _realmDb.All<Models.RealmModels.FunctionCategory>().Where(x => x.Order == 1).FirstOrDefault().Id,
                            Icon = dis.Icon,
                            IconColor = "#000000",
                            BackgroundColor = "#FFFFFF",
                            PrimaryText = dis.Name,
                            Order = dis.Order,
                            Id = dis.Id,
                            IsEnabled = true,
                            IsVisible = true,
                            Parameter = dis.Id,
                            SecondaryText = "",
                            ActionType = Enums.FunctionButtonActionType.AddCustomDiscount,
                            Image = dis.ImageUrl,
                            BadgeText = null
                        };
                        var functionCategories = _realmDb.All<Models.RealmModels.FunctionCategory>();
                        _realmDb.Write(() =>
                        {
                            functionCategories.Where(x => x.Id == btn.FunctionCategoryId).FirstOrDefault()?.Items.Add(btn);
                        });

                        SetFuncButton(btn.FunctionCategoryId, btn.Id, btn);
                    }
                });
            }
            catch (Exception e) { }
        }

        /// <summary>
        /// Links and pages are created before the reset-discount, department, discount and product
        /// defaults.
        /// </summary>
        void DefaultFunctionButtons()
        {
            DefaultLinks();
            DefaultPages();

            DefaultResetDiscount();
            DefaultDepartments();
            DefaultDiscounts();
            DefaultProducts();
        }



        /// <summary>
        /// This creates the reset-discount button at order slot 20 of the category with Order 1.
        /// </summary>
        void DefaultResetDiscount()
        {
            var cat = _realmDb.All<Models.RealmModels.FunctionCategory>();
            if (cat.Where(x => x.Order == 1).FirstOrDefault() != null)
            {


                using (var tr = _realmDb.BeginWrite())
                {
                    // Any button already at slot 20 is removed first, so the category keeps a
                    // single button in that slot after repeated runs.
                    cat.Where(x => x.Order == 1).FirstOrDefault().Items.Remove(cat.Where(x => x.Order == 1).FirstOrDefault().Items.Where(x => x.Order == 20).FirstOrDefault());
                    tr.Commit();
                }
                _realmDb.Write(() =>
                {
                    cat.Where(x => x.Order == 1).FirstOrDefault().Items.Add(
                            new Models.RealmModels.FunctionButton
                            {
                                FunctionCategoryId = cat.Where(x => x.Order == 1).FirstOrDefault().Id,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = SelectedFunctionButton.Id,
                                Order = 20,
                                ActionType = Enums.FunctionButtonActionType.ResetDiscounts,
                                Image = "",
                                Icon = "\uDB81\uDC53",
                                PrimaryText = "Reset Discount",
                                IsEnabled = true,
                                IsVisible = true,
                                Parameter = "",
                                SecondaryText = "",
                            }
                        );

                });
            }
        }

        /// <summary>
        /// This creates the customers-page button at order slot 19 of the category with Order 1.
        /// </summary>
        void DefaultPages()
        {
            var cat = _realmDb.All<Models.RealmModels.FunctionCategory>();
            if (cat.Where(x => x.Order == 1).FirstOrDefault() != null)
            {


                using (var tr = _realmDb.BeginWrite())
                {
                    // Any button already at slot 19 is removed first, so the category keeps a
                    // single button in that slot.
                    cat.Where(x => x.Order == 1).FirstOrDefault().Items.Remove(cat.Where(x => x.Order == 1).FirstOrDefault().Items.Where(x => x.Order == 19).FirstOrDefault());
                    tr.Commit();
                }
                _realmDb.Write(() =>
                {
                    cat.Where(x => x.Order == 1).FirstOrDefault().Items.Add(
                            new Models.RealmModels.FunctionButton
                            {
                                FunctionCategoryId = cat.Where(x => x.Order == 1).FirstOrDefault().Id,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = SelectedFunctionButton.Id,
                                Order = 19,
                                ActionType = Enums.FunctionButtonActionType.ShowCustomersPage,
                                Image = "",
                                Icon = "\uDB80\uDC0E",
                                PrimaryText = "Customers Page",
                                IsEnabled = true,
                                IsVisible = true,
                                Parameter = "",
                                SecondaryText = "",
                            }
                        );

                });
            }
        }
    }
}
