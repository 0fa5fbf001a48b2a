/*
 * Runs the action side of the function-button panel. A dispatcher maps each FunctionActions value
 * to a reload, a refresh or a tab selection. The other methods keep button badges, edits and
 * position swaps in step between the Realm database, the tab view models and the server. Stored
 * Realm objects change only inside write transactions, while the in-memory TabVms and Content
 * collections are changed directly and then announced with OnPropertyChanged. Server edits run on
 * background tasks that are never awaited, so the local change shows first.
 */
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
        /// <summary>
        /// Handles one action per call. Nothing in the body is awaited, so the method runs to the
        /// end before returning, and callers of this async void cannot await it.
        /// </summary>
        public async void PerformAction(Enums.FunctionActions actions)
        {
            switch (actions)
            {
                case Enums.FunctionActions.ResetValues:
                    // Assigns the backing field directly, so no property-change notice is raised
                    // here; a later RaiseAllMembers or reload has to tell the view.
                    _tabVms = new ObservableCollection<TabViewModel>();
                    break;


                case Enums.FunctionActions.GetDataFromLocal:
                    // Treats null and empty alike and loads from local storage only when no tabs
                    // exist yet, so a repeated request does not rebuild tabs that are already
                    // shown.
                    if (TabVms == null || (TabVms != null && TabVms.Count <= 0))
                        GetDataFromLocal(true, true);
                    break;

                case Enums.FunctionActions.GetProductStocks:
                    // The stock refresh is queued onto the main thread rather than run inline, so
                    // it happens after this method has returned.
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
                        // An empty TabVms leaves the selection as it was; a null TabVms throws
                        // here and the catch absorbs it.
                        if (TabVms.Any())
                        {
                            // Sets both the tab object and its index to the first tab and raises
                            // each, so bindings to either form of the selection agree.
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

        /// <summary>
        /// Raises change notices for the three members the panel binds to, so views re-read them
        /// after changes made without notifications.
        /// </summary>
        private void RaiseAllMembers()
        {
            OnPropertyChanged(nameof(TabVms));
            OnPropertyChanged(nameof(FunctionCategoryMenu));
            OnPropertyChanged(nameof(SelectedFunctionButton));
        }

        /// <summary>
        /// Changes badge counts on every button whose Parameter equals id, both in the stored
        /// categories and in the displayed tabs. "minus" subtracts quantity, "plus" adds it and
        /// "default" sets it. Any other type changes nothing but still raises notifications. For
        /// example, a badge of 5 with "minus" and 2 becomes 3.
        /// </summary>
        internal void RefreshFunctionButton(string id, decimal quantity, string type)
        {
            try
            {

                var functionCategories = _realmDb.All<Models.RealmModels.FunctionCategory>().ToList();
                // Both queries are deferred and are only evaluated when the switches enumerate
                // them, so they read the collections as they are at that point.
                var buttons = TabVms.SelectMany(x => x.Content.Where(a => a.Parameter == id).ToList());
                var btnSideList = functionCategories.SelectMany(x => x.Items.Where(a => a.Parameter == id).ToList());

                switch (type)
                {

                    case "minus":
                        if (btnSideList != null && btnSideList.Any())
                        {
                            foreach (var item in btnSideList)
                            {
                                // BadgeText takes null elsewhere, so a null badge stays null here,
                                // because lifted decimal arithmetic with a null operand gives
                                // null. Each matching item is saved in its own write transaction.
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
                // Applies the same rule to the displayed buttons, which are a different type from
                // the stored FunctionButton records and so are updated separately. The when guards
                // skip a type that has no matching buttons.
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
                // Runs even after an exception has been absorbed, so views redraw whatever part of
                // the update was applied.
                OnPropertyChanged(nameof(TabVms));
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Copies a stored button field by field into a FunctionBut. It then replaces the item with
        /// the same id in the tab chosen by functionCategoryId and in Content, and sends the copy
        /// to the server in the background.
        /// </summary>
        void SetFuncButton(string functionCategoryId, string id, Models.RealmModels.FunctionButton btn)
        {
            try
            {
                // Building a separate object means that later changes to the displayed or sent
                // button do not write through to btn itself.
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
                // A category with no tab shown has no tab to update; Content and the server still are.
                TabVms.Where(x => x.Title.Id == functionCategoryId).FirstOrDefault()?.Content.ReplaceItem(x => x.Id == id, btnNew);
                Content.ReplaceItem(x => x.Id == id, btnNew);
                // The server edit is not awaited, and any response other than UnAuthorized is
                // ignored. UnAuthorized opens the logout flow.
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
        /// Swaps two displayed buttons, possibly across tabs. Each takes the other's category id
        /// and order, the stored records are moved between categories to match, and both edits go
        /// to the server. For example, btn1 at order 3 in A and btn2 at order 7 in B end as btn1 at
        /// order 7 in B and btn2 at order 3 in A.
        /// </summary>
        void SwitchFuncButton(Models.RealmModels.FunctionBut btn1, Models.RealmModels.FunctionBut btn2)
        {
            try
            {
                // A missing category or button makes the lookups below throw before anything is
                // changed, and the catch then ends the swap.
                var cat1 = TabVms.Where(x => x.Title.Id == btn1.FunctionCategoryId).FirstOrDefault();
                var cat2 = TabVms.Where(x => x.Title.Id == btn2.FunctionCategoryId).FirstOrDefault();
                var ind1 = cat1.Content.IndexOf(cat1.Content.Where(a => a.Id == btn1.Id).FirstOrDefault());
                var ind2 = cat2.Content.IndexOf(cat2.Content.Where(a => a.Id == btn2.Id).FirstOrDefault());
                // Order and category id come from the displayed items found by id, and they are
                // read before btn1 and btn2 are overwritten.
                var ind1Order = cat1.Content.Where(a => a.Id == btn1.Id).FirstOrDefault().Order;
                var ind2Order = cat2.Content.Where(a => a.Id == btn2.Id).FirstOrDefault().Order;

                var ind1PartKey = cat1.Content.Where(a => a.Id == btn1.Id).FirstOrDefault().FunctionCategoryId;
                var ind2PartKey = cat2.Content.Where(a => a.Id == btn2.Id).FirstOrDefault().FunctionCategoryId;

                btn1.FunctionCategoryId = ind2PartKey;
                btn2.FunctionCategoryId = ind1PartKey;
                btn2.Order = ind1Order;
                btn1.Order = ind2Order;

                // ToList copies only the category list; the items stay live Realm objects, so the
                // removals and additions below change the database.
                var allItems = _realmDb.All<Models.RealmModels.FunctionCategory>().ToList();
                var stored1 = allItems.SelectMany(a => a.Items).FirstOrDefault(a => a.Id == btn1.Id);
                var stored2 = allItems.SelectMany(a => a.Items).FirstOrDefault(a => a.Id == btn2.Id);
                // Removing a record from a category's Items list unlinks it without deleting it,
                // so stored1 and stored2 can be added to the other category in the next write.
                using (Transaction transaction = _realmDb.BeginWrite())
                {
                    allItems.Where(x => x.Id == ind1PartKey).FirstOrDefault().Items.Remove(stored1);
                    allItems.Where(x => x.Id == ind2PartKey).FirstOrDefault().Items.Remove(stored2);
                    transaction.Commit();
                }
                // The stored buttons take the same category id and order as btn1 and btn2 above.
                _realmDb.Write(() =>
                {
                    stored1.FunctionCategoryId = ind2PartKey;
                    stored2.FunctionCategoryId = ind1PartKey;
                    stored2.Order = ind1Order;
                    stored1.Order = ind2Order;
                    allItems.Where(x => x.Id == ind2PartKey).FirstOrDefault().Items.Add(stored1);
                    allItems.Where(x => x.Id == ind1PartKey).FirstOrDefault().Items.Add(stored2);
                });
                // Changes the tab contents only after both database writes, using indexes taken
                // before anything moved.
                cat1.Content.SwitchItem(ind1, btn2);
                cat2.Content.SwitchItem(ind2, btn1);
                // Two independent background edits, neither awaited nor checked for UnAuthorized,
                // unlike the edit in SetFuncButton.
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
        /// Rebuilds the fixed default buttons one after another; each helper does its own lookups
        /// and writes.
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
        /// In the category with Order 1, replaces the button at order 20 with a new reset-discount
        /// button that has a fresh Guid id. Without such a category nothing happens.
        /// </summary>
        void DefaultResetDiscount()
        {
            var cat = _realmDb.All<Models.RealmModels.FunctionCategory>();
            if (cat.Where(x => x.Order == 1).FirstOrDefault() != null)
            {


                // Each call removes one order-20 button before adding one, so repeated calls do
                // not pile up copies. The removal and the addition are committed as two separate
                // transactions.
                using (var tr = _realmDb.BeginWrite())
                {
                    cat.Where(x => x.Order == 1).FirstOrDefault().Items.Remove(cat.Where(x => x.Order == 1).FirstOrDefault().Items.Where(x => x.Order == 20).FirstOrDefault());
                    tr.Commit();
                }
                _realmDb.Write(() =>
                {
                    // The category is looked up again inside the write rather than held in a
                    // variable, and the new button takes that category's Id as its
                    // FunctionCategoryId.
                    cat.Where(x => x.Order == 1).FirstOrDefault().Items.Add(
                            new Models.RealmModels.FunctionButton
                            {
                                FunctionCategoryId = cat.Where(x => x.Order == 1).FirstOrDefault().Id,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = Guid.NewGuid().ToString(),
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
        /// Follows the same remove-then-add pattern as DefaultResetDiscount, but at order 19 with a
        /// button that shows the customers page.
        /// </summary>
        void DefaultPages()
        {
            var cat = _realmDb.All<Models.RealmModels.FunctionCategory>();
            if (cat.Where(x => x.Order == 1).FirstOrDefault() != null)
            {


                // Removes the current order-19 button of the Order 1 category before the
                // replacement is added, so only one customers-page button stays at that slot.
                using (var tr = _realmDb.BeginWrite())
                {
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
                                Id = Guid.NewGuid().ToString(),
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
