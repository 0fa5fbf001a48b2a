/*
 * Supplies VersionItemViewModel with unit classes from the registered IProductService. The base
 * class stores them in Realm and exposes them as Items.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// The business's unit classes.
    /// </summary>
    public class UnitClassViewModel : VersionItemViewModel<UnitClass>
    {
        /// <summary>
        /// The token passed in comes from the base class's GetDataFromServer and is handed on
        /// unchanged.
        /// </summary>
        protected override Task<Tuple<List<UnitClass>, CustomResponse>> Fetch(CancellationToken cancellationToken) =>
            DependencyService.Get<IProductService>().GetClassUnits(cancellationToken);
    }
}
