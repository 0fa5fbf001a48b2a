/*
 * TenderScreenConfig is a Realm-persisted set of switches, one bool per payment method plus a
 * location name, that a Register links to through its TenderScreenConfig property.
 */
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    public class TenderScreenConfig : RealmObject
    {
        [Preserve]
        public TenderScreenConfig() { }

        [Preserve]
        public string LocationName { get; set; }

        /// <summary>
        /// Every switch starts false because the constructor sets nothing, so a new config enables
        /// no payment method until one is set.
        /// </summary>
        [Preserve]
        public bool EnableCashPayment { get; set; }

        [Preserve]
        public bool EnableDebitCartPayment { get; set; }

        [Preserve]
        public bool EnableCreditCardPayment { get; set; }

        [Preserve]
        public bool EnableGiftCardPayment { get; set; }

        [Preserve]
        public bool EnableCheckPayment { get; set; }

        [Preserve]
        public bool EnableOfgliceCCPayment { get; set; }

        [Preserve]
        public bool EnableManualCCPayment { get; set; }

        [Preserve]
        public bool EnableEvlavelCCPayment { get; set; }
    }
}
