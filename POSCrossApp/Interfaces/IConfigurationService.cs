/*
 * Contract for configuration data: function button categories and edits, main menu layout, US
 * states, zip code lookups and device discovery on a port. Most calls take a cancellation token
 * and return the data paired with a CustomResponse. The main menu call pairs its result with a
 * ResponseCode instead.
 */
using POSCrossApp.Enums;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace POSCrossApp.Interfaces
{
	public interface IConfigurationService
	{
		Task<Tuple<List<FunctionCategory>, CustomResponse>> GetFunctionButtonCategories(CancellationToken cancellationToken);
		Task<CustomResponse> EditFunctionButton(FunctionBut btn, CancellationToken cancellationToken);
		Task<Tuple<MainMenuConfiguration, ResponseCode>> GetMainMenuConfiguration(CancellationToken cancellationToken);
		Task<List<State>> GetUSStates();
		Task<Tuple<ZipInfo, CustomResponse>> ZipInfoService(int zipCode, CancellationToken cancellationToken);
		Task<Tuple<string, bool>> DescoverDevice(int port, string deviceId, CancellationToken cancellationToken);
	}
}
