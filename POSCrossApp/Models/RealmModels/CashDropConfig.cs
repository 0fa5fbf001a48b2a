using System.Linq;
using Realms;

namespace POSCrossApp.Models.RealmModels
{
    /// <summary>
    /// Realm persists this object's public auto-properties as stored fields, so renaming one
    /// changes the local database schema. Nothing here enforces an order among the warning, drop
    /// and lock amounts.
    /// </summary>
    public class CashDropConfig : RealmObject
    {
		/// <summary>
		/// Which location does this belongs to?
		/// </summary>
		public string LocationName { get; set; }

		/// <summary>
		/// Cash Drop Threshhold - When to withdraw cash from cash drawer.
		/// </summary>
		public decimal CashDropThreshhold { get; set; }


		/// <summary>
		/// Cash Drop warning limit - When to start warning
		/// </summary>
		public decimal CashDropWarningLimit { get; set; }


		/// <summary>
		/// Lock Invoice Creation At - Maximum Cash drawy money available
		/// </summary>
		public decimal LockInvoiceCreationAt { get; set; }

		/// <summary>
		/// Today cash drawer money.
		/// </summary>
		public decimal TodayCashDrawerMoney { get; set; }

		/// <summary>
		/// Should we use "warning node?"
		/// </summary>
		public bool UseCashDropWarningLimit { get; set; }
	}
}
