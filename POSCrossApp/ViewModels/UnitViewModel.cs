/*
 * Supplies VersionItemViewModel with units from the registered IProductService. The base class
 * stores them in Realm and exposes them as Items.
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
    /// The business's units.
    /// </summary>
    public class UnitViewModel : VersionItemViewModel<Unit>
    {
        /// <summary>
        /// The reply pairs the unit list with a CustomResponse, which the base class checks before
        /// storing anything.
        /// </summary>
        protected override Task<Tuple<List<Unit>, CustomResponse>> Fetch(CancellationToken cancellationToken) =>
            DependencyService.Get<IProductService>().GetUnits(cancellationToken);
    }
}
