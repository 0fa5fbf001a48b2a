/*
 * Loads the current business's locations through the user service into Locations. The IsBusy guard
 * makes a call made while another is running return at once. A failed response code goes to error
 * reporting, and any thrown exception is shown as an alert.
 */
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CommonModel.Entities.Account;
using Xamarin.Forms;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Extensions;
using POSCrossApp.Services;
using POSCrossApp.Models.ResponseModels;
using System.Runtime.CompilerServices;

namespace POSCrossApp.ViewModels
{
    public partial class BusinessSetupViewModel: CrudVMBase
    {
		async Task PopulateLocations()
		{
			if (IsBusy) return;
			try
			{

				IsSpinner = true;
				IsBusy = true;


				var location = new CommonModel.Entities.Account.LocationSetup();
				location.LocationName = "";
				
				var response = await DependencyService.Get<IUserService>().GetLocations(location,BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
				if(response.Item2.ResponseCode == ResponseCode.Success)
				{
                    // Wraps the returned items in a new list, so Locations gets a new instance
                    // rather than having its old list changed.
                    Locations = new List<POSCrossApp.Models.RealmModels.LocationSetup>(response.Item1);
				}
				else
				{
					await DependencyService.Get<IErrorReportingService>().GetError(response.Item2);
				}
			}
			catch (Exception e)
			{
				await DependencyService.Get<IDialogService>().DisplayAlert("Alert", e.Message, "Ok");
			}
			finally
			{
				// Runs on success, failure or exception, so the spinner and busy flag are always
				// reset.
				IsSpinner = false;
				RaiseAllMembers();
				IsBusy = false;
			}
			
		}
	}
}
