/*
 * Rebinds the currently selected function button to a department or a discount, and rebuilds the
 * category menu from the Realm database. Both selection handlers take the same path: return if
 * IsBusy is set, find the FunctionCategory whose Id matches
 * SelectedFunctionButton.FunctionCategoryId, remove the button with the selected Id from its Items
 * in one write, and add a replacement in another write. The replacement carries over the old
 * button's Id, Order, partition and category. Each handler then passes the replacement to
 * SetFuncButton, refreshes bindings and closes the modal. ReArrange copies the stored categories
 * and their buttons, each sorted by Order, into FunctionCategoryMenu and then broadcasts the
 * requested tab index.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using CommonModel.Enums;
using POSCrossApp.Enums;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels; 
namespace POSCrossApp.ViewModels
{
    public partial class FunctionViewModel : CrudVMBase
    {
        /// <summary>
        /// Turns the selected button into a department button labelled with the department's name,
        /// with the department's id as its Parameter. Because Id and Order are copied from the
        /// selected button, the replacement takes the same place in the category.
        /// </summary>
        public async Task OnCourseDepartmentSelectedFor(Department dep)
        {
            // A call that arrives while another handler is running returns at once, without
            // changing anything or closing the modal.
            if (IsBusy) return;

            try
            {
                IsBusy = true;

                if (SelectedFunctionButton is not null)
                {
                    
                    // ToList copies the query result, so the loop walks a plain list while Items
                    // of a category are written inside it. Only the category matching the selected
                    // button's category id is changed.
                    foreach (var itm in _realmDb.All<FunctionCategory>().ToList())
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            var btn = new FunctionButton()
                            {
                                ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                PartitionKey = SelectedFunctionButton.PartitionKey,
                                FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                Id = SelectedFunctionButton.Id,
                                Order = SelectedFunctionButton.Order,
                                Icon = "\uDB84\uDE6F",
                                ActionType = FunctionButtonActionType.AddDepartment,
                                PrimaryText = dep.DepartmentName,
                                SecondaryText = "",
                                Image = "",
                                BadgeText = null,
                                IsEnabled = true,
                                IsVisible = true,
                                Parameter = dep.DepartmentId
                            };

                            using (var trans = _realmDb.BeginWrite())
                            {
                                // Removes the first button in this category with the selected
                                // button's Id. The transaction must be committed for the removal
                                // to be kept.
                                itm.Items.Remove(itm.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                                trans.Commit();
                            }

                            // The replacement is added in a separate write after the old entry is
                            // gone, so the category never holds two buttons with the same Id at
                            // once.
                            _realmDb.Write(() =>
                            {
                                itm.Items.Add(btn);
                            });

                            // SetFuncButton receives the category id and button id of the slot
                            // being replaced, together with the new button.
                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, btn);

                        }

                    }
                }

            }
            catch (Exception ex)
            {

            }

            // Reached after success and also after any exception caught above, so once the guard
            // is passed IsBusy is cleared and the modal is closed.
            RaiseAllMembers();

            IsBusy = false;

            await _navigationService.GoBackModal();
        }
        /// <summary>
        /// Turns the selected button into a discount button with the discount's Id as its
        /// Parameter. Its action type, icon and secondary text depend on the discount's
        /// DiscountType.
        /// </summary>
        public async Task SelectedDiscountType(Discount dis)
        {
            if (IsBusy) return;

            try
            {
                IsBusy = true;

                if (SelectedFunctionButton is not null)
                {



                    foreach (var itm in _realmDb.All<FunctionCategory>().ToList())
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            // Starts as a blank button so that it is defined when the switch
                            // matches none of the four types. In that case no button is added
                            // back, and this blank one is what SetFuncButton receives.
                            var btn = new FunctionButton();

                            using (var trans = _realmDb.BeginWrite())
                            {
                                // The old button is removed before the type is examined, so it is
                                // gone whichever case follows.
                                itm.Items.Remove(itm.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                                trans.Commit();
                            }



                            switch (dis.DiscountType)
                            {
                                // Percent types show the raw value followed by a percent sign: a
                                // Value of 10 gives "10%".
                                case DiscountType.ItemPercent:
                                    btn = new FunctionButton()
                                    {
                                        ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                        PartitionKey = SelectedFunctionButton.PartitionKey,
                                        FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                        BackgroundColor = "#ffffff",
                                        IconColor = "#000000",

                                        BadgeText = null,
                                        Id = SelectedFunctionButton.Id,
                                        Order = SelectedFunctionButton.Order,
                                        Icon = "\uDB80\uDD14",
                                        ActionType = FunctionButtonActionType.ApplyItemDiscountPercent,
                                        PrimaryText = dis.Name,
                                        SecondaryText = $"{dis.Value.ToString()}%",
                                        Image = "",
                                        IsEnabled = true,
                                        IsVisible = true,
                                        Parameter = dis.Id
                                    };
                                    _realmDb.Write(() =>
                                    {
                                        itm.Items.Add(btn);
                                    });
                                    break;
                                // The whole-transaction cases differ from the item cases only in
                                // icon and action type.
                                case DiscountType.WholeTransactionPercent:
                                    btn = new FunctionButton()
                                    {
                                        ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                        PartitionKey = SelectedFunctionButton.PartitionKey,
                                        FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                        BackgroundColor = "#ffffff",
                                        IconColor = "#000000",
                                        BadgeText = null,
                                        Id = SelectedFunctionButton.Id,
                                        Order = SelectedFunctionButton.Order,
                                        Icon = "\uDB80\uDD16",
                                        ActionType = FunctionButtonActionType.ApplyWholeDiscountPercent,
                                        PrimaryText = dis.Name,
                                        SecondaryText = $"{dis.Value.ToString()}%",
                                        Image = "",
                                        IsEnabled = true,
                                        IsVisible = true,
                                        Parameter = dis.Id
                                    };
                                    _realmDb.Write(() =>
                                    {
                                        itm.Items.Add(btn);
                                    });
                                    break;
                                // Flat types round to two places with midpoints going away from
                                // zero, then format as currency in the current culture: 3.125
                                // becomes 3.13 and then "$3.13" under en-US.
                                case DiscountType.ItemFlat:
                                    btn = new FunctionButton()
                                    {
                                        ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                        PartitionKey = SelectedFunctionButton.PartitionKey,
                                        FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                        BackgroundColor = "#ffffff",
                                        IconColor = "#000000",
                                        BadgeText = null,
                                        Id = SelectedFunctionButton.Id,
                                        Order = SelectedFunctionButton.Order,
                                        Icon = "\uDB80\uDD14",
                                        ActionType = FunctionButtonActionType.ApplyItemDiscountFlat,
                                        PrimaryText = dis.Name,
                                        SecondaryText = $"{Math.Round(dis.Value, 2, MidpointRounding.AwayFromZero).ToString("C")}",
                                        Image = "",
                                        IsEnabled = true,
                                        IsVisible = true,
                                        Parameter = dis.Id
                                    };
                                    _realmDb.Write(() =>
                                    {
                                        itm.Items.Add(btn);
                                    });
                                    break;
                                case DiscountType.WholeTransactionFlat:
                                    btn = new FunctionButton()
                                    {
                                        ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                        PartitionKey = SelectedFunctionButton.PartitionKey,
                                        FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                        BackgroundColor = "#ffffff",
                                        IconColor = "#000000",
                                        BadgeText = null,
                                        Id = SelectedFunctionButton.Id,
                                        Order = SelectedFunctionButton.Order,
                                        Icon = "\uDB80\uDD16",
                                        ActionType = FunctionButtonActionType.ApplyWholeDiscountFlat,
                                        PrimaryText = dis.Name,
                                        SecondaryText = $"{Math.Round(dis.Value, 2, MidpointRounding.AwayFromZero).ToString("C")}",
                                        Image = "",
                                        IsEnabled = true,
                                        IsVisible = true,
                                        Parameter = dis.Id
                                    };
                                    _realmDb.Write(() =>
                                    {
                                        itm.Items.Add(btn);
                                    });
                                    break;
                                default:
                                    break;
                            }
                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, btn);
                        }
                    }
                }

            }
            catch (Exception ex)
            {

            }

            RaiseAllMembers();

            IsBusy = false;

            // Resets the discount view model's edit form to a fresh DiscountForm before the modal
            // is closed.
            DependencyService.Get<DiscountViewModel>().AddEditDiscount = new DiscountForm();
            await _navigationService.GoBackModal();
        }
        /// <summary>
        /// Rebuilds FunctionCategoryMenu from the stored categories while the dashboard spinner is
        /// shown. The index is not used to build the menu; it is only forwarded in the
        /// ChangeTabIndex message.
        /// </summary>
        public async Task ReArrange(int index)
        {
            DependencyService.Get<DashboardViewModel>().IsSpinner = true;
            try
            {
                // The menu is replaced with a new empty collection before loading, so if loading
                // throws, the menu keeps only the entries added before the failure.
                FunctionCategoryMenu = new ObservableCollection<FunctionCat>();

                var funCat = _realmDb.All<FunctionCategory>().OrderBy(x => x.Order).ToList();
                if (funCat.Any())
                {
                    foreach (var itm in funCat)
                    {
                        // Each category's text is looked up by its resource key, blocking on the
                        // language service's result. Its buttons are copied into a new collection
                        // sorted by Order.
                        FunctionCategoryMenu.Add(new FunctionCat()
                        {
                            Text = _langService.GetResource(itm.TextResourceKey).Result,
                            Items = new ObservableCollection<FunctionButton>(itm.Items.OrderBy(x => x.Order)),
                            Icon = itm.Icon,
                            Id = itm.Id,
                            IsEnabled = itm.IsEnabled,
                            IsVisible = itm.IsVisible,
                            Key = itm.Key,
                            Order = itm.Order,
                            TextResourceKey = itm.TextResourceKey
                        });
                    }
                }
            }
            catch (Exception e) { }
            finally
            {
                  // These steps sit in finally, so the spinner is cleared, the tab index message
                  // is sent and bindings are refreshed even when loading throws.
                  DependencyService.Get<DashboardViewModel>().IsSpinner = false;
                MessagingCenter.Send(this, "ChangeTabIndex", index);
                RaiseAllMembers();
            }

        }
    }
}
