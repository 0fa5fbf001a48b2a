/*
 * Realm-stored business settings linking a name to time zone, unit, language and currency records.
 */
using System;
using System.Collections.Generic;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class StandardsForms : RealmObject
    {
        public string BusinessName { get; set; }

        /// <summary>
        /// This resolves to the Realm TimeZone model, not System.TimeZone, because types in the
        /// enclosing namespace take precedence over using directives.
        /// </summary>
        public TimeZone TimeZone { get; set; }

        public MeasuringUnit MeasuringUnit { get; set; }

        public WeightUnit WeightUnit { get; set; }

        public IList<Language> Languages { get; }

        public IList<Currency> Currencies { get; }
    }
}
