/*
 * Saves four groups of cash settings to the server: cash handling, cash drop, cash drawer and
 * electronic tender. On success each is mirrored into the local Realm record and the shared
 * GlobalVariables business object. Every method follows the same path: turn the spinner on, build
 * a request from the location and current register, and call the matching IUserService method with
 * the business name and the shared cancellation token. An UnAuthorized reply opens logout, Success
 * writes locally then calls ResetEdit, and any other code goes to error reporting. The finally
 * block clears the spinner on every path, including the early logout return.
 */
using CommonModel.Entities.Account;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using Realms;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
	public partial class SettingViewModel : CrudVMBase
	{
		/// <summary>
		/// The request pairs a field-by-field copy of the location-level config with one register
		/// entry. That entry takes its id and name from the global register and attaches the view
		/// model's Register.CashHandlingConfig object directly.
		/// </summary>
		private async Task cashHandlingCommand()
		{
			try
			{
				IsSpinner = true;
				LocationSetup settup = new LocationSetup();
				settup.LocationId = GlobalVariables.Instance.Business.Location.LocationId;
				settup.LocationName = GlobalVariables.Instance.Business.Location.LocationName;
				settup.CashHandlingConfig = new CashHandlingConfig()
				{
					AllowInvoiceDiscount = Location.CashHandlingConfig.AllowInvoiceDiscount,
					AllowItemDiscount = Location.CashHandlingConfig.AllowItemDiscount,
					CashVoidLimit = Location.CashHandlingConfig.CashVoidLimit,
					MaxDiscountFlat = Location.CashHandlingConfig.MaxDiscountFlat,
					MaxDiscountPer = Location.CashHandlingConfig.MaxDiscountPer,
					MaxLineItemPrice = Location.CashHandlingConfig.MaxLineItemPrice,
					OverrideItemDiscountIfInvoiceDiscount = Location.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
				};
				settup.Registers = new List<Register>() {
					new Register () {
						RegisterId = GlobalVariables.Instance.Business.Register.RegisterId,
						RegisterName = GlobalVariables.Instance.Business.Register.RegisterName,
						CashHandlingConfig = Register.CashHandlingConfig
					}
				};
				// Cancelling _cancellationTokenSource ends this await with an
				// OperationCanceledException, which the catch below ignores without an alert.
				CustomResponse response = await DependencyService.Get<IUserService>().SetCashHandlingConfig(settup, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);
				if (response.ResponseCode == ResponseCode.UnAuthorized)
				{
					// Returning here skips the local write and ResetEdit, but finally still turns
					// the spinner off.
					DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
					return;
				}
				if (response.ResponseCode == ResponseCode.Success)
				{
					// Only the register-level config is stored locally. The location-level values
					// sent to the server are not written back by this method. The assignment sits
					// inside a Realm write transaction so the replacement config is persisted with
					// BusinessInfo.
					_realmDb.Write(() =>
					{
						BusinessInfo.Register.CashHandlingConfig = new POSCrossApp.Models.RealmModels.CashHandlingConfig()
						{
							AllowInvoiceDiscount = Register.CashHandlingConfig.AllowInvoiceDiscount,
							AllowItemDiscount = Register.CashHandlingConfig.AllowItemDiscount,
							CashVoidLimit = Register.CashHandlingConfig.CashVoidLimit,
							MaxDiscountFlat = Register.CashHandlingConfig.MaxDiscountFlat,
							MaxDiscountPer = Register.CashHandlingConfig.MaxDiscountPer,
							MaxLineItemPrice = Register.CashHandlingConfig.MaxLineItemPrice,
							OverrideItemDiscountIfInvoiceDiscount = Register.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
						};
					});
					// Publishing BusinessInfo globally lets code reading
					// GlobalVariables.Instance.Business see the new register config. This happens
					// before ResetEdit clears the edit state.
					GlobalVariables.Instance.Business = BusinessInfo;
					ResetEdit();
				}
				else
				{
					// Any code other than UnAuthorized or Success lands here; nothing is written
					// locally.
					await DependencyService.Get<IErrorReportingService>().GetError(response);
				}
			}
			catch (Exception ex)
			{
				// A cancelled request fails silently; any other exception shows its message in an
				// alert.
				if (!(ex is OperationCanceledException))
					await _dialogService.DisplayAlert("Alert", ex.Message, "Ok");
			}
			finally
			{
				IsSpinner = false;
			}
		}

		/// <summary>
		/// Same flow as cashHandlingCommand, but for the five cash drop fields, including
		/// TodayCashDrawerMoney. These are copied from Location for the request and from Register
		/// for the local record.
		/// </summary>
		private async Task cashDropCommand()
		{
			try
			{
				IsSpinner = true;
				LocationSetup settup = new LocationSetup();
				settup.LocationId = GlobalVariables.Instance.Business.Location.LocationId;
				settup.LocationName = GlobalVariables.Instance.Business.Location.LocationName;
				settup.CashDropConfig = new CashDropConfig()
				{
					UseCashDropWarningLimit = Location.CashDropConfig.UseCashDropWarningLimit,
					CashDropThreshhold = Location.CashDropConfig.CashDropThreshhold,
					CashDropWarningLimit = Location.CashDropConfig.CashDropWarningLimit,
					LockInvoiceCreationAt = Location.CashDropConfig.LockInvoiceCreationAt,
					TodayCashDrawerMoney = Location.CashDropConfig.TodayCashDrawerMoney,
				};
				settup.Registers = new List<Register>() {
					new Register () {
						RegisterId = GlobalVariables.Instance.Business.Register.RegisterId,
						RegisterName = GlobalVariables.Instance.Business.Register.RegisterName,
						CashDropConfig = Register.CashDropConfig
					}
				};
				// The outcome is handled the same way as the cash handling save: logout on
				// UnAuthorized, local write on Success, error reporting otherwise.
				CustomResponse response = await DependencyService.Get<IUserService>().SetCashDropConfig(settup, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);
				if (response.ResponseCode == ResponseCode.UnAuthorized)
				{
					DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
					return;
				}
				if (response.ResponseCode == ResponseCode.Success)
				{
					_realmDb.Write(() =>
					{
						// The register's drop settings are rebuilt as a Realm model from the view
						// model's Register values, not from the response.
						BusinessInfo.Register.CashDropConfig = new POSCrossApp.Models.RealmModels.CashDropConfig()
						{
							UseCashDropWarningLimit = Register.CashDropConfig.UseCashDropWarningLimit,
							CashDropThreshhold = Register.CashDropConfig.CashDropThreshhold,
							CashDropWarningLimit = Register.CashDropConfig.CashDropWarningLimit,
							LockInvoiceCreationAt = Register.CashDropConfig.LockInvoiceCreationAt,
							TodayCashDrawerMoney = Register.CashDropConfig.TodayCashDrawerMoney,
						};
					});
					GlobalVariables.Instance.Business = BusinessInfo;

					ResetEdit();
				}
				else
				{
					await DependencyService.Get<IErrorReportingService>().GetError(response);
				}
			}
			catch (Exception ex)
			{
				if (!(ex is OperationCanceledException))
					await _dialogService.DisplayAlert("Alert", ex.Message, "Ok");
			}
			finally
			{
				IsSpinner = false;
			}
		}

		/// <summary>
		/// Same flow again for the four cash drawer fields, covering when the drawer opens and
		/// whether it is used at all.
		/// </summary>
		private async Task cashDrawerCommand()
		{
			try
			{
				IsSpinner = true;
				LocationSetup settup = new LocationSetup();
				settup.LocationId = GlobalVariables.Instance.Business.Location.LocationId;
				settup.LocationName = GlobalVariables.Instance.Business.Location.LocationName;
				settup.CashDrawerConfig = new CashDrawerConfig()
				{
					OpenCashDrawerCashDrop = Location.CashDrawerConfig.OpenCashDrawerCashDrop,
					OpenCashDrawerOnCashTransaction = Location.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
					OpenCashDrawerOnPayOut = Location.CashDrawerConfig.OpenCashDrawerOnPayOut,
					UseCashDrawer = Location.CashDrawerConfig.UseCashDrawer
				};
				settup.Registers = new List<Register>() {
					new Register () {
						RegisterId = GlobalVariables.Instance.Business.Register.RegisterId,
						RegisterName = GlobalVariables.Instance.Business.Register.RegisterName,
						CashDrawerConfig = Register.CashDrawerConfig
					}
				};
				// The cancellation token and business name are passed exactly as in the other
				// saves, so cancellation is again swallowed in the catch.
				CustomResponse response = await DependencyService.Get<IUserService>().SetCashDrawerConfig(settup, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);
				if (response.ResponseCode == ResponseCode.UnAuthorized)
				{
					DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
					return;
				}
				if (response.ResponseCode == ResponseCode.Success)
				{
					_realmDb.Write(() =>
					{
						// As with the other settings, the local copy comes from
						// Register.CashDrawerConfig; the location copy is only sent to the server.
						BusinessInfo.Register.CashDrawerConfig = new POSCrossApp.Models.RealmModels.CashDrawerConfig()
						{
							OpenCashDrawerCashDrop = Register.CashDrawerConfig.OpenCashDrawerCashDrop,
							OpenCashDrawerOnCashTransaction = Register.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
							OpenCashDrawerOnPayOut = Register.CashDrawerConfig.OpenCashDrawerOnPayOut,
							UseCashDrawer = Register.CashDrawerConfig.UseCashDrawer
						};
					});
					GlobalVariables.Instance.Business = BusinessInfo;

					ResetEdit();
				}
				else
				{
					await DependencyService.Get<IErrorReportingService>().GetError(response);
				}
			}
			catch (Exception ex)
			{
				if (!(ex is OperationCanceledException))
					await _dialogService.DisplayAlert("Alert", ex.Message, "Ok");
			}
			finally
			{
				IsSpinner = false;
			}
		}

		/// <summary>
		/// Unlike the other three saves, this one is gated by MerchantIdEntry.Validate(). When
		/// validation fails, no request is made and the spinner is never turned on.
		/// </summary>
		private async Task electornicTenderCommand()
		{
			if (MerchantIdEntry.Validate())
			{
				try
				{
					IsSpinner = true;
					// MerchantId comes from the entry and the rest of the terminal details from
					// the register's current CCProcessConfig. StageLevel is fixed to Register and
					// the tender type to DCDirect. PartitionKey is the register id as text, so
					// register 7 gives "7".
					CCProcessConfig tender = new CCProcessConfig()
					{
						MerchantId = MerchantIdEntry.Value,
						IpAddress = Register.CCProcessConfig.IpAddress,
						DeviceSerialNumber = Register.CCProcessConfig.DeviceSerialNumber,
						StageLevel = (int)POSCrossApp.Services.StageLevel.Register,
						TerminalId = Register.CCProcessConfig.TerminalId,
						LocationId = Location.LocationId,
						ElectronicTenderType = (int)POSCrossApp.Models.RealmModels.ElectronicTenderType.DCDirect,
						RegisterId = Register.RegisterId,
						PartitionKey = Register.RegisterId.ToString(),
						Port = Register.CCProcessConfig.Port,
						SecureDevice = Register.CCProcessConfig.SecureDevice
					};

					CustomResponse response = await DependencyService.Get<IUserService>().SetElectronicTender(tender, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);
					// This return exits the whole method, so the OnPropertyChanged call at the end
					// is skipped for an unauthorized reply.
					if (response.ResponseCode == ResponseCode.UnAuthorized)
					{
						DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
						return;
					}
					if (response.ResponseCode == ResponseCode.Success)
					{
						_realmDb.Write(() =>
						{
							// The local record stores the tender type both as its int value and as
							// the enum name text. LocationId, RegisterId, StageLevel and
							// PartitionKey from the request are not copied into it.
							BusinessInfo.Register.CCProcessConfig = new POSCrossApp.Models.RealmModels.CCProcessConfig()
							{
								DeviceSerialNumber = tender.DeviceSerialNumber,
								ElectronicTenderType = (int)POSCrossApp.Models.RealmModels.ElectronicTenderType.DCDirect,
								SecureDevice = tender.SecureDevice,
								IpAddress = tender.IpAddress,
								ElectronicTenderTypeText = POSCrossApp.Models.RealmModels.ElectronicTenderType.DCDirect.ToString(),
								MerchantId = tender.MerchantId,
								TerminalId = tender.TerminalId,
								Port = tender.Port,
							};
						});
						// The updated business object is shared globally before the edit state is
						// reset, matching the other saves.
						GlobalVariables.Instance.Business = BusinessInfo;
						ResetEdit();
					}
					else
					{
						await DependencyService.Get<IErrorReportingService>().GetError(response);
					}
				}
				catch (Exception ex)
				{
					// Cancellation is ignored here as well; other exceptions show an alert. In
					// either case the method goes on to the notification below.
					if (!(ex is OperationCanceledException))
						await _dialogService.DisplayAlert("Alert", ex.Message, "Ok");
				}
				finally
				{
					IsSpinner = false;
				}
			}
			// Raised after both a passed and a failed validation, so the bound entry refreshes its
			// validation display. It is not raised after the unauthorized return.
			OnPropertyChanged(nameof(MerchantIdEntry));
		}
	}
}
